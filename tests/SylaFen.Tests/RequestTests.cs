/*
 * Tests LyricsSearchEngine.RequestLyrics against a local Site for three ways of getting lyrics: a
 * song page, a POST with a song id, and a POST with a token scraped through a script. Each test
 * builds a candidate with a match level and a song URI or id, then checks what was requested and
 * what was filled in.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Level = SylaFen.LyricsCandidate.LyricsMatchLevel;

namespace SylaFen.Tests
{
	public class RequestTests
	{
		/// <summary>
		/// Builds a candidate for the engine, checks that RequestLyrics returns the expected
		/// success, and returns the candidate so its filled fields can be inspected.
		/// </summary>
		static async Task<LyricsCandidate> Request(LyricsSearchEngine engine, Level level, string songUri = "", string songId = "", bool expected = true)
		{
			LyricsCandidate candidate = new LyricsCandidate { lyricsSearchEngine = engine, lyricsMatchLevel = level, songUri = songUri, songId = songId };
			Assert.Equal(expected, await engine.RequestLyrics(candidate, false, CancellationToken.None));
			return candidate;
		}

		[Fact]
		public async Task ASongPageGivesLyricistComposerAndBodyForAnyMatchButNoneWithoutAMatch()
		{
			App.Reset();
			using (Site site = new Site()) {
				// The body uses three forms of line break and contains a span that the definition
				// removes as IgnoredElement.
				site.pages["/s/1"] = Site.Song("作詞者", "作曲者", "一行目<br>\n二行目<br />三行目<span>広告</span>");
				LyricsSearchEngine engine = App.Engine("Site", site.Definition("IgnoredElement=<span>.*?</span>"));

				LyricsCandidate candidate = await Request(engine, Level.partialTitlePartialArtist, "/s/1");
				// The relative URI is made absolute against the site, and each break becomes
				// "\r\n".
				Assert.Equal(new[] { site.url + "/s/1", "作詞者", "作曲者", "一行目\r\n二行目\r\n三行目" },
					new[] { candidate.absoluteSongUri, candidate.lyricist, candidate.composer, candidate.body });

				// A candidate at level noLyrics fails without any request, so the site still has
				// only the earlier one.
				await Request(engine, Level.noLyrics, "/s/1", expected: false);
				Assert.Single(site.requests);

				// A path the site does not serve fails the request.
				await Request(engine, Level.sameTitleSameArtist, "/s/2", expected: false);
			}
		}

		[Fact]
		public async Task WithoutASongPageTheSongIdIsPostedAndANonOkAnswerGivesNoLyrics()
		{
			App.Reset();
			using (Site site = new Site()) {
				site.pages["/xhr"] = "{\"body\":\"<p>x<br>y</p>\"}";
				// With NoSongPage the song page is never fetched. The id is posted to XhrUri, and
				// SongPageUri is used only to form the absolute URI.
				LyricsSearchEngine engine = App.Engine("Xhr", string.Join("\n", "Type=1", "NoSongPage=True",
					"SongPageUri=" + site.url + "/song/%SongId%", "XhrUri=" + site.url + "/xhr", "XhrParameter=id=%SongId%",
					"XhrBody=\"body\":\"(.*?)\""));

				LyricsCandidate candidate = await Request(engine, Level.sameTitleSameArtist, songId: "7");
				Assert.Equal(new[] { "POST /xhr id=7" }, site.requests);
				Assert.Equal(site.url + "/song/7", candidate.absoluteSongUri);
				// The captured body has its p tags removed and its br turned into a line break.
				Assert.Equal("x\r\ny", candidate.body);

				site.pages.Remove("/xhr");
				candidate = await Request(engine, Level.sameTitleSameArtist, songId: "7", expected: false);
				// A non-OK answer makes the request fail and lowers the candidate to noLyrics.
				Assert.Equal(Level.noLyrics, candidate.lyricsMatchLevel);
			}
		}

		[Fact]
		public async Task ATokenFromTheSongPageIsPostedAndSeveralBase64BodiesArePreformatted()
		{
			App.Reset();
			using (Site site = new Site()) {
				Func<string, string> base64 = s => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
				site.pages["/s/3"] = "<script src=\"/token.js\"></script>";
				site.pages["/token.js"] = "var token='abc123';";
				site.pages["/lyrics"] = "[{\"l\":\"" + base64("一行目") + "\"},{\"l\":\"" + base64("二行目") + "\"}]";
				// The song page is fetched first and TokenUri captures the script path. That
				// script is fetched, Token captures the value, and the value is posted. Every
				// XhrBody match is Base64-decoded and joined.
				LyricsSearchEngine engine = App.Engine("Token", string.Join("\n", "Type=1", "SearchUri=" + site.url + "/search?t=%Title%",
					"TokenUri=src=\"([^\"]+)\"", "Token=token='(\\w+)'", "XhrUri=" + site.url + "/lyrics", "XhrParameter=token=%Token%",
					"XhrBody=\"l\":\"([^\"]*)\"", "MultiBody=True", "Base64=True", "PreBody=True"));

				LyricsCandidate candidate = await Request(engine, Level.sameTitleSameArtist, "/s/3");
				// The three requests happen in this fixed order, each needing the result of the
				// one before.
				Assert.Equal(new[] { "GET /s/3", "GET /token.js", "POST /lyrics token=abc123" }, site.requests);
				Assert.Equal("一行目\r\n二行目", candidate.body);
			}
		}
	}
}
