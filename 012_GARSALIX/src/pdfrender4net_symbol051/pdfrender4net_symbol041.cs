/*
 * Draws each glyph of a font whose glyphs are content streams into a bitmap sized from the font
 * bounding box, and caches the bitmaps by glyph name. A glyph stream is found in the glyph
 * dictionary under "/" plus its name. Its bytes are run through the filter decoder and executed
 * onto a Graphics over a new bitmap. Requests for outlines and for the other glyph object return
 * null, so callers get these glyphs only as bitmaps or raw streams.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDFRender4NET;

namespace pdfrender4net_symbol051 {
	internal class pdfrender4net_symbol041 : global::pdfrender4net_symbol04.pdfrender4net_symbol031 {
		private global::pdfrender4net_symbol041.ag glyphProcs;
		private global::pdfrender4net_symbol041.ag resources;
		private double[] fontBBox;
		private double[] fontMatrix;

		internal pdfrender4net_symbol041(global::pdfrender4net_symbol041.ag glyphs, global::pdfrender4net_symbol041.ag resources, double[] fontBBox, double[] fontMatrix) {
			this.glyphProcs = glyphs;
			this.resources = resources;
			this.fontBBox = fontBBox;
			this.fontMatrix = fontMatrix;
			// Starts an empty bitmap cache; the value returned by pdfrender4net_symbol08 is the
			// first font matrix entry.
			pt = new Hashtable();
			px = fontMatrix[0];
		}

		internal double[] pdfrender4net_symbol00() {
			return fontBBox;
		}

		internal double[] pdfrender4net_symbol03() {
			return fontMatrix;
		}

		public override double pdfrender4net_symbol08() {
			return px;
		}

		public override GraphicsPath pdfrender4net_symbol01(string glyphName) {
			return null;
		}

		/// <summary>
		/// .notdef is never looked up; a glyph with no stream or an empty box is not cached, so it
		/// is looked up again on the next call.
		/// </summary>
		internal Bitmap pdfrender4net_symbol00(string glyphName) {
			Bitmap b = pt[glyphName] as Bitmap;
			if (b == null && glyphName != ".notdef") {
        global::pdfrender4net_symbol02.pdfrender4net_symbol021 glyphStream = glyphProcs.pdfrender4net_symbol01("/" + glyphName, (global::pdfrender4net_symbol02.pdfrender4net_symbol021)null);
				if (glyphStream != null) {
					b = RenderGlyph(glyphStream);
					if (b != null) {
						pt[glyphName] = b;
					}
				}
			}
			return b;
		}

    /// <summary>
    /// Same lookup as the bitmap path, but returns the stream without rendering or caching.
    /// </summary>
    internal global::pdfrender4net_symbol02.pdfrender4net_symbol021 cee(string glyphName)
    {
      global::pdfrender4net_symbol02.pdfrender4net_symbol021 b = null;
      if (glyphName != ".notdef")
      {
        b = glyphProcs.pdfrender4net_symbol01("/" + glyphName, (global::pdfrender4net_symbol02.pdfrender4net_symbol021)null);
      }
      return b;
    }


		public override GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 pdfrender4net_symbol02(string glyphName) {
			return null;
		}

    private Bitmap RenderGlyph(global::pdfrender4net_symbol02.pdfrender4net_symbol021 glyphStream)
    {
      // Identity unless the glyph stream has its own /Matrix.
      double[] matrix = new double[6] { 1, 0, 0, 1, 0, 0 };
      global::pdfrender4net_symbol031.pdfrender4net_symbol021 matrixArray = glyphStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
      if (matrixArray != null)
      {
        matrix = matrixArray.cae();
      }
      byte[] content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(glyphStream.pdfrender4net_symbol06(), glyphStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
      global::pdfrender4net_symbol041.ag glyphResources = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00(glyphStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null), resources);
      Bitmap bitmap = null;
      // Box size in points is converted to pixels at 96 per 72 and rounded; [0 0 750 1000] gives
      // 1000 by 1333.
      int width = (int)((fontBBox[2] - fontBBox[0]) * 96 / 72 + 0.5);
      int height = (int)((fontBBox[3] - fontBBox[1]) * 96 / 72 + 0.5);
      // An empty or inverted box yields a null bitmap.
      if (width > 0 && height > 0)
      {
        bitmap = new Bitmap(width, height);
        Graphics graphicsObj = Graphics.FromImage(bitmap);
        graphicsObj.PageUnit = GraphicsUnit.Point;
        GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol003.pdfrender4net_symbol00(fontBBox[0], fontBBox[1], fontBBox[2], fontBBox[3], 0, graphicsObj);
        Matrix transform = new Matrix((float)matrix[0], (float)matrix[1], (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);
        // Prepending applies the glyph matrix to glyph coordinates before any transform already on
        // the Graphics.
        graphicsObj.MultiplyTransform(transform, MatrixOrder.Prepend);
        GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol032 tokenizer = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol032(content, glyphResources, null, graphicsObj, 1.0, 0.0, true, false);
        tokenizer.cij();
        // Disposed once the content has run; the bitmap is handed to the caller.
        graphicsObj.Dispose();
      }
      return bitmap;
    }
	}
}
