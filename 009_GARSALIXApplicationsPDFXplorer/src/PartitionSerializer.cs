/*
 * Draws a menu item that shows an image, with a right-pointing arrow when it has sub-items. If
 * _captionExt is true, the image area takes the whole width; otherwise it takes three fifths and
 * the arrow gets the rest.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    class PartitionSerializer: ToolStripMenuItem
    {
        private Boolean _captionExt;
        internal PartitionSerializer()
        {
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.ImageScaling = ToolStripItemImageScaling.None;
        }
        internal PartitionSerializer(Boolean _captionExt):this()
        {
            this._captionExt = _captionExt;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint is skipped and the item is cleared first, so only what this method
            // draws appears.
            e.Graphics.Clear(this.BackColor);

            if (this.Selected)
            {
                // Width and height are reduced by 1 so the outline drawn by DrawRectangle stays
                // inside the clip.
                Rectangle bounds = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top,
                    e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);

                // Applying LightLight twice gives a very pale fill, bordered by the menu highlight
                // pen.
                Color highlight = ControlPaint.LightLight(ControlPaint.LightLight(SystemColors.MenuHighlight));
                using (SolidBrush brush = new SolidBrush(highlight))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
                e.Graphics.DrawRectangle(SystemPens.MenuHighlight, bounds);
            }

            // Example: width 100 with _captionExt false gives imageWidth 60 and arrowWidth 40.
            // When it is true, arrowWidth is 0.
            int imageWidth = this._captionExt ? e.ClipRectangle.Width : 3 * e.ClipRectangle.Width / 5;
            int arrowWidth = e.ClipRectangle.Width - imageWidth;

            if (this.HasDropDownItems)
            {
                Rectangle arrowBounds = new Rectangle(e.ClipRectangle.X + imageWidth, e.ClipRectangle.Top,
                    arrowWidth, e.ClipRectangle.Height);

                this.Owner.Renderer.DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, this, arrowBounds,
                    System.Drawing.SystemColors.MenuText, ArrowDirection.Right));
            }

            // Image must not be null, because its size is read here. It is centred vertically in
            // the clip height.
            int top = (e.ClipRectangle.Height - this.Image.Height) / 2;
            // The image is centred between 0 and the middle of the arrow area. With imageWidth 60,
            // arrowWidth 40 and a 16-pixel image, left is (60 + 20 - 16) / 2 = 32.
            int left = (imageWidth + arrowWidth / 2 - this.Image.Width) / 2;

            e.Graphics.DrawImage(this.Image, left, top);
        }
    }
}
