/*
 * Models a highlight, squiggly, strike-out or underline annotation on the dictionary reached
 * through FindFunction. The constructor and the setters for type, rectangle and color each write
 * their entries and then call ProcessStub. ProcessStub rebuilds the normal appearance from the
 * current subtype, rectangle, rotation, opacity and color. It builds a Form XObject stream with
 * resources, BBox, Matrix and drawing operators, sets FlateDecode as its filter, and stores it
 * under /AP /N and in the appearance field. A change made directly to the dictionary does not
 * refresh the appearance until one of these setters runs.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;


namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>A class that models a text markup annotation in PDF document.
    /// </summary>
    public class PDFTextMarkupAnnotation : PDFMarkupAnnotation
    {

        /// <summary>
        /// Creates a new instance of PDFTextMarkupAnnotation type.
        /// </summary>
        public PDFTextMarkupAnnotation()
        {
            // The defaults are a Highlight subtype, a 1×1 rectangle at the origin and a
            // three-component color. The TextMarkupColor getter reads 1 1 0 as RGB (255, 255, 0),
            // because (byte)(255.0 * 1 + 0.5) = 255.
            FindFunction[PDFNames.Subtype] = PDFNames.Highlight;

            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });

            FindFunction[PDFNames.C] = new PDFCosArray(new double[] { 1, 1, 0 });

            annotationType = PDFAnnotationType.TextMarkup;

            // The appearance is built at once, so a new annotation already has an /AP entry.
            ProcessStub();
        }

        /// <summary>
        /// A loaded annotation keeps its stored entries, and no appearance is regenerated here.
        /// </summary>
        internal PDFTextMarkupAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.TextMarkup;
        }

        /// <summary>
        /// Gets or sets the type of the text markup.
        /// </summary>
        /// <value>
        /// The type of the text markup.
        /// </value>
        public PDFTextMarkupAnnotationType TextMarkupType
        {
            get
            {
                PDFTextMarkupAnnotationType result = PDFTextMarkupAnnotationType.Highlight;
                string text = FindFunction.QuoteContext("/Subtype", "");
                // A read text that matches none of the four names leaves the result at Highlight,
                // and ProcessStub then draws it as a highlight.
                if (text == "/Highlight")
                {
                    result = PDFTextMarkupAnnotationType.Highlight;
                    return result;
                }
                if (text == "/Squiggly")
                {
                    result = PDFTextMarkupAnnotationType.Squiggly;
                    return result;
                }
                if (text == "/StrikeOut")
                {
                    result = PDFTextMarkupAnnotationType.StrikeOut;
                    return result;
                }
                if (text == "/Underline")
                {
                    result = PDFTextMarkupAnnotationType.Underline;
                }
                return result;
            }
            set
            {
                // An unchanged type is skipped, which avoids a needless rebuild. The new name
                // comes from the enum member name, for example StrikeOut becomes "/StrikeOut". The
                // getter finds it again only while the member names match these subtype strings.
                if (value != TextMarkupType)
                {
                    FindFunction[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
                    ProcessStub();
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
                // The base rectangle is set first, so ProcessStub reads the new value. The
                // QuadPoints go upper-left, upper-right, lower-left, lower-right. For example,
                // LLX=10, LLY=20, URX=110, URY=40 gives [10 40 110 40 10 20 110 20].
                base.ClearConnection = value;

                FindFunction[PDFNames.QuadPoints] = new PDFCosArray(new double[] { value.LLX, value.URY, value.URX, value.URY, value.LLX, value.LLY, value.URX, value.LLY });

                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the color of the textMarkup.
        /// Only gray, rgb and CMYK colors are supported.
        /// </summary>
        /// <value>The color of the text markup.</value>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If the textMarkup color is set to non gray, rgb or CMYK color. </exception>
        public PDFColor TextMarkupColor
        {
            get
            {
                PDFColor color = null;
                // The number of components picks the color type: 1 is gray, 3 is RGB and 4 is
                // CMYK. A missing array or any other count gives null. RGB values are rounded to
                // bytes, so 0.5 becomes (byte)(127.5 + 0.5) = 128.
                PDFCosArray colorArray = FindFunction[PDFNames.C] as PDFCosArray;
                if (colorArray != null)
                {
                    double[] components = colorArray.AllocateBuilder();
                    switch (components.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(components[0]);
                            break;
                        case 3:
                            color = new PDFRgbColor((byte)(255.0 * components[0] + 0.5), (byte)(255.0 * components[1] + 0.5), (byte)(255.0 * components[2] + 0.5));
                            break;
                        case 4:
                            color = new PDFCmykColor(components[0], components[1], components[2], components[3]);
                            break;
                    }
                }
                return color;
            }
            set
            {
                // Colors that are not gray, RGB or CMYK throw before anything is written. Null
                // removes /C, and ProcessStub then writes no drawing operators, only the
                // graphics-state line.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray)
                    {
                        if (value.ColorSpace.Type != PDFColorSpaceType.Rgb)
                        {
                            if (value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                            {
                                throw new ArgumentOutOfRangeException("TextMarkupColor", "TextMarkupColor must be Gray, RGB or CMYK.");
                            }
                        }
                    }

                    FindFunction[PDFNames.C] = new PDFCosArray(value.InsertQueue);
                }
                else
                {
                    FindFunction[PDFNames.C] = null;
                }
                ProcessStub();
            }
        }

        internal override void ProcessStub()
        {
            PDFCosStream appearanceStream = new PDFCosStream();
            appearanceStream[PDFNames.Type] = PDFNames.XObject;
            appearanceStream[PDFNames.Subtype] = PDFNames.Form;
            appearanceStream[PDFNames.FormType] = new PDFCosNumber(1.0);
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSet;
            // This stays empty unless the subtype is Highlight or the opacity is partial. It is
            // written first in the stream, so it applies to everything drawn after it.
            string graphicsStateOperator = "";
            // Highlight always uses Multiply blending and ignores Opacity. The other types get a
            // graphics state only when 0 ≤ Opacity < 1; it sets both the stroke alpha (CA) and the
            // fill alpha (ca) and also blends with Multiply.
            if (TextMarkupType == PDFTextMarkupAnnotationType.Highlight)
            {
                PDFCosDictionaryContainer blendState = new PDFCosDictionaryContainer();
                blendState[PDFNames.Type] = PDFNames.ExtGState;
                blendState[PDFNames.BM] = PDFNames.Multiply;
                PDFCosDictionary extGStates = new PDFCosDictionary();
                // The resource key must match the name used by the gs operator written below.
                extGStates["/MultiplyBlendMode"] = blendState;
                resources[PDFNames.ExtGState] = extGStates;
                graphicsStateOperator = "/MultiplyBlendMode gs\r\n";
            }
            else if (Opacity < 1.0 && Opacity >= 0.0)
            {
                PDFCosDictionaryContainer opacityState = new PDFCosDictionaryContainer();
                opacityState[PDFNames.Type] = PDFNames.ExtGState;
                opacityState[PDFNames.CA] = new PDFCosNumber(Opacity);
                opacityState[PDFNames.ca] = new PDFCosNumber(Opacity);
                opacityState[PDFNames.BM] = PDFNames.Multiply;
                PDFCosDictionary extGStates = new PDFCosDictionary();
                extGStates["/Opacity"] = opacityState;
                resources[PDFNames.ExtGState] = extGStates;
                graphicsStateOperator = "/Opacity gs\r\n";
            }
            appearanceStream[PDFNames.Resources] = resources;
            PDFStandardRectangle clearConnection = ClearConnection;
            double width = clearConnection.Width;
            double height = clearConnection.Height;
            int rotation = Rotation;
            // For quarter turns the width and height swap. For example, a rectangle 100 wide and
            // 20 high with Rotation 90 gives BBox [0 0 20 100], and the drawing below uses the
            // swapped values.
            if (rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
            {
                width = clearConnection.Height;
                height = clearConnection.Width;
            }
            double[] boundingBox = new double[4]
            {
                0.0,
                0.0,
                width,
                height
            };
            appearanceStream[PDFNames.BBox] = new PDFCosArray(boundingBox);
            double[] matrix = SelectionLoader.AddAddin(boundingBox, rotation);
            appearanceStream[PDFNames.Matrix] = new PDFCosArray(matrix);
            appearanceStream.InternalStream = new PDFBlockStream();
            AspectType.CloneServer(appearanceStream.InternalStream, graphicsStateOperator);
            PDFColor textMarkupColor = TextMarkupColor;
            if (textMarkupColor != null)
            {
                // Highlight passes false to GenerateContext and ends with a fill ("re f"). The
                // three line types pass true and end with a stroke ("S").
                int colorLength = textMarkupColor.IncreaseDirectory(doubleBuffer, 0);
                switch (TextMarkupType)
                {
                    // Highlight fills the whole box. For width 100 and height 20 the operators are
                    // 0 0, then 100 20, then re f.
                    case PDFTextMarkupAnnotationType.Highlight:
                        AspectType.GenerateContext(appearanceStream.InternalStream, doubleBuffer, 0, colorLength, false);
                        AspectType.CloneServer(appearanceStream.InternalStream, "0 0 ");
                        AspectType.ResolvePartition(appearanceStream.InternalStream, new double[2]
                        {
                            width,
                            height
                        });
                        AspectType.CloneServer(appearanceStream.InternalStream, "re f");
                        break;
                    case PDFTextMarkupAnnotationType.Underline:
                        AspectType.CloneServer(appearanceStream.InternalStream, "1 w ");
                        AspectType.GenerateContext(appearanceStream.InternalStream, doubleBuffer, 0, colorLength, true);
                        AspectType.CloneServer(appearanceStream.InternalStream, "0 0.5 m ");
                        AspectType.ResolvePartition(appearanceStream.InternalStream, new double[1] { width });
                        AspectType.CloneServer(appearanceStream.InternalStream, "0.5 l S");
                        break;
                    case PDFTextMarkupAnnotationType.StrikeOut:
                        // Strike-out draws a line at half the height. For height 20 and width 100
                        // it runs from (0, 10) to (100, 10).
                        AspectType.GenerateContext(appearanceStream.InternalStream, doubleBuffer, 0, colorLength, true);
                        AspectType.CloneServer(appearanceStream.InternalStream, "0 ");
                        AspectType.ResolvePartition(appearanceStream.InternalStream, new double[1] { height / 2.0 });
                        AspectType.CloneServer(appearanceStream.InternalStream, "m ");
                        AspectType.ResolvePartition(appearanceStream.InternalStream, new double[2]
                        {
                            width,
                            height / 2.0
                        });
                        AspectType.CloneServer(appearanceStream.InternalStream, " l S");
                        break;
                    case PDFTextMarkupAnnotationType.Squiggly:
                        {
                            // Squiggly starts at (0, 0) and adds a point every 2 units, with y
                            // alternating between 2 and 0. The loop stops before reaching the
                            // width, so width 7 gives points (2,2), (4,0) and (6,2). A width of 2
                            // or less leaves only the move and the stroke. The box height is not
                            // used here.
                            AspectType.GenerateContext(appearanceStream.InternalStream, doubleBuffer, 0, colorLength, true);
                            AspectType.CloneServer(appearanceStream.InternalStream, "0 0 m ");
                            bool up = true;
                            double step = 2.0;
                            for (double x = step; x < width; x += step)
                            {
                                AspectType.ResolvePartition(appearanceStream.InternalStream, new double[2]
                                {
                                    x,
                                    up ? step : 0.0
                                });
                                AspectType.CloneServer(appearanceStream.InternalStream, "l ");
                                up = !up;
                            }
                            AspectType.CloneServer(appearanceStream.InternalStream, "S");
                            break;
                        }
                }
            }
            // The stream is replaced by the one Filter.ConnectQueue returns, and /Filter declares
            // FlateDecode for it. Both steps come after all content is written, so nothing is
            // added to the stream after this point.
            appearanceStream.InternalStream = Filter.ConnectQueue(appearanceStream.InternalStream);
            appearanceStream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosDictionary appearanceDictionary = new PDFCosDictionary();
            appearanceDictionary[PDFNames.N] = appearanceStream;
            // A new /AP dictionary holding only /N replaces the old one, so any other appearance
            // entries stored earlier are dropped.
            FindFunction[PDFNames.AP] = appearanceDictionary;
            appearance = new PDFAnnotationAppearance(appearanceStream);
        }
    }
}
