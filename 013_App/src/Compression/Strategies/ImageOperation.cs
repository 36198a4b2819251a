/*
 * Carries everything needed to draw one image as a DrawXObject content operator: the image
 * dictionary, a decoded bitmap, the engine's visual image, the graphics state, an optional palette
 * and ID, and flags for masks and downscaling. The operation owns the bitmap and disposes it when
 * its resources are released.
 */
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDFRender4NET.Images;
namespace Compression.Strategies {
    /// <summary>
    /// Drawing the specified image
    /// </summary>
    internal class ImageOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private string imageId;
        private Color[] palette;
        private App.Graphics.PdfGraphicsState graphicState;
		private PDFDictionary imageDictionary;
		private Bitmap bitmap;
		private PDFVisualImage pdfVisualImage;
        private bool isMaskImage;
		private bool downscale;
        #endregion
		#region Constructor
		/// <summary>
		/// Sets only the kind, leaving every other field at its default; the full constructor
		/// chains here.
		/// </summary>
		internal ImageOperation() {
			OperatorType = App.Forms.OperatorKind.DrawXObject;
		}
        internal ImageOperation(PDFDictionary imgDic, Bitmap img, PDFVisualImage visualImage, bool isMask, App.Graphics.PdfGraphicsState gState)
            : this()
        {
			imageDictionary = imgDic;
			bitmap = img;
			pdfVisualImage = visualImage;
			isMaskImage = isMask;
			graphicState = gState;
			// Non-mask images are marked for downscaling by default and masks are not;
			// DownscaleImage can override this afterwards.
			downscale = !isMask;
        }
        #endregion
        #region Methods
		/// <summary>
		/// Only the bitmap is disposed, including one assigned through Image, so a bitmap handed to
		/// this operation must not be disposed elsewhere. The visual image and dictionary are left
		/// alone.
		/// </summary>
		protected override void ReleaseResources() {
			if (bitmap != null) {
				bitmap.Dispose();
			}
		}
		#endregion
		#region Properties
		internal string ImageID {
			get { return imageId; }
			set { imageId = value; }
		}
		internal Color[] Palette {
			get { return palette; }
			set { palette = value; }
		}
		internal App.Graphics.PdfGraphicsState GraphicState {
			get { return graphicState; }
			set { graphicState = value; }
		}
		/// <summary>
		/// Read-only; it is set only by the full constructor and stays null after the parameterless
		/// one.
		/// </summary>
		internal PDFDictionary ImageDictionary {
			get { return imageDictionary; }
		}
		internal Bitmap Image {
			get { return bitmap; }
			set { bitmap = value; }
		}
		internal PDFVisualImage PDFImage {
			get { return pdfVisualImage; }
			set { pdfVisualImage = value; }
		}
		internal bool IsMask {
			get { return isMaskImage; }
			set { isMaskImage = value; }
		}
		internal bool DownscaleImage {
			get { return downscale; }
			set { downscale = value; }
		}
        #endregion
    }
}
