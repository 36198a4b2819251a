/*
 * Path-building commands run from MoveTo at 1 through RoundRectangle at 10 with no gaps.
 * CloseSubpath stands apart at 99.
 */
using System.Drawing;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00009
{
	internal enum PathCommand
	{
		MoveTo = 1,
		LineTo = 2,
		PolyLineTo = 3,
		Polygon = 4,
		Rectangle = 5,
		BezierTo = 6,
		PolyBezierTo = 7,
		Ellipse = 8,
		Pie = 9,
		RoundRectangle = 10,
		CloseSubpath = 99
	}
}
