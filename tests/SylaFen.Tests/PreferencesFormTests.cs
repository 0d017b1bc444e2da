/*
 * Drives the settings dialog through the main window's menu handler and checks what each choice
 * does to SylaFen.preferences, the engine lists, the main window and the settings file. Each test
 * starts the app with named engine definitions, often backed by a local Site. A handler is queued
 * with Ui.Answer before the menu click, because the dialog is modal and the click returns only
 * once the dialog closes. Background checks and measurements are waited for by pumping messages
 * until the dialog's running flag clears.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SylaFen.Tests
{
	/// <summary>The settings dialog as the main window opens it, and the settings file beside the exe.</summary>
	public class PreferencesFormTests
	{
		/// <summary>Opens 設定 from the main window, acts on the dialog, and closes it with result.</summary>
		static void Settings(MainForm form, DialogResult result, Action<PreferencesForm> act)
		{
			// The handler must be queued before the click, since the click blocks while the dialog
			// is open.
			Ui.Answer<PreferencesForm>(dialog => {
				act(dialog);
				// Setting DialogResult closes the modal dialog with that result, which decides
				// whether changes are applied.
				dialog.DialogResult = result;
			});
			Ui.Click(form, "SetPreferencesToolStripMenuItem_Click");
		}

		static ListView Order(PreferencesForm dialog) => dialog.lyricsSearchEngineForm.lyricsSearchEngineOrderListView;

		[Fact]
		public void SupplementaryInformationPageShowsTheCuttingsAndOkKeepsItsChanges()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				SylaFen.preferences.titleCutting = Preferences.Cutting.keyword;
				SylaFen.preferences.buttonArtistCutting = Preferences.Cutting.none;
				int[] shown = null;

				Settings(form, DialogResult.OK, dialog => {
					SupplementaryInformationForm page = dialog.supplementaryInformationForm;
					// Index 3 of the page list is the supplementary-information page; selecting it
					// makes that page visible.
					Ui.Field<ListBox>(dialog, "preferencesPageListBox").SelectedIndex = 3;
					Assert.True(page.Visible);
					shown = new[] { page.titleCuttingComboBox, page.artistCuttingComboBox, page.titleCuttingAgainComboBox,
						page.buttonTitleCuttingComboBox, page.buttonArtistCuttingComboBox }.Select(c => c.SelectedIndex).ToArray();
					page.titleSupplementarInformationTextBox.Text = "~.*$";
					page.supplementarInformationKeywordTextBox.Text = "remix";
					page.artistCuttingComboBox.SelectedIndex = (int)Preferences.Cutting.keyword;
				});

				// The combo indices match the Cutting values, so the title combo at 2 shows
				// keyword and the button artist combo at 0 shows none, as set above. The other
				// three show the values the app started with.
				Assert.Equal(new[] { 2, 0, 1, 1, 0 }, shown);
				// Under OK, both text boxes and the changed artist combo are copied into
				// preferences, and titleCutting keeps keyword.
				Assert.Equal(new object[] { "~.*$", "remix", Preferences.Cutting.keyword, Preferences.Cutting.keyword },
					new object[] { SylaFen.preferences.titleSupplementarInformation, SylaFen.preferences.supplementarInformationKeyword,
						SylaFen.preferences.titleCutting, SylaFen.preferences.artistCutting });
				await Task.Yield();
			});
		}

		[Fact]
		public void OkAppliesMySelectionChangesAndANewLyricsFileName()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("A", Site.Idle(), "B", Site.Idle());
				App.OpenCue(App.TempFolder(), "Band", "Song");
				// The expected value is A's position in lyricsSearchEngineList, since the enabled
				// lists hold engine indices, not names.
				int a = SylaFen.lyricsSearchEngineList.FindIndex(l => l.name == "A");

				Settings(form, DialogResult.OK, dialog => {
					// Unchecking B in the order list removes it from every selection, so both
					// index lists below hold only A.
					Order(dialog).Items.Cast<ListViewItem>().Single(i => i.Text == "B").Checked = false;
					dialog.lyricsSearchEngineForm.mySelectionListBox.SelectedIndex = 1;
					// The answer for the rename prompt is queued before the button is clicked.
					Ui.Input("お気に入り");
					Ui.Click(dialog, "RenameMySelectionButton_Click");
					dialog.lyricsOutputForm.cueLyricsFileNameTextBox.Text = "%Title%.lrc";
				});

				Assert.Equal(new[] { a }, SylaFen.enabledLyricsSearchEngineIndecies[0]);
				Assert.Equal(new[] { a }, SylaFen.enabledLyricsSearchEngineIndecies[1]);
				// The renamed selection is list entry 1, shown as item 1 of the candidate-search
				// combo and under the mySelection1 menu.
				Assert.Equal("お気に入り", Ui.Field<ComboBox>(form, "candidateSearchLyricsSearchEngineComboBox").Items[1]);
				ToolStripMenuItem menu = Ui.Field<ToolStripMenuItem>(form, "mySelection1ToolStripMenuItem");
				Assert.Equal("お気に入り A", menu.Text + " " + string.Join(" ", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
				// The new pattern is applied to the already opened cue target at once, giving
				// Song.lrc.
				Assert.Equal("Song.lrc", Path.GetFileName(SylaFen.lyricsTargetList[0].lyricsFullPath));
				// OK writes the settings file straight away, so the new name is already on disk.
				Assert.Contains("お気に入り", File.ReadAllText(App.SettingsFile));

				// デフォルトに戻す on that page restores the names too.
				Settings(form, DialogResult.OK, dialog => {
					Ui.Field<ListBox>(dialog, "preferencesPageListBox").SelectedIndex = 1;
					// The confirmation box for restoring defaults is answered Yes in advance.
					Ui.AnswerMessageBox(DialogResult.Yes);
					Ui.Click(dialog, "RestoreDefaultButton_Click");
				});
				Assert.Equal("マイセレクト1", Ui.Field<ComboBox>(form, "candidateSearchLyricsSearchEngineComboBox").Items[1]);
				await Task.Yield();
			});
		}

		[Fact]
		public void AfterAReloadFromTheFolderAndCancelSearchesAndTheMenuUseTheEnginesNowThere()
		{
			Ui.Run(async () => {
				using (Site siteA = new Site())
				using (Site siteB = new Site())
				using (Site siteC = new Site()) {
					// All three sites answer the same search, so a request count shows which
					// engines were really used.
					foreach (Site site in new[] { siteA, siteB, siteC }) site.pages["/search?t=Song&a=Band&p=1"] = Site.Results("/s/1", "Song", "Band");
					MainForm form = App.Start("A", siteA.Definition(), "B", siteB.Definition());
					string[] restored = null;

					Settings(form, DialogResult.Cancel, dialog => {
						// The engine files are changed while the dialog is open, and the reload
						// reads the folder again.
						File.Delete(Path.Combine(App.EngineFolder, "B.txt"));
						File.WriteAllText(Path.Combine(App.EngineFolder, "C.txt"), siteC.Definition());
						Ui.Click(dialog, "ReloadLyricsSearchEngineButton_Click");
						// デフォルトに戻す after the reload lists the engines now there.
						Ui.Field<ListBox>(dialog, "preferencesPageListBox").SelectedIndex = 1;
						Ui.AnswerMessageBox(DialogResult.Yes);
						Ui.Click(dialog, "RestoreDefaultButton_Click");
						restored = Order(dialog).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					});
					// Even though the dialog is then cancelled, the restored order already lists
					// only A and C.
					Assert.Equal(new[] { "A", "C" }, restored);
					App.OpenCue(App.TempFolder(), "Band", "Song");
					MainFormTests.Select(MainFormTests.Targets(form), 0);
					MainFormTests.Search(form, "全て利用");

					// B was deleted, so it gets no request; C is used even though the dialog was
					// cancelled.
					Assert.Empty(siteB.requests);
					Assert.Single(siteC.requests);
					ToolStripMenuItem menu = Ui.Field<ToolStripMenuItem>(form, "usingAllToolStripMenuItem");
					Assert.Equal(new[] { "A", "C" }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

					// The engines read anew, once used, still take a new timeout.
					Settings(form, DialogResult.OK, dialog => dialog.miscellaneouSettingForm.timeOutTextBox.Text = "5");
					// A timeout change is saved as a timeOut element in the settings file.
					Assert.Contains("<timeOut>5</timeOut>", File.ReadAllText(App.SettingsFile));
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void ViabilityCheckMarksAnEngineWhoseSiteAnswersAliveAndOneWithoutTheSongDead()
		{
			Ui.Run(async () => {
				using (Site alive = new Site())
				using (Site dead = new Site()) {
					// Alive finds a result titled Thanks with a song page. Dead answers the same
					// query with a different title, so it yields no matching song.
					alive.pages["/search?t=Thanks&a=&p=1"] = Site.Results("/s/1", "Thanks", "Band");
					alive.pages["/s/1"] = Site.Song("作詞者", "作曲者", "一行目");
					dead.pages["/search?t=Thanks&a=&p=1"] = Site.Results("/s/1", "Other", "Band");
					MainForm form = App.Start("Alive", alive.Definition(), "Dead", dead.Definition());
					// The viability search uses this title with an empty artist, hence "a=" in the
					// queried paths.
					SylaFen.preferences.titleForViability = "Thanks";
					string[] marks = null;

					Settings(form, DialogResult.Cancel, dialog => {
						Ui.Click(dialog, "CheckViabilityButton_Click");
						// The check runs in the background; messages are pumped until
						// runningCheckViability turns false.
						Ui.Pump(() => !Ui.Field<bool>(dialog, "runningCheckViability"));
						// Column 2 holds the viability mark. Sorting by text gives a fixed order
						// whatever order the engines finish in.
						marks = Order(dialog).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text).OrderBy(s => s).ToArray();
					});

					Assert.Equal(new[] { "Alive ○", "Dead ×" }, marks);
					// The check leaves no candidates behind on the shared anonymous target.
					Assert.Empty(SylaFen.anonymousLyricsTarget.lyricsCandidateList);
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void ResponseMeasurementRecordsTheTimeOfEachEnginesSearchPage()
		{
			Ui.Run(async () => {
				using (Site site = new Site()) {
					// Each answer is delayed 300 ms, so the measured time should be at least about
					// that.
					site.delay = 300;
					MainForm form = App.Start("Site", site.Definition());
					string speed = null;

					Settings(form, DialogResult.Cancel, dialog => {
						Ui.Click(dialog, "MeasureResponseSpeedButton_Click");
						Ui.Pump(() => !Ui.Field<bool>(dialog, "runningResponseSpeedMeasurement"));
						// Column 3 holds the measured response time in milliseconds.
						speed = Order(dialog).Items[0].SubItems[3].Text;
					});

					Assert.InRange(int.Parse(speed), 250, 5000);
					// The measurement fetches only the search page, once.
					Assert.Single(site.requests);
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void SettingsAreSavedAtCloseAndABrokenFileIsKeptAsBakWithDefaultsLoaded()
		{
			Ui.Run(async () => {
				MainForm form = App.Start("Site", Site.Idle());
				SylaFen.preferences.searchMaxPage = 7;
				// Closing the main window writes the settings, and App.Show below starts the app
				// again from that file.
				form.Close();

				App.Show();
				Assert.Equal(7, SylaFen.preferences.searchMaxPage);

				File.WriteAllText(App.SettingsFile, "broken");
				// Loading the broken file shows a message box, which is answered OK in advance.
				Ui.AnswerMessageBox(DialogResult.OK);
				App.Show();
				// The unreadable file is kept beside the settings as .bak, and the defaults are
				// loaded, where searchMaxPage is 3.
				Assert.Equal("broken", File.ReadAllText(Path.ChangeExtension(App.SettingsFile, "bak")));
				Assert.Equal(3, SylaFen.preferences.searchMaxPage);
				await Task.Yield();
			});
		}
	}
}
