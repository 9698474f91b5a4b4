/*
 * Shows one mod at a time from a list of mod archives. On each switch, SelectMod wraps the index,
 * recreates a private temp directory and unzips the archive into it. LoadModDesc then builds a
 * ModDetail for the UI culture and fills the picture box, description, bindings text and the list
 * of purchasable items with 128x128 pictures. Prev/next buttons and Alt+Left/Alt+Right change the
 * index; Escape closes the form, and closing deletes the temp directory. A loading error clears
 * the UI and shows the exception message instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Ls13ModCommander.Model;
using Ls13ModCommander.Language;
using Ls13ModCommander.Styles;

using DevIL;

using NLog;

namespace Ls13ModCommander.Views {
	public partial class ViewModDetail : Form {

		/// <summary>
		/// Logger
		/// </summary>
		Logger log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Temp Directory for extracting files
		/// </summary>
		string tempDirectory;

		/// <summary>
		/// Zipfile in which the mod lies
		/// </summary>
		string zipPath;

		/// <summary>
		/// index of currently shown mod
		/// </summary>
		int currentIndex;

		/// <summary>
		/// list of mods to browse
		/// </summary>
		List<ModListEntry> modListEntrys;

		/// <summary>
		/// Holds the pictures of the shown mod's shop items, only those that have one. It is
		/// replaced on every load and set as all three image lists of lvStoreItems.
		/// </summary>
		ImageList pictures = new ImageList();

		/// <summary>
		/// The mod currently shown, kept so that its shop item pictures can be disposed when the
		/// next mod loads.
		/// </summary>
		ModDetail modDetail;

		/// <summary>
		/// View Modverbose
		/// </summary>
		public ViewModDetail() {
			InitializeComponent();
			LanguageHandler.Apply(this);
			StyleHelper.Apply(this);

			// A random name under the temp path with its extension changed, e.g. "abcd1234.xyz"
			// becomes "abcd1234.ls13modcmd". The directory itself is created later by SelectMod.
			tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			tempDirectory = Path.ChangeExtension(tempDirectory, "ls13modcmd");
		}

		/// <summary>
		/// View Modverbose
		/// </summary>
		/// <param name="index"></param>
		/// <param name="modListEntrys"></param>
		public ViewModDetail(int index, List<ModListEntry> modListEntrys)
			: this() {

			// The index may be out of range here because SelectMod wraps it. The list must not be
			// empty, since indexing it happens outside SelectMod's try block.
			this.currentIndex = index;
			this.modListEntrys = modListEntrys;

			SelectMod();
		}

		#region UI-EventHandling

		/// <summary>
		/// Close
		/// </summary>
		private void FormModDetail_FormClosed(object sender, FormClosedEventArgs e) {
			// Removes the extracted files of the last shown mod.
			CleanUp();
		}

		private void btnSelectPrev_Click(object sender, EventArgs e) {
			// May drop to -1, which SelectMod turns into the last entry.
			currentIndex--;
			SelectMod();
		}

		private void btnSelectNext_Click(object sender, EventArgs e) {
			currentIndex++;
			SelectMod();
		}

		private void ViewModDetail_KeyDown(object sender, KeyEventArgs e) {
			// Alt+arrow goes through PerformClick so the same handlers as the buttons run.
			if (e.Alt) {
				if (e.KeyCode == Keys.Left) {
					btnSelectPrev.PerformClick();
				}

				if (e.KeyCode == Keys.Right) {
					btnSelectNext.PerformClick();
				}
			}

			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}
		#endregion

		#region methods

		private void SelectMod() {
			// Wraps in both directions: with 5 entries, index 5 becomes 0 and index -1 becomes 4.
			if (currentIndex >= modListEntrys.Count) {
				currentIndex = 0;
			}
			if (currentIndex < 0) {
				currentIndex = modListEntrys.Count - 1;
			}

			zipPath = modListEntrys[currentIndex].FilePath;

			// Deleting recursively and recreating keeps files of the previous mod from being read
			// for the next one.
			if (Directory.Exists(tempDirectory)) {
				Directory.Delete(tempDirectory, true);
			}
			Directory.CreateDirectory(tempDirectory);

			// On failure the title falls back to the archive's file name, without the counter that
			// SetTitle adds.
			try {
				LoadModDesc();
			}
			catch (Exception ex) {
				Clear();
				log.ErrorException("Error while switching to next or prev mod", ex);
				Text = Path.GetFileName(zipPath);
				txtDescription.Text = ex.Message;
			}
		}

		private void LoadModDesc() {
			lvStoreItems.Items.Clear();
			txtBindings.Text = string.Empty;
			// The previous mod's pictures are released before the next mod's are loaded.
			if (modDetail != null) {
				foreach (ShopItem shopItem in modDetail.ShopItems) {
					if (shopItem.Image != null)
						shopItem.Image.Dispose();
				}
			}
			// The old image list is disposed here and a new one is created further down, after
			// ModDetail has loaded.
			pictures.Dispose();
			if (pbStorePicture.Image != null)
				pbStorePicture.Image.Dispose();
			Utillities.Unzip(zipPath, null, tempDirectory, "modDesc.xml", true);

			// Passes the two-letter UI language, e.g. "de", so ModDetail can pick localized texts.
			modDetail = new ModDetail(tempDirectory, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, zipPath);

			SetTitle(modDetail.Title);

			txtDescription.Text = modDetail.Description;
			// Places the caret at the start so the read-only text is not shown selected.
			txtDescription.Select(0, 0);

			pbStorePicture.Image = modDetail.Image;

			pictures = new ImageList();
			pictures.ImageSize = new Size(128, 128);
			pictures.ColorDepth = ColorDepth.Depth32Bit;
			lvStoreItems.SmallImageList = pictures;
			lvStoreItems.LargeImageList = pictures;
			lvStoreItems.StateImageList = pictures;


			// Each non-empty value becomes one "Key: Value" line ending in CRLF.
			foreach (KeyValuePair<string, string> o in modDetail.AdditionalInformation) {
				if (!string.IsNullOrEmpty(o.Value))
					txtBindings.Text += "{0}: {1}\r\n".Args(o.Key, o.Value);
			}

			foreach (ShopItem shopItem in modDetail.ShopItems) {
				if (shopItem.Image != null) {
					pictures.Images.Add(shopItem.Image);
				}
				// The row points at its own picture, the most recently added one. Without a
				// picture the index is -1.
				ListViewItem lvi = new ListViewItem() {
					ImageIndex = shopItem.Image != null ? pictures.Images.Count - 1 : -1,
					Text = shopItem.Name,
				};
				lvi.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = shopItem.Price });
				lvi.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = shopItem.Upkeep });
				lvi.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = shopItem.Description });
				lvStoreItems.Items.Add(lvi);
			}

			lvStoreItems.Refresh();
		}


		/// <summary>
		/// Clean up
		/// </summary>
		private void CleanUp() {
			try {
				// Recursive delete; any failure, including a missing directory, is reported in a
				// message box.
				Directory.Delete(tempDirectory, true);
			}
			catch (Exception ex) {
				Utillities.ShowErrorMessage(ex.Message, "Error");
			}
		}

		/// <summary>
		/// Tries the icon path for en, then de, then fr, then untagged. It turns '/' into '\' under
		/// tempDirectory and falls back to the same name with a .dds extension, returning null when
		/// neither file exists.
		/// </summary>
		private Bitmap GetIcon(XmlNode modDescNode) {
			string path = modDescNode.GetInnerTextSafe("iconFilename/en");
			// fallback to de
			if (string.IsNullOrEmpty(path))
				path = modDescNode.GetInnerTextSafe("iconFilename/de");
			//fallbacka to fr
			if (string.IsNullOrEmpty(path))
				path = modDescNode.GetInnerTextSafe("iconFilename/fr");
			//fallback on abscence of language tags in iconFilename
			if (string.IsNullOrEmpty(path))
				path = modDescNode.GetInnerTextSafe("iconFilename");

			if (!string.IsNullOrEmpty(path))
				path = Path.Combine(tempDirectory, path.Replace('/', '\\'));

			if (!File.Exists(path))
				path = Path.ChangeExtension(path, ".dds");

			if (!File.Exists(path))
				return null;

			return DevIL.DevIL.LoadBitmap(path);
		}

		private Bitmap GetStoreImage(XmlNode storeItemNode) {
			// Order of attempts: the active image, its .dds variant, the brand image, its .dds
			// variant; null if none exists.
			string path = storeItemNode.GetInnerTextSafe("image/@active").Replace('/', '\\');
			if (!string.IsNullOrEmpty(path))
				path = Path.Combine(tempDirectory, path);
			if (!File.Exists(path))
				path = Path.ChangeExtension(path, ".dds");
			if (!File.Exists(path)) {
				path = storeItemNode.GetInnerTextSafe("image/@brand").Replace('/', '\\');
				if (!string.IsNullOrEmpty(path))
					path = Path.Combine(tempDirectory, path);
				if (!File.Exists(path))
					path = Path.ChangeExtension(path, ".dds");
			}
			if (!File.Exists(path))
				return null;
			return DevIL.DevIL.LoadBitmap(path);
		}

		/// <summary>
		/// Clear the UI
		/// </summary>
		private void Clear() {
			// Detaches the image lists and picture without disposing them; LoadModDesc disposes
			// them on the next load.
			pbStorePicture.Image = null;
			txtBindings.Text = string.Empty;
			txtDescription.Text = string.Empty;
			lvStoreItems.Items.Clear();
			lvStoreItems.SmallImageList = null;
			lvStoreItems.LargeImageList = null;
			lvStoreItems.StateImageList = null;
		}

		/// <summary>
		/// sets title
		/// </summary>
		/// <param name="text"></param>
		private void SetTitle(string text) {
			// Example: index 0 of 12 mods titled "Tractor" gives "[001/012] Tractor".
			Text = "[{1:000}/{2:000}] {0}".Args(text, currentIndex + 1, modListEntrys.Count);
		}
		#endregion

		#region UI-Styling
		private void lvStoreItems_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
			// Paints headers as light gray text on black using the shared style font.
			using (SolidBrush back = new SolidBrush(StyleHelper.colorBlack), fore = new SolidBrush(StyleHelper.colorLightGray)) {
				e.Graphics.FillRectangle(back, e.Bounds);
				e.Graphics.DrawString(e.Header.Text, StyleHelper.globalFont, fore, e.Bounds);
			}
		}

		private void lvStoreItems_Layout(object sender, LayoutEventArgs e) {
			int w = 0;
			// Sums all columns but the last, then stretches the last to fill the rest. Example:
			// 350+100+100=550, list width 781, last width 781-550-5=226.
			for (int j = 0; j < lvStoreItems.Columns.Count - 1; j++) {
				w += lvStoreItems.Columns[j].Width;
			}
			lvStoreItems.Columns[lvStoreItems.Columns.Count - 1].Width = lvStoreItems.Width - w - 5;
		}

		private void lvStoreItems_DrawItem(object sender, DrawListViewItemEventArgs e) {
			// OwnerDraw is on for the custom headers, so rows are handed back to default drawing.
			e.DrawDefault = true;
		}
		#endregion
	}
}
