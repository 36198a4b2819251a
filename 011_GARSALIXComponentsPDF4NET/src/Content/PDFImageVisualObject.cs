using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents the part of the PDF content stream displayed by an Image XObject.
    /// </summary>
    public class PDFImageVisualObject : PDFVisualObject
    {
        PDFVisualImage image;


        /// <summary>
        /// The type is fixed as Image, and the image is held for the object's lifetime.
        /// </summary>
        internal PDFImageVisualObject(PDFVisualImage image, PDFContentStreamContainer owner)
            : base(owner)
        {
            this.image = image;

            type = PDFVisualObjectType.Image;
        }

        public PDFVisualImage Image
        {
            get { return image; }
        }

        /// <summary>
        /// The bounds come from the image's corner points, so a rotated image yields its enclosing
        /// axis-aligned box.
        /// </summary>
        public override PDFDisplayRectangle DisplayBounds
        {
            get
            {
                return PDFUtility.GetDisplayRectangle(image.ImageCorners);
            }
        }

    }

}
