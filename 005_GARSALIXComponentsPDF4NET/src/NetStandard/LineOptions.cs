/*
 * Small drawing helper that issues filled rectangles, thin lines and aligned text on a PDFCanvas.
 * The canvas is supplied through CloneServer and must be set before any drawing call.
 * DrawRectangle and both DrawString overloads only forward to ResolvePartition and OpenIcon, and
 * the vertical-only OpenIcon overload forwards to the full one with centred horizontal alignment.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Provides helpers for drawing lines, rectangles and text on a canvas.
    /// </summary>
    internal class LineOptions
    {
        /// <summary>
        /// Drawing target for every method; it is never created here.
        /// </summary>
        private Graphics.PDFCanvas canvas;

        /// <summary>
        /// Creates a new instance of LineOptions class.
        /// </summary>
        internal LineOptions()
        {
        }

        internal Graphics.PDFCanvas CloneServer
        {
            get
            {
                return canvas;
            }
            set
            {
                canvas = value;
            }
        }

        // The same drawing calls under the names the EAN and postal barcodes use.
        internal void DrawRectangle(double x, double y, double width, double height, Graphics.PDFColor color) { ResolvePartition(x, y, width, height, color); }
        internal void DrawString(string text, Graphics.PDFFont font, double x, double y, double width, double height, double margin,
            Graphics.PDFStringVerticalAlign textBaseline, Graphics.PDFColor fontColor, Graphics.PDFColor bgColor)
        {
            OpenIcon(text, font, x, y, width, height, margin, textBaseline, fontColor, bgColor);
        }
        internal void DrawString(string text, Graphics.PDFFont font, double x, double y, double width, double height, double margin,
            Graphics.PDFStringHorizontalAlign textAlign, Graphics.PDFStringVerticalAlign textBaseline, Graphics.PDFColor fontColor, Graphics.PDFColor bgColor)
        {
            OpenIcon(text, font, x, y, width, height, margin, textAlign, textBaseline, fontColor, bgColor);
        }

        /// <summary>
        /// Draws with a 0.3-wide pen in the given colour.
        /// </summary>
        internal void AddAddin(double x1, double y1, double x2, double y2, Graphics.PDFColor color)
        {
            Graphics.PDFPen pen = new Graphics.PDFPen(color, 0.3F);
            canvas.DrawLine(pen, x1, y1, x2, y2);
        }

        /// <summary>
        /// A zero width returns without drawing; the null pen fills the rectangle without an
        /// outline.
        /// </summary>
        internal void ResolvePartition(double x, double y, double scale_x, double scale_y, Graphics.PDFColor color)
        {
            if(scale_x == 0)
                return;

            Graphics.PDFBrush brush = new Graphics.PDFBrush(color);
            canvas.DrawRectangle(null, brush, x, y, scale_x, scale_y, 0);
        }

        internal void OpenIcon(string text, Graphics.PDFFont font, double x, double y, double width, double height, double margin,
            Graphics.PDFStringVerticalAlign textAlign, Graphics.PDFColor fontColor, Graphics.PDFColor bgColor)
        {

            this.OpenIcon(text, font, x, y, width, height, margin, Graphics.PDFStringHorizontalAlign.Center, textAlign, fontColor, bgColor);
        }

        /// <summary>
        /// The text anchor depends on the alignment. With x=10 and width=40, Center anchors at 30,
        /// Right at 50, and Left or any other value at 10.
        /// </summary>
        internal void OpenIcon(string text, Graphics.PDFFont font, double x, double y, double width, double height, double margin,
            Graphics.PDFStringHorizontalAlign textAlign, Graphics.PDFStringVerticalAlign textBaseline, Graphics.PDFColor fontColor, Graphics.PDFColor bgColor)
        {
            Graphics.PDFBrush fontBrush = new Graphics.PDFBrush(fontColor);
            Graphics.PDFBrush bgBrush = null;
                
            if(bgColor != null)
                bgBrush = new Graphics.PDFBrush(bgColor);
        
            // The font size stands in for the line height when sizing the background strip.
            double lineHeight = font.Size;
            
            Graphics.PDFStringAppearanceOptions appearanceOptions = new Graphics.PDFStringAppearanceOptions(font, null, fontBrush);
            Graphics.PDFStringLayoutOptions layoutOptions = new Graphics.PDFStringLayoutOptions();

            layoutOptions.HorizontalAlign = textAlign;
            layoutOptions.VerticalAlign = textBaseline;
        
            switch(textAlign)
            {
                case Graphics.PDFStringHorizontalAlign.Center:
                    layoutOptions.X = x + width/2;
                    break;
            
                case Graphics.PDFStringHorizontalAlign.Right:
                    layoutOptions.X = x + width;
                    break;
            
                default:
                case Graphics.PDFStringHorizontalAlign.Left:
                    layoutOptions.X = x;
                    break;
            }
        
            // The background strip is margin wide, centred on the box's horizontal midpoint
            // whatever the text alignment, and one line height tall.
            if(textBaseline == Graphics.PDFStringVerticalAlign.Top)
            {
                canvas.DrawRectangle(null, bgBrush, x + width/2 - margin/2, y, margin, lineHeight, 0);
                layoutOptions.Y = y;
            }
       
            if(textBaseline == Graphics.PDFStringVerticalAlign.Bottom)
            {
                // With y=0, height=50 and font size 10, the strip spans 40..50 and text is placed
                // at Y=49, a tenth of the font size above the bottom edge.
                canvas.DrawRectangle(null, bgBrush, x + width/2 - margin/2, y + height - lineHeight, margin, lineHeight, 0);
                layoutOptions.Y = y + height - lineHeight*0.1;
            }

            if(textBaseline == Graphics.PDFStringVerticalAlign.Middle)
            {
                canvas.DrawRectangle(null, bgBrush, x + width/2 - margin/2, y + height/2 - lineHeight/2, margin, lineHeight, 0);
                layoutOptions.Y = y + height/2;
            }


            // Text is drawn after the strip, so it appears on top of the background.
            canvas.DrawString(text, appearanceOptions, layoutOptions);
        }
    }
}
