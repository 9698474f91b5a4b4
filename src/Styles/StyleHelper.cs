using System.Drawing;
using System.Windows.Forms;

namespace Ls13ModCommander.Styles
{
    public static class StyleHelper
    {
        public static readonly Color colorLightGray = Color.LightGray;

        public static readonly Color colorBlack = Color.Black;

        public static readonly Font globalFont = new Font("Microsoft Sans Serif", 8.25F);

        /// <summary>
        /// Gives the form the global font, which its controls inherit.
        /// </summary>
        public static void Apply(Form f)
        {
            f.Font = globalFont;
        }
    }
}
