/*
 * Chooses the language INI, writes the log header, and shows the preload dialog. Only when that
 * dialog returns OK does it run the main view with the chosen mode and game settings path. Any
 * exception is logged and ends the program.
 */
using Ls13ModCommander.Language;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Ls13ModCommander
{
	internal static class Program
	{
		private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		///  The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				var languagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Language");
				var defaultLanguage = "en";

				// Get current Language
				var currentCulture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

				// Add the Logfile Header
				Utillities.AddHeaderToLogFile();

				// A supported first argument wins. Otherwise a supported UI culture is used, and
				// otherwise "en". For example, argument "it" gives it.ini, while no argument under
				// a "fr" culture gives en.ini.
				var languages = new[] { "de", "en", "it" };
				if (args.Length > 0)
				{
					foreach (var language in languages)
					{
						if (language == args[0])
						{
							defaultLanguage = args[0];
							log.Info("Languange was forced to '{0}'".Args(args[0]));
						}
					}
				}
				if (args.Length == 0 || Array.IndexOf(languages, args[0]) < 0)
				{
					foreach (var language in languages)
					{
						if (language == currentCulture)
						{
							defaultLanguage = currentCulture;
						}
					}
				}
				// This is set before any view is created, so the static LanguageHandler lookups
				// read this file.
				LanguageHandler.IniPath = Path.Combine(languagePath, "{0}.ini".Args(defaultLanguage));
				var viewPreload = new Views.ViewPreload();
				if (viewPreload.ShowDialog() == DialogResult.OK)
				{
					Application.Run(new Views.ViewMain(viewPreload.SelectedMode, viewPreload.GamesettingsFullPath));
				}

			}
			catch (Exception ex) {
				log.ErrorException("An error occurd", ex);
			}
		}
	}
}
