/*
 * Converts one combined text alignment value into a separate horizontal and vertical string
 * alignment for the graphics layer. Each of the twelve named PDFTextAlign cases sets both outputs
 * as a pair. The row in the name gives the vertical part (Top, Middle, Bottom) and the column
 * gives the horizontal part (Left, Center, Right, Justified).
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds only the static mapping helper and keeps no instance state.
    /// </summary>
    internal class AddinCollection
    {
        /// <summary>
        /// Both results come back through out parameters, so a caller gets the pair in one call;
        /// for example, MiddleRight yields Right and Middle.
        /// </summary>
        internal static void IncreaseForm(PDFTextAlign align, out PDFStringHorizontalAlign horizontalAlign, out PDFStringVerticalAlign verticalAlign)
        {
            // Left and Top are assigned before the switch because out parameters must be set on
            // every path. A value that matches no case, such as an undefined integer cast to the
            // enum, falls through with these defaults.
            horizontalAlign = PDFStringHorizontalAlign.Left;
            verticalAlign = PDFStringVerticalAlign.Top;
            switch (align)
            {
                case PDFTextAlign.TopLeft:
                    horizontalAlign = PDFStringHorizontalAlign.Left;
                    verticalAlign = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.TopCenter:
                    horizontalAlign = PDFStringHorizontalAlign.Center;
                    verticalAlign = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.TopRight:
                    horizontalAlign = PDFStringHorizontalAlign.Right;
                    verticalAlign = PDFStringVerticalAlign.Top;
                    break;
                // Justified affects only the horizontal result; the vertical part is still taken
                // from the row, as in the other cases.
                case PDFTextAlign.TopJustified:
                    horizontalAlign = PDFStringHorizontalAlign.Justified;
                    verticalAlign = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.MiddleLeft:
                    horizontalAlign = PDFStringHorizontalAlign.Left;
                    verticalAlign = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleCenter:
                    horizontalAlign = PDFStringHorizontalAlign.Center;
                    verticalAlign = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleRight:
                    horizontalAlign = PDFStringHorizontalAlign.Right;
                    verticalAlign = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleJustified:
                    horizontalAlign = PDFStringHorizontalAlign.Justified;
                    verticalAlign = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.BottomLeft:
                    horizontalAlign = PDFStringHorizontalAlign.Left;
                    verticalAlign = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomCenter:
                    horizontalAlign = PDFStringHorizontalAlign.Center;
                    verticalAlign = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomRight:
                    horizontalAlign = PDFStringHorizontalAlign.Right;
                    verticalAlign = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomJustified:
                    horizontalAlign = PDFStringHorizontalAlign.Justified;
                    verticalAlign = PDFStringVerticalAlign.Bottom;
                    break;
            }
        }
    }
}
