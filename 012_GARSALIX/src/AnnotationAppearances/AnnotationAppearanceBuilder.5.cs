/*
 * Builds PDF content-stream text and form XObjects for annotation appearances: an ellipse path,
 * arrow-style edge markers, icon stamps, highlight fills and underline strokes. The two path
 * builders return only operator strings (m, l, c, and optionally h) with no paint operator, so the
 * caller has to add stroking or filling. The three Create methods each fill a PDFCosObject as a
 * Form XObject (/Type /XObject, /Subtype /Form, /FormType 1, a /BBox starting at 0 0 and a /PDF
 * ProcSet) and then attach an ASCII content stream. Rotation goes into the form's /Matrix through
 * GetRotationMatrix. For highlight and underline, width and height are swapped first for 90, 270
 * and -90. Every number is written with the invariant culture, so decimals always use a dot.
 */
namespace AnnotationAppearances
{
    using ns16;
    using GARSALIX.Components.PDFEngine;
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.PDFRender4NET;
    using System;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Text;

    internal partial class AnnotationAppearanceBuilder
    {
        /// <summary>
        /// Approximates an ellipse with four cubic Bézier curves, running counterclockwise from the
        /// rightmost point through top, left and bottom back to the start. y is the top edge, so
        /// the centre lies height/2 below it. Example: x 0, y 10, width 20, height 10 gives centre
        /// 10,5, the start "20 5 m" and the first curve "20 7.7615 15.523 10 10 10 c". The path is
        /// not closed with h.
        /// </summary>
        private static string BuildEllipsePath(double x, double y, double width, double height)
        {
            StringBuilder builder = new StringBuilder(0x40);
            // Control-point distance as a fraction of the radius, the usual constant (about
            // 0.5523) for fitting a quarter ellipse with one cubic curve.
            double kappa = 0.552299976348877;
            double centerX = x + (width / 2.0);
            double centerY = y - (height / 2.0);
            double radiusX = width / 2.0;
            double radiusY = height / 2.0;
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m\n", new object[] { centerX + radiusX, centerY });
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[] { centerX + radiusX, centerY + (radiusY * kappa), centerX + (radiusX * kappa), centerY + radiusY, centerX, centerY + radiusY });
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[] { centerX - (radiusX * kappa), centerY + radiusY, centerX - radiusX, centerY + (radiusY * kappa), centerX - radiusX, centerY });
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[] { centerX - radiusX, centerY - (radiusY * kappa), centerX - (radiusX * kappa), centerY - radiusY, centerX, centerY - radiusY });
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[] { centerX + (radiusX * kappa), centerY - radiusY, centerX + radiusX, centerY - (radiusY * kappa), centerX + radiusX, centerY });
            return builder.ToString();
        }

        /// <summary>
        /// Returns an open three-point polyline start→tip→end ("m … l … l"), plus "h " when
        /// closePath is set. It draws a marker whose tip sits on a corner or edge midpoint of the
        /// box spanned by the two points. Each leg is lineWidth × markerScale × 1.5 long, and
        /// coordinates keep up to five decimals. A position other than the eight listed keys leaves
        /// all six coordinates at 0, giving "0 0 m 0 0 l 0 0 l".
        /// </summary>
        private static string BuildEdgeMarkerContent(double x1, double y1, double x2, double y2, double lineWidth, string position, bool closePath)
        {
            double arrowAngle = 25.0;
            double markerLength = (lineWidth * markerScale) * 1.5;
            string result = "";
            string closing = closePath ? "h " : "";
            double width = Math.Abs((double) (x2 - x1));
            double height = Math.Abs((double) (y2 - y1));
            double left = Math.Min(x1, x2);
            double bottom = Math.Min(y1, y2);
            // angleA is the box diagonal's angle from the vertical and angleB its angle from the
            // horizontal, both in degrees. Subtracting 25 turns each leg 25° off the diagonal
            // toward a box edge, so the two legs straddle the diagonal. A square box gives 45° for
            // both, reduced to 20°. When height is 0 and width is not, width/height is infinity
            // and atan gives 90°.
            double angleA = Math.Atan(width / height) * (180.0 / 3.1415926535897931);
            double angleB = Math.Atan(height / width) * (180.0 / 3.1415926535897931);
            double startX = 0.0;
            double startY = 0.0;
            double tipX = 0.0;
            double tipY = 0.0;
            double endX = 0.0;
            double endY = 0.0;
            angleA -= arrowAngle;
            angleB -= arrowAngle;
            string key = position;
            switch (key)
            {
                // The corner cases put the tip on the corner and measure both legs inward from it:
                // angleA sets the start offset and angleB the end offset, with signs flipped for
                // the right and top sides. Example for TL with markerLength 10 on a square box:
                // start is left+3.42, top−9.397 and end is left+9.397, top−3.42.
                case "TL":
                    startX = (markerLength * Math.Sin((angleA * 3.1415926535897931) / 180.0)) + left;
                    startY = (height - (markerLength * Math.Cos((angleA * 3.1415926535897931) / 180.0))) + bottom;
                    tipX = 0.0 + left;
                    tipY = height + bottom;
                    endX = (markerLength * Math.Cos((angleB * 3.1415926535897931) / 180.0)) + left;
                    endY = (height - (markerLength * Math.Sin((angleB * 3.1415926535897931) / 180.0))) + bottom;
                    break;

                case "TR":
                    startX = (width - (markerLength * Math.Sin((angleA * 3.1415926535897931) / 180.0))) + left;
                    startY = (height - (markerLength * Math.Cos((angleA * 3.1415926535897931) / 180.0))) + bottom;
                    tipX = width + left;
                    tipY = height + bottom;
                    endX = (width - (markerLength * Math.Cos((angleB * 3.1415926535897931) / 180.0))) + left;
                    endY = (height - (markerLength * Math.Sin((angleB * 3.1415926535897931) / 180.0))) + bottom;
                    break;

                case "BR":
                    startX = (width - (markerLength * Math.Sin((angleA * 3.1415926535897931) / 180.0))) + left;
                    startY = (markerLength * Math.Cos((angleA * 3.1415926535897931) / 180.0)) + bottom;
                    tipX = width + left;
                    tipY = 0.0 + bottom;
                    endX = (width - (markerLength * Math.Cos((angleB * 3.1415926535897931) / 180.0))) + left;
                    endY = (markerLength * Math.Sin((angleB * 3.1415926535897931) / 180.0)) + bottom;
                    break;

                case "BL":
                    startX = (markerLength * Math.Sin((angleA * 3.1415926535897931) / 180.0)) + left;
                    startY = (markerLength * Math.Cos((angleA * 3.1415926535897931) / 180.0)) + bottom;
                    tipX = 0.0 + left;
                    tipY = 0.0 + bottom;
                    endX = (markerLength * Math.Cos((angleB * 3.1415926535897931) / 180.0)) + left;
                    endY = (markerLength * Math.Sin((angleB * 3.1415926535897931) / 180.0)) + bottom;
                    break;

                // The edge-midpoint keys are two characters including a space ("T ", " L", "B ", "
                // R"). They use the fixed 25° instead of the diagonal, so the legs spread 25°
                // either side of the perpendicular into the box. For example, "T " puts the tip at
                // the top middle, and both legs reach down by markerLength × cos 25°.
                case "T ":
                    startX = ((width / 2.0) - (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    startY = (height - (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    tipX = (width / 2.0) + left;
                    tipY = height + bottom;
                    endX = ((width / 2.0) + (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    endY = (height - (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    break;

                case " L":
                    startX = (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0)) + left;
                    startY = ((height / 2.0) + (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    tipX = 0.0 + left;
                    tipY = (height / 2.0) + bottom;
                    endX = (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0)) + left;
                    endY = ((height / 2.0) - (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    break;

                case "B ":
                    startX = ((width / 2.0) - (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    startY = (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0)) + bottom;
                    tipX = (width / 2.0) + left;
                    tipY = 0.0 + bottom;
                    endX = ((width / 2.0) + (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    endY = (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0)) + bottom;
                    break;

                case " R":
                    startX = (width - (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    startY = ((height / 2.0) + (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    tipX = width + left;
                    tipY = (height / 2.0) + bottom;
                    endX = (width - (markerLength * Math.Cos((arrowAngle * 3.1415926535897931) / 180.0))) + left;
                    endY = ((height / 2.0) - (markerLength * Math.Sin((arrowAngle * 3.1415926535897931) / 180.0))) + bottom;
                    break;
            }
            // closing adds "h " after the last point, and result is assigned and returned in one
            // step.
            return (result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6}", new object[] { startX, startY, tipX, tipY, endX, endY, closing }));
        }

        /// <summary>
        /// Builds a Form XObject for a text-annotation icon. The box size comes from smethod_2
        /// called with "/Text", the icon name, width and height. The stream is the colour operators
        /// from smethod_0(color), then an optional opacity switch, then the static drawing string
        /// chosen by icon name.
        /// </summary>
        private static PDFCosObject CreateIconAppearance(string iconName, double[] color, double opacity, double width, double height, int rotation)
        {
            double[] matrix;
            // width and height are used only here; /BBox takes the returned size instead.
            PDFSize size = smethod_2("/Text", iconName, width, height);
            PDFCosObject form = new PDFCosObject();
            form.method_0().method_17("/Type", "/XObject");
            form.method_0().method_17("/Subtype", "/Form");
            form.method_0().method_16("/FormType", 1);
            PDFArray procSet = new PDFArray();
            procSet.method_1(new PDFName("/PDF"));
            PDFDictionary resources = new PDFDictionary();
            resources["/ProcSet"] = procSet;
            string opacityOperator = "";
            // Opacity in [0, 1) adds an /ExtGState named /Opacity that sets both stroke (/CA) and
            // fill (/ca) alpha, plus a "/Opacity gs" line. A value of 1 or more, or a negative
            // one, adds no resource. Example: 0.5 yields "/Opacity gs\r\n" after the colour
            // operators.
            if ((opacity < 1.0) && (opacity >= 0.0))
            {
                PDFCosObject graphicsState = new PDFCosObject();
                graphicsState.method_0().method_17("/Type", "/ExtGState");
                graphicsState.method_0().method_15("/CA", opacity);
                graphicsState.method_0().method_15("/ca", opacity);
                PDFDictionary graphicsStates = new PDFDictionary();
                graphicsStates["/Opacity"] = graphicsState;
                resources["/ExtGState"] = graphicsStates;
                opacityOperator = "/Opacity gs\r\n";
            }
            form.method_0().method_20("/Resources", resources);
            double[] boundingBox = new double[] { 0.0, 0.0, size.Width, size.Height };
            form.method_0().method_22("/BBox", boundingBox);
            // The rotation matrix is computed from the same array written to /BBox.
            matrix = GetRotationMatrix(boundingBox, rotation);
            form.method_0().method_22("/Matrix", matrix);
            string colorOperator = smethod_0(color);
            string content = colorOperator + opacityOperator;
            // Names match with or without the leading slash, so "Star" and "/Star" are the same.
            // Matching is case-sensitive, and iconName must not be null because StartsWith is
            // called on it.
            if (!iconName.StartsWith("/"))
            {
                iconName = "/" + iconName;
            }
            string key = iconName;
            // An unmatched name adds no drawing, so the stream holds only the colour and opacity
            // operators.
            switch (key)
            {
                case "/Comment":
                    content = content + commentIcon;
                    break;

                case "/Check":
                    content = content + checkIcon;
                    break;

                case "/Circle":
                    content = content + circleIcon;
                    break;

                case "/Cross":
                    content = content + crossIcon;
                    break;

                case "/Help":
                    content = content + helpIcon;
                    break;

                case "/Insert":
                    content = content + insertIcon;
                    break;

                case "/Key":
                    content = content + keyIcon;
                    break;

                case "/NewParagraph":
                    content = content + newParagraphIcon;
                    break;

                case "/Note":
                    content = content + noteIcon;
                    break;

                case "/Paragraph":
                    content = content + paragraphIcon;
                    break;

                case "/RightArrow":
                    content = content + rightArrowIcon;
                    break;

                case "/RightPointer":
                    content = content + rightPointerIcon;
                    break;

                case "/Star":
                    content = content + starIcon;
                    break;

                case "/UpArrow":
                    content = content + upArrowIcon;
                    break;

                case "/UpLeftArrow":
                    content = content + upLeftArrowIcon;
                    break;
            }
            // The content is encoded as ASCII, so any character outside that range would not
            // survive.
            form.method_8(Encoding.ASCII.GetBytes(content));
            return form;
        }

        /// <summary>
        /// Builds a highlight appearance: the returned outer Form sets a Multiply blend state and
        /// then draws a highlight Form that fills one rectangle per quad. Multiply darkens the page
        /// content rather than covering it, so text under the highlight stays readable.
        /// </summary>
        private static PDFCosObject CreateHighlightAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            // Rotations 90, 270 and -90 swap width and height so the boxes match the turned
            // orientation; both branches do the same swap.
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            else if (rotation == -90)
            {
                double swap2 = width;
                width = height;
                height = swap2;
            }
            // The annotation must have /Rect, and /QuadPoints when color is set. Otherwise the
            // as-casts yield null and the calls on them throw.
            AnnotationRect rect = (annotation["/Rect"] as PDFArray).method_9();
            // One Random supplies the int passed to method_3 on each of the three forms built
            // here.
            Random random = new Random();
            PDFCosObject highlightForm = new PDFCosObject();
            highlightForm.method_3(random.Next(-2147483648, 0x7fffffff));
            double[] boundingBox = new double[] { 0.0, 0.0, width, height };
            highlightForm.method_0().method_22("/BBox", boundingBox);
            PDFDictionary resources = new PDFDictionary();
            resources.method_18("/ProcSet", "[/PDF]");
            highlightForm.method_0().method_20("/Resources", resources);
            highlightForm.method_0().method_17("/Subtype", "/Form");
            highlightForm.method_0().method_17("/Type", "/XObject");
            highlightForm.method_0().method_16("/FormType", 1);
            // With no color the highlight form gets no content stream, but the wrapping forms are
            // still built.
            if (color != null)
            {
                double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).method_8();
                StringBuilder builder = new StringBuilder();
                // The same RGB is set for fill (rg) and stroke (RG), so color needs at least three
                // entries.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} rg {0:0.####} {1:0.####} {2:0.####} RG\r\n", new object[] { color[0], color[1], color[2] });
                // QuadPoints are read in groups of eight numbers, four x,y corners each; a
                // trailing group shorter than eight is skipped.
                for (int i = 0; i < quadPoints.Length; i += 8)
                {
                    if ((i + 8) > quadPoints.Length)
                    {
                        break;
                    }
                    double x = quadPoints[i];
                    double y = quadPoints[i + 1];
                    // When corners 1 and 2 share a y and corner 2's x differs from corner 3's,
                    // corners 3 and 4 are swapped in quadPoints itself. The rectangle origin then
                    // drops to corner 4's y if that is lower. Example: 10,20 50,20 10,10 50,10
                    // becomes 10,20 50,20 50,10 10,10, and y becomes 10.
                    if (quadPoints[i + 1] == quadPoints[i + 3])
                    {
                        if (quadPoints[i + 2] != quadPoints[i + 4])
                        {
                            double temp = quadPoints[i + 4];
                            quadPoints[i + 4] = quadPoints[i + 6];
                            quadPoints[i + 6] = temp;
                            temp = quadPoints[i + 5];
                            quadPoints[i + 5] = quadPoints[i + 7];
                            quadPoints[i + 7] = temp;
                        }
                        if (quadPoints[i + 1] > quadPoints[i + 7])
                        {
                            y = quadPoints[i + 7];
                        }
                    }
                    // The values MarkupGeometry.smethod_2 returns for corners 1→2 and 2→3 become
                    // the rectangle's width and height.
                    double quadWidth = MarkupGeometry.smethod_2(quadPoints[i], quadPoints[i + 1], quadPoints[i + 2], quadPoints[i + 3]);
                    double quadHeight = MarkupGeometry.smethod_2(quadPoints[i + 2], quadPoints[i + 3], quadPoints[i + 4], quadPoints[i + 5]);
                    // Unrotated, each quad fills its own rectangle, moved into form space by
                    // subtracting rect.method_0() and rect.method_1(). With those at 5 and 8, the
                    // quad above starts its rectangle at "5 2". Any other rotation fills the whole
                    // 0 0 width height box once per quad.
                    if (rotation == 0)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", new object[] { x - rect.method_0(), y - rect.method_1(), quadWidth, quadHeight });
                    }
                    else
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", new object[] { 0, 0, width, height });
                    }
                }
                highlightForm.method_8(Encoding.ASCII.GetBytes(builder.ToString()));
            }
            // innerForm refers to highlightForm as /HighlightXO under an identity matrix and the
            // same box size.
            PDFCosObject innerForm = new PDFCosObject();
            innerForm.method_3(random.Next(-2147483648, 0x7fffffff));
            innerForm.method_0().method_22("/BBox", new double[] { 0.0, 0.0, width, height });
            innerForm.method_0().method_22("/Matrix", new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 });
            PDFDictionary formResources = new PDFDictionary();
            formResources.method_18("/ProcSet", "[/PDF]");
            PDFDictionary xObjects = new PDFDictionary();
            xObjects.method_21("/HighlightXO", highlightForm);
            formResources.method_20("/XObject", xObjects);
            innerForm.method_0().method_20("/Resources", formResources);
            innerForm.method_0().method_17("/Subtype", "/Form");
            innerForm.method_0().method_17("/Type", "/XObject");
            innerForm.method_0().method_16("/FormType", 1);
            innerForm.method_8(Encoding.ASCII.GetBytes("/HighlightXO Do"));
            // The outer form is the returned object. It carries the rotation matrix and the
            // /HighlightGS state: blend mode Multiply, and /AIS false so alpha is read as opacity.
            // It sets that state, then draws highlightForm as /Highlight2XO.
            PDFCosObject outerForm = new PDFCosObject();
            outerForm.method_3(random.Next(-2147483648, 0x7fffffff));
            double[] outerBoundingBox = new double[] { 0.0, 0.0, width, height };
            outerForm.method_0().method_22("/BBox", outerBoundingBox);
            double[] outerMatrix = GetRotationMatrix(outerBoundingBox, rotation);
            outerForm.method_0().method_22("/Matrix", outerMatrix);
            // A new resources dictionary is made because the previous one is already attached to
            // innerForm.
            formResources = new PDFDictionary();
            formResources.method_18("/ProcSet", "[/PDF]");
            xObjects = new PDFDictionary();
            xObjects.method_21("/Highlight2XO", highlightForm);
            formResources.method_20("/XObject", xObjects);
            PDFDictionary graphicsState = new PDFDictionary();
            graphicsState.method_17("/Type", "/ExtGState");
            graphicsState.method_17("/BM", "/Multiply");
            graphicsState.method_19("/AIS", false);
            PDFDictionary graphicsStates = new PDFDictionary();
            graphicsStates.method_20("/HighlightGS", graphicsState);
            formResources.method_20("/ExtGState", graphicsStates);
            outerForm.method_0().method_20("/Resources", formResources);
            outerForm.method_0().method_17("/Subtype", "/Form");
            outerForm.method_0().method_17("/Type", "/XObject");
            outerForm.method_0().method_16("/FormType", 1);
            outerForm.method_8(Encoding.ASCII.GetBytes("/HighlightGS gs /Highlight2XO Do"));
            return outerForm;
        }

        /// <summary>
        /// Builds an underline Form with one 1-unit stroked line per quad, placed along a low edge
        /// of the quad for the given rotation. It also takes an optional opacity from the
        /// annotation's /CA entry, read through method_5.
        /// </summary>
        private static PDFCosObject CreateUnderlineAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            else if (rotation == -90)
            {
                double swap2 = width;
                width = height;
                height = swap2;
            }
            AnnotationRect rect = (annotation["/Rect"] as PDFArray).method_9();
            PDFCosObject form = new PDFCosObject();
            double[] boundingBox = new double[] { 0.0, 0.0, width, height };
            form.method_0().method_22("/BBox", boundingBox);
            double[] matrix = GetRotationMatrix(boundingBox, rotation);
            form.method_0().method_22("/Matrix", matrix);
            PDFDictionary resources = new PDFDictionary();
            resources.method_18("/ProcSet", "[/PDF]");
            // Same rule as for icons: only values in [0, 1) add the /Opacity graphics state and gs
            // line.
            double opacity = annotation.method_5("/CA", 1.0);
            string opacityOperator = "";
            if ((opacity < 1.0) && (opacity >= 0.0))
            {
                PDFCosObject graphicsState = new PDFCosObject();
                graphicsState.method_0().method_17("/Type", "/ExtGState");
                graphicsState.method_0().method_15("/CA", opacity);
                graphicsState.method_0().method_15("/ca", opacity);
                PDFDictionary graphicsStates = new PDFDictionary();
                graphicsStates["/Opacity"] = graphicsState;
                resources["/ExtGState"] = graphicsStates;
                opacityOperator = "/Opacity gs\r\n";
            }
            form.method_0().method_20("/Resources", resources);
            form.method_0().method_17("/Subtype", "/Form");
            form.method_0().method_17("/Type", "/XObject");
            form.method_0().method_16("/FormType", 1);
            // With no color the form gets no content stream at all.
            if (color != null)
            {
                double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).method_8();
                StringBuilder builder = new StringBuilder();
                // The gs operator, stroke colour and width come before any line, so every line is
                // drawn with them.
                builder.Append(opacityOperator);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n1 w\n", new object[] { color[0], color[1], color[2] });
                for (int i = 0; i < quadPoints.Length; i += 8)
                {
                    if ((i + 8) > quadPoints.Length)
                    {
                        break;
                    }
                    // The ±999999 start values are replaced by the first corner; the loop then
                    // finds the quad's axis-aligned bounds over its four corners.
                    double minX = 999999.0;
                    double minY = 999999.0;
                    double maxX = -999999.0;
                    double maxY = -999999.0;
                    for (int j = i; j < (i + 8); j += 2)
                    {
                        if (quadPoints[j] < minX)
                        {
                            minX = quadPoints[j];
                        }
                        if (quadPoints[j] > maxX)
                        {
                            maxX = quadPoints[j];
                        }
                        if (quadPoints[j + 1] < minY)
                        {
                            minY = quadPoints[j + 1];
                        }
                        if (quadPoints[j + 1] > maxY)
                        {
                            maxY = quadPoints[j + 1];
                        }
                    }
                    // Each case writes one horizontal line in the form's space. A rotation not
                    // listed draws nothing for the quad. The lift above the edge is 0.15 for 0 and
                    // 90 and 0.75 for 270 and 180.
                    switch (rotation)
                    {
                        // Example: quad 10,20 50,20 10,10 50,10 with rect.method_0() 5 and
                        // rect.method_1() 8 gives minY 10 and "5 2.15 m 45 2.15 l S".
                        case 0:
                            // The line runs from corner 1 to corner 2, at the quad's lowest height.
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[] { quadPoints[i] - rect.method_0(), (minY - rect.method_1()) + 0.15, quadPoints[i + 2] - rect.method_0(), (minY - rect.method_1()) + 0.15 });
                            break;

                        // For 90 and -270, the line's x range comes from the y of corners 1 and 2,
                        // and its height is the form height minus corner 1's x offset from
                        // rect.method_0().
                        case 90:
                        case -270:
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[] { quadPoints[i + 1] - rect.method_1(), (height - (quadPoints[i] - rect.method_0())) + 0.15, quadPoints[i + 3] - rect.method_1(), (height - (quadPoints[i] - rect.method_0())) + 0.15 });
                            break;

                        // For 270 and -90, the line spans rect.method_3() − maxY to
                        // rect.method_3() − minY, at minX − rect.method_0() plus 0.75.
                        case 270:
                        case -90:
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[] { rect.method_3() - maxY, (minX - rect.method_0()) + 0.75, rect.method_3() - minY, (minX - rect.method_0()) + 0.75 });
                            break;

                        // For 180 and -180, the x bounds are mirrored against rect.method_2(), and
                        // the line sits 0.75 above rect.method_3() − maxY.
                        case 180:
                        case -180:
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[] { rect.method_2() - maxX, (rect.method_3() - maxY) + 0.75, rect.method_2() - minX, (rect.method_3() - maxY) + 0.75 });
                            break;
                    }
                }
                form.method_8(Encoding.ASCII.GetBytes(builder.ToString()));
            }
            return form;
        }
    }
}
