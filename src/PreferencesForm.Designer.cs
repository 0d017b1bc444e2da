namespace SylaFen
{
    partial class PreferencesForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.preferencesPageListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.restoreDefaultButton = new System.Windows.Forms.Button();
            this.restoreDefaultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // preferencesPageListBox
            // 
            this.preferencesPageListBox.FormattingEnabled = true;
            this.preferencesPageListBox.ItemHeight = 15;
            this.preferencesPageListBox.Items.AddRange(new object[] {
            "ファイル入力",
            "歌詞検索エンジン",
            "検索設定",
            "付帯情報",
            "歌詞ファイル",
            "その他"});
            this.preferencesPageListBox.Location = new System.Drawing.Point(12, 12);
            this.preferencesPageListBox.Name = "preferencesPageListBox";
            this.preferencesPageListBox.Size = new System.Drawing.Size(100, 94);
            this.preferencesPageListBox.TabIndex = 0;
            this.preferencesPageListBox.SelectedIndexChanged += new System.EventHandler(this.PreferencesPagesListBox_SelectedIndexChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(573, 388);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(654, 388);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // restoreDefaultButton
            // 
            this.restoreDefaultButton.Location = new System.Drawing.Point(12, 388);
            this.restoreDefaultButton.Name = "restoreDefaultButton";
            this.restoreDefaultButton.Size = new System.Drawing.Size(100, 23);
            this.restoreDefaultButton.TabIndex = 2;
            this.restoreDefaultButton.Text = "デフォルトに戻す";
            this.restoreDefaultButton.UseVisualStyleBackColor = true;
            this.restoreDefaultButton.Click += new System.EventHandler(this.RestoreDefaultButton_Click);
            // 
            // restoreDefaultLabel
            // 
            this.restoreDefaultLabel.AutoSize = true;
            this.restoreDefaultLabel.Location = new System.Drawing.Point(12, 370);
            this.restoreDefaultLabel.Name = "restoreDefaultLabel";
            this.restoreDefaultLabel.Size = new System.Drawing.Size(98, 15);
            this.restoreDefaultLabel.TabIndex = 1;
            this.restoreDefaultLabel.Text = "このページの設定を";
            // 
            // PreferencesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 419);
            this.Controls.Add(this.restoreDefaultLabel);
            this.Controls.Add(this.restoreDefaultButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.preferencesPageListBox);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PreferencesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreferencesForm_FormClosing);
            this.Load += new System.EventHandler(this.PreferencesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox preferencesPageListBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button restoreDefaultButton;
        private System.Windows.Forms.Label restoreDefaultLabel;
    }
}
