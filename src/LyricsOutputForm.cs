using System;
using System.Windows.Forms;

namespace SylaFen
{
    public partial class LyricsOutputForm : Form
    {
        public LyricsOutputForm()
        {
            InitializeComponent();
        }

        private void OpenFolderButton_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the save folder text unchanged, and an empty folder means the
            // music file's own folder.
            var folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "フォルダを指定してください。";
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                lyricsSaveFolderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
            folderBrowserDialog.Dispose();
        }
    }
}
