/*
 * Builds the PDF appearance streams (form XObjects) that draw annotations, and converts
 * measurements for scale strings. Each Build method creates a form XObject with a /PDF ProcSet
 * resource, optional opacity, a /BBox and a /Matrix from GetRotationMatrix, then fills its content
 * from an embedded resource or from generated path operators. GetColorOperator turns 1-, 3- or
 * 4-component colour arrays into gray, RGB or CMYK operators, and callers uppercase the result for
 * stroking. GetIconSize looks up the minimum icon size for Text and FileAttachment annotations
 * from the class's double fields. ConvertUnitsToPoints parses a scale string such as "1 in = 10
 * ft" and scales a point distance by it.
 */
namespace AnnotationAppearances
{
    internal partial class AnnotationAppearanceBuilder
    {
        /// <summary>
        /// Returns a non-stroking colour operator picked by the component count: 1 gives gray "g",
        /// 3 gives RGB "rg", 4 gives CMYK "k". Numbers use the invariant culture with at most four
        /// decimals, so {0.5, 0.123456, 1} becomes "0.5 0.1235 1 rg ". Each result ends in a space,
        /// and callers append "\n" after it. Callers that stroke call ToUpperInvariant, which turns
        /// g/rg/k into G/RG/K.
        /// </summary>
        private static string GetColorOperator(double[] color)
        {
            if (color != null)
            {
                if (color.Length == 1)
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} g ", new object[]
                    {
                        color[0]
                    });
                }

