/*
 * Draws a menu item that previews a dash style: a 2-pixel blue line in the stored DashStyle, drawn
 * across the item with a 3-pixel margin on each side.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ComponentHelper : ToolStripMenuItem
    {
        private DashStyle _dashStyleExt;
        internal ComponentHelper(DashStyle _dashStyleExt)
        {
            this._dashStyleExt = _dashStyleExt;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }
            // The finally block disposes of the pen even if setting the style or drawing throws.
            Pen pen = new Pen(Color.FromArgb(12, 158, 210), 2);
            try
            {
                pen.DashStyle = _dashStyleExt;
                // The line's y coordinate is half the clip height, measured from the graphics
                // origin rather than from ClipRectangle.Top.
                e.Graphics.DrawLine(pen, e.ClipRectangle.Left + 3,
                    e.ClipRectangle.Height / 2, e.ClipRectangle.Right - 3,
                    e.ClipRectangle.Height / 2);
            }
            finally
            {
                if (pen != null)
                {
                    ((IDisposable)pen).Dispose();
                }
            }
        }
    }
}
