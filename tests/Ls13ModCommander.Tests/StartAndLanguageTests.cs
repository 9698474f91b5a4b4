/*
 * Tests the start dialog, the program's entry point and the shipped language files. Each test
 * works on a TestProfile copy or switches LanguageHandler to another language file. The finally
 * blocks set English back, so later tests see English texts.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ls13ModCommander.Constants;
using Ls13ModCommander.Model;
using Ls13ModCommander.Properties;
using Ls13ModCommander.Views;
using Xunit;

namespace Ls13ModCommander.Tests
{
    public class StartAndLanguageTests
    {
        [Fact]
        public void PreloadOkFindsTheGameSettingsAndTheMainWindowListsTheMods()
        {
            using (var profile = new TestProfile())
            using (var preload = new ViewPreload())
            {
                Settings.Default.cbShowName = true;
                preload.Show();
                // Index 0 of the mode box is LS13, as the SelectedMode assert confirms.
                TestProfile.Find<ComboBox>(preload, "cmbMode").SelectedIndex = 0;
                TestProfile.Find<Button>(preload, "btnPreloadOk").PerformClick();

                Assert.Equal(DialogResult.OK, preload.DialogResult);
                Assert.Equal(Mode.LS13, preload.SelectedMode);
                // The main window is built from the mode and settings path that the dialog found.
                using (var main = new ViewMain(preload.SelectedMode, preload.GamesettingsFullPath))
                {
                    main.Show();
                    TestProfile.Pump();
                    // A mod whose description cannot be read is listed by its archive name alone,
                    // without a title.
                    Assert.Equal(new[] { "Big Tractor (BigTractor)", "BrokenMod", "Plough (Plough)" }, ViewMainTests.Items(main, "lbModsActive"));
                    Assert.Equal(new[] { "Seeder (Seeder)" }, ViewMainTests.Items(main, "lbModsNotActive"));
                    Assert.Equal("Mode: LS13", ViewMainTests.Status(main, "lblCurrentMode"));
                }
            }
        }

        [Fact]
        public void PreloadWithoutSettingsShowsThePanelAndResetForgetsTheChosenFiles()
        {
            using (var profile = new TestProfile())
            using (var preload = new ViewPreload())
            {
                // With LS11's savegames.xml deleted and its alternate path pointing at a missing
                // file, the LS11 choice at index 1 finds no settings.
                File.Delete(Path.Combine(profile.Root, "Documents", "My Games", "FarmingSimulator2011", "savegames.xml"));
                Settings.Default.AlternateGameSettingsPathLS11 = Path.Combine(profile.Root, "missing.xml");
                // The LS13 alternate path is also set, so the reset can be seen clearing both
                // paths to empty strings.
                Settings.Default.AlternateGameSettingsPath = profile.SettingsPath;
                preload.Show();
                TestProfile.Find<ComboBox>(preload, "cmbMode").SelectedIndex = 1;
                var ok = TestProfile.Find<Button>(preload, "btnPreloadOk");
                ok.PerformClick();

                Assert.True(TestProfile.Find<Panel>(preload, "pSettingsNotFound").Visible);
                Assert.False(ok.Enabled);
                Assert.NotEqual(DialogResult.OK, preload.DialogResult);

                TestProfile.Find<Button>(preload, "btnResetSettings").PerformClick();
                Assert.Equal(string.Empty, Settings.Default.AlternateGameSettingsPathLS11);
                Assert.Equal(string.Empty, Settings.Default.AlternateGameSettingsPath);
            }
        }

        [Fact]
        public void ACultureWithoutRegionStartsInTheChosenLanguageAndShowsDetails()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The invariant culture names no language, so the German caption shows that the
                // "de" argument chose the language.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                using (var profile = new TestProfile())
                {
                    string exit = null;
                    // The timer reads the start dialog's exit caption while Main is running and
                    // closes the dialog, which lets the call below return.
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var preload = Application.OpenForms.OfType<ViewPreload>().FirstOrDefault();
                        if (preload == null) return;
                        timer.Stop();
                        exit = TestProfile.Find<Button>(preload, "btnPreloadExit").Text;
                        preload.Close();
                    };
                    timer.Start();
                    // Main is non-public and static, so it is called through reflection with one
                    // string array as its only argument.
                    typeof(ViewMain).Assembly.GetType("Ls13ModCommander.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "de" } });
                    timer.Dispose();
                    Assert.Equal("Beenden", exit);

                    // Switches the language back to English before the detail window is built, so
                    // its caption is checked in English.
                    TestProfile.UseLanguage("en");
                    using (var detail = new ViewModDetail(0, new[] { new ModListEntry(Path.Combine(profile.ModsFolder, "BigTractor.zip")) }.ToList()))
                    {
                        Assert.Equal("[001/001] Big Tractor (v1.2)", detail.Text);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                TestProfile.UseLanguage("en");
            }
        }

        [Fact]
        public void EveryShippedLanguageGivesTheCaptionsAndColumns()
        {
            // Each row holds a language code, then the expected exit caption, info text and second
            // store-list column header.
            var expected = new[]
            {
                new[] { "de", "Beenden", "Wähle die Spielversion, deren Mods du verwalten möchtest.", "Preis" },
                new[] { "en", "Exit", "Choose the game version whose mods you want to manage.", "Price" },
                new[] { "it", "Esci", "Scegli la versione del gioco di cui vuoi gestire le mod.", "Prezzo" },
            };
            try
            {
                foreach (var language in expected)
                {
                    TestProfile.UseLanguage(language[0]);
                    // The forms are built but never shown, so these texts must already be set by
                    // the constructors.
                    using (var preload = new ViewPreload())
                    using (var detail = new ViewModDetail())
                    {
                        Assert.Equal(language[1], TestProfile.Find<Button>(preload, "btnPreloadExit").Text);
                        Assert.Equal(language[2], TestProfile.Find<TextBox>(preload, "txtPreloadInfo").Text);
                        Assert.Equal(language[3], TestProfile.Find<ListView>(detail, "lvStoreItems").Columns[1].Text);
                    }
                }
            }
            finally
            {
                TestProfile.UseLanguage("en");
            }
        }
    }
}
