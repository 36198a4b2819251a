/*
 * Converts the requested axis directions into sign values and, when drawn, applies them to the
 * owning canvas without writing anything to the stream.
 */
using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace PdfAxes
{
	internal class TransormationMatrix : PDFGraphic
	{
		internal TransormationMatrix (XAxisDirection xAxisDirection, YAxisDirection yAxisDirection)
		{
			// Any direction other than LeftToRight becomes -1, and below, any other than
			// BottomToTop becomes -1.
			if (xAxisDirection == XAxisDirection.LeftToRight)
				this.xAxisDirection = 1;
			else
				this.xAxisDirection = -1;

			if (yAxisDirection == YAxisDirection.BottomToTop)
				this.yAxisDirection = 1;
			else
				this.yAxisDirection = -1;
		}

		internal override void Draw (Stream stream, ref int newObjectID)
		{
			ownerCanvas.XAxisDirection = xAxisDirection;
			ownerCanvas.YAxisDirection = yAxisDirection;
		}
	}
}
