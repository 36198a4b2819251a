/*
 * Builds PDF appearance streams as Form XObjects for annotations. Three static builders follow one
 * pattern: read the annotation's /Rect, /CA and /QuadPoints, write /BBox, /Matrix and resources,
 * then, when a stroke colour is given, emit one straight stroked segment per quadrilateral. They
 * differ only in line width and in where across each quad the segment sits. The fourth builder
 * makes a form field widget's appearance: it resolves the field dictionary, font and /MK rotation,
 * writes a rotated BBox and Matrix, and passes content generation to an overload of
 * pdfrender4net_symbol00. Each call returns a new stream, and the builders share no state.
 */
using pdfrender4net_symbol041;
using pdfrender4net_symbol031;
using pdfrender4net_symbol02;
using System;
using System.Collections.Generic;
using System.Text;
using pdfrender4net_symbol09;
using pdfrender4net_symbol03;
using System.Collections;
using pdfrender4net_symbol00;


namespace GARSALIX.Components.PDFRender4NET
{
    internal partial class pdfrender4net_symbol022
    {
        /// <summary>
        /// Builds a stroked-line appearance with a 1-point pen, drawn 0.75 units above the lowest
        /// edge of each quad. Without a colour the stream carries only its dictionary and no
        /// content bytes.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol07(ag mplType, string state, double[] color, double width, double height, int rotation)
        {
            // For quarter turns the form space is laid out sideways, so width and height are
            // swapped before the BBox is built. The BBox then matches the rotated orientation that
            // the matrix maps back onto the page.
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                var tmp = width;
                width = height;
                height = tmp;
            }

