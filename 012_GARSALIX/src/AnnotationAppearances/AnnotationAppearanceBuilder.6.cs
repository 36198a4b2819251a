/*
 * Builds Form XObject appearance streams for annotations. Two markup builders draw one stroked
 * segment per quadrilateral of /QuadPoints, placed relative to the annotation /Rect and turned to
 * the requested rotation. The widget path works in steps: CreateWidgetAppearance finds the field
 * dictionary, ParseDefaultAppearance resolves the font named in the /DA string together with its
 * resources, and the form gets a rotation-aware /BBox and /Matrix. BuildFieldAppearanceContent
 * then paints the border and background from /MK and /BS, replays the /DA operators and hands off
 * to the text, list or combo builders by field type. When a Hashtable font cache is supplied,
 * repeated widgets reuse one font program per font object key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFEngine;
using RectangleF = System.Drawing.RectangleF;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using System.Drawing;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace AnnotationAppearances
{
    internal partial class AnnotationAppearanceBuilder
    {
        /// <summary>
        /// Returns a Form XObject whose content strokes one horizontal segment per quadrilateral,
        /// raised by half a per-quad value from ns16.MarkupGeometry.smethod_2; the dictionary parts
        /// are always set, but the content is written only when a color is given.
        /// </summary>
        private static PDFCosObject CreateLineMarkupAppearance(PDFDictionary annotation, string annotationType, double[] color, double width, double height, int rotation)
        {
            // For quarter turns the form's own width and height trade places, so the /BBox
            // describes the unrotated drawing space that GetRotationMatrix then maps back onto the
            // annotation area.
            switch (rotation)
            {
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
            // The /Rect values read here are used as the origin: every quad coordinate has them
            // subtracted, which makes the segments local to the form.
            ns16.AnnotationRect rect = (annotation["/Rect"] as PDFArray).method_9();
            PDFCosObject pdfcosObject = new PDFCosObject();
            double[] bbox = new double[] { 0, 0, width, height };
            pdfcosObject.method_0().method_22("/BBox", bbox);
            // The matrix comes from the already swapped bbox, so the swap above must happen before
            // this call.
            double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
            pdfcosObject.method_0().method_22("/Matrix", matrix);
            PDFDictionary resources = new PDFDictionary();
            resources.method_18("/ProcSet", "[/PDF]");
            // /CA defaults to 1.0, and only values in [0, 1) create a graphics state; 1.0,
            // negatives and values above 1 leave the content without a gs command.
            double opacity = annotation.method_5("/CA", 1.0);
            string opacityCommand = string.Empty;
            if (opacity < 1.0 && opacity >= 0.0)
            {
                // One ExtGState named /Opacity sets both stroking (/CA) and non-stroking (/ca)
                // alpha, and the content invokes it by that resource name.
                PDFCosObject extGState = new PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                PDFDictionary extGStates = new PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                opacityCommand = "/Opacity gs\r\n";
            }
            pdfcosObject.method_0().method_20("/Resources", resources);
            pdfcosObject.method_0().method_17("/Subtype", "/Form");
            pdfcosObject.method_0().method_17("/Type", "/XObject");
            pdfcosObject.method_0().method_16("/FormType", 1);
            // With a null color, no stream bytes are set through method_8, so the form has a
            // dictionary but no drawing.
            if (color != null)
            {
                double[] quadPoints = null;
                PDFArray quadPointsArray = annotation["/QuadPoints"] as PDFArray;
                // Without /QuadPoints a single quad is built from the four rect values in the
                // order (m0,m1), (m2,m1), (m2,m3), (m0,m3), so one segment still gets drawn.
                if (quadPointsArray == null)
                {
                    quadPoints = new double[]
					{
						rect.method_0(),
						rect.method_1(),
						rect.method_2(),
						rect.method_1(),
						rect.method_2(),
						rect.method_3(),
						rect.method_0(),
						rect.method_3()
					};
                }
                else
                {
                    quadPoints = quadPointsArray.method_8();
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(opacityCommand);
                // Only the first three color components are used, as an RGB stroke color, and the
                // line width is fixed at 0.8. The invariant culture keeps '.' as the decimal mark,
                // and "0.####" rounds to four places, for example 0.123456 becomes 0.1235.
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", new object[]
				{
					color[0],
					color[1],
					color[2]
				});
                // Each quad takes eight numbers (four x,y points); a trailing group shorter than
                // eight is skipped by the break below.
                for (int i = 0; i < quadPoints.Length; i += 8)
                {
                    if (i + 8 > quadPoints.Length)
                    {
                        break;
                    }
                    // The sentinels start the bounding box of the quad's four points; these bounds
                    // feed the 180 and 270 layouts, which measure from the far rect edges.
                    double minX = 999999.0;
                    double minY = 999999.0;
                    double maxX = -999999.0;
                    double maxY = -999999.0;
                    for (int j = i; j < i + 8; j += 2)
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
                    // The value computed from the quad's second and third points is halved and
                    // added to the y of the first point. For example, with a rect origin of
                    // (100,200), a first point of (110,205), a second of (190,205) and a value of
                    // 10, rotation 0 strokes from (10,10) to (90,10).
                    double quadHeight = ns16.MarkupGeometry.smethod_2(quadPoints[i + 2], quadPoints[i + 3], quadPoints[i + 4], quadPoints[i + 5]);
                    // Rotation values other than those listed (for example 45) fall through and
                    // add no segment for the quad.
                    switch (rotation)
                    {
                        case 0:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								quadPoints[i] - rect.method_0(),
								quadPoints[i + 1] - rect.method_1() + quadHeight / 2.0,
								quadPoints[i + 2] - rect.method_0(),
								quadPoints[i + 1] - rect.method_1() + quadHeight / 2.0
							});
                            break;
                        // For a quarter turn the quad's y offsets become x, and the x offset is
                        // mirrored against the swapped height, so the segment lands in the rotated
                        // bbox.
                        case 90:
                        case -270:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								quadPoints[i + 1] - rect.method_1(),
								height - (quadPoints[i] - rect.method_0()) + quadHeight / 2.0,
								quadPoints[i + 3] - rect.method_1(),
								height - (quadPoints[i] - rect.method_0()) + quadHeight / 2.0
							});
                            break;
                        // Here the segment runs across the quad's y extent, measured down from
                        // rect method_3, at the horizontal middle of its x range; smethod_2 is not
                        // used in this case.
                        case 270:
                        case -90:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								rect.method_3() - maxY,
								minX - rect.method_0() + (maxX - minX) / 2.0,
								rect.method_3() - minY,
								minX - rect.method_0() + (maxX - minX) / 2.0
							});
                            break;
                        // For a half turn both axes are measured back from rect method_2 and
                        // method_3, so the segment's ends come from the quad's max and min x.
                        case 180:
                        case -180:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								rect.method_2() - maxX,
								rect.method_3() - maxY + quadHeight / 2.0,
								rect.method_2() - minX,
								rect.method_3() - maxY + quadHeight / 2.0
							});
                            break;
                    }
                }
                // The operators are plain ASCII, so the content string is encoded as ASCII bytes
                // for the stream.
                pdfcosObject.method_8(
					Encoding.ASCII.GetBytes(stringBuilder.ToString()));
            }
            return pdfcosObject;
        }

        /// <summary>
        /// Same form setup and per-quad loop as CreateLineMarkupAppearance, but the segment offset
        /// is a fixed constant instead of a per-quad computed value.
        /// </summary>
        private static PDFCosObject CreateFixedOffsetMarkupAppearance(PDFDictionary annotation, string annotationType, double[] color, double width, double height, int rotation)
        {
            switch (rotation)
            {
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
            ns16.AnnotationRect rect = (annotation["/Rect"] as PDFArray).method_9();
            PDFCosObject pdfcosObject = new PDFCosObject();
            double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
            pdfcosObject.method_0().method_22("/BBox", bbox);
            double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
            pdfcosObject.method_0().method_22("/Matrix", matrix);
            PDFDictionary resources = new PDFDictionary();
            resources.method_18("/ProcSet", "[/PDF]");
            double opacity = annotation.method_5("/CA", 1.0);
            string opacityCommand = string.Empty;
            if (opacity < 1.0 && opacity >= 0.0)
            {
                PDFCosObject extGState = new PDFCosObject();
                extGState.method_0().method_17("/Type", "/ExtGState");
                extGState.method_0().method_15("/CA", opacity);
                extGState.method_0().method_15("/ca", opacity);
                PDFDictionary extGStates = new PDFDictionary();
                extGStates["/Opacity"] = extGState;
                resources["/ExtGState"] = extGStates;
                opacityCommand = "/Opacity gs\r\n";
            }
            pdfcosObject.method_0().method_20("/Resources", resources);
            pdfcosObject.method_0().method_17("/Subtype", "/Form");
            pdfcosObject.method_0().method_17("/Type", "/XObject");
            pdfcosObject.method_0().method_16("/FormType", 1);
            if (color != null)
            {
                // /QuadPoints is read directly here, with no fallback built from /Rect as in the
                // line variant.
                double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).method_8();
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(opacityCommand);
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", new object[]
				{
					color[0],
					color[1],
					color[2]
				});
                for (int i = 0; i < quadPoints.Length; i += 8)
                {
                    if (i + 8 > quadPoints.Length)
                    {
                        break;
                    }
                    double minX = 999999.0;
                    double minY = 999999.0;
                    double maxX = -999999.0;
                    double maxY = -999999.0;
                    for (int j = i; j < i + 8; j += 2)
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
                    // Rotations 0 and 90 raise the segment by 0.15, while 180 and 270 use 0.75;
                    // other rotation values emit nothing for the quad.
                    switch (rotation)
                    {
                        case 0:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								quadPoints[i] - rect.method_0(),
								quadPoints[i + 1] - rect.method_1() + 0.15,
								quadPoints[i + 2] - rect.method_0(),
								quadPoints[i + 1] - rect.method_1() + 0.15
							});
                            break;
                        case 90:
                        case -270:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								quadPoints[i + 1] - rect.method_1(),
								height - (quadPoints[i] - rect.method_0()) + 0.15,
								quadPoints[i + 3] - rect.method_1(),
								height - (quadPoints[i] - rect.method_0()) + 0.15
							});
                            break;
                        // The x range comes from the quad's y bounds measured from rect method_3,
                        // and the y position is 0.75 past the quad's minimum x.
                        case 270:
                        case -90:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								rect.method_3() - maxY,
								minX - rect.method_0() + 0.75,
								rect.method_3() - minY,
								minX - rect.method_0() + 0.75
							});
                            break;
                        case 180:
                        case -180:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", new object[]
							{
								rect.method_2() - maxX,
								rect.method_3() - maxY + 0.75,
								rect.method_2() - minX,
								rect.method_3() - maxY + 0.75
							});
                            break;
                    }
                }
                pdfcosObject.method_8(
					Encoding.ASCII.GetBytes(stringBuilder.ToString()));
            }
            return pdfcosObject;
        }

        /// <summary>
        /// Returns null when the widget has no /FT and no /Parent object; otherwise returns a Form
        /// XObject sized to the widget /Rect.
        /// </summary>
        private static PDFCosObject CreateWidgetAppearance(PDFDictionary widget, PDFDictionary acroForm, Hashtable fontCache)
        {
            PDFDictionary field = null;
            // A widget that carries /FT is treated as its own field (merged field and widget);
            // otherwise the field data is taken from the /Parent's method_0.
            string fieldType = widget.method_8("/FT", "");
            if (fieldType.Length > 0)
            {
                field = widget;
            }
            else
            {
                PDFCosObject parent = widget["/Parent"] as PDFCosObject;
                if (parent == null)
                {
                    return null;
                }
                field = parent.method_0();
            }
            // The widget's own /DA wins; only when it is empty does the font lookup start from the
            // field, and ParseDefaultAppearance can still climb further parents.
            string defaultAppearance = widget.method_8("/DA", "");
            PdfFonts.FontInfo fontInfo = AnnotationAppearanceBuilder.ParseDefaultAppearance(
				(defaultAppearance.Length <= 0) ? field : widget, acroForm, fontCache, true);
            // Width and height use absolute differences, so a /Rect given with swapped corners
            // still yields a positive bbox.
            double[] rect = (widget["/Rect"] as PDFArray).method_7();
            Hashtable formDictionary = new Hashtable();
            formDictionary["/Type"] = new PDFName("/XObject");
            formDictionary["/Subtype"] = new PDFName("/Form");
            formDictionary["/FormType"] = new PDFNumber(1.0);
            List<PDFObject> procSet = new List<PDFObject>();
            procSet.Add(new PDFName("/PDF"));
            procSet.Add(new PDFName("/Text"));
            Hashtable resources = new Hashtable();
            resources["/ProcSet"] = new PDFArray(procSet);
            // The font is added under its /DA resource name only when one was resolved; with no
            // font object the form has a /ProcSet but no /Font entry.
            if (fontInfo.CosObject != null)
            {
                PDFDictionary fonts = new PDFDictionary();
                fonts[fontInfo.Encoding] = fontInfo.CosObject;
                resources["/Font"] = fonts;
            }
            PDFDictionary resourcesDictionary = new PDFDictionary(resources);
            formDictionary["/Resources"] = resourcesDictionary;
            // /MK /R supplies the rotation, which defaults to 0 when /MK or /R is absent.
            int rotation = 0;
            PDFDictionary appearanceCharacteristics = widget.method_11("/MK", null);
            if (appearanceCharacteristics != null)
            {
                rotation = appearanceCharacteristics.method_6("/R", 0);
            }
            double width = Math.Abs(rect[2] - rect[0]);
            double height = Math.Abs(rect[3] - rect[1]);
            PDFArray bbox = new PDFArray(new double[] { 0.0, 0.0, width, height });
            PDFArray matrix = new PDFArray(new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 });
            // A 90 turn swaps the bbox and maps (x,y) to (width − y, x). For a 200 × 20 widget the
            // bbox is 0 0 20 200, the point (0,0) goes to (200,0) and the point (20,200) goes to
            // (0,20), so the result fills the widget rect.
            if (rotation == 90 || rotation == -270)
            {
                matrix = new PDFArray(new double[] { 0.0, 1.0, -1.0, 0.0, width, 0.0 });
                bbox = new PDFArray(new double[] { 0.0, 0.0, height, width });
            }
            // A half turn keeps the bbox and flips both axes, and the translation of (width,
            // height) brings the result back into place.
            if (rotation == 180 || rotation == -180)
            {
                matrix = new PDFArray(new double[] { -1.0, 0.0, 0.0, -1.0, width, height });
                bbox = new PDFArray(new double[] { 0.0, 0.0, width, height });
            }
            // A 270 turn maps (x,y) to (y, height − x) over a swapped bbox; rotations not matched
            // by any branch keep the identity matrix.
            if (rotation == 270 || rotation == -90)
            {
                matrix = new PDFArray(new double[] { 0.0, -1.0, 1.0, 0.0, 0.0, height });
                bbox = new PDFArray(new double[] { 0.0, 0.0, height, width });
            }
            formDictionary["/BBox"] = bbox;
            formDictionary["/Matrix"] = matrix;
            PDFDictionary xobjectDictionary = new PDFDictionary(formDictionary);
            PDFCosObject appearance = new PDFCosObject(xobjectDictionary);
            // The content builder reads /MK /R again for its own rectangle, so both places must
            // agree on the rotation values they accept.
            appearance.method_8(AnnotationAppearanceBuilder.BuildFieldAppearanceContent(field, widget, fontInfo));
            return appearance;
        }

        /// <summary>
        /// Resolves the font resource name and size from /DA and finds or synthesizes the matching
        /// font object, using fontOption when a font program is created. This can write a /DR into
        /// the field dictionary.
        /// </summary>
        internal static PdfFonts.FontInfo ParseDefaultAppearance(PDFDictionary field, PDFDictionary acroForm, Hashtable fontCache, bool fontOption)
        {
            PdfFonts.FontInfo fontInfo = new PdfFonts.FontInfo();

            // /DA is taken from the dictionary itself, or else from the nearest ancestor along the
            // /Parent chain that has a non-empty value.
            fontInfo.Name = field.method_8("/DA", "");
            if (fontInfo.Name.Length == 0)
            {
                PDFDictionary parent;
                for (parent = field.method_11("/Parent", null); parent != null; parent = parent.method_11("/Parent", null))
                {
                    fontInfo.Name = parent.method_8("/DA", "");
                    if (fontInfo.Name.Length > 0)
                    {
                        break;
                    }
                }
            }
            if (fontInfo.Name.Length > 0)
            {
                // Splitting on spaces and line breaks without empty entries lets operands be
                // separated by any run of whitespace.
                string[] tokens = fontInfo.Name.Split(new char[]
				{
					' ',
					'\r',
					'\n',
					'\t'
				}, StringSplitOptions.RemoveEmptyEntries);
                // The scan runs from the end, so the last Tf in the string wins. For example,
                // "/Helv 12 Tf 0 g" gives tokens [/Helv, 12, Tf, 0, g], so the name is /Helv and
                // the size is 12.
                for (int i = tokens.Length - 1; i >= 0; i--)
                {
                    if (tokens[i] == "Tf")
                    {
                        fontInfo.Encoding = tokens[i - 2];
                        // The size is parsed with the invariant culture, so "10.5" reads the same
                        // under any system locale.
                        fontInfo.Size =
							double.Parse(tokens[i - 1], 
								NumberStyles.Float, CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }
            // When no Tf operator is found, the name falls back to /Helvetica at size 10.
            if (fontInfo.Encoding == null)
            {
                fontInfo.Encoding = "/Helvetica";
                fontInfo.Size = 10.0;
            }
            // Resource search order: the field's /DR, then each ancestor's /DR, then the AcroForm
            // /DR, then the /Resources of the /P page.
            PDFDictionary defaultResources = field.method_11("/DR", null);
            if (defaultResources == null)
            {
                PDFDictionary ancestor = field.method_11("/Parent", null);
                while (ancestor != null)
                {
                    defaultResources = ancestor.method_11("/DR", null);
                    if (defaultResources != null)
                    {
                        break;
                    }
                    ancestor = ancestor.method_11("/Parent", null);
                }
            }
            if (defaultResources == null && acroForm != null)
            {
                defaultResources = acroForm.method_11("/DR", null);
            }
            if (defaultResources == null)
            {
                PDFDictionary page = field.method_11("/P", null);
                if (page != null)
                {
                    defaultResources = page.method_11("/Resources", null);
                }
                // When nothing is found, a /DR is created holding a Type1 Helvetica with
                // WinAnsiEncoding under the /DA font name and stored on the field, so later calls
                // for it find this resource.
                if (defaultResources == null)
                {
                    PDFCosObject font = new PDFCosObject();
                    font.method_0().method_17("/Type", "/Font");
                    font.method_0().method_17("/Subtype", "/Type1");
                    font.method_0().method_17("/BaseFont", "/Helvetica");
                    font.method_0().method_17("/Encoding", "/WinAnsiEncoding");
                    PDFDictionary fonts = new PDFDictionary();
                    fonts.method_21(fontInfo.Encoding, font);
                    defaultResources = new PDFDictionary();
                    defaultResources.method_20("/Font", fonts);
                    field.method_20("/DR", defaultResources);
                }
            }
            if (defaultResources != null && fontInfo.Encoding != null && fontInfo.Encoding.Length > 0)
            {
                // When the resources exist but have no /Font dictionary, CosObject and Owner stay
                // null, and the caller then omits the /Font resource.
                PDFDictionary fontResources = defaultResources.method_11("/Font", null);
                if (fontResources != null)
                {
                    fontInfo.CosObject = fontResources[fontInfo.Encoding] as PDFCosObject;
                    if (fontInfo.CosObject == null)
                    {
                        PDFCosObject fallbackFont = new PDFCosObject();
                        fallbackFont.method_3(-2L);
                        fallbackFont.method_0().method_17("/Type", "/Font");
                        fallbackFont.method_0().method_17("/Subtype", "/Type1");
                        if (fontInfo.Encoding.IndexOf("Bold") != -1)
                        {
                            fallbackFont.method_0().method_17("/BaseFont", "/Helvetica-Bold");
                        }
                        else
                        {
                            fallbackFont.method_0().method_17("/BaseFont", "/Helvetica");
                        }
                        fallbackFont.method_0().method_17("/Encoding", "/WinAnsiEncoding");
                        fontInfo.CosObject = fallbackFont;
                    }
                    if (fontCache != null)
                    {
                        // Cache entries are keyed by the string form of the font object's method_2
                        // value, so widgets sharing a font object reuse one font program.
                        fontInfo.Owner = fontCache[fontInfo.CosObject.method_2().ToString()] as ns17.FontProgram;
                        if (fontInfo.Owner == null)
                        {
                            // A font program is stored only when smethod_1 returns one, so a
                            // failed load is retried on the next lookup rather than cached.
                            fontInfo.Owner = ns17.FontProgram.smethod_1(fontInfo.CosObject.method_0(), fontOption);
                            if (fontInfo.Owner != null)
                            {
                                fontCache[fontInfo.CosObject.method_2().ToString()] = fontInfo.Owner;
                            }
                        }
                    }
                    else
                    {
                        // Without a cache, a fresh font program is built on every call.
                        fontInfo.Owner = ns17.FontProgram.smethod_1(fontInfo.CosObject.method_0(), fontOption);
                    }
                }
            }
            return fontInfo;
        }

        /// <summary>
        /// Writes the content operators as ASCII in this order: border and fill colors, the
        /// border/background rectangle, the /DA operators, then text, list or combo content for
        /// those field types.
        /// </summary>
        private static byte[] BuildFieldAppearanceContent(PDFDictionary field, 
			PDFDictionary widget, PdfFonts.FontInfo fontInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            double borderWidth = 0.0;
            bool hasBackground = false;
            bool hasBorder = false;
            int rotation = 0;
            ns16.AnnotationRect rect = (widget["/Rect"] as PDFArray).method_9();
            PDFDictionary appearanceCharacteristics = widget.method_11("/MK", null);
            if (appearanceCharacteristics != null)
            {
                rotation = appearanceCharacteristics.method_6("/R", 0);
                // Any /BC array turns the border on with a default width of 1; the number of
                // components selects the gray (G), RGB (RG) or CMYK (K) stroke operator.
                PDFArray borderColor = appearanceCharacteristics["/BC"] as PDFArray;
                if (borderColor != null)
                {
                    borderWidth = 1.0;
                    double[] borderColorValues = borderColor.method_7();
                    hasBorder = true;
                    if (borderColorValues.Length == 1)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} G\n", new object[]
						{
							borderColorValues[0]
						});
                    }
                    // Other lengths write no stroke color, but hasBorder stays true.
                    if (borderColorValues.Length == 3)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[]
						{
							borderColorValues[0],
							borderColorValues[1],
							borderColorValues[2]
						});
                    }
                    if (borderColorValues.Length == 4)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} K\n", new object[]
						{
							borderColorValues[0],
							borderColorValues[1],
							borderColorValues[2],
							borderColorValues[3]
						});
                    }
                }
                // /BG sets the fill color the same way with g, rg or k; an empty array leaves
                // hasBackground false.
                PDFArray backgroundColor = appearanceCharacteristics["/BG"] as PDFArray;
                if (backgroundColor != null)
                {
                    double[] backgroundColorValues = backgroundColor.method_7();
                    hasBackground = (backgroundColorValues.Length != 0);
                    if (backgroundColorValues.Length == 1)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", new object[]
						{
							backgroundColorValues[0]
						});
                    }
                    if (backgroundColorValues.Length == 3)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[]
						{
							backgroundColorValues[0],
							backgroundColorValues[1],
							backgroundColorValues[2]
						});
                    }
                    if (backgroundColorValues.Length == 4)
                    {
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", new object[]
						{
							backgroundColorValues[0],
							backgroundColorValues[1],
							backgroundColorValues[2],
							backgroundColorValues[3]
						});
                    }
                }
            }
            // A /BS /W value replaces the default width, so /W 0 turns off the border stroke even
            // when /BC is present.
            PDFDictionary borderStyle = widget.method_11("/BS", null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.method_5("/W", borderWidth);
            }
            // The rectangle is painted when there is a background, or a border with positive
            // width; otherwise no rectangle command is written.
            if (borderWidth > 0.0 && hasBorder || hasBackground)
            {
                // B fills and strokes; f is used when the width is 0 (fill only), and s closes and
                // strokes when there is a border but no background.
                string paintOperator = "B";
                if (borderWidth == 0.0)
                {
                    paintOperator = "f";
                }
                else
                {
                    if (hasBorder)
                    {
                        stringBuilder.AppendFormat
							(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { borderWidth });
                        if (!hasBackground)
                        {
                            paintOperator = "s";
                        }
                    }
                }
                // The rectangle is inset by half the border width so the stroke stays inside the
                // form. For example, with method_4 = 200, method_5 = 20 and a width of 1, the
                // command is 0.5 0.5 199 19 re.
                double left = borderWidth / 2.0;
                double bottom = borderWidth / 2.0;
                double width = rect.method_4() - borderWidth;
                double height = rect.method_5() - borderWidth;
                // Only the values 90 and 270 swap the rectangle sides here, so that it fits the
                // swapped bbox set by CreateWidgetAppearance.
                if (rotation == 90 || rotation == 270)
                {
                    double temp = width;
                    width = height;
                    height = temp;
                }
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", new object[]
				{
					left,
					bottom,
					width,
					height,
					paintOperator
				});
            }
            // The /DA operators are replayed as they stand, so the text that follows picks up the
            // Tf font and color it sets; the widget's /DA is preferred over the field's.
            string defaultAppearance = widget.method_8("/DA", "");
            if (defaultAppearance.Length == 0)
            {
                defaultAppearance = field.method_8("/DA", "");
            }
            stringBuilder.Append(defaultAppearance + "\n");
            string fieldType = field.method_8("/FT", "");
            // Field flags choose the kind: 65536 marks a pushbutton, 32768 a radio button, and a
            // /Btn with neither bit is a check box; for /Ch, 131072 makes a drop-down list and its
            // absence a list box.
            int flags = field.method_6("/Ff", 0);
            if (fieldType == "/Tx")
            {
                fieldType = "TextBox";
            }
            if (fieldType == "/Btn" && (flags & 65536) == 65536)
            {
                fieldType = "PushButton";
            }
            if (fieldType == "/Btn" && (flags & 65536) == 0 && (flags & 32768) == 0)
            {
                fieldType = "CheckBox";
            }
            if (fieldType == "/Btn" && (flags & 65536) == 0 && (flags & 32768) == 32768)
            {
                fieldType = "RadioButton";
            }
            if (fieldType == "/Ch" && (flags & 131072) == 131072)
            {
                fieldType = "DropDownList";
            }
            if (fieldType == "/Ch" && (flags & 131072) == 0)
            {
                fieldType = "ListBox";
            }
            // Only text, list box and drop-down fields get extra content; buttons get only the
            // border, the background and the /DA line.
            if (fieldType == "TextBox")
            {
                StringBuilder textContent = AnnotationAppearanceBuilder.BuildTextFieldAppearance(field, widget, fontInfo);
                stringBuilder.Append(textContent.ToString());
            }
            if (fieldType == "ListBox")
            {
                StringBuilder listContent = AnnotationAppearanceBuilder.BuildListBoxAppearance(field, widget, fontInfo);
                stringBuilder.Append(listContent.ToString());
            }
            if (fieldType == "DropDownList")
            {
                StringBuilder comboContent = AnnotationAppearanceBuilder.BuildComboBoxAppearance(field, widget, fontInfo);
                stringBuilder.Append(comboContent.ToString());
            }
            // The content is encoded as ASCII, so any non-ASCII characters in the /DA string or in
            // the field content would not keep their values.
            return Encoding.ASCII.GetBytes(stringBuilder.ToString());
        }
    }
}
