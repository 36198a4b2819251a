/*
 * Draws lines, filled rectangles and aligned text onto the PDFCanvas held in CloneToolbox, which
 * must be set before any drawing call. The CheckPlugin overload without a horizontal alignment
 * forwards to the full one with Center.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Define a type to draw graphics.
    /// </summary>
    internal class VectorType
    {
        private PDFCanvas _canvas;

        internal VectorType()
        {
        }

        internal PDFCanvas CloneToolbox 
        { 
            get { return _canvas; } 
            set { _canvas = value; } 
        }
        
        /// <summary>
        /// Draws a line from the first coordinate pair to the second with a pen 0.3 wide.
        /// </summary>
        internal void BatchBuildPath(double userDataAvailable, double uriDisposed, double currentNode, double dataHandle, PDFColor categoryEnabled)
        {
            PDFPen pen = new PDFPen(categoryEnabled, 0.3f);
            _canvas.DrawLine(pen, userDataAvailable, uriDisposed,  currentNode, dataHandle);
        }
        /// <summary>
        /// Draws a filled rectangle with no outline. A zero width draws nothing, but a zero height
        /// is still drawn.
        /// </summary>
        internal void DeployMenu(double userDataAvailable, double uriDisposed, double currentNode, double dataHandle, PDFColor categoryEnabled)
        {
            if (currentNode == 0)
            {
                return;
            }
            PDFBrush b = new PDFBrush(categoryEnabled);
            _canvas.DrawRectangle(null, b, userDataAvailable, uriDisposed, currentNode, dataHandle, 0);
        }

        internal void CheckPlugin(
                         string userDataAvailable, PDFFont uriDisposed,
                         double currentNode, double dataHandle, double categoryEnabled, double handlerSet, double syncObjectDisposed, PDFStringVerticalAlign lastTimer,
                         PDFColor handlerPosition, PDFColor optionsCount)
        {
            CheckPlugin(
                userDataAvailable, uriDisposed,
                currentNode, dataHandle, categoryEnabled, handlerSet, syncObjectDisposed, PDFStringHorizontalAlign.Center, lastTimer, handlerPosition, optionsCount);
        }
        /// <summary>
        /// Draws text in a box at currentNode, dataHandle with width categoryEnabled and height
        /// handlerSet. syncObjectDisposed is the width of a background strip one font size tall,
        /// always centered on the box whatever the horizontal alignment. Example: x 10, width 100,
        /// strip 40 gives a strip from 40 to 80.
        /// </summary>
        internal void CheckPlugin(
                         string userDataAvailable, PDFFont uriDisposed,
                         double currentNode, double dataHandle, double categoryEnabled, double handlerSet, double syncObjectDisposed,
                         PDFStringHorizontalAlign lastTimer, PDFStringVerticalAlign handlerPosition,
                         PDFColor optionsCount, PDFColor categoryInstance)
        {
            PDFBrush bFore = new PDFBrush(optionsCount);
            PDFBrush bBack = null;
            // Without a background color the strip's brush stays null.
            if (categoryInstance != null)
            {
                bBack = new PDFBrush(categoryInstance);
            }
            double signHeight = uriDisposed.Size;
            PDFStringAppearanceOptions ao = new PDFStringAppearanceOptions(uriDisposed, null, bFore);
            PDFStringLayoutOptions lo = new PDFStringLayoutOptions();
            lo.HorizontalAlign = lastTimer;
            lo.VerticalAlign = handlerPosition;
            // The text anchor X is the box center, its right edge or its left edge, following the
            // alignment.
            switch (lastTimer)
            {
                case PDFStringHorizontalAlign.Center:
                    lo.X = currentNode + categoryEnabled / 2;
                    break;
                case PDFStringHorizontalAlign.Right:
                    lo.X = currentNode + categoryEnabled;
                    break;
                default:
                    lo.X = currentNode;
                    break;
            }

            // The enum's default value puts the strip and text at the top of the box. Bottom puts
            // the strip on the bottom edge and lifts the text by a tenth of the font size. Middle
            // centers the text vertically and draws no strip.
            if (handlerPosition == default(PDFStringVerticalAlign))
            {
                _canvas.DrawRectangle(
                    null, bBack,
                   currentNode + categoryEnabled / 2 - syncObjectDisposed / 2,
                   dataHandle,
                   syncObjectDisposed,
                   signHeight, 0);
                lo.Y = dataHandle;
            }
            if (handlerPosition == PDFStringVerticalAlign.Bottom)
            {
                _canvas.DrawRectangle(
                    null, bBack,
                   currentNode + categoryEnabled / 2 - syncObjectDisposed / 2,
                   dataHandle + handlerSet - signHeight,
                   syncObjectDisposed,
                   signHeight, 0);
                lo.Y = dataHandle + handlerSet - signHeight * 0.1;
            }
            if (handlerPosition == PDFStringVerticalAlign.Middle)
            {
                lo.Y = dataHandle + handlerSet / 2;
            }
            _canvas.DrawString(userDataAvailable, ao, lo);
        }
    }
}
