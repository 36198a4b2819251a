using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Represents a Popup annotation.
	/// </summary>
	public class PDFPopupAnnotation : PDFAnnotation
	{
		private PDFAnnotation parentAnnotation;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPopupAnnotation"/> class.
		/// </summary>
		public PDFPopupAnnotation()
		{
			FindFunction[PDFNames.Subtype] = PDFNames.Popup;
			FindFunction[PDFNames.Rect] = new PDFCosArray(new double[]{0, 0, 20, 20});
			annotationType = PDFAnnotationType.Popup;
		}

		internal PDFPopupAnnotation(PDFCosDictionary annotationDictionary): base(annotationDictionary)
		{
			annotationType = PDFAnnotationType.Popup;
		}

		/// <summary>
		/// Gets or sets the parent annotation of this popup.
		/// Setting it also links the parent's Popup property to this popup.
		/// </summary>
		public PDFAnnotation Parent
		{
			get => parentAnnotation;
			set
			{
				// The old parent's link to this popup is cleared first so it does not keep
				// pointing here after the popup moves.
				if(parentAnnotation != null)
				{
					parentAnnotation.Popup = null;
				}
				parentAnnotation = value;
				if(parentAnnotation != null)
				{
					parentAnnotation.Popup = this;
				}
			}
		}

		/// <summary>
		/// Clears both the stored parent entry and the cached parent without touching the parent's
		/// own popup link.
		/// </summary>
		internal void RebuildMenuItem()
		{
			FindFunction[PDFNames.Parent] = null;
			parentAnnotation = null;
		}

		internal void JoinNetwork(PDFAnnotation parent)
		{
			// Stores the parent's dictionary itself in the popup, so the file links to the parent
			// object rather than a copy.
			FindFunction[PDFNames.Parent] = parent.FindFunction;
			parentAnnotation = parent;
		}
	}
}
