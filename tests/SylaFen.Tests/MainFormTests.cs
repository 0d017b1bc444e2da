/*
 * These xUnit tests start MainForm with one or more engine definitions whose pages come from Site
 * objects and open a cue of tracks through App.OpenCue. They then call the form's event handlers
 * and read its controls and state fields, all named as strings. Searches and requests finish
 * later, so each test waits for a running flag or count to clear before it checks row status
 * symbols, text boxes or written files. These strings must match MainForm's member names exactly.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SylaFen.Tests
{
	/// <summary>The jobs of the main window, driven through its own handlers.</summary>
	public class MainFormTests
	{
		/// <summary>
		/// The default lyricsFileFormat filled in for song /s/1: title Song, artist Band, the
		/// lyricist and composer from the page, and the two &lt;br&gt;-separated lines placed on
		/// their own CRLF lines.
		/// </summary>
		const string Lyrics = "Song\r\nBand\r\n作詞：作詞者\r\n作曲：作曲者\r\n\r\n一行目\r\n二行目";

		static Site SongSite()
		{
			Site site = new Site();
			// Both results have the same title, but only /s/1 has a song page, and only its artist
			// matches Band exactly.
			site.pages["/search?t=Song&a=Band&p=1"] = Site.Results("/s/1", "Song", "Band", "/s/2", "Song", "Band and Friends");
			site.pages["/s/1"] = Site.Song("作詞者", "作曲者", "一行目<br>二行目");
			return site;
		}

		internal static ListView Targets(MainForm form) => Ui.Field<ListView>(form, "targetListView");
		/// <summary>
		/// A row's own text is its first column, the status symbol.
		/// </summary>
		static string[] Symbols(MainForm form) => Targets(form).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		static TextBox Box(MainForm form, string name) => Ui.Field<TextBox>(form, name);

		internal static void Select(ListView list, int index)
		{
			list.Items[index].Selected = true;
			// Lets the form handle the selection change before the caller goes on.
			Application.DoEvents();
		}

		internal static void Search(MainForm form, string engine)
		{
			ComboBox combo = Ui.Field<ComboBox>(form, "candidateSearchLyricsSearchEngineComboBox");
			combo.SelectedIndex = combo.Items.IndexOf(engine);
			Ui.Click(form, "StartCandidateSearchButton_Click");
			Ui.Pump(() => !Ui.Field<bool>(form, "runningCandidateSearch"));
		}

		[Fact]
		public void SelectingATargetShowsItsLyricsFileReadWithAutomaticEncoding()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				string folder = App.TempFolder();
				// The file gets the name that the default cueLyricsFileName gives track 1 titled
				// Song and is written in code page 932, so the text comes back intact only if the
				// automatic encoding reads it correctly; the second row has no file and shows －.
				File.WriteAllBytes(Path.Combine(folder, "disc 01 Song.txt"), Encoding.GetEncoding(932).GetBytes("一行目\r\n二行目"));
				App.OpenCue(folder, "Band", "Song", "Other");

				Select(Targets(form), 0);

				Assert.Equal(new[] { "○", "－" }, Symbols(form));
				Assert.Equal("一行目\r\n二行目", Box(form, "lyricsTextBox").Text);
				await Task.Yield();
			});
		}

		[Fact]
		public void CandidateSearchOverOneEngineListsItsCandidatesAndOverAMySelectionRequestsAndSaves()
		{
			Ui.Run(async () => {
				using (Site siteA = SongSite())
				using (Site siteB = SongSite()) {
					MainForm form = App.Start("SiteA", siteA.Definition(), "SiteB", siteB.Definition());
					App.OpenCue(App.TempFolder(), "Band", "Song");
					Select(Targets(form), 0);

					Search(form, "SiteA");
					// Each row joins the five candidate columns; the exact artist gets A and "Band
					// and Friends" gets C.
					Assert.Equal(new[] { "A Song Band first Song SiteA", "C Song Band and Friends first Song SiteA" },
						Ui.Field<ListView>(form, "candidateListView").Items.Cast<ListViewItem>()
							.Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
					Assert.Empty(siteB.requests);
					// Candidates found but nothing saved leaves △.
					Assert.Equal("△", Symbols(form)[0]);

					SylaFen.preferences.candidateSearchAutoRequest = true;
					SylaFen.preferences.candidateSearchAutoSaving = true;
					// Over the first my selection, with automatic request and save turned on, the
					// lyrics reach the target's file and the row turns ○.
					Search(form, "マイセレクト1");
					Assert.Equal(Lyrics, File.ReadAllText(SylaFen.lyricsTargetList[0].lyricsFullPath));
					Assert.Equal("○", Symbols(form)[0]);
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void LyricsRequestOfACandidateShowsItsFormattedLyrics()
		{
			Ui.Run(async () => {
				using (Site site = SongSite()) {
					MainForm form = App.Start("Site", site.Definition());
					App.OpenCue(App.TempFolder(), "Band", "Song");
					Select(Targets(form), 0);
					Search(form, "Site");

					Select(Ui.Field<ListView>(form, "candidateListView"), 0);
					Assert.True(Ui.Field<Button>(form, "startLyricsRequestButton").Enabled);
					Ui.Click(form, "StartLyricsRequestButton_Click");
					Ui.Pump(() => Ui.Field<int>(form, "lyricsRequestCount") == 0);

					Assert.Equal(Lyrics, Box(form, "lyricsTextBox").Text);
					Assert.True(Ui.Field<Button>(form, "saveLyricsButton").Enabled);
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void SaveWritesTheLyricsToThePathOfTheFileNamePlaceholders()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				string folder = App.TempFolder();
				SylaFen.preferences.lyricsSaveFolder = folder;
				SylaFen.preferences.cueLyricsFileName = "%Artist% - %TrackNumber% %Title%.txt";
				App.OpenCue(App.TempFolder(), "AC/DC", "Song");
				Select(Targets(form), 0);

				Box(form, "lyricsTextBox").Text = "一行目";
				Ui.Click(form, "SaveLyricsButton_Click");

				// From "AC/DC" and track 1, the pattern gives "AC_DC - 01 Song.txt": the slash
				// becomes an underscore and the track is padded to two digits.
				Assert.Equal("一行目", File.ReadAllText(Path.Combine(folder, "AC_DC - 01 Song.txt")));
				Assert.Equal("○", Symbols(form)[0]);
				await Task.Yield();
			});
		}

		[Fact]
		public void AutoModeMarksEachTargetAndACancelledRunLeavesTheRestUnsearched()
		{
			Ui.Run(async () => {
				using (Site site = SongSite()) {
					site.pages["/search?t=Near&a=Band&p=1"] = Site.Results("/s/9", "Near Song", "Band");
					site.pages["/search?t=None&a=Band&p=1"] = Site.Results();
					MainForm form = App.Start("Site", site.Definition());
					SylaFen.preferences.autoModeAutoRequest = true;
					SylaFen.preferences.autoModeAutoSaving = true;
					App.OpenCue(App.TempFolder(), "Band", "Song", "Near", "None");

					Ui.Click(form, "StartAutoModeButton_Click");
					Ui.Pump(() => !Ui.Field<bool>(form, "runningAutoMode"));
					// Song has an exact result and is saved (○), Near finds only the partial Near
					// Song (△), and None gets no results at all (×).
					Assert.Equal(new[] { "○", "△", "×" }, Symbols(form));
					Assert.True(File.Exists(SylaFen.lyricsTargetList[0].lyricsFullPath));

					Ui.Click(form, "RestoreFailureToolStripMenuItem_Click");
					// The slow site lets the abort land before any answer, so the row restored
					// from × ends unsearched (－) and the log records the cancellation.
					site.delay = 3000;
					Ui.Click(form, "StartAutoModeButton_Click");
					Ui.Click(form, "AbortAutoModeButton_Click");
					Ui.Pump(() => !Ui.Field<bool>(form, "runningAutoMode"));
					Assert.Equal(new[] { "○", "△", "－" }, Symbols(form));
					Assert.Contains("自動モードがキャンセルされました", App.log);

					// With only the second cut pass, a target whose title equals the one before it is searched too.
					SylaFen.ClearLyricsTarget();
					site.delay = 0;
					SylaFen.preferences.titleCutting = Preferences.Cutting.simple;
					SylaFen.preferences.autoModeThreadCount = 1;
					App.OpenCue(App.TempFolder(), "Band", "Song", "Song");
					Ui.Click(form, "StartAutoModeButton_Click");
					Ui.Pump(() => !Ui.Field<bool>(form, "runningAutoMode"));
					Assert.Equal(new[] { "○", "○" }, Symbols(form));
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void CutButtonsCutTheSupplementaryInformation()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				// The buttons remove trailing bracket groups as the default title and artist
				// patterns match them.
				Box(form, "titleTextBox").Text = "Song (Live)";
				Box(form, "artistTextBox").Text = "Band【Japan】";

				Ui.Click(form, "CutTitleButton_Click");
				Ui.Click(form, "CutArtistButton_Click");

				Assert.Equal("Song", Box(form, "titleTextBox").Text);
				Assert.Equal("Band", Box(form, "artistTextBox").Text);
				await Task.Yield();
			});
		}

		[Fact]
		public void TargetListMenusRemoveRestoreAndSetTheArtistForSearch()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				string folder = App.TempFolder();
				File.WriteAllText(Path.Combine(folder, "disc 01 Saved.txt"), "歌詞");
				App.OpenCue(folder, "Band", "Saved", "Failed", "Kept", "Removed");
				SylaFen.lyricsTargetList[1].status = LyricsTarget.LyricsTargetStatus.failure;
				ListView targets = Targets(form);

				Ui.Click(form, "RemoveExistingToolStripMenuItem_Click");
				Ui.Click(form, "RestoreFailureToolStripMenuItem_Click");
				Select(targets, 2);
				Ui.Click(form, "RemoveSelectionTargetToolStripMenuItem_Click");
				Select(targets, 1);
				Ui.Input("Other Band");
				Ui.Click(form, "InputArtistForSearchTargetToolStripMenuItem_Click");

				// Saved went because it has a file, Failed was restored to －, Removed went with
				// the selection, and only Kept gained the artist for search; the columns read are
				// title, symbol, artist and artist for search.
				Assert.Equal(new[] { "Failed － Band ", "Kept － Band Other Band" },
					targets.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.Text + " " + i.SubItems[3].Text + " " + i.SubItems[4].Text));
				Assert.Equal("Other Band", Box(form, "artistTextBox").Text);
				await Task.Yield();
			});
		}

		[Fact]
		public void AfterRowsAboveTheSelectionAreRemovedCandidateSearchServesTheHighlightedRow()
		{
			Ui.Run(async () => {
				using (Site site = SongSite()) {
					MainForm form = App.Start("Site", site.Definition());
					string folder = App.TempFolder();
					File.WriteAllText(Path.Combine(folder, "disc 01 Saved.txt"), "歌詞");
					App.OpenCue(folder, "Band", "Saved", "Other", "Song", "Last");
					// Index 2 is Song.
					Select(Targets(form), 2);

					Ui.Click(form, "RemoveExistingToolStripMenuItem_Click");
					Search(form, "Site");

					// Removing Saved moves Song from index 2 to 1, and the △ on Song, not on Last
					// (now at index 2), shows that the search followed the highlighted row.
					Assert.Equal(new[] { "－", "△", "－" }, Symbols(form));
					Assert.Equal(2, Ui.Field<ListView>(form, "candidateListView").Items.Count);
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void UriInputGivesTheFormattedLyricsOfASongPage()
		{
			Ui.Run(async () => {
				using (Site site = SongSite()) {
					MainForm form = App.Start("Site", site.Definition());
					void ReadUri()
					{
						Box(form, "lyricsTextBox").Clear();
						Box(form, "titleTextBox").Text = "Song";
						Box(form, "artistTextBox").Text = "Band";
						Ui.Input(site.url + "/s/1");
						Ui.Click(form, "ReadLyricsFromUri_Click");
						Ui.Pump(() => Box(form, "lyricsTextBox").TextLength > 0);
						Assert.Equal(Lyrics, Box(form, "lyricsTextBox").Text);
					}

					ReadUri();
					// Targets open, none selected: formatted as with no targets.
					App.OpenCue(App.TempFolder(), "Band", "Song", "Other");
					ReadUri();
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void ReloadingOneEngineReadsItsDefinitionAgain()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle("Comment=古い"));
				ComboBox combo = Ui.Field<ComboBox>(form, "candidateSearchLyricsSearchEngineComboBox");
				combo.SelectedIndex = 6;
				// Only the file changes before the reload, so the engine list keeps the old
				// comment until the handler reads the definition again.
				File.WriteAllText(Path.Combine(App.EngineFolder, "Site.txt"), Site.Idle("Comment=新しい"));

				Ui.Click(form, "ReloadLyricsSearchEngine_Click");

				Assert.Equal("新しい", SylaFen.lyricsSearchEngineList[0].comment);
				await Task.Yield();
			});
		}

		[Fact]
		public void LogWindowShowsTheLinesWrittenBeforeAndAfterItOpens()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				SylaFen.writeLog(SylaFen.LogType.error, "一行目\r\n詳細");
				// Only the first line of a multi-line message reaches the status label.
				Assert.Equal("一行目", Ui.Field<Label>(form, "statusLabel").Text);

				Ui.Click(form, "ShowLogToolStripMenuItem_Click");
				SylaFen.writeLog(SylaFen.LogType.notification, "&lt;b&gt;");

				LogForm log = Ui.Field<LogForm>(form, "logForm");
				Assert.True(log.Visible);
				// The log keeps both lines of the earlier entry, ends each entry with CRLF, and
				// shows the later "&lt;b&gt;" with its entities decoded.
				Assert.Equal("一行目\r\n詳細\r\n<b>\r\n", Ui.Field<TextBox>(log, "logTextBox").Text);
				await Task.Yield();
			});
		}
	}
}
