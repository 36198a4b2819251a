/*
 * Builds a circle or ellipse markup annotation and regenerates its normal appearance whenever the
 * rectangle, border or interior color is assigned. The interior color is stored in the IC array.
 * The border object's dictionary is shared as the BS entry, and the border's back-reference sends
 * its color to the annotation's stroke color. UpdateAppearance composes a content stream from an
 * optional opacity state, the stroke and fill colors, the line width, an optional dash pattern and
 * four Bézier curves. It Flate-encodes the stream and stores it as the AP normal (N) form.
 */
using System;
using System.Text;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents a circle or ellipse annotation.
    /// </summary>
    public class PDFCircleAnnotation : PDFMarkupAnnotation
    {
        #region Protected members
        /// <summary>
        /// Set only through Border; the dictionary-loading constructor leaves it null, so a loaded
        /// annotation draws with width 0 until a border is assigned.
        /// </summary>
        private PDFAnnotationBorder m_border;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the class with default values.
        /// </summary>
        public PDFCircleAnnotation()
        {
            this.AnnotationDictionary[PDFNames.Subtype] = PDFNames.Circle;
            // A unit rectangle gives negative radii: rx = (1 - 0) / 2 - 1 = -0.5. The initial
            // appearance draws no visible shape anyway.
            this.AnnotationDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });

            // Gives a three-component (RGB) stroke color. With no border, width stays 0 and no
            // interior color is set, so oi is 0 and the initial path is ended with " n" and not
            // painted.
            this.AnnotationDictionary[PDFNames.C] = new PDFCosArray(new double[] { 1, 0, 0 });
            this.annotationType = PDFAnnotationType.Circle;
            UpdateAppearance();
        }

        /// <summary>
        /// Initializes a new instance of the class with given PDF Cos dictionary.
        /// </summary>
        ///<param name="cosDictionary">PDF Cos dictionary that represents a circle annotation.</param>
        internal PDFCircleAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // No UpdateAppearance call here, so an appearance already present in the loaded
            // dictionary is kept.
            this.annotationType = PDFAnnotationType.Circle;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets interior color of the annotation object.
        /// </summary>
        /// <remarks>Gets null of interior color not set. Allowes null value.</remarks>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor interiorColor = null;
                PDFCosArray cosInterior = AnnotationDictionary[PDFNames.IC] as PDFCosArray;
                if (cosInterior != null)
                {
                    double[] doubleInterior = cosInterior.ToDoubleArray();
                    // The array length selects the color space: 1 is gray, 3 is RGB, 4 is CMYK,
                    // and any other length yields null.
                    switch (doubleInterior.Length)
                    {
                        case 1:
                            interiorColor = new PDFGrayColor(doubleInterior[0]);
                            break;
                        case 3:
                            // RGB components are scaled to bytes with rounding. For example, 0.5
                            // gives 255 * 0.5 + 0.5 = 128.
                            interiorColor = new PDFRgbColor((byte)(255 * doubleInterior[0] + 0.5), (byte)(255 * doubleInterior[1] + 0.5), (byte)(255 * doubleInterior[2] + 0.5));
                            break;
                        case 4:
                            interiorColor = new PDFCmykColor(doubleInterior[0], doubleInterior[1], doubleInterior[2], doubleInterior[3]);
                            break;
                        default: break;
                    }
                }
                return interiorColor;
            }
            set
            {
                // IC is rewritten and the appearance rebuilt only when the new value differs from
                // the one the getter reads back.
                if (this.InteriorColor != value)
                {
                    if (value != null)
                    {
                        // Only these three spaces are accepted, matching the three component
                        // counts the getter can turn back into a color.
                        if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                            throw new ArgumentOutOfRangeException("value", "Only Gray, RGB and CMYK color types are posible as annotation interior color value");
                        double[] doubleInterior = value.Components;
                        AnnotationDictionary[PDFNames.IC] = new PDFCosArray(doubleInterior);
                    }
                    else
                    {
                        // IC is set to null rather than removed; the getter's array cast then
                        // yields null.
                        AnnotationDictionary[PDFNames.IC] = null;
                    }

                    UpdateAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets border.
        /// </summary>
        public PDFAnnotationBorder Border
        {
            get { return m_border; }
            set
            {
                m_border = value;
                if (m_border != null)
                {
                    // The border's own dictionary becomes BS, so later Width, Style or DashPattern
                    // changes on it edit BS directly. They do not rebuild the appearance until
                    // Border, Rect or InteriorColor is assigned again.
                    this.AnnotationDictionary[PDFNames.BS] = m_border.CosObject;
                    // Attaching the border pushes any color set on it beforehand onto this
                    // annotation's stroke color.
                    m_border.AnnotationObject = this;
                    UpdateAppearance();
                }
                else
                {
                    // Removing BS does not rebuild the appearance; the next rebuild treats the
                    // border as width 0.
                    this.AnnotationDictionary.RemoveValue(PDFNames.BS);
                }
            }
        }

        /// <summary>
        /// Gets or sets bounding rectangle of the annotation.
        /// </summary>
        internal override PDFStandardRectangle Rect
        {
            get
            {
                return base.Rect;
            }
            set
            {
                base.Rect = value;
                UpdateAppearance();
            }
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Rebuild annotation's visual apperiance.
        /// </summary>
        /// <see cref="PDFAnnotation.UpdateAppearance"/>
        internal override void UpdateAppearance()
        {
            PDFCosStream cosForm = new PDFCosStream();
            cosForm[PDFNames.Type] = PDFNames.XObject;
            cosForm[PDFNames.Subtype] = PDFNames.Form;
            cosForm[PDFNames.FormType] = new PDFCosNumber(1);
            
            PDFCosArray cosProcSet = new PDFCosArray();
            cosProcSet.Add(PDFNames.PDF);
            PDFCosDictionary cosResources = new PDFCosDictionary();
            cosResources[PDFNames.ProcSet] = cosProcSet;

            StringBuilder stream = new StringBuilder();
            // An opacity in [0, 1) adds an ExtGState named GSO carrying both stroking (CA) and
            // non-stroking (ca) alpha. Its "gs" operator goes first so it governs everything drawn
            // after it.
            if (this.Opacity < 1 && this.Opacity >= 0)
            {
                //create appearance stream state
                PDFCosDictionaryContainer cosAppearanceState = new PDFCosDictionaryContainer();
                cosAppearanceState[PDFNames.Type] = PDFNames.ExtGState;
                cosAppearanceState[PDFNames.CA] = new PDFCosNumber(this.Opacity);
                cosAppearanceState[PDFNames.ca] = new PDFCosNumber(this.Opacity);
                
                PDFCosDictionary cosDictState = new PDFCosDictionary();
                cosDictState["GSO"] = cosAppearanceState;

                cosResources[PDFNames.ExtGState] = cosDictState;
                stream.Append("/GSO gs\n");
            }
            cosForm[PDFNames.Resources] = cosResources;

            PDFStandardRectangle rect = this.Rect;
            double boundingBoxWidth = rect.Width;
            double boundingBoxHeight = rect.Height;
            int rotation = this.Rotation;
            // Quarter-turn rotations swap the box sides so drawing happens in unrotated space. For
            // example, a 100x50 rect rotated 90 gives BBox 0 0 50 100, and the transform matrix
            // maps it onto the page.
            if (rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
            {
                boundingBoxWidth = rect.Height;
                boundingBoxHeight = rect.Width;
            }
            double[] boundingBox = new double[] { 0, 0, boundingBoxWidth, boundingBoxHeight };

            cosForm[PDFNames.BBox] = new PDFCosArray(boundingBox);
            double[] transformMatrix = PageHelper.TransformMatrix(boundingBox, rotation);
            cosForm[PDFNames.Matrix] = new PDFCosArray(transformMatrix);

            cosForm.InternalStream = new PDFBlockStream();
            // The stream starts with either the gs operator or nothing. Colors, width, dash and
            // path are appended afterwards.
            StreamHelper.Append(cosForm.InternalStream, stream.ToString());

            // The fill operator is chosen by adding up flags. oi = 2 for an outline and +1 for an
            // interior color gives "" (none), "f", "S" or "B". The trailing "n" then ends the
            // path.
            string[] op = new string[] { "", "f", "S", "B" };
            int oi = 0;
            double width = 0;
            PDFAnnotationBorderStyle style = PDFAnnotationBorderStyle.Solid;
            double[] dashPattern = null;
            if (m_border != null)
            {
                width = m_border.Width;
                style = m_border.Style;
                dashPattern = m_border.DashPattern;
            }
            PDFColor borderColor = this.GetStrokeColor();
            // An outline is set up only when both a stroke color exists and the width is positive.
            // The border color is written with the stroking flag (true) and the interior color
            // with false.
            if (borderColor != null && width > 0)
            {
                int borderColorLength = borderColor.WriteComponents(colorBuffer, 0);
                StreamHelper.AppendColor(cosForm.InternalStream, colorBuffer, 0, borderColorLength, true);
                oi = 2;
            }

            PDFColor interiorColor = this.InteriorColor;
            if (interiorColor != null)
            {
                int interiorColorLength = interiorColor.WriteComponents(colorBuffer, 0);
                StreamHelper.AppendColor(cosForm.InternalStream, colorBuffer, 0, interiorColorLength, false);
                oi++;
            }

            if (width > 0)
            {
                StreamHelper.Append(cosForm.InternalStream, new double[] { width });
                StreamHelper.Append(cosForm.InternalStream, "w");
            }

            if (style == PDFAnnotationBorderStyle.Dashed)
            {
                // A dashed style without a pattern falls back to 3 units on and 3 off.
                if (dashPattern == null)
                    dashPattern = new double[] { 3, 3 };

                StreamHelper.Append(cosForm.InternalStream, "[");
                StreamHelper.Append(cosForm.InternalStream, dashPattern);
                StreamHelper.Append(cosForm.InternalStream, "]d");
            }

            // Bézier control-point factor that lets each of the four cubic curves approximate a
            // quarter of the ellipse.
            double ro = 0.552299976348877;
            double cx = boundingBoxWidth / 2;
            double cy = boundingBoxHeight / 2;
            // The radii shrink by half the line width so the stroke stays inside the box, plus a
            // 1-unit margin. For example, a 100x60 box with width 2 gives cx = 50, cy = 30, rx =
            // 48 and ry = 28.
            double rx = (boundingBoxWidth - width) / 2 - 1;
            double ry = (boundingBoxHeight - width) / 2 - 1;

            // The path starts at the rightmost point. It then runs counterclockwise through the
            // top, left and bottom quarter curves back to the start.
            StreamHelper.Append(cosForm.InternalStream, new double[] { cx + rx, cy });
            StreamHelper.Append(cosForm.InternalStream, "m");

            StreamHelper.Append(cosForm.InternalStream, new double[] { cx + rx, cy + ry * ro, cx + rx * ro, cy + ry, cx, cy + ry });
            StreamHelper.Append(cosForm.InternalStream, "c");

            StreamHelper.Append(cosForm.InternalStream, new double[] { cx - rx * ro, cy + ry, cx - rx, cy + ry * ro, cx - rx, cy });
            StreamHelper.Append(cosForm.InternalStream, "c");

            StreamHelper.Append(cosForm.InternalStream, new double[] { cx - rx, cy - ry * ro, cx - rx * ro, cy - ry, cx, cy - ry });
            StreamHelper.Append(cosForm.InternalStream, "c");

            StreamHelper.Append(cosForm.InternalStream, new double[] { cx + rx * ro, cy - ry, cx + rx, cy - ry * ro, cx + rx, cy });
            StreamHelper.Append(cosForm.InternalStream, "c");
            StreamHelper.Append(cosForm.InternalStream, op[oi] + " n");

            // Encoding happens only after all content is appended, and the Filter entry is set to
            // match.
            cosForm.InternalStream = Filter.Encode(cosForm.InternalStream);
            cosForm[PDFNames.Filter] = PDFNames.FlateDecode;

            //insert created stream as AP dictionary normal appearance state
            PDFCosDictionary cosAppearance = new PDFCosDictionary();
            cosAppearance[PDFNames.N] = cosForm;
            // AP is replaced with a dictionary holding only N. The appearance field is refreshed
            // from the same form so both stay in step.
            this.AnnotationDictionary[PDFNames.AP] = cosAppearance;
            appearance = new PDFAnnotationAppearance(cosForm);
        }
        #endregion
    }
}
