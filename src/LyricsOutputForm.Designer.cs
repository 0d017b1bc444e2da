using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    partial class LyricsOutputForm
    {
        private IContainer components = null;

        public ComboBox savingLyricsEncodingComboBox;
        public ComboBox loadingLyricsEncodingComboBox;
        public Label lyricsSaveFolderLabel;
        public TextBox lyricsSaveFolderTextBox;
        public Label musicLyricsFileNameLabel;
        public TextBox musicLyricsFileNameTextBox;
        public Label cueLyricsFileNameLabel;
        public TextBox cueLyricsFileNameTextBox;
        public TextBox lyricsFileFormatTextBox;
        public Label lyricsFileFormatLabel;
        public Label savingLyricsEncodingLabel;
        public Label loadingLyricsEncodingLabel;
        public Button openFolderButton;
        public CheckBox expandingRepetitionCheckBox;
        public TextBox repeatSignsTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lyricsSaveFolderLabel = new Label();
            lyricsSaveFolderTextBox = new TextBox();
            musicLyricsFileNameLabel = new Label();
            musicLyricsFileNameTextBox = new TextBox();
            cueLyricsFileNameLabel = new Label();
            cueLyricsFileNameTextBox = new TextBox();
            lyricsFileFormatTextBox = new TextBox();
            lyricsFileFormatLabel = new Label();
            savingLyricsEncodingLabel = new Label();
            savingLyricsEncodingComboBox = new ComboBox();
            loadingLyricsEncodingLabel = new Label();
            loadingLyricsEncodingComboBox = new ComboBox();
            openFolderButton = new Button();
            expandingRepetitionCheckBox = new CheckBox();
            repeatSignsTextBox = new TextBox();
            SuspendLayout();
            // 
            // lyricsSaveFolderLabel
            // 
            lyricsSaveFolderLabel.AutoSize = true;
            lyricsSaveFolderLabel.Location = new System.Drawing.Point(0, 0);
            lyricsSaveFolderLabel.Name = "lyricsSaveFolderLabel";
            lyricsSaveFolderLabel.Size = new System.Drawing.Size(246, 15);
            lyricsSaveFolderLabel.TabIndex = 0;
            lyricsSaveFolderLabel.Text = "保存フォルダ (空白時、音楽ファイルと同じフォルダ)";
            // 
            // lyricsSaveFolderTextBox
            // 
            lyricsSaveFolderTextBox.Location = new System.Drawing.Point(3, 18);
            lyricsSaveFolderTextBox.Name = "lyricsSaveFolderTextBox";
            lyricsSaveFolderTextBox.Size = new System.Drawing.Size(573, 23);
            lyricsSaveFolderTextBox.TabIndex = 1;
            // 
            // musicLyricsFileNameLabel
            // 
            musicLyricsFileNameLabel.AutoSize = true;
            musicLyricsFileNameLabel.Location = new System.Drawing.Point(0, 55);
            musicLyricsFileNameLabel.Name = "musicLyricsFileNameLabel";
            musicLyricsFileNameLabel.Size = new System.Drawing.Size(145, 15);
            musicLyricsFileNameLabel.TabIndex = 3;
            musicLyricsFileNameLabel.Text = "音楽ファイルの歌詞ファイル名";
            // 
            // musicLyricsFileNameTextBox
            // 
            musicLyricsFileNameTextBox.Location = new System.Drawing.Point(151, 52);
            musicLyricsFileNameTextBox.Name = "musicLyricsFileNameTextBox";
            musicLyricsFileNameTextBox.Size = new System.Drawing.Size(246, 23);
            musicLyricsFileNameTextBox.TabIndex = 4;
            // 
            // cueLyricsFileNameLabel
            // 
            cueLyricsFileNameLabel.AutoSize = true;
            cueLyricsFileNameLabel.Location = new System.Drawing.Point(0, 84);
            cueLyricsFileNameLabel.Name = "cueLyricsFileNameLabel";
            cueLyricsFileNameLabel.Size = new System.Drawing.Size(141, 15);
            cueLyricsFileNameLabel.TabIndex = 5;
            cueLyricsFileNameLabel.Text = "cueファイル歌詞のファイル名";
            // 
            // cueLyricsFileNameTextBox
            // 
            cueLyricsFileNameTextBox.Location = new System.Drawing.Point(151, 81);
            cueLyricsFileNameTextBox.Name = "cueLyricsFileNameTextBox";
            cueLyricsFileNameTextBox.Size = new System.Drawing.Size(246, 23);
            cueLyricsFileNameTextBox.TabIndex = 6;
            // 
            // lyricsFileFormatTextBox
            // 
            lyricsFileFormatTextBox.Location = new System.Drawing.Point(0, 137);
            lyricsFileFormatTextBox.Multiline = true;
            lyricsFileFormatTextBox.Name = "lyricsFileFormatTextBox";
            lyricsFileFormatTextBox.Size = new System.Drawing.Size(226, 179);
            lyricsFileFormatTextBox.TabIndex = 8;
            // 
            // lyricsFileFormatLabel
            // 
            lyricsFileFormatLabel.AutoSize = true;
            lyricsFileFormatLabel.Location = new System.Drawing.Point(0, 119);
            lyricsFileFormatLabel.Name = "lyricsFileFormatLabel";
            lyricsFileFormatLabel.Size = new System.Drawing.Size(57, 15);
            lyricsFileFormatLabel.TabIndex = 7;
            lyricsFileFormatLabel.Text = "フォーマット";
            // 
            // savingLyricsEncodingLabel
            // 
            savingLyricsEncodingLabel.AutoSize = true;
            savingLyricsEncodingLabel.Location = new System.Drawing.Point(232, 141);
            savingLyricsEncodingLabel.Name = "savingLyricsEncodingLabel";
            savingLyricsEncodingLabel.Size = new System.Drawing.Size(87, 15);
            savingLyricsEncodingLabel.TabIndex = 9;
            savingLyricsEncodingLabel.Text = "保存時エンコード";
            // 
            // savingLyricsEncodingComboBox
            // 
            savingLyricsEncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            savingLyricsEncodingComboBox.FormattingEnabled = true;
            savingLyricsEncodingComboBox.Location = new System.Drawing.Point(325, 138);
            savingLyricsEncodingComboBox.Name = "savingLyricsEncodingComboBox";
            savingLyricsEncodingComboBox.Size = new System.Drawing.Size(121, 23);
            savingLyricsEncodingComboBox.TabIndex = 10;
            // 
            // loadingLyricsEncodingLabel
            // 
            loadingLyricsEncodingLabel.AutoSize = true;
            loadingLyricsEncodingLabel.Location = new System.Drawing.Point(232, 170);
            loadingLyricsEncodingLabel.Name = "loadingLyricsEncodingLabel";
            loadingLyricsEncodingLabel.Size = new System.Drawing.Size(87, 15);
            loadingLyricsEncodingLabel.TabIndex = 11;
            loadingLyricsEncodingLabel.Text = "読込時エンコード";
            // 
            // loadingLyricsEncodingComboBox
            // 
            loadingLyricsEncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            loadingLyricsEncodingComboBox.FormattingEnabled = true;
            loadingLyricsEncodingComboBox.Location = new System.Drawing.Point(325, 167);
            loadingLyricsEncodingComboBox.Name = "loadingLyricsEncodingComboBox";
            loadingLyricsEncodingComboBox.Size = new System.Drawing.Size(121, 23);
            loadingLyricsEncodingComboBox.TabIndex = 12;
            // 
            // openFolderButton
            // 
            openFolderButton.Location = new System.Drawing.Point(582, 18);
            openFolderButton.Name = "openFolderButton";
            openFolderButton.Size = new System.Drawing.Size(31, 23);
            openFolderButton.TabIndex = 2;
            openFolderButton.Text = "...";
            openFolderButton.UseVisualStyleBackColor = true;
            openFolderButton.Click += OpenFolderButton_Click;
            // 
            // expandingRepetitionCheckBox
            // 
            expandingRepetitionCheckBox.AutoSize = true;
            expandingRepetitionCheckBox.Location = new System.Drawing.Point(235, 198);
            expandingRepetitionCheckBox.Name = "expandingRepetitionCheckBox";
            expandingRepetitionCheckBox.Size = new System.Drawing.Size(113, 19);
            expandingRepetitionCheckBox.TabIndex = 13;
            expandingRepetitionCheckBox.Text = "くり返しを展開する";
            expandingRepetitionCheckBox.UseVisualStyleBackColor = true;
            // 
            // repeatSignsTextBox
            // 
            repeatSignsTextBox.Location = new System.Drawing.Point(354, 196);
            repeatSignsTextBox.Name = "repeatSignsTextBox";
            repeatSignsTextBox.Size = new System.Drawing.Size(259, 23);
            repeatSignsTextBox.TabIndex = 14;
            // 
            // LyricsOutputForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(613, 369);
            Controls.Add(repeatSignsTextBox);
            Controls.Add(expandingRepetitionCheckBox);
            Controls.Add(openFolderButton);
            Controls.Add(loadingLyricsEncodingComboBox);
            Controls.Add(loadingLyricsEncodingLabel);
            Controls.Add(savingLyricsEncodingComboBox);
            Controls.Add(savingLyricsEncodingLabel);
            Controls.Add(lyricsFileFormatLabel);
            Controls.Add(lyricsFileFormatTextBox);
            Controls.Add(cueLyricsFileNameTextBox);
            Controls.Add(cueLyricsFileNameLabel);
            Controls.Add(musicLyricsFileNameTextBox);
            Controls.Add(musicLyricsFileNameLabel);
            Controls.Add(lyricsSaveFolderTextBox);
            Controls.Add(lyricsSaveFolderLabel);
            Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "LyricsOutputForm";
            Text = "LyricsOutputForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
