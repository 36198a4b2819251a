using AnnotationAppearance;
using PdfRendering;
using System.Drawing;
using GARSALIX.Components.PDFEngine.PDFObjects;
namespace PdfRendering
{
	/// <summary>
	/// Drawing item that holds an image together with the graphics state used to paint it.
	/// </summary>
	internal class ImageObject : OperatorToken
	{
		private PdfGraphicsState graphicsState;
		private PDFDictionary imageDictionary;
		/// <summary>
		/// The bitmap is owned by this item and is disposed with it.
		/// </summary>
		private Bitmap image;
		private bool isMasked;
		private bool isUnmasked;

		internal ImageObject()
		{
			this.Kind = GraphicOperator.Image;
		}
		/// <summary>
		/// Chains to the parameterless constructor so the kind is always Image.
		/// </summary>
		internal ImageObject(PDFDictionary imageDictionary,Bitmap image,bool isMasked,PdfGraphicsState graphicsState) : this()
		{
			this.imageDictionary = imageDictionary;
			this.image = image;
			this.isMasked = isMasked;
			this.graphicsState = graphicsState;
			// The unmasked flag is fixed here as the inverse of the initial mask flag. SetIsMasked
			// does not change it afterwards.
			this.isUnmasked = !isMasked;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfGraphicsState GetGraphicsState()
		{
			return this.graphicsState;
		}
		internal Bitmap Image
		{
			get
			{
				return this.image;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal bool GetIsMasked()
		{
			return this.isMasked;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetIsMasked(bool value)
		{
			this.isMasked = value;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal bool GetIsUnmasked()
		{
			return this.isUnmasked;
		}
		/// <summary>
		/// Frees only the bitmap. The dictionary and graphics state are left alone.
		/// </summary>
		protected override void DisposeResources()
		{
			if(this.image != null)
			{
				this.image.Dispose();
			}
		}
	}
}
