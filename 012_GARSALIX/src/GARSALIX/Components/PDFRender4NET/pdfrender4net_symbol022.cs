/*
 * Builds PDF form XObjects that act as annotation appearances, plus the placement point for icon
 * annotations. The dispatcher reads the size from /Rect, the /C colour, /Rotate and /CA once,
 * folds a negative rotation into the positive range, and hands the annotation to the builder for
 * its /Subtype; a subtype with no branch yields null. The polygon and polyline builders share one
 * recipe: a form header, an optional /Opacity graphics state, a BBox with width and height swapped
 * on quarter turns, and a /Matrix from the helper at the end. After that comes a content stream of
 * colour, width and path operators, with vertices shifted relative to /Rect. A separate builder
 * wraps a bitmap as an image stamp form.
 */
using System.Collections;
using System.Globalization;
using System.Text;
using PdfArray = global::pdfrender4net_symbol031.pdfrender4net_symbol021;
using PdfDictionary = global::pdfrender4net_symbol041.ag;
using PdfName = global::pdfrender4net_symbol041.ah;
using PdfPoint = global::pdfrender4net_symbol011.pdfrender4net_symbol01;
namespace GARSALIX.Components.PDFRender4NET
{
    using PdfStream = pdfrender4net_symbol02.pdfrender4net_symbol021;

