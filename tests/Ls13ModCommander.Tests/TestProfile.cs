/*
 * Gives each test a private copy of stubs/profile under the temp path, makes that copy the working
 * directory and USERPROFILE, and selects English texts. Disposing restores the earlier working
 * directory and deletes the copy. Parallel test runs are turned off because all tests share these
 * process-wide settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ls13ModCommander.Language;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ls13ModCommander.Tests
{
    /// <summary>
    /// A fresh copy of stubs/profile in a temp folder, the working directory while it lives (the
    /// settings file names its mods folder relative to the profile, as the README's start command runs it).
    /// </summary>
    public sealed class TestProfile : IDisposable
    {
        /// <summary>
        /// Captured when the field is set, before the constructor changes the working directory.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;

        public string Root { get; }

        public string GameFolder => Path.Combine(Root, "Documents", "My Games", "FarmingSimulator2013");

        public string SettingsPath => Path.Combine(GameFolder, "gameSettings.xml");

        public string ModsFolder => Path.Combine(GameFolder, "mods");

        public TestProfile()
        {
            string source = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries: "/a/b/" is trimmed to "/a/b", which gives "/a". If
            // no folder holds stubs/profile, GetDirectoryName reaches null at the root and
            // Path.Combine throws.
            while (!Directory.Exists(Path.Combine(source, "stubs", "profile")))
            {
                source = Path.GetDirectoryName(source.TrimEnd(Path.DirectorySeparatorChar));
            }
            source = Path.Combine(source, "stubs", "profile");
            Root = Path.Combine(Path.GetTempPath(), "ls13test-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Replaces the source prefix with Root, so source/Documents/x.xml becomes
                // Root/Documents/x.xml.
                string target = Root + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.CurrentDirectory = Root;
            Environment.SetEnvironmentVariable("USERPROFILE", Root);
            UseLanguage("en");
        }

        public static void UseLanguage(string code)
        {
            // Points LanguageHandler at Language/<code>.ini next to the test binaries.
            LanguageHandler.IniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", code + ".ini");
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls; Single throws on no match or on more than one.
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Pump()
        {
            // Twenty DoEvents rounds let queued messages run; work posted after that is not waited
            // for.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
        }

        public void Dispose()
        {
            // The working directory is moved off Root before Root is deleted.
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(Root, true);
        }
    }
}
