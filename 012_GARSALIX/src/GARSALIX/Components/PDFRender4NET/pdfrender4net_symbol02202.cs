/*
 * Builds PDF annotation appearances as form XObjects. A shared colour helper turns a 1-, 3- or
 * 4-component colour array into a fill-colour operator string, and callers upper-case that string
 * to get the stroke form. A size lookup returns fixed icon dimensions for text and file-attachment
 * icons. Four builders cover stamps, square and circle shapes, bordered rectangles and ink
 * strokes. Each builder starts a new stream dictionary with /Type /XObject, /Subtype /Form,
 * /FormType 1 and a /ProcSet resource, optionally adds an opacity graphics state, writes /BBox
 * (and, except for ink, a /Matrix from the bbox-and-rotation helper), and finally stores the
 * content bytes.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using System.Reflection;

namespace GARSALIX.Components.PDFRender4NET
{
    internal partial class pdfrender4net_symbol022
    {
        /// <summary>
        /// Picks the operator by array length: 1 gives gray "g", 3 gives RGB "rg" and 4 gives CMYK
        /// "k". Any other length returns an empty string, and a null array returns white "1 1 1 rg
        /// ". Each value is written with at most four decimals using the invariant culture, so
        /// 0.123456 becomes "0.1235" and the decimal mark is always a dot. The trailing space lets
        /// callers append text directly, and callers get the stroke variant by upper-casing, so
        /// {1,0,0} becomes "1 0 0 RG ".
        /// </summary>
        private static string pdfrender4net_symbol00(double[] color) {
            // The null case is handled separately so that a missing colour still yields a usable
            // white fill instead of an empty operator.
            if (color != null) {
                if (color.Length == 1) {
                    return System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} g ", color[0]);
                } else if (color.Length == 3) {
                    return System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} rg ", color[0], color[1], color[2]);
                } else if (color.Length == 4) {
                    return System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} k ", color[0], color[1], color[2], color[3]);
                }
            } else {
                return "1 1 1 rg ";
            }
            // Reached for non-null arrays with 2, 5 or more components, or with none.
            return "";
        }

        /// <summary>
        /// Returns the fixed icon size for a text or file-attachment annotation icon. Any other
        /// subtype, and any icon name not listed, returns 0 by 0. Only the subtype and icon name
        /// choose the result.
        /// </summary>
        private static PDFSize pdfrender4net_symbol00(string subtype, string iconName, double rectWidth, double rectHeight) {
            // Both start at zero, and each matching branch raises them to that icon's class-level
            // constant. The result is therefore that constant, or 0 if the constant is negative.
            double w = 0;
            double h = 0;
            // Text icon names are compared exactly, so "/comment" in lower case matches nothing
            // here and yields 0 by 0.
            if (subtype == "/Text") {
                if (iconName == "/Comment") {
                    if (w < bho) {
                        w = bho;
                    }
                    if (h < pdfrender4net_symbol001) {
                        h = pdfrender4net_symbol001;
                    }
                }
                if (iconName == "/Check") {
                    if (w < pdfrender4net_symbol011) {
                        w = pdfrender4net_symbol011;
                    }
                    if (h < pdfrender4net_symbol021) {
                        h = pdfrender4net_symbol021;
                    }
                }
                if (iconName == "/Circle") {
                    if (w < pdfrender4net_symbol031) {
                        w = pdfrender4net_symbol031;
                    }
                    if (h < pdfrender4net_symbol041) {
                        h = pdfrender4net_symbol041;
                    }
                }
                if (iconName == "/Cross") {
                    if (w < pdfrender4net_symbol051) {
                        w = pdfrender4net_symbol051;
                    }
                    if (h < pdfrender4net_symbol061) {
                        h = pdfrender4net_symbol061;
                    }
                }
                if (iconName == "/Help") {
                    if (w < pdfrender4net_symbol071) {
                        w = pdfrender4net_symbol071;
                    }
                    if (h < pdfrender4net_symbol081) {
                        h = pdfrender4net_symbol081;
                    }
                }
                if (iconName == "/Insert") {
                    if (w < pdfrender4net_symbol091) {
                        w = pdfrender4net_symbol091;
                    }
                    if (h < pdfrender4net_symbol002) {
                        h = pdfrender4net_symbol002;
                    }
                }
                if (iconName == "/Key") {
                    if (w < pdfrender4net_symbol012) {
                        w = pdfrender4net_symbol012;
                    }
                    if (h < bhv) {
                        h = bhv;
                    }
                }
                if (iconName == "/NewParagraph") {
                    if (w < pdfrender4net_symbol032) {
                        w = pdfrender4net_symbol032;
                    }
                    if (h < pdfrender4net_symbol042) {
                        h = pdfrender4net_symbol042;
                    }
                }
                if (iconName == "/Note") {
                    if (w < pdfrender4net_symbol052) {
                        w = pdfrender4net_symbol052;
                    }
                    if (h < pdfrender4net_symbol062) {
                        h = pdfrender4net_symbol062;
                    }
                }
                if (iconName == "/Paragraph") {
                    if (w < pdfrender4net_symbol072) {
                        w = pdfrender4net_symbol072;
                    }
                    if (h < pdfrender4net_symbol082) {
                        h = pdfrender4net_symbol082;
                    }
                }
                if (iconName == "/RightArrow") {
                    if (w < pdfrender4net_symbol092) {
                        w = pdfrender4net_symbol092;
                    }
                    if (h < pdfrender4net_symbol003) {
                        h = pdfrender4net_symbol003;
                    }
                }
                if (iconName == "/RightPointer") {
                    if (w < pdfrender4net_symbol013) {
                        w = pdfrender4net_symbol013;
                    }
                    if (h < pdfrender4net_symbol023) {
                        h = pdfrender4net_symbol023;
                    }
                }
                if (iconName == "/Star") {
                    if (w < pdfrender4net_symbol033) {
                        w = pdfrender4net_symbol033;
                    }
                    if (h < pdfrender4net_symbol043) {
                        h = pdfrender4net_symbol043;
                    }
                }
                if (iconName == "/UpArrow") {
                    if (w < pdfrender4net_symbol053) {
                        w = pdfrender4net_symbol053;
                    }
                    if (h < pdfrender4net_symbol063) {
                        h = pdfrender4net_symbol063;
                    }
                }
                if (iconName == "/UpLeftArrow") {
                    if (w < pdfrender4net_symbol073) {
                        w = pdfrender4net_symbol073;
                    }
                    if (h < pdfrender4net_symbol083) {
                        h = pdfrender4net_symbol083;
                    }
                }
            }
            if (subtype == "/FileAttachment") {
                // File-attachment names are lower-cased first, so "/Graph", "/GRAPH" and "/graph"
                // all match the same branch. Unlike the text branch, this comparison ignores case.
                iconName = iconName.ToLower();
                if (iconName == "/graph") {
                    if (w < bhb) {
                        w = bhb;
                    }
                    if (h < bhc) {
                        h = bhc;
                    }
                }
                if (iconName == "/paperclip") {
                    if (w < bhe) {
                        w = bhe;
                    }
                    if (h < bhf) {
                        h = bhf;
                    }
                }
                if (iconName == "/pushpin") {
                    if (w < bhh) {
                        w = bhh;
                    }
                    if (h < bhi) {
                        h = bhi;
                    }
                }
                if (iconName == "/tag") {
                    if (w < bhk) {
                        w = bhk;
                    }
                    if (h < bhl) {
                        h = bhl;
                    }
                }
            }
            return new PDFSize(w, h);
        }

        /// <summary>
        /// Builds a stamp appearance from a prebuilt content stream embedded in the assembly and
        /// chosen by the stamp name. Opacity below 1 adds a graphics state and prefixes its
        /// operator to the content. The width and height arguments do not affect the bounding box,
        /// which is fixed for every stamp.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol00(string stampName, double[] color, double opacity, double width, double height, int rotation) {
            pdfrender4net_symbol02.pdfrender4net_symbol021 appearance = new pdfrender4net_symbol02.pdfrender4net_symbol021();

            // Build the stamp appearance stream dictionary
            appearance.pdfrender4net_symbol06().cav("/Type", "/XObject");
            appearance.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            // Marks the stored content as Flate-compressed. The bytes from the embedded resource
            // are stored without change unless the opacity prefix has to be inserted.
            appearance.pdfrender4net_symbol06().cav("/Filter", "/FlateDecode");
            appearance.pdfrender4net_symbol06().cat("/FormType", 1);
            // The /ProcSet array holds the single name /PDF and is placed in the resources
            // dictionary under /ProcSet.
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 procSet = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
            procSet.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/PDF"));
            global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            string opacityOperator = "";
            // Only opacities in [0, 1) get a graphics state: 1.0, values above it and negative
            // values draw fully opaque without a /Opacity gs. Both /CA (stroking) and /ca
            // (non-stroking) are set to the same value.
            if (opacity < 1.0 && opacity >= 0.0) {
                pdfrender4net_symbol02.pdfrender4net_symbol021 extGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                extGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                extGState.pdfrender4net_symbol06().cas("/CA", opacity);
                extGState.pdfrender4net_symbol06().cas("/ca", opacity);
                global::pdfrender4net_symbol041.ag extGStates = new global::pdfrender4net_symbol041.ag();
                extGStates.pdfrender4net_symbol01("/Opacity", extGState);
                resources.pdfrender4net_symbol01("/ExtGState", extGStates);
                // This operator must run before any drawing so that the alpha applies to the whole
                // stamp, which is why it is later put at the front of the content bytes.
                opacityOperator = "/Opacity gs\r\n";
            }
            appearance.pdfrender4net_symbol06().cay("/Resources", resources);
            // All stamps share this fixed bounding box, which also feeds the rotation matrix
            // below. The stamp's own coordinates are expected to lie inside it.
            double[] bbox = new double[] { 179.75, 374.06201171875, 424.4530029296875, 438.5920104980469 };
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            double[] matrix = pdfrender4net_symbol00(bbox, rotation);
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            string resourceName = "";
            // Names are matched exactly and case-sensitively. An unrecognised name leaves
            // resourceName empty, so the appearance gets its dictionary but no content is stored.
            if (stampName == "/Approved") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationApprovedAppearance.dat";
            }
            if (stampName == "/AsIs") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationAsIsAppearance.dat";
            }
            if (stampName == "/Confidential") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationConfidentialAppearance.dat";
            }
            if (stampName == "/Departmental") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDepartmentalAppearance.dat";
            }
            if (stampName == "/Draft") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDraftAppearance.dat";
            }
            if (stampName == "/Experimental") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExperimentalAppearance.dat";
            }
            if (stampName == "/Expired") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExpiredAppearance.dat";
            }
            if (stampName == "/Final") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationFinalAppearance.dat";
            }
            if (stampName == "/ForComment") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForCommentAppearance.dat";
            }
            if (stampName == "/ForPublicRelease") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForPublicReleaseAppearance.dat";
            }
            if (stampName == "/NotApproved") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotApprovedAppearance.dat";
            }
            if (stampName == "/NotForPublicRelease") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotForPublicReleaseAppearance.dat";
            }
            if (stampName == "/Sold") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationSoldAppearance.dat";
            }
            if (stampName == "/TopSecret") {
                resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationTopSecretAppearance.dat";
            }
            if (resourceName.Length > 0) {
                // Reads the whole embedded resource into memory in one call. The stream's length
                // sets how many bytes are requested.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                BinaryReader reader = new BinaryReader(stream);
                byte[] content = reader.ReadBytes(((int)(stream.Length)));
                stream.Close();
                // With an opacity prefix, the resource bytes pass through one helper, the ASCII
                // "/Opacity gs" line is joined to their front, and the joined bytes pass through a
                // second helper before storage. Without opacity, the resource bytes are stored
                // exactly as read.
                if (opacityOperator.Length > 0) {
                    content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol03(content);
                    byte[] prefix = System.Text.Encoding.ASCII.GetBytes(opacityOperator);
                    byte[] combined = new byte[(prefix.Length + content.Length)];
                    System.Array.Copy(prefix, 0, combined, 0, prefix.Length);
                    System.Array.Copy(content, 0, combined, prefix.Length, content.Length);
                    content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(combined, (global::pdfrender4net_symbol06.pdfrender4net_symbol06)null, 0);
                }
                // This store happens only when a resource was found, so appearances for unknown
                // stamp names keep empty content.
                appearance.pdfrender4net_symbol06(content);
            }
            return appearance;
        }

        /// <summary>
        /// Draws a square or circle annotation. It reads opacity from /CA, border width from /BS /W
        /// and interior colour from /IC on the annotation dictionary. It then emits stroke colour,
        /// fill colour, line width, the path and a paint operator chosen from which of these are
        /// present.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol00(global::pdfrender4net_symbol041.ag annotation, string subtype, double[] color, double width, double height, int rotation) {
            pdfrender4net_symbol02.pdfrender4net_symbol021 appearance = new pdfrender4net_symbol02.pdfrender4net_symbol021();

            // Build the square appearance stream dictionary
            appearance.pdfrender4net_symbol06().cav("/Type", "/XObject");
            appearance.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            appearance.pdfrender4net_symbol06().cat("/FormType", 1);
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 procSet = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
            procSet.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/PDF"));
            global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            // The default of 1.0 means an annotation without /CA gets no opacity graphics state.
            double opacity = annotation.pdfrender4net_symbol06("/CA", 1.0);
            string opacityOperator = "";
            if (opacity < 1.0 && opacity >= 0.0) {
                pdfrender4net_symbol02.pdfrender4net_symbol021 extGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                extGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                extGState.pdfrender4net_symbol06().cas("/CA", opacity);
                extGState.pdfrender4net_symbol06().cas("/ca", opacity);
                global::pdfrender4net_symbol041.ag extGStates = new global::pdfrender4net_symbol041.ag();
                extGStates.pdfrender4net_symbol01("/Opacity", extGState);
                resources.pdfrender4net_symbol01("/ExtGState", extGStates);
                opacityOperator = "/Opacity gs\r\n";
            }
            appearance.pdfrender4net_symbol06().cay("/Resources", resources);
            // For quarter turns the width and height are swapped, so the unrotated box has the
            // right shape before the matrix rotates it. Other angles, including 0 and 180, keep
            // the given dimensions.
            switch (rotation) {
                case 90:
                case 270:
                case -90:
                    {
                        double temp = width;
                        width = height;
                        height = temp;
                        break;
                    }
            }
            double[] bbox;
            bbox = new double[] { 0.0, 0.0, width, height };
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            double[] matrix = pdfrender4net_symbol00(bbox, rotation);
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            // The operator string returned here is thrown away. The colours are set below by
            // calling it again.
            pdfrender4net_symbol00(color);
            // A missing /BS dictionary leaves the default width of 1, and a /BS without /W also
            // yields 1. A width of 0 or less suppresses both the stroke colour and the whole path.
            double borderWidth = 1;
            global::pdfrender4net_symbol041.ag borderStyle = annotation.pdfrender4net_symbol01("/BS", (global::pdfrender4net_symbol041.ag)null);
            if (borderStyle != null) {
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", 1.0);
            }
            string paintOperator = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(opacityOperator);
            // The border colour is upper-cased into its stroke form, for example "0 0 1 rg "
            // becomes "0 0 1 RG ". It counts only when there is a colour with at least one
            // component and a positive border width.
            if (color != null && color.Length > 0) {
                if (borderWidth > 0) {
                    builder.Append(pdfrender4net_symbol00(color).ToUpperInvariant() + "\n");
                    paintOperator = "S";
                }
            }
            double[] interiorColor = null;
            // /IC is read as an array and converted to doubles. If the entry is absent or not an
            // array, there is no interior fill.
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 interiorArray = annotation.pdfrender4net_symbol01("/IC") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (interiorArray != null) {
                interiorColor = interiorArray.cae();
            }
            // The interior colour keeps the lower-case fill form. The paint operator then becomes
            // "B" (fill and stroke) when a stroke was already chosen, or "f" (fill only)
            // otherwise.
            if (interiorColor != null && interiorColor.Length > 0) {
                builder.Append(pdfrender4net_symbol00(interiorColor) + "\n");
                if (paintOperator == "S") {
                    paintOperator = "B";
                }
                else {
                    paintOperator = "f";
                }
            }
            if (borderWidth > 0) {
                builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.#####} w\n", (object)borderWidth);
                // The rectangle is inset by half the border width on every side so the stroke
                // stays inside the BBox. For a 100 by 50 box with width 2 this writes "1 1 98 48
                // re".
                if (subtype == "/Square") {
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", (object)(borderWidth / 2), (object)(borderWidth / 2), (object)(width - borderWidth), (object)(height - borderWidth));
                }
                // The ellipse is drawn as four cubic Bezier quarter-arcs that start at the
                // rightmost point and go counter-clockwise through top, left and bottom back to
                // the start.
                if (subtype == "/Circle") {
                    // Control-point factor for a Bezier quarter-arc approximating a circle: each
                    // control point sits this fraction of the radius along the tangent from the
                    // arc's end point.
                    const double kappa = 0.552299976348877;
                    double centerX = width / 2;
                    double centerY = height / 2;
                    // Each radius is the half-size minus half the border width, minus one more
                    // unit of margin. For a 100 by 60 box with border 2: centre (50, 30), radiusX
                    // = 49 - 1 = 48, radiusY = 29 - 1 = 28, so the path starts at (98, 30).
                    double radiusX = (width - borderWidth) / 2 - 1;
                    double radiusY = (height - borderWidth) / 2 - 1;
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.#####} {1:0.#####} m\n", (object)(centerX + radiusX), (object)centerY);
                    // First quarter, right to top. With the numbers above the controls are (98,
                    // 45.4644) and (76.5104, 58), ending at (50, 58).
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                     "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", (object)(centerX + radiusX), (object)(centerY + radiusY * kappa), (object)(centerX + radiusX * kappa), (object)(centerY + radiusY), (object)centerX, (object)(centerY + radiusY));
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", (object)(centerX - radiusX * kappa), (object)(centerY + radiusY), (object)(centerX - radiusX), (object)(centerY + radiusY * kappa), (object)(centerX - radiusX), (object)centerY);
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", (object)(centerX - radiusX), (object)(centerY - radiusY * kappa), (object)(centerX - radiusX * kappa), (object)(centerY - radiusY), (object)centerX, (object)(centerY - radiusY));
                    // The last quarter returns to the start point, and "h" closes the subpath
                    // before the paint operator is appended.
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c h\n", (object)(centerX + radiusX * kappa), (object)(centerY - radiusY), (object)(centerX + radiusX), (object)(centerY - radiusY * kappa), (object)(centerX + radiusX), (object)centerY);
                }
            }
            // The paint operator is "S", "B", "f" or empty, depending on which colours were set.
            // It ends the content, which is stored uncompressed as ASCII because no /Filter is
            // written here.
            builder.Append(paintOperator + "\n");
            appearance.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(builder.ToString()));
            return appearance;
        }

        /// <summary>
        /// Draws a plain bordered rectangle with no fill and no opacity graphics state. The border
        /// width comes from /BS /W, or from the third element of /Border when /BS is absent. A /H
        /// highlight mode of /O or /I supplies a black colour when none is given.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol01(global::pdfrender4net_symbol041.ag annotation, string subtype, double[] color, double width, double height, int rotation) {
            pdfrender4net_symbol02.pdfrender4net_symbol021 appearance = new pdfrender4net_symbol02.pdfrender4net_symbol021();

            appearance.pdfrender4net_symbol06().cav("/Type", "/XObject");
            appearance.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            appearance.pdfrender4net_symbol06().cat("/FormType", 1);
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 procSet = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
            procSet.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/PDF"));
            global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            appearance.pdfrender4net_symbol06().cay("/Resources", resources);
            // Same quarter-turn swap as the shape builder, so the bbox matches the unrotated
            // orientation that the matrix then rotates.
            switch (rotation) {
                case 90:
                case 270:
                case -90:
                    {
                        double temp = width;
                        width = height;
                        height = temp;
                        break;
                    }
            }
            double[] bbox;
            bbox = new double[] { 0.0, 0.0, width, height };
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            double[] matrix = pdfrender4net_symbol00(bbox, rotation);
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            pdfrender4net_symbol00(color);
            double borderWidth = 1;
            global::pdfrender4net_symbol041.ag borderStyle = annotation.pdfrender4net_symbol01("/BS", (global::pdfrender4net_symbol041.ag)null);
            if (borderStyle != null) {
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", 1.0);
            }
            else {
                // Only used when /BS is missing. For example, /Border [0 0 3] gives a width of 3,
                // while an array with fewer than three numbers keeps the default of 1.
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 border = annotation.pdfrender4net_symbol01("/Border") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (border != null) {
                    double[] borderValues = border.cae();
                    if (borderValues.Length >= 3) {
                        borderWidth = borderValues[2];
                    }
                }
            }
            // For /O and /I modes a missing colour becomes black RGB, so the border still gets a
            // stroke operator. Other modes, and a missing /H, leave a null colour unchanged.
            string highlightMode = annotation.pdfrender4net_symbol01("/H", "");
            if (highlightMode == "/O" || highlightMode == "/I") {
                if (color == null) {
                    color = new double[] { 0.0, 0.0, 0.0 };
                }
            }
            string paintOperator = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // The stroke colour and "S" are written only when all three hold: a colour exists, it
            // has components, and the border width is positive. Otherwise the paint operator stays
            // empty.
            if (color != null && color.Length > 0 && borderWidth > 0) {
                builder.Append(pdfrender4net_symbol00(color).ToUpperInvariant() + "\n");
                paintOperator = "S";
            }
            if (borderWidth > 0) {
                builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.#####} w\n", (object)borderWidth);
                // Same half-width inset as the square case, for example width 100, height 40 and
                // border 3 give "1.5 1.5 97 37 re".
                builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", (object)(borderWidth / 2), (object)(borderWidth / 2), (object)(width - borderWidth), (object)(height - borderWidth));
            }
            builder.Append(paintOperator + "\n");
            appearance.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(builder.ToString()));
            return appearance;
        }

        /// <summary>
        /// Draws an ink annotation by stroking every point list in /InkList as its own polyline.
        /// Points are shifted from page coordinates into the form's space by subtracting the
        /// lower-left corner of /Rect. Unlike the other builders it writes no /Matrix and does not
        /// swap dimensions for rotation.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol02(global::pdfrender4net_symbol041.ag annotation, string subtype, double[] color, double width, double height, int rotation) {
            pdfrender4net_symbol02.pdfrender4net_symbol021 appearance = new pdfrender4net_symbol02.pdfrender4net_symbol021();

            // Build the ink appearance stream dictionary
            appearance.pdfrender4net_symbol06().cav("/Type", "/XObject");
            appearance.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            appearance.pdfrender4net_symbol06().cat("/FormType", 1);
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 procSet = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
            procSet.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/PDF"));
            global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            // Opacity handling matches the stamp and shape builders: /CA values in [0, 1) add the
            // graphics state and the gs line at the start of the content.
            double opacity = annotation.pdfrender4net_symbol06("/CA", 1.0);
            string opacityOperator = "";
            if (opacity < 1.0 && opacity >= 0.0) {
                pdfrender4net_symbol02.pdfrender4net_symbol021 extGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                extGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                extGState.pdfrender4net_symbol06().cas("/CA", opacity);
                extGState.pdfrender4net_symbol06().cas("/ca", opacity);
                global::pdfrender4net_symbol041.ag extGStates = new global::pdfrender4net_symbol041.ag();
                extGStates.pdfrender4net_symbol01("/Opacity", extGState);
                resources.pdfrender4net_symbol01("/ExtGState", extGStates);
                opacityOperator = "/Opacity gs\r\n";
            }
            appearance.pdfrender4net_symbol06().cay("/Resources", resources);
            double[] bbox;
            // The bbox uses the width and height exactly as given, with no rotation swap.
            bbox = new double[] { 0.0, 0.0, width, height };
            appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            // The returned colour operator is unused here.
            pdfrender4net_symbol00(color);
            double borderWidth = 1;
            global::pdfrender4net_symbol041.ag borderStyle = annotation.pdfrender4net_symbol01("/BS", (global::pdfrender4net_symbol041.ag)null);
            if (borderStyle != null) {
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", 1.0);
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(opacityOperator);
            // Only null is checked here. The colour helper turns an empty array into an empty
            // string, so only a newline is written.
            if (color != null) {
                if (borderWidth > 0) {
                    builder.Append(pdfrender4net_symbol00(color).ToUpperInvariant() + "\n");
                }
            }
            // With a border width of 0 or less, neither the line width nor any path or "S" is
            // written. In that case the content holds at most the opacity line.
            if (borderWidth > 0) {
                double[] rect;
                // The lower-left corner (rect[0], rect[1]) is the origin of the form's coordinate
                // space for every point below.
                rect = (annotation.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
                builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
                // /InkList is an array of arrays, each a flat list x1 y1 x2 y2 and so on for one
                // stroke. If it is missing or not an array, only the width and "S" are written.
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 inkList = annotation.pdfrender4net_symbol01("/InkList") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (inkList != null) {
                    for (int i = 0; i < inkList.pdfrender4net_symbol01(); i++) {
                        double[] points = (inkList.pdfrender4net_symbol01(i) as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
                        // The first pair of each list starts a new subpath. For /Rect starting at
                        // (100, 200), the point (110, 215) becomes "10 15 m".
                        builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                            "{0:0.#####} {1:0.#####} m\n", (object)(points[0] - rect[0]), (object)(points[1] - rect[1]));
                        // Each later pair adds a straight segment, stepping two numbers at a time
                        // through the flat coordinate list.
                        for (int j = 2; j < points.Length; j += 2) {
                            builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                                "{0:0.#####} {1:0.#####} l\n", (object)(points[j] - rect[0]), (object)(points[j + 1] - rect[1]));
                        }
                    }
                }
                // A single stroke operator paints every subpath built above, so all ink lines
                // share one colour and width.
                builder.Append("S \n");
            }
            // The content is stored as plain ASCII with no filter, like the shape and rectangle
            // builders.
            appearance.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(builder.ToString()));
            return appearance;
        }
    }
}
