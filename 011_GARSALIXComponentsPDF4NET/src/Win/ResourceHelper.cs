/*
 * Thin drawing helper that passes lines, filled boxes and aligned text to the PDFCanvas held in
 * Canvas, which must be set before any draw call. Text placement turns a cell given by x, y, width
 * and rowHeight into an anchor point for the canvas. For top or bottom alignment it first paints a
 * background box behind the text.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ResourceHelper
    {
        private PDFCanvas mCanvas;
        internal ResourceHelper()
        {
        }
        internal PDFCanvas Canvas
        {
            get
            {
                return mCanvas;
            }
            set
            {
                mCanvas = value;
            }
        }
        internal void DrawHairLine(double x1, double y1, double x2, double y2, PDFColor color)
        {
            // A fixed pen width of 0.3 gives the thin line.
            PDFPen pen = new PDFPen(color, 0.3f);
            mCanvas.DrawLine(pen, x1, y1, x2, y2);
        }
        internal void DrawFilledBox(double x, double y, double width, double height, PDFColor color)
        {
            // A zero-width box is skipped; any other box is filled with no outline, because the
            // pen is null.
            if (width == 0)
            {
                return;
            }
            PDFBrush brush = new PDFBrush(color);
            mCanvas.DrawRectangle(null, brush, x, y, width, height, 0);
        }
        internal void DrawString(string s, PDFFont font, double x, double y, double width, double rowHeight, double textHeight, PDFStringVerticalAlign verticalAlign, PDFColor color, PDFColor backcolor)
        {
            // This overload centers the text horizontally and passes everything else through
            // unchanged.
            DrawString(s, font, x, y, width, rowHeight, textHeight, PDFStringHorizontalAlign.Center, verticalAlign, color, backcolor);
        }
        internal void DrawString(string s, PDFFont font, double x, double y, double width, double rowHeight, double textHeight, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign, PDFColor color, PDFColor backcolor)
        {
            PDFBrush brush = new PDFBrush(color);
            PDFBrush backBrush = null;
            if (backcolor != null)
            {
                backBrush = new PDFBrush(backcolor);
            }
            double textSize = font.Size;
            PDFStringAppearanceOptions stringAppearanceOptions = new PDFStringAppearanceOptions(font, null, brush);
            PDFStringLayoutOptions stringLayoutOptions = new PDFStringLayoutOptions();
            stringLayoutOptions.HorizontalAlign = horizontalAlign;
            stringLayoutOptions.VerticalAlign = verticalAlign;
            // The anchor X follows the alignment: for a cell at x 10 with width 40, Center uses
            // 30, Right uses 50 and Left uses 10.
            switch (horizontalAlign)
            {
                case PDFStringHorizontalAlign.Center:
                    stringLayoutOptions.X = x + width / 2;
                    break;
                case PDFStringHorizontalAlign.Right:
                    stringLayoutOptions.X = x + width;
                    break;
                case PDFStringHorizontalAlign.Left:
                default:
                    stringLayoutOptions.X = x;
                    break;
            }
            stringLayoutOptions.Y = y + rowHeight / 2;
            if (verticalAlign == PDFStringVerticalAlign.Top)
            {
                // The background box is textHeight wide and one font size tall, and it is centered
                // on the cell's middle whatever the horizontal alignment.
                mCanvas.DrawRectangle(null, backBrush, x + width / 2 - textHeight / 2, y, textHeight, textSize, 0);
                stringLayoutOptions.Y = y;

            }
            if (verticalAlign == PDFStringVerticalAlign.Bottom)
            {
                // Example: y 100, rowHeight 20 and font size 10 put the box from 110 to 120 and
                // the text anchor at 119.
                mCanvas.DrawRectangle(null, backBrush, x + width / 2 - textHeight / 2, y + rowHeight - textSize, textHeight, textSize, 0);
                stringLayoutOptions.Y = y + rowHeight - textSize * 0.1;
            }
            // Other vertical alignments draw no background and keep Y at the middle of the row.
            mCanvas.DrawString(s, stringAppearanceOptions, stringLayoutOptions);
        }
    }
}
