/*
 * Describes one Form XObject drawn in a content stream: its resource name, width and height, the
 * visual objects nested inside it, the four corner points it covers and its optional transparency
 * group. The constructor sets only the owner and the object type. Every other value is filled
 * through internal setters after construction, so each property stays at its default of null or
 * zero until then.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents the part of the PDF content stream displayed by a Form XObject.
    /// </summary>
    public class PDFFormXObjectVisualObject : PDFVisualObject
    {
        string formXObjectID;

        double width;
        double height;

        /// <summary>
        /// Nested visual objects of the form; null until the internal setter assigns a collection.
        /// </summary>
        PDFVisualObjectCollection children;

        /// <summary>
        /// Four corner points that DisplayBounds reduces to an axis-aligned rectangle, so they must
        /// be set before DisplayBounds is read.
        /// </summary>
        PDFPoint[] corners;

        PDFGroupXObject transparencyGroup;

        internal PDFFormXObjectVisualObject(PDFContentStreamContainer owner)
            : base(owner)
        {
            type = PDFVisualObjectType.FormXObject;
        }

        public string FormXObjectID
        {
            get
            {
                return formXObjectID;
            }
            internal set
            {
                formXObjectID = value;
            }
        }

        public double Width
        {
            get
            {
                return width;
            }
            internal set
            {
                width = value;
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            internal set
            {
                height = value;
            }
        }

        public PDFVisualObjectCollection VisualObjects
        {
            get
            {
                return children;
            }
            internal set
            {
                children = value;
            }
        }

        public PDFPoint[] FormXObjectCorners
        {
            get
            {
                return corners;
            }
            internal set
            {
                corners = value;
            }
        }

        public PDFGroupXObject TransparencyGroup
        {
            get
            {
                return transparencyGroup;
            }
            internal set
            {
                transparencyGroup = value;
            }
        }


        public override PDFDisplayRectangle DisplayBounds
        {
            get
            {
                return PDFUtility.GetDisplayRectangle(corners);
            }
        }

    }

}
