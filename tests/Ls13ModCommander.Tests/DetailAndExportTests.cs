/*
 * Tests the mod detail window, the HTML export and Utillities.Unzip, each against a fresh
 * TestProfile copy whose mod archives supply the expected values. The detail tests stand in for
 * mouse and key input by calling protected Control handlers through reflection. The double-click
 * test reads the detail window from a WinForms timer while the double-click call runs, then checks
 * what it read once that call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ls13ModCommander.Constants;
using Ls13ModCommander.Export;
using Ls13ModCommander.Model;
using Ls13ModCommander.Views;
using Xunit;

namespace Ls13ModCommander.Tests
{
    public class DetailAndExportTests
    {
        /// <summary>
        /// Looks up a non-public instance method declared on Control, such as OnKeyDown, and calls
        /// it with the given args, which raises the matching event. A name that is not found gives
        /// null, and the Invoke call then throws NullReferenceException.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        [Fact]
        public void DoubleClickOnADisabledModShowsItsDetails()
        {
            using (var profile = new TestProfile())
            using (var main = new ViewMain(Mode.LS13, profile.SettingsPath))
            {
                // Showing and pumping lets the form's load work and queued messages run before the
                // lists are read.
                main.Show();
                TestProfile.Pump();
                // A double-click with nothing selected opens nothing.
                Raise(TestProfile.Find<ListBox>(main, "lbModsActive"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Empty(Application.OpenForms.OfType<ViewModDetail>());
                var list = TestProfile.Find<ListBox>(main, "lbModsNotActive");
                // Selects the first not-active mod; in the profile copy that list holds only
                // Seeder.
                list.SetSelected(0, true);
                string title = null;
                string[] rows = null;
                bool iconLoaded = false;
                int images = 0;
                // Ticks fire only while messages are pumped. Once the detail window exists, the
                // handler stops the timer, copies the caption, rows, image count and picture
                // state, and closes the window.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var detail = Application.OpenForms.OfType<ViewModDetail>().FirstOrDefault();
                    if (detail == null) return;
                    timer.Stop();
                    title = detail.Text;
                    var items = TestProfile.Find<ListView>(detail, "lvStoreItems");
                    // Each row becomes its sub-item texts joined by '|' in column order, e.g.
                    // "Seeder 3m|9000|8|Working width 3 m".
                    rows = items.Items.Cast<ListViewItem>().Select(x => string.Join("|", x.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(y => y.Text))).ToArray();
                    images = items.SmallImageList.Images.Count;
                    iconLoaded = TestProfile.Find<PictureBox>(detail, "pbStorePicture").Image != null;
                    detail.Close();
                };
                timer.Start();
                Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                timer.Dispose();

                // The caption is "[index/count] title (vversion)", with both numbers padded to
                // three digits, e.g. [001/001].
                Assert.Equal("[001/001] Seeder (v2.1)", title);
                Assert.Equal(new[] { "Seeder 3m|9000|8|Working width 3 m", "Seeder 6m|16000|12|Working width 6 m" }, rows);
                Assert.True(iconLoaded);
                Assert.Equal(2, images);
                Assert.Equal(Cursors.Default, main.Cursor);
            }
        }

        [Fact]
        public void BrowsingWrapsAndABrokenModDescShowsTheError()
        {
            using (var profile = new TestProfile())
            {
                // Two entries, the second with a malformed modDesc.xml, so browsing goes from a
                // readable mod to a broken one.
                var entries = new[] { "BigTractor.zip", "BrokenMod.zip" }.Select(x => new ModListEntry(Path.Combine(profile.ModsFolder, x))).ToList();
                // Built with start index 0 and shown modeless, so each step can be checked right
                // after it runs.
                var detail = new ViewModDetail(0, entries);
                detail.Show();
                Assert.Equal("[001/002] Big Tractor (v1.2)", detail.Text);

                TestProfile.Find<Button>(detail, "btnSelectNext").PerformClick();
                // A mod whose description cannot be read shows its file name as the caption, the
                // XML error in the description box, and no shop rows.
                Assert.Equal("BrokenMod.zip", detail.Text);
                Assert.StartsWith("The mod description file (modDesc.xml) does not contain well-formed XML", TestProfile.Find<TextBox>(detail, "txtDescription").Text);
                Assert.Empty(TestProfile.Find<ListView>(detail, "lvStoreItems").Items);

                // Browsing wraps at both ends: Alt+Right on entry 2 of 2 goes to entry 1, and
                // Alt+Left on entry 1 goes back to entry 2.
                Raise(detail, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.Right));
                Assert.Equal("[001/002] Big Tractor (v1.2)", detail.Text);
                Raise(detail, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.Left));
                Assert.Equal("BrokenMod.zip", detail.Text);

                // A modeless form is disposed when it closes, so IsDisposed shows that Escape
                // closed it.
                Raise(detail, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.True(detail.IsDisposed);
            }
        }

        [Fact]
        public void CreateHtmlWritesEveryModWithItsShopItems()
        {
            using (var profile = new TestProfile())
            {
                // One folder is unpacked from BigTractor.zip. The other gets a hand-written
                // modDesc.xml containing &amp; and &lt;, so the export's escaping can be checked.
                var tractorFolder = Directory.CreateDirectory(Path.Combine(profile.Root, "tractor")).FullName;
                var ploughFolder = Directory.CreateDirectory(Path.Combine(profile.Root, "plough")).FullName;
                Utillities.Unzip(Path.Combine(profile.ModsFolder, "BigTractor.zip"), null, tractorFolder, "modDesc.xml");
                File.WriteAllText(Path.Combine(ploughFolder, "modDesc.xml"), "<modDesc><title><en>Plough &amp; Harrow</en></title><storeItem><en><name>Harrow</name><description>Width &lt; 3 m</description></en></storeItem></modDesc>");
                // Name is the archive file name, which the export writes in a paragraph below each
                // heading.
                var mods = new List<ModDetail>
                {
                    new ModDetail(tractorFolder, "en", Path.Combine(profile.ModsFolder, "BigTractor.zip")) { Name = "BigTractor.zip" },
                    new ModDetail(ploughFolder, "en", Path.Combine(profile.ModsFolder, "Plough.zip")) { Name = "Plough.zip" },
                };
                string output = Path.Combine(profile.Root, "mods.html");

                ExportHandler.CreateHTML(mods, output);

                string html = File.ReadAllText(output);
                // A mod with a version gets "title (vversion)" as its heading; the hand-written
                // mod has no version and keeps its bare title.
                Assert.Contains("<h2>Big Tractor (v1.2)</h2><p>BigTractor.zip</p>", html);
                Assert.Contains("<tr><td>Big Tractor</td><td>85000</td><td>40</td><td>Tractor with 300 hp</td></tr>", html);
                Assert.Contains("<tr><td>Front Weight</td><td>1500</td><td>2</td><td>Weight of 1200 kg</td></tr>", html);
                // The XML entities are read as & and < and written back escaped; missing price and
                // upkeep give empty cells.
                Assert.Contains("<h2>Plough &amp; Harrow</h2><p>Plough.zip</p>", html);
                Assert.Contains("<tr><td>Harrow</td><td></td><td></td><td>Width &lt; 3 m</td></tr>", html);
                Assert.DoesNotContain("%", html);
            }
        }

        [Fact]
        public void UnzipComparesTheNameByCaseOnlyWhenAsked()
        {
            using (var profile = new TestProfile())
            {
                string zip = Path.Combine(profile.ModsFolder, "Plough.zip");
                // Plough.zip stores modDesc.xml. The lower-case name misses it when case counts
                // and matches it by default, and the file is written under the name stored in the
                // archive.
                Assert.False(Utillities.Unzip(zip, null, profile.Root, "moddesc.xml", caseSensitive: true));
                Assert.True(Utillities.Unzip(zip, null, profile.Root, "moddesc.xml"));
                Assert.True(File.Exists(Path.Combine(profile.Root, "modDesc.xml")));
            }
        }
    }
}
