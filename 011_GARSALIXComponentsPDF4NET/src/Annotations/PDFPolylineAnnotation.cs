/*
 * Represents a polyline markup annotation. Its vertex list, interior color, border and opacity are
 * kept in the annotation's PDF dictionary and turned into a generated Form XObject normal
 * appearance. Setting Points passes each point with the page through ClientManager.SortEmulator,
 * stores the result under Vertices and recomputes Rect with a 25-unit margin. Reading Points
 * passes the stored numbers through ClientManager.ShowPane. The Points, InteriorColor and Border
 * setters call PublishEmulator, which rebuilds the appearance from the current dictionary values
 * and draws the vertices relative to Rect, so Rect must be set before the path is drawn.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// A line annotation consisting of vertices connected by straight lines.
	/// </summary>
	public class PDFPolylineAnnotation : PDFMarkupAnnotation
	{
		/// <summary>
		/// The border used to display this annotation.
		/// </summary>
		protected PDFAnnotationBorder border;

        /// <summary>
        /// Creates a new instance of the PDFPolylineAnnotation class.
        /// </summary>
        public PDFPolylineAnnotation()
        {
            // A new annotation starts with a 1 x 1 Rect and a three-component stroke color of 1 0
            // 0 (red) until Points is set. PublishEmulator then builds an appearance that has no
            // vertices.
            QuoteComponent[PDFNames.Subtype] = PDFNames.PolyLine;
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            QuoteComponent[PDFNames.C] = new PDFCosArray(new double[] { 1, 0, 0 });
            annotationType = PDFAnnotationType.Polyline;
            PublishEmulator();
        }

        /// <summary>
        /// Wraps a dictionary read from an existing document. Unlike the public constructor, it
        /// does not call PublishEmulator, so the stored appearance is kept.
        /// </summary>
        internal PDFPolylineAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.Polyline;
        }

        #region Public members

        /// <summary>
        /// An array of (x, y) coordinates specifying the vertices of the polyline.
        /// </summary>
        public PDFPoint[] Points
        {
            // Pairs consecutive Vertices numbers into points, so an odd trailing number is
            // dropped: for example, 5 numbers give 2 points. Returns null when the entry is
            // missing or empty.
            get
            {
                PDFPoint[] points = null;
                PDFCosArray array = QuoteComponent[PDFNames.Vertices] as PDFCosArray;
                if (array != null && array.Length > 0)
                {
                    points = new PDFPoint[array.Length / 2];
                    for (int x = 0; x < points.Length; x++)
                    {
                        double pointX = array.GetElementAsNumber(2 * x);
                        double pointY = array.GetElementAsNumber(2 * x + 1);
                        // Without a page, the raw dictionary coordinates are returned unconverted.
                        if (Page != null)
                        {
                            points[x] = ClientManager.ShowPane(new PDFPoint(pointX, pointY), Page);
                        }
                        else
                        {
                            points[x] = new PDFPoint(pointX, pointY);
                        }
                    }
                }
                return points;
            }
            set
            {
                // A page is required even when clearing the vertices, since this check runs before
                // the null test and each point is later passed with Page to
                // ClientManager.SortEmulator.
                if (Page == null)
                    throw new ArgumentException("Annotation should belong to specified page.");

                if (value == null)
                {
                    QuoteComponent[PDFNames.Vertices] = null;
                    return;
                }
                // Sentinel bounds that the first stored point replaces.
                double minX = 999999;
                double minY = 999999;
                double maxX = -999999;
                double maxY = -999999;
                bool valid = false;

                PDFCosArray array;

                array = new PDFCosArray();
                // The array is attached before it is filled, so if every entry is null, Vertices
                // ends up empty while Rect keeps its previous value.
                QuoteComponent[PDFNames.Vertices] = array;

                for (int i = 0; i < value.Length; i++)
                {
                    // Null entries are skipped and contribute neither coordinates nor bounds.
                    if (value[i] != null)
                    {
                        PDFPoint point = ClientManager.SortEmulator(value[i], Page);
                        array.Add(new PDFCosNumber(point.X));
                        array.Add(new PDFCosNumber(point.Y));
                        if (point.X < minX) minX = point.X;
                        if (point.X > maxX) maxX = point.X;
                        if (point.Y < minY) minY = point.Y;
                        if (point.Y > maxY) maxY = point.Y;
                        valid = true;
                    }
                }
                if (valid)
                {
                    // Rect is the bounding box of the converted points grown by 25 on each side.
                    // For example, points (100, 200) and (300, 50) give Rect [75, 25, 325, 225].
                    QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { minX - 25, minY - 25, maxX + 25, maxY + 25 });
                }
                // The appearance is rebuilt even when no point was stored.
                PublishEmulator();
            }
        }

        /// <summary>
		/// The rectangle of the annotation in the default user space.
		/// </summary>
		public override PDFDisplayRectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
			set
			{
                // Rect is derived from the vertices in the Points setter, so it cannot be assigned
                // directly.
                throw new InvalidOperationException("Changing DisplayRectangle isn't supported for polyline annotation.");
			}
		}

        /// <summary>
        /// The interior color that is used to fill the polyline's endpoint control points.
        /// </summary>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor color = null;
                PDFCosArray array = QuoteComponent[PDFNames.IC] as PDFCosArray;
                if (array != null)
                {
                    // The number of components picks the color: 1 gives gray, 3 gives RGB and 4
                    // gives CMYK. Any other count yields null.
                    double[] values = array.Search();

                    switch (values.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(values[0]);
                            break;
                        case 3:
                            // Components in the range 0..1 are scaled to bytes with rounding. For
                            // example, 0.5 gives 255 * 0.5 + 0.5 = 128.
                            color = new PDFRgbColor((byte)(255 * values[0] + 0.5), (byte)(255 * values[1] + 0.5), (byte)(255 * values[2] + 0.5));
                            break;
                        case 4:
                            color = new PDFCmykColor(values[0], values[1], values[2], values[3]);
                            break;
                        default:
                            break;
                    }
                }
                return color;
            }
            set
            {
                // The appearance is rebuilt only when the new value differs from the color read
                // back from IC.
                if (InteriorColor != value)
                {
                    if (value != null)
                    {
                        // Only gray, RGB and CMYK produce the 1, 3 or 4 components that the getter
                        // can read back.
                        if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
                            value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                            value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                        {
                            throw new ArgumentOutOfRangeException("value", "This color isn't supported.");
                        }
                        double[] values = value.FormatActivity;
                        QuoteComponent[PDFNames.IC] = new PDFCosArray(values);
                    }
                    else
                    {
                        // With IC removed, the next appearance adds no fill to the path.
                        QuoteComponent[PDFNames.IC] = null;
                    }

                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border of the annotation.
        /// </summary>
        public PDFAnnotationBorder Border
        {
            get
            {
                return border;
            }
            set
            {
                // The field is kept so PublishEmulator can read the border's width, style and dash
                // pattern.
                border = value;

                if (border != null)
                {
                    // The border's own dictionary becomes the BS entry, and SaveConfig is pointed
                    // at this annotation.
                    QuoteComponent[PDFNames.BS] = border.ToggleFunction;
                    border.SaveConfig = this;

                    PublishEmulator();
                }
                else
                {
                    // Clearing the border does not rebuild the appearance, so the previously drawn
                    // stroke stays until another setter calls PublishEmulator.
                    QuoteComponent.ToggleCondition("BS");
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the normal appearance in a fixed order: opacity state, rotation scaling, colors,
        /// line width, dash pattern, then the vertex path with one painting operator. The result is
        /// Flate-compressed and stored under AP/N.
        /// </summary>
        internal override void PublishEmulator()
        {
            //
            // Create new appearance stream.
            //
            PDFCosStream appearanceStream = new PDFCosStream();
            appearanceStream[PDFNames.Type] = PDFNames.XObject;
            appearanceStream[PDFNames.Subtype] = PDFNames.Form;
            appearanceStream[PDFNames.FormType] = new PDFCosNumber(1);
            PDFCosArray procset = new PDFCosArray();
            procset.Add(PDFNames.PDF);
            // Resources dictionary
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procset;
            string customrender = "";
            // Opacity of exactly 1, or outside 0..1, adds no graphics state. A value below 1 is
            // stored as both CA (stroking) and ca (non-stroking) alpha in an ExtGState resource,
            // which the gs operator selects.
            if (Opacity < 1 && Opacity >= 0)
            {
                PDFCosDictionaryContainer extgstate = new PDFCosDictionaryContainer();
                extgstate[PDFNames.Type] = PDFNames.ExtGState;
                extgstate[PDFNames.CA] = new PDFCosNumber(Opacity);
                extgstate[PDFNames.ca] = new PDFCosNumber(Opacity);
                PDFCosDictionary gstDict = new PDFCosDictionary();
                gstDict["sig_Opacity"] = extgstate;
                resources[PDFNames.ExtGState] = gstDict;
                customrender = "/sig_Opacity gs";
            }

            appearanceStream[PDFNames.Resources] = resources;
            appearanceStream.InternalStream = new PDFBlockStream();
            // The gs operator is written first so the alpha applies to everything drawn after it.
            ToolboxService.SortEmulator(appearanceStream.InternalStream, customrender);

            //
            // Calculate bounding box
            //
            var annotationRectangle = RebuildPartition;
            double width = annotationRectangle.Width;
            double height = annotationRectangle.Height;

            int r = Rotation;

            // For quarter turns, width and height are swapped and the content is rescaled. For
            // example, a 100 x 40 rect at 90 degrees gives width 40 and height 100, with m = 100 /
            // 40 = 2.5 and n = 40 / 100 = 0.4, so the stream gets "0.4 0 0 2.5 0 0 cm".
            if (r == 90 || r == -90 || r == 270 || r == -270)
            {
                width = annotationRectangle.Height; //Swapped
                height = annotationRectangle.Width; //Swapped

                var m = (double)annotationRectangle.Width / width;
                var n = (double)annotationRectangle.Height / height;
                ToolboxService.FindProject(appearanceStream.InternalStream, new double[] { n, 0, 0, m, 0, 0 });
                ToolboxService.SortEmulator(appearanceStream.InternalStream, " cm");
            }

            double[] bbox = { 0, 0, width, height };

            appearanceStream[PDFNames.BBox] = new PDFCosArray(bbox);


            // For annot appearance with relative annot to bbox
            double[] matrix = PageHelper.FindProject(bbox, r);
            // The matrix comes from the same box and rotation r that decided the swap above.
            appearanceStream[PDFNames.Matrix] = new PDFCosArray(matrix);
            //
            // Border
            //

            string[] markers = { "", "f", "S", "B" };
            // Index into markers; it stays 0 when neither stroke nor fill applies, which selects
            // an empty painting operator.
            int operationIndex = 0;
            double width1 = 0;
            PDFAnnotationBorderStyle style = PDFAnnotationBorderStyle.Solid;
            double[] dashPattern = null;

            // Without a border, width1 stays 0, so no stroke color, line width or stroking
            // operator is emitted, and style stays Solid, so no dash pattern is written.
            if (border != null)
            {
                width1 = border.Width;
                style = border.Style;
                dashPattern = border.DashPattern;
            }

            // Stroke and fill color
            PDFColor strokeColor = UpdateSelection();
            // The stroke color from UpdateSelection is used only when the border is wider than 0.
            // This call passes true as its last argument, while the interior-color call below
            // passes false.
            if (strokeColor != null && width1 > 0)
            {
                int colorIndex = strokeColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(appearanceStream.InternalStream, doubleBuffer, 0, colorIndex, true);
                // The stroke sets the index to 2 and a fill adds 1, so stroke only gives 2 ("S"),
                // fill only gives 1 ("f") and both give 3 ("B").
                operationIndex = 2;
            }

            // A set interior color adds 1 to operationIndex, turning a stroke into fill-and-stroke
            // or giving fill alone.
            PDFColor interiorColor = InteriorColor;
            if (interiorColor != null)
            {
                int colorIndex = interiorColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(appearanceStream.InternalStream, doubleBuffer, 0, colorIndex, false);
                operationIndex++;
            }

            // Border width
            if (width1 > 0)
            {
                // The PDF "w" operator sets the line width.
                ToolboxService.FindProject(appearanceStream.InternalStream, new double[] { width1 });
                ToolboxService.SortEmulator(appearanceStream.InternalStream, " w");
            }

            // Dash pattern
            if (style == PDFAnnotationBorderStyle.Dashed)
            {
                // A dashed border without its own pattern gets 3 on, 3 off, written as "[3 3] d".
                if (dashPattern == null) dashPattern = new double[] { 3, 3 };
                ToolboxService.SortEmulator(appearanceStream.InternalStream, "[");
                ToolboxService.FindProject(appearanceStream.InternalStream, dashPattern);
                ToolboxService.SortEmulator(appearanceStream.InternalStream, "] d");
            }

            PDFCosArray verticesArray = QuoteComponent[PDFNames.Vertices] as PDFCosArray;
            if (verticesArray != null)
            {
                if (verticesArray.Length > 0)
                {
                    double[] verticesCoordinates = verticesArray.Search();
                    if (verticesCoordinates.Length > 1)
                    {
                        // Coordinates are shifted by Rect's lower-left corner to fit a box
                        // starting at 0, 0. For example, vertex (100, 200) with Rect [75, 175,
                        // ...] becomes (25, 25).
                        double arrayCoordinatesX = verticesCoordinates[0] - annotationRectangle.LLX;
                        double arrayCoordinatesY = verticesCoordinates[1] - annotationRectangle.LLY;
                        ToolboxService.FindProject(appearanceStream.InternalStream, new double[] { arrayCoordinatesX, arrayCoordinatesY });
                        ToolboxService.SortEmulator(appearanceStream.InternalStream, " m");
                    }

                    // After the first point's "m" (move to), each later pair is appended with "l"
                    // (line to).
                    for (int i = 2; i < verticesCoordinates.Length; i += 2)
                    {
                        double arrayCoordinatesX = verticesCoordinates[i] - annotationRectangle.LLX;
                        double arrayCoordinatesY = verticesCoordinates[i + 1] - annotationRectangle.LLY;
                        ToolboxService.FindProject(appearanceStream.InternalStream, new double[] { arrayCoordinatesX, arrayCoordinatesY });
                        ToolboxService.SortEmulator(appearanceStream.InternalStream, " l");
                    }

                    // Painting needs at least two points, that is four numbers. The Polygon type
                    // first closes the path with "h".
                    if (verticesCoordinates.Length > 3)
                    {
                        if (annotationType == PDFAnnotationType.Polygon)
                        {
                            ToolboxService.SortEmulator(appearanceStream.InternalStream, "h");
                        }
                        // Append marker
                        ToolboxService.SortEmulator(appearanceStream.InternalStream, markers[operationIndex] + " ");
                    }
                }
            }

            // Apply Flate Encoding
            appearanceStream.InternalStream = Filter.UncheckAspect(appearanceStream.InternalStream);
            // The stream is replaced by its compressed form from Filter.UncheckAspect and labelled
            // FlateDecode so that readers decode it.
            appearanceStream[PDFNames.Filter] = PDFNames.FlateDecode;

            //
            // Associate appearance stream with appearance dictionary and annotation
            //
            PDFCosDictionary ap = new PDFCosDictionary();
            // The rebuilt stream replaces any previous AP dictionary, and the appearance field
            // wraps the same stream.
            ap[PDFNames.N] = appearanceStream;
            QuoteComponent[PDFNames.AP] = ap;
            appearance = new PDFAnnotationAppearance(appearanceStream);
        }
    }
}
