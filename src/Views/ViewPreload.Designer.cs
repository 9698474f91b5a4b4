namespace Ls13ModCommander.Views
{
    partial class ViewPreload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPreload));
            this.txtPreloadInfo = new System.Windows.Forms.TextBox();
            this.btnPreloadExit = new System.Windows.Forms.Button();
            this.btnPreloadOk = new System.Windows.Forms.Button();
            this.pSettingsNotFound = new System.Windows.Forms.Panel();
            this.txtSettingNotFound = new System.Windows.Forms.TextBox();
            this.btnSelectAlternateGameSettingsPath = new System.Windows.Forms.Button();
            this.btnResetSettings = new System.Windows.Forms.Button();
            this.cmbMode = new AdvancedComboBox();
            this.pSettingsNotFound.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPreloadInfo
            // 
            this.txtPreloadInfo.BackColor = System.Drawing.Color.White;
            this.txtPreloadInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPreloadInfo.Location = new System.Drawing.Point(12, 12);
            this.txtPreloadInfo.Multiline = true;
            this.txtPreloadInfo.Name = "txtPreloadInfo";
            this.txtPreloadInfo.ReadOnly = true;
            this.txtPreloadInfo.Size = new System.Drawing.Size(410, 21);
            this.txtPreloadInfo.TabIndex = 0;
            this.txtPreloadInfo.Text = "txtPreloadInfo";
            // 
            // btnPreloadExit
            // 
            this.btnPreloadExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPreloadExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPreloadExit.Location = new System.Drawing.Point(12, 138);
            this.btnPreloadExit.Name = "btnPreloadExit";
            this.btnPreloadExit.Size = new System.Drawing.Size(75, 23);
            this.btnPreloadExit.TabIndex = 1;
            this.btnPreloadExit.Text = "btnPreloadExit";
            this.btnPreloadExit.UseVisualStyleBackColor = true;
            // 
            // btnPreloadOk
            // 
            this.btnPreloadOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPreloadOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreloadOk.Location = new System.Drawing.Point(347, 138);
            this.btnPreloadOk.Name = "btnPreloadOk";
            this.btnPreloadOk.Size = new System.Drawing.Size(75, 23);
            this.btnPreloadOk.TabIndex = 2;
            this.btnPreloadOk.Text = "btnPreloadOk";
            this.btnPreloadOk.UseVisualStyleBackColor = true;
            this.btnPreloadOk.Click += new System.EventHandler(this.btnPreloadOk_Click);
            // 
            // pSettingsNotFound
            // 
            this.pSettingsNotFound.Controls.Add(this.txtSettingNotFound);
            this.pSettingsNotFound.Controls.Add(this.btnSelectAlternateGameSettingsPath);
            this.pSettingsNotFound.Location = new System.Drawing.Point(12, 66);
            this.pSettingsNotFound.Name = "pSettingsNotFound";
            this.pSettingsNotFound.Size = new System.Drawing.Size(410, 64);
            this.pSettingsNotFound.TabIndex = 4;
            this.pSettingsNotFound.Visible = false;
            this.pSettingsNotFound.VisibleChanged += new System.EventHandler(this.pSettingsNotFound_VisibleChanged);
            // 
            // txtSettingNotFound
            // 
            this.txtSettingNotFound.BackColor = System.Drawing.Color.White;
            this.txtSettingNotFound.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSettingNotFound.Location = new System.Drawing.Point(0, 0);
            this.txtSettingNotFound.Multiline = true;
            this.txtSettingNotFound.Name = "txtSettingNotFound";
            this.txtSettingNotFound.ReadOnly = true;
            this.txtSettingNotFound.Size = new System.Drawing.Size(410, 41);
            this.txtSettingNotFound.TabIndex = 3;
            this.txtSettingNotFound.Text = "txtSettingNotFound";
            // 
            // btnSelectAlternateGameSettingsPath
            // 
            this.btnSelectAlternateGameSettingsPath.Location = new System.Drawing.Point(0, 41);
            this.btnSelectAlternateGameSettingsPath.Name = "btnSelectAlternateGameSettingsPath";
            this.btnSelectAlternateGameSettingsPath.Size = new System.Drawing.Size(410, 23);
            this.btnSelectAlternateGameSettingsPath.TabIndex = 2;
            this.btnSelectAlternateGameSettingsPath.Text = "btnSelectAlternateGameSettingsPath";
            this.btnSelectAlternateGameSettingsPath.UseVisualStyleBackColor = true;
            this.btnSelectAlternateGameSettingsPath.Click += new System.EventHandler(this.btnSelectAlternateGameSettingsPath_Click);
            // 
            // btnResetSettings
            // 
            this.btnResetSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetSettings.Location = new System.Drawing.Point(105, 138);
            this.btnResetSettings.Name = "btnResetSettings";
            this.btnResetSettings.Size = new System.Drawing.Size(226, 23);
            this.btnResetSettings.TabIndex = 5;
            this.btnResetSettings.Text = "btnResetSettings";
            this.btnResetSettings.UseVisualStyleBackColor = true;
            this.btnResetSettings.Click += new System.EventHandler(this.btnResetSettings_Click);
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.HighlightForeground = System.Drawing.Color.Empty;
            this.cmbMode.Location = new System.Drawing.Point(12, 39);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(410, 21);
            this.cmbMode.TabIndex = 3;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // ViewPreload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 168);
            this.Controls.Add(this.btnResetSettings);
            this.Controls.Add(this.pSettingsNotFound);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.btnPreloadOk);
            this.Controls.Add(this.btnPreloadExit);
            this.Controls.Add(this.txtPreloadInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewPreload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ViewPreload";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewPreload_FormClosed);
            this.pSettingsNotFound.ResumeLayout(false);
            this.pSettingsNotFound.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtPreloadInfo;
        private System.Windows.Forms.Button btnPreloadExit;
        private System.Windows.Forms.Button btnPreloadOk;
        private AdvancedComboBox cmbMode;
        private System.Windows.Forms.Panel pSettingsNotFound;
        private System.Windows.Forms.Button btnSelectAlternateGameSettingsPath;
        private System.Windows.Forms.Button btnResetSettings;
        private System.Windows.Forms.TextBox txtSettingNotFound;
    }
}
