using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    partial class MiscellaneouSettingForm
    {
        private IContainer components = null;

        public CheckBox usingTls10CheckBox;
        private Label secondLabel;
        public Label timeOutLabel;
        public Label connectionLimitLabel;
        public TextBox timeOutTextBox;
        public TextBox connectionLimitTextBox;
        public Label titleForViabilityLabel;
        public TextBox titleForViabilityTextBox;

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
            usingTls10CheckBox = new CheckBox();
            secondLabel = new Label();
            timeOutLabel = new Label();
            connectionLimitLabel = new Label();
            timeOutTextBox = new TextBox();
            connectionLimitTextBox = new TextBox();
            titleForViabilityLabel = new Label();
            titleForViabilityTextBox = new TextBox();
            SuspendLayout();
            // 
            // usingTls10CheckBox
            // 
            usingTls10CheckBox.AutoSize = true;
            usingTls10CheckBox.Location = new System.Drawing.Point(0, 61);
            usingTls10CheckBox.Name = "usingTls10CheckBox";
            usingTls10CheckBox.Size = new System.Drawing.Size(149, 19);
            usingTls10CheckBox.TabIndex = 5;
            usingTls10CheckBox.Text = "TLS 1.0, 1.1を利用する";
            usingTls10CheckBox.UseVisualStyleBackColor = true;
            // 
            // secondLabel
            // 
            secondLabel.AutoSize = true;
            secondLabel.Location = new System.Drawing.Point(186, 3);
            secondLabel.Name = "secondLabel";
            secondLabel.Size = new System.Drawing.Size(19, 15);
            secondLabel.TabIndex = 2;
            secondLabel.Text = "秒";
            // 
            // timeOutLabel
            // 
            timeOutLabel.AutoSize = true;
            timeOutLabel.Location = new System.Drawing.Point(0, 3);
            timeOutLabel.Name = "timeOutLabel";
            timeOutLabel.Size = new System.Drawing.Size(143, 15);
            timeOutLabel.TabIndex = 0;
            timeOutLabel.Text = "HTTPリクエストのタイムアウト";
            // 
            // connectionLimitLabel
            // 
            connectionLimitLabel.AutoSize = true;
            connectionLimitLabel.Location = new System.Drawing.Point(0, 32);
            connectionLimitLabel.Name = "connectionLimitLabel";
            connectionLimitLabel.Size = new System.Drawing.Size(123, 15);
            connectionLimitLabel.TabIndex = 3;
            connectionLimitLabel.Text = "HTTP最大同時接続数";
            // 
            // timeOutTextBox
            // 
            timeOutTextBox.Location = new System.Drawing.Point(149, 0);
            timeOutTextBox.Name = "timeOutTextBox";
            timeOutTextBox.Size = new System.Drawing.Size(31, 23);
            timeOutTextBox.TabIndex = 1;
            // 
            // connectionLimitTextBox
            // 
            connectionLimitTextBox.Location = new System.Drawing.Point(149, 29);
            connectionLimitTextBox.Name = "connectionLimitTextBox";
            connectionLimitTextBox.Size = new System.Drawing.Size(31, 23);
            connectionLimitTextBox.TabIndex = 4;
            // 
            // titleForViabilityLabel
            // 
            titleForViabilityLabel.AutoSize = true;
            titleForViabilityLabel.Location = new System.Drawing.Point(0, 89);
            titleForViabilityLabel.Name = "titleForViabilityLabel";
            titleForViabilityLabel.Size = new System.Drawing.Size(131, 15);
            titleForViabilityLabel.TabIndex = 6;
            titleForViabilityLabel.Text = "生死判定時に使うタイトル";
            // 
            // titleForViabilityTextBox
            // 
            titleForViabilityTextBox.Location = new System.Drawing.Point(137, 86);
            titleForViabilityTextBox.Name = "titleForViabilityTextBox";
            titleForViabilityTextBox.Size = new System.Drawing.Size(131, 23);
            titleForViabilityTextBox.TabIndex = 7;
            // 
            // MiscellaneouSettingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(613, 369);
            Controls.Add(titleForViabilityTextBox);
            Controls.Add(titleForViabilityLabel);
            Controls.Add(secondLabel);
            Controls.Add(timeOutLabel);
            Controls.Add(connectionLimitLabel);
            Controls.Add(timeOutTextBox);
            Controls.Add(connectionLimitTextBox);
            Controls.Add(usingTls10CheckBox);
            Font = new System.Drawing.Font("Meiryo UI", 9F);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "MiscellaneouSettingForm";
            Text = "MiscellaneouSettingForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
