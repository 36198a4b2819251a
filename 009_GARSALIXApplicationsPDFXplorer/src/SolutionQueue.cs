/*
 * Draws a menu item showing the fixed text LanguagePack.Control485 in blue menu font, left-aligned
 * and vertically centred in the clip rectangle, with no left indent.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    class SolutionQueue : ToolStripMenuItem
    {
        internal SolutionQueue()
        {

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // When selected, the base highlight is wiped with the back colour before the text is
            // drawn.
            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }

            // The finally block disposes of the brush even if drawing the text throws.
            SolidBrush brush = new SolidBrush(Color.FromArgb(7, 132, 193));
            try
            {
                StringFormat format = new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center
                };
                e.Graphics.DrawString(LanguagePack.Control485, SystemFonts.MenuFont,
                    brush, e.ClipRectangle, format);
            }
            finally
            {
                if (brush != null)
                {
                    ((IDisposable)brush).Dispose();
                }
            }
        }
    }
}
