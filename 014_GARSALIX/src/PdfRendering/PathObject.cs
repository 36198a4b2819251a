using AnnotationAppearance;
using PdfRendering;
using System.Drawing.Drawing2D;
namespace PdfRendering
{
	/// <summary>
	/// Drawing item that holds a path together with the graphics state used to paint it.
	/// </summary>
	internal class PathObject : OperatorToken
	{
		/// <summary>
		/// The path is owned by this item and is disposed with it.
		/// </summary>
		private GraphicsPath path;
		private PdfGraphicsState graphicsState;
		internal PathObject()
		{
		}
		/// <summary>
		/// The kind is stored on the base token. The path and state are kept as given, without
		/// copying.
		/// </summary>
		internal PathObject(GraphicOperator kind,GraphicsPath path,PdfGraphicsState graphicsState)
		{
			this.Kind = kind;
			this.path = path;
			this.graphicsState = graphicsState;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal GraphicsPath GetPath()
		{
			return this.path;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfGraphicsState GetGraphicsState()
		{
			return this.graphicsState;
		}
		/// <summary>
		/// Frees only the path. The graphics state is not disposed here.
		/// </summary>
		protected override void DisposeResources()
		{
			if(this.path != null)
			{
				this.path.Dispose();
			}
		}
	}
}