            // Rect values anchor every segment: each quad coordinate is shifted by them so the
            // drawing lands inside the form's own 0-based space.
            var rect = (mplType.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
            var mp = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            var BBox = new double[] { 0, 0, 0 + width, 0 + height };
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", BBox);
            // The matrix is derived from the BBox and rotation, so it must be computed after the
            // swap above.
            var Matrix = pdfrender4net_symbol00(BBox, rotation);
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", Matrix);
            var resources = new ag();
            resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
            // /CA falls back to 1 when absent, which means fully opaque and adds no graphics
            // state.
            var CA = mplType.pdfrender4net_symbol06("/CA", 1d);
            var tca = "";
            // Only an opacity in [0, 1) gets a graphics state. Values of 1 or more, and negative
            // values, leave the content without a gs operator.
            if (CA < 1 && CA >= 0)
            {
                var ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                // Both the stroking (/CA) and non-stroking (/ca) alpha get the same value, so the
                // result does not depend on which operator paints.
                ExtGState.pdfrender4net_symbol06().cas("/CA", CA);
                ExtGState.pdfrender4net_symbol06().cas("/ca", CA);
                var gs = new ag();
                gs.pdfrender4net_symbol01("/Opacity", ExtGState);
                resources.pdfrender4net_symbol01("/ExtGState", gs);
                // This prefix is written to the content only inside the colour branch, so a
                // colourless appearance never selects the opacity state even when one is
                // registered.
                tca = "/Opacity gs\r\n";
            }
            mp.pdfrender4net_symbol06().cay("/Resources", resources);
            mp.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            mp.pdfrender4net_symbol06().cav("/Type", "/XObject");
            mp.pdfrender4net_symbol06().cat("/FormType", 1);

            if (color != null)
            {
                // QuadPoints are read as a flat array of numbers: every 8 numbers are four x,y
                // corner pairs of one quadrilateral.
                var quadPoints = (mplType.pdfrender4net_symbol01("/QuadPoints") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
                var tb = new StringBuilder();
                tb.Append(tca);

                // InvariantCulture keeps '.' as the decimal separator whatever the machine locale
                // is, as PDF content requires. The format needs at least three colour components,
                // which set the RGB stroke colour.
                tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.####} {1:0.####} {2:0.####} RG\n1 w\n", color[0], color[1], color[2]);

                for (var i = 0; i < quadPoints.Length; i += 8)
                {
                    // A trailing group of fewer than 8 numbers is ignored instead of being read
                    // past the end of the array.
                    if (i + 8 > quadPoints.Length) break;
                    // Start values are overwritten by the first corner, so after the inner loop
                    // x0..x1 and y0..y1 span the quad's bounding box.
                    var x0 = 999999d;
                    var y0 = 999999d;
                    var x1 = -999999d;
                    var y1 = -999999d;

                    // Walks the four corners of one quad in steps of 2, taking x from j and y from
                    // j + 1.
                    for (var j = i; j < i + 8; j += 2)
                    {
                        if (quadPoints[j] < x0) x0 = quadPoints[j];
                        if (quadPoints[j] > x1) x1 = quadPoints[j];
                        if (quadPoints[j + 1] < y0) y0 = quadPoints[j + 1];
                        if (quadPoints[j + 1] > y1) y1 = quadPoints[j + 1];
                    }
                    // Rotation values other than 0, 90, 180 and 270 match no case and add no
                    // segment for this quad.
                    switch (rotation)
                    {
                        case 0:
                            // Example: quad corners (10,20) (50,20) (10,32) (50,32) give x0=10,
                            // x1=50, y0=20, y1=32. The segment then runs from x 10 to 50 at height
                            // 20.75, each value minus the matching Rect value.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                                x0 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + 0.75,
                                x1 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + 0.75
                            );
                            break;
                        case 90:
                            // In the sideways layout x and y trade places: the segment spans the y
                            // range and sits 0.75 units past the quad's minimum x.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            y0 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + 0.75,
                             y1 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + 0.75
                            );
                            break;
                        case 180:
                            // For a half turn the coordinates are measured back from the Rect's
                            // far values, so the segment sits 0.75 above the quad's top edge in
                            // flipped space.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol02() - x1,
                            rect.pdfrender4net_symbol03() - y1 + 0.75,
                            rect.pdfrender4net_symbol02() - x0,
                            rect.pdfrender4net_symbol03() - y1 + 0.75
                            );
                            break;
                        case 270:
                            // Like the 90 case, but the span along the segment is measured back
                            // from a far Rect value.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol03() - y1,
                            x0 - rect.pdfrender4net_symbol00() + 0.75,
                            rect.pdfrender4net_symbol03() - y0,
                            x0 - rect.pdfrender4net_symbol00() + 0.75
                            );
                            break;

                    }

                }
                // The accumulated operators become the stream's content as ASCII bytes. Only
                // digits, operators and names are written, so no information is lost.
                mp.pdfrender4net_symbol06( System.Text.Encoding.ASCII.GetBytes(tb.ToString()) );
            }
            return mp;
        }

        /// <summary>
        /// Same construction as the builder above, but with a 0.8-point pen and each segment drawn
        /// through the vertical middle of the quad's bounding box instead of near its lower edge.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol08(ag mplType, string state, double[] color, double width, double height, int rotation)
        {
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                var tmp = width;
                width = height;
                height = tmp;
            }

            var rect = (mplType.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
            var mp = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            var BBox = new double[] { 0, 0, 0 + width, 0 + height };
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", BBox);
            var Matrix = pdfrender4net_symbol00(BBox, rotation);
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", Matrix);
            var resources = new ag();
            resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
            var CA = mplType.pdfrender4net_symbol06("/CA", 1d);
            var tca = "";
            if (CA < 1 && CA >= 0)
            {
                var ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                ExtGState.pdfrender4net_symbol06().cas("/CA", CA);
                ExtGState.pdfrender4net_symbol06().cas("/ca", CA);
                var gs = new ag();
                gs.pdfrender4net_symbol01("/Opacity", ExtGState);
                resources.pdfrender4net_symbol01("/ExtGState", gs);
                tca = "/Opacity gs\r\n";
            }
            mp.pdfrender4net_symbol06().cay("/Resources", resources);
            mp.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            mp.pdfrender4net_symbol06().cav("/Type", "/XObject");
            mp.pdfrender4net_symbol06().cat("/FormType", 1);

            if (color != null)
            {
                var quadPoints = (mplType.pdfrender4net_symbol01("/QuadPoints") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
                var tb = new StringBuilder();
                tb.Append(tca);

                tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", color[0], color[1], color[2]);

                for (var i = 0; i < quadPoints.Length; i += 8)
                {
                    if (i + 8 > quadPoints.Length) break;
                    var x0 = 999999d;
                    var y0 = 999999d;
                    var x1 = -999999d;
                    var y1 = -999999d;

                    for (var j = i; j < i + 8; j += 2)
                    {
                        if (quadPoints[j] < x0) x0 = quadPoints[j];
                        if (quadPoints[j] > x1) x1 = quadPoints[j];
                        if (quadPoints[j + 1] < y0) y0 = quadPoints[j + 1];
                        if (quadPoints[j + 1] > y1) y1 = quadPoints[j + 1];
                    }

                    switch (rotation)
                    {
                        case 0:
                            // Midpoint example: y0=20 and y1=32 give 20 + 12/2 = 26, so the
                            // segment crosses the quad at height 26 minus the Rect value.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                                x0 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + (y1 - y0) / 2,
                                x1 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + (y1 - y0) / 2
                            );
                            break;
                        case 90:
                            // Sideways, the midpoint is taken across the x range: x0=10, x1=50
                            // places the segment at 30 minus the Rect value.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            y0 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + (x1 - x0) / 2,
                             y1 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + (x1 - x0) / 2
                            );
                            break;
                        case 180:
                            // Starts from the top edge in flipped space and adds half the height.
                            // The result is the same middle line as in the unrotated case.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol02() - x1,
                            rect.pdfrender4net_symbol03() - y1 + (y1 - y0) / 2,
                            rect.pdfrender4net_symbol02() - x0,
                            rect.pdfrender4net_symbol03() - y1 + (y1 - y0) / 2
                            );
                            break;
                        case 270:
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol03() - y1,
                            x0 - rect.pdfrender4net_symbol00() + (x1 - x0) / 2,
                            rect.pdfrender4net_symbol03() - y0,
                            x0 - rect.pdfrender4net_symbol00() + (x1 - x0) / 2
                            );
                            break;
                    }

                }
                mp.pdfrender4net_symbol06( System.Text.Encoding.ASCII.GetBytes(tb.ToString()) );
            }
            return mp;
        }

        /// <summary>
        /// Same construction again with a 0.8-point pen, but each segment sits only 0.4 units
        /// inside the quad's lower edge, or its minimum x when sideways.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol09(ag mplType, string state, double[] color, double width, double height, int rotation)
        {
            if (rotation == 90 || rotation == 270 || rotation == -90)
            {
                var tmp = width;
                width = height;
                height = tmp;
            }

            var rect = (mplType.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
            var mp = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            var BBox = new double[] { 0, 0, 0 + width, 0 + height };
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", BBox);
            var Matrix = pdfrender4net_symbol00(BBox, rotation);
            mp.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", Matrix);
            var resources = new ag();
            resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
            var CA = mplType.pdfrender4net_symbol06("/CA", 1d);
            var tca = "";
            if (CA < 1 && CA >= 0)
            {
                var ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                ExtGState.pdfrender4net_symbol06().cas("/CA", CA);
                ExtGState.pdfrender4net_symbol06().cas("/ca", CA);
                var gs = new ag();
                gs.pdfrender4net_symbol01("/Opacity", ExtGState);
                resources.pdfrender4net_symbol01("/ExtGState", gs);
                tca = "/Opacity gs\r\n";
            }
            mp.pdfrender4net_symbol06().cay("/Resources", resources);
            mp.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            mp.pdfrender4net_symbol06().cav("/Type", "/XObject");
            mp.pdfrender4net_symbol06().cat("/FormType", 1);

            if (color != null)
            {
                var quadPoints = (mplType.pdfrender4net_symbol01("/QuadPoints") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
                var tb = new StringBuilder();
                tb.Append(tca);

                tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", color[0], color[1], color[2]);

                for (var i = 0; i < quadPoints.Length; i += 8)
                {
                    if (i + 8 > quadPoints.Length) break;
                    var x0 = 999999d;
                    var y0 = 999999d;
                    var x1 = -999999d;
                    var y1 = -999999d;

                    for (var j = i; j < i + 8; j += 2)
                    {
                        if (quadPoints[j] < x0) x0 = quadPoints[j];
                        if (quadPoints[j] > x1) x1 = quadPoints[j];
                        if (quadPoints[j + 1] < y0) y0 = quadPoints[j + 1];
                        if (quadPoints[j + 1] > y1) y1 = quadPoints[j + 1];
                    }

                    switch (rotation)
                    {
                        case 0:
                            // 0.4f widens to a double of about 0.40000001. The 0.#### format
                            // rounds that away, so the content still shows 0.4.
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                                x0 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + 0.4f,
                                x1 - rect.pdfrender4net_symbol00(),
                                y0 - rect.pdfrender4net_symbol01() + 0.4f
                            );
                            break;
                        case 90:
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            y0 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + 0.4f,
                             y1 - rect.pdfrender4net_symbol01(),
                            x0 - rect.pdfrender4net_symbol00() + 0.4f
                            );
                            break;
                        case 180:
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol02() - x1,
                            rect.pdfrender4net_symbol03() - y1 + 0.4f,
                            rect.pdfrender4net_symbol02() - x0,
                            rect.pdfrender4net_symbol03() - y1 + 0.4f
                            );
                            break;
                        case 270:
                            tb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                            rect.pdfrender4net_symbol03() - y1,
                            x0 - rect.pdfrender4net_symbol00() + 0.4f,
                            rect.pdfrender4net_symbol03() - y0,
                            x0 - rect.pdfrender4net_symbol00() + 0.4f
                            );
                            break;
                    }

                }
                mp.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(tb.ToString()));
            }
            return mp;
        }

        /// <summary>
        /// Builds the appearance stream for a form field widget. It returns null when neither the
        /// widget nor a stream-typed /Parent can provide the field dictionary.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol01(ag mplType, ag formResources, Hashtable fontCache)
        {
            ag field = null;
            // A non-empty /FT marks the widget itself as holding field data. Otherwise the field
            // entries are taken from the parent.
            var fieldType = mplType.pdfrender4net_symbol01("/FT", "");

            if (fieldType.Length > 0)
                field = mplType;
            else
            {
                var parent = mplType.pdfrender4net_symbol01("/Parent") as pdfrender4net_symbol02.pdfrender4net_symbol021;
                // Without a field type and without a parent of the expected stream type there is
                // nothing to render, so the caller receives null.
                if (parent == null) return null;
                field = parent.pdfrender4net_symbol06();
            }
            var da = mplType.pdfrender4net_symbol01("/DA", "");
            // A /DA on the widget takes precedence for font lookup. Without one, the field
            // dictionary's data is used, so inherited appearance strings still resolve.
            var fontInfo = pdfrender4net_symbol00(da.Length > 0 ? mplType : field, formResources, fontCache, true);
            var rect = (mplType.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
            var streamDict = new System.Collections.Hashtable();
            streamDict["/Type"] = new ah("/XObject");
            streamDict["/Subtype"] = new ah("/Form");
            streamDict["/FormType"] = new ai(1d);
            var procSet = new List<pdfrender4net_symbol00.pdfrender4net_symbol051>();
            procSet.Add(new ah("/PDF"));
            procSet.Add(new ah("/Text"));
            var resources = new Hashtable();
            // ProcSet always lists /PDF and /Text. A /Font entry is added only when a font object
            // was found, keyed by the resource name from the font info.
            resources["/ProcSet"] = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(procSet); if (fontInfo.pdfrender4net_symbol00() != null)
            {
                var fonts = new ag();
                fonts.pdfrender4net_symbol01(fontInfo.pdfrender4net_symbol01(), fontInfo.pdfrender4net_symbol00());
                resources["/Font"] = fonts;
            }
            var resourcesDict = new ag(resources); streamDict["/Resources"] = resourcesDict;
            var rotation = 0;
            // Rotation comes from /MK /R and stays 0 when /MK or /R is missing.
            var mk = mplType.pdfrender4net_symbol01("/MK", (ag)null);

            if (mk != null)
            {
                rotation = mk.pdfrender4net_symbol01("/R", 0);
            }
            // Abs makes the size independent of the corner order in /Rect. Example: [100 200 300
            // 230] gives width 200 and height 30.
            var width = Math.Abs(rect[2] - rect[0]);
            var height = Math.Abs(rect[3] - rect[1]);
            var bbox = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 0, width, height });
            var matrix = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 1, 0, 0, 1, 0, 0 });
            // For 90 degrees the form is drawn in a height-by-width space. Example: the matrix [0
            // 1 -1 0 200 0] maps (0,0) to (200,0) and the BBox corner (30,200) to (0,30), covering
            // the 200 by 30 widget.
            if (rotation == 90)
            {
                matrix = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1, -1, 0, width, 0 });
                bbox = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 0, height, width });
            }

            if (rotation == 180)
            {
                // A half turn keeps the BBox size and maps (x,y) to (width - x, height - y).
                matrix = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { -1, 0, 0, -1, width, height });
                bbox = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 0, width, height });
            }

            if (rotation == 270)
            {
                // For 270 degrees, (x,y) maps to (y, height - x). With height 30 the BBox corner
                // (30,200) lands at (200,0), filling the widget again.
                matrix = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, -1, 1, 0, 0, height });
                bbox = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 0, height, width });
            }

            streamDict["/BBox"] = bbox;
            streamDict["/Matrix"] = matrix;
            var dict = new ag(streamDict);
            // The content bytes are produced last from the field, the widget and the resolved font
            // info, after the dictionary with BBox, Matrix and resources is complete.
            var stream = new pdfrender4net_symbol02.pdfrender4net_symbol021(dict);            stream.pdfrender4net_symbol06( pdfrender4net_symbol00(field, mplType, fontInfo) ); return stream;        }
    }
}
