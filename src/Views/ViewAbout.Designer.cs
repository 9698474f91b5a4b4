namespace Ls13ModCommander.Views
{
    partial class ViewAbout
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
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblAboutTitle = new System.Windows.Forms.Label();
            this.btnAboutClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // pbBanner
            // 
            this.pbBanner.Image = global::Ls13ModCommander.Properties.Resources.modCommadnerBanner;
            this.pbBanner.Location = new System.Drawing.Point(12, 12);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(410, 60);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbBanner.TabIndex = 0;
            this.pbBanner.TabStop = false;
            // 
            // lblAboutTitle
            // 
            this.lblAboutTitle.Location = new System.Drawing.Point(12, 80);
            this.lblAboutTitle.Name = "lblAboutTitle";
            this.lblAboutTitle.Size = new System.Drawing.Size(410, 40);
            this.lblAboutTitle.TabIndex = 1;
            this.lblAboutTitle.Text = "lblAboutTitle";
            this.lblAboutTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAboutClose
            // 
            this.btnAboutClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAboutClose.Location = new System.Drawing.Point(347, 130);
            this.btnAboutClose.Name = "btnAboutClose";
            this.btnAboutClose.Size = new System.Drawing.Size(75, 23);
            this.btnAboutClose.TabIndex = 2;
            this.btnAboutClose.Text = "btnAboutClose";
            this.btnAboutClose.UseVisualStyleBackColor = true;
            // 
            // ViewAbout
            // 
            this.AcceptButton = this.btnAboutClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnAboutClose;
            this.ClientSize = new System.Drawing.Size(434, 165);
            this.Controls.Add(this.btnAboutClose);
            this.Controls.Add(this.lblAboutTitle);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ViewAbout";
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblAboutTitle;
        private System.Windows.Forms.Button btnAboutClose;
    }
}
