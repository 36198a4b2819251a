/*
 * Stores the requested axis directions as signs, +1 or -1, and when drawn passes them to the owner
 * canvas rather than writing anything to the stream.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	internal class DrawingGraphicVerticalMirror:PDFGraphic
	{
		internal DrawingGraphicVerticalMirror(XAxisDirection xAxisDirection,YAxisDirection yAxisDirection)
		{
			// LeftToRight gives 1; any other value gives -1, and BottomToTop likewise sets the Y
			// sign below.
			this.xAxisDirection=(xAxisDirection==XAxisDirection.LeftToRight)?1:-1;
			this.yAxisDirection=(yAxisDirection==YAxisDirection.BottomToTop)?1:-1;
		}

		/// <summary>
		/// The stream and b are left untouched here.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream _FileSelect,ref int b)
		{
			ownerCanvas.pdf4net_symbol00004(xAxisDirection);
			ownerCanvas.pdf4net_symbol00007(yAxisDirection);
		}
	}
}