    internal partial class pdfrender4net_symbol022
    {
        /// <summary>
        /// Builds the appearance form for a closed polygon from /Vertices, with an optional stroke
        /// from /C and /BS/W and an optional fill from /IC (or /PIC).
        /// </summary>
        private static PdfStream pdfrender4net_symbol03(
            PdfDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            PdfStream form = new PdfStream();
            form.pdfrender4net_symbol06().cav("/Type", "/XObject");
            form.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            form.pdfrender4net_symbol06().cat("/FormType", 1);
            // The resources carry only a /PDF ProcSet, since the path content uses no fonts or
            // images.
            PdfArray procSet = new PdfArray();
            procSet.pdfrender4net_symbol01(new PdfName("/PDF"));
            PdfDictionary resources = new PdfDictionary();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            // /CA defaults to 1. Only values in [0, 1) add a graphics state. For example, /CA 0.4
            // creates an ExtGState named /Opacity with both stroke /CA and fill /ca set to 0.4,
            // and the content opens with "/Opacity gs" so that stroke and fill are both blended. A
            // value of 1 or more, or a negative one, leaves the shape opaque.
            double opacity = annotation.pdfrender4net_symbol06("/CA", 1d);
            string stateCommand = "";
            if (opacity < 1 && opacity >= 0)
            {
                PdfStream graphicsState = new PdfStream();
                graphicsState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                graphicsState.pdfrender4net_symbol06().cas("/CA", opacity);
                graphicsState.pdfrender4net_symbol06().cas("/ca", opacity);
                PdfDictionary graphicsStates = new PdfDictionary();
                graphicsStates.pdfrender4net_symbol01("/Opacity", graphicsState);
                resources.pdfrender4net_symbol01("/ExtGState", graphicsStates);
                stateCommand = "/Opacity gs\r\n";
            }
            form.pdfrender4net_symbol06().cay("/Resources", resources);
            // Quarter turns swap width and height so the BBox describes the form before rotation,
            // and the /Matrix turns it back onto the page. For a 50×60 rect at /Rotate 90, the
            // BBox becomes [0 0 60 50]. -90 is treated like 270 here.
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    {
                        double tmp = width;
                        width = height;
                        height = tmp;
                        break;
                    }
            }
            double[] bbox = new double[] { 0, 0, width, height };
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            // The matrix is built from the already swapped BBox. For a rotation other than 0, 90,
            // 180 or 270 the helper returns null, and that null is stored as /Matrix.
            double[] matrix = pdfrender4net_symbol00(bbox, rotation);
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            pdfrender4net_symbol00(color);
            // The stroke width defaults to 1 and is replaced by /BS/W when a border style
            // dictionary exists. A /W of 0 suppresses the stroke below even when /C is set.
            double borderWidth = 1;
            PdfDictionary borderStyle = annotation.pdfrender4net_symbol01("/BS", (PdfDictionary)null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", 1d);
            }
            System.Text.StringBuilder content = new System.Text.StringBuilder();
            content.Append(stateCommand);
            double[] fillColor = null;
            // The fill colour comes from the /IC array, or from /PIC when /IC is absent. When
            // neither is present as an array, the shape gets no fill.
            if (null != annotation.pdfrender4net_symbol01("/IC") || null != annotation.pdfrender4net_symbol01("/PIC"))
            {
                PdfArray fillArray = annotation.pdfrender4net_symbol01("/IC", (PdfArray)null) ?? annotation.pdfrender4net_symbol01("/PIC", (PdfArray)null);
                if (fillArray != null)
                {
                    fillColor = fillArray.pdfrender4net_symbol06();
                }
            }
            // paintMode is a sum used as an index into paintOperators, with 1 for stroke and 2 for
            // fill. Stroke alone gives "S", fill alone gives "f", and both give 3, which selects
            // "B" (fill, then stroke). A value of 0 writes no path at all.
            string[] paintOperators = new string[] { "", "S", "f", "B" };
            int paintMode = 0;
            if (color != null && borderWidth > 0)
            {
                // Only the first three /C entries are written, as the RGB stroke colour. The
                // invariant culture and the "0.#####" format keep a dot as the decimal separator
                // and at most five decimals, so 0.333333 prints as 0.33333 and 1.0 prints as 1.
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", color[0], color[1], color[2]);
                paintMode++;
            }
            if (fillColor != null)
            {
                // The fill colour uses lowercase rg, the non-stroking counterpart of RG, so the
                // stroke and fill colours stay independent.
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", fillColor[0], fillColor[1], fillColor[2]);
                paintMode += 2;
            }
            if (paintMode != 0)
            {
                double[] rect = (annotation.pdfrender4net_symbol01("/Rect") as PdfArray).cae();
                // The line width is set before the path is built, so the closing S or B strokes at
                // that width.
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
                PdfArray verticesArray = annotation.pdfrender4net_symbol01("/Vertices") as PdfArray;
                // At least four numbers (two points) are needed. With fewer, no segments are
                // written and only the closing operators follow.
                if (verticesArray != null && verticesArray.pdfrender4net_symbol01() >= 4)
                {
                    double[] vertices = verticesArray.cae();
                    // Each case rewrites a page-space vertex into the unrotated form space that
                    // the BBox describes. At rotation 0 with /Rect [100 200 150 260], vertex (120,
                    // 230) becomes (20, 30). At 90 the same vertex becomes (230 − 200, 150 − 120)
                    // = (30, 30), inside the 60×50 BBox, and the matrix [0 1 −1 0 50 0] then sends
                    // it to (20, 30), the same offset as the unrotated case.
                    switch (rotation)
                    {
                        case 0:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[0] - rect[0], vertices[1] - rect[1]);
                                // The loop steps by two, reading x at i and y at i + 1, and issues
                                // one lineto for each vertex after the first moveto.
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i] - rect[0], vertices[i + 1] - rect[1]);
                                }
                                break;
                            }
                        case 90:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[1] - rect[1], rect[2] - vertices[0]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i + 1] - rect[1], rect[2] - vertices[i]);
                                }
                                break;
                            }
                        case 180:
                            {
                                // At 180 both axes are measured back from the rect's upper-right
                                // corner, so (120, 230) in [100 200 150 260] becomes (30, 30).
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - vertices[0], rect[3] - vertices[1]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - vertices[i], rect[3] - vertices[i + 1]);
                                }
                                break;
                            }
                        case 270:
                            {
                                // At 270, x runs down from the top edge and y runs right from the
                                // left edge. (120, 230) becomes (260 − 230, 120 − 100) = (30, 20),
                                // which the 270 matrix maps to (20, 30).
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - vertices[1], vertices[0] - rect[0]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - vertices[i + 1], vertices[i] - rect[0]);
                                }
                                break;
                            }
                    }
                }
                // "h" closes the subpath back to the first vertex so the polygon's last edge is
                // drawn, and the chosen paint operator follows. For example, stroke with fill
                // writes "h B".
                content.AppendFormat("h {0} \n", paintOperators[paintMode]);
            }
            // Every operator and number written above is ASCII, so the ASCII encoding carries the
            // content stream byte for byte.
            form.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(content.ToString()));
            return form;
        }
        /// <summary>
        /// Builds the appearance form for an open polyline from /Vertices. It uses the same header,
        /// opacity state, BBox swap, rotation matrix and vertex conversion as the polygon builder.
        /// It paints only a stroke from /C and /BS/W, does not read /IC, and leaves the path open.
        /// </summary>
        private static PdfStream pdfrender4net_symbol04(
            PdfDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
        {
            PdfStream form = new PdfStream();
            form.pdfrender4net_symbol06().cav("/Type", "/XObject");
            form.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            form.pdfrender4net_symbol06().cat("/FormType", 1);
            PdfArray procSet = new PdfArray();
            procSet.pdfrender4net_symbol01(new PdfName("/PDF"));
            PdfDictionary resources = new PdfDictionary();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            double opacity = annotation.pdfrender4net_symbol06("/CA", 1d);
            string stateCommand = "";
            if (opacity < 1 && opacity >= 0)
            {
                PdfStream graphicsState = new PdfStream();
                graphicsState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                graphicsState.pdfrender4net_symbol06().cas("/CA", opacity);
                graphicsState.pdfrender4net_symbol06().cas("/ca", opacity);
                PdfDictionary graphicsStates = new PdfDictionary();
                graphicsStates.pdfrender4net_symbol01("/Opacity", graphicsState);
                resources.pdfrender4net_symbol01("/ExtGState", graphicsStates);
                stateCommand = "/Opacity gs\r\n";
            }
            form.pdfrender4net_symbol06().cay("/Resources", resources);
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    {
                        double tmp = width;
                        width = height;
                        height = tmp;
                        break;
                    }
            }
            double[] bbox = new double[] { 0, 0, width, height };
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            double[] matrix = pdfrender4net_symbol00(bbox, rotation);
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            pdfrender4net_symbol00(color);
            double borderWidth = 1;
            PdfDictionary borderStyle = annotation.pdfrender4net_symbol01("/BS", (PdfDictionary)null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", 1d);
            }
            System.Text.StringBuilder content = new System.Text.StringBuilder();
            content.Append(stateCommand);
            // An open line is only stroked, so the table has two entries: paintMode 0 writes
            // nothing and 1 writes "S".
            string[] paintOperators = new string[] { "", "S" };
            int paintMode = 0;
            if (color != null && borderWidth > 0)
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", color[0], color[1], color[2]);
                paintMode++;
            }
            if (paintMode != 0)
            {
                double[] rect = (annotation.pdfrender4net_symbol01("/Rect") as PdfArray).cae();
                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
                PdfArray verticesArray = annotation.pdfrender4net_symbol01("/Vertices") as PdfArray;
                if (verticesArray != null && verticesArray.pdfrender4net_symbol01() >= 4)
                {
                    double[] vertices = verticesArray.cae();
                    // The conversion matches the polygon builder case for case. For example, (120,
                    // 230) in /Rect [100 200 150 260] gives (20, 30) at 0 and (30, 30) at 90.
                    switch (rotation)
                    {
                        case 0:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[0] - rect[0], vertices[1] - rect[1]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i] - rect[0], vertices[i + 1] - rect[1]);
                                }
                                break;
                            }
                        case 90:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[1] - rect[1], rect[2] - vertices[0]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i + 1] - rect[1], rect[2] - vertices[i]);
                                }
                                break;
                            }
                        case 180:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - vertices[0], rect[3] - vertices[1]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - vertices[i], rect[3] - vertices[i + 1]);
                                }
                                break;
                            }
                        case 270:
                            {
                                content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - vertices[1], vertices[0] - rect[0]);
                                for (int i = 2; i < vertices.Length; i += 2)
                                {
                                    content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - vertices[i + 1], vertices[i] - rect[0]);
                                }
                                break;
                            }
                    }
                }
                // No "h" comes before the operator, so the last vertex is not joined back to the
                // first.
                content.AppendFormat(" {0} \n", paintOperators[paintMode]);
            }
            form.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(content.ToString()));
            return form;
        }
        /// <summary>
        /// Wraps a bitmap in a form XObject for an image stamp. The BBox is the bitmap's pixel
        /// size, and the /Matrix turns the form for 0, 90, 180 or 270 degrees; any other value
        /// leaves it null. The content scales the image XObject registered as /ImageStamp to that
        /// size and draws it. Unlike the shape builders, this one does not swap width and height
        /// before building the matrix.
        /// </summary>
        internal static PdfStream pdfrender4net_symbol00(
            System.Drawing.Bitmap image, int rotation)
        {
            PdfStream form = new PdfStream();
            form.pdfrender4net_symbol06().cav("/Type", "/XObject");
            form.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            form.pdfrender4net_symbol06().cat("/FormType", 1);
            double[] bbox = new double[] { 0, 0, image.Width, image.Height };
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
            double[] matrix = null;
            switch (rotation)
            {
                case 0:
                    matrix = new double[] { 1, 0, 0, 1, -bbox[0], -bbox[1] };
                    break;
                case 90:
                    matrix = new double[] { 0, 1, -1, 0, bbox[3], -bbox[0] };
                    break;
                case 180:
                    matrix = new double[] { -1, 0, 0, -1, bbox[2], bbox[3] };
                    break;
                case 270:
                    matrix = new double[] { 0, -1, 1, 0, -bbox[1], bbox[2] };
                    break;
            }
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
            // The ProcSet lists text, greyscale and colour image procedures alongside /PDF.
            PdfArray procSet = new PdfArray();
            procSet.pdfrender4net_symbol01(new PdfName("/PDF"));
            procSet.pdfrender4net_symbol01(new PdfName("/Text"));
            procSet.pdfrender4net_symbol01(new PdfName("/ImageB"));
            procSet.pdfrender4net_symbol01(new PdfName("/ImageC"));
            // The bitmap becomes its own image stream, stored under the name /ImageStamp that the
            // content's Do operator refers to.
            PdfStream imageStream = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol062.pdfrender4net_symbol00(image);
            PdfDictionary xObjects = new PdfDictionary();
            xObjects.pdfrender4net_symbol01("/ImageStamp", imageStream);
            PdfDictionary resources = new PdfDictionary();
            resources.pdfrender4net_symbol01("/ProcSet", procSet);
            resources.pdfrender4net_symbol01("/XObject", xObjects);
            form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", resources);
            // An image XObject paints into a 1×1 unit square, so cm scales that square up to the
            // BBox. A 200×100 bitmap yields "200 0 0 100 0 0 cm" followed by "/ImageStamp Do".
            string content = string.Format("{0:0.####} 0 0 {1:0.####} 0 0 cm\n/ImageStamp Do", image.Width, image.Height);
            form.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(content));
            form.pdfrender4net_symbol06().cat("/Length", form.pdfrender4net_symbol06().Length);
            return form;
        }
        /// <summary>
        /// Reads the shared inputs and calls the builder for the /Subtype. Text, Stamp and
        /// FileAttachment pass their /Name, which defaults to /Note, /Draft and /PushPin. Widget
        /// and FreeText receive the cache, and Widget also receives the parent dictionary. Any
        /// other subtype returns null.
        /// </summary>
        internal static PdfStream pdfrender4net_symbol00(
            PdfDictionary annotation, PdfDictionary parentDictionary, Hashtable cache)
        {
            PdfStream appearance = null;
            double[] rect = (annotation.pdfrender4net_symbol01("/Rect") as PdfArray).cae();
            // Width and height are taken from /Rect as stored: [100 200 150 260] yields 50 × 60.
            double width = rect[2] - rect[0];
            double height = rect[3] - rect[1];
            double[] color = null;
            PdfArray colorArray = annotation.pdfrender4net_symbol01("/C") as PdfArray;
            int rotation = annotation.pdfrender4net_symbol01("/Rotate", 0);
            // A negative rotation gets one 360 added, so −90 becomes 270, which the builders'
            // switches recognize.
            if (rotation < 0)
            {
                rotation = 360 + rotation;
            }
            if (colorArray != null)
            {
                color = colorArray.cae();
            }
            // Opacity is passed only to the icon and stamp builders. The shape builders read /CA
            // again themselves.
            double opacity = annotation.pdfrender4net_symbol06("/CA", 1d);
            string subtype = annotation.pdfrender4net_symbol01("/Subtype", "");
            // The checks are separate ifs, but a single subtype string can match at most one of
            // them.
            if (subtype == "/Text")
            {
                string iconName = annotation.pdfrender4net_symbol01("/Name", "/Note");
                appearance = pdfrender4net_symbol02(iconName, color, opacity, width, height, rotation);
            }
            if (subtype == "/Stamp")
            {
                string stampName = annotation.pdfrender4net_symbol01("/Name", "/Draft");
                appearance = pdfrender4net_symbol00(stampName, color, opacity, width, height, rotation);
            }
            if (subtype == "/FileAttachment")
            {
                string iconName = annotation.pdfrender4net_symbol01("/Name", "/PushPin");
                appearance = pdfrender4net_symbol01(iconName, color, opacity, width, height, rotation);
            }
            if (subtype == "/Square" || subtype == "/Circle")
            {
                appearance = pdfrender4net_symbol00(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Line")
            {
                appearance = pdfrender4net_symbol05(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Link")
            {
                appearance = pdfrender4net_symbol01(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Ink")
            {
                appearance = pdfrender4net_symbol02(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Polygon")
            {
                appearance = pdfrender4net_symbol03(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/PolyLine")
            {
                appearance = pdfrender4net_symbol04(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Highlight")
            {
                appearance = pdfrender4net_symbol06(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Underline")
            {
                appearance = pdfrender4net_symbol07(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/StrikeOut")
            {
                appearance = pdfrender4net_symbol08(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Squiggly")
            {
                appearance = pdfrender4net_symbol09(annotation, subtype, color, width, height, rotation);
            }
            if (subtype == "/Widget")
            {
                appearance = pdfrender4net_symbol01(annotation, parentDictionary, cache);
            }
            if (subtype == "/FreeText")
            {
                appearance = pdfrender4net_symbol00(annotation, cache, rotation);
            }
            return appearance;
        }
        /// <summary>
        /// Returns the point at which the annotation's appearance is placed, starting from the
        /// lower-left corner of /Rect after its corners are put in order. For Text and
        /// FileAttachment icons, it adds the rect height minus that icon's constant to the
        /// coordinate accessed through bqg.
        /// </summary>
        internal static PdfPoint pdfrender4net_symbol00(PdfDictionary annotation)
        {
            double[] rect = (annotation.pdfrender4net_symbol01("/Rect") as PdfArray).cae();
            // Corners may be stored in either order, and the swaps ensure rect[0] ≤ rect[2] and
            // rect[1] ≤ rect[3]. [40 50 10 20] becomes [10 20 40 50], with height 30.
            if (rect[0] > rect[2])
            {
                double tmp = rect[0];
                rect[0] = rect[2];
                rect[2] = tmp;
            }
            if (rect[3] < rect[1])
            {
                double tmp = rect[1];
                rect[1] = rect[3];
                rect[3] = tmp;
            }
            double height = rect[3] - rect[1];
            PdfPoint location = new PdfPoint(rect[0], rect[1]);
            string subtype = annotation.pdfrender4net_symbol01("/Subtype", "");
            // /Name defaults to /Note, so a Text annotation without /Name gets the /Note
            // adjustment. An unrecognized name matches no branch and keeps the unshifted corner.
            if (subtype == "/Text")
            {
                string iconName = annotation.pdfrender4net_symbol01("/Name", "/Note");
                if (iconName == "/Comment")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol001);
                }
                if (iconName == "/Check")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol021);
                }
                if (iconName == "/Circle")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol041);
                }
                if (iconName == "/Cross")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol061);
                }
                if (iconName == "/Help")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol081);
                }
                if (iconName == "/Insert")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol002);
                }
                if (iconName == "/Key")
                {
                    location.bqg(location.bqg() + height - bhv);
                }
                if (iconName == "/NewParagraph")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol042);
                }
                if (iconName == "/Note")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol062);
                }
                if (iconName == "/Paragraph")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol082);
                }
                if (iconName == "/RightArrow")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol003);
                }
                if (iconName == "/RightPointer")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol023);
                }
                if (iconName == "/Star")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol043);
                }
                if (iconName == "/UpArrow")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol063);
                }
                if (iconName == "/UpLeftArrow")
                {
                    location.bqg(location.bqg() + height - pdfrender4net_symbol083);
                }
            }
            if (subtype == "/FileAttachment")
            {
                // FileAttachment defaults to /PushPin, and each of its four icon names has its own
                // constant.
                string iconName = annotation.pdfrender4net_symbol01("/Name", "/PushPin");
                if (iconName == "/Graph")
                {
                    location.bqg(location.bqg() + height - bhc);
                }
                if (iconName == "/Paperclip")
                {
                    location.bqg(location.bqg() + height - bhf);
                }
                if (iconName == "/PushPin")
                {
                    location.bqg(location.bqg() + height - bhi);
                }
                if (iconName == "/Tag")
                {
                    location.bqg(location.bqg() + height - bhl);
                }
            }
            return location;
        }
        /// <summary>
        /// Returns the form /Matrix for a rotation, given the BBox. It is the same table the image
        /// stamp builds inline, and any rotation other than 0, 90, 180 or 270 returns null. With
        /// BBox [0 0 60 50] at 90, the matrix [0 1 −1 0 50 0] maps (x, y) to (50 − y, x). The
        /// corner (60, 50) lands at (0, 60), so the form covers a 50 wide by 60 tall page area.
        /// </summary>
        private static double[] pdfrender4net_symbol00(double[] bbox, int rotation)
        {
            double[] matrix = null;
            switch (rotation)
            {
                case 0:
                    // At 0 the matrix only translates, moving the BBox's lower-left corner to the
                    // origin.
                    matrix = new double[] { 1, 0, 0, 1, -bbox[0], -bbox[1] };
                    break;
                case 90:
                    matrix = new double[] { 0, 1, -1, 0, bbox[3], -bbox[0] };
                    break;
                case 180:
                    // 180 flips both axes and shifts by the far corner. With BBox [0 0 50 60], (x,
                    // y) goes to (50 − x, 60 − y).
                    matrix = new double[] { -1, 0, 0, -1, bbox[2], bbox[3] };
                    break;
                case 270:
                    // 270 maps (x, y) to (y − bbox[1], bbox[2] − x). With BBox [0 0 60 50], the
                    // polygon example's (30, 20) goes to (20, 30).
                    matrix = new double[] { 0, -1, 1, 0, -bbox[1], bbox[2] };
                    break;
            }
            return matrix;
        }
    }
}
