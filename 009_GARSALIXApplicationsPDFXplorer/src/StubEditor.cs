/*
 * Draws a menu item that shows a colour swatch: a rectangle filled with the colour given to the
 * constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    class StubEditor : ToolStripMenuItem
    {
        private Color _blocker;
        internal StubEditor(Color _blocker)
        {
            this._blocker = _blocker;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }

            using (SolidBrush brush = new SolidBrush(this._blocker))
            {
                // The swatch is inset 3 pixels at the left and top and shrunk by 5 in each
                // direction, leaving 2 pixels at the right and bottom. A 20×20 clip at the origin
                // gives a 15×15 swatch from (3, 3).
                e.Graphics.FillRectangle(brush, e.ClipRectangle.Left + 3,
                    e.ClipRectangle.Top + 3, e.ClipRectangle.Width - 5,
                    e.ClipRectangle.Height - 5);
            }
        }
    }
}
