/*
 * Builds the help dialog, which shows the current file of NLog's "logfile" target read-only. If
 * there is no NLog configuration, no such target, or no file at the rendered path, the box keeps
 * its empty text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ls13ModCommander.Language;
using Ls13ModCommander.Styles;
using NLog;
using NLog.Targets;

namespace Ls13ModCommander.Views
{
    /// <summary>
    /// Shows the log file that NLog.config names.
    /// </summary>
    public partial class ViewHelp : Form
    {
        public ViewHelp()
        {
            InitializeComponent();
            LanguageHandler.Apply(this);
            StyleHelper.Apply(this);
            this.Text = Utillities.GetTitleText();

            var target = LogManager.Configuration == null ? null : LogManager.Configuration.FindTargetByName<FileTarget>("logfile");
            if (target != null)
            {
                // The file name is an NLog layout, so it is rendered for the current time; a name
                // holding a date gives today's file.
                string path = target.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now });
                if (File.Exists(path))
                {
                    // NLog may hold the file open, so it is shared for writing.
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new StreamReader(stream))
                    {
                        this.txtLog.Text = reader.ReadToEnd();
                    }
                }
            }
            // Places the caret after the last character with nothing selected; on empty text that
            // is position zero.
            this.txtLog.Select(this.txtLog.TextLength, 0);
        }
    }
}
