/*
 * Builds the about dialog, then translates and styles it and puts the title text into both its
 * caption and its heading label.
 */
using System.Windows.Forms;
using Ls13ModCommander.Language;
using Ls13ModCommander.Styles;

namespace Ls13ModCommander.Views
{
    public partial class ViewAbout : Form
    {
        public ViewAbout()
        {
            InitializeComponent();
            LanguageHandler.Apply(this);
            StyleHelper.Apply(this);
            // These run after LanguageHandler.Apply, so they replace any captions that call set.
            this.Text = Utillities.GetTitleText();
            this.lblAboutTitle.Text = Utillities.GetTitleText();
        }
    }
}
