/*
 * Builds and keeps up to date the circle (ellipse) annotation, whose colours, border width and
 * rectangle live as entries in the annotation dictionary reached through FindFunction. Each
 * property reads its value back from that dictionary and writes changes into it, so the dictionary
 * is the only state. Setters that change the look call ProcessStub, which rebuilds the normal
 * appearance stream from the current rectangle, rotation, opacity, colours and border width.
 * ProcessStub reads every one of those properties, so it has to run after any of them changes or
 * the drawn circle falls out of step with the dictionary.
 */
#region using

using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

#endregion using

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class implements PDFAnnotationCircle.
    /// </summary>
    public class PDFCircleAnnotation : PDFMarkupAnnotation
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFCircleAnnotation"/> class.
        /// </summary>
        public PDFCircleAnnotation()
        {
            // The defaults are written before ProcessStub runs so the first appearance uses them:
            // a 1 by 1 rectangle and an RGB border of pure red.
            FindFunction[PDFNames.Subtype] = PDFNames.Circle;
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            FindFunction[PDFNames.C] = new PDFCosArray(new double[] { 1.0, 0.0, 0.0 });
            annotationType = PDFAnnotationType.Circle;
            ProcessStub();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFCircleAnnotation"/> class.
        /// </summary>
        /// <param name="cosObject">COS Dictionary.</param>
        internal PDFCircleAnnotation(PDFCosDictionary cosObject)
            : base(cosObject)
        {
            // Only the type is set here; unlike the public constructor, no appearance stream is
            // built.
            annotationType = PDFAnnotationType.Circle;
        }
        #endregion constructors

        #region properties

        /// <summary>
        /// Gets or sets interior color of the annotation.
        /// This property must be Gray, RGB or CMYK.
        /// </summary>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor color = null;
                // A missing /IC entry gives null; an array of any length other than 1, 3 or 4 also
                // gives null because no case matches.
                PDFCosArray colorComponents = FindFunction[PDFNames.IC] as PDFCosArray;
                if (colorComponents != null)
                {
                    double[] properties = colorComponents.AllocateBuilder();
                    switch (properties.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(properties[0]);
                            break;

                        case 3:
                            // RGB components stored as 0 to 1 are scaled to bytes with rounding,
                            // e.g. 0.5 gives 127.5 + 0.5 = 128.
                            color = new PDFRgbColor(
                                (byte)(255 * properties[0] + 0.5),
                                (byte)(255 * properties[1] + 0.5),
                                (byte)(255 * properties[2] + 0.5));
                            break;

                        case 4:
                            color = new PDFCmykColor(properties[0], properties[1], properties[2], properties[3]);
                            break;
                    }
                }
                return color;
            }
            set
            {
                // When the new value compares equal to the current one, nothing is written and the
                // appearance is not rebuilt.
                if (InteriorColor != value)
                {
                    if (value != null)
                    {
                        if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
                            value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                            value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                        {
                            throw new ArgumentOutOfRangeException("InteriorColor", "InteriorColor must be Gray, RGB or CMYK.");
                        }
                        // The colour's components are stored as-is, so their count (1, 3 or 4)
                        // decides which colour type the getter rebuilds.
                        double[] properties = value.InsertQueue;
                        FindFunction[PDFNames.IC] = new PDFCosArray(properties);
                    }
                    else
                    {
                        // Setting the entry to null gives no interior colour, so the getter
                        // returns null and the shape is not filled.
                        FindFunction[PDFNames.IC] = null;
                    }
                    // The interior colour decides whether the path is filled, so the appearance
                    // must be rebuilt.
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets border color of the annotation.
        /// </summary>
        /// <value>This property must be Gray, RGB or CMYK.</value>
        /// <exception cref="ArgumentOutOfRangeException">BorderColor must be Gray, RGB or CMYK.</exception>
        public PDFColor BorderColor
        {
            get
            {
                PDFColor color = null;
                PDFCosArray cosArray = FindFunction[PDFNames.C] as PDFCosArray;
                if (cosArray != null)
                {
                    double[] colors = cosArray.AllocateBuilder();
                    switch (colors.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(colors[0]);
                            break;

                        case 3:
                            color = new PDFRgbColor(
                                (byte)(255 * colors[0] + 0.5),
                                (byte)(255 * colors[1] + 0.5),
                                (byte)(255 * colors[2] + 0.5));
                            break;

                        case 4:
                            color = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
                            break;
                    }
                }
                return color;
            }
            set
            {
                // Unlike InteriorColor, this setter has no equality check and always rebuilds the
                // appearance.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
                        value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                        value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("BorderColor", "BorderColor must be Gray, RGB or CMYK.");
                    }
                    double[] doubleArray = value.InsertQueue;
                    FindFunction[PDFNames.C] = new PDFCosArray(doubleArray);
                }
                else
                {
                    FindFunction[PDFNames.C] = null;
                }
                ProcessStub();
            }
        }
        /// <summary>
        /// Gets or sets width of the annotation.
        /// </summary>
        /// <value>The width of the border.</value>
        /// <exception cref="ArgumentOutOfRangeException">BorderWidth</exception>
        public double BorderWidth
        {
            get
            {
                // Without a /BS dictionary the width is 1.0; the /W lookup also passes 1.0 as its
                // fallback.
                double result = 1.0;
                PDFCosDictionary bsDiction = FindFunction[PDFNames.BS] as PDFCosDictionary;
                if (bsDiction != null)
                {
                    result = bsDiction.ProcessStub("/W", 1.0);
                }
                return result;
            }
            set
            {
                // Zero is allowed and means no border is drawn; only negative widths are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }
                // Comparing against the current width avoids creating a /BS dictionary and
                // rebuilding when nothing changes.
                if (value != BorderWidth)
                {
                    PDFCosDictionary bsDiction = FindFunction[PDFNames.BS] as PDFCosDictionary;
                    if (bsDiction == null)
                    {
                        bsDiction = new PDFCosDictionary();
                        FindFunction[PDFNames.BS] = bsDiction;
                        bsDiction[PDFNames.S] = PDFNames.S;
                    }
                    bsDiction[PDFNames.W] = new PDFCosNumber(value);
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets the bounding rectangle.
        /// In case of changing other properies that can affect this property will be modified.
        /// </summary>
        internal override PDFStandardRectangle ClearConnection
        {
            get
            {
                return base.ClearConnection;
            }
            set
            {
                // The rectangle sets the appearance's bounding box and the ellipse size, so a new
                // rectangle needs a new appearance.
                base.ClearConnection = value;
                ProcessStub();
            }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Processes the stream.
        /// </summary>
        internal override void ProcessStub()
        {
            // The appearance is a Form XObject whose resources name only the PDF procedure set
            // unless opacity needs a graphics state.
            PDFCosStream cosObject = new PDFCosStream();
            cosObject[PDFNames.Type] = PDFNames.XObject;
            cosObject[PDFNames.Subtype] = PDFNames.Form;
            cosObject[PDFNames.FormType] = new PDFCosNumber(1.0);
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);
            PDFCosDictionary resource = new PDFCosDictionary();
            resource[PDFNames.ProcSet] = procSet;

            string gs = "";
            // Only an opacity in [0, 1) adds the /Opacity graphics state, setting stroke (CA) and
            // fill (ca) alpha alike; a value of 1 or more leaves it out.
            if (Opacity < 1 && Opacity >= 0)
            {
                PDFCosDictionaryContainer o = new PDFCosDictionaryContainer();
                o[PDFNames.Type] = PDFNames.ExtGState;
                o[PDFNames.CA] = new PDFCosNumber(Opacity);
                o[PDFNames.ca] = new PDFCosNumber(Opacity);
                PDFCosDictionary exgState = new PDFCosDictionary();
                exgState["/Opacity"] = o;
                resource[PDFNames.ExtGState] = exgState;
                gs = "/Opacity gs\r\n";
            }

            cosObject[PDFNames.Resources] = resource;
            PDFStandardRectangle rect = ClearConnection;
            double width = rect.Width;
            double height = rect.Height;
            int rotation = Rotation;
            // For quarter turns the box is drawn with width and height swapped, e.g. a 200 by 100
            // rectangle at 90 degrees gets a 100 by 200 box; the matrix from AddAddin then turns
            // it back.
            if (rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
            {
                width = rect.Height;
                height = rect.Width;
            }
            double[] doubleArray = { 0, 0, width, height };
            cosObject[PDFNames.BBox] = new PDFCosArray(doubleArray);
            double[] matrixArray = SelectionLoader.AddAddin(doubleArray, rotation);
            cosObject[PDFNames.Matrix] = new PDFCosArray(matrixArray);
            cosObject.InternalStream = new PDFBlockStream();
            AspectType.CloneServer(cosObject.InternalStream, gs);

            double borderWidth = BorderWidth;
            // The paint operator is picked by index: border adds 2 and interior adds 1, so both
            // give B (fill and stroke), border only S, interior only f, and neither an empty
            // string.
            string[] commands = { "", "f", "S", "B" };
            int commandIndex = 0;
            // The border colour is written only when a border will be seen; a zero width skips it
            // even with a colour set.
            if (BorderColor != null && borderWidth > 0)
            {
                int len = BorderColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(cosObject.InternalStream, doubleBuffer, 0, len, true);
                commandIndex = 2;
            }
            if (InteriorColor != null)
            {
                int len = InteriorColor.IncreaseDirectory(doubleBuffer, 0);
                // The final flag is false here and true for the border colour, which tells the two
                // colour writes apart.
                AspectType.GenerateContext(cosObject.InternalStream, doubleBuffer, 0, len, false);
                commandIndex++;
            }
            // The line width is written whenever it is positive, even when no border colour is
            // set.
            if (borderWidth > 0)
            {
                AspectType.ResolvePartition(cosObject.InternalStream, borderWidth);
                AspectType.CloneServer(cosObject.InternalStream, "w\n");
            }

            // 0.5523 is the usual control-point factor for drawing a quarter ellipse with one
            // cubic Bezier curve.
            double k = 0.5523f;
            double cx = width / 2;
            double cy = height / 2;
            // The radii leave half the border width plus one unit inside the box, e.g. width 100
            // and border 2 give cx = 50 and rx = (100 - 2) / 2 - 1 = 48, so the curve runs from x
            // = 2 to x = 98.
            double rx = (width - borderWidth) / 2 - 1;
            double ry = (height - borderWidth) / 2 - 1;

            // The path starts at the rightmost point; the four curves then go through top, left
            // and bottom, and back to the start.
            AspectType.ResolvePartition(cosObject.InternalStream, cx + rx, cy);
            AspectType.CloneServer(cosObject.InternalStream, "m\n");

            AspectType.ResolvePartition(cosObject.InternalStream, cx + rx, cy + ry * k, cx + rx * k, cy + ry, cx, cy + ry);
            AspectType.CloneServer(cosObject.InternalStream, "c\n");

            AspectType.ResolvePartition(cosObject.InternalStream, cx - rx * k, cy + ry, cx - rx, cy + ry * k, cx - rx, cy);
            AspectType.CloneServer(cosObject.InternalStream, "c\n");

            AspectType.ResolvePartition(cosObject.InternalStream, cx - rx, cy - ry * k, cx - rx * k, cy - ry, cx, cy - ry);
            AspectType.CloneServer(cosObject.InternalStream, "c\n");

            AspectType.ResolvePartition(cosObject.InternalStream, cx + rx * k, cy - ry, cx + rx, cy - ry * k, cx + rx, cy);
            AspectType.CloneServer(cosObject.InternalStream, "c\n");

            // The paint operator comes only after the full path, so the four curves form one
            // closed shape for filling and stroking.
            AspectType.CloneServer(cosObject.InternalStream, commands[commandIndex] + "\n");

            // The content is compressed after all operators are written, and /Filter is set to
            // match so readers decode it.
            cosObject.InternalStream = Filter.ConnectQueue(cosObject.InternalStream);
            cosObject[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosDictionary appearanceDiction = new PDFCosDictionary();
            appearanceDiction[PDFNames.N] = cosObject;
            FindFunction[PDFNames.AP] = appearanceDiction;
            // The normal appearance /N replaces any earlier /AP entry, and the appearance field is
            // refreshed to the same stream.
            appearance = new PDFAnnotationAppearance(cosObject);
        }

        #endregion methods
    }
}
