/*
 * Shows log lines sent through the SylaFen.writeLog event in a text box. Before the window handle
 * exists, lines are buffered in a string under a lock. When the form loads, that buffer is
 * appended to the text box, HTML-decoded first if the checkbox is ticked. After that, calls from
 * other threads are marshalled to the UI thread with Invoke. Closing by the user hides the form
 * instead of disposing it.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace SylaFen
{
	public class LogForm : Form
	{
		// デザイナーで定義されたコンポーネントコードです。
		private System.ComponentModel.IContainer components;
		private Button clearButton;
		private CheckBox htmlDecordCheckBox;
		private TextBox logTextBox;
		private CheckBox displayNewestLineCheckBox;

		#region PUBLIC CONSTRUCTOR
		public LogForm()
		{
			InitializeComponent();
			// Subscribes at construction, so lines logged before the form is ever shown are kept
			// in the buffer.
			SylaFen.writeLog += new Action<SylaFen.LogType, string>(WriteLog);
		}
		#endregion

		#region PRIVATE EVENT HANDLER
		/// <summary>
		/// Closing by the user only hides the form, so the instance and its log survive for reuse.
		/// Shutdown and application exit close it.
		/// </summary>
		private void LogForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing) return;
			Hide();
			e.Cancel = true;
		}

		private void ClearButton_Click(object sender, EventArgs e)
		{
			logTextBox.Clear();
		}
		#endregion

		#region WRITE LOG TO LOG BOX FOR GUI
		private string stackedLog = "";
		private readonly object stackedLogLock = new object();
		public void WriteLog(SylaFen.LogType logType, string log)
		{
			// Without a handle, Invoke and the text box cannot be used, so lines go to stackedLog
			// for LogForm_Load to replay.
			if (!IsHandleCreated)
			{
				// Worker threads may write at the same time, so the buffer is appended under a lock.
				lock (stackedLogLock)
				{
					if (logType == SylaFen.LogType.investigation)
					{
						stackedLog += "――――――――――\r\n";
					}
					stackedLog = $"{stackedLog}{log}\r\n";
				}
				return;
			}

			if (InvokeRequired)
			{
				Invoke(new Action<SylaFen.LogType, string>(WriteLog), new object[] { logType, log });
				return;
			}

			if (htmlDecordCheckBox.Checked)
			{
				log = HttpUtility.HtmlDecode(log);
			}

			// Investigation entries get a separator line first, the same as on the buffered path.
			if (logType == SylaFen.LogType.investigation)
			{
				logTextBox.AppendText("――――――――――\r\n");
			}
			logTextBox.AppendText($"{log}\r\n");
			if (displayNewestLineCheckBox.Checked)
			{
				logTextBox.Focus();
			}
		}
		#endregion

		#region STACKED LOGS MANAGEMENT
		private void LogForm_Load(object sender, EventArgs e)
		{
			if (stackedLog.Length > 0)
			{
				if (htmlDecordCheckBox.Checked)
				{
					stackedLog = HttpUtility.HtmlDecode(stackedLog);
				}
				logTextBox.AppendText(stackedLog);
			}
		}
		#endregion

		// フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// この呼び出しは、Windows フォーム デザイナーで必要です。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.logTextBox = new System.Windows.Forms.TextBox();
			this.clearButton = new System.Windows.Forms.Button();
			this.htmlDecordCheckBox = new System.Windows.Forms.CheckBox();
			this.displayNewestLineCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// logTextBox
			// 
			this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.logTextBox.Location = new System.Drawing.Point(0, 29);
			this.logTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.logTextBox.Size = new System.Drawing.Size(1006, 701);
			this.logTextBox.TabIndex = 3;
			// 
			// clearButton
			// 
			this.clearButton.Location = new System.Drawing.Point(3, 3);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(75, 23);
			this.clearButton.TabIndex = 0;
			this.clearButton.Text = "クリア";
			this.clearButton.UseVisualStyleBackColor = true;
			this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// htmlDecordCheckBox
			// 
			this.htmlDecordCheckBox.AutoSize = true;
			this.htmlDecordCheckBox.Checked = true;
			this.htmlDecordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.htmlDecordCheckBox.Location = new System.Drawing.Point(84, 7);
			this.htmlDecordCheckBox.Name = "htmlDecordCheckBox";
			this.htmlDecordCheckBox.Size = new System.Drawing.Size(160, 19);
			this.htmlDecordCheckBox.TabIndex = 1;
			this.htmlDecordCheckBox.Text = "出力時にHTMLデコードする";
			this.htmlDecordCheckBox.UseVisualStyleBackColor = true;
			// 
			// displayNewestLineCheckBox
			// 
			this.displayNewestLineCheckBox.AutoSize = true;
			this.displayNewestLineCheckBox.Location = new System.Drawing.Point(310, 6);
			this.displayNewestLineCheckBox.Name = "displayNewestLineCheckBox";
			this.displayNewestLineCheckBox.Size = new System.Drawing.Size(202, 19);
			this.displayNewestLineCheckBox.TabIndex = 2;
			this.displayNewestLineCheckBox.Text = "ログが更新されたら最新行を表示する";
			this.displayNewestLineCheckBox.UseVisualStyleBackColor = true;
			// 
			// LogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 730);
			this.Controls.Add(this.displayNewestLineCheckBox);
			this.Controls.Add(this.htmlDecordCheckBox);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.logTextBox);
			this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "LogForm";
			this.Text = "ログ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogForm_FormClosing);
			this.Load += new System.EventHandler(this.LogForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
