using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Provides access to the visual object that represent an image.
    /// </summary>
    public class PDFImageVisualObject : PDFVisualObject
    {
        private PDFVisualImage m_visualImage;
        internal PDFImageVisualObject(PDFVisualImage image, PDFContentStreamContainer container)
            : base(container)
        {
            m_visualImage = image;
            type = PDFVisualObjectType.Image;
        }
        /// <summary>
        /// Gets the image that is associated with this visual object.
        /// </summary>
        public PDFVisualImage Image { get { return m_visualImage; } }
        /// <summary>
        /// Gets the display bounding rectangle of the visual object.
        /// </summary>
        public override GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // Recomputed from the image's corners on every read.
                return MenuItemSet.AddAddin(m_visualImage.ImageCorners);
            }
        }
    }
}
