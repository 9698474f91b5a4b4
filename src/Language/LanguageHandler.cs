using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace Ls13ModCommander.Language
{
	public class LanguageHandler
	{
		/// <summary>
		/// CharSet.Unicode makes these calls use the wide-character Windows profile functions.
		/// </summary>
		[DllImport("kernel32", CharSet = CharSet.Unicode)]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Gets or sets the path to the INI.
		/// </summary>
		/// <value>
		/// The path.
		/// </value>
		public static string IniPath { get; set; }

		/// <summary>
		/// Gets or sets the culture.
		/// </summary>
		/// <value>
		/// The culture.
		/// </value>
		private string culture { get; set; }

		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		/// <value>
		/// The path.
		/// </value>
		private string path { get; set; }

		/// <summary>
		/// Gets the name the displayed text.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public static string Name
		{
			// This reads the Name key of the Global section.
			get
			{
				return ReadValue("Global", "Name");
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageHandler"/> class.
		/// </summary>
		public LanguageHandler() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageHandler"/> class.
		/// </summary>
		/// <param name="path">The path to the INI.</param>
		public LanguageHandler(string path)
		{
			this.Load(path);
		}

		/// <summary>
		/// Loads the specified path to the INI.
		/// </summary>
		/// <param name="path">The path.</param>
		public void Load(string path)
		{
			this.path = path;
			culture = Path.GetFileNameWithoutExtension(path);
		}
				
		/// <summary>
		/// Writes a value to setting file.
		/// </summary>
		/// <param name="Section">The setting section.</param>
		/// <param name="Key">The setting key.</param>
		/// <param name="Value">The value.</param>
		private static void WriteValue(string Section, string Key, string Value)
		{
			WritePrivateProfileString(Section, Key, Value, IniPath);
		}

		/// <summary>
		/// Reads a value from setting file.
		/// </summary>
		/// <param name="Section">The setting section.</param>
		/// <param name="Key">The setting key.</param>
		/// <returns></returns>
		private static string ReadValue(string Section, string Key)
		{
			System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
			// A missing section or key yields an empty string. Values longer than 254 characters
			// are cut off, because the buffer holds 255 characters including the terminator.
			GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
			return temp.ToString();
		}

		/// <summary>
		/// Gets a message with the specified name.
		/// </summary>
		/// <param name="messageName">Name of the message.</param>
		/// <returns>The message in current language</returns>
		public static string GetMessage(string messageName)
		{
			return ReadValue("Messages", messageName);
		}

		/// <summary>
		/// Gets the format with the specified name.
		/// </summary>
		/// <param name="messageName">Name of the format.</param>
		/// <returns>The format string</returns>
		public static string GetFormat(string messageName)
		{
			return ReadValue("Format", messageName);
		}

		/// <summary>
		/// The form's own caption is not looked up here, only its child controls.
		/// </summary>
		public static void Apply(Form f)
		{
			foreach (Control c in f.Controls)
			{
				Apply(c);
			}
		}

		public static void Apply(Control c)
		{
			// Each control's Name is the key in the Text section. An empty result keeps the
			// design-time text.
			var txt = ReadValue("Text", c.Name);
			if (!string.IsNullOrEmpty(txt)) { c.Text = txt; }
			var lv = c as ListView;
			if (lv != null)
			{
				foreach (ColumnHeader column in lv.Columns)
				{
					// For list views, each column's current header text is used as the key.
					var columnText = ReadValue("Text", column.Text);
					if (!string.IsNullOrEmpty(columnText)) { column.Text = columnText; }
				}
			}
			// The method recurses into child controls, so nested panels and group boxes are
			// translated too.
			foreach (Control sc in c.Controls)
			{
				Apply(sc);
			}
		}
	}
}
