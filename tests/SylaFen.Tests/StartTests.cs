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
	}
}
