/*
 * Models a pop-up annotation and its two-way link with the annotation it belongs to. The Parent
 * property also updates the parent's Popup, while the internal registry methods set or clear only
 * this side, including the Parent dictionary entry.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// A pop-up annotation for entering or editing text notes.
	/// </summary>
	public class PDFPopupAnnotation : PDFAnnotation
	{
		PDFAnnotation parent = null;

		/// <summary>
        /// Creates a new instance of the PDFPopupAnnotation class.
        /// </summary>
        public PDFPopupAnnotation()
        {
            QuoteComponent[PDFNames.Subtype] = PDFNames.Popup;
            // A new pop-up starts with a 20 x 20 Rect at the origin.
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { 0.0, 0.0, 20.0, 20.0 });
            annotationType = PDFAnnotationType.Popup;
        }
        
        internal PDFPopupAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.Popup;
        }

        /// <summary>
        /// Gets or sets the parent of the annotation.
        /// </summary>
        public PDFAnnotation Parent
        {
            get
            {
                return parent;
            }
            set
            {
                // The old parent is detached first so it no longer points at this pop-up.
                if (parent != null)
                {
                    parent.Popup = null;
                }

                parent = value;

                if (parent != null)
                {
                    parent.Popup = this;
                }
            }
        }

        internal void InsertRegistry()
        {
            // Only this side is cleared; the former parent's Popup is left unchanged.
            QuoteComponent[PDFNames.Parent] = null;
            parent = null;
        }

        internal void AddRegistry(PDFAnnotation parentAnnotation)
        {
            // The parent's own dictionary is stored under Parent.
            QuoteComponent[PDFNames.Parent] = parentAnnotation.QuoteComponent;
            parent = parentAnnotation;
        }
    }
}
