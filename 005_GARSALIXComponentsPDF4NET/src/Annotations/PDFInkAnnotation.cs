/*
 * Reads and writes the strokes, stroke colour and stroke width of a PDF ink annotation, keeping
 * them as entries reached through FindFunction, and turns them into a compressed Form XObject that
 * becomes the normal appearance. Each public setter that changes the drawing calls ProcessStub
 * afterwards, so the appearance is rebuilt from the entries just written. The Points setter also
 * recomputes Rect from the stroke bounds. ProcessStub then reads Rect back through
 * ClearConnection, so Rect must be current before the appearance is built. OrderNetwork can grow
 * Rect from the stored raw numbers alone.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDF Ink Annotations 
    /// </summary>
    public class PDFInkAnnotation : PDFMarkupAnnotation
    {
        #region Public constructors

        /// <summary>
        /// Initializes a new instance of the PDFInkAnnotation class.
        /// </summary>
        public PDFInkAnnotation()
            : base()
        {
            // Defaults for a new annotation: subtype Ink, no strokes, a 1 by 1 Rect at the origin,
            // and colour C as the RGB triple 1 0 0, which is red.
            FindFunction[PDFNames.Subtype] = PDFNames.Ink;

            FindFunction[PDFNames.InkList] = new PDFCosArray();

            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });

            FindFunction[PDFNames.C] = new PDFCosArray(new double[] { 1, 0, 0 });

            annotationType = PDFAnnotationType.Ink;
        }

        #endregion

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the PDFInkAnnotation class.
        /// </summary>
        /// <param name="dictionary">The dictionary for PDF Ink Annotation</param>
        internal PDFInkAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            // Only the type tag is set here; every entry already in the given dictionary is left
            // as it is.
            annotationType = PDFAnnotationType.Ink;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the Points of the annotation
        /// </summary>
        public PDFPoint[][] Points
        {
            get
            {
                // Result is null when InkList is missing, is not an array, or is empty. Otherwise
                // there is one inner array per stroke.
                PDFPoint[][] ret = null;
                PDFCosArray inkList = FindFunction[PDFNames.InkList] as PDFCosArray;

                if (inkList != null)
                {
                    if (inkList.Length > 0)
                    {
                        ret = new PDFPoint[inkList.Length][];

                        for (int i = 0; i < ret.Length; i++)
                        {
                            // A stroke entry that is not an array leaves its slot in ret as null
                            // instead of being skipped.
                            PDFCosArray points = inkList[i] as PDFCosArray;

                            if (points != null)
                            {
                                // Numbers are read as x,y pairs, and the integer division drops an
                                // odd last number. For example, 5 numbers give 2 points.
                                ret[i] = new PDFPoint[points.Length / 2];

                                for (int j = 0; j < ret[i].Length; j++)
                                {
                                    double x = points.GetElementAsNumber(2 * j);
                                    double y = points.GetElementAsNumber(2 * j + 1);

                                    // With a page, each stored pair is passed through
                                    // NodeHelper.GenerateContext. Without one, the raw numbers are
                                    // returned.
                                    if (Page != null)
                                        ret[i][j] = NodeHelper.GenerateContext(new PDFPoint(x, y), Page);
                                    else
                                        ret[i][j] = new PDFPoint(x, y);
                                }
                            }
                        }
                    }
                }

                return ret;
            }
            set
            {
                // The page is required even when clearing, because each point is passed through
                // NodeHelper.CloneServer with it before storing.
                if (Page == null)
                    throw new ArgumentException("You must add the annotation to a page before setting the Points property.");

                if (value == null)
                {
                    // Clearing removes InkList and returns early, so Rect and the appearance are
                    // left unchanged.
                    FindFunction[PDFNames.InkList] = null;
                    return;
                }

                // These are starting values for the bounds. They are only used once foundPoint
                // shows that at least one real point replaced them.
                double minX = 999999;
                double minY = 999999;
                double maxX = -999999;
                double maxY = -999999;
                bool foundPoint = false;

                PDFCosArray inkList = new PDFCosArray();
                FindFunction[PDFNames.InkList] = inkList;

                for (int i = 0; i < value.Length; i++)
                {
                    // Null and empty strokes are left out of InkList. A stroke whose points are
                    // all null is still added, as an empty array.
                    if (value[i] != null)
                        if (value[i].Length > 0)
                        {
                            PDFCosArray points = new PDFCosArray();
                            for (int j = 0; j < value[i].Length; j++)
                            {
                                if (value[i][j] != null)
                                {
                                    PDFPoint p = NodeHelper.CloneServer(value[i][j], Page);

                                    points.Add(new PDFCosNumber(p.X));
                                    points.Add(new PDFCosNumber(p.Y));

                                    if (p.X < minX) minX = p.X;
                                    if (p.X > maxX) maxX = p.X;
                                    if (p.Y < minY) minY = p.Y;
                                    if (p.Y > maxY) maxY = p.Y;
                                    foundPoint = true;
                                }
                            }

                            inkList.Add(points);
                        }
                }

                if (foundPoint)
                {
                    // Rect is the point bounds plus 25 units on every side. For example, points
                    // (100,200) and (150,260) give Rect [75 175 175 285]. With no points, the old
                    // Rect is kept.
                    FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { minX - 25, minY - 25, maxX + 25, maxY + 25 });
                }

                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the InkColor of the annotation
        /// </summary>
        public PDFColor InkColor
        {
            get
            {
                PDFColor ret = null;
                PDFCosArray c = FindFunction[PDFNames.C] as PDFCosArray;

                if (c != null)
                {
                    // The number of components decides the colour type. Any count other than 1, 3
                    // or 4 returns null.
                    double[] col = c.AllocateBuilder();

                    switch (col.Length)
                    {
                        case 1: // Gray
                            ret = new PDFGrayColor(col[0]);
                            break;

                        case 3: // RGB
                            // Components from 0 to 1 are scaled to bytes with rounding. For
                            // example, 0.5 gives 255*0.5+0.5 = 128 after truncation.
                            ret = new PDFRgbColor((byte)(255 * col[0] + 0.5), (byte)(255 * col[1] + 0.5), (byte)(255 * col[2] + 0.5));
                            break;

                        case 4: // CMYK
                            ret = new PDFCmykColor(col[0], col[1], col[2], col[3]);
                            break;
                    }
                }

                return ret;
            }
            set
            {
                if (value != null)
                {
                    // Other colour spaces are rejected because the getter can only rebuild gray,
                    // RGB and CMYK colours from the C array.
                    if ((value.ColorSpace.Type != PDFColorSpaceType.Gray) &&
                        (value.ColorSpace.Type != PDFColorSpaceType.Rgb) &&
                        (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
                        throw new ArgumentOutOfRangeException("InkColor", "InkColor must be Gray, RGB or CMYK.");

                    double[] c = value.InsertQueue;
                    FindFunction[PDFNames.C] = new PDFCosArray(c);
                }
                else
                {
                    // Removing C makes InkColor null, and then ProcessStub draws no strokes.
                    FindFunction[PDFNames.C] = null;
                }

                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the inkwidth of the ink annotation
        /// </summary>
        public double InkWidth
        {
            get
            {
                // The width is 1 when there is no BS dictionary, or when BS has no /W entry.
                double borderWidth = 1;
                PDFCosDictionary borderStyle = FindFunction[PDFNames.BS] as PDFCosDictionary;
                if (borderStyle != null)
                {
                    borderWidth = borderStyle.ProcessStub("/W", 1.0);
                }

                return borderWidth;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }

                // Setting the current width again writes nothing and skips the appearance rebuild.
                if (value != this.InkWidth)
                {
                    PDFCosDictionary borderStyle = FindFunction[PDFNames.BS] as PDFCosDictionary;
                    if (borderStyle == null)
                    {
                        borderStyle = new PDFCosDictionary();
                        FindFunction[PDFNames.BS] = borderStyle;

                        // A newly created BS dictionary gets its S style entry before the width is
                        // stored.
                        borderStyle[PDFNames.S] = PDFNames.S;
                    }
                    borderStyle[PDFNames.W] = new PDFCosNumber(value);
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets the display rectangle; it cannot be set for ink annotations.
        /// </summary>
        public override PDFDisplayRectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
            set
            {
                // Rect is derived from the stroke points, so the only way to move or resize the
                // annotation is through Points.
                throw new InvalidOperationException("DisplayRectangle property cannot be set for ink annotations, use the Points property instead.");
            }
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Finds the bounds of the stored numbers without the page-based conversion used by Points.
        /// Rect is replaced only when the lowest or highest corner falls outside the current Rect,
        /// so a Rect that already contains all points is kept. For example, with Rect [0 0 50 50]
        /// and points reaching (60,10), Rect becomes [-25 -15 85 35].
        /// </summary>
        internal void OrderNetwork()
        {
            double minX = 999999;
            double minY = 999999;
            double maxX = -999999;
            double maxY = -999999;
            bool foundPoint = false;

            PDFCosArray inkList = FindFunction[PDFNames.InkList] as PDFCosArray;
            if (inkList != null)
            {
                if (inkList.Length > 0)
                {
                    for (int i = 0; i < inkList.Length; i++)
                    {
                        PDFCosArray points = inkList[i] as PDFCosArray;

                        if (points != null)
                        {
                            for (int j = 0; j < points.Length; j += 2)
                            {
                                double x = points.GetElementAsNumber(j);
                                double y = points.GetElementAsNumber(j + 1);

                                if (x < minX) minX = x;
                                if (x > maxX) maxX = x;
                                if (y < minY) minY = y;
                                if (y > maxY) maxY = y;
                                foundPoint = true;
                            }
                        }
                    }
                }
            }

            PDFStandardRectangle Rect = ClearConnection;

            // The padding is 25 units on every side, the same as in the Points setter.
            if (foundPoint && (!Rect.IsPointInRectangle(minX, minY)
                || !Rect.IsPointInRectangle(maxX, maxY)))
                FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { minX - 25, minY - 25, maxX + 25, maxY + 25 });
        }

        /// <summary>
        /// Rebuilds the normal appearance from the current Rect, Rotation, Opacity, InkColor,
        /// InkWidth and InkList. The new stream replaces any previous AP entry and the appearance
        /// field.
        /// </summary>
        internal override void ProcessStub()
        {
            PDFCosStream stream = new PDFCosStream();
            stream[PDFNames.Type] = PDFNames.XObject;
            stream[PDFNames.Subtype] = PDFNames.Form;
            stream[PDFNames.FormType] = new PDFCosNumber(1);

            PDFCosArray procSetArray = new PDFCosArray();
            procSetArray.Add(PDFNames.PDF);

            PDFCosDictionary resourceDict = new PDFCosDictionary();
            resourceDict[PDFNames.ProcSet] = procSetArray;

            string prepend = "";

            // handle opacity (i.e. CA)
            if (Opacity < 1.0 && Opacity >= 0.0)
            {
                PDFCosDictionaryContainer extDict = new PDFCosDictionaryContainer();
                extDict[PDFNames.Type] = PDFNames.ExtGState;
                // Stroke alpha constant
                extDict[PDFNames.CA] = new PDFCosNumber(Opacity);
                // Non-stroke alpha constant
                extDict[PDFNames.ca] = new PDFCosNumber(Opacity);

                PDFCosDictionary extGStateDict = new PDFCosDictionary();
                extGStateDict["/Opacity"] = extDict;
                resourceDict[PDFNames.ExtGState] = extGStateDict;

                prepend = "/Opacity gs\n";
            }

            stream[PDFNames.Resources] = resourceDict;

            stream.InternalStream = new PDFBlockStream();
            AspectType.CloneServer(stream.InternalStream, prepend);

            PDFStandardRectangle Rect = ClearConnection;
            double width = Rect.Width;
            double height = Rect.Height;

            int rotate = Rotation;

            // For quarter-turn rotations, width and height are swapped so that the BBox matches
            // the turned frame.
            if (rotate == 90 || rotate == -90 || rotate == 270 || rotate == -270)
            {
                width = Rect.Height;
                height = Rect.Width;

                double sx1 = Rect.Width / width;
                double sy1 = Rect.Height / height;

                AspectType.ResolvePartition(stream.InternalStream, new double[] { sy1, 0, 0, sx1 });
                AspectType.CloneServer(stream.InternalStream, "0 0 cm\n");
            }

            // Bouding box
            double[] bbox = new double[] { 0, 0, width, height };
            stream[PDFNames.BBox] = new PDFCosArray(bbox);

            // Form matrix - protects against Rotation stretching
            double[] matrix = SelectionLoader.AddAddin(bbox, rotate);
            stream[PDFNames.Matrix] = new PDFCosArray(matrix);

            double borderWidth = InkWidth;

            // Nothing is stroked without a colour or with width 0. The stream then holds only the
            // opacity and rotation set-up.
            if (InkColor != null && borderWidth > 0)
            {
                // The colour operator's operands are written into doubleBuffer, and the returned
                // count tells GenerateContext how many of them to emit.
                int length = this.InkColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(stream.InternalStream, doubleBuffer, 0, length, true);

                AspectType.ResolvePartition(stream.InternalStream, new double[] { borderWidth });
                AspectType.CloneServer(stream.InternalStream, "w\n");
                // Round line joins and round line caps make the ink strokes look like pen strokes.
                AspectType.CloneServer(stream.InternalStream, "1 j 1 J\n");

                PDFCosArray inkList = FindFunction[PDFNames.InkList] as PDFCosArray;

                if (inkList != null)
                {
                    for (int i = 0; i < inkList.Length; i++)
                    {
                        PDFCosArray points = inkList[i] as PDFCosArray;
                        if (points != null)
                            if (points.Length > 0)
                            {
                                double[] coords = points.AllocateBuilder();

                                // The first pair starts the subpath with m, and each later pair
                                // adds a segment with l.
                                if (coords.Length > 1)
                                {
                                    double x = coords[0] - Rect.LLX;
                                    double y = coords[1] - Rect.LLY;
                                    AspectType.ResolvePartition(stream.InternalStream, new double[] { x, y });
                                    AspectType.CloneServer(stream.InternalStream, "m\n");
                                }

                                // An odd trailing number is ignored.
                                for (int j = 2; j + 1 < coords.Length; j += 2)
                                {
                                    double x = coords[j] - Rect.LLX;
                                    double y = coords[j + 1] - Rect.LLY;
                                    AspectType.ResolvePartition(stream.InternalStream, new double[] { x, y });
                                    AspectType.CloneServer(stream.InternalStream, "l\n");
                                }

                                // S is emitted only when the stroke has at least two points (four
                                // numbers). A single point gets an m with no stroke.
                                if (coords.Length > 3)
                                {
                                    AspectType.CloneServer(stream.InternalStream, "S\n");
                                }
                            }
                    }
                }
            }

            // The finished content is compressed, and Filter is set to FlateDecode so that readers
            // can decode it.
            stream.InternalStream = Filter.ConnectQueue(stream.InternalStream);
            stream[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosDictionary ap = new PDFCosDictionary();
            // The stream becomes the N (normal) appearance, and any earlier AP dictionary is
            // replaced.
            ap[PDFNames.N] = stream;

            FindFunction[PDFNames.AP] = ap;

            appearance = new PDFAnnotationAppearance(stream);
        }

        #endregion
    }
}
