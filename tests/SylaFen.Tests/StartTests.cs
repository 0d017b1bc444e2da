/*
 * Tests startup in two cases: started with a site definition, the form shows and its engine combo
 * box lists seven fixed entries followed by the site. Started with no engine, the form stays
 * hidden and the settings file holds empty selection data; after two engine files are added, the
 * next show lists both in every selection.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SylaFen.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartListsTheEnginesOfTheFolderAfterAllAndTheMySelections()
		{
			Ui.Run(async () => {
				// The using block disposes the site once the checks finish.
				using (Site site = new Site()) {
					MainForm form = App.Start("TestSite", site.Definition());

					ComboBox combo = Ui.Field<ComboBox>(form, "candidateSearchLyricsSearchEngineComboBox");
					Assert.True(form.Visible);
					Assert.Equal(new[] { "全て利用", "マイセレクト1", "マイセレクト2", "マイセレクト3", "マイセレクト4", "マイセレクト5", "TestSite" },
						combo.Items.Cast<string>());
					await Task.Yield();
				}
			});
		}

		[Fact]
		public void AStartWithNoEngineEndsAndTheNextStartListsEveryEngineInEveryMySelection()
		{
			Ui.Run(async () => {
				// Queues OK as the answer to the message box shown during the engineless start.
				Ui.AnswerMessageBox(DialogResult.OK);
				MainForm form = App.Start();
				Assert.False(form.Visible);
				Assert.Contains("<mySelectionData />", File.ReadAllText(App.SettingsFile));

				// Writing two idle engine files gives the next show engines A and B.
				File.WriteAllText(Path.Combine(App.EngineFolder, "A.txt"), Site.Idle());
				File.WriteAllText(Path.Combine(App.EngineFolder, "B.txt"), Site.Idle());
				form = App.Show();

				Assert.True(form.Visible);
				Assert.All(SylaFen.preferences.mySelectionData, list => Assert.Equal(new[] { "A", "B" }, list.Select(d => d.name)));
				// The first enabled list holds both engines, at indices 0 and 1.
				Assert.Equal(new[] { 0, 1 }, SylaFen.enabledLyricsSearchEngineIndecies[0]);
				Assert.Equal(1, Ui.Field<ComboBox>(form, "autoModeLyricsSearchEngineComboBox").SelectedIndex);
				await Task.Yield();
			});
		}
	}
}
