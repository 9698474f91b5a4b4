/*
 * Reads a mod's modDesc.xml from tempDirectory and fills the title, description, icon, extra
 * information and shop items, preferring the given culture and falling back to English. The
 * constructor does all the work through LoadModDesc. LoadModDesc calls GetIcon and GetStoreImage,
 * which extract one image at a time from zipPath into tempDirectory through Utillities.Unzip and
 * load it with DevIL. Each image is tried first at its listed path and then with a .dds extension.
 */
using DevIL;
using Ls13ModCommander.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace Ls13ModCommander.Model
{
	public class ModDetail
	{
		private readonly string zipPath;

		private readonly string tempDirectory;

		private readonly string culture;

		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		/// <value>
		/// The image.
		/// </value>
		public System.Drawing.Image Image { get; set; }

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>
		/// The title.
		/// </value>
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; set; }
		

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>
		/// The description.
		/// </value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the shop items.
		/// </summary>
		/// <value>
		/// The shop items.
		/// </value>
		public List<ShopItem> ShopItems { get; set; }

		/// <summary>
		/// Gets or sets the additional information.
		/// </summary>
		/// <value>
		/// The additional information.
		/// </value>
		public Dictionary<string, string> AdditionalInformation { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ModDetail"/> class.
		/// </summary>
		/// <param name="tempDirectory">The temporary directory.</param>
		public ModDetail(string tempDirectory, string culture, string zipPath)
		{
			// These fields are set before LoadModDesc runs because it and the image helpers read
			// them.
			this.zipPath = zipPath;
			this.culture = culture;
			this.tempDirectory = tempDirectory;
			// The collections must exist before LoadModDesc adds to them.
			ShopItems = new List<ShopItem>();
			AdditionalInformation = new Dictionary<string, string>();
			LoadModDesc();
		}

		/// <summary>
		/// Loads the mod desc.
		/// </summary>
		/// <exception cref="System.IO.InvalidDataException">The modDesc.xml does not contain well-formed XML.</exception>
		private void LoadModDesc()
		{
			var modDesc = new XmlDocument();
			try
			{
				modDesc.Load(Path.Combine(tempDirectory, "modDesc.xml"));
			}
			catch (Exception ex)
			{
				// A missing file or malformed XML both end here. The original exception is kept as
				// the inner exception.
				throw new InvalidDataException(LanguageHandler.GetMessage("NoWellformedXml").Args(ex.Message), ex);
			}
			// With culture "de" this reads /modDesc/title/de. If that is empty, the English title
			// is used instead.
			Title = modDesc.GetInnerTextSafe("/modDesc/title/{0}".Args(culture));
			if (string.IsNullOrEmpty(Title)) { Title = modDesc.GetInnerTextSafe("modDesc/title/en"); }
			var modVersion = modDesc.GetInnerTextSafe("/modDesc/version");
			// A title "Tractor" with version "1.2" becomes "Tractor (v1.2)".
			if (!string.IsNullOrEmpty(modVersion)) { Title += " (v{0})".Args(modVersion); }

			Description = modDesc.GetInnerTextSafe("/modDesc/description/{0}".Args(culture));
			if (string.IsNullOrEmpty(Description)) { Description = modDesc.GetInnerTextSafe("/modDesc/description/en"); }
			// Every whitespace run is collapsed to one space, so "A\n\t  B" becomes "A B".
			Description = Description.Replace("\t", " ");
			Description = Regex.Replace(Description, @"\s+", " ");

			Image = GetIcon(modDesc.SelectSingleNode("/modDesc"));

			AdditionalInformation.Add("Description Version", modDesc.GetInnerTextSafe("/modDesc/@descVersion"));
			AdditionalInformation.Add("Author", modDesc.GetInnerTextSafe("/modDesc/author"));
			AdditionalInformation.Add("Multiplayer ", modDesc.GetInnerTextSafe("/modDesc/multiplayer/@supported"));

			// The // path matches storeItem elements at any depth in the document.
			foreach (XmlNode xn in modDesc.SelectNodes("//storeItem"))
			{
				var storeItem = new ShopItem
				{
					Image = GetStoreImage(xn),
					Price = xn.GetInnerTextSafe("price"),
					Upkeep = xn.GetInnerTextSafe("dailyUpkeep")
				};
				// Store item text sits under a culture-named child element, falling back to "en"
				// when the culture's text is empty.
				storeItem.Description = xn.GetInnerTextSafe("{0}/description".Args(culture));
				if (string.IsNullOrEmpty(storeItem.Description)) { storeItem.Description = xn.GetInnerTextSafe("en/description"); }
				storeItem.Name = xn.GetInnerTextSafe("{0}/name".Args(culture));
				if (string.IsNullOrEmpty(storeItem.Name)) { storeItem.Name = xn.GetInnerTextSafe("en/name"); }
				ShopItems.Add(storeItem);
			}
		}

		/// <summary>
		/// Tries iconFilename under en, then de, then fr, then iconFilename itself. The file is
		/// extracted by file name only and loaded from the combined path. For example,
		/// "store/icon.png" loads tempDirectory\store\icon.png, or else
		/// tempDirectory\store\icon.dds. Returns null when neither extraction reports success.
		/// </summary>
		private Bitmap GetIcon(XmlNode modDescNode)
		{
			string iconPath = modDescNode.GetInnerTextSafe("iconFilename/en");
			if (string.IsNullOrEmpty(iconPath)) { iconPath = modDescNode.GetInnerTextSafe("iconFilename/de"); }
			if (string.IsNullOrEmpty(iconPath)) { iconPath = modDescNode.GetInnerTextSafe("iconFilename/fr"); }
			if (string.IsNullOrEmpty(iconPath)) { iconPath = modDescNode.GetInnerTextSafe("iconFilename"); }
			if (!string.IsNullOrEmpty(iconPath))
			{
				iconPath = Path.Combine(tempDirectory, iconPath.Replace('/', '\\'));
			}
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(iconPath)))
			{
				return DevIL.DevIL.LoadBitmap(iconPath);
			}
			iconPath = Path.ChangeExtension(iconPath, ".dds");
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(iconPath)))
			{
				return DevIL.DevIL.LoadBitmap(iconPath);
			}
			return null;
		}

		/// <summary>
		/// Makes up to four attempts in order: the active image, its .dds variant, the brand image,
		/// and its .dds variant. Returns null if none can be extracted.
		/// </summary>
		private Bitmap GetStoreImage(XmlNode storeItemNode)
		{
			var imagePath = storeItemNode.GetInnerTextSafe("image/@active").Replace('/', '\\');
			if (!string.IsNullOrEmpty(imagePath))
			{
				imagePath = Path.Combine(tempDirectory, imagePath);
			}
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(imagePath)))
			{
				return DevIL.DevIL.LoadBitmap(imagePath);
			}
			imagePath = Path.ChangeExtension(imagePath, ".dds");
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(imagePath)))
			{
				return DevIL.DevIL.LoadBitmap(imagePath);
			}

			imagePath = storeItemNode.GetInnerTextSafe("image/@brand").Replace('/', '\\');
			if (!string.IsNullOrEmpty(imagePath))
			{
				imagePath = Path.Combine(tempDirectory, imagePath);
			}
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(imagePath)))
			{
				return DevIL.DevIL.LoadBitmap(imagePath);
			}

			imagePath = Path.ChangeExtension(imagePath, ".dds");
			if (Utillities.Unzip(zipPath, null, tempDirectory, Path.GetFileName(imagePath)))
			{
				return DevIL.DevIL.LoadBitmap(imagePath);
			}
			
			return null;
		}
	}
}
