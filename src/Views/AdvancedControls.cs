using System.Drawing;
using System.Windows.Forms;

namespace Ls13ModCommander.Views
{
    /// <summary>
    /// Owner-drawn combo box that draws the selected item in its highlight colour.
    /// </summary>
    public class AdvancedComboBox : ComboBox
    {
        public Color HighlightForeground { get; set; }

        public AdvancedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                AdvancedListBox.DrawHighlightedItem(e, GetItemText(Items[e.Index]), Color.Empty, HighlightForeground, BackColor, ForeColor);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Owner-drawn list box that draws the selected items in its highlight colours.
    /// </summary>
    public class AdvancedListBox : ListBox
    {
        public Color HighlightBackground { get; set; }

        public Color HighlightForeground { get; set; }

        public AdvancedListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                DrawHighlightedItem(e, GetItemText(Items[e.Index]), HighlightBackground, HighlightForeground, BackColor, ForeColor);
            }
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Draws one item; an empty highlight colour stands for the system's highlight colour.
        /// </summary>
        internal static void DrawHighlightedItem(DrawItemEventArgs e, string text, Color highlightBack, Color highlightFore, Color back, Color fore)
        {
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                back = highlightBack.IsEmpty ? SystemColors.Highlight : highlightBack;
                fore = highlightFore.IsEmpty ? SystemColors.HighlightText : highlightFore;
            }
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }
}
