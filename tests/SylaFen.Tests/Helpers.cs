using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SylaFen.Tests
{
	/// <summary>
	/// Runs each test on one STA thread that pumps Windows Forms messages, as the program's own thread does,
	/// so that Invoke from search workers and the continuations of async handlers are served.
	/// </summary>
	static class Ui
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

		public static void Run(Func<Task> body)
		{
			ExceptionDispatchInfo error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim()) {
				work.Add(() => {
					try {
						SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
						Task task = body();
						Pump(() => task.IsCompleted);
						task.GetAwaiter().GetResult();
					} catch (Exception e) {
						error = ExceptionDispatchInfo.Capture(e);
					} finally {
						foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
						done.Set();
					}
				});
				if (!done.Wait(TimeSpan.FromMinutes(1))) throw new TimeoutException("the window thread is stuck: a dialog may be open");
			}
			error?.Throw();
		}

		public static void Pump(Func<bool> until)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!until()) {
				if (watch.Elapsed > TimeSpan.FromSeconds(30)) throw new TimeoutException();
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>When a window that act accepts opens (a dialog's own loop runs meanwhile), act on it once.</summary>
		public static void Answer(Func<Form, bool> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) => {
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
					if (form.Visible && act(form)) {
						timer.Dispose();
						return;
					}
				}
			};
			timer.Start();
		}

		public static void Answer<T>(Action<T> act) where T : Form
		{
			Answer(form => {
				if (!(form is T)) return false;
				act((T)form);
				return true;
			});
		}

		/// <summary>Types text into the next TextInputForm and closes it with OK.</summary>
		public static void Input(string text)
		{
			Answer<TextInputForm>(input => {
				input.TextInputTextBox.Text = text;
				input.DialogResult = DialogResult.OK;
			});
		}

		/// <summary>Closes the next message box with result.</summary>
		public static void AnswerMessageBox(DialogResult result)
		{
			Answer(window => {
				if (window.GetType().Name != "MessageBoxForm") return false;
				window.DialogResult = result;
				return true;
			});
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		/// <summary>Raises a form's event handler as the control would.</summary>
		public static void Click(object owner, string handler)
		{
			owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
		}
	}

	/// <summary>The program's static state, its folder beside the exe, and MainForm as Program opens it.</summary>
	static class App
	{
		public static readonly List<string> log = new List<string>();
		public static string Folder => Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
		public static string EngineFolder => Path.Combine(Folder, "LyricsSearchEngine");
		public static string SettingsFile => Path.Combine(Folder, "SylaFen.xml");

		public static void Reset()
		{
			SylaFen.notifyLyricsTargetView = (c, i) => { };
			SylaFen.notifyLyricsCandidateView = (c, i, j) => { };
			SylaFen.notifyLyricsSearchEngineView = (c, i) => { };
			log.Clear();
			SylaFen.writeLog = (t, s) => { lock (log) log.Add(s); };
			SylaFen.lyricsTargetList.Clear();
			SylaFen.selectedLyricsTarget = SylaFen.ANONYMOUS_INDEX;
			SylaFen.selectedLyricsCandidate = -1;
			SylaFen.lyricsSearchEngineList.Clear();
			SylaFen.lyricsSearchEngineAbilitieList = null;
			SylaFen.anonymousLyricsTarget.lyricsCandidateList.Clear();
			SylaFen.Initialize();
			SylaFen.preferences = new Preferences();
			SylaFen.preferences.Initialize();
			SylaFen.preferences.RequestInterval = 0;
		}

		/// <summary>Lays the engine folder with the given definitions (name, text) and shows a new MainForm.</summary>
		public static MainForm Start(params string[] engines)
		{
			Directory.CreateDirectory(EngineFolder);
			foreach (string file in Directory.GetFiles(EngineFolder)) File.Delete(file);
			for (int n = 0; n < engines.Length; n += 2) {
				File.WriteAllText(Path.Combine(EngineFolder, engines[n] + ".txt"), engines[n + 1]);
			}
			File.Delete(SettingsFile);
			return Show();
		}

		/// <summary>Shows a new MainForm over the engine folder and settings file as they are.</summary>
		public static MainForm Show()
		{
			Reset();
			SylaFen.preferences = new Preferences();
			MainForm form = new MainForm();
			form.Show();
			SylaFen.preferences.RequestInterval = 0;
			return form;
		}

		/// <summary>A cue sheet of one performer whose tracks have the given titles, opened as the menu opens it.</summary>
		public static string OpenCue(string folder, string performer, params string[] titles)
		{
			string path = Path.Combine(folder, "disc.cue");
			File.WriteAllText(path, "PERFORMER \"" + performer + "\"\r\nTITLE \"Album\"\r\n"
				+ string.Concat(titles.Select((t, n) => "  TRACK 0" + (n + 1) + " AUDIO\r\n    TITLE \"" + t + "\"\r\n")));
			SylaFen.OpenFilePaths(new[] { path }, null);
			return path;
		}

		public static LyricsSearchEngine Engine(string name, string text)
		{
			string folder = Path.Combine(Path.GetTempPath(), "SylaFen.Tests");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, name + ".txt"), text);
			LyricsSearchEngine engine = LyricsSearchEngine.ReadFromFile(Path.Combine(folder, name + ".txt"));
			if (engine != null) engine.ability = new LyricsSearchEngineAbility { name = name };
			return engine;
		}

		public static string TempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "SylaFen.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}

	/// <summary>
	/// A small lyrics site that a test serves itself on 127.0.0.1: each path with its query answers with its
	/// page; any other gives 404. Requests are recorded with their bodies.
	/// </summary>
	sealed class Site : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly Dictionary<string, string> pages = new Dictionary<string, string>();
		public readonly List<string> requests = new List<string>();
		public readonly string url;
		public int delay;

		public Site()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(url + "/");
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = await listener.GetContextAsync();
				} catch (Exception) {
					return;
				}
				await Task.Delay(delay);
				string key = context.Request.Url.PathAndQuery;
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				lock (requests) requests.Add(context.Request.HttpMethod + " " + key + (body.Length > 0 ? " " + body : ""));
				bool found;
				string page;
				lock (pages) found = pages.TryGetValue(key, out page);
				byte[] bytes = Encoding.UTF8.GetBytes(found ? page : "not found");
				context.Response.StatusCode = found ? 200 : 404;
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		/// <summary>An engine definition for this site; extra lines are appended.</summary>
		public string Definition(params string[] extra)
		{
			return Definition(url, extra);
		}

		/// <summary>A valid definition for a window that asks no site.</summary>
		public static string Idle(params string[] extra)
		{
			return Definition("http://localhost", extra);
		}

		static string Definition(string url, string[] extra)
		{
			return string.Join("\n", new[] {
				"Type=1",
				"SearchUri=" + url + "/search?t=%Title%&a=%Artist%&p=%Page%",
				"Result=<ul>.*?</ul>",
				"Song=<li>.*?</li>",
				"Title=<a href=\"([^\"]+)\">([^<]*)</a>",
				"Artist=<i>([^<]*)</i>",
				"FirstLine=<s>([^<]*)</s>",
				"Lyricist=<u>([^<]*)</u>",
				"Composer=<q>([^<]*)</q>",
				"Body=<p>(.*?)</p>" }.Concat(extra));
		}

		/// <summary>A result list of (link, title, artist) songs.</summary>
		public static string Results(params string[] songs)
		{
			StringBuilder html = new StringBuilder("<ul>");
			for (int n = 0; n < songs.Length; n += 3) {
				html.Append("<li><a href=\"" + songs[n] + "\">" + songs[n + 1] + "</a><i>" + songs[n + 2] + "</i><s>first " + songs[n + 1] + "</s></li>");
			}
			return html.Append("</ul>").ToString();
		}

		public static string Song(string lyricist, string composer, string body)
		{
			return "<u>" + lyricist + "</u><q>" + composer + "</q><p>" + body + "</p>";
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
