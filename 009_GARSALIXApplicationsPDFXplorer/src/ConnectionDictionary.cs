/*
 * Draws a menu item as text only: the LanguagePack.Control480 format string filled in with the
 * stored integer, drawn in a fixed blue menu font, left-aligned and vertically centred.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    class ConnectionDictionary : ToolStripMenuItem
    {
        private int _iExt;

        internal ConnectionDictionary(int _iExt)
        {
            this._iExt = _iExt;
            this.DisplayStyle = ToolStripItemDisplayStyle.Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Clearing after the base paint removes the selection highlight.
            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }

            Rectangle bounds = e.ClipRectangle;
            // The text is indented 4 pixels from the clip's left edge.
            bounds.X += 4;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(7, 132, 193)))
            {
                StringFormat format = new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center
                };
                e.Graphics.DrawString(string.Format(LanguagePack.Control480, _iExt), SystemFonts.MenuFont,
                    brush, bounds, format);
            }
        }
    }
}
