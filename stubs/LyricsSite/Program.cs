// Stand-in for the lyrics web sites that SylaFen's engine definitions describe: a small site of our
// own on 127.0.0.1 over the songs in songs.tsv. Every page is computed from the request and the data.
//   GET /search?title=&artist=&page=  the songs whose title and artist contain the words asked, a page at a time
//   GET /song/{id}                    one song: lyricist, composer and the lyrics with <br> between lines
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace LyricsSite
{
	class Song
	{
		public int id;
		public string title, artist, lyricist, composer;
		public string[] lines;
	}

	static class Program
	{
		// The one place that names the port; the engine definitions in stubs/LyricsSearchEngine point at it.
		const string Prefix = "http://127.0.0.1:50080/";
		const int PageSize = 3;

		static List<Song> songs;

		static void Main()
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "songs.tsv");
			songs = File.ReadAllLines(data, Encoding.UTF8)
				.Where(line => line.Length > 0 && !line.StartsWith("#"))
				.Select(line => line.Split('\t'))
				.Select((f, n) => new Song { id = n + 1, title = f[0], artist = f[1], lyricist = f[2], composer = f[3], lines = f[4].Split('|') })
				.ToList();

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(Prefix);
			listener.Start();
			Console.WriteLine("lyrics site on " + Prefix + " with " + songs.Count + " songs");
			while (true) {
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		static void Answer(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			string page = null;
			if (path == "/search") {
				page = SearchPage(context.Request.QueryString);
			} else if (path.StartsWith("/song/") && int.TryParse(path.Substring(6), out int id)) {
				Song song = songs.FirstOrDefault(s => s.id == id);
				if (song != null) page = SongPage(song);
			}

			context.Response.StatusCode = page == null ? 404 : 200;
			byte[] bytes = Encoding.UTF8.GetBytes(page ?? Html("見つかりません", "<p>ページがありません</p>"));
			context.Response.ContentType = "text/html; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		static string SearchPage(System.Collections.Specialized.NameValueCollection query)
		{
			string title = query["title"] ?? "";
			string artist = query["artist"] ?? "";
			List<Song> found = songs.Where(s =>
				s.title.IndexOf(title, StringComparison.OrdinalIgnoreCase) >= 0
				&& s.artist.IndexOf(artist, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
			int lastPage = Math.Max(1, (found.Count + PageSize - 1) / PageSize);
			if (!int.TryParse(query["page"], out int current) || current < 1) current = 1;

			StringBuilder html = new StringBuilder();
			html.Append("<p>" + found.Count + "件</p>\n<ul class=\"result\">\n");
			foreach (Song s in found.Skip((current - 1) * PageSize).Take(PageSize)) {
				html.Append("<li><a class=\"title\" href=\"/song/" + s.id + "\">" + WebUtility.HtmlEncode(s.title) + "</a>"
					+ " <span class=\"artist\">" + WebUtility.HtmlEncode(s.artist) + "</span>"
					+ " <span class=\"first\">" + WebUtility.HtmlEncode(s.lines[0]) + "</span></li>\n");
			}
			html.Append("</ul>\n<div class=\"pager\">");
			string link = "/search?title=" + Uri.EscapeDataString(title) + "&artist=" + Uri.EscapeDataString(artist) + "&page=";
			for (int n = 1; n <= lastPage; n++) {
				html.Append(n == current ? " <b>" + n + "</b>" : " <a href=\"" + link + n + "\">" + n + "</a>");
			}
			html.Append("</div>\n");
			if (current < lastPage) html.Append("<p><a class=\"next\" href=\"" + link + (current + 1) + "\">次へ</a></p>\n");
			return Html("検索結果", html.ToString());
		}

		static string SongPage(Song song)
		{
			return Html(song.title,
				"<h1>" + WebUtility.HtmlEncode(song.title) + "</h1>\n<p class=\"artist\">" + WebUtility.HtmlEncode(song.artist) + "</p>\n"
				+ "<dl><dt>作詞</dt><dd class=\"lyricist\">" + WebUtility.HtmlEncode(song.lyricist) + "</dd>"
				+ "<dt>作曲</dt><dd class=\"composer\">" + WebUtility.HtmlEncode(song.composer) + "</dd></dl>\n"
				+ "<div class=\"lyrics\">" + string.Join("<br>\n", song.lines.Select(WebUtility.HtmlEncode)) + "</div>\n");
		}

		static string Html(string title, string body)
		{
			return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(title) + "</title></head>\n<body>\n" + body + "</body></html>\n";
		}
	}
}
