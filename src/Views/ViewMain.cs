/*
 * Lists a game's mod archives in two lists, active and disabled, lets the user move mods between
 * them, and edits the mods directory override in the game's settings XML. The settings path is
 * given to the constructor. On Load the recent directories are read from recentPaths.bin beside
 * the executable, and on Shown the settings XML is parsed into doc and the mods are listed from
 * either the override folder or the default "mods" folder. Every enable, disable, refresh or save
 * then rebuilds both lists through LoadMods, which records the listed folder in modsPath. On
 * closing, the last ten combo box entries and the folder browser's start directory are written
 * back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Ls13ModCommander.Constants;
using Ls13ModCommander.Export;
using Ls13ModCommander.Language;
using Ls13ModCommander.Model;
using Ls13ModCommander.Properties;
using Ls13ModCommander.Styles;
using NLog;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Ls13ModCommander.Views
{
    public class ViewMain : Form
    {
        #region Fields

        /// <summary>
        /// Number of directory combo box entries kept on closing; earlier entries are dropped.
        /// </summary>
        private const int MAX_ITEMS = 10;

        /// <summary>
        /// XPath to the first modsDirectoryOverride element anywhere in the settings document; its
        /// "directory" and "active" attributes are read on Shown and written by SaveGameSettings.
        /// </summary>
        private const string MODSDIRECTORYOVERRIDEXPATH = "//modsDirectoryOverride[1]";

        /// <summary>
        /// Setting the mode also refreshes the status bar label, so assign through this property
        /// rather than the field.
        /// </summary>
        private Mode CurrentMode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                lblCurrentMode.Text = LanguageHandler.GetFormat("mode").Args(mode);
            }
        }

        /// <summary>
        /// Folder of the settings file; the default mods folder and the open-file dialog's start
        /// folder are derived from it.
        /// </summary>
        private string basePath = string.Empty;

        /// <summary>
        /// The folder whose mods are listed; enabling and disabling reload it.
        /// </summary>
        private string modsPath;

        /// <summary>
        /// Start folder for the folder browser; loaded from Settings on Load, updated by each
        /// confirmed browse and saved on closing.
        /// </summary>
        private string folderBrowserStartupDir;

        /// <summary>
        /// Full path of the settings XML; SaveGameSettings writes doc back to this same file.
        /// </summary>
        private string gameSettingsPath;

        private string gameSettingsFilename;

        private Mode mode = Mode.LS13;

        private Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Parsed settings document; null until FormMain_Shown calls LoadGameSettings, so no
        /// handler that reads it may run before then.
        /// </summary>
        private XmlDocument doc;

        /// <summary>
        /// Re-entry guard for ShowModDetail, so that a double click arriving while a detail dialog
        /// is opening or open is ignored.
        /// </summary>
        private bool loading;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Runs before Load and Shown, so only stores paths and sets up the UI here; files are read
        /// later by the event handlers.
        /// </summary>
        public ViewMain(Mode mode, string settingsFullPath)
        {
            InitializeComponent();
            menu.Items.Add(menuExport);
            menu.Items.Add(menuAbout);
            menu.Items.Add(menuHelp);

            // The status labels are created in InitializeComponent but only added to the strip
            // here, before the language and style helpers run over the form.
            statusStrip.Items.Add(lblCurrentMode);
            statusStrip.Items.Add(lblEnabledMods);
            statusStrip.Items.Add(lblDisabledMods);
            statusStrip.Items.Add(lblModsTotal);
            LanguageHandler.Apply(this);
            StyleHelper.Apply(this);
            Text = Utillities.GetTitleText();
            CurrentMode = mode;
            gameSettingsPath = settingsFullPath;
            // Example: a settings path of C:\Game\gameSettings.xml gives basePath C:\Game and a
            // default mods folder of C:\Game\mods.
            basePath = Path.GetDirectoryName(settingsFullPath);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewMain));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            panel5 = new System.Windows.Forms.Panel();
            panel1 = new System.Windows.Forms.Panel();
            btnModDisable = new System.Windows.Forms.Button();
            panel4 = new System.Windows.Forms.Panel();
            btnModDisableAll = new System.Windows.Forms.Button();
            panel7 = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            btnModEnable = new System.Windows.Forms.Button();
            panel3 = new System.Windows.Forms.Panel();
            btnModEnableAll = new System.Windows.Forms.Button();
            panel8 = new System.Windows.Forms.Panel();
            gbModdirectory = new System.Windows.Forms.GroupBox();
            cbActive = new System.Windows.Forms.CheckBox();
            btnSave = new System.Windows.Forms.Button();
            btnBrowseModDirectory = new System.Windows.Forms.Button();
            gbModlists = new System.Windows.Forms.GroupBox();
            cbShowName = new System.Windows.Forms.CheckBox();
            lblModlistAdvice = new System.Windows.Forms.Label();
            btnRefresh = new System.Windows.Forms.Button();
            menu = new System.Windows.Forms.MenuStrip();
            menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuExport = new System.Windows.Forms.ToolStripMenuItem();
            statusStrip = new System.Windows.Forms.StatusStrip();
            lblCurrentMode = new System.Windows.Forms.ToolStripStatusLabel();
            lblEnabledMods = new System.Windows.Forms.ToolStripStatusLabel();
            lblDisabledMods = new System.Windows.Forms.ToolStripStatusLabel();
            lblModsTotal = new System.Windows.Forms.ToolStripStatusLabel();
            pbHeader = new System.Windows.Forms.PictureBox();
            lbModsActive = new AdvancedListBox();
            lbModsNotActive = new AdvancedListBox();
            cmbDirectory = new AdvancedComboBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            gbModdirectory.SuspendLayout();
            gbModlists.SuspendLayout();
            menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbHeader)).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            splitContainer1.Location = new System.Drawing.Point(8, 50);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(lbModsActive);
            splitContainer1.Panel1.Controls.Add(panel5);
            splitContainer1.Panel1.Controls.Add(panel1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(lbModsNotActive);
            splitContainer1.Panel2.Controls.Add(panel6);
            splitContainer1.Panel2.Controls.Add(panel2);
            splitContainer1.Size = new System.Drawing.Size(743, 334);
            splitContainer1.SplitterDistance = 369;
            splitContainer1.TabIndex = 6;
            // 
            // panel5
            // 
            panel5.Dock = System.Windows.Forms.DockStyle.Top;
            panel5.Location = new System.Drawing.Point(0, 25);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(369, 3);
            panel5.TabIndex = 7;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnModDisable);
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(btnModDisableAll);
            panel1.Controls.Add(panel7);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(369, 25);
            panel1.TabIndex = 6;
            // 
            // btnModDisable
            // 
            btnModDisable.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnModDisable.Dock = System.Windows.Forms.DockStyle.Left;
            btnModDisable.FlatAppearance.BorderSize = 0;
            btnModDisable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnModDisable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnModDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnModDisable.Image = (System.Drawing.Image)resources.GetObject("btnModDisable.Image");
            btnModDisable.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnModDisable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnModDisable.Location = new System.Drawing.Point(162, 3);
            btnModDisable.Name = "btnModDisable";
            btnModDisable.Size = new System.Drawing.Size(160, 22);
            btnModDisable.TabIndex = 1;
            btnModDisable.Text = "btnModDisable";
            btnModDisable.UseVisualStyleBackColor = false;
            btnModDisable.Click += btnDisable_Click;
            // 
            // panel4
            // 
            panel4.Dock = System.Windows.Forms.DockStyle.Left;
            panel4.Location = new System.Drawing.Point(160, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(2, 22);
            panel4.TabIndex = 9;
            // 
            // btnModDisableAll
            // 
            btnModDisableAll.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnModDisableAll.Dock = System.Windows.Forms.DockStyle.Left;
            btnModDisableAll.FlatAppearance.BorderSize = 0;
            btnModDisableAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnModDisableAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnModDisableAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnModDisableAll.Image = (System.Drawing.Image)resources.GetObject("btnModDisableAll.Image");
            btnModDisableAll.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnModDisableAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnModDisableAll.Location = new System.Drawing.Point(0, 3);
            btnModDisableAll.Name = "btnModDisableAll";
            btnModDisableAll.Size = new System.Drawing.Size(160, 22);
            btnModDisableAll.TabIndex = 2;
            btnModDisableAll.Text = "btnModDisableAll";
            btnModDisableAll.UseVisualStyleBackColor = false;
            btnModDisableAll.Click += btnModDisableAll_Click;
            // 
            // panel7
            // 
            panel7.Dock = System.Windows.Forms.DockStyle.Top;
            panel7.Location = new System.Drawing.Point(0, 0);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(369, 3);
            panel7.TabIndex = 10;
            // 
            // panel6
            // 
            panel6.Dock = System.Windows.Forms.DockStyle.Top;
            panel6.Location = new System.Drawing.Point(0, 25);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(370, 3);
            panel6.TabIndex = 8;
            // 
            // panel2
            // 
            panel2.Controls.Add(btnModEnable);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(btnModEnableAll);
            panel2.Controls.Add(panel8);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(370, 25);
            panel2.TabIndex = 7;
            // 
            // btnModEnable
            // 
            btnModEnable.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnModEnable.Dock = System.Windows.Forms.DockStyle.Right;
            btnModEnable.FlatAppearance.BorderSize = 0;
            btnModEnable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnModEnable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnModEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnModEnable.Image = (System.Drawing.Image)resources.GetObject("btnModEnable.Image");
            btnModEnable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnModEnable.Location = new System.Drawing.Point(48, 3);
            btnModEnable.Name = "btnModEnable";
            btnModEnable.Size = new System.Drawing.Size(160, 22);
            btnModEnable.TabIndex = 2;
            btnModEnable.Text = "btnModEnable";
            btnModEnable.UseVisualStyleBackColor = false;
            btnModEnable.Click += btnEnable_Click;
            // 
            // panel3
            // 
            panel3.Dock = System.Windows.Forms.DockStyle.Right;
            panel3.Location = new System.Drawing.Point(208, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(2, 22);
            panel3.TabIndex = 8;
            // 
            // btnModEnableAll
            // 
            btnModEnableAll.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnModEnableAll.Dock = System.Windows.Forms.DockStyle.Right;
            btnModEnableAll.FlatAppearance.BorderSize = 0;
            btnModEnableAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnModEnableAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnModEnableAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnModEnableAll.Image = (System.Drawing.Image)resources.GetObject("btnModEnableAll.Image");
            btnModEnableAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnModEnableAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnModEnableAll.Location = new System.Drawing.Point(210, 3);
            btnModEnableAll.Name = "btnModEnableAll";
            btnModEnableAll.Size = new System.Drawing.Size(160, 22);
            btnModEnableAll.TabIndex = 3;
            btnModEnableAll.Text = "btnModEnableAll";
            btnModEnableAll.UseVisualStyleBackColor = false;
            btnModEnableAll.Click += btnModEnableAll_Click;
            // 
            // panel8
            // 
            panel8.Dock = System.Windows.Forms.DockStyle.Top;
            panel8.Location = new System.Drawing.Point(0, 0);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(370, 3);
            panel8.TabIndex = 11;
            // 
            // gbModdirectory
            // 
            gbModdirectory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            gbModdirectory.Controls.Add(cbActive);
            gbModdirectory.Controls.Add(cmbDirectory);
            gbModdirectory.Controls.Add(btnSave);
            gbModdirectory.Controls.Add(btnBrowseModDirectory);
            gbModdirectory.Location = new System.Drawing.Point(12, 52);
            gbModdirectory.Name = "gbModdirectory";
            gbModdirectory.Size = new System.Drawing.Size(760, 78);
            gbModdirectory.TabIndex = 1;
            gbModdirectory.TabStop = false;
            gbModdirectory.Text = "gbModdirectory";
            // 
            // cbActive
            // 
            cbActive.Appearance = System.Windows.Forms.Appearance.Button;
            cbActive.AutoSize = true;
            cbActive.Checked = true;
            cbActive.CheckState = System.Windows.Forms.CheckState.Checked;
            cbActive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cbActive.Location = new System.Drawing.Point(8, 46);
            cbActive.Name = "cbActive";
            cbActive.Size = new System.Drawing.Size(59, 23);
            cbActive.TabIndex = 2;
            cbActive.Text = "cbActive";
            cbActive.UseVisualStyleBackColor = true;
            cbActive.CheckedChanged += cbActive_CheckedChanged;
            // 
            // btnSave
            // 
            btnSave.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnSave.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Location = new System.Drawing.Point(679, 46);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 3;
            btnSave.Text = "Speichern";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnBrowseModDirectory
            // 
            btnBrowseModDirectory.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnBrowseModDirectory.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnBrowseModDirectory.FlatAppearance.BorderSize = 0;
            btnBrowseModDirectory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnBrowseModDirectory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnBrowseModDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnBrowseModDirectory.Location = new System.Drawing.Point(715, 19);
            btnBrowseModDirectory.Name = "btnBrowseModDirectory";
            btnBrowseModDirectory.Size = new System.Drawing.Size(39, 21);
            btnBrowseModDirectory.TabIndex = 1;
            btnBrowseModDirectory.Text = "btnBrowseModDirectory";
            btnBrowseModDirectory.UseVisualStyleBackColor = false;
            btnBrowseModDirectory.Click += btnBrowseModDirectory_Click;
            // 
            // gbModlists
            // 
            gbModlists.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            gbModlists.Controls.Add(cbShowName);
            gbModlists.Controls.Add(lblModlistAdvice);
            gbModlists.Controls.Add(splitContainer1);
            gbModlists.Controls.Add(btnRefresh);
            gbModlists.Location = new System.Drawing.Point(12, 136);
            gbModlists.Name = "gbModlists";
            gbModlists.Size = new System.Drawing.Size(760, 394);
            gbModlists.TabIndex = 3;
            gbModlists.TabStop = false;
            gbModlists.Text = "gbModlists";
            // 
            // cbShowName
            // 
            cbShowName.Appearance = System.Windows.Forms.Appearance.Button;
            cbShowName.AutoSize = true;
            cbShowName.Checked = Settings.Default.cbShowName;
            cbShowName.CheckState = System.Windows.Forms.CheckState.Checked;
            cbShowName.DataBindings.Add(new Binding("Checked", Settings.Default, "cbShowName", true, DataSourceUpdateMode.OnPropertyChanged));
            cbShowName.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            cbShowName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cbShowName.Location = new System.Drawing.Point(109, 19);
            cbShowName.Name = "cbShowName";
            cbShowName.Size = new System.Drawing.Size(84, 23);
            cbShowName.TabIndex = 1;
            cbShowName.Text = "cbShowName";
            cbShowName.UseVisualStyleBackColor = true;
            cbShowName.CheckedChanged += cbShowName_CheckedChanged;
            // 
            // lblModlistAdvice
            // 
            lblModlistAdvice.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            lblModlistAdvice.AutoSize = true;
            lblModlistAdvice.Location = new System.Drawing.Point(378, 26);
            lblModlistAdvice.Name = "lblModlistAdvice";
            lblModlistAdvice.Size = new System.Drawing.Size(83, 13);
            lblModlistAdvice.TabIndex = 7;
            lblModlistAdvice.Text = "lblModlistAdvice";
            // 
            // btnRefresh
            // 
            btnRefresh.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            btnRefresh.FlatAppearance.BorderSize = 0;
            btnRefresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRefresh.Image = (System.Drawing.Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnRefresh.Location = new System.Drawing.Point(8, 19);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(95, 23);
            btnRefresh.TabIndex = 0;
            btnRefresh.Text = "btnRefresh";
            btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnRefresh.UseVisualStyleBackColor = false;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // menu
            // 
            menu.BackColor = System.Drawing.Color.White;
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuAbout, menuHelp, menuExport });
            menu.Location = new System.Drawing.Point(0, 0);
            menu.Name = "menu";
            menu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            menu.Size = new System.Drawing.Size(784, 45);
            menu.TabIndex = 5;
            menu.Text = "mainMenu";
            // 
            // menuAbout
            // 
            menuAbout.Image = Properties.Resources.helpbrowser;
            menuAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuAbout.Name = "menuAbout";
            menuAbout.Size = new System.Drawing.Size(58, 41);
            menuAbout.Text = "ABOUT";
            menuAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            menuAbout.ToolTipText = "About this software";
            menuAbout.Click += menuAbout_Click;
            // 
            // menuHelp
            // 
            menuHelp.Image = (System.Drawing.Image)resources.GetObject("menuHelp.Image");
            menuHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuHelp.Name = "menuHelp";
            menuHelp.Size = new System.Drawing.Size(48, 41);
            menuHelp.Text = "LOGS";
            menuHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            menuHelp.ToolTipText = "View logs";
            menuHelp.Click += menuHelp_Click;
            // 
            // menuExport
            // 
            menuExport.Image = (System.Drawing.Image)resources.GetObject("menuExport.Image");
            menuExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuExport.Name = "menuExport";
            menuExport.Size = new System.Drawing.Size(52, 41);
            menuExport.Text = "HTML";
            menuExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            menuExport.ToolTipText = "Export To HTML";
            menuExport.Click += menuExport_Click;
            // 
            // statusStrip
            // 
            statusStrip.Location = new System.Drawing.Point(0, 540);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(784, 22);
            statusStrip.TabIndex = 6;
            statusStrip.Text = "statusStrip1";
            // 
            // lblCurrentMode
            // 
            lblCurrentMode.Name = "lblCurrentMode";
            lblCurrentMode.Size = new System.Drawing.Size(91, 17);
            lblCurrentMode.Text = "lblCurrentMode";
            // 
            // lblEnabledMods
            // 
            lblEnabledMods.Name = "lblEnabledMods";
            lblEnabledMods.Size = new System.Drawing.Size(92, 17);
            lblEnabledMods.Text = "lblEnabledMods";
            // 
            // lblDisabledMods
            // 
            lblDisabledMods.Name = "lblDisabledMods";
            lblDisabledMods.Size = new System.Drawing.Size(95, 17);
            lblDisabledMods.Text = "lblDisabledMods";
            // 
            // lblModsTotal
            // 
            lblModsTotal.Name = "lblModsTotal";
            lblModsTotal.Size = new System.Drawing.Size(77, 17);
            lblModsTotal.Text = "lblModsTotal";
            // 
            // pbHeader
            // 
            pbHeader.Image = Properties.Resources.headerorange;
            pbHeader.Location = new System.Drawing.Point(0, 3);
            pbHeader.Name = "pbHeader";
            pbHeader.Size = new System.Drawing.Size(326, 37);
            pbHeader.TabIndex = 7;
            pbHeader.TabStop = false;
            // 
            // lbModsActive
            // 
            lbModsActive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lbModsActive.Dock = System.Windows.Forms.DockStyle.Fill;
            lbModsActive.FormattingEnabled = true;
            lbModsActive.HighlightBackground = Color.Empty;
            lbModsActive.HighlightForeground = Color.Empty;
            lbModsActive.Location = new System.Drawing.Point(0, 28);
            lbModsActive.Name = "lbModsActive";
            lbModsActive.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbModsActive.Size = new System.Drawing.Size(369, 306);
            lbModsActive.Sorted = true;
            lbModsActive.TabIndex = 2;
            lbModsActive.MouseDoubleClick += lbModsActive_MouseDoubleClick;
            // 
            // lbModsNotActive
            // 
            lbModsNotActive.BackColor = System.Drawing.Color.White;
            lbModsNotActive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lbModsNotActive.Dock = System.Windows.Forms.DockStyle.Fill;
            lbModsNotActive.FormattingEnabled = true;
            lbModsNotActive.HighlightBackground = Color.Empty;
            lbModsNotActive.HighlightForeground = Color.Empty;
            lbModsNotActive.Location = new System.Drawing.Point(0, 28);
            lbModsNotActive.Name = "lbModsNotActive";
            lbModsNotActive.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbModsNotActive.Size = new System.Drawing.Size(370, 306);
            lbModsNotActive.Sorted = true;
            lbModsNotActive.TabIndex = 0;
            lbModsNotActive.MouseDoubleClick += lbModsNotActive_MouseDoubleClick;
            // 
            // cmbDirectory
            // 
            cmbDirectory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            cmbDirectory.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            cmbDirectory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            cmbDirectory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmbDirectory.FormattingEnabled = true;
            cmbDirectory.HighlightForeground = Color.Gray;
            cmbDirectory.Location = new System.Drawing.Point(8, 19);
            cmbDirectory.Name = "cmbDirectory";
            cmbDirectory.Size = new System.Drawing.Size(701, 21);
            cmbDirectory.TabIndex = 0;
            // 
            // ViewMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(784, 562);
            Controls.Add(pbHeader);
            Controls.Add(statusStrip);
            Controls.Add(gbModlists);
            Controls.Add(gbModdirectory);
            Controls.Add(menu);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = menu;
            MaximizeBox = false;
            Name = "ViewMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FormClosing += FormMain_FormClosing;
            Load += FormMain_Load;
            Shown += FormMain_Shown;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            gbModdirectory.ResumeLayout(false);
            gbModdirectory.PerformLayout();
            gbModlists.ResumeLayout(false);
            gbModlists.PerformLayout();
            menu.ResumeLayout(false);
            menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbHeader)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Container for designer-created components; Dispose frees it when present.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbModdirectory;
        /// <summary>
        /// Holds the known mod directory strings; the selected entry is what Save and Refresh act
        /// on.
        /// </summary>
        private AdvancedComboBox cmbDirectory;
        private System.Windows.Forms.Button btnBrowseModDirectory;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.GroupBox gbModlists;
        private System.Windows.Forms.Button btnModEnable;
        private System.Windows.Forms.Button btnModDisable;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// Each mod list holds ModListEntry objects, or a single localized placeholder string when
        /// LoadMods found no mods of that kind.
        /// </summary>
        private AdvancedListBox lbModsNotActive;
        private AdvancedListBox lbModsActive;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblModlistAdvice;
        private System.Windows.Forms.CheckBox cbShowName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnModDisableAll;
        private System.Windows.Forms.Button btnModEnableAll;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblCurrentMode;
        private System.Windows.Forms.ToolStripStatusLabel lblEnabledMods;
        private System.Windows.Forms.ToolStripStatusLabel lblDisabledMods;
        private System.Windows.Forms.ToolStripStatusLabel lblModsTotal;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.PictureBox pbHeader;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;

        #endregion Windows Forms Designer generated code

        #region EventHandler

        /// <summary>
        /// Runs after FormMain_Load, so the recent paths are already in the combo box; the settings
        /// directory is then added or, if already present, just selected.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            //try load settings from call parameter
            if (string.IsNullOrEmpty(gameSettingsPath))
            {
                log.Fatal("gameSettings.xml not found and user did not specify a path. Terminating...");
                Utillities.ShowErrorMessage(LanguageHandler.GetMessage("GameSettingsNotFound"), "Error");
                Application.Exit();
                return;
            }

            LoadGameSettings(gameSettingsPath);
            // The directory only enters the combo box if it exists on disk; the active flag must
            // parse as a boolean ("True" or "false", for example) or Convert.ToBoolean throws.
            AddNewItemToDirectoryBox(doc.SelectSingleNode(MODSDIRECTORYOVERRIDEXPATH).Attributes["directory"].Value);
            cbActive.Checked = Convert.ToBoolean(doc.SelectSingleNode(MODSDIRECTORYOVERRIDEXPATH).Attributes["active"].Value);
            // With the override active the configured directory is listed; otherwise basePath\mods
            // is.
            LoadMods(cbActive.Checked ? doc.SelectSingleNode(MODSDIRECTORYOVERRIDEXPATH).Attributes["directory"].Value : GetDefaultModpath());
        }

        /// <summary>
        /// Each stored path passes through AddNewItemToDirectoryBox, so paths that no longer exist
        /// are dropped and the last valid one ends up selected.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            //read recentpaths
            var items = Utillities.Deserialize(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "recentPaths.bin"));
            foreach (var item in items)
            {
                AddNewItemToDirectoryBox(item);
            }

            folderBrowserStartupDir = Settings.Default.FolderBrowserStartupDir;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            var items = new List<string>();
            // Keeps only the newest entries: with 13 items startIndex is 3 and items 3 to 12 are
            // saved; with 4 items it becomes -6 and is clamped to 0.
            int startIndex = cmbDirectory.Items.Count - MAX_ITEMS;
            if (startIndex < 0)
            {
                startIndex = 0;
            }

            for (int i = startIndex; i < cmbDirectory.Items.Count; i++)
            {
                items.Add(cmbDirectory.Items[i].ToString());
            }

            // Settings.Default.Save also persists cbShowName, which is data-bound to the same
            // settings object.
            Settings.Default.FolderBrowserStartupDir = folderBrowserStartupDir;
            Settings.Default.Save();
            Utillities.Serialize(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "recentPaths.bin"), items);
        }

        /// <summary>
        /// With nothing selected there is no directory to save, so the click is ignored.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbDirectory.SelectedIndex < 0)
            {
                return;
            }

            // The selected directory is written even when the override is switched off, so the
            // stored path is kept for later use.
            SaveGameSettings(doc, cmbDirectory.Items[cmbDirectory.SelectedIndex].ToString(), cbActive.Checked);
            //reload mods
            if (cbActive.Checked)
            {
                LoadMods(cmbDirectory.Items[cmbDirectory.SelectedIndex].ToString());
            }
            else
            {
                LoadMods(GetDefaultModpath());
            }
        }

        /// <summary>
        /// The dialog opens at folderBrowserStartupDir and the chosen folder is added to and
        /// selected in the combo box, but mods are not reloaded until Save or Refresh.
        /// </summary>
        private void btnBrowseModDirectory_Click(object sender, EventArgs e)
        {
            // On cancel pathMods is null. AddNewItemToDirectoryBox ignores it, and the folder
            // browser's start directory is kept.
            var pathMods = ShowOpenFolderDialog();
            if (pathMods != null)
            {
                folderBrowserStartupDir = pathMods;
            }
            AddNewItemToDirectoryBox(pathMods);
        }

        /// <summary>
        /// Only reloads when the override is active; with it off the click does nothing, since the
        /// listed folder is then the default one.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (cmbDirectory.SelectedIndex < 0)
            {
                return;
            }

            if (cbActive.Checked)
            {
                LoadMods(cmbDirectory.Items[cmbDirectory.SelectedIndex].ToString());
            }
        }

        /// <summary>
        /// Placeholder strings fail the "as" cast and are skipped. Afterwards both lists are
        /// rebuilt from the folder they were listed from.
        /// </summary>
        private void btnEnable_Click(object sender, EventArgs e)
        {
            foreach (var item in lbModsNotActive.SelectedItems)
            {
                var modListEntry = item as ModListEntry;
                if (modListEntry != null)
                {
                    modListEntry.Enable();
                }
            }

            LoadMods(modsPath);
        }

        /// <summary>
        /// Same pattern as btnEnable_Click in the other direction: only selected ModListEntry items
        /// are disabled, then both lists are rebuilt from modsPath.
        /// </summary>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            foreach (var item in lbModsActive.SelectedItems)
            {
                var modListEntry = item as ModListEntry;
                if (modListEntry != null)
                {
                    modListEntry.Disable();
                }
            }

            LoadMods(modsPath);
        }

        /// <summary>
        /// Works on every item in the active list rather than the selection; the placeholder string
        /// is skipped by the cast.
        /// </summary>
        private void btnModDisableAll_Click(object sender, EventArgs e)
        {
            foreach (var item in lbModsActive.Items)
            {
                var modListEntry = item as ModListEntry;
                if (modListEntry != null)
                {
                    modListEntry.Disable();
                }
            }

            LoadMods(modsPath);
        }

        /// <summary>
        /// Enables every entry in the disabled list, then reloads modsPath so the moved entries
        /// show up in the active list.
        /// </summary>
        private void btnModEnableAll_Click(object sender, EventArgs e)
        {
            foreach (var item in lbModsNotActive.Items)
            {
                var modListEntry = item as ModListEntry;
                if (modListEntry != null)
                {
                    modListEntry.Enable();
                }
            }

            LoadMods(modsPath);
        }

        /// <summary>
        /// Only changes which controls are usable and the button's colour; the new flag reaches the
        /// settings file and the listed folder only after Save.
        /// </summary>
        private void cbActive_CheckedChanged(object sender, EventArgs e)
        {
            cmbDirectory.Enabled = cbActive.Checked;
            btnBrowseModDirectory.Enabled = cbActive.Checked;

            if (cbActive.Checked)
            {
                cbActive.ForeColor = Color.Black;
            }
            else
            {
                cbActive.ForeColor = StyleHelper.colorLightGray;
            }
        }

        private void lbModsActive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowModDetail(lbModsActive);
        }

        /// <summary>
        /// Opens the details of the list's selected mod, browsing through the list's mods.
        /// </summary>
        private void ShowModDetail(ListBox list)
        {
            // The flag is set before any dialog opens and cleared on every exit path, including
            // the early return when nothing suitable is selected.
            if (loading)
            {
                return;
            }

            loading = true;
            // A selected placeholder string fails the cast and returns here, so the Cast below
            // only runs when the list holds mods, and such lists contain only ModListEntry items.
            var item = list.SelectedItem as ModListEntry;
            if (item == null)
            {
                loading = false;
                return;
            }

            Cursor = Cursors.WaitCursor;

            try
            {
                // The dialog receives the selected index and a copy of the list's entries so it
                // can step through neighbouring mods.
                using (var dialog = new ViewModDetail(list.SelectedIndex, list.Items.Cast<ModListEntry>().ToList()))
                {
                    Cursor = Cursors.Default;
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                log.ErrorException("Error while doubleclick on list item", ex);
                Utillities.ShowErrorMessage(ex.Message, "Error");
            }

            loading = false;
        }

        private void lbModsNotActive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowModDetail(lbModsNotActive);
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            using (var about = new ViewAbout())
            {
                about.ShowDialog();
            }
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
            using (var help = new ViewHelp())
            {
                help.ShowDialog();
            }
        }

        /// <summary>
        /// Writes an HTML report of the active mods to a file the user picks and then opens that
        /// file with its associated program.
        /// </summary>
        private void menuExport_Click(object sender, EventArgs e)
        {
            var exportedMods = new List<string>(); //workaround knownissue: when zip in use throw exception -> different temp path
            var resultMods = new List<ModDetail>();
            var saveDialog = new SaveFileDialog();
            saveDialog.AddExtension = true;
            saveDialog.DefaultExt = ".html";
            saveDialog.Filter = "HTML Files (*.html)|*.html";
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            foreach (var item in lbModsActive.Items)
            {
                var modListEntry = item as ModListEntry;
                // The only non-entry item is the placeholder shown when there are no active mods,
                // so in that case the export ends here and no HTML is written.
                if (modListEntry == null)
                {
                    return;
                }

                try
                {
                    //Temp directory verwenden für exported mods
                    string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    // Each mod gets its own randomly named folder; all are recorded in
                    // exportedMods so they can be removed after the loop.
                    tempFile = Path.ChangeExtension(tempFile, ".ls13modcmd");
                    Directory.CreateDirectory(tempFile);
                    exportedMods.Add(tempFile);
                    // Only modDesc.xml is extracted, matched case-sensitively; when it is missing
                    // the error is logged and a ModDetail is still built for the folder.
                    if (!Utillities.Unzip(modListEntry.FilePath, null, tempFile, "modDesc.xml", caseSensitive: true))
                    {
                        log.Error("Zipfile does not contain any modDesc.xml");
                    }

                    // Only the UI culture's language code is passed, so "de-DE" gives "de".
                    var modDetail = new ModDetail(tempFile, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, modListEntry.FilePath);
                    //mod datei file path
                    modDetail.Name = Path.GetFileName(modListEntry.FilePath);
                    // Failures for a single mod are logged in the catch below and that mod is left
                    // out of the report, while the rest continue.
                    resultMods.Add(modDetail);
                }
                catch (Exception ex)
                {
                    log.ErrorException("Export", ex);
                }
            }

            // Temp folders are removed before the HTML is written, so everything needed from them
            // must already be held in the ModDetail objects.
            foreach (var item in exportedMods)
            {
                Directory.Delete(item, true);
            }

            ExportHandler.CreateHTML(resultMods, saveDialog.FileName);
            Process.Start(saveDialog.FileName);
        }

        #endregion EventHandler

        #region Methods

        /// <summary>
        /// Load gameSettings.xml
        /// </summary>
        private void LoadGameSettings(string path)
        {
            // A fresh document replaces any earlier one; a missing or malformed file makes Load
            // throw.
            doc = new XmlDocument();
            doc.Load(path);
        }

        /// <summary>
        /// Saves the changes to gameSettings.xml
        /// </summary>
        /// <param name="doc">xmldocument reference</param>
        /// <param name="path">path the main mod folder</param>
        /// <param name="active">the active flag of gameSettings.xml</param>
        /// <returns>true if successfull otherwise false</returns>
        private bool SaveGameSettings(XmlDocument doc, string path, bool active)
        {
            // Both attributes must already exist on the override element, as only their values are
            // replaced; any exception is logged, shown to the user and reported as false.
            try
            {
                //update xmldoc
                doc.SelectSingleNode(MODSDIRECTORYOVERRIDEXPATH).Attributes["directory"].Value = path;
                doc.SelectSingleNode(MODSDIRECTORYOVERRIDEXPATH).Attributes["active"].Value = active.ToString();

                //save xml doc
                doc.Save(gameSettingsPath);
                return true;
            }
            catch (Exception ex)
            {
                log.FatalException("Error while saving gameSettings.xml", ex);
                Utillities.ShowErrorMessage(ex.Message, "Error");
                return false;
            }
        }

        /// <summary>
        /// Null, empty and non-existing paths are ignored; a path already present, compared as an
        /// exact string, is selected instead of added twice; a new one is appended and selected.
        /// </summary>
        private void AddNewItemToDirectoryBox(string item)
        {
            if (string.IsNullOrEmpty(item) || !Directory.Exists(item))
            {
                return;
            }

            if (cmbDirectory.Items.Contains(item))
            {
                cmbDirectory.SelectedIndex = cmbDirectory.Items.IndexOf(item);
                return;
            }

            cmbDirectory.Items.Add(item);
            cmbDirectory.SelectedIndex = cmbDirectory.Items.Count - 1;
        }

        /// <summary>
        /// Starts in basePath and offers gameSettings.xml, savegames.xml or any XML file; returns
        /// the chosen path, or null when cancelled.
        /// </summary>
        private string ShowOpenFileDialog()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = false;
                dialog.InitialDirectory = basePath;
                dialog.Filter = "Game Settings LS13 (gameSettings.xml)|gameSettings.xml|Game Settings LS11 (savegames.xml)|savegames.xml|XML Datei(*.xml)|*.xml";
                dialog.CheckFileExists = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the chosen folder, or null when the dialog is cancelled;
        /// btnBrowseModDirectory_Click relies on that null.
        /// </summary>
        private string ShowOpenFolderDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = folderBrowserStartupDir;
                dialog.ShowNewFolderButton = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.SelectedPath;
                }

                return null;
            }
        }

        private void LoadMods(string path)
        {
            // modsPath is recorded before the existence check, so enable and disable reload the
            // same folder even when it is missing, which leaves both lists empty.
            modsPath = path;
            lbModsActive.Items.Clear();
            lbModsNotActive.Items.Clear();
            if (!Directory.Exists(path))
            {
                return;
            }

            // Only top-level files ending in .zip or .disabled are taken, in any letter case, so
            // Tractor.ZIP matches too, while subfolders are not searched.
            foreach (var modPath in Directory.GetFiles(path, "*.*", SearchOption.TopDirectoryOnly).Where(x => x.ToLowerInvariant().EndsWith(".zip") || x.ToLowerInvariant().EndsWith(".disabled")))
            {
                var currentEntry = new ModListEntry(modPath);
                if (cbShowName.Checked)
                {
                    // Reading titles unzips each archive, so listing with names shown costs one
                    // extraction per mod; a failed read leaves Name null.
                    currentEntry.Name = GetModTitle(modPath);
                }
                else
                {
                    currentEntry.Name = null;
                }

                if (currentEntry.Disabled)
                {
                    lbModsNotActive.Items.Add(currentEntry);
                }
                else
                {
                    lbModsActive.Items.Add(currentEntry);
                }
            }

            // Counts are taken before any placeholder string is added, so they count only real
            // mods.
            lblEnabledMods.Text = LanguageHandler.GetFormat("enabledModsCount").Args(lbModsActive.Items.Count);
            lblDisabledMods.Text = LanguageHandler.GetFormat("disabledModsCount").Args(lbModsNotActive.Items.Count);
            lblModsTotal.Text = LanguageHandler.GetFormat("modCount").Args(lbModsActive.Items.Count + lbModsNotActive.Items.Count);

            if (lbModsActive.Items.Count == 0)
            {
                lbModsActive.Items.Add(LanguageHandler.GetMessage("NoActiveModsFound"));
                lblEnabledMods.Text = LanguageHandler.GetFormat("enabledModsCount").Args(0);
            }

            if (lbModsNotActive.Items.Count == 0)
            {
                lbModsNotActive.Items.Add(LanguageHandler.GetMessage("NoNotActiveModsFound"));
                lblDisabledMods.Text = LanguageHandler.GetFormat("disabledModsCount").Args(0);
            }

            // By this point a placeholder may have been added, so a list without mods is logged
            // with a count of 1.
            log.Info("Loaded mods finished: Enabled={0} Disabled={1}", lbModsActive.Items.Count, lbModsNotActive.Items.Count);
        }

        /// <summary>
        /// Returns the English title from modDesc/title/en in the archive, or null when the file or
        /// any of those elements is missing or the XML cannot be parsed.
        /// </summary>
        private string GetModTitle(string modPath)
        {
            string title = null;

            string tempFile = Path.ChangeExtension(Utillities.GetRandomTempFileName(), ".ls13modcommander");
            try
            {
                Directory.CreateDirectory(tempFile);
                if (Utillities.Unzip(modPath, null, tempFile, "modDesc.xml", caseSensitive: true))
                {
                    var xml = XDocument.Load(Path.Combine(tempFile, "modDesc.xml"));
                    // A missing element yields null and the next Element call throws
                    // NullReferenceException, which the general catch logs before null is
                    // returned.
                    title = xml.Element("modDesc").Element("title").Element("en").Value;
                }
                else
                {
                    log.Error("Zipfile does not contain any modDesc.xml");
                }
            }
            catch (XmlException ex)
            {
                log.WarnException("Error while getting mod title for {0}".Args(Path.GetFileName(modPath)), ex);
            }
            catch (Exception ex)
            {
                log.FatalException("Error while getting mod title for {0}".Args(Path.GetFileName(modPath)), ex);
            }
            finally
            {
                // The temp folder is removed on success and on failure alike.
                Directory.Delete(tempFile, true);
            }

            return title;
        }

        private string GetDefaultModpath()
        {
            // Example: with basePath C:\Game this gives C:\Game\mods.
            return Path.Combine(basePath, "mods");
        }

        /// <summary>
        /// Only recolours the button; the new setting takes effect the next time LoadMods runs,
        /// such as after Refresh, Save or an enable or disable.
        /// </summary>
        private void cbShowName_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowName.Checked)
            {
                cbShowName.ForeColor = Color.Black;
            }
            else
            {
                cbShowName.ForeColor = StyleHelper.colorLightGray;
            }
        }

        #endregion Methods

        #endregion Methods
    }
}
