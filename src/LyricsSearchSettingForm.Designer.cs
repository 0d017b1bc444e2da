using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    partial class LyricsSearchSettingForm
    {
        private IContainer components = null;

        public Label maxPageLabel;
        public TextBox maxPageTextBox;
        public Label autoModeThreadCountLabel;
        public TextBox autoModeThreadCountTextBox;
        public TextBox candidateSearchThreadCountTextBox;
        public Label candidateSearchThreadCountLabel;
        public TextBox requestIntervalTextBox;
        public Label requestIntervalLabel;
        public CheckBox autoModeAutoRequestCheckBox;
        public CheckBox autoModeAutoSavingCheckBox;
        public CheckBox candidateSearchAutoRequestCheckBox;
        public CheckBox candidateSearchAutoSavingCheckBox;
        public Label removedSymbolLabel;
        public TextBox removedSymbolTextBox;
        private Label milliSecondLabel;
        public CheckBox randomLyrincsSearchEngineCheckBox;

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
            maxPageLabel = new Label();
            maxPageTextBox = new TextBox();
            autoModeThreadCountLabel = new Label();
            autoModeThreadCountTextBox = new TextBox();
            candidateSearchThreadCountTextBox = new TextBox();
            candidateSearchThreadCountLabel = new Label();
            requestIntervalTextBox = new TextBox();
            requestIntervalLabel = new Label();
            autoModeAutoRequestCheckBox = new CheckBox();
            autoModeAutoSavingCheckBox = new CheckBox();
            candidateSearchAutoRequestCheckBox = new CheckBox();
            candidateSearchAutoSavingCheckBox = new CheckBox();
            removedSymbolLabel = new Label();
            removedSymbolTextBox = new TextBox();
            milliSecondLabel = new Label();
            randomLyrincsSearchEngineCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // maxPageLabel
            // 
            maxPageLabel.AutoSize = true;
            maxPageLabel.Location = new System.Drawing.Point(0, 3);
            maxPageLabel.Name = "maxPageLabel";
            maxPageLabel.Size = new System.Drawing.Size(119, 15);
            maxPageLabel.TabIndex = 0;
            maxPageLabel.Text = "最大読み込みページ数";
            // 
            // maxPageTextBox
            // 
            maxPageTextBox.Location = new System.Drawing.Point(149, 0);
            maxPageTextBox.Name = "maxPageTextBox";
            maxPageTextBox.Size = new System.Drawing.Size(31, 23);
            maxPageTextBox.TabIndex = 1;
            // 
            // autoModeThreadCountLabel
            // 
            autoModeThreadCountLabel.AutoSize = true;
            autoModeThreadCountLabel.Location = new System.Drawing.Point(0, 137);
            autoModeThreadCountLabel.Name = "autoModeThreadCountLabel";
            autoModeThreadCountLabel.Size = new System.Drawing.Size(103, 15);
            autoModeThreadCountLabel.TabIndex = 6;
            autoModeThreadCountLabel.Text = "自動モードスレッド数";
            // 
            // autoModeThreadCountTextBox
            // 
            autoModeThreadCountTextBox.Location = new System.Drawing.Point(149, 134);
            autoModeThreadCountTextBox.Name = "autoModeThreadCountTextBox";
            autoModeThreadCountTextBox.Size = new System.Drawing.Size(31, 23);
            autoModeThreadCountTextBox.TabIndex = 7;
            // 
            // candidateSearchThreadCountTextBox
            // 
            candidateSearchThreadCountTextBox.Location = new System.Drawing.Point(149, 163);
            candidateSearchThreadCountTextBox.Name = "candidateSearchThreadCountTextBox";
            candidateSearchThreadCountTextBox.Size = new System.Drawing.Size(31, 23);
            candidateSearchThreadCountTextBox.TabIndex = 9;
            // 
            // candidateSearchThreadCountLabel
            // 
            candidateSearchThreadCountLabel.AutoSize = true;
            candidateSearchThreadCountLabel.Location = new System.Drawing.Point(0, 166);
            candidateSearchThreadCountLabel.Name = "candidateSearchThreadCountLabel";
            candidateSearchThreadCountLabel.Size = new System.Drawing.Size(100, 15);
            candidateSearchThreadCountLabel.TabIndex = 8;
            candidateSearchThreadCountLabel.Text = "候補検索スレッド数";
            // 
            // requestIntervalTextBox
            // 
            requestIntervalTextBox.Location = new System.Drawing.Point(246, 195);
            requestIntervalTextBox.Name = "requestIntervalTextBox";
            requestIntervalTextBox.Size = new System.Drawing.Size(59, 23);
            requestIntervalTextBox.TabIndex = 11;
            // 
            // requestIntervalLabel
            // 
            requestIntervalLabel.AutoSize = true;
            requestIntervalLabel.Location = new System.Drawing.Point(0, 198);
            requestIntervalLabel.Name = "requestIntervalLabel";
            requestIntervalLabel.Size = new System.Drawing.Size(240, 15);
            requestIntervalLabel.TabIndex = 10;
            requestIntervalLabel.Text = "一つの歌詞検索エンジンへのHTTPリクエスト間隔";
            // 
            // autoModeAutoRequestCheckBox
            // 
            autoModeAutoRequestCheckBox.AutoSize = true;
            autoModeAutoRequestCheckBox.Location = new System.Drawing.Point(3, 29);
            autoModeAutoRequestCheckBox.Name = "autoModeAutoRequestCheckBox";
            autoModeAutoRequestCheckBox.Size = new System.Drawing.Size(330, 19);
            autoModeAutoRequestCheckBox.TabIndex = 2;
            autoModeAutoRequestCheckBox.Text = "自動モード時マッチしたら候補検索を中断し歌詞を自動取得する";
            autoModeAutoRequestCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoModeAutoSavingCheckBox
            // 
            autoModeAutoSavingCheckBox.AutoSize = true;
            autoModeAutoSavingCheckBox.Location = new System.Drawing.Point(22, 54);
            autoModeAutoSavingCheckBox.Name = "autoModeAutoSavingCheckBox";
            autoModeAutoSavingCheckBox.Size = new System.Drawing.Size(308, 19);
            autoModeAutoSavingCheckBox.TabIndex = 3;
            autoModeAutoSavingCheckBox.Text = "自動モード時さらに歌詞ファイルが無いときは自動で保存する";
            autoModeAutoSavingCheckBox.UseVisualStyleBackColor = true;
            // 
            // candidateSearchAutoRequestCheckBox
            // 
            candidateSearchAutoRequestCheckBox.AutoSize = true;
            candidateSearchAutoRequestCheckBox.Location = new System.Drawing.Point(3, 79);
            candidateSearchAutoRequestCheckBox.Name = "candidateSearchAutoRequestCheckBox";
            candidateSearchAutoRequestCheckBox.Size = new System.Drawing.Size(327, 19);
            candidateSearchAutoRequestCheckBox.TabIndex = 4;
            candidateSearchAutoRequestCheckBox.Text = "候補検索時マッチしたら候補検索を中断し歌詞を自動取得する";
            candidateSearchAutoRequestCheckBox.UseVisualStyleBackColor = true;
            // 
            // candidateSearchAutoSavingCheckBox
            // 
            candidateSearchAutoSavingCheckBox.AutoSize = true;
            candidateSearchAutoSavingCheckBox.Location = new System.Drawing.Point(22, 104);
            candidateSearchAutoSavingCheckBox.Name = "candidateSearchAutoSavingCheckBox";
            candidateSearchAutoSavingCheckBox.Size = new System.Drawing.Size(305, 19);
            candidateSearchAutoSavingCheckBox.TabIndex = 5;
            candidateSearchAutoSavingCheckBox.Text = "候補検索時さらに歌詞ファイルが無いときは自動で保存する";
            candidateSearchAutoSavingCheckBox.UseVisualStyleBackColor = true;
            // 
            // removedSymbolLabel
            // 
            removedSymbolLabel.AutoSize = true;
            removedSymbolLabel.Location = new System.Drawing.Point(0, 252);
            removedSymbolLabel.Name = "removedSymbolLabel";
            removedSymbolLabel.Size = new System.Drawing.Size(173, 15);
            removedSymbolLabel.TabIndex = 14;
            removedSymbolLabel.Text = "マッチレベル判定時に除去する記号";
            // 
            // removedSymbolTextBox
            // 
            removedSymbolTextBox.Location = new System.Drawing.Point(3, 270);
            removedSymbolTextBox.Name = "removedSymbolTextBox";
            removedSymbolTextBox.Size = new System.Drawing.Size(609, 23);
            removedSymbolTextBox.TabIndex = 15;
            // 
            // milliSecondLabel
            // 
            milliSecondLabel.AutoSize = true;
            milliSecondLabel.Location = new System.Drawing.Point(311, 198);
            milliSecondLabel.Name = "milliSecondLabel";
            milliSecondLabel.Size = new System.Drawing.Size(25, 15);
            milliSecondLabel.TabIndex = 12;
            milliSecondLabel.Text = "ms";
            // 
            // randomLyrincsSearchEngineCheckBox
            // 
            randomLyrincsSearchEngineCheckBox.AutoSize = true;
            randomLyrincsSearchEngineCheckBox.Location = new System.Drawing.Point(3, 224);
            randomLyrincsSearchEngineCheckBox.Name = "randomLyrincsSearchEngineCheckBox";
            randomLyrincsSearchEngineCheckBox.Size = new System.Drawing.Size(280, 19);
            randomLyrincsSearchEngineCheckBox.TabIndex = 13;
            randomLyrincsSearchEngineCheckBox.Text = "自動モード時に歌詞検索エンジンをランダムに選択する";
            randomLyrincsSearchEngineCheckBox.UseVisualStyleBackColor = true;
            // 
            // LyricsSearchSettingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(613, 369);
            Controls.Add(randomLyrincsSearchEngineCheckBox);
            Controls.Add(milliSecondLabel);
            Controls.Add(removedSymbolTextBox);
            Controls.Add(candidateSearchAutoSavingCheckBox);
            Controls.Add(candidateSearchAutoRequestCheckBox);
            Controls.Add(autoModeAutoSavingCheckBox);
            Controls.Add(autoModeAutoRequestCheckBox);
            Controls.Add(removedSymbolLabel);
            Controls.Add(requestIntervalLabel);
            Controls.Add(candidateSearchThreadCountLabel);
            Controls.Add(autoModeThreadCountLabel);
            Controls.Add(requestIntervalTextBox);
            Controls.Add(candidateSearchThreadCountTextBox);
            Controls.Add(autoModeThreadCountTextBox);
            Controls.Add(maxPageTextBox);
            Controls.Add(maxPageLabel);
            Font = new System.Drawing.Font("Meiryo UI", 9F);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "LyricsSearchSettingForm";
            Text = "LyricsSearchSettingForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
