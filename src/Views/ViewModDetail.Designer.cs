using Ls13ModCommander;
namespace Ls13ModCommander.Views {
	partial class ViewModDetail {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pbStorePicture;
		private System.Windows.Forms.Label lblPurchasableParts;
		private System.Windows.Forms.ListView lvStoreItems;
		private System.Windows.Forms.ColumnHeader colPrice;
		private System.Windows.Forms.ColumnHeader colUpkeep;
		private System.Windows.Forms.ColumnHeader colMain;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.ColumnHeader colDesc;
		private System.Windows.Forms.TextBox txtBindings;
		private System.Windows.Forms.Button btnSelectPrev;
		private System.Windows.Forms.Button btnSelectNext;
		private System.Windows.Forms.Label lblDetailControlInfo;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewModDetail));
			this.lblPurchasableParts = new System.Windows.Forms.Label();
			this.lvStoreItems = new System.Windows.Forms.ListView();
			this.colMain = new System.Windows.Forms.ColumnHeader();
			this.colPrice = new System.Windows.Forms.ColumnHeader();
			this.colUpkeep = new System.Windows.Forms.ColumnHeader();
			this.colDesc = new System.Windows.Forms.ColumnHeader();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.pbStorePicture = new System.Windows.Forms.PictureBox();
			this.txtBindings = new System.Windows.Forms.TextBox();
			this.btnSelectPrev = new System.Windows.Forms.Button();
			this.btnSelectNext = new System.Windows.Forms.Button();
			this.lblDetailControlInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbStorePicture)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPurchasableParts
			// 
			this.lblPurchasableParts.AutoSize = true;
			this.lblPurchasableParts.Location = new System.Drawing.Point(7, 95);
			this.lblPurchasableParts.Name = "lblPurchasableParts";
			this.lblPurchasableParts.Size = new System.Drawing.Size(100, 13);
			this.lblPurchasableParts.TabIndex = 6;
			this.lblPurchasableParts.Text = "lblPurchasableParts";
			// 
			// lvStoreItems
			// 
			this.lvStoreItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvStoreItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvStoreItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMain,
            this.colPrice,
            this.colUpkeep,
            this.colDesc});
			this.lvStoreItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvStoreItems.Location = new System.Drawing.Point(10, 111);
			this.lvStoreItems.Name = "lvStoreItems";
			this.lvStoreItems.OwnerDraw = true;
			this.lvStoreItems.Size = new System.Drawing.Size(781, 430);
			this.lvStoreItems.TabIndex = 7;
			this.lvStoreItems.UseCompatibleStateImageBehavior = false;
			this.lvStoreItems.View = System.Windows.Forms.View.Details;
			this.lvStoreItems.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvStoreItems_DrawColumnHeader);
			this.lvStoreItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvStoreItems_DrawItem);
			this.lvStoreItems.Layout += new System.Windows.Forms.LayoutEventHandler(this.lvStoreItems_Layout);
			// 
			// colMain
			// 
			this.colMain.Text = "colMain";
			this.colMain.Width = 350;
			// 
			// colPrice
			// 
			this.colPrice.Text = "colPrice";
			this.colPrice.Width = 100;
			// 
			// colUpkeep
			// 
			this.colUpkeep.Text = "colUpkeep";
			this.colUpkeep.Width = 100;
			// 
			// colDesc
			// 
			this.colDesc.Text = "colDesc";
			this.colDesc.Width = 220;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.Color.White;
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(102, 12);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(340, 80);
			this.txtDescription.TabIndex = 2;
			// 
			// pbStorePicture
			// 
			this.pbStorePicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbStorePicture.Location = new System.Drawing.Point(10, 12);
			this.pbStorePicture.Name = "pbStorePicture";
			this.pbStorePicture.Size = new System.Drawing.Size(86, 80);
			this.pbStorePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbStorePicture.TabIndex = 0;
			this.pbStorePicture.TabStop = false;
			// 
			// txtBindings
			// 
			this.txtBindings.BackColor = System.Drawing.Color.White;
			this.txtBindings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBindings.Location = new System.Drawing.Point(448, 12);
			this.txtBindings.Multiline = true;
			this.txtBindings.Name = "txtBindings";
			this.txtBindings.ReadOnly = true;
			this.txtBindings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBindings.Size = new System.Drawing.Size(343, 80);
			this.txtBindings.TabIndex = 8;
			// 
			// btnSelectPrev
			// 
			this.btnSelectPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSelectPrev.Image = global::Ls13ModCommander.Properties.Resources.go_previous;
			this.btnSelectPrev.Location = new System.Drawing.Point(10, 547);
			this.btnSelectPrev.Name = "btnSelectPrev";
			this.btnSelectPrev.Size = new System.Drawing.Size(102, 23);
			this.btnSelectPrev.TabIndex = 9;
			this.btnSelectPrev.UseVisualStyleBackColor = true;
			this.btnSelectPrev.Click += new System.EventHandler(this.btnSelectPrev_Click);
			// 
			// btnSelectNext
			// 
			this.btnSelectNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectNext.Image = global::Ls13ModCommander.Properties.Resources.go_next;
			this.btnSelectNext.Location = new System.Drawing.Point(687, 547);
			this.btnSelectNext.Name = "btnSelectNext";
			this.btnSelectNext.Size = new System.Drawing.Size(102, 23);
			this.btnSelectNext.TabIndex = 10;
			this.btnSelectNext.UseVisualStyleBackColor = true;
			this.btnSelectNext.Click += new System.EventHandler(this.btnSelectNext_Click);
			// 
			// lblDetailControlInfo
			// 
			this.lblDetailControlInfo.AutoSize = true;
			this.lblDetailControlInfo.Location = new System.Drawing.Point(247, 552);
			this.lblDetailControlInfo.Name = "lblDetailControlInfo";
			this.lblDetailControlInfo.Size = new System.Drawing.Size(95, 13);
			this.lblDetailControlInfo.TabIndex = 11;
			this.lblDetailControlInfo.Text = "lblDetailControlInfo";
			// 
			// ViewModDetail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794, 576);
			this.Controls.Add(this.lblDetailControlInfo);
			this.Controls.Add(this.btnSelectNext);
			this.Controls.Add(this.btnSelectPrev);
			this.Controls.Add(this.txtBindings);
			this.Controls.Add(this.lvStoreItems);
			this.Controls.Add(this.lblPurchasableParts);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.pbStorePicture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewModDetail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "lblPurchasableParts";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormModDetail_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewModDetail_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pbStorePicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
