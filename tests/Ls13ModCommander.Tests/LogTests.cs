/*
 * Checks that the file of NLog's "logfile" target gets the startup header and a logged read error,
 * and that the help window shows that file exactly as it is on disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ls13ModCommander.Model;
using Ls13ModCommander.Views;
using NLog;
using NLog.Targets;
using Xunit;

namespace Ls13ModCommander.Tests
{
    public class LogTests
    {
        private static string LogFile()
        {
            var target = LogManager.Configuration.FindTargetByName<FileTarget>("logfile");
            return target.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now });
        }

        /// <summary>
        /// Writes the header, then builds a detail window on BrokenMod.zip so its read error gets
        /// logged, and flushes NLog before the read. The file is opened shared for writing because
        /// NLog may still hold it open.
        /// </summary>
        private static string WriteHeaderAndABrokenMod()
        {
            using (var profile = new TestProfile())
            {
                Utillities.AddHeaderToLogFile();
                var broken = new ModListEntry(Path.Combine(profile.ModsFolder, "BrokenMod.zip"));
                using (new ViewModDetail(0, new[] { broken }.ToList())) { }
                LogManager.Flush();
            }
            using (var stream = new FileStream(LogFile(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void TheLogFileGetsTheHeaderAndErrors()
        {
            string log = WriteHeaderAndABrokenMod();

            // The header holds the UI culture, OS, bitness and assembly version between =====
            // marks; the pattern fixes en-US and 1.0.0.0.
            Assert.Matches(@"===== .* \| culture: en-US \| os: .* \| architecture: (32|64) bit \| version: 1\.0\.0\.0 =====", log);
            Assert.Contains("| ERROR | Ls13ModCommander.Views.ViewModDetail | Error while switching to next or prev mod | System.IO.InvalidDataException", log);
        }

        [Fact]
        public void ViewHelpShowsTheLogFile()
        {
            string log = WriteHeaderAndABrokenMod();

            using (var help = new ViewHelp())
            {
                // The help box must show the whole file, including lines written by earlier tests,
                // not only this test's lines.
                Assert.Equal(log, TestProfile.Find<TextBox>(help, "txtLog").Text);
            }
        }
    }
}
