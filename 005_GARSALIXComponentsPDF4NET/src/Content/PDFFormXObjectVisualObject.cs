using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Provides access to the visual object that represent a form XObject.
    /// </summary>
    public class PDFFormXObjectVisualObject : PDFVisualObject
    {
        #region private members
        private string m_id;
        private double m_width;
        private double m_height;
        private PDFVisualObjectCollection m_visualObjects;
        private PDFPoint[] m_corners;
        private PDFGroupXObject m_transparencyGroup;
        #endregion

        internal PDFFormXObjectVisualObject(PDFContentStreamContainer container)
            : base(container)
        {
            // Marks the object as a form so callers can switch on the type without casting.
            type = PDFVisualObjectType.FormXObject;
        }

        #region public properties

        /// <summary>
        /// Gets the id of the form.
        /// </summary>
        public string FormXObjectID
        {
            get { return m_id; }
            internal set { m_id = value; }
        }
        /// <summary>
        /// Gets the width of the form.
        /// </summary>
        public double Width
        {
            get { return m_width; }
            internal set { m_width = value; }
        }
        /// <summary>
        /// Gets the height of the form.
        /// </summary>
        public double Height
        {
            get { return m_height; }
            internal set { m_height = value; }
        }

        /// <summary>
        /// Gets the collection of the visual objects that construct the form.
        /// </summary>
        public PDFVisualObjectCollection VisualObjects
        {
            get { return m_visualObjects; }
            internal set { m_visualObjects = value; }
        }
        /// <summary>
        /// Gets the corners of the form rectangle.
        /// </summary>
        public PDFPoint[] FormXObjectCorners
        {
            // Can be null until the builder sets it, and DisplayBounds reads it directly.
            get { return m_corners; }
            internal set { m_corners = value; }
        }
        /// <summary>
        /// Gets the transparency group attributes if existed. Null if no transparency group is defined.
        /// </summary>
        public PDFGroupXObject TransparencyGroup
        {
            get { return m_transparencyGroup; }
            internal set { m_transparencyGroup = value; }
        }
        /// <summary>
        /// Gets the display bounding rectangle of the visual object.
        /// </summary>
        public override GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // The bounding rectangle is computed from the four corners on every read, so
                // changing the corners changes the bounds.
                return MenuItemSet.AddAddin(m_corners);
            }
        }
        #endregion public properties
    }
}
