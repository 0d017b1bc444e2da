/*
 * Builds a borderless Windows Forms panel: a list box with a label, a checkbox list view of search
 * engines with five columns, and buttons for reordering, renaming, reloading, checking and
 * measuring. No event handlers are attached here; controls are public fields, so outside code
 * fills and drives them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    public class LyricsSearchEngineForm : Form
    {
        private IContainer components = null;

        #region Forms Designer Generated Code

        public ListBox mySelectionListBox;

        public ListView lyricsSearchEngineOrderListView;

        public ColumnHeader lyricsSearchEngineOrdercolumnHeader;

        public ColumnHeader commentColumnHeader;

        public ColumnHeader responseSpeedColumnHeader;

        public Button upLyricsSearchEngineButton;

        public Button downLyricsSearchEngineButton;

        public Button renameMySelectionButton;

        private Label mySelectionLabel;

        public Button reloadLyricsSearchEngineButton;

        private Label label1;

        /// <summary>
        /// Created disabled, like the rename button; nothing here turns either on.
        /// </summary>
        public Button abortButton;

        public Button measureResponseSpeedButton;

        private ColumnHeader viableColumnHeader;

        /// <summary>
        /// Its column is given width 0, so it stays hidden until resized.
        /// </summary>
        private ColumnHeader scoreColumnHeader;

        public Button checkViabilityButton;

        public LyricsSearchEngineForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mySelectionListBox = new System.Windows.Forms.ListBox();
            this.lyricsSearchEngineOrderListView = new System.Windows.Forms.ListView();
            this.lyricsSearchEngineOrdercolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.commentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.viableColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.responseSpeedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.scoreColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.upLyricsSearchEngineButton = new System.Windows.Forms.Button();
            this.downLyricsSearchEngineButton = new System.Windows.Forms.Button();
            this.renameMySelectionButton = new System.Windows.Forms.Button();
            this.mySelectionLabel = new System.Windows.Forms.Label();
            this.reloadLyricsSearchEngineButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.abortButton = new System.Windows.Forms.Button();
            this.measureResponseSpeedButton = new System.Windows.Forms.Button();
            this.checkViabilityButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mySelectionListBox
            // 
            this.mySelectionListBox.FormattingEnabled = true;
            this.mySelectionListBox.ItemHeight = 15;
            this.mySelectionListBox.Location = new System.Drawing.Point(0, 18);
            this.mySelectionListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mySelectionListBox.Name = "mySelectionListBox";
            this.mySelectionListBox.Size = new System.Drawing.Size(115, 94);
            this.mySelectionListBox.TabIndex = 1;
            // 
            // lyricsSearchEngineOrderListView
            // 
            this.lyricsSearchEngineOrderListView.CheckBoxes = true;
            this.lyricsSearchEngineOrderListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lyricsSearchEngineOrdercolumnHeader,
            this.commentColumnHeader,
            this.viableColumnHeader,
            this.responseSpeedColumnHeader,
            this.scoreColumnHeader});
            this.lyricsSearchEngineOrderListView.FullRowSelect = true;
            this.lyricsSearchEngineOrderListView.HideSelection = false;
            this.lyricsSearchEngineOrderListView.Location = new System.Drawing.Point(122, 0);
            this.lyricsSearchEngineOrderListView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lyricsSearchEngineOrderListView.Name = "lyricsSearchEngineOrderListView";
            this.lyricsSearchEngineOrderListView.Size = new System.Drawing.Size(491, 369);
            this.lyricsSearchEngineOrderListView.TabIndex = 5;
            this.lyricsSearchEngineOrderListView.UseCompatibleStateImageBehavior = false;
            this.lyricsSearchEngineOrderListView.View = System.Windows.Forms.View.Details;
            // 
            // lyricsSearchEngineOrdercolumnHeader
            // 
            this.lyricsSearchEngineOrdercolumnHeader.Text = "検索エンジン";
            this.lyricsSearchEngineOrdercolumnHeader.Width = 100;
            // 
            // commentColumnHeader
            // 
            this.commentColumnHeader.Text = "コメント";
            this.commentColumnHeader.Width = 260;
            // 
            // viableColumnHeader
            // 
            this.viableColumnHeader.Text = "生死";
            this.viableColumnHeader.Width = 30;
            // 
            // responseSpeedColumnHeader
            // 
            this.responseSpeedColumnHeader.Text = "応答時間";
            this.responseSpeedColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.responseSpeedColumnHeader.Width = 50;
            // 
            // scoreColumnHeader
            // 
            this.scoreColumnHeader.Text = "スコア";
            this.scoreColumnHeader.Width = 0;
            // 
            // upLyricsSearchEngineButton
            // 
            this.upLyricsSearchEngineButton.Location = new System.Drawing.Point(87, 152);
            this.upLyricsSearchEngineButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upLyricsSearchEngineButton.Name = "upLyricsSearchEngineButton";
            this.upLyricsSearchEngineButton.Size = new System.Drawing.Size(32, 32);
            this.upLyricsSearchEngineButton.TabIndex = 6;
            this.upLyricsSearchEngineButton.Text = "↑";
            this.upLyricsSearchEngineButton.UseVisualStyleBackColor = true;
            // 
            // downLyricsSearchEngineButton
            // 
            this.downLyricsSearchEngineButton.Location = new System.Drawing.Point(87, 192);
            this.downLyricsSearchEngineButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.downLyricsSearchEngineButton.Name = "downLyricsSearchEngineButton";
            this.downLyricsSearchEngineButton.Size = new System.Drawing.Size(32, 32);
            this.downLyricsSearchEngineButton.TabIndex = 7;
            this.downLyricsSearchEngineButton.Text = "↓";
            this.downLyricsSearchEngineButton.UseVisualStyleBackColor = true;
            // 
            // renameMySelectionButton
            // 
            this.renameMySelectionButton.Enabled = false;
            this.renameMySelectionButton.Location = new System.Drawing.Point(0, 119);
            this.renameMySelectionButton.Name = "renameMySelectionButton";
            this.renameMySelectionButton.Size = new System.Drawing.Size(75, 23);
            this.renameMySelectionButton.TabIndex = 2;
            this.renameMySelectionButton.Text = "名前の変更";
            this.renameMySelectionButton.UseVisualStyleBackColor = true;
            // 
            // mySelectionLabel
            // 
            this.mySelectionLabel.AutoSize = true;
            this.mySelectionLabel.Location = new System.Drawing.Point(0, 0);
            this.mySelectionLabel.Name = "mySelectionLabel";
            this.mySelectionLabel.Size = new System.Drawing.Size(60, 15);
            this.mySelectionLabel.TabIndex = 0;
            this.mySelectionLabel.Text = "マイセレクト";
            // 
            // reloadLyricsSearchEngineButton
            // 
            this.reloadLyricsSearchEngineButton.Location = new System.Drawing.Point(0, 195);
            this.reloadLyricsSearchEngineButton.Name = "reloadLyricsSearchEngineButton";
            this.reloadLyricsSearchEngineButton.Size = new System.Drawing.Size(75, 23);
            this.reloadLyricsSearchEngineButton.TabIndex = 4;
            this.reloadLyricsSearchEngineButton.Text = "再読込";
            this.reloadLyricsSearchEngineButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 32);
            this.label1.TabIndex = 3;
            this.label1.Text = "検索エンジン定義ファイル";
            // 
            // abortButton
            // 
            this.abortButton.Enabled = false;
            this.abortButton.Location = new System.Drawing.Point(41, 345);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(75, 23);
            this.abortButton.TabIndex = 10;
            this.abortButton.Text = "中断";
            this.abortButton.UseVisualStyleBackColor = true;
            // 
            // measureResponseSpeedButton
            // 
            this.measureResponseSpeedButton.Location = new System.Drawing.Point(41, 316);
            this.measureResponseSpeedButton.Name = "measureResponseSpeedButton";
            this.measureResponseSpeedButton.Size = new System.Drawing.Size(75, 23);
            this.measureResponseSpeedButton.TabIndex = 9;
            this.measureResponseSpeedButton.Text = "応答計測";
            this.measureResponseSpeedButton.UseVisualStyleBackColor = true;
            // 
            // checkViabilityButton
            // 
            this.checkViabilityButton.Location = new System.Drawing.Point(41, 287);
            this.checkViabilityButton.Name = "checkViabilityButton";
            this.checkViabilityButton.Size = new System.Drawing.Size(75, 23);
            this.checkViabilityButton.TabIndex = 8;
            this.checkViabilityButton.Text = "生死判定";
            this.checkViabilityButton.UseVisualStyleBackColor = true;
            // 
            // LyricsSearchEngineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 369);
            this.Controls.Add(this.checkViabilityButton);
            this.Controls.Add(this.measureResponseSpeedButton);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySelectionLabel);
            this.Controls.Add(this.reloadLyricsSearchEngineButton);
            this.Controls.Add(this.renameMySelectionButton);
            this.Controls.Add(this.downLyricsSearchEngineButton);
            this.Controls.Add(this.upLyricsSearchEngineButton);
            this.Controls.Add(this.lyricsSearchEngineOrderListView);
            this.Controls.Add(this.mySelectionListBox);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LyricsSearchEngineForm";
            this.Text = "LyricsSearchEngineForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
