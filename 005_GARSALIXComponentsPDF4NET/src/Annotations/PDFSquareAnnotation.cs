/*
 * Models a rectangle annotation whose look is rebuilt by ProcessStub from the setters of the
 * interior colour (/IC), border colour (/C), border width, Border and the ClearConnection
 * rectangle. ProcessStub builds a Form XObject sized to that rectangle and turned by Rotation, and
 * adds a transparency graphics state when Opacity is below 1. It then draws one inset rectangle
 * that is stroked, filled, both or neither, depending on which colours are set and whether the
 * width is positive. The finished stream is compressed, stored as the normal appearance under /AP,
 * and wrapped in the appearance field.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class represents a Square annotation. A square (rectangle) annotation, whose displayed appearance is governed by
    /// a required appearance stream. The annotation shall not specify any action that causes a visible change. Valid when the
    /// Type key has the value Annot. For defautls refer to PDF 32000-1:2008 , table 170 , table 171
    /// </summary>
    public class PDFSquareAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Creates a new instance of the PDFSquareAnnotation class.
        /// </summary>
        public PDFSquareAnnotation()
        {
            // The defaults are a 1 by 1 rectangle at the origin and a red border colour [1 0 0]
            // with no interior colour, so the first appearance is a stroked red outline with the
            // default width of 1.
            FindFunction[PDFNames.Subtype] = PDFNames.Square;
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[4] { 0.0, 0.0, 1.0, 1.0 });
            FindFunction[PDFNames.C] = new PDFCosArray(new double[3]
            {
                1.0,
                0.0,
                0.0
            });
            annotationType = PDFAnnotationType.Square;
            ProcessStub();
        }

        internal PDFSquareAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // A loaded annotation keeps its stored dictionary, and no appearance is built here.
            annotationType = PDFAnnotationType.Square;
        }

        /// <summary>
        /// Gets or sets the annotation's background color.
        /// </summary>
        /// <value>
        /// The annotation's background color.
        /// </value>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor result = null;
                // The fill colour is read from /IC; null is returned when it is absent or its
                // array length is not 1, 3 or 4.
                if (FindFunction[PDFNames.IC] is PDFCosArray pDFCosArray)
                {
                    double[] array = pDFCosArray.AllocateBuilder();
                    switch (array.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(array[0]);
                            break;
                        case 3:
                            result = new PDFRgbColor((byte)(255.0 * array[0] + 0.5), (byte)(255.0 * array[1] + 0.5), (byte)(255.0 * array[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(array[0], array[1], array[2], array[3]);
                            break;
                    }
                }
                return result;
            }
            set
            {
                if (InteriorColor != value)
                {
                    if (value != null)
                    {
                        if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                        {
                            throw new ArgumentOutOfRangeException("InteriorColor", "InteriorColor must be Gray, RGB or CMYK.");
                        }
                        double[] values = value.InsertQueue;
                        FindFunction[PDFNames.IC] = new PDFCosArray(values);
                    }
                    else
                    {
                        // Null removes /IC, so the rectangle is drawn without a fill.
                        FindFunction[PDFNames.IC] = null;
                    }
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation's border color.
        /// </summary>
        /// <value>
        /// The annotation's border color. If this value is null, the border color is same as the outline color.
        /// </value>
        public PDFColor BorderColor
        {
            get
            {
                PDFColor result = null;
                // The border colour shares /C with the red default that the constructor sets.
                if (FindFunction[PDFNames.C] is PDFCosArray pDFCosArray)
                {
                    double[] array = pDFCosArray.AllocateBuilder();
                    switch (array.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(array[0]);
                            break;
                        case 3:
                            result = new PDFRgbColor((byte)(255.0 * array[0] + 0.5), (byte)(255.0 * array[1] + 0.5), (byte)(255.0 * array[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(array[0], array[1], array[2], array[3]);
                            break;
                    }
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("BorderColor", "BorderColor must be Gray, RGB or CMYK.");
                    }
                    double[] values = value.InsertQueue;
                    FindFunction[PDFNames.C] = new PDFCosArray(values);
                }
                else
                {
                    // Null removes /C, and ProcessStub then draws no stroke.
                    FindFunction[PDFNames.C] = null;
                }
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the border width.
        /// </summary>
        /// <value>
        /// The border width. Default value: 1.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">Value</exception>
        public double BorderWidth
        {
            get
            {
                // 1.0 is returned when there is no /BS dictionary.
                double result = 1.0;
                if (FindFunction[PDFNames.BS] is PDFCosDictionary pDFCosDictionary)
                {
                    result = pDFCosDictionary.ProcessStub("/W", 1.0);
                }
                return result;
            }
            set
            {
                // Negative widths throw. Zero is accepted, and ProcessStub then emits neither the
                // stroke nor the w operator.
                if (value < 0.0)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }
                if (value != BorderWidth)
                {
                    // A missing /BS dictionary is created on demand and given its /S entry before
                    // the width is stored.
                    PDFCosDictionary pDFCosDictionary = FindFunction[PDFNames.BS] as PDFCosDictionary;
                    if (pDFCosDictionary == null)
                    {
                        pDFCosDictionary = new PDFCosDictionary();
                        FindFunction[PDFNames.BS] = pDFCosDictionary;
                        pDFCosDictionary[PDFNames.S] = PDFNames.S;
                    }
                    pDFCosDictionary[PDFNames.W] = new PDFCosNumber(value);
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Cached wrapper over the /BS dictionary, used by the Border property.
        /// </summary>
        protected PDFAnnotationBorder border;

        /// <summary>
        /// Gets or sets the annotation border (/BS): width, style and dash pattern.
        /// </summary>
        public PDFAnnotationBorder Border
        {
            // With no cached wrapper and no /BS dictionary, the getter returns null.
            get
            {
                // A /BS dictionary already there (loaded, or made by BorderWidth) is wrapped on first use.
                if (border == null && FindFunction[PDFNames.BS] is PDFCosDictionary bs)
                    border = new PDFAnnotationBorder(bs) { AnnotationObject = this };
                return border;
            }
            set
            {
                border = value;
                if (border != null)
                {
                    // The wrapper's COS object is stored as /BS, and AnnotationObject points the
                    // wrapper back at this annotation.
                    FindFunction[PDFNames.BS] = border.CosObject;
                    border.AnnotationObject = this;
                    ProcessStub();
                }
                else
                {
                    // Null removes /BS, after which BorderWidth falls back to 1.
                    FindFunction[PDFNames.BS] = null;
                }
            }
        }

        internal override PDFStandardRectangle ClearConnection
        {
            get
            {
                return base.ClearConnection;
            }
            set
            {
                // ProcessStub follows the rectangle change because the appearance size is taken
                // from ClearConnection.
                base.ClearConnection = value;
                ProcessStub();
            }
        }

        internal override void ProcessStub()
        {
            // Builds a Form XObject (Type /XObject, Subtype /Form, FormType 1) with a /PDF ProcSet
            // resource.
            PDFCosStream pDFCosStream = new PDFCosStream();
            pDFCosStream[PDFNames.Type] = PDFNames.XObject;
            pDFCosStream[PDFNames.Subtype] = PDFNames.Form;
            pDFCosStream[PDFNames.FormType] = new PDFCosNumber(1.0);
            PDFCosArray pDFCosArray = new PDFCosArray();
            pDFCosArray.Add(PDFNames.PDF);
            PDFCosDictionary pDFCosDictionary = new PDFCosDictionary();
            pDFCosDictionary[PDFNames.ProcSet] = pDFCosArray;
            string value = "";
            // Only opacities in [0, 1) get a graphics state: a resource named /Opacity with both
            // CA and ca set to the value, invoked by "/Opacity gs" at the start of the content. A
            // value of 1.0, or one out of range, adds nothing.
            if (Opacity < 1.0 && Opacity >= 0.0)
            {
                PDFCosDictionaryContainer objToControl = new PDFCosDictionaryContainer();
                objToControl[PDFNames.Type] = PDFNames.ExtGState;
                objToControl[PDFNames.CA] = new PDFCosNumber(Opacity);
                objToControl[PDFNames.ca] = new PDFCosNumber(Opacity);
                PDFCosDictionary pDFCosDictionary2 = new PDFCosDictionary();
                pDFCosDictionary2["/Opacity"] = objToControl;
                pDFCosDictionary[PDFNames.ExtGState] = pDFCosDictionary2;
                value = "/Opacity gs\r\n";
            }
            pDFCosStream[PDFNames.Resources] = pDFCosDictionary;
            PDFStandardRectangle clearConnection = ClearConnection;
            double num = clearConnection.Width;
            double num2 = clearConnection.Height;
            int rotation = Rotation;
            // Quarter-turn rotations swap width and height: a 100 by 50 rectangle at Rotation 90
            // gets BBox 0 0 50 100.
            if (rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
            {
                num = clearConnection.Height;
                num2 = clearConnection.Width;
            }
            double[] values = new double[4]
            {
                0.0,
                0.0,
                num,
                num2
            };
            pDFCosStream[PDFNames.BBox] = new PDFCosArray(values);
            // The /Matrix comes from SelectionLoader.AddAddin, applied to the BBox values and the
            // rotation.
            double[] values2 = SelectionLoader.AddAddin(values, rotation);
            pDFCosStream[PDFNames.Matrix] = new PDFCosArray(values2);
            pDFCosStream.InternalStream = new PDFBlockStream();
            AspectType.CloneServer(pDFCosStream.InternalStream, value);
            double num3 = BorderWidth;
            // Paint operators indexed by num4: 0 paints nothing, 1 is f (fill), 2 is S (stroke)
            // and 3 is B (fill and stroke).
            string[] array = new string[4]
            {
                "",
                "f",
                "S",
                "B"
            };
            int num4 = 0;
            int start;
            // A border colour counts only when the width is positive. It sets num4 to 2 and is
            // emitted with the flag true, while the interior colour below is emitted with false.
            if (BorderColor != null && num3 > 0.0)
            {
                start = BorderColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(pDFCosStream.InternalStream, doubleBuffer, 0, start, true);
                num4 = 2;
            }
            int start2;
            if (InteriorColor != null)
            {
                start2 = InteriorColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(pDFCosStream.InternalStream, doubleBuffer, 0, start2, false);
                // Adding 1 for a fill gives 1 with no stroke or 3 with one; for example, both
                // colours with width 1 end in B.
                num4++;
            }
            if (num3 > 0.0)
            {
                // The w operator is written only for positive widths.
                AspectType.ResolvePartition(pDFCosStream.InternalStream, new double[] { num3 });
                AspectType.CloneServer(pDFCosStream.InternalStream, "w\n");
            }
            // The path is inset by half the width so the stroke, which is centred on it, stays
            // inside the BBox: width 4 on a 100 by 50 box gives re 2 2 96 46.
            AspectType.ResolvePartition(pDFCosStream.InternalStream, new double[] { num3 / 2.0, num3 / 2.0, num - num3, num2 - num3 });
            AspectType.CloneServer(pDFCosStream.InternalStream, "re\n");
            AspectType.CloneServer(pDFCosStream.InternalStream, array[num4] + "\n");
            // The content is passed through Filter.ConnectQueue and marked /FlateDecode before it
            // is stored.
            pDFCosStream.InternalStream = Filter.ConnectQueue(pDFCosStream.InternalStream);
            pDFCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosDictionary pDFCosDictionary3 = new PDFCosDictionary();
            pDFCosDictionary3[PDFNames.N] = pDFCosStream;
            // A new /AP dictionary holding only /N replaces any earlier appearance entry, and the
            // appearance field wraps the same stream.
            FindFunction[PDFNames.AP] = pDFCosDictionary3;
            appearance = new PDFAnnotationAppearance(pDFCosStream);
        }
    }
}
