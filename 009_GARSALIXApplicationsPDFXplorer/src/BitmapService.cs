/*
 * Draws a menu item as text only: the LanguagePack.Control481 format string filled in with the
 * stored integer, drawn in a fixed blue menu font, left-aligned and vertically centred.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    class BitmapService : ToolStripMenuItem
    {
        private int _iExt;
        internal BitmapService(int _iExt)
        {
            this._iExt = _iExt;
            this.DisplayStyle = ToolStripItemDisplayStyle.Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // When the item is selected, the base highlight is wiped with the back colour, so
            // selected and unselected items look alike.
            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }

            Rectangle bounds = e.ClipRectangle;
            // The text starts 4 pixels right of the clip rectangle's left edge.
            bounds.X += 4;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(7, 132, 193)))
            {
                StringFormat format = new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center
                };
                e.Graphics.DrawString(string.Format(LanguagePack.Control481, _iExt), SystemFonts.MenuFont,
                    brush, bounds, format);
            }
        }
    }
}
