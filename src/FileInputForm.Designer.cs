using System.Drawing;
using System.Windows.Forms;

namespace SylaFen
{
	public class FileInputForm : System.Windows.Forms.Form
	{
		public FileInputForm()
		{
			InitializeComponent();
		}

		//Form は、Dispose を上書きしてコンポーネント一覧をクリーンアップします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//この呼び出しはWindows フォーム デザイナで必要です。
		private System.ComponentModel.IContainer components;
		public Label musicExtensionLabel;
		public TextBox musicExtensionTextBox;
		public CheckBox extensionFilteringCheckBox;
		public CheckBox readingSubfolderCheckBox;
		public CheckBox notReadingWithCueCheckBox;
		public ComboBox cueEncodingComboBox;
		public Label cueEncodingLabel;

		//メモ : 以下のプロシージャはWindows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.musicExtensionLabel = new System.Windows.Forms.Label();
			this.musicExtensionTextBox = new System.Windows.Forms.TextBox();
			this.extensionFilteringCheckBox = new System.Windows.Forms.CheckBox();
			this.readingSubfolderCheckBox = new System.Windows.Forms.CheckBox();
			this.notReadingWithCueCheckBox = new System.Windows.Forms.CheckBox();
			this.cueEncodingComboBox = new System.Windows.Forms.ComboBox();
			this.cueEncodingLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// musicExtensionLabel
			// 
			this.musicExtensionLabel.AutoSize = true;
			this.musicExtensionLabel.Location = new System.Drawing.Point(0, 3);
			this.musicExtensionLabel.Name = "musicExtensionLabel";
			this.musicExtensionLabel.Size = new System.Drawing.Size(101, 15);
			this.musicExtensionLabel.TabIndex = 0;
			this.musicExtensionLabel.Text = "音楽ファイル拡張子";
			// 
			// musicExtensionTextBox
			// 
			this.musicExtensionTextBox.Location = new System.Drawing.Point(107, 0);
			this.musicExtensionTextBox.Name = "musicExtensionTextBox";
			this.musicExtensionTextBox.Size = new System.Drawing.Size(504, 23);
			this.musicExtensionTextBox.TabIndex = 1;
			// 
			// extensionFilteringCheckBox
			// 
			this.extensionFilteringCheckBox.AutoSize = true;
			this.extensionFilteringCheckBox.Checked = true;
			this.extensionFilteringCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.extensionFilteringCheckBox.Location = new System.Drawing.Point(3, 29);
			this.extensionFilteringCheckBox.Name = "extensionFilteringCheckBox";
			this.extensionFilteringCheckBox.Size = new System.Drawing.Size(172, 19);
			this.extensionFilteringCheckBox.TabIndex = 2;
			this.extensionFilteringCheckBox.Text = "D&&D時に拡張子でフィルタする";
			this.extensionFilteringCheckBox.UseVisualStyleBackColor = true;
			// 
			// readingSubfolderCheckBox
			// 
			this.readingSubfolderCheckBox.AutoSize = true;
			this.readingSubfolderCheckBox.Checked = true;
			this.readingSubfolderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.readingSubfolderCheckBox.Location = new System.Drawing.Point(3, 54);
			this.readingSubfolderCheckBox.Name = "readingSubfolderCheckBox";
			this.readingSubfolderCheckBox.Size = new System.Drawing.Size(107, 19);
			this.readingSubfolderCheckBox.TabIndex = 3;
			this.readingSubfolderCheckBox.Text = "サブフォルダも開く";
			this.readingSubfolderCheckBox.UseVisualStyleBackColor = true;
			// 
			// notReadingWithCueCheckBox
			// 
			this.notReadingWithCueCheckBox.AutoSize = true;
			this.notReadingWithCueCheckBox.Checked = true;
			this.notReadingWithCueCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.notReadingWithCueCheckBox.Location = new System.Drawing.Point(3, 79);
			this.notReadingWithCueCheckBox.Name = "notReadingWithCueCheckBox";
			this.notReadingWithCueCheckBox.Size = new System.Drawing.Size(272, 19);
			this.notReadingWithCueCheckBox.TabIndex = 4;
			this.notReadingWithCueCheckBox.Text = "cueファイルのあるフォルダでは音楽ファイルを読まない";
			this.notReadingWithCueCheckBox.UseVisualStyleBackColor = true;
			// 
			// cueEncodingComboBox
			// 
			this.cueEncodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cueEncodingComboBox.FormattingEnabled = true;
			this.cueEncodingComboBox.Location = new System.Drawing.Point(121, 104);
			this.cueEncodingComboBox.Name = "cueEncodingComboBox";
			this.cueEncodingComboBox.Size = new System.Drawing.Size(121, 23);
			this.cueEncodingComboBox.TabIndex = 6;
			// 
			// cueEncodingLabel
			// 
			this.cueEncodingLabel.AutoSize = true;
			this.cueEncodingLabel.Location = new System.Drawing.Point(0, 107);
			this.cueEncodingLabel.Name = "cueEncodingLabel";
			this.cueEncodingLabel.Size = new System.Drawing.Size(115, 15);
			this.cueEncodingLabel.TabIndex = 5;
			this.cueEncodingLabel.Text = "cueファイルのエンコード";
			// 
			// FileInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(613, 369);
			this.Controls.Add(this.cueEncodingLabel);
			this.Controls.Add(this.cueEncodingComboBox);
			this.Controls.Add(this.notReadingWithCueCheckBox);
			this.Controls.Add(this.readingSubfolderCheckBox);
			this.Controls.Add(this.extensionFilteringCheckBox);
			this.Controls.Add(this.musicExtensionTextBox);
			this.Controls.Add(this.musicExtensionLabel);
			this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FileInputForm";
			this.Text = "InputFileForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
