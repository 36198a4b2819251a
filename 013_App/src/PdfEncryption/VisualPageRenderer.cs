using System.Collections.Generic;
using System.Drawing;

namespace PdfEncryption
{
	/// <summary>
	/// Stand-in for the page renderer of the native Quadrifoglio engine (PDFGraphicEngine's
	/// default), whose library is absent: drawing opens the engine's surface, which fails with
	/// DllNotFoundException from the loader stand-in. PDFGraphicEngine.GdiPlus draws through
	/// App.Forms.GdiPageRenderer instead.
	/// </summary>
	internal class VisualPageRenderer : ColorModels.PageRendererBase
	{
		internal VisualPageRenderer(List<App.Primitives.ContentOperator> operators, App.Pdf.PageMerging.PageBox box, bool ignoreBlendModes, int tileIndex, bool snapToGrid)
			: base(operators)
		{
		}

		internal override void DrawTileOverlay(double x, double y, double width, double height, int rotation, Bitmap bitmap, double scaleX, double scaleY)
		{
			using (new App.Graphics.Surface(0, 0, bitmap.Width, bitmap.Height))
			{
			}
		}
	}
}
