/*
 * Models a PDF text markup annotation (highlight, underline, strike-out or squiggly) stored in a
 * COS dictionary, and keeps its drawn appearance in step with its data. The property setters write
 * the Subtype, QuadPoints, Rect and C entries of internalDictionary and then call PublishEmulator.
 * PublishEmulator reads those entries back to build a Form XObject and stores it as the
 * annotation's normal appearance. Coordinates are kept in standard page space, and
 * DisplayQuadPoints converts to and from display space through the page. Quad points are drawn
 * relative to the lower-left corner of RebuildPartition, so that position must already be stored
 * when the appearance is rebuilt.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDFTextMarkupAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// A new annotation starts as a highlight over the unit rectangle 0,0,1,1 with the
        /// three-component color 1,1,0, which TextMarkupColor reads back as RGB 255,255,0 (yellow).
        /// No QuadPoints are set yet, so the first appearance uses the no-quad-point branches in
        /// PublishEmulator.
        /// </summary>
        public PDFTextMarkupAnnotation()
        {
            internalDictionary[PDFNames.Subtype] = PDFNames.Highlight;
            internalDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            internalDictionary[PDFNames.C] = new PDFCosArray(new double[] { 1, 1, 0 });
            this.annotationType = PDFAnnotationType.TextMarkup;
            // Building the appearance here gives the new dictionary an AP entry before any
            // property is changed.
            PublishEmulator();
        }

        /// <summary>
        /// Wraps a dictionary that already exists. No appearance is rebuilt, so whatever AP entry
        /// lastHandler already holds stays in place until a setter runs.
        /// </summary>
        internal PDFTextMarkupAnnotation(PDFCosDictionary lastHandler)
            : base(lastHandler)
        {
            this.annotationType = PDFAnnotationType.TextMarkup;
        }

        /// <summary>
        /// Maps the Subtype name to the enum. A missing or unrecognized subtype reads as Highlight,
        /// which is also the starting value of type.
        /// </summary>
        public PDFTextMarkupAnnotationType TextMarkupType
        {
            get
            {
                PDFTextMarkupAnnotationType type = PDFTextMarkupAnnotationType.Highlight;
                string tmpstring = internalDictionary.GetDeviceValueAsName(PDFNames.Subtype, "");
                if (tmpstring == PDFNames.Highlight.Name)
                {
                    type = PDFTextMarkupAnnotationType.Highlight;
                }
                else if (tmpstring == PDFNames.Squiggly.Name)
                {
                    type = PDFTextMarkupAnnotationType.Squiggly;
                }
                else if (tmpstring == PDFNames.StrikeOut.Name)
                {
                    type = PDFTextMarkupAnnotationType.StrikeOut;
                }
                else if (tmpstring == PDFNames.Underline.Name)
                {
                    type = PDFTextMarkupAnnotationType.Underline;
                }
                return type;
            }
            set
            {
                // The getter reports unknown subtypes as Highlight, so assigning Highlight to such
                // an annotation counts as no change and leaves Subtype and the appearance as they
                // are.
                if (value != this.TextMarkupType)
                {
                    // The name is built from the enum member text, for example Underline becomes
                    // /Underline. The getter only recognizes it again if that text matches the
                    // corresponding PDFNames entry.
                    internalDictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Rebuild the position of the current markup annotation.
        /// Change this value will also change the outputting QuadPoints as the same coordinate system.
        /// </summary>
        internal override PDFStandardRectangle RebuildPartition
        {
            get
            {
                return base.RebuildPartition;
            }
            set
            {
                // The base value is stored first because PublishEmulator reads RebuildPartition
                // back for both the BBox size and the offset it subtracts from quad points.
                base.RebuildPartition = value;
                // One quadrilateral is written in the order upper-left, upper-right, lower-left,
                // lower-right, the index layout PublishEmulator relies on. A partition of
                // 10,20,110,40 stores 10,40, 110,40, 10,20, 110,20. Any earlier QuadPoints holding
                // several quadrilaterals are replaced by this single one.
                this.internalDictionary[PDFNames.QuadPoints] = new PDFCosArray(new double[]{
                    value.LLX,value.URY,value.URX,value.URY,value.LLX,value.LLY,value.URX,value.LLY});

                PublishEmulator();
            }
        }

        /// <summary>
        /// Position of the markup annotation.
        /// </summary>
        public PDFPoint[] DisplayQuadPoints
        {
            get
            {
                // Stays null when no QuadPoints array is stored, and that null is what the getter
                // returns.
                PDFPoint[] retValue = null;
                PDFCosArray quadPointsArray = internalDictionary[PDFNames.QuadPoints] as PDFCosArray;
                if (quadPointsArray != null)
                {
                    // Numbers are paired into points, and an odd trailing number is dropped by the
                    // integer division; for example, 9 numbers give 4 points.
                    retValue = new PDFPoint[quadPointsArray.Length / 2];
                    for (int i = 0; i < retValue.Length; i++)
                    {
                        retValue[i] = new PDFPoint(quadPointsArray.GetElementAsNumber(2 * i), quadPointsArray.GetElementAsNumber(2 * i + 1));
                    }
                }

                // Without a page the points come back in standard coordinates, unconverted. The
                // same property can therefore yield either coordinate system, depending on whether
                // page is set.
                if (page != null && retValue != null)
                {
                    for (int i = 0; i < retValue.Length; i++)
                    {
                        retValue[i] = page.ConvertStandardPointToDisplayPoint(retValue[i]);
                    }
                }
                return retValue;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // The setter needs page to convert each display point into standard space.
                if (page == null)
                {
                    throw new ArgumentException("To set DisplayQuadPoints proper, Page property can't be null.");
                }
                // Points are stored in the order given, so each group of four must already be
                // upper-left, upper-right, lower-left, lower-right for PublishEmulator to draw it
                // as intended.
                if (value.Length % 4 != 0)
                {
                    throw new ArgumentException("The length of value must be exactly divided by 4.");
                }

                // The extremes start far outside ordinary coordinates so that the first converted
                // point replaces them. After the loop they hold the bounding box of all points.
                double llx = 999999, urx = -999999;
                double lly = 999999, ury = -999999;
                PDFCosArray standardQuadPoints = new PDFCosArray();
                for (int i = 0; i < value.Length; i++)
                {
                    // Both the bounds and the stored numbers use the converted standard
                    // coordinates, not the display values passed in.
                    PDFPoint temp = page.ConvertDisplayPointToStandardPoint(value[i]);
                    if (temp.X < llx)
                    {
                        llx = temp.X;
                    }
                    if (temp.X > urx)
                    {
                        urx = temp.X;
                    }

                    if (temp.Y < lly)
                    {
                        lly = temp.Y;
                    }
                    if (temp.Y > ury)
                    {
                        ury = temp.Y;
                    }
                    standardQuadPoints.Add(new PDFCosNumber(temp.X));
                    standardQuadPoints.Add(new PDFCosNumber(temp.Y));
                }
                this.internalDictionary[PDFNames.QuadPoints] = standardQuadPoints;
                // Rect becomes the bounding box of every quadrilateral. For example, standard
                // points (10,40),(110,40),(10,20),(110,20) give 10,20,110,40.
                this.internalDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { llx, lly, urx, ury });

                PublishEmulator();
            }
        }

        public PDFColor TextMarkupColor
        {
            get
            {
                // Stays null when C is missing or has a component count other than 1, 3 or 4.
                PDFColor retValue = null;
                PDFCosArray colorArray = internalDictionary[PDFNames.C] as PDFCosArray;
                if (colorArray != null)
                {
                    double[] colors = colorArray.Search();
                    switch (colors.Length)
                    {
                        case 1:
                            retValue = new PDFGrayColor(colors[0]);
                            break;
                        case 3:
                            // RGB components in the 0 to 1 range are scaled to bytes with
                            // rounding: 0.5 gives 255*0.5+0.5 = 128.5, truncated to 128.
                            retValue = new PDFRgbColor((byte)(255 * colors[0] + 0.5), (byte)(255 * colors[1] + 0.5), (byte)(255 * colors[2] + 0.5));
                            break;
                        case 4:
                            retValue = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
                            break;
                        default:
                            break;
                    }
                }
                return retValue;
            }
            set
            {
                if (value != null)
                {
                    // Other color spaces are rejected before anything is written, so C and the
                    // appearance stay unchanged.
                    if ((value.ColorSpace.Type != PDFColorSpaceType.Gray) && (value.ColorSpace.Type != PDFColorSpaceType.Rgb) && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
                    {
                        throw new ArgumentOutOfRangeException("TextMarkupColor", "Only Gray,Rgb and Cmyk color are valid for TextMarkupColor.");
                    }

                    // The array length stored here is what the getter later uses to choose gray,
                    // RGB or CMYK.
                    double[] colors = value.ToActivityValueArray();
                    this.internalDictionary[PDFNames.C] = new PDFCosArray(colors);
                }
                else
                {
                    // Clearing C makes the getter return null, and PublishEmulator then skips all
                    // drawing.
                    this.internalDictionary[PDFNames.C] = null;
                }

                PublishEmulator();
            }
        }

        /// <summary>
        /// Rebuilds the normal appearance as a Form XObject. Resources and bounding box are set
        /// first, then the color and subtype select one of four drawing styles, and finally the
        /// finished stream replaces AP. Every path is shifted by the lower-left corner of
        /// RebuildPartition so it lands inside a BBox that starts at 0,0.
        /// </summary>
        internal override void PublishEmulator()
        {
            PDFCosStream appearanceStream = new PDFCosStream();

            appearanceStream[PDFNames.Type] = PDFNames.XObject;
            appearanceStream[PDFNames.Subtype] = PDFNames.Form;
            appearanceStream[PDFNames.FormType] = new PDFCosNumber(1);

            //ProcSet
            PDFCosArray procSetArray = new PDFCosArray();
            procSetArray.Add(PDFNames.PDF);
            PDFCosDictionary tmpDictionary = new PDFCosDictionary();
            tmpDictionary[PDFNames.ProcSet] = procSetArray;

            //ExtGState
            PDFCosDictionaryContainer extGStateDictionaryContainer = new PDFCosDictionaryContainer();
            extGStateDictionaryContainer[PDFNames.Type] = PDFNames.ExtGState;
            // Transparency entries are added only below full opacity. CA applies to the stroked
            // styles (underline, strike-out, squiggly) and ca to the fill used by highlights.
            if (Opacity < 1.0)
            {
                extGStateDictionaryContainer[PDFNames.CA] = new PDFCosNumber(Opacity);
                extGStateDictionaryContainer[PDFNames.ca] = new PDFCosNumber(Opacity);
            }
            // The Multiply blend mode is always set, so the markup color is combined with the page
            // content beneath it instead of covering the text.
            extGStateDictionaryContainer[PDFNames.BM] = PDFNames.Multiply;
            PDFCosDictionary extGStateDictionary = new PDFCosDictionary();
            extGStateDictionary["AN0"] = extGStateDictionaryContainer;
            tmpDictionary[PDFNames.ExtGState] = extGStateDictionary;

            string markupAnnotationFormLabel = "MA0";

            appearanceStream[PDFNames.Resources] = tmpDictionary;

            PDFStandardRectangle partition = this.RebuildPartition;
            double partitionWidth = partition.Width;
            double partitionHeight = partition.Height;
            int rotation = Rotation;
            // A rotation of 90 or 270 in either direction swaps width and height, so a 100 by 20
            // partition at 90 gets BBox 0,0,20,100. Other values, such as 180, keep the original
            // size.
            if (rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
            {
                partitionWidth = partition.Height;
                partitionHeight = partition.Width;
            }

            double[] bbox = new double[] { 0, 0, partitionWidth, partitionHeight };
            appearanceStream[PDFNames.BBox] = new PDFCosArray(bbox);
            // The result of PageHelper.FindProject for this BBox and rotation becomes the form
            // Matrix.
            double[] matrix = PageHelper.FindProject(bbox, rotation);
            appearanceStream[PDFNames.Matrix] = new PDFCosArray(matrix);

            appearanceStream.InternalStream = new PDFBlockStream();
            ContentGenerator cg = new ContentGenerator(appearanceStream.InternalStream, markupAnnotationFormLabel);

            // The color is read through the property, so a C array of unsupported length behaves
            // like no color and nothing is drawn.
            PDFColor color = this.TextMarkupColor;

            PDFCosArray quadPointsArray = internalDictionary[PDFNames.QuadPoints] as PDFCosArray;
            double[] quadPoints = null;
            int length = 0;
            double llx = 0.0;
            double lly = 0.0;
            if (quadPointsArray != null)
            {
                quadPoints = quadPointsArray.Search();
                // Each quadrilateral uses eight numbers, and leftovers that do not fill a group
                // are ignored; for example, 20 numbers give 2 quadrilaterals.
                length = quadPoints.Length / 8;
                // Quad points are in page space while the form starts at 0,0, so every coordinate
                // below subtracts this rectangle's lower-left corner. A point at x=110 with LLX 10
                // is drawn at x=100.
                PDFStandardRectangle outputRectangle = this.RebuildPartition;
                llx = outputRectangle.LLX;
                lly = outputRectangle.LLY;
            }

            if (color != null)
            {
                // BuildForm fills doubleBuffer from offset 0 with the color's values, and its
                // return value is passed to PaintColor together with the same buffer.
                int tmpColorComponentOrder = color.BuildForm(doubleBuffer, 0);
                switch (this.TextMarkupType)
                {
                    case PDFTextMarkupAnnotationType.Highlight:
                        // Highlight passes false to PaintColor, while the stroked styles below
                        // pass true; only the highlight fills its path.
                        cg.PaintColor(appearanceStream.InternalStream, doubleBuffer, 0, tmpColorComponentOrder, false);
                        if (length != 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                int tmp = i * 8;
                                // Corners are visited upper-left, upper-right, lower-right,
                                // lower-left, which departs from the stored order so the outline
                                // does not cross itself. Each quadrilateral is filled on its own.
                                cg.PointList(new double[] { quadPoints[tmp] - llx, quadPoints[tmp + 1] - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                                cg.PointList(new double[] { quadPoints[tmp + 2] - llx, quadPoints[tmp + 3] - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                cg.PointList(new double[] { quadPoints[tmp + 6] - llx, quadPoints[tmp + 7] - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                cg.PointList(new double[] { quadPoints[tmp + 4] - llx, quadPoints[tmp + 5] - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.fill);
                            }
                        }
                        else
                        {
                            // Without quad points, the fill covers a rectangle sized by the
                            // partition width and height.
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.setMiterJoin);
                            cg.PointList(new double[] { partitionWidth, partitionHeight });
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.rectangle);
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.fill);
                        }
                        break;
                    case PDFTextMarkupAnnotationType.Underline:
                        cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.setButtJoin);
                        cg.PaintColor(appearanceStream.InternalStream, doubleBuffer, 0, tmpColorComponentOrder, true);
                        if (length > 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                int tmp = i * 8;
                                // The line follows the bottom edge from lower-left to lower-right,
                                // raised by 0.5 units. With LL at 10,20 and offsets 10,20, it
                                // starts at 0,0.5.
                                cg.PointList(new double[] { quadPoints[tmp + 4] - llx, quadPoints[tmp + 5] + 0.5 - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                                cg.PointList(new double[] { quadPoints[tmp + 6] - llx, quadPoints[tmp + 7] + 0.5 - lly });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                            }
                        }
                        else
                        {
                            // Without quad points, a single line is stroked using only the
                            // partition width.
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);
                            cg.PointList(new double[] { partitionWidth });
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                        }
                        break;
                    case PDFTextMarkupAnnotationType.StrikeOut:
                        cg.PaintColor(appearanceStream.InternalStream, doubleBuffer, 0, tmpColorComponentOrder, true);
                        if (length > 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                int tmp = i * 8;
                                // The strike line joins the midpoint of the left edge (upper-left
                                // and lower-left) to the midpoint of the right edge. For UL 10,40
                                // and LL 10,20 the start is 10,30 before the offset is subtracted.
                                double llxTemp = (quadPoints[tmp] + quadPoints[tmp + 4]) / 2.0 - llx;
                                double llyTemp = (quadPoints[tmp + 1] + quadPoints[tmp + 5]) / 2.0 - lly;
                                double urxTemp = (quadPoints[tmp + 2] + quadPoints[tmp + 6]) / 2.0 - llx;
                                double uryTemp = (quadPoints[tmp + 3] + quadPoints[tmp + 7]) / 2.0 - lly;

                                cg.PointList(new double[] { llxTemp, llyTemp });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                                cg.PointList(new double[] { urxTemp, uryTemp });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                            }
                        }
                        else
                        {
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.setButtJoin);
                            // Without quad points, the line runs across the partition at half its
                            // height.
                            cg.PointList(new double[] { partitionHeight / 2.0 });
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                            cg.PointList(new double[] { partitionWidth, partitionHeight / 2.0 });
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                        }

                        break;
                    case PDFTextMarkupAnnotationType.Squiggly:
                        cg.PaintColor(appearanceStream.InternalStream, doubleBuffer, 0, tmpColorComponentOrder, true);
                        if (length > 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                int tmp = i * 8;
                                // The squiggle follows the bottom edge, from lower-left to
                                // lower-right.
                                double llxTemp = quadPoints[tmp + 4] - llx;
                                double llyTemp = quadPoints[tmp + 5] - lly;
                                double urxTemp = quadPoints[tmp + 6] - llx;
                                double uryTemp = quadPoints[tmp + 7] - lly;
                                // Only a bottom edge that is exactly horizontal, as compared with
                                // ==, gets the zigzag. A tilted edge gets a plain straight line
                                // instead.
                                if (llyTemp == uryTemp)
                                {
                                    cg.PointList(new double[] { llxTemp, llyTemp });
                                    cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                                    bool reverse = true;
                                    double wholeLength = 2.0;
                                    double halfLength = wholeLength;
                                    // Zigzag steps of 2 units alternate between 2 units up and the
                                    // baseline: x=2 at +2, x=4 at 0, x=6 at +2. It stops before
                                    // the width of the quadrilateral.
                                    for (double j = halfLength; j < urxTemp - llxTemp; j += halfLength)
                                    {
                                        cg.PointList(new double[] { llxTemp + j, llyTemp + (reverse ? halfLength : 0) });
                                        cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);
                                        reverse = !reverse;
                                    }

                                    cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                                }
                                else
                                {
                                    cg.PointList(new double[] { llxTemp, llyTemp });
                                    cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                                    cg.PointList(new double[] { urxTemp, uryTemp });
                                    cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);

                                    cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                                }
                            }
                        }
                        else
                        {
                            // Without quad points, the zigzag starts at the form origin and runs
                            // across the partition width; a width of 7 gives vertices at x=2, 4
                            // and 6.
                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.moveTo);

                            bool reverse = true;
                            double wholeLength = 2.0;
                            double halfLength = wholeLength;
                            for (double j = halfLength; j < partitionWidth; j += halfLength)
                            {
                                cg.PointList(new double[] { j, reverse ? halfLength : 0 });
                                cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.lineTo);
                                reverse = !reverse;
                            }

                            cg.AddText(appearanceStream.InternalStream, ContentGenerator.TextOperatorType.stroke);
                        }
                        break;
                    default:
                        break;
                }
            }

            // The Filter entry declares FlateDecode, so the stream returned by
            // Filter.UncheckAspect must hold Flate-encoded data for readers to decode it.
            appearanceStream.InternalStream = Filter.UncheckAspect(appearanceStream.InternalStream);
            appearanceStream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosDictionary apDictionary = new PDFCosDictionary();
            // AP gets only a normal appearance N, which replaces any previous AP dictionary along
            // with its other appearance entries.
            apDictionary[PDFNames.N] = appearanceStream;
            internalDictionary[PDFNames.AP] = apDictionary;
            // The appearance field wraps the same stream object that was just written to AP.
            appearance = new PDFAnnotationAppearance(appearanceStream);
        }
    }
}
