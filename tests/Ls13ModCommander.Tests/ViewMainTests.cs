/*
 * UI tests that drive a real ViewMain window against a temporary TestProfile and check both the
 * form's lists and status labels and the files and settings the actions leave on disk. Small
 * helpers find controls by name, read list items as strings, select an item by its text and click
 * buttons. Every helper that shows the form or clicks calls TestProfile.Pump before the test reads
 * anything back. Settings.Default and the recentPaths.bin file beside the ViewMain assembly are
 * shared state that the tests reset themselves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ls13ModCommander.Constants;
using Ls13ModCommander.Properties;
using Ls13ModCommander.Views;
using Xunit;

namespace Ls13ModCommander.Tests
{
    public class ViewMainTests
    {
        /// <summary>
        /// Items are compared through ToString, so a mod reads as "Plough (Plough)" and an empty
        /// list reads as its hint text.
        /// </summary>
        internal static string[] Items(Form main, string listName)
        {
            return TestProfile.Find<ListBox>(main, listName).Items.Cast<object>().Select(x => x.ToString()).ToArray();
        }

        /// <summary>
        /// Looks the label up by name in the strip's Items collection; an unknown name returns null
        /// there and the Text access throws.
        /// </summary>
        internal static string Status(Form main, string labelName)
        {
            return TestProfile.Find<StatusStrip>(main, "statusStrip").Items[labelName].Text;
        }

        private static ViewMain ShowMain(TestProfile profile)
        {
            var main = new ViewMain(Mode.LS13, profile.SettingsPath);
            main.Show();
            TestProfile.Pump();
            return main;
        }

        private static void Click(Form main, string buttonName)
        {
            TestProfile.Find<Button>(main, buttonName).PerformClick();
            TestProfile.Pump();
        }

        private static void Select(Form main, string listName, string text)
        {
            var list = TestProfile.Find<ListBox>(main, listName);
            // An absent text gives IndexOf -1, and SetSelected then throws
            // ArgumentOutOfRangeException, so a wrong label fails the test at once.
            list.SetSelected(Items(main, listName).ToList().IndexOf(text), true);
        }

        [Fact]
        public void ListsCountTheModsAndShowFileNamesWhenNamesAreOff()
        {
            using (var profile = new TestProfile())
            {
                // Settings.Default is shared by every test, so the value is set before the form
                // reads it and put back at the end.
                Settings.Default.cbShowName = true;
                using (var main = ShowMain(profile))
                {
                    Assert.Equal("Active mods: 3", Status(main, "lblEnabledMods"));
                    Assert.Equal("Inactive mods: 1", Status(main, "lblDisabledMods"));
                    Assert.Equal("Total mods: 4", Status(main, "lblModsTotal"));

                    // Unchecking the box alone changes nothing that is asserted; the refresh
                    // rebuilds the lists, which then show bare file names.
                    TestProfile.Find<CheckBox>(main, "cbShowName").Checked = false;
                    Click(main, "btnRefresh");
                    Assert.Equal(new[] { "BigTractor", "BrokenMod", "Plough" }, Items(main, "lbModsActive"));
                    Assert.Equal(new[] { "Seeder" }, Items(main, "lbModsNotActive"));
                }
                Settings.Default.cbShowName = true;
            }
        }

        [Fact]
        public void EnableAndDisableRenameTheFilesAndEmptyListsShowTheirHint()
        {
            using (var profile = new TestProfile())
            using (var main = ShowMain(profile))
            {
                Select(main, "lbModsActive", "Plough (Plough)");
                Click(main, "btnModDisable");
                // Disabling renames the archive from .zip to .disabled in the mods folder rather
                // than moving it.
                Assert.True(File.Exists(Path.Combine(profile.ModsFolder, "Plough.disabled")));
                Assert.Equal(new[] { "Plough (Plough)", "Seeder (Seeder)" }, Items(main, "lbModsNotActive"));

                Select(main, "lbModsNotActive", "Seeder (Seeder)");
                Click(main, "btnModEnable");
                Assert.True(File.Exists(Path.Combine(profile.ModsFolder, "Seeder.zip")));

                Click(main, "btnModDisableAll");
                // With every mod disabled the active list holds only its hint line, while the
                // count label drops to 0 and all 4 files end in .disabled.
                Assert.Equal(new[] { "No active mods found." }, Items(main, "lbModsActive"));
                Assert.Equal("Active mods: 0", Status(main, "lblEnabledMods"));
                Assert.Equal(4, Directory.GetFiles(profile.ModsFolder, "*.disabled").Length);

                Click(main, "btnModEnableAll");
                Assert.Equal(new[] { "No inactive mods found." }, Items(main, "lbModsNotActive"));
                Assert.Equal("Inactive mods: 0", Status(main, "lblDisabledMods"));
                Assert.Equal(4, Directory.GetFiles(profile.ModsFolder, "*.zip").Length);
            }
        }

        [Fact]
        public void SaveWritesTheSettingsAndWithoutOverrideListsTheGamesModsFolder()
        {
            using (var profile = new TestProfile())
            {
                // The second folder holds only a copy of Plough.zip, so a list showing just Plough
                // proves the override folder is the one being read.
                string otherFolder = Directory.CreateDirectory(Path.Combine(profile.Root, "other mods")).FullName;
                File.Copy(Path.Combine(profile.ModsFolder, "Plough.zip"), Path.Combine(otherFolder, "Plough.zip"));
                var settings = new XmlDocument();
                settings.Load(profile.SettingsPath);
                // Edits the first modsDirectoryOverride element anywhere in the settings XML; the
                // test throws if the element is missing.
                settings.SelectSingleNode("//modsDirectoryOverride").Attributes["directory"].Value = otherFolder;
                settings.Save(profile.SettingsPath);

                using (var main = ShowMain(profile))
                {
                    Assert.Equal(new[] { "Plough (Plough)" }, Items(main, "lbModsActive"));
                    TestProfile.Find<CheckBox>(main, "cbActive").Checked = false;
                    Click(main, "btnSave");

                    settings.Load(profile.SettingsPath);
                    var node = settings.SelectSingleNode("//modsDirectoryOverride");
                    Assert.Equal(otherFolder, node.Attributes["directory"].Value);
                    // Saving keeps the chosen directory but writes active as the string False, and
                    // the lists reload from the game's folder with its 3 active mods.
                    Assert.Equal("False", node.Attributes["active"].Value);
                    Assert.Equal(3, Items(main, "lbModsActive").Length);

                    // Disabling reloads the folder that is listed, not the chosen directory.
                    Select(main, "lbModsActive", "Plough (Plough)");
                    Click(main, "btnModDisable");
                    Assert.Equal(new[] { "Plough (Plough)", "Seeder (Seeder)" }, Items(main, "lbModsNotActive"));
                }

                // At the next start the override stays off, also when its directory is gone.
                Directory.Delete(otherFolder, true);
                using (var main = ShowMain(profile))
                {
                    // Plough stays disabled from the first window, so only the other two active
                    // mods come back.
                    Assert.Equal(new[] { "Big Tractor (BigTractor)", "BrokenMod" }, Items(main, "lbModsActive"));
                    Click(main, "btnModEnableAll");
                    Assert.Equal(new[] { "No inactive mods found." }, Items(main, "lbModsNotActive"));
                }
            }
        }

        [Fact]
        public void ClosingKeepsTheLastTenFoldersForTheNextStart()
        {
            // The recent-folders file sits beside the application assembly, not in the profile, so
            // it outlives the profile and is deleted at the end.
            string recentPaths = Path.Combine(Path.GetDirectoryName(typeof(ViewMain).Assembly.Location), "recentPaths.bin");
            using (var profile = new TestProfile())
            {
                var folders = Enumerable.Range(0, 11).Select(i => Directory.CreateDirectory(Path.Combine(profile.Root, "folder" + i)).FullName).ToList();
                Utillities.Serialize(recentPaths, folders);
                using (var main = ShowMain(profile))
                {
                    main.Close();
                }
                // Closing appends the current folder to the 11 saved ones, 12 in all, and keeps
                // the newest ten: Skip(2) leaves 9, plus the current folder.
                var expected = folders.Skip(2).Concat(new[] { "Documents/My Games/FarmingSimulator2013/mods" }).ToList();
                Assert.Equal(expected, Utillities.Deserialize(recentPaths));

                using (var main = ShowMain(profile))
                {
                    var directories = TestProfile.Find<ComboBox>(main, "cmbDirectory");
                    Assert.Equal(expected, directories.Items.Cast<string>().ToList());
                    // SelectedIndex 9 is the last of the ten entries, the folder added most
                    // recently.
                    Assert.Equal(10, directories.SelectedIndex + 1);
                }
                File.Delete(recentPaths);
            }
        }
    }
}
