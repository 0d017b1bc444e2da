using System.ComponentModel;
using System.Windows.Forms;

namespace SylaFen
{
    partial class LyricsEditForm
    {
        private IContainer components = null;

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
            SuspendLayout();
            // 
            // LyricsEditForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(613, 369);
            Font = new System.Drawing.Font("Meiryo UI", 9F);
            Name = "LyricsEditForm";
            Text = "LyricsEditForm";
            ResumeLayout(false);
        }
    }
}