                if (color.Length == 3)
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} rg ", new object[]
                    {
                        color[0],
                        color[1],
                        color[2]
                    });
                }

                if (color.Length == 4)
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} k ", new object[]
                    {
                        color[0],
                        color[1],
                        color[2],
                        color[3]
                    });
                }

                // A component count other than 1, 3 or 4 yields no operator, so the content stream
                // keeps whatever colour is current in the graphics state.
                return "";
            }

            // A null array falls back to a white fill.
            return "1 1 1 rg ";
        }

        /// <summary>
        /// Parses a scale of the form "&lt;page number&gt; &lt;page unit&gt; ... &lt;real
        /// number&gt; &lt;real unit&gt;" and returns value rescaled into the real-world unit, which
        /// is also returned through unit. Example "1 in = 10 ft" with value 144: the page part is 1
        /// and "in", the real part is 10 and "ft", and the result is 10 * 144 / (72 * 1) = 20 with
        /// unit "ft". When the page unit is not one of the listed cases, value is returned
        /// unchanged. A null scale throws on its first use.
        /// </summary>
        internal static double ConvertUnitsToPoints(string scale, double value, out string unit)
        {
            int i = 0;
            int start = 0;
            // The first scan takes the leading run of digits and dots as the page value. No sign
            // or exponent is accepted here, so "-1 in" yields an empty page value text.
            while (i < scale.Length)
            {
                if (!char.IsDigit(scale[i]) && scale[i] != '.')
                {
                    break;
                }

                i++;
            }

            string pageValueText = scale.Substring(start, i - start);
            start = i;
            // Letters and spaces after the number form the page unit, so "1 in = 10 ft" stops at
            // '='.
            while (i < scale.Length && (char.IsLetter(scale[i]) || scale[i] == ' '))
            {
                i++;
            }

            // Only the page unit is lowercased and trimmed, which makes "IN" and "in" select the
            // same case below. The real unit keeps its original case.
            string pageUnit = scale.Substring(start, i - start).ToLower().Trim();
            // Skips the separator, such as "= " or ":", up to the first digit of the real value.
            while (i < scale.Length && !char.IsDigit(scale[i]))
            {
                i++;
            }

            start = i;
            while (i < scale.Length && (char.IsDigit(scale[i]) || scale[i] == '.'))
            {
                i++;
            }

            string realValueText = scale.Substring(start, i - start);
            start = i;
            // Letters and spaces after the real number form the real-world unit. Trailing
            // characters of any other kind are ignored.
            while (i < scale.Length && (char.IsLetter(scale[i]) || scale[i] == ' '))
            {
                i++;
            }

            string realUnit = scale.Substring(start, i - start).Trim();
            // The real unit goes back to the caller untouched, apart from trimming, so it can
            // label the result.
            unit = realUnit;
            double pageValue = 1.0;
            // Parsing uses NumberStyles.Float with the invariant culture, so a dot is always the
            // decimal separator, whatever the thread's culture.
            double.TryParse(pageValueText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out pageValue);
            double realValue = 1.0;
            double.TryParse(realValueText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out realValue);
            // Each case divides value by the page length in points, then multiplies by the real
            // length. 72 points make an inch, so a millimetre is 72 / 25.4 points and a centimetre
            // is 72 / 2.54 points.
            switch (pageUnit)
            {
                case "mm":
                    // Example "10 mm = 1 m" with value 28.3465: 10 mm is about 283.465 points, so
                    // the result is 1 * 28.3465 / 283.465 = 0.1.
                    value = realValue * value / (pageValue * 72.0 / 25.4);
                    break;
                case "cm":
                    value = realValue * value / (pageValue * 72.0 / 2.54);
                    break;
                case "m":
                    value = realValue * value / (pageValue * 72.0 / 0.0254);
                    break;
                case "km":
                    value = realValue * value / (pageValue * 72.0 / 2.54E-05);
                    break;
                case "pt":
                    // Points need no conversion: the page value is already in points.
                    value = realValue * value / pageValue;
                    break;
                case "in":
                    value = realValue * value / (72.0 * pageValue);
                    break;
                case "ft":
                    // 864 is 72 * 12, the number of points in a foot.
                    value = realValue * value / (864.0 * pageValue);
                    break;
                case "mi":
                    // 4561920 is 72 * 63360, the number of points in a statute mile.
                    value = realValue * value / (4561920.0 * pageValue);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Returns the icon size for a Text or FileAttachment annotation. The size comes only from
        /// the double_ fields matched to the icon name; the width and height arguments do not enter
        /// the result. Other subtypes, and icon names not listed, give a 0 by 0 size.
        /// </summary>
        private static GARSALIX.Components.PDFRender4NET.PDFSize GetIconSize(string subtype, string iconName, double width, double height)
        {
            double iconWidth = 0.0;
            double iconHeight = 0.0;
            if (subtype == "/Text")
            {
                // Text icon names are normalised to start with a slash, so "Note" and "/Note" both
                // match. The comparison below stays case-sensitive.
                if (!iconName.StartsWith("/"))
                {
                    iconName = "/" + iconName;
                }

                if (iconName == "/Comment")
                {
                    // The size starts at zero, so each check adopts the field value whenever that
                    // value is positive. A zero or negative field leaves the dimension at 0.
                    if (iconWidth < double_9)
                    {
                        iconWidth = double_9;
                    }

                    if (iconHeight < double_10)
                    {
                        iconHeight = double_10;
                    }
                }
                if (iconName == "/Check")
                {
                    if (iconWidth < double_11)
                    {
                        iconWidth = double_11;
                    }

                    if (iconHeight < double_12)
                    {
                        iconHeight = double_12;
                    }
                }
                if (iconName == "/Circle")
                {
                    if (iconWidth < double_13)
                    {
                        iconWidth = double_13;
                    }

                    if (iconHeight < double_14)
                    {
                        iconHeight = double_14;
                    }
                }
                if (iconName == "/Cross")
                {
                    if (iconWidth < double_15)
                    {
                        iconWidth = double_15;
                    }

                    if (iconHeight < double_16)
                    {
                        iconHeight = double_16;
                    }
                }
                if (iconName == "/Help")
                {
                    if (iconWidth < double_17)
                    {
                        iconWidth = double_17;
                    }

                    if (iconHeight < double_18)
                    {
                        iconHeight = double_18;
                    }
                }
                if (iconName == "/Insert")
                {
                    if (iconWidth < double_19)
                    {
                        iconWidth = double_19;
                    }

                    if (iconHeight < double_20)
                    {
                        iconHeight = double_20;
                    }
                }
                if (iconName == "/Key")
                {
                    if (iconWidth < double_21)
                    {
                        iconWidth = double_21;
                    }

                    if (iconHeight < double_22)
                    {
                        iconHeight = double_22;
                    }
                }
                if (iconName == "/NewParagraph")
                {
                    if (iconWidth < double_23)
                    {
                        iconWidth = double_23;
                    }

                    if (iconHeight < double_24)
                    {
                        iconHeight = double_24;
                    }
                }
                if (iconName == "/Note")
                {
                    if (iconWidth < double_25)
                    {
                        iconWidth = double_25;
                    }

                    if (iconHeight < double_26)
                    {
                        iconHeight = double_26;
                    }
                }
                if (iconName == "/Paragraph")
                {
                    if (iconWidth < double_27)
                    {
                        iconWidth = double_27;
                    }

                    if (iconHeight < double_28)
                    {
                        iconHeight = double_28;
                    }
                }
                if (iconName == "/RightArrow")
                {
                    if (iconWidth < double_29)
                    {
                        iconWidth = double_29;
                    }

                    if (iconHeight < double_30)
                    {
                        iconHeight = double_30;
                    }
                }
                if (iconName == "/RightPointer")
                {
                    if (iconWidth < double_31)
                    {
                        iconWidth = double_31;
                    }

                    if (iconHeight < double_32)
                    {
                        iconHeight = double_32;
                    }
                }
                if (iconName == "/Star")
                {
                    if (iconWidth < double_33)
                    {
                        iconWidth = double_33;
                    }

                    if (iconHeight < double_34)
                    {
                        iconHeight = double_34;
                    }
                }
                if (iconName == "/UpArrow")
                {
                    if (iconWidth < double_35)
                    {
                        iconWidth = double_35;
                    }

                    if (iconHeight < double_36)
                    {
                        iconHeight = double_36;
                    }
                }
                if (iconName == "/UpLeftArrow")
                {
                    if (iconWidth < double_37)
                    {
                        iconWidth = double_37;
                    }

                    if (iconHeight < double_38)
                    {
                        iconHeight = double_38;
                    }
                }
            }
            // File attachment names are lowercased before matching, so "/PushPin" and "/pushpin"
            // select the same size. Unlike Text icons, no slash is added here, so a name must
            // already carry it to match.
            if (subtype == "/FileAttachment")
            {
                iconName = iconName.ToLower();
                if (iconName == "/graph")
                {
                    if (iconWidth < double_0)
                    {
                        iconWidth = double_0;
                    }

                    if (iconHeight < double_1)
                    {
                        iconHeight = double_1;
                    }
                }

                if (iconName == "/paperclip")
                {
                    if (iconWidth < double_2)
                    {
                        iconWidth = double_2;
                    }

                    if (iconHeight < double_3)
                    {
                        iconHeight = double_3;
                    }
                }

                if (iconName == "/pushpin")
                {
                    if (iconWidth < double_4)
                    {
                        iconWidth = double_4;
                    }

                    if (iconHeight < double_5)
                    {
                        iconHeight = double_5;
                    }
                }

                if (iconName == "/tag")
                {
                    if (iconWidth < double_6)
                    {
                        iconWidth = double_6;
                    }

                    if (iconHeight < double_7)
                    {
                        iconHeight = double_7;
                    }
                }
            }
            // Both dimensions stay 0 when nothing matched, so callers get an empty size rather
            // than an error.
            return new GARSALIX.Components.PDFRender4NET.PDFSize(iconWidth, iconHeight);
        }

        /// <summary>
        /// Builds the appearance for a standard stamp annotation. It uses a fixed bounding box and
        /// loads the stamp's drawing from an assembly resource chosen by stampName. The width and
        /// height arguments are not used. A stampName that is not in the list produces a form with
        /// a dictionary but no content bytes.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject BuildStampAppearance(string stampName, double[] color, double opacity, double width, double height, int rotation)
        {
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance
                = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            appearance.method_0().method_17("/Type", "/XObject");
            appearance.method_0().method_17("/Subtype", "/Form");
            // /FlateDecode is declared because the embedded resource bytes are already compressed;
            // the opacity step below has to decompress them before it can prepend an operator.
            appearance.method_0().method_17("/Filter", "/FlateDecode");
            appearance.method_0().method_16("/FormType", 1);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray procSet = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            procSet.method_1(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/PDF"));
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources
                = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            resources["/ProcSet"] = procSet;
            string opacityOperator = "";
            // Only opacities in [0, 1) add a graphics state. A value of 1.0 or above, or a
            // negative value, draws fully opaque and adds nothing.
            if (opacity < 1.0 && opacity >= 0.0)
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject extGState
                    = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                // /CA sets the stroking alpha and /ca the non-stroking alpha, so lines and fills
                // fade together.
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary extGStates
                    = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                // The operator names the /Opacity key registered under /ExtGState, so the two
                // names must stay in step.
                opacityOperator = "/Opacity gs\r\n";
            }

            appearance.method_0().method_20("/Resources", resources);
            // The fixed box is the coordinate range the embedded stamp drawings are laid out in.
            // It does not depend on the annotation's rectangle.
            double[] boundingBox = new double[] {179.75, 374.06201171875, 424.4530029296875, 438.5920104980469};
            appearance.method_0().method_22("/BBox", boundingBox);
            double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(boundingBox, rotation);
            appearance.method_0().method_22("/Matrix", matrix);
            // The empty string means "no known stamp" and is tested by length further down.
            string resourceName = "";
            if (stampName == "/Approved")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationApprovedAppearance.dat";
            }

            if (stampName == "/AsIs")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationAsIsAppearance.dat";
            }

            if (stampName == "/Confidential")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationConfidentialAppearance.dat";
            }

            if (stampName == "/Departmental")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDepartmentalAppearance.dat";
            }

            if (stampName == "/Draft")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDraftAppearance.dat";
            }

            if (stampName == "/Experimental")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExperimentalAppearance.dat";
            }

            if (stampName == "/Expired")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExpiredAppearance.dat";
            }

            if (stampName == "/Final")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationFinalAppearance.dat";
            }

            if (stampName == "/ForComment")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForCommentAppearance.dat";
            }

            if (stampName == "/ForPublicRelease")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForPublicReleaseAppearance.dat";
            }

            if (stampName == "/NotApproved")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotApprovedAppearance.dat";
            }

            if (stampName == "/NotForPublicRelease")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotForPublicReleaseAppearance.dat";
            }

            if (stampName == "/Sold")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationSoldAppearance.dat";
            }

            if (stampName == "/TopSecret")
            {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationTopSecretAppearance.dat";
            }

            if (resourceName.Length > 0)
            {
                // The whole resource is read into memory. Its length is taken from the stream, and
                // the cast to int limits it to int.MaxValue bytes.
                System.IO.Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(manifestResourceStream);
                byte[] content = binaryReader.ReadBytes((int)manifestResourceStream.Length);
                manifestResourceStream.Close();
                // With opacity set, the bytes are decompressed, "/Opacity gs\r\n" is placed in
                // front, and the result is compressed again. The graphics state then applies
                // before any drawing in the stamp. Without opacity the compressed bytes are used
                // as they are.
                if (opacityOperator.Length > 0)
                {
                    content = PdfFilters.StreamFilters.FlateDecode(content);
                    byte[] prefix = System.Text.Encoding.ASCII.GetBytes(opacityOperator);
                    byte[] combined = new byte[prefix.Length + content.Length];
                    System.Array.Copy(prefix, 0, combined, 0, prefix.Length);
                    System.Array.Copy(content, 0, combined, prefix.Length, content.Length);
                    // The result must be Flate-compressed again, because the dictionary still
                    // declares /FlateDecode.
                    content = PdfFilters.StreamFilters.EncodeStream(combined, null, 0);
                }

                // The content bytes are attached only when a known stamp was found.
                appearance.method_8(content);
            }

            return appearance;
        }

        /// <summary>
        /// Builds the appearance for Square and Circle annotations. It reads opacity (/CA), border
        /// width (/BS /W), interior colour (/IC) and the GARSALIX hatch keys from the annotation
        /// dictionary. The content is drawn in order: opacity, interior fill, clipped hatch lines,
        /// border stroke. Other subtypes get an empty path, so only the opacity and colour
        /// operators are written.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject BuildShapeAppearance(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            appearance.method_0().method_17("/Type", "/XObject");
            appearance.method_0().method_17("/Subtype", "/Form");
            appearance.method_0().method_16("/FormType", 1);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray procSet = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            procSet.method_1(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/PDF"));
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            resources["/ProcSet"] = procSet;
            // /CA defaults to 1.0, which means opaque, when the annotation has none.
            double opacity = annotation.method_5("/CA", 1.0);
            string opacityOperator = "";
            if (opacity < 1.0 && opacity >= 0.0)
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject extGState = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary extGStates = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                opacityOperator = "/Opacity gs\r\n";
            }

            appearance.method_0().method_20("/Resources", resources);
            // For a quarter-turn rotation, width and height are swapped before the box is built. A
            // 100 by 50 annotation at 90 degrees gets the box 0 0 50 100, and the rotation matrix
            // from GetRotationMatrix is computed from that swapped box.
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                double swap = width;
                width = height;
                height = swap;
            }

            double[] boundingBox = new double[] {0.0, 0.0, width, height};
            appearance.method_0().method_22("/BBox", boundingBox);
            double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(boundingBox, rotation);
            appearance.method_0().method_22("/Matrix", matrix);
            AnnotationAppearanceBuilder.GetColorOperator(color);
            // Without a /BS dictionary the border is 1 point wide. With one, a missing /W also
            // gives 1.
            double borderWidth = 1.0;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle = annotation.method_11("/BS", null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.method_5("/W", 1.0);
            }

            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // The opacity operator comes first so it covers the fill, the hatch and the border.
            stringBuilder.Append(opacityOperator);
            string path = "";
            // The rectangle is inset by half the border width on each side, so the stroke, which
            // is centred on the path, stays inside the box. Example: width 100, height 50, border
            // 2 gives "1 1 98 48 re".
            if (subtype == "/Square")
            {
                path = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", new object[]
                {
                    borderWidth / 2.0,
                    borderWidth / 2.0,
                    width - borderWidth,
                    height - borderWidth
                });
            }

            // The ellipse is built from four cubic Bézier curves, one per quadrant. It starts at
            // the rightmost point and runs counter-clockwise through the top, the left and the
            // bottom, and "h" closes the path.
            if (subtype == "/Circle")
            {
                System.Text.StringBuilder pathBuilder = new System.Text.StringBuilder();
                // 0.5523 is the usual control-point factor for approximating a quarter circle with
                // a single cubic curve.
                double kappa = 0.5523;
                double centerX = width / 2.0;
                double centerY = height / 2.0;
                // The radius is reduced by half the border plus one more point. Example: width
                // 100, border 2 gives radiusX = (100 - 2) / 2 - 1 = 48, so the curve spans x 2 to
                // 98 around centreX 50.
                double radiusX = (width - borderWidth) / 2.0 - 1.0;
                double radiusY = (height - borderWidth) / 2.0 - 1.0;
                pathBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
                {
                    centerX + radiusX,
                    centerY
                });
                // First quadrant: from (cx + rx, cy) to (cx, cy + ry). The control points lie
                // kappa * radius along the tangents at the two ends.
                pathBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[]
                {
                    centerX + radiusX,
                    centerY + radiusY * kappa,
                    centerX + radiusX * kappa,
                    centerY + radiusY,
                    centerX,
                    centerY + radiusY
                });
                pathBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[]
                {
                    centerX - radiusX * kappa,
                    centerY + radiusY,
                    centerX - radiusX,
                    centerY + radiusY * kappa,
                    centerX - radiusX,
                    centerY
                });
                pathBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[]
                {
                    centerX - radiusX,
                    centerY - radiusY * kappa,
                    centerX - radiusX * kappa,
                    centerY - radiusY,
                    centerX,
                    centerY - radiusY
                });
                // Last quadrant: returns to the starting point, then "h" closes the subpath.
                // Without that, the stroke would leave a gap at the join.
                pathBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c h\n", new object[]
                {
                    centerX + radiusX * kappa,
                    centerY - radiusY,
                    centerX + radiusX,
                    centerY - radiusY * kappa,
                    centerX + radiusX,
                    centerY
                });
                path = pathBuilder.ToString();
            }

            double[] interiorColor = null;
            // A missing /IC, or a value that is not an array, means no interior fill.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray interiorColorArray = annotation["/IC"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
            if (interiorColorArray != null)
            {
                interiorColor = interiorColorArray.method_7();
            }

            // The fill is painted before the border, so the border stroke lies on top of it. An
            // empty /IC array is treated as no fill.
            if (interiorColor != null && interiorColor.Length > 0)
            {
                stringBuilder.Append(AnnotationAppearanceBuilder.GetColorOperator(interiorColor) + "\n");
                stringBuilder.Append(path);
                stringBuilder.Append("f\n");
            }

            // The hatch keys use the GARSALIX prefix. A missing type defaults to "/None", which
            // skips hatching altogether.
            string hatchType = annotation.method_8("/GARSALIX:HatchType", "/None");
            if (hatchType != "/None")
            {
                double hatchWidth = annotation.method_4("/GARSALIX:HatchWidth", 0.0);
                double[] hatchColor = null;
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray hatchColorArray = annotation["/GARSALIX:HatchColor"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
                if (hatchColorArray != null)
                {
                    hatchColor = hatchColorArray.method_7();
                }

                // Hatching needs both a colour and a positive line width. A width of zero or less
                // would make the spacing, 5 * hatchWidth, fail to advance the loops below.
                if (hatchColor != null && hatchWidth > 0.0)
                {
                    // The q/Q pair saves and restores the graphics state, so the clip and the
                    // hatch line width and colour do not carry over to the border drawn
                    // afterwards.
                    stringBuilder.Append("q\n");
                    stringBuilder.Append(path);
                    // "W n" makes the shape's path the clip region and ends that path without
                    // painting it, so the hatch lines show only inside the square or ellipse.
                    stringBuilder.Append("W n\n");
                    double x = 0.0;
                    switch (hatchType)
                    {
                        // The lines run at 45 degrees, from (x, 0) up to (x + height, height).
                        // They start at x = -height so that the lines ending inside the box also
                        // cover its lower-left corner. Example: width 20, height 10, hatchWidth 1
                        // gives x = -10, -5, 0, 5, 10, 15, 20, which is seven lines.
                        case "/BackwardDiagonal":
                            x = -height;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    0,
                                    x + height,
                                    height
                                });
                                // The spacing between lines is five times the hatch line width.
                                x += 5.0 * hatchWidth;
                            }

                            break;
                        // The cross pattern is the horizontal set followed by the vertical set.
                        // Both start one spacing in from the edge, so no line lies on the box's
                        // own border.
                        case "/Cross":
                            double crossY = 5.0 * hatchWidth;
                            while (crossY <= height)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    0,
                                    crossY,
                                    width,
                                    crossY
                                });
                                crossY += 5.0 * hatchWidth;
                            }

                            x = 5.0 * hatchWidth;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    0,
                                    x,
                                    height
                                });
                                x += 5.0 * hatchWidth;
                            }

                            break;
                        // Diagonal cross draws the rising set first, then the falling set from (x,
                        // height) down to (x + height, 0), both over the same x range.
                        case "/DiagonalCross":
                            x = -height;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    0,
                                    x + height,
                                    height
                                });
                                x += 5.0 * hatchWidth;
                            }

                            x = -height;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    height,
                                    x + height,
                                    0
                                });
                                x += 5.0 * hatchWidth;
                            }

                            break;
                        // Forward diagonal uses only the falling lines, the mirror image of the
                        // backward diagonal.
                        case "/ForwardDiagonal":
                            x = -height;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    height,
                                    x + height,
                                    0
                                });
                                x += 5.0 * hatchWidth;
                            }

                            break;
                        case "/Horizontal":
                        {
                            // Horizontal lines start one spacing above the bottom edge. Example:
                            // height 12, hatchWidth 1 gives lines at y = 5 and y = 10.
                            double lineY = 5.0 * hatchWidth;
                            while (lineY <= height)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    0,
                                    lineY,
                                    width,
                                    lineY
                                });
                                lineY += 5.0 * hatchWidth;
                            }

                            break;
                        }

                        case "/Vertical":
                            x = 5.0 * hatchWidth;
                            while (x <= width)
                            {
                                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
                                {
                                    x,
                                    0,
                                    x,
                                    height
                                });
                                x += 5.0 * hatchWidth;
                            }

                            break;
                    }

                    // The hatch width and colour are set after the path has been built. That is
                    // allowed, because the stroke operator "S" reads the state only when it
                    // paints, and it strokes every subpath collected above in one go.
                    stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
                    {
                        hatchWidth
                    });
                    // The hatch colour is always written as RGB stroke components, so the
                    // /GARSALIX:HatchColor array must have at least three entries; a shorter array
                    // throws here.
                    stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\nS\n", new object[]
                    {
                        hatchColor[0],
                        hatchColor[1],
                        hatchColor[2]
                    });
                    // Restoring the state drops the clip, so the border below is drawn around the
                    // full shape.
                    stringBuilder.Append("Q\n");
                }
            }

            // The border is stroked only when the annotation has a colour and a positive width. A
            // border width of 0 from /BS therefore leaves the shape unbordered.
            if (color != null && color.Length > 0 && borderWidth > 0.0)
            {
                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
                {
                    borderWidth
                });
                // The colour operator is uppercased to make it a stroking one, for example "0 0 1
                // rg " becomes "0 0 1 RG ".
                stringBuilder.Append(AnnotationAppearanceBuilder.GetColorOperator(color).ToUpperInvariant() + "\n");
                stringBuilder.Append(path);
                stringBuilder.Append("S\n");
            }

            // The content is stored as plain ASCII with no filter. Every number is formatted with
            // the invariant culture, so the stream contains only ASCII characters.
            appearance.method_8(System.Text.Encoding.ASCII.GetBytes(stringBuilder.ToString()));
            return appearance;
        }

        /// <summary>
        /// Builds a rectangular border appearance for link annotations, sized to the annotation and
        /// rotated like the shape appearances. The border width comes from /BS /W when /BS exists,
        /// and otherwise from the /Border array. When /H is /O or /I, a missing colour is replaced
        /// with black.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject BuildLinkAppearance(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            appearance.method_0().method_17("/Type", "/XObject");
            appearance.method_0().method_17("/Subtype", "/Form");
            appearance.method_0().method_16("/FormType", 1);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray procSet = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            procSet.method_1(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/PDF"));
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            resources["/ProcSet"] = procSet;
            appearance.method_0().method_20("/Resources", resources);
            // Same quarter-turn swap as for shapes: a 100 by 20 link at 270 degrees gets the box 0
            // 0 20 100.
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                double swap = width;
                width = height;
                height = swap;
            }

            double[] boundingBox = new double[] {0.0, 0.0, width, height};
            appearance.method_0().method_22("/BBox", boundingBox);
            double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(boundingBox, rotation);
            appearance.method_0().method_22("/Matrix", matrix);
            AnnotationAppearanceBuilder.GetColorOperator(color);
            // The default width is 1 point. It stays 1 when neither /BS nor a /Border array with
            // three or more entries is present.
            double borderWidth = 1.0;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle = annotation.method_11("/BS", null);
            string highlightMode;
            if (borderStyle != null)
            {
                borderWidth = borderStyle.method_5("/W", 1.0);
            }
            else
            {
                // /Border is only read when /BS is absent, so /BS always takes precedence.
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray borderArray = annotation["/Border"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
                if (borderArray != null)
                {
                    double[] border = borderArray.method_7();
                    // The third entry of /Border holds the width. For example, [0 0 2] gives a
                    // 2-point border. A shorter array leaves the default in place.
                    if (border.Length >= 3)
                    {
                        borderWidth = border[2];
                    }
                }
            }

            // The /H mode defaults to an empty string, which matches neither case and leaves the
            // colour as it is.
            highlightMode = annotation.method_8("/H", "");
            if (highlightMode == "/O" || highlightMode == "/I")
            {
                // For outline or invert highlighting, a missing colour becomes a three-component
                // zero array, which GetColorOperator writes as black RGB.
                if (color == null)
                {
                    color = new double[3];
                }
            }

            string strokeOperator = "";
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // The stroke operator is set only when there is a usable colour. A colour array whose
            // length is not 1, 3 or 4 still sets "S", but the colour operator it writes is empty.
            if (color != null && color.Length > 0 && borderWidth > 0.0)
            {
                stringBuilder.Append(AnnotationAppearanceBuilder.GetColorOperator(color).ToUpperInvariant() + "\n");
                strokeOperator = "S";
            }

            // The width and the inset rectangle are written only for a positive border. The
            // rectangle follows the same half-width inset as the square shape: width 100, height
            // 20, border 1 gives "0.5 0.5 99 19 re".
            if (borderWidth > 0.0)
            {
                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
                {
                    borderWidth
                });
                stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", new object[]
                {
                    borderWidth / 2.0,
                    borderWidth / 2.0,
                    width - borderWidth,
                    height - borderWidth
                });
            }

            // "S" paints the rectangle. When strokeOperator is empty, only a newline is written
            // here.
            stringBuilder.Append(strokeOperator + "\n");
            // As with the shape appearances, the stream is stored unfiltered in ASCII.
            appearance.method_8(System.Text.Encoding.ASCII.GetBytes(stringBuilder.ToString()));
            return appearance;
        }
    }
}
