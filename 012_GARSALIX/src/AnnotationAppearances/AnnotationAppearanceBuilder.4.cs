/*
 * Builds PDF form XObject appearance streams for two-point line annotations. One is a
 * dimension-style measurement drawing, with leaders, arrowheads and a length label. The other is a
 * plain line with optional end markers. Both builders share the same setup: a form dictionary, an
 * optional opacity ExtGState, a bbox whose sides swap for quarter turns, a rotation matrix, and a
 * paint operator chosen from the stroke color and /IC. Both shift the /L endpoints into
 * rect-relative form coordinates and remap them for the page rotation. The line-ending builder
 * turns the line's direction into a corner code through GetTextDirectionCode and appends marker
 * paths from the small format helpers, which are sized by borderWidth times markerScale.
 */
using System;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using ns1;
using ns3;
namespace AnnotationAppearances
{
    internal partial class AnnotationAppearanceBuilder
    {
        /// <summary>
        /// Draws two leader lines from the measured endpoints, a parallel dimension line with
        /// triangular arrowheads, and a label with a white backing that shows the measured length.
        /// It returns a form XObject whose content stream is encoded as ASCII.
        /// </summary>
        private static PDFCosObject BuildMeasureAppearance(PDFDictionary annotation, string appearanceState, double[] color, double width, double height, int rotation)
        {
            PDFCosObject appearance = new PDFCosObject();
            // These three entries make the object a Form XObject of form type 1, so it can serve
            // as an annotation appearance.
            appearance.method_0().method_17("/Type", "/XObject");
            appearance.method_0().method_17("/Subtype", "/Form");
            appearance.method_0().method_16("/FormType", 1);
            PDFArray procSet = new PDFArray();
            procSet.method_1(new PDFName("/PDF"));
            PDFDictionary resources = new PDFDictionary();
            resources["/ProcSet"] = procSet;
            // The opacity comes from /CA with 1.0 as the fallback. Only values in [0, 1) create an
            // ExtGState, so an opaque or out-of-range value adds no gs operator.
            double opacity = annotation.method_5("/CA", 1.0);
            string graphicsState = "";
            if (opacity < 1.0 && opacity >= 0.0)
            {
                PDFCosObject extGState = new PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                // The same value goes to stroking /CA and nonstroking /ca, so the lines and the
                // filled label box and text fade equally.
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                PDFDictionary extGStates = new PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                // The content stream starts with this operator, so every later drawing operator
                // uses the reduced opacity.
                graphicsState = "/Opacity gs\r\n";
            }
            // Standard Type1 Helvetica with WinAnsiEncoding is registered under /Helvetica, the
            // name that the label's Tf operator refers to.
            PDFCosObject font = new PDFCosObject();
            font.method_0()["/Type"] = new PDFName("/Font");
            font.method_0()["/Subtype"] = new PDFName("/Type1");
            font.method_0()["/BaseFont"] = new PDFName("/Helvetica");
            font.method_0()["/Encoding"] = new PDFName("/WinAnsiEncoding");
            PDFDictionary fonts = new PDFDictionary();
            fonts["/Helvetica"] = font;
            resources["/Font"] = fonts;
            appearance.method_0().method_20("/Resources", resources);
            // For quarter turns, width and height swap so the bbox describes the unrotated form
            // space. For example, a 100 wide by 40 high annotation at rotation 90 gets the bbox [0
            // 0 40 100].
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                double swap = width;
                width = height;
                height = swap;
            }
            double[] bbox = new double[]
            {
                0.0,
                0.0,
                width,
                height
            };
            appearance.method_0().method_22("/BBox", bbox);
            // The matrix from GetRotationMatrix for this bbox and rotation becomes /Matrix, which
            // maps the form space onto the annotation rectangle.
            double[] matrix = GetRotationMatrix(bbox, rotation);
            appearance.method_0().method_22("/Matrix", matrix);
            smethod_0(color);
            // The line width defaults to 1 when /BS or its /W entry is absent. A width of zero or
            // less skips all geometry and the label below.
            double borderWidth = 1.0;
            PDFDictionary borderStyle = annotation.method_11("/BS", null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.method_5("/W", 1.0);
            }
            string paintOperator = "";
            StringBuilder content = new StringBuilder();
            content.Append(graphicsState);
            // Stroke color is emitted only when a color exists and the width is positive, and the
            // paint operator then becomes S.
            if (color != null && borderWidth > 0.0)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[]
                {
                    color[0],
                    color[1],
                    color[2]
                });
                paintOperator = "S";
            }
            double[] interiorColor = null;
            // The /IC interior color array supplies its first three entries as the RGB fill color.
            PDFArray interiorColorArray = annotation["/IC"] as PDFArray;
            if (interiorColorArray != null)
            {
                interiorColor = interiorColorArray.method_7();
            }
            if (interiorColor != null)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[]
                {
                    interiorColor[0],
                    interiorColor[1],
                    interiorColor[2]
                });
                // The two colors combine into one operator: stroke plus fill gives B, and fill
                // alone gives f. For example, color and /IC together give B, while /IC without a
                // color gives f.
                if (paintOperator == "S")
                {
                    paintOperator = "B";
                }
                else
                {
                    paintOperator = "f";
                }
            }
            if (borderWidth > 0.0)
            {
                double startX = 0.0;
                double startY = 0.0;
                double endX = 0.0;
                double endY = 0.0;
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
                {
                    borderWidth
                });
                // Without /L, the measured segment runs along the bbox diagonal from (0,0) to
                // (width,height).
                PDFArray lineArray = annotation["/L"] as PDFArray;
                if (lineArray != null)
                {
                    // Endpoints become offsets from the lower-left corner of /Rect. For example,
                    // /Rect [100 200 150 400] with the point (110,220) gives (10,20).
                    PDFArray rectArray = annotation["/Rect"] as PDFArray;
                    double[] rect = rectArray.method_7();
                    double[] line = lineArray.method_7();
                    startX = line[0] - rect[0];
                    startY = line[1] - rect[1];
                    endX = line[2] - rect[0];
                    endY = line[3] - rect[1];
                    // Remaps the offsets for the rotation, and any rotation not listed keeps the
                    // unrotated values. For example, at 90 with the rect above, the point
                    // (110,220) becomes (220-200, 150-110) = (20,40).
                    switch (rotation)
                    {
                        case 90:
                        case -270:
                            startX = line[1] - rect[1];
                            startY = rect[2] - line[0];
                            endX = line[3] - rect[1];
                            endY = rect[2] - line[2];
                            break;
                        case 180:
                        case -180:
                            startX = rect[2] - line[0];
                            startY = rect[3] - line[1];
                            endX = rect[2] - line[2];
                            endY = rect[3] - line[3];
                            break;
                        case 270:
                        case -90:
                            startX = rect[3] - line[1];
                            startY = line[0] - rect[0];
                            endX = rect[3] - line[3];
                            endY = line[2] - rect[0];
                            break;
                    }
                }
                else
                {
                    startX = 0.0;
                    startY = 0.0;
                    endX = width;
                    endY = height;
                }
                // Swapping the endpoints keeps endX >= startX, so atan2 returns an angle within
                // [-π/2, π/2]. The offset side and the label orientation then stay consistent.
                if (startX > endX)
                {
                    double swap = startX;
                    startX = endX;
                    endX = swap;
                    swap = startY;
                    startY = endY;
                    endY = swap;
                }
                // Fixed sizes in form units: leaders are 50 long, the dimension line sits 20 from
                // the measured segment, and arrowheads are 20 long.
                double leaderLength = 50.0;
                double leaderOffset = 20.0;
                double arrowLength = 20.0;
                // The angle is measured with y negated, so the direction along the line is (cos,
                // -sin) and the perpendicular offset is (sin, cos). For example, start (10,10) and
                // end (110,10) give angle 0, so the dimension line runs from (10,30) to (110,30).
                double angle = Math.Atan2(startY - endY, endX - startX);
                double startLeaderX = startX + leaderLength * Math.Sin(angle);
                double startLeaderY = startY + leaderLength * Math.Cos(angle);
                double endLeaderX = endX + leaderLength * Math.Sin(angle);
                double endLeaderY = endY + leaderLength * Math.Cos(angle);
                double dimensionStartX = startX + leaderOffset * Math.Sin(angle);
                double dimensionStartY = startY + leaderOffset * Math.Cos(angle);
                double dimensionEndX = endX + leaderOffset * Math.Sin(angle);
                double dimensionEndY = endY + leaderOffset * Math.Cos(angle);
                // Both dimension endpoints are shifted by the same offset, so this length equals
                // the distance between the measured endpoints.
                double dimensionLength = Math.Sqrt((dimensionStartX - dimensionEndX) * (dimensionStartX - dimensionEndX) + (dimensionStartY - dimensionEndY) * (dimensionStartY - dimensionEndY));
                double startArrowBaseX = 0.0;
                double startArrowBaseY = 0.0;
                double endArrowBaseX = 0.0;
                double endArrowBaseY = 0.0;
                bool arrowsOutside = false;
                // When the dimension line is over 60 long, the arrow bases sit 20 inside each end.
                // For length 100 that places them at (30,30) and (90,30). Shorter lines put the
                // bases beyond the ends, so the arrows point inward from outside, and
                // arrowsOutside records this for label placement.
                if (dimensionLength > 60.0)
                {
                    startArrowBaseX = dimensionStartX + arrowLength * Math.Cos(angle);
                    startArrowBaseY = dimensionStartY - arrowLength * Math.Sin(angle);
                    endArrowBaseX = dimensionEndX - arrowLength * Math.Cos(angle);
                    endArrowBaseY = dimensionEndY + arrowLength * Math.Sin(angle);
                }
                else
                {
                    startArrowBaseX = dimensionStartX - arrowLength * Math.Cos(angle);
                    startArrowBaseY = dimensionStartY + arrowLength * Math.Sin(angle);
                    endArrowBaseX = dimensionEndX + arrowLength * Math.Cos(angle);
                    endArrowBaseY = dimensionEndY - arrowLength * Math.Sin(angle);
                    arrowsOutside = true;
                }
                // Each wing lies half an arrow length (10) on either side of its base along the
                // normal. For example, base (30,30) gives wings (30,20) and (30,40).
                double startWing1X = startArrowBaseX - arrowLength / 2.0 * Math.Sin(angle);
                double startWing1Y = startArrowBaseY - arrowLength / 2.0 * Math.Cos(angle);
                double startWing2X = startArrowBaseX + arrowLength / 2.0 * Math.Sin(angle);
                double startWing2Y = startArrowBaseY + arrowLength / 2.0 * Math.Cos(angle);
                double endWing1X = endArrowBaseX - arrowLength / 2.0 * Math.Sin(angle);
                double endWing1Y = endArrowBaseY - arrowLength / 2.0 * Math.Cos(angle);
                double endWing2X = endArrowBaseX + arrowLength / 2.0 * Math.Sin(angle);
                double endWing2Y = endArrowBaseY + arrowLength / 2.0 * Math.Cos(angle);
                // Each segment is a separate m/l subpath. None is painted until the single paint
                // operator after the arrowheads.
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[]
                {
                    dimensionStartX,
                    dimensionStartY,
                    dimensionEndX,
                    dimensionEndY
                });
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[]
                {
                    startX,
                    startY,
                    startLeaderX,
                    startLeaderY
                });
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[]
                {
                    endX,
                    endY,
                    endLeaderX,
                    endLeaderY
                });
                // Each arrowhead is a triangle from the tip through both wings and back to the
                // tip, which reuses placeholders 0 and 1.
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l {4:0.#######} {5:0.#######} l {0:0.#######} {1:0.#######} l\n", new object[]
                {
                    dimensionStartX,
                    dimensionStartY,
                    startWing1X,
                    startWing1Y,
                    startWing2X,
                    startWing2Y
                });
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l {4:0.#######} {5:0.#######} l {0:0.#######} {1:0.#######} l\n", new object[]
                {
                    dimensionEndX,
                    dimensionEndY,
                    endWing1X,
                    endWing1Y,
                    endWing2X,
                    endWing2Y
                });
                // This S, B or f paints the dimension line, the leaders and the arrowheads
                // together. With no color and no /IC, only a newline is added.
                content.Append(paintOperator + "\n");
                // Rotation does not change distance, so the length in form units comes straight
                // from the remapped endpoints.
                double length = Math.Sqrt((startX - endX) * (startX - endX) + (startY - endY) * (startY - endY));
                // Text in /Contents is used as the label as is, and a computed label is built only
                // when it is absent.
                string label = annotation.method_8("/Contents", null);
                if (label == null)
                {
                    string unit = "pt";
                    PDFDictionary measure = annotation.method_11("/Measure", null);
                    if (measure != null)
                    {
                        // The /R ratio text, defaulting to "1 pt = 1 pt", goes to smethod_1, which
                        // returns the length and unit used in the label. Without /Measure the unit
                        // stays "pt" and the length is unscaled. For example, a length of 100
                        // gives "100 pt".
                        string ratio = measure.method_8("/R", "1 pt = 1 pt");
                        length = smethod_1(ratio, length, out unit);
                    }
                    label = string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1}", new object[]
                    {
                        length,
                        unit
                    });
                }
                double labelWidth = 0.0;
                // The width table is indexed by character code, and any code past its end is
                // measured as '?'.
                string[] glyphNames = FontWidths.smethod_6(StandardFont.Helvetica);
                double[] glyphWidths = FontWidths.smethod_8(0, glyphNames);
                for (int i = 0; i < label.Length; i++)
                {
                    labelWidth += glyphWidths[label[i] < glyphWidths.Length ? label[i] : '?'];
                }
                // Widths are treated as thousandths at the 10 pt font size, plus 2 units of
                // padding. For example, a sum of 2500 gives 2500 * 10 / 1000 + 2 = 27.
                labelWidth = labelWidth * 10.0 / 1000.0 + 2.0;
                double labelHeight = 10.0;
                double labelX = 0.0;
                double labelY = 0.0;
                // The label is centered only if it fits between the two arrow lengths. For
                // example, with a dimension length of 100 and a label width of 27, 60 > 27, so the
                // box starts (100 - 27) / 2 = 36.5 along the line.
                if (dimensionLength - 2.0 * arrowLength > labelWidth)
                {
                    double labelOffset = (dimensionLength - labelWidth) / 2.0;
                    double labelBaseX = dimensionStartX + labelOffset * Math.Cos(angle);
                    double labelBaseY = dimensionStartY - labelOffset * Math.Sin(angle);
                    // Moving back half the 10-unit height along the normal centers the label box
                    // on the dimension line.
                    labelX = labelBaseX - labelHeight / 2.0 * Math.Sin(angle);
                    labelY = labelBaseY - labelHeight / 2.0 * Math.Cos(angle);
                }
                else
                {
                    // If the label does not fit, it sits before the dimension start and ends 20
                    // units short of it when the arrows are outside, clearing the arrowhead, or 1
                    // unit short otherwise.
                    double labelOffset = labelWidth + (arrowsOutside ? arrowLength : 1.0);
                    double labelBaseX = dimensionStartX - labelOffset * Math.Cos(angle);
                    double labelBaseY = dimensionStartY + labelOffset * Math.Sin(angle);
                    labelX = labelBaseX - labelHeight / 2.0 * (float)Math.Sin(angle);
                    labelY = labelBaseY - labelHeight / 2.0 * (float)Math.Cos(angle);
                }
                // q/Q confine the label's cm transforms and fill colors, so nothing after the
                // label inherits them.
                content.Append("q\n");
                content.AppendFormat(CultureInfo.InvariantCulture, "1 0 0 1 {0:0.#######} {1:0.#######} cm\n", new object[]
                {
                    labelX,
                    labelY
                });
                // Rotating by -angle turns the x-axis along the dimension line, because angle is
                // measured with y negated. At angle 0 this is the identity matrix.
                double cosine = Math.Cos(-angle);
                double sine = Math.Sin(-angle);
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} {2:0.#######} {3:0.#######} 0 0 cm\n", new object[]
                {
                    cosine,
                    sine,
                    -sine,
                    cosine
                });
                // A white rectangle labelWidth by 10 is filled behind the text and hides the part
                // of the dimension line underneath it.
                content.Append("1 1 1 rg\n");
                content.AppendFormat(CultureInfo.InvariantCulture, "0 0 {0:0.#######} {1:0.#######} re\n f\n", new object[]
                {
                    labelWidth,
                    labelHeight
                });
                // Label text uses the annotation color, or black when none is given.
                if (color == null)
                {
                    content.Append("0 0 0 rg\n");
                }
                else
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[]
                {
                    color[0],
                    color[1],
                    color[2]
                });
                content.Append("BT\n");
                // Text starts 1 unit right of and 2 units above the box corner, in 10 pt
                // Helvetica.
                content.Append("1 0 0 1 1 2 Tm\n");
                content.Append("/Helvetica 10 Tf\n");
                // Backslashes are escaped first, so the backslashes added before parentheses are
                // not doubled and the literal string stays balanced.
                string escapedLabel = label.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                content.Append("(" + escapedLabel + ") Tj\n");
                content.Append("ET\n");
                content.Append("Q\n");
            }
            // Encoding.ASCII replaces each non-ASCII character with '?', so such label characters
            // appear as '?'.
            appearance.method_8(Encoding.ASCII.GetBytes(content.ToString()));
            return appearance;
        }

        /// <summary>
        /// Draws a straight line with optional /LE markers at each end, using the same form,
        /// opacity, bbox and color setup as the measurement builder but without a font resource.
        /// Markers and line share one final paint operator.
        /// </summary>
        private static PDFCosObject BuildLineEndingAppearance(PDFDictionary annotation, string appearanceState, double[] color, double width, double height, int rotation)
        {
            PDFCosObject appearance = new PDFCosObject();
            appearance.method_0().method_17("/Type", "/XObject");
            appearance.method_0().method_17("/Subtype", "/Form");
            appearance.method_0().method_16("/FormType", 1);
            PDFArray procSet = new PDFArray();
            procSet.method_1(new PDFName("/PDF"));
            PDFDictionary resources = new PDFDictionary();
            resources["/ProcSet"] = procSet;
            double opacity = annotation.method_5("/CA", 1.0);
            string graphicsState = "";
            // As in the measurement builder, only an opacity in [0, 1) adds the /Opacity ExtGState
            // and its gs operator.
            if (opacity < 1.0 && opacity >= 0.0)
            {
                PDFCosObject extGState = new PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                PDFDictionary extGStates = new PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                graphicsState = "/Opacity gs\r\n";
            }
            appearance.method_0().method_20("/Resources", resources);
            // Quarter turns swap width and height, so the bbox and GetRotationMatrix work in
            // unrotated form space.
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                double swap = width;
                width = height;
                height = swap;
            }
            double[] bbox = new double[]
            {
                0.0,
                0.0,
                width,
                height
            };
            appearance.method_0().method_22("/BBox", bbox);
            double[] matrix = GetRotationMatrix(bbox, rotation);
            appearance.method_0().method_22("/Matrix", matrix);
            smethod_0(color);
            // The width defaults to 1, and a non-positive /W skips the line and the markers, so
            // only colors and the paint operator remain.
            double borderWidth = 1.0;
            PDFDictionary borderStyle = annotation.method_11("/BS", null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.method_5("/W", 1.0);
            }
            string paintOperator = "";
            StringBuilder content = new StringBuilder();
            content.Append(graphicsState);
            if (color != null && borderWidth > 0.0)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[]
                {
                    color[0],
                    color[1],
                    color[2]
                });
                paintOperator = "S";
            }
            double[] interiorColor = null;
            PDFArray interiorColorArray = annotation["/IC"] as PDFArray;
            if (interiorColorArray != null)
            {
                interiorColor = interiorColorArray.method_7();
            }
            // /IC turns S into B, or gives f on its own, which fills closed markers such as
            // squares and diamonds.
            if (interiorColor != null)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[]
                {
                    interiorColor[0],
                    interiorColor[1],
                    interiorColor[2]
                });
                if (paintOperator == "S")
                {
                    paintOperator = "B";
                }
                else
                {
                    paintOperator = "f";
                }
            }
            if (borderWidth > 0.0)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
                {
                    borderWidth
                });
                double[] line = null;
                PDFArray lineArray = annotation["/L"] as PDFArray;
                // Endpoints are made rect-relative and remapped for the rotation, as in the
                // measurement builder. They are then written back into line, so every later step
                // uses form-space coordinates.
                if (lineArray != null)
                {
                    PDFArray rectArray = annotation["/Rect"] as PDFArray;
                    double[] rect = rectArray.method_7();
                    line = lineArray.method_7();
                    double startX = 0.0;
                    double startY = 0.0;
                    double endX = 0.0;
                    double endY = 0.0;
                    switch (rotation)
                    {
                        case 0:
                            startX = line[0] - rect[0];
                            startY = line[1] - rect[1];
                            endX = line[2] - rect[0];
                            endY = line[3] - rect[1];
                            break;
                        case 90:
                        case -270:
                            startX = line[1] - rect[1];
                            startY = rect[2] - line[0];
                            endX = line[3] - rect[1];
                            endY = rect[2] - line[2];
                            break;
                        case 180:
                        case -180:
                            startX = rect[2] - line[0];
                            startY = rect[3] - line[1];
                            endX = rect[2] - line[2];
                            endY = rect[3] - line[3];
                            break;
                        case 270:
                        case -90:
                            startX = rect[3] - line[1];
                            startY = line[0] - rect[0];
                            endX = rect[3] - line[3];
                            endY = line[2] - rect[0];
                            break;
                    }
                    line[0] = startX;
                    line[1] = startY;
                    line[2] = endX;
                    line[3] = endY;
                }
                else
                {
                    // Without /L, the line runs along the bbox diagonal.
                    line = new double[]
                    {
                        0.0,
                        0.0,
                        width,
                        height
                    };
                }
                // The rotation passed is 0 because line is already in rotated form space. The
                // first two characters of the code describe the start end, and the last two
                // describe the end end.
                string directionCode = GetTextDirectionCode(line, 0);
                string startEnding = "";
                string endEnding = "";
                PDFArray lineEndings = annotation["/LE"] as PDFArray;
                // /LE needs at least two entries, or both endings stay empty, no case matches, and
                // only the line path is drawn. The names are matched through ToString against
                // forms such as "/Square".
                if (lineEndings != null && lineEndings.method_0() >= 2)
                {
                    startEnding = lineEndings[0].ToString();
                    endEnding = lineEndings[1].ToString();
                }
                // Square, diamond and circle markers are centered on the start point. Arrows
                // receive the whole line plus the start's two-character direction code.
                switch (startEnding)
                {
                    case "/Square":
                        content.Append(FormatSquareEnding(line[0], line[1], borderWidth));
                        break;
                    case "/Diamond":
                        content.Append(FormatDiamondEnding(line[0], line[1], borderWidth));
                        break;
                    case "/Circle":
                        content.Append(FormatCircleEnding(line[0], line[1], borderWidth));
                        break;
                    case "/OpenArrow":
                        content.Append(BuildEdgeMarkerContent(line[0], line[1], line[2], line[3], borderWidth, directionCode.Substring(0, 2), false));
                        break;
                    case "/ClosedArrow":
                        content.Append(BuildEdgeMarkerContent(line[0], line[1], line[2], line[3], borderWidth, directionCode.Substring(0, 2), true));
                        break;
                }
                // The marker paths surround the line path in the content, and all of them are
                // painted together by the paint operator at the end.
                string linePath = FormatLinePath(directionCode, line, borderWidth, startEnding, endEnding);
                content.Append(linePath);
                // The end marker is centered on the end point, and arrows use the last two
                // characters of the direction code.
                switch (endEnding)
                {
                    case "/Square":
                        content.Append(FormatSquareEnding(line[2], line[3], borderWidth));
                        break;
                    case "/Diamond":
                        content.Append(FormatDiamondEnding(line[2], line[3], borderWidth));
                        break;
                    case "/Circle":
                        content.Append(FormatCircleEnding(line[2], line[3], borderWidth));
                        break;
                    case "/OpenArrow":
                        content.Append(BuildEdgeMarkerContent(line[0], line[1], line[2], line[3], borderWidth, directionCode.Substring(2, 2), false));
                        break;
                    case "/ClosedArrow":
                        content.Append(BuildEdgeMarkerContent(line[0], line[1], line[2], line[3], borderWidth, directionCode.Substring(2, 2), true));
                        break;
                }
            }
            // A single operator paints every subpath. S strokes them all, and B or f also fills
            // the closed marker shapes.
            content.Append(paintOperator + "\n");
            appearance.method_8(Encoding.ASCII.GetBytes(content.ToString()));
            return appearance;
        }

        /// <summary>
        /// Returns a four-character code that interleaves a vertical pair (BT or TB) with a
        /// horizontal pair (LR or RL). For example, at rotation 0 the line (0,0)-(10,5) gives "BT"
        /// and "LR", so the code is "BLTR": the start is "BL" and the end is "TR". A coordinate
        /// that does not change gives spaces, so (0,0)-(10,0) yields " L R". A rotation not listed
        /// keeps the defaults and gives "BLTR".
        /// </summary>
        internal static string GetTextDirectionCode(double[] line, int rotation)
        {
            string horizontal = "LR";
            string vertical = "BT";
            switch (rotation)
            {
                case 0:
                    if (line[2] > line[0])
                    {
                        horizontal = "LR";
                    }
                    else if (line[2] < line[0])
                    {
                        horizontal = "RL";
                    }
                    else
                    {
                        horizontal = "  ";
                    }
                    if (line[3] > line[1])
                    {
                        vertical = "BT";
                    }
                    else if (line[3] < line[1])
                    {
                        vertical = "TB";
                    }
                    else
                    {
                        vertical = "  ";
                    }
                    break;
                // At 90 the roles swap: the change in y decides the horizontal letters, and the
                // change in x decides the vertical letters with reversed sense.
                case 90:
                case -270:
                    if (line[3] > line[1])
                    {
                        horizontal = "LR";
                    }
                    else if (line[3] < line[1])
                    {
                        horizontal = "RL";
                    }
                    else
                    {
                        horizontal = "  ";
                    }
                    if (line[2] > line[0])
                    {
                        vertical = "TB";
                    }
                    else if (line[2] < line[0])
                    {
                        vertical = "BT";
                    }
                    else
                    {
                        vertical = "  ";
                    }
                    break;
                // At 270 both pairs are the reverse of the 90 case, the mirror-image quarter turn.
                case 270:
                case -90:
                    if (line[3] > line[1])
                    {
                        horizontal = "RL";
                    }
                    else if (line[3] < line[1])
                    {
                        horizontal = "LR";
                    }
                    else
                    {
                        horizontal = "  ";
                    }
                    if (line[2] > line[0])
                    {
                        vertical = "BT";
                    }
                    else if (line[2] < line[0])
                    {
                        vertical = "TB";
                    }
                    else
                    {
                        vertical = "  ";
                    }
                    break;
                // At 180 both axes keep their roles, but each pair is reversed.
                case 180:
                case -180:
                    if (line[2] > line[0])
                    {
                        horizontal = "RL";
                    }
                    else if (line[2] < line[0])
                    {
                        horizontal = "LR";
                    }
                    else
                    {
                        horizontal = "  ";
                    }
                    if (line[3] > line[1])
                    {
                        vertical = "TB";
                    }
                    else if (line[3] < line[1])
                    {
                        vertical = "BT";
                    }
                    else
                    {
                        vertical = "  ";
                    }
                    break;
            }
            // The order vertical[0], horizontal[0], vertical[1], horizontal[1] makes the first two
            // characters the start corner and the last two the end corner.
            string result = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", new object[]
            {
                vertical[0],
                horizontal[0],
                vertical[1],
                horizontal[1]
            });
            return result;
        }

        /// <summary>
        /// Emits one move-to/line-to subpath from (line[0],line[1]) to (line[2],line[3]), with up
        /// to five decimals in the invariant culture.
        /// </summary>
        private static string FormatLinePath(string directionCode, double[] line, double borderWidth, string startEnding, string endEnding)
        {
            string result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
            {
                line[0],
                line[1],
                line[2],
                line[3]
            });
            return result;
        }

        /// <summary>
        /// A square of side borderWidth times markerScale, centered on (x,y), is written as a re
        /// operator. It ends with a space rather than a newline, so it runs straight into the
        /// following path text.
        /// </summary>
        private static string FormatSquareEnding(double x, double y, double borderWidth)
        {
            double size = borderWidth * AnnotationAppearanceBuilder.markerScale;
            string result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ", new object[]
            {
                x - size / 2.0,
                y - size / 2.0,
                size,
                size
            });
            return result;
        }

        /// <summary>
        /// The diamond's vertices lie half a size left, above, right and below the center, and h
        /// closes the path so a fill operator can fill it.
        /// </summary>
        private static string FormatDiamondEnding(double x, double y, double borderWidth)
        {
            double size = borderWidth * AnnotationAppearanceBuilder.markerScale;
            string result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l h ", new object[]
            {
                x - size / 2.0,
                y,
                x,
                y + size / 2.0,
                x + size / 2.0,
                y,
                x,
                y - size / 2.0
            });
            return result;
        }

        /// <summary>
        /// The circle goes through BuildEllipsePath, which receives the point half a size left of
        /// and above the center, with size as both dimensions.
        /// </summary>
        private static string FormatCircleEnding(double x, double y, double borderWidth)
        {
            double size = borderWidth * AnnotationAppearanceBuilder.markerScale;
            string result = AnnotationAppearanceBuilder.BuildEllipsePath(x - size / 2.0, y + size / 2.0, size, size);
            return result;
        }
    }
}
