/*
 * Draws lines, filled rectangles and text with a background box on the PDFCanvas held in Canvas.
 * Canvas must be assigned before any draw method, because each one uses it directly.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ConfigHelper
    {
        PDFCanvas _PDFCanvas;

        internal ConfigHelper()
        {
        }

        //一个PDFCanvas对象
        internal PDFCanvas Canvas
        {
            get { return _PDFCanvas; }
            set { _PDFCanvas = value; }
        }

        internal void DrawLine(double x1, double y1, double x2, double y2, PDFColor color)
        {
            // Every line uses a fixed 0.3 pen width.
            PDFPen penLine = new PDFPen(color, 0.3f);

            _PDFCanvas.DrawLine(penLine, x1, y1, x2, y2);
        }

        internal void DrawRectangleFill(double x1, double y1, double x2, double y2, PDFColor color)
        {
            // An x2 of exactly zero skips drawing; y2 is not checked.
            if (x2 == (double)0)
            {
                return;
            }

            //画实心的矩形

            PDFBrush brushFill = new PDFBrush(color);

            _PDFCanvas.DrawRectangle(null, brushFill, x1, y1, x2, y2, (double)0);
        }

        internal void DrawString(string text, PDFFont font, double x, double y, double width, double height, double backWidth, PDFStringVerticalAlign yAlign, PDFColor fontColor, PDFColor backColor)
        {
            // Shorthand that centers the text horizontally.
            DrawString(text, font, x, y, width, height, backWidth, PDFStringHorizontalAlign.Center, yAlign, fontColor, backColor);
        }

        /// <summary>
        /// The background box is backWidth wide and one font size tall, and it is always centered
        /// on x + width / 2 whatever xAlign is; only the text anchor follows xAlign. A null
        /// backColor gives a null back brush. A vertical alignment matching none of the three
        /// checks draws no box and leaves Y unassigned.
        /// </summary>
        internal void DrawString(string text, PDFFont font, double x, double y, double width, double height, double backWidth, PDFStringHorizontalAlign xAlign, PDFStringVerticalAlign yAlign, PDFColor fontColor, PDFColor backColor)
        {
            PDFBrush brushFont = new PDFBrush(fontColor);
            PDFBrush brushBack = null;
            if (backColor != null)
            {
                brushBack = new PDFBrush(backColor);
            }

            //得到字体的尺寸
            double vSize = font.Size;

            PDFStringAppearanceOptions stringAppearance = new PDFStringAppearanceOptions(font, null, brushFont);
            PDFStringLayoutOptions stringLayoutOps = new PDFStringLayoutOptions();

            stringLayoutOps.HorizontalAlign = xAlign;
            stringLayoutOps.VerticalAlign = yAlign;

            switch (xAlign)
            {
                case PDFStringHorizontalAlign.Center:
                    stringLayoutOps.X = x + width / 2;
                    break;
                case PDFStringHorizontalAlign.Left:
                default:
                    stringLayoutOps.X = x;
                    break;
                case PDFStringHorizontalAlign.Right:
                    stringLayoutOps.X = x + width;
                    break;
            }

            if (yAlign == PDFStringVerticalAlign.Top)
            {
                _PDFCanvas.DrawRectangle(null, brushBack, x + width / 2 - backWidth / 2, y, backWidth, vSize, 0);
                stringLayoutOps.Y = y;
            }

            // With y = 10, height = 20 and font size 10, the box spans 20 to 30 and the text
            // anchor sits at 30 - 1 = 29, a tenth of the font size above the bottom edge.
            if (yAlign == PDFStringVerticalAlign.Bottom)
            {
                _PDFCanvas.DrawRectangle(null, brushBack, x + width / 2 - backWidth / 2, y + height - vSize, backWidth, vSize, 0);
                stringLayoutOps.Y = y + height - 0.1 * vSize;
            }

            if (yAlign == PDFStringVerticalAlign.Middle)
            {
                // The same numbers give a box from 15 to 25 with the anchor at 20.
                _PDFCanvas.DrawRectangle(null, brushBack, x + width / 2 - backWidth / 2, y + height / 2 - vSize / 2, backWidth, vSize, 0);
                stringLayoutOps.Y = y + height / 2;
            }

            _PDFCanvas.DrawString(text, stringAppearance, stringLayoutOps);
        }
    }
}
