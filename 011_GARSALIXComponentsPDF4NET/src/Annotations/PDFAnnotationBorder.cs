using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents the annotation border data.
    /// </summary>
    /// <remarks>Please read 'PDF Specification', section 8.4.3 to find out about pdf classes that have border objects.
    /// The class allows to create borders to any pdf annotation that should have it.
    /// </remarks>
    public class PDFAnnotationBorder
    {
        #region Protected properties
        /// <summary>
        /// Holds pdf border data in pdf.
        /// </summary>
        PDFCosDictionary m_cosBorder;

        /// <summary>
        /// The annotation attached to the border.
        /// </summary>
        PDFAnnotation m_annotation;

        /// <summary>
        /// Represents line color.
        /// </summary>
        PDFColor borderColor;

        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Initializes a new instance of the class with default parameter values.
        /// </summary>
        public PDFAnnotationBorder()
        {
            // A freshly built border carries /Type /Border so it is written as a complete border
            // style dictionary.
            m_cosBorder = new PDFCosDictionary();
            m_cosBorder[PDFNames.Type] = PDFNames.Border;
        }

        /// <summary>
        /// Initializes a new instance of the class with given pdf cos object.
        /// </summary>
        /// <param name="cosBorder">Existing annotation border cos object.</param>
        internal PDFAnnotationBorder(PDFCosDictionary cosBorder)
        {
            // The given dictionary is used as is, so changes made through this object go straight
            // into the existing document object.
            m_cosBorder = cosBorder;
        }

        #endregion

        #region Properties
        internal PDFCosDictionary CosObject
        {
            get { return m_cosBorder; }
            set { m_cosBorder = value; }
        }

        internal PDFAnnotation AnnotationObject
        {
            get { return m_annotation; }
            // Attaching an annotation hands over any color stored while the border was detached,
            // so a color set before attaching is not lost.
            set
            {
                m_annotation = value;
                if (m_annotation != null)
                {
                    if (borderColor != null)
                        m_annotation.SetStrokeColor(borderColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets border style.
        /// </summary>
        /// <value><see cref="PDFAnnotationBorderStyle"/> value that represents border style.</value>
        public PDFAnnotationBorderStyle Style
        {
            get
            {
                // A missing /S entry or an unrecognised name reads back as Solid.
                PDFAnnotationBorderStyle style = PDFAnnotationBorderStyle.Solid;
                string cosStyle = m_cosBorder.GetKeyValueAsString(PDFNames.S, "").TrimStart('/');
                switch (cosStyle)
                {
                    case "S":
                        style = PDFAnnotationBorderStyle.Solid;
                        break;
                    case "D":
                        style = PDFAnnotationBorderStyle.Dashed;
                        break;
                    case "B":
                        style = PDFAnnotationBorderStyle.Beveled;
                        break;
                    case "I":
                        style = PDFAnnotationBorderStyle.Inset;
                        break;
                    case "U":
                        style = PDFAnnotationBorderStyle.Underline;
                        break;
                }

                return style;
            }
            set
            {
                // Values outside the five known styles are written as "S", so they read back as
                // Solid.
                string cosStyle = "S";
                switch (value)
                {
                    case PDFAnnotationBorderStyle.Solid:
                        cosStyle = "S";
                        break;
                    case PDFAnnotationBorderStyle.Dashed:
                        cosStyle = "D";
                        break;
                    case PDFAnnotationBorderStyle.Beveled:
                        cosStyle = "B";
                        break;
                    case PDFAnnotationBorderStyle.Inset:
                        cosStyle = "I";
                        break;
                    case PDFAnnotationBorderStyle.Underline:
                        cosStyle = "U";
                        break;
                }

                m_cosBorder[PDFNames.S] = new PDFCosName("/" + cosStyle);
            }
        }

        /// <summary>
        /// Gets or sets dash pattern for dashed border.
        /// </summary>
        public double[] DashPattern
        {
            get
            {
                double[] dashPattern = null;
                // Any /D entry that is not an array, including a missing one, reads back as null.
                PDFCosArray cosDashPattern = m_cosBorder[PDFNames.D] as PDFCosArray;
                if (cosDashPattern != null)
                    dashPattern = cosDashPattern.ToDoubleArray();
                return dashPattern;
            }
            set
            {
                // Null removes /D instead of storing an empty array, so the getter returns null
                // again afterwards.
                if (value != null)
                    m_cosBorder[PDFNames.D] = new PDFCosArray(value);
                else
                    m_cosBorder.Remove(PDFNames.D);
            }
        }

        /// <summary>
        /// Gets or sets border width.
        /// </summary>
        public double Width
        {
            // A missing /W entry reads back as 1.
            get { return m_cosBorder.GetKeyValueAsNumber(PDFNames.W, 1); }
            set
            {
                // Zero is accepted, and the circle appearance then draws no outline.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Width");
                m_cosBorder[PDFNames.W] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets border color.
        /// </summary>
        /// <remarks>Border drawing properties color use. To get color used by the annotation
        /// set annotation colors.</remarks>
        public PDFColor Color
        {
            // While attached, the color lives on the annotation as its stroke color, not in the
            // border dictionary, so reading it back goes to the annotation as well.
            set
            {
                if (m_annotation != null)
                    m_annotation.SetStrokeColor(value);
                else
                    borderColor = value;
            }
            get
            {
                if (m_annotation == null)
                    return borderColor;
                return m_annotation.GetStrokeColor();
            }
        }
        #endregion
    }
}
