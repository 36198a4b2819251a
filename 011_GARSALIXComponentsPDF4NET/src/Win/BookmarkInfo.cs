/*
 * Splits a combined text alignment value into separate horizontal and vertical string alignments,
 * through one static method that keeps no state.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BookmarkInfo
    {
        public BookmarkInfo()
        {
        }
        /// <summary>
        /// Each of the twelve combined values sets one horizontal and one vertical value. For
        /// example, MiddleRight gives Right and Middle, and BottomJustified gives Justified and
        /// Bottom.
        /// </summary>
        internal static void CleanVector(PDFTextAlign textAlign, out PDFStringHorizontalAlign horizontalAlign, out PDFStringVerticalAlign verticalAlign)
        {
            // Both out parameters are set before the switch because C# requires them to be
            // assigned on every path. A value that matches no case, such as an integer cast to the
            // enum, leaves Left and Top.
            horizontalAlign = PDFStringHorizontalAlign.Left;
            verticalAlign = PDFStringVerticalAlign.Top;
            switch (textAlign)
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
                // The Justified row of values maps to Justified horizontal alignment and keeps the
                // matching vertical row, in the same pattern as Left, Center and Right.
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
