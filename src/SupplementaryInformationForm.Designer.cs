using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    partial class SupplementaryInformationForm
    {
        private IContainer components = null;

        public Label titleSupplementarInformationLabel;
        public TextBox titleSupplementarInformationTextBox;
        public Label artistSupplementarInformationLabel;
        public TextBox artistSupplementarInformationTextBox;
        public Label supplementarInformationKeywordLabel;
        public TextBox supplementarInformationKeywordTextBox;
        public Label titleCuttingLabel;
        public ComboBox titleCuttingComboBox;
        public Label artistCuttingLabel;
        public ComboBox artistCuttingComboBox;
        public Label titleCuttingAgainLabel;
        public ComboBox titleCuttingAgainComboBox;
        public Label buttonTitleCuttingLabel;
        public ComboBox buttonTitleCuttingComboBox;
        public Label buttonArtistCuttingLabel;
        public ComboBox buttonArtistCuttingComboBox;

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
            titleSupplementarInformationLabel = new Label();
            titleSupplementarInformationTextBox = new TextBox();
            artistSupplementarInformationLabel = new Label();
            artistSupplementarInformationTextBox = new TextBox();
            supplementarInformationKeywordLabel = new Label();
            supplementarInformationKeywordTextBox = new TextBox();
            titleCuttingLabel = new Label();
            titleCuttingComboBox = new ComboBox();
            artistCuttingLabel = new Label();
            artistCuttingComboBox = new ComboBox();
            titleCuttingAgainLabel = new Label();
            titleCuttingAgainComboBox = new ComboBox();
            buttonTitleCuttingLabel = new Label();
            buttonTitleCuttingComboBox = new ComboBox();
            buttonArtistCuttingLabel = new Label();
            buttonArtistCuttingComboBox = new ComboBox();
            SuspendLayout();
            // 
            // titleSupplementarInformationLabel
            // 
            titleSupplementarInformationLabel.AutoSize = true;
            titleSupplementarInformationLabel.Location = new System.Drawing.Point(0, 3);
            titleSupplementarInformationLabel.Name = "titleSupplementarInformationLabel";
            titleSupplementarInformationLabel.Size = new System.Drawing.Size(103, 15);
            titleSupplementarInformationLabel.TabIndex = 0;
            titleSupplementarInformationLabel.Text = "タイトル付帯情報";
            // 
            // titleSupplementarInformationTextBox
            // 
            titleSupplementarInformationTextBox.Location = new System.Drawing.Point(137, 0);
            titleSupplementarInformationTextBox.Name = "titleSupplementarInformationTextBox";
            titleSupplementarInformationTextBox.Size = new System.Drawing.Size(476, 23);
            titleSupplementarInformationTextBox.TabIndex = 1;
            // 
            // artistSupplementarInformationLabel
            // 
            artistSupplementarInformationLabel.AutoSize = true;
            artistSupplementarInformationLabel.Location = new System.Drawing.Point(0, 32);
            artistSupplementarInformationLabel.Name = "artistSupplementarInformationLabel";
            artistSupplementarInformationLabel.Size = new System.Drawing.Size(103, 15);
            artistSupplementarInformationLabel.TabIndex = 2;
            artistSupplementarInformationLabel.Text = "アーティスト付帯情報";
            // 
            // artistSupplementarInformationTextBox
            // 
            artistSupplementarInformationTextBox.Location = new System.Drawing.Point(137, 29);
            artistSupplementarInformationTextBox.Name = "artistSupplementarInformationTextBox";
            artistSupplementarInformationTextBox.Size = new System.Drawing.Size(476, 23);
            artistSupplementarInformationTextBox.TabIndex = 3;
            // 
            // supplementarInformationKeywordLabel
            // 
            supplementarInformationKeywordLabel.AutoSize = true;
            supplementarInformationKeywordLabel.Location = new System.Drawing.Point(0, 61);
            supplementarInformationKeywordLabel.Name = "supplementarInformationKeywordLabel";
            supplementarInformationKeywordLabel.Size = new System.Drawing.Size(103, 15);
            supplementarInformationKeywordLabel.TabIndex = 4;
            supplementarInformationKeywordLabel.Text = "付帯情報キーワード";
            // 
            // supplementarInformationKeywordTextBox
            // 
            supplementarInformationKeywordTextBox.Location = new System.Drawing.Point(137, 58);
            supplementarInformationKeywordTextBox.Name = "supplementarInformationKeywordTextBox";
            supplementarInformationKeywordTextBox.Size = new System.Drawing.Size(476, 23);
            supplementarInformationKeywordTextBox.TabIndex = 5;
            // 
            // titleCuttingLabel
            // 
            titleCuttingLabel.AutoSize = true;
            titleCuttingLabel.Location = new System.Drawing.Point(0, 100);
            titleCuttingLabel.Name = "titleCuttingLabel";
            titleCuttingLabel.Size = new System.Drawing.Size(199, 15);
            titleCuttingLabel.TabIndex = 6;
            titleCuttingLabel.Text = "自動モードでのタイトルのカット";
            // 
            // titleCuttingComboBox
            // 
            titleCuttingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            titleCuttingComboBox.FormattingEnabled = true;
            titleCuttingComboBox.Items.AddRange(new object[] { "しない", "付帯情報", "キーワードのある付帯情報" });
            titleCuttingComboBox.Location = new System.Drawing.Point(217, 97);
            titleCuttingComboBox.Name = "titleCuttingComboBox";
            titleCuttingComboBox.Size = new System.Drawing.Size(180, 23);
            titleCuttingComboBox.TabIndex = 7;
            // 
            // artistCuttingLabel
            // 
            artistCuttingLabel.AutoSize = true;
            artistCuttingLabel.Location = new System.Drawing.Point(0, 129);
            artistCuttingLabel.Name = "artistCuttingLabel";
            artistCuttingLabel.Size = new System.Drawing.Size(199, 15);
            artistCuttingLabel.TabIndex = 8;
            artistCuttingLabel.Text = "自動モードでのアーティストのカット";
            // 
            // artistCuttingComboBox
            // 
            artistCuttingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            artistCuttingComboBox.FormattingEnabled = true;
            artistCuttingComboBox.Items.AddRange(new object[] { "しない", "付帯情報", "キーワードのある付帯情報" });
            artistCuttingComboBox.Location = new System.Drawing.Point(217, 126);
            artistCuttingComboBox.Name = "artistCuttingComboBox";
            artistCuttingComboBox.Size = new System.Drawing.Size(180, 23);
            artistCuttingComboBox.TabIndex = 9;
            // 
            // titleCuttingAgainLabel
            // 
            titleCuttingAgainLabel.AutoSize = true;
            titleCuttingAgainLabel.Location = new System.Drawing.Point(0, 158);
            titleCuttingAgainLabel.Name = "titleCuttingAgainLabel";
            titleCuttingAgainLabel.Size = new System.Drawing.Size(199, 15);
            titleCuttingAgainLabel.TabIndex = 10;
            titleCuttingAgainLabel.Text = "自動モード再検索でのタイトルのカット";
            // 
            // titleCuttingAgainComboBox
            // 
            titleCuttingAgainComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            titleCuttingAgainComboBox.FormattingEnabled = true;
            titleCuttingAgainComboBox.Items.AddRange(new object[] { "しない", "付帯情報", "キーワードのある付帯情報" });
            titleCuttingAgainComboBox.Location = new System.Drawing.Point(217, 155);
            titleCuttingAgainComboBox.Name = "titleCuttingAgainComboBox";
            titleCuttingAgainComboBox.Size = new System.Drawing.Size(180, 23);
            titleCuttingAgainComboBox.TabIndex = 11;
            // 
            // buttonTitleCuttingLabel
            // 
            buttonTitleCuttingLabel.AutoSize = true;
            buttonTitleCuttingLabel.Location = new System.Drawing.Point(0, 187);
            buttonTitleCuttingLabel.Name = "buttonTitleCuttingLabel";
            buttonTitleCuttingLabel.Size = new System.Drawing.Size(199, 15);
            buttonTitleCuttingLabel.TabIndex = 12;
            buttonTitleCuttingLabel.Text = "タイトルのカットボタン";
            // 
            // buttonTitleCuttingComboBox
            // 
            buttonTitleCuttingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonTitleCuttingComboBox.FormattingEnabled = true;
            buttonTitleCuttingComboBox.Items.AddRange(new object[] { "しない", "付帯情報", "キーワードのある付帯情報" });
            buttonTitleCuttingComboBox.Location = new System.Drawing.Point(217, 184);
            buttonTitleCuttingComboBox.Name = "buttonTitleCuttingComboBox";
            buttonTitleCuttingComboBox.Size = new System.Drawing.Size(180, 23);
            buttonTitleCuttingComboBox.TabIndex = 13;
            // 
            // buttonArtistCuttingLabel
            // 
            buttonArtistCuttingLabel.AutoSize = true;
            buttonArtistCuttingLabel.Location = new System.Drawing.Point(0, 216);
            buttonArtistCuttingLabel.Name = "buttonArtistCuttingLabel";
            buttonArtistCuttingLabel.Size = new System.Drawing.Size(199, 15);
            buttonArtistCuttingLabel.TabIndex = 14;
            buttonArtistCuttingLabel.Text = "アーティストのカットボタン";
            // 
            // buttonArtistCuttingComboBox
            // 
            buttonArtistCuttingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonArtistCuttingComboBox.FormattingEnabled = true;
            buttonArtistCuttingComboBox.Items.AddRange(new object[] { "しない", "付帯情報", "キーワードのある付帯情報" });
            buttonArtistCuttingComboBox.Location = new System.Drawing.Point(217, 213);
            buttonArtistCuttingComboBox.Name = "buttonArtistCuttingComboBox";
            buttonArtistCuttingComboBox.Size = new System.Drawing.Size(180, 23);
            buttonArtistCuttingComboBox.TabIndex = 15;
            // 
            // SupplementaryInformationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(613, 369);
            Controls.Add(buttonArtistCuttingComboBox);
            Controls.Add(buttonArtistCuttingLabel);
            Controls.Add(buttonTitleCuttingComboBox);
            Controls.Add(buttonTitleCuttingLabel);
            Controls.Add(titleCuttingAgainComboBox);
            Controls.Add(titleCuttingAgainLabel);
            Controls.Add(artistCuttingComboBox);
            Controls.Add(artistCuttingLabel);
            Controls.Add(titleCuttingComboBox);
            Controls.Add(titleCuttingLabel);
            Controls.Add(supplementarInformationKeywordTextBox);
            Controls.Add(supplementarInformationKeywordLabel);
            Controls.Add(artistSupplementarInformationTextBox);
            Controls.Add(artistSupplementarInformationLabel);
            Controls.Add(titleSupplementarInformationTextBox);
            Controls.Add(titleSupplementarInformationLabel);
            Font = new System.Drawing.Font("Meiryo UI", 9F);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "SupplementaryInformationForm";
            Text = "SupplementaryInformationForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
