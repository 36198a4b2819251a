/*
 * Models a square markup annotation stored in a COS dictionary, and rebuilds its normal appearance
 * stream whenever a property that changes its look is set. The public constructor fills in
 * Subtype, a unit Rect and a red stroke color, then builds the appearance. The internal
 * constructor wraps an existing dictionary and leaves its appearance as it is. The InteriorColor,
 * Border and Rect setters write through to the dictionary and then call UpdateAppearance.
 * UpdateAppearance emits a rotation-aware Form XObject with optional opacity, stores it under AP/N
 * and caches it in the appearance field.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;


namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Class representing square annotation
    /// </summary>
    public class PDFSquareAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Backing field for Border; only the Border setter assigns it, so an annotation wrapped
        /// from an existing dictionary reports a null Border even if that dictionary has a BS
        /// entry.
        /// </summary>
        protected PDFAnnotationBorder border;

        public PDFSquareAnnotation()
            : base()
        {
            Cos[PDFNames.Subtype] = PDFNames.Square;

            // A default unit rectangle gives UpdateAppearance a size to work with before the
            // caller sets a real Rect.
            Cos[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            Cos[PDFNames.C] = new PDFCosArray(new double[] { 1, 0, 0 });

            annotationType = PDFAnnotationType.Square;

            // Builds the appearance right away so that a new annotation already carries an AP
            // entry.
            this.UpdateAppearance();
        }

        internal PDFSquareAnnotation(PDFCosDictionary ex)
            : base(ex)
        {
            // No appearance rebuild here, so the AP already in the wrapped dictionary is kept.
            annotationType = PDFAnnotationType.Square;
        }

        /// <summary>
        /// Gets or sets interior color of the annotation
        /// </summary>
        public PDFColor InteriorColor // IC
        {
            get
            {
                PDFColor res = null;

                PDFCosArray iC = Cos[PDFNames.IC] as PDFCosArray;

                if (iC != null)
                {
                    double[] p = iC.ToDoubleArray();

                    // The component count picks the color type, and any count other than 1, 3 or 4
                    // yields null; for RGB, 0.5 becomes (byte)(127.5 + 0.5) = 128.
                    switch (p.Length)
                    {
                        case 1:
                            res = new PDFGrayColor(p[0]);
                            break;
                        case 3:
                            res = new PDFRgbColor((byte)(255.0 * p[0] + 0.5),
                                                  (byte)(255.0 * p[1] + 0.5),
                                                  (byte)(255.0 * p[2] + 0.5));
                            break;
                        case 4:
                            res = new PDFCmykColor(p[0], p[1], p[2], p[3]);
                            break;
                    }
                }
                return res;
            }
            set
            {
                // The write and the rebuild happen only when the new value differs from the
                // decoded current one under PDFColor's != operator.
                if (InteriorColor != value)
                {
                    if (value != null)
                    {
                        // Only these three spaces are accepted, matching the 1, 3 and 4 component
                        // counts that the getter can decode back.
                        if (value.ColorSpace.Type != PDFColorSpaceType.Gray
                            && value.ColorSpace.Type != PDFColorSpaceType.Rgb
                            && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                        {
                            throw new ArgumentOutOfRangeException("value", "Square annotation IC property supports gray, RGB and CMYK colors only");
                        }

                        double[] p = value.Values;

                        Cos[PDFNames.IC] = new PDFCosArray(p);
                    }
                    else
                    {
                        Cos[PDFNames.IC] = null;
                    }

                    this.UpdateAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets annotation border
        /// </summary>
        public PDFAnnotationBorder Border // BS
        {
            get
            {
                return border;
            }
            set
            {
                border = value;

                // Setting null removes BS but does not rebuild, so the last generated appearance
                // stays until another setter runs.
                if (border != null)
                {
                    Cos[PDFNames.BS] = border.Cos;
                    // Records this annotation as the owner of the border's dictionary.
                    border.CosOwner = this;

                    this.UpdateAppearance();
                }
                else
                {
                    Cos.Remove(PDFNames.BS);
                }
            }
        }

        /// <summary>
        /// Gets or sets annotation rectangle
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

                // The bounding box is derived from Rect, so any size change needs a new
                // appearance.
                this.UpdateAppearance();
            }
        }

        internal override void UpdateAppearance()
        {
            PDFCosStream stream = new PDFCosStream();
            stream[PDFNames.Type] = PDFNames.XObject;
            stream[PDFNames.Subtype] = PDFNames.Form;
            stream[PDFNames.FormType] = new PDFCosNumber(1);

            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);

            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSet;

            string opacityCommands = "";

            // Opacity in [0, 1) adds an ExtGState named axg that sets both stroke (CA) and fill
            // (ca) alpha; at 1 or outside the range, no gs operator is written.
            if (this.Opacity < 1 && this.Opacity >= 0)
            {
                PDFCosDictionaryContainer extGStateInner = new PDFCosDictionaryContainer();

                extGStateInner[PDFNames.Type] = PDFNames.ExtGState;
                extGStateInner[PDFNames.CA] = new PDFCosNumber(this.Opacity);
                extGStateInner[PDFNames.ca] = new PDFCosNumber(this.Opacity);

                PDFCosDictionary extGState = new PDFCosDictionary();
                extGState["axg"] = extGStateInner;

                resources[PDFNames.ExtGState] = extGState;

                opacityCommands = "/axg gs\n";
            }

            stream[PDFNames.Resources] = resources;

            PDFStandardRectangle r = this.Rect;

            double width = r.Width;
            double height = r.Height;

            int angle = Rotation;

            // Quarter turns swap the sides, so a 100 by 50 Rect at 90 degrees gets BBox 0 0 50 100
            // before the rotation matrix is applied.
            if (angle == 90 || angle == -90 || angle == 270 || angle == -270)
            {
                width = r.Height;
                height = r.Width;
            }

            var bBox = new double[] {0, 0, width, height};

            stream[PDFNames.BBox] = new PDFCosArray(bBox);

            var outMatrix = PageHelper.BuildRotationMatrix(bBox, angle);

            stream[PDFNames.Matrix] = new PDFCosArray(outMatrix);

            stream.InternalStream = new PDFBlockStream();

            ToolboxService.WriteString(stream.InternalStream, opacityCommands);

            // The index starts at 0, is set to 2 when a stroke color is written, then goes up by
            // one when an interior color is written, and selects the painting operator from this
            // table.
            string[] ops = { "", "f\n", "B\n", "S\n" };
            int opsInd = 0;

            double lWidth = 0;
            PDFAnnotationBorderStyle bStyle = PDFAnnotationBorderStyle.Solid;
            double[] dash = null;

            if (border != null)
            {
                lWidth = border.Width;
                bStyle = border.Style;
                dash = border.DashPattern;
            }

            PDFColor sColor = GetActualStrokeColor();

            // A stroke color is written only when the border has a positive width; GetComponents
            // fills the inherited doubleBuffer and returns the number of components.
            if (sColor != null && lWidth > 0)
            {
                int colorInd;

                colorInd = sColor.GetComponents(doubleBuffer, 0);

                ToolboxService.WriteColorOperator(stream.InternalStream, doubleBuffer, 0, colorInd, true);
                opsInd = 2;
            }

            if (InteriorColor != null)
            {
                int colorInd;

                colorInd = InteriorColor.GetComponents(doubleBuffer, 0);

                ToolboxService.WriteColorOperator(stream.InternalStream, doubleBuffer, 0, colorInd, false);

                opsInd++;
            }

            if (lWidth > 0)
            {
                ToolboxService.WriteNumbers(stream.InternalStream, new double[] { lWidth });
                ToolboxService.WriteString(stream.InternalStream, "w\n");
            }

            if (bStyle == PDFAnnotationBorderStyle.Dashed)
            {
                // A dashed border with no pattern falls back to 3 on, 3 off, with phase 0.
                if (dash == null)
                {
                    dash = new double[] { 3, 3 };
                }

                ToolboxService.WriteString(stream.InternalStream, "[");

                ToolboxService.WriteNumbers(stream.InternalStream, dash);

                ToolboxService.WriteString(stream.InternalStream, "] 0 d\n");
            }

            // The rectangle is inset by half the line width so the stroke stays inside the BBox:
            // width 100, height 50 and line width 2 give 1 1 98 48.
            ToolboxService.WriteNumbers(stream.InternalStream,
                                        new double[] { lWidth / 2, lWidth / 2, width - lWidth, height - lWidth });

            ToolboxService.WriteString(stream.InternalStream, "re\n");

            ToolboxService.WriteString(stream.InternalStream, ops[opsInd] + "Q\n");

            // The content is compressed, and the Filter entry is set to FlateDecode so readers
            // decode it.
            stream.InternalStream = Filter.CompressFlow(stream.InternalStream);

            stream[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosDictionary ap = new PDFCosDictionary();
            ap[PDFNames.N] = stream;

            // Each call replaces the whole AP dictionary, and the appearance field is updated to
            // the same stream.
            Cos[PDFNames.AP] = ap;

            appearance = new PDFAnnotationAppearance(stream);
        }
    }
}
