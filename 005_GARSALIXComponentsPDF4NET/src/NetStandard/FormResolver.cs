/*
 * Splits a combined PDFTextAlign value into separate horizontal and vertical string alignments. A
 * value such as TopCenter names both the vertical position (Top) and the horizontal one (Center).
 * The two parts are returned through out parameters, so a caller can set each one on its string
 * layout options. Left and Top serve as the fallback.
 */
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class FormResolver
	{
		public FormResolver()
		{
		}

        /// <summary>
        /// Each of the twelve listed cases sets both outputs; for example, MiddleRight gives Right
        /// and Middle. Any other value keeps Left and Top, which are assigned before the switch and
        /// also satisfy the out parameters on every path.
        /// </summary>
        internal static void GenerateContext(PDFTextAlign source, out PDFStringHorizontalAlign phAlign, out PDFStringVerticalAlign pvAlign)
        {
            phAlign = PDFStringHorizontalAlign.Left;
            pvAlign = PDFStringVerticalAlign.Top;
            switch (source)
            {
                case PDFTextAlign.TopLeft: phAlign = PDFStringHorizontalAlign.Left; pvAlign = PDFStringVerticalAlign.Top; break;
                case PDFTextAlign.TopCenter: phAlign = PDFStringHorizontalAlign.Center; pvAlign = PDFStringVerticalAlign.Top; break;
                case PDFTextAlign.TopRight: phAlign = PDFStringHorizontalAlign.Right; pvAlign = PDFStringVerticalAlign.Top; break;
                case PDFTextAlign.TopJustified: phAlign = PDFStringHorizontalAlign.Justified; pvAlign = PDFStringVerticalAlign.Top; break;
                case PDFTextAlign.MiddleLeft: phAlign = PDFStringHorizontalAlign.Left; pvAlign = PDFStringVerticalAlign.Middle; break;
                case PDFTextAlign.MiddleCenter: phAlign = PDFStringHorizontalAlign.Center; pvAlign = PDFStringVerticalAlign.Middle; break;
                case PDFTextAlign.MiddleRight: phAlign = PDFStringHorizontalAlign.Right; pvAlign = PDFStringVerticalAlign.Middle; break;
                case PDFTextAlign.MiddleJustified: phAlign = PDFStringHorizontalAlign.Justified; pvAlign = PDFStringVerticalAlign.Middle; break;
                case PDFTextAlign.BottomLeft: phAlign = PDFStringHorizontalAlign.Left; pvAlign = PDFStringVerticalAlign.Bottom; break;
                case PDFTextAlign.BottomCenter: phAlign = PDFStringHorizontalAlign.Center; pvAlign = PDFStringVerticalAlign.Bottom; break;
                case PDFTextAlign.BottomRight: phAlign = PDFStringHorizontalAlign.Right; pvAlign = PDFStringVerticalAlign.Bottom; break;
                case PDFTextAlign.BottomJustified: phAlign = PDFStringHorizontalAlign.Justified; pvAlign = PDFStringVerticalAlign.Bottom; break;
            }
        }
	}
}
