/*
 * Splits a combined PDFTextAlign value into separate horizontal and vertical alignment parts
 * through the static SaveBookmark method. The class holds no state, and its public constructor
 * does nothing.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerInfo
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerInfo"/> class.
        /// </summary>
        public ServerInfo()
        {
        }

        /// <summary>
        /// Splits the text alignment into horizontal and vertical alignment.
        /// </summary>
        /// <param name="align">The align.</param>
        /// <param name="halign">The halign.</param>
        /// <param name="valign">The valign.</param>
        internal static void SaveBookmark(PDFTextAlign align, out PDFStringHorizontalAlign halign,
            out PDFStringVerticalAlign valign)
        {
            // Both out parameters are set before the switch so they are assigned on every path, as
            // C# requires. Any value not listed below therefore comes out as Left and Top, the
            // same as TopLeft.
            halign = PDFStringHorizontalAlign.Left;
            valign = PDFStringVerticalAlign.Top;

            // Each case pairs one row (Top, Middle or Bottom) with one column (Left, Center, Right
            // or Justified). For example, MiddleRight yields Right horizontally and Middle
            // vertically.
            switch (align)
            {
                #region top
                // In the top row the vertical part is always Top, and the horizontal part follows
                // the suffix of the case name.
                case PDFTextAlign.TopLeft:
                    {
                        halign = PDFStringHorizontalAlign.Left;
                        valign = PDFStringVerticalAlign.Top;
                        break;
                    };
                case PDFTextAlign.TopCenter:
                    {
                        halign = PDFStringHorizontalAlign.Center;
                        valign = PDFStringVerticalAlign.Top;
                        break;
                    };
                case PDFTextAlign.TopRight:
                    {
                        halign = PDFStringHorizontalAlign.Right;
                        valign = PDFStringVerticalAlign.Top;
                        break;
                    };
                // Justified sets only the horizontal part, and the vertical part still comes from
                // the row, as in the other cases.
                case PDFTextAlign.TopJustified:
                    {
                        halign = PDFStringHorizontalAlign.Justified;
                        valign = PDFStringVerticalAlign.Top;
                        break;
                    };
                #endregion
                #region middle
                // In the middle row the vertical part is Middle, so MiddleCenter gives Center and
                // Middle.
                case PDFTextAlign.MiddleLeft:
                    {
                        halign = PDFStringHorizontalAlign.Left;
                        valign = PDFStringVerticalAlign.Middle;
                        break;
                    };
                case PDFTextAlign.MiddleCenter:
                    {
                        halign = PDFStringHorizontalAlign.Center;
                        valign = PDFStringVerticalAlign.Middle;
                        break;
                    };
                case PDFTextAlign.MiddleRight:
                    {
                        halign = PDFStringHorizontalAlign.Right;
                        valign = PDFStringVerticalAlign.Middle;
                        break;
                    };
                case PDFTextAlign.MiddleJustified:
                    {
                        halign = PDFStringHorizontalAlign.Justified;
                        valign = PDFStringVerticalAlign.Middle;
                        break;
                    };
                #endregion
                #region bottom
                // In the bottom row the vertical part is Bottom, so BottomJustified gives
                // Justified and Bottom.
                case PDFTextAlign.BottomLeft:
                    {
                        halign = PDFStringHorizontalAlign.Left;
                        valign = PDFStringVerticalAlign.Bottom;
                        break;
                    };
                case PDFTextAlign.BottomCenter:
                    {
                        halign = PDFStringHorizontalAlign.Center;
                        valign = PDFStringVerticalAlign.Bottom;
                        break;
                    };
                case PDFTextAlign.BottomRight:
                    {
                        halign = PDFStringHorizontalAlign.Right;
                        valign = PDFStringVerticalAlign.Bottom;
                        break;
                    };
                case PDFTextAlign.BottomJustified:
                    {
                        halign = PDFStringHorizontalAlign.Justified;
                        valign = PDFStringVerticalAlign.Bottom;
                        break;
                    };
                #endregion
                // Unlisted values, such as an integer cast to PDFTextAlign outside its named
                // members, keep the Left and Top defaults instead of throwing.
                default:
                    break;
            }
        }

        #endregion
    }
}
