using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    // Written from its callers (PDFAnnotation's loader, PDFFlowAnnotationContent): the 011 class
    // rests on internals whose hidden strings cannot be read here.
    public class PDFFileAttachmentAnnotation : PDFMarkupAnnotation
    {
        internal PDFFileAttachmentAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.FileAttachment;
        }

        // The icon keeps its size: the location is the top-left corner of its rectangle.
        public PDFPoint Location
        {
            get { return DisplayRectangle == null ? null : new PDFPoint(DisplayRectangle.Left, DisplayRectangle.Top); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Location");
                }
                PDFDisplayRectangle r = DisplayRectangle;
                DisplayRectangle = new PDFDisplayRectangle(value.X, value.Y, r == null ? 20 : r.Width, r == null ? 20 : r.Height);
            }
        }
    }
}
