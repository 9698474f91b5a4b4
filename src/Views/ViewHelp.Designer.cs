namespace Ls13ModCommander.Views
{
    partial class ViewHelp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnHelpClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Location = new System.Drawing.Point(12, 12);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(660, 400);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // btnHelpClose
            // 
            this.btnHelpClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelpClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHelpClose.Location = new System.Drawing.Point(597, 420);
            this.btnHelpClose.Name = "btnHelpClose";
            this.btnHelpClose.Size = new System.Drawing.Size(75, 23);
            this.btnHelpClose.TabIndex = 1;
            this.btnHelpClose.Text = "btnHelpClose";
            this.btnHelpClose.UseVisualStyleBackColor = true;
            // 
            // ViewHelp
            // 
            this.AcceptButton = this.btnHelpClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnHelpClose;
            this.ClientSize = new System.Drawing.Size(684, 455);
            this.Controls.Add(this.btnHelpClose);
            this.Controls.Add(this.txtLog);
            this.MinimizeBox = false;
            this.Name = "ViewHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ViewHelp";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnHelpClose;
    }
}
