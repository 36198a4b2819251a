/*
 * Holds one path drawing or clipping step: a GDI+ path, the matching PDF path data, the graphics
 * state and a clip-stroke flag, with the kind supplied by the caller. The GDI+ path is owned here
 * and disposed when resources are released.
 */
using GARSALIX.Components.PDFEngine;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace PathOperations {
    internal class PathOperation: App.Primitives.ContentOperator {
		#region Private Vars
		private GraphicsPath gdiPath;
		private Compression.Filters.PathData pathData;
		private App.Graphics.PdfGraphicsState graphicState;
		private bool clipStroke;
		#endregion
		#region Constructor
		/// <summary>
		/// Leaves the kind and every field at its default; the values are expected to be filled in
		/// through the properties.
		/// </summary>
		internal PathOperation() {
		}
		internal PathOperation(App.Forms.OperatorKind kind, GraphicsPath path, Compression.Filters.PathData pdfPath, App.Graphics.PdfGraphicsState gstate) {
			this.OperatorType = kind;
			gdiPath = path;
			pathData = pdfPath;
			graphicState = gstate;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Only the GDI+ path is disposed. A path replaced through the Path setter is not disposed
		/// by this class.
		/// </summary>
		protected override void ReleaseResources() {
			if (gdiPath != null) {
				gdiPath.Dispose();
			}
		}
		#endregion
		#region Properties
		internal GraphicsPath Path {
			get { return gdiPath; }
			set { gdiPath = value; }
		}
		internal Compression.Filters.PathData PDFPath {
			get { return pathData; }
			set { pathData = value; }
		}
		internal App.Graphics.PdfGraphicsState GraphicState {
			get { return graphicState; }
			set { graphicState = value; }
		}
		/// <summary>
		/// False unless set here, since neither constructor assigns it.
		/// </summary>
		internal bool IsClipStroke {
			get { return clipStroke; }
			set { clipStroke = value; }
		}
		#endregion
	}
}
