/*
 * Startup dialog that lets the user pick a game mode and then locates that mode's settings file.
 * OK looks first under the user's Documents folder, then at the alternate path stored in
 * application settings. Only when a file exists does it set DialogResult to OK, which closes the
 * modal dialog and leaves SelectedMode and GamesettingsFullPath for the caller. Otherwise the form
 * grows to show a panel where the user picks the file, which is stored as the alternate path so
 * the next OK press finds it. The chosen mode index is kept in settings and saved when the form
 * closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ls13ModCommander.Language;
using Ls13ModCommander.Constants;
using Ls13ModCommander.Styles;

namespace Ls13ModCommander.Views
{
    public partial class ViewPreload : Form
    {
        private const string GamesettingsFilename11 = "savegames.xml";
        private const string GamesettingsFilename13 = "gameSettings.xml";

        /// <summary>
        /// Form heights with the not-found panel hidden and shown; pSettingsNotFound_VisibleChanged
        /// switches between them.
        /// </summary>
        private const int sizeSmall = 145;
        private const int sizeBig = 250;

        private NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        public Mode SelectedMode { get; set; }
        public string GamesettingsFullPath { get; set; }

        public ViewPreload()
        {
            InitializeComponent();
            LanguageHandler.Apply(this);
            StyleHelper.Apply(this);
            this.cmbMode.Items.Add(Mode.LS13);
            this.cmbMode.Items.Add(Mode.LS11);
            // The index follows the insertion order above, 0 for LS13 and 1 for LS11, so the saved
            // PreloadModeIndex must stay in that range.
            this.cmbMode.SelectedIndex = Properties.Settings.Default.PreloadModeIndex;
            this.txtPreloadInfo.Select(0, 0);
            this.btnPreloadOk.Select();
            this.Text = Utillities.GetTitleText();
            this.Height = ViewPreload.sizeSmall;
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes only the in-memory setting; ViewPreload_FormClosed persists it.
            Properties.Settings.Default.PreloadModeIndex = this.cmbMode.SelectedIndex;
        }

        private void ViewPreload_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        private void btnPreloadOk_Click(object sender, EventArgs e)
        {
            this.SelectedMode = (Mode)this.cmbMode.SelectedItem;

            // The folder name ends with the selected mode's numeric enum value, inserted through
            // Args.
            this.GamesettingsFullPath = Path.Combine(System.Environment.GetEnvironmentVariable("USERPROFILE"), @"Documents\My Games\FarmingSimulator20{0}".Args((int)this.SelectedMode));
            if (this.SelectedMode == Mode.LS11)
            {
                this.GamesettingsFullPath = Path.Combine(this.GamesettingsFullPath, GamesettingsFilename11);
                if (!File.Exists(this.GamesettingsFullPath))
                {
                    //could not find savegames? lets check the user settings
                    this.GamesettingsFullPath = Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPathLS11;
                    if (!File.Exists(this.GamesettingsFullPath))
                    {
                        this.pSettingsNotFound.Visible = true;
                        this.btnPreloadOk.Enabled = false;
                    }
                }
            }
            else
            {
                this.GamesettingsFullPath = Path.Combine(this.GamesettingsFullPath, GamesettingsFilename13);
                if (!File.Exists(this.GamesettingsFullPath))
                {
                    //could not find gameSettings.xml for LS13? lets check the user settings
                    this.GamesettingsFullPath = Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPath;
                    if (!File.Exists(this.GamesettingsFullPath))
                    {
                        this.pSettingsNotFound.Visible = true;
                        this.btnPreloadOk.Enabled = false;
                    }
                }
            }

            // Checked again because either branch may have left a path that exists; setting
            // DialogResult to OK on a modal form closes it.
            if (File.Exists(this.GamesettingsFullPath))
            {
                //we specified a valid gamesettings.xml path. close the dialog and continue
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btnSelectAlternateGameSettingsPath_Click(object sender, EventArgs e)
        {
            string path;

            // Each mode has its own alternate setting, so picking a file for one mode leaves the
            // other's untouched.
            if ((Mode)this.cmbMode.SelectedItem == Mode.LS11)
            {
                path = this.ShowOpenFileDialog("Game Settings LS11 (savegames.xml)|savegames.xml|XML Datei(*.xml)|*.xml");

                if (!String.IsNullOrEmpty(path))
                {
                    log.Info("User specified an alternate path for LS11: {0}", path);
                    Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPathLS11 = path;
                    Ls13ModCommander.Properties.Settings.Default.Save();
                    // Re-enables OK. The next click rebuilds the default path and, if that file is
                    // still missing, reads the alternate setting saved here, so saving it before
                    // OK is pressed is what makes the choice take effect.
                    this.GamesettingsFullPath = path;

                    this.btnPreloadOk.Enabled = true;
                }
            }
            else
            {
                path = ShowOpenFileDialog("Game Settings LS13 (gameSettings.xml)|gameSettings.xml|XML Datei(*.xml)|*.xml");
                if (!String.IsNullOrEmpty(path))
                {
                    log.Info("User specified an alternate path for LS13: {0}", path);
                    Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPath = path;
                    Ls13ModCommander.Properties.Settings.Default.Save();
                    this.GamesettingsFullPath = path;

                    this.btnPreloadOk.Enabled = true;
                }
            }
        }

        private void btnResetSettings_Click(object sender, EventArgs e)
        {
            // Clears both stored alternate paths at once and saves immediately; the panel and the
            // OK button keep their current state.
            Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPathLS11 = string.Empty;
            Ls13ModCommander.Properties.Settings.Default.AlternateGameSettingsPath = string.Empty;
            Ls13ModCommander.Properties.Settings.Default.Save();
        }

        private void pSettingsNotFound_VisibleChanged(object sender, EventArgs e)
        {
            if (this.pSettingsNotFound.Visible)
                this.Height = ViewPreload.sizeBig;
            else
                this.Height = ViewPreload.sizeSmall;
        }

        /// <summary>
        /// Returns null when the user cancels; CheckFileExists ensures that an OK result names an
        /// existing file.
        /// </summary>
        private string ShowOpenFileDialog(string filter)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = filter;
                ofd.CheckFileExists = true;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return ofd.FileName;
                else
                    return null;
            }
        }

    }
}
