/*
 * Builds PDF annotation appearances as form XObjects: file-attachment icons, text boxes, and lines
 * with endings. Each builder fills a form dictionary with Type, Subtype /Form, FormType 1 and
 * Resources. The Resources hold a ProcSet and, when opacity is below 1, an /Opacity ExtGState.
 * Each builder then sets a BBox at the origin and a Matrix built from that BBox and the rotation.
 * It stores ASCII content bytes that begin with the matching gs operator when opacity applies. The
 * text and line builders swap width and height for rotations of 90, 270 or -90, and the line
 * builder maps /L into form space and uses cih to get a corner code for each line ending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;


namespace GARSALIX.Components.PDFRender4NET
{
    internal partial class pdfrender4net_symbol022
    {
        /// <summary>
        /// Builds the form for a file-attachment icon. The box size comes from the icon name, and
        /// the content is one of four drawing templates filled in with the stroke colour. An
        /// opacity from 0 up to but not including 1 puts a /Opacity graphics state in front of the
        /// drawing.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol01(String iconName, double[] color, double opacity, double width, double height, int rotation)
        {
            // The size returned here, rather than width and height themselves, becomes the BBox
            // further down.
            PDFSize size = pdfrender4net_symbol00("/FileAttachment", iconName, width, height);
            pdfrender4net_symbol02.pdfrender4net_symbol021 emb = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            emb.pdfrender4net_symbol06().cav("/Type", "/XObject");
            emb.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            emb.pdfrender4net_symbol06().cat("/FormType", 1);

            PdfArray procSet = new PdfArray();
            // Only /PDF is listed, because the icon templates draw paths and no text.
            procSet.pdfrender4net_symbol01((PdfObject) new PdfString("/PDF"));

            PdfDictionary res = new PdfDictionary();
            res.pdfrender4net_symbol01("/ProcSet", (PdfObject) procSet);

            //We would add maximum of 1 ExtGState, only opacity.
            string addExtGStateString = "";
            // Values of 1 or more, and negative values, leave the resources without /ExtGState and
            // the content without a gs prefix. For opacity 0.5 the state gets /CA 0.5 and /ca 0.5,
            // the stroking and non-stroking alpha, so both lines and fills fade.
            if (opacity < 1 && opacity >= 0)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                ExtGState.pdfrender4net_symbol06().cas("/CA", opacity);
                ExtGState.pdfrender4net_symbol06().cas("/ca", opacity);
                PdfDictionary gStates = new PdfDictionary();
                gStates.pdfrender4net_symbol01("/Opacity", (PdfObject) ExtGState);
                res.pdfrender4net_symbol01("/ExtGState", (PdfObject) gStates);
                // The name given to gs must match the key used in gStates above, or the state
                // cannot be resolved from the resources.
                addExtGStateString = "/Opacity gs\r\n";
            }

            emb.pdfrender4net_symbol06().cay("/Resources", res);

            double[] BBox = new double[] {0, 0, size.Width, size.Height};
            emb.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", BBox);

            // Rotation is carried only by /Matrix here; the BBox and the drawing template stay the
            // same for every angle.
            double[] matrix = pdfrender4net_symbol00(BBox, rotation);
            emb.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);

            // This colour string is inserted as the {0} argument of whichever template is chosen.
            string strokeColor = pdfrender4net_symbol00(color);

            // The names are distinct, so at most one template sets the stream content.
            if (iconName == "/Graph")
                emb.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(addExtGStateString + String.Format(bha, strokeColor)));
            if (iconName == "/Paperclip")
                emb.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(addExtGStateString + String.Format(bhd, strokeColor)));
            if (iconName == "/PushPin")
                emb.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(addExtGStateString + String.Format(bhg, strokeColor)));
            if (iconName == "/Tag")
                emb.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(addExtGStateString + String.Format(bhj, strokeColor)));

            return emb;
        }
        /// <summary>
        /// Builds the appearance form for a text-box annotation. It reuses the first font of an
        /// existing normal appearance, or falls back to Type1 Courier, and adds an opacity state
        /// from /CA. It sizes the BBox from /Rect and fills the stream with the content builder
        /// below.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol00(PdfDictionary annot, Hashtable options, int rotation)
        {
            // dr is the resource name the font is registered under and later given to Tf; it stays
            // /Courier unless an existing font key replaces it.
            String dr = "/Courier";
            pdfrender4net_symbol02.pdfrender4net_symbol021 font = null;
            pdfrender4net_symbol02.pdfrender4net_symbol021 obj = null;

            // Each lookup along /AP, /N, /Resources and /Font can give null; any missing step
            // drops through to the Courier fallback.
            PdfDictionary dict = annot.pdfrender4net_symbol01("/AP", (PdfDictionary) null);
            if (dict != null)
            {
                obj = dict.pdfrender4net_symbol01("/N") as pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (obj != null)
                {
                    dict = obj.pdfrender4net_symbol06();
                    PdfDictionary resources = dict.pdfrender4net_symbol01("/Resources", (PdfDictionary) null);
                    if (resources != null)
                    {
                        PdfDictionary fonts = resources.pdfrender4net_symbol01("/Font", (PdfDictionary) null);
                        if (fonts != null)
                        {
                            // An existing font dictionary that yields zero here gets a fresh
                            // Courier font, and dr stays /Courier.
                            if (fonts.pdfrender4net_symbol01() == 0)
                            {
                                font = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                                font.pdfrender4net_symbol06().cav("/Type", "/Font");
                                font.pdfrender4net_symbol06().cav("/Subtype", "/Type1");
                                font.pdfrender4net_symbol06().cav("/Encoding", "/WinAnsiEncoding");
                                font.pdfrender4net_symbol06().cav("/BaseFont", "/Courier");
                            }
                            else
                            {
                                String[] keys = fonts.pdfrender4net_symbol01();
                                // The loop runs at most once, taking the first key as the font
                                // name. If that entry is not a stream object the cast gives null,
                                // and the fallback below supplies Courier under that key's name.
                                for (int i = 0; i < keys.Length; i++)
                                {
                                    String key = keys[i];
                                    dr = key;
                                    font = fonts.pdfrender4net_symbol01(key) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (font == null)
            {
                font = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                font.pdfrender4net_symbol06().cav("/Type", "/Font");
                font.pdfrender4net_symbol06().cav("/Subtype", "/Type1");
                font.pdfrender4net_symbol06().cav("/Encoding", "/WinAnsiEncoding");
                font.pdfrender4net_symbol06().cav("/BaseFont", "/Courier");
            }

            PdfDictionary fontd = new PdfDictionary();
            // Registering the font under dr is what lets the Tf written by the content builder
            // find it.
            fontd.caz(dr, font);

            PdfArray procSet = new PdfArray();
            procSet.pdfrender4net_symbol01((PdfObject) new PdfString("/PDF"));
            // /Text is listed here because this form draws text; the icon and line forms list only
            // /PDF.
            procSet.pdfrender4net_symbol01((PdfObject) new PdfString("/Text"));

            PdfDictionary res = new PdfDictionary();
            res.pdfrender4net_symbol01("/ProcSet", (PdfObject) procSet);
            res.cay("/Font", fontd);

            //We would add maximum of 1 ExtGState, only opacity.
            string addExtGStateString = "";
            // /CA defaults to 1, so an annotation without it stays opaque and gets no graphics
            // state.
            double opacity = annot.pdfrender4net_symbol06("/CA", 1);
            if (opacity < 1 && opacity >= 0)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                ExtGState.pdfrender4net_symbol06().car("/CA", opacity);
                ExtGState.pdfrender4net_symbol06().car("/ca", opacity);
                PdfDictionary gStates = new PdfDictionary();
                gStates.pdfrender4net_symbol01("/Opacity", (PdfObject) ExtGState);
                res.pdfrender4net_symbol01("/ExtGState", (PdfObject) gStates);
                addExtGStateString = "/Opacity gs\r\n";
            }


            // create a non-interactive form for this annotation
            obj = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            dict = obj.pdfrender4net_symbol06();
            dict.cav("/Type", "/XObject");
            dict.cav("/Subtype", "/Form");
            dict.cat("/FormType", 1);
            dict.cay("/Resources", res);
            // Rect corners may come in either order; Math.Abs keeps both sides positive, so [300
            // 250 100 200] gives 200 by 50.
            double[] Rect = (annot.pdfrender4net_symbol01("/Rect") as PdfArray).pdfrender4net_symbol06();
            double width = Math.Abs(Rect[2] - Rect[0]);
            double height = Math.Abs(Rect[3] - Rect[1]);
            // A quarter turn swaps the sides: Rect 200 by 50 at rotation 90 gives BBox [0 0 50
            // 200]. Rotation 180 and any unlisted value keep the original sides.
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    double temp = width;
                    width = height;
                    height = temp;
                    break;
            }
            double[] BBox = new double[] { 0, 0, width, height };
            dict.pdfrender4net_symbol01("/BBox", BBox);

            double[] matrix = pdfrender4net_symbol00(BBox, rotation);
            dict.pdfrender4net_symbol01("/Matrix", matrix);
            // The content builder gets the font's dictionary, the same name dr and the gs prefix,
            // so the Tf and gs it writes resolve against the resources set above.
            obj.pdfrender4net_symbol06(pdfrender4net_symbol00(annot, font.pdfrender4net_symbol06(), dr, addExtGStateString, rotation));
            return obj;
        }
        /// <summary>
        /// Writes the text-box content stream in order: the optional gs prefix, a border rectangle,
        /// then the wrapped /Contents lines inside /Tx BMC ... EMC. The border is stroked in the
        /// /DA colour and filled with /C. ASCII encoding of the result turns any non-ASCII
        /// character into '?'.
        /// </summary>
        private static byte[] pdfrender4net_symbol00(PdfDictionary annot, PdfDictionary fontDict, String fontName, string extGState, int rotation)
        {
            XfaUtils.pdfrender4net_symbol051 acrodr = XfaUtils.pdfrender4net_symbol051.pdfrender4net_symbol01(fontDict);
            StringBuilder buf = new StringBuilder();

            buf.Append(extGState);

            // These are the values kept when /DA, /C or /BS say nothing: 12 pt text, a 1 pt border
            // and no fill. stroke is never set false in this method.
            double fontSise = 12;
            double lineWidth = 1;
            bool fw = false;
            bool stroke = true;

            var rect = (annot.pdfrender4net_symbol01("/Rect") as PdfArray).caf();

            double width = rect.pdfrender4net_symbol04();
            double height = rect.pdfrender4net_symbol05();
            // Width and height are swapped for quarter turns here too, so the text wraps against
            // the same width as the BBox.
            switch (rotation)
            {
                case 90:
                case (270):
                case (-90):
                    width = rect.pdfrender4net_symbol05();
                    height = rect.pdfrender4net_symbol04();
                    break;
            }

            //basic setting
            String DA = annot.pdfrender4net_symbol01("/DA", "") + "\n";
            // The appended newline lets /DA be emitted verbatim inside BT. An empty /DA leaves
            // only that newline (length 1) and is replaced by a black fill colour.
            if (DA.Length == 1) DA = "0 0 0 rg\n";
            String preDA = "";
            String[] ch = DA.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Tokens are scanned from the end, so the last colour operator in /DA wins. Its
            // operands are the tokens before it, back to the first token starting with a letter.
            // The operator is upper-cased into its stroking form, so "0 0 1 rg" becomes "0 0 1 RG"
            // for the border.
            for (int i = ch.Length - 1; i >= 0; i--)
            {
                if (ch[i] == "rg" || ch[i] == "k" || ch[i] == "g" || ch[i] == "sc")
                {
                    int j;
                    for (j = i - 1; j >= 0 && !char.IsLetter(ch[j][0]); j--)
                    {
                        preDA = ch[j] + " " + preDA;
                    }

                    if (ch[i] != "sc")
                    {
                        preDA = preDA + ch[i].ToUpper() + "\n";
                        break;
                    }
                    //small fix for /sc, convert it to /RG, /K or /G
                    int index = i - j;
                    // index is the distance from the operator back to where the operand scan
                    // stopped. A value not listed in the switch leaves preDA without an operator.
                    switch (index)
                    {
                        case 3:
                            preDA += "RG\n";
                            break;
                        case 4:
                            preDA += "K\n";
                            break;
                        case 1:
                            preDA += "G\n";
                            break;
                    }
                    break;
                }
                // Tf is only reached when it comes after the colour operator in /DA, because the
                // scan breaks at the colour. For "0 g /Helv 10 Tf" the size becomes 10. A token
                // that fails to parse makes TryParse set 0, which then falls back to 12.
                if (ch[i] == "Tf" && i > 0)
                {
                    Double.TryParse(ch[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSise);
                    if (fontSise == 0) fontSise = 12;
                }
            }

            //prepare color
            PdfArray C = annot.pdfrender4net_symbol01("/C") as PdfArray;
            // /C is the fill colour, and its length picks the non-stroking operator: 1 gives g, 3
            // gives rg, 4 gives k. Any other length writes nothing but still sets fw. Values print
            // with up to five decimals, so 0.5 prints as 0.5 and 1 as 1.
            if (C != null)
            {
                double[] color = C.cae();
                fw = true;

                if (color.Length == 1)
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", color[0]);
                if (color.Length == 3)
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", color[0], color[1], color[2]);
                if (color.Length == 4)
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", color[0], color[1], color[2], color[3]);
            }

            //border width
            PdfDictionary bs = annot.pdfrender4net_symbol01("/BS", (PdfDictionary) null);
            // /BS /W overrides the 1 pt default; a missing /W keeps the current value.
            if (bs != null)
            {
                lineWidth = bs.pdfrender4net_symbol06("/W", lineWidth);
            }

            //draw the box
            if ((lineWidth > 0 && stroke) || fw == true)
            {
                // preDA carries the /DA colour as a stroking colour for the border. Without it,
                // the current stroke colour of the graphics state applies.
                if (preDA.Length > 0) buf.Append(preDA);

                // Painting operator: B fills and strokes, f only fills when the width is 0, and s
                // closes and strokes when there is no /C fill.
                String s = "B";
                if (lineWidth == 0)
                    s = "f";
                else if (stroke == true)
                {
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
                    if (fw == false) s = "s";
                }

                // The rectangle starts half a line width in, so the stroke stays inside the BBox.
                // re takes a width and a height, so right and top are sizes. Width 200, height 50
                // and line width 2 give "1 1 198 48 re", covering 1 to 199 by 1 to 49.
                double left = lineWidth / 2;
                double bottom = lineWidth / 2;
                double right = width - lineWidth;
                double top = height - lineWidth;

                buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", left, bottom, right, top, s);
            }



            // The 1.2f float literal widens to about 1.2000000477 as a double. The five-decimal
            // format hides this, so 12 pt text gives a line step of 14.4.
            const double defaultFontMul = 1.2f;

            //draw the text 
            double textHeight = fontSise;

            String txt = annot.pdfrender4net_symbol01("/Contents", "");
            // Text wraps to the inner width, leaving 1 pt of padding plus a line width at each
            // side; a width of 200 with a 1 pt border wraps at 196.
            List<String> list = acrodr.pdfrender4net_symbol01(txt, width - 2 - 2 * lineWidth, textHeight);

            buf.Append("/Tx BMC\nBT\n");
            buf.Append(DA);
            // This Tf comes after the raw /DA, so it overrides any font set there with the
            // registered name and the parsed size.
            buf.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} Tf\n", fontName, textHeight);
            // The first baseline sits one line step plus 2 pt below the top. Height 50, line width
            // 1 and 12 pt text give "2 33.6 Td".
            buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", (lineWidth + 1), (height - 2 - textHeight * defaultFontMul));

            for (int i = 0; i < list.Count; i++)
            {
                // Empty lines write no Tj but still move down, so blank lines keep their spacing.
                if (list[i].Length > 0)
                {
                    // Each line is encoded as Windows-1252 bytes and then turned by the helper
                    // into the string operand for Tj.
                    String highed = global::pdfrender4net_symbol041.pdfrender4net_symbol001.pdfrender4net_symbol01(Encoding.GetEncoding("windows-1252").GetBytes(list[i]));
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", highed);
                }
                // Td is relative, so each step moves one line step down from the previous line; no
                // step follows the last line.
                if (list.Count - i > 1)
                    buf.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", -textHeight * defaultFontMul);
            }

            buf.Append("ET\nEMC\n");
            return System.Text.Encoding.ASCII.GetBytes(buf.ToString());
        }
        /// <summary>
        /// Builds the appearance form for a line annotation. The /BS width, the given stroke colour
        /// and the /IC fill together choose the painting operator. /L is mapped into form space
        /// according to rotation, and /LE names the endings drawn at each end of the line.
        /// </summary>
        private static pdfrender4net_symbol02.pdfrender4net_symbol021 pdfrender4net_symbol05(PdfDictionary annot, String subtype, double[] color, double width, double height, int rotation)
        {
            pdfrender4net_symbol02.pdfrender4net_symbol021 emb = new pdfrender4net_symbol02.pdfrender4net_symbol021();
            emb.pdfrender4net_symbol06().cav("/Type", "/XObject");
            emb.pdfrender4net_symbol06().cav("/Subtype", "/Form");
            emb.pdfrender4net_symbol06().cat("/FormType", 1);

            PdfArray procSet = new PdfArray();
            procSet.pdfrender4net_symbol01((PdfObject) new PdfString("/PDF"));

            PdfDictionary res = new PdfDictionary();
            res.pdfrender4net_symbol01("/ProcSet", (PdfObject) procSet);

            //We would add only one ExtGState, which is opacity.
            double opacity = annot.pdfrender4net_symbol06("/CA", 1);
            string addExtGStateString = "";
            if (opacity < 1 && opacity >= 0)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 ExtGState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
                ExtGState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
                ExtGState.pdfrender4net_symbol06().cas("/CA", opacity);
                ExtGState.pdfrender4net_symbol06().cas("/ca", opacity);
                PdfDictionary gStates = new PdfDictionary();
                gStates.pdfrender4net_symbol01("/Opacity", (PdfObject) ExtGState);
                res.pdfrender4net_symbol01("/ExtGState", (PdfObject) gStates);
                addExtGStateString = "/Opacity gs\r\n";
            }

            emb.pdfrender4net_symbol06().cay("/Resources", res);
            // Quarter turns swap width and height so the BBox matches the turned form, as in the
            // text-box builder.
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    {
                        double temp;
                        temp = width;
                        width = height;
                        height = temp;
                    }
                    break;
            }

            double[] BBox = new double[] {0, 0, width, height};
            emb.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", BBox);

            double[] matrix = pdfrender4net_symbol00(BBox, rotation);
            emb.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);

            String strokeColor = pdfrender4net_symbol00(color);

            // The border width defaults to 1 when /BS or its /W entry is missing.
            double lineWidth = 1;
            PdfDictionary bs = annot.pdfrender4net_symbol01("/BS", (PdfDictionary) null);
            if (bs != null)
            {
                lineWidth = bs.pdfrender4net_symbol06("/W", 1);
            }

            string p = "";
            StringBuilder buf = new StringBuilder();
            buf.Append(addExtGStateString);
            // The colour operator comes from its length (1 gray, 3 RGB, 4 CMYK). With no usable
            // colour or a zero width, nothing is stroked.
            if (color != null && strokeColor.Length > 0 && lineWidth > 0)
            {
                // The colour text is upper-cased here before it is used for stroking, while the
                // fill colour below is written as returned.
                buf.Append(strokeColor.ToUpperInvariant() + "\n");
                p = "S";
            }
            double[] interiorcolor = null;
            PdfArray interior = annot.pdfrender4net_symbol01("/IC") as PdfArray;
            if (interior != null)
            {
                interiorcolor = interior.cae();
            }

            String fillColor = interiorcolor != null ? pdfrender4net_symbol00(interiorcolor) : "";
            // Painting choice: stroke only gives S, stroke plus fill gives B, and fill only gives
            // f. With neither, p stays empty and only a newline ends the stream.
            if (fillColor.Length > 0)
            {
                buf.Append(fillColor + "\n");
                if (p == "S")
                    p = "B";
                else
                    p = "f";
            }
            // With no positive width, no width operator, line or endings are written.
            if (lineWidth > 0)
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);

                //handling endpoint
                double[] L = null;
                // /L holds the endpoints in page space; each case below moves them into form space
                // relative to Rect.
                PdfArray L1 = annot.pdfrender4net_symbol01("/L") as PdfArray;
                if (L1 != null)
                {
                    PdfArray Rect = annot.pdfrender4net_symbol01("/Rect") as PdfArray;
                    double[] rect = Rect.cae();
                    L = L1.cae();
                    double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                    switch (rotation)
                    {
                        // Rect [100 200 300 250] with /L [110 210 290 240] gives [10 10 190 40] at
                        // 0. At 90, x = L[1] - 200 and y = 300 - L[0], giving [10 190 40 10].
                        case 0:
                            x1 = L[0] - rect[0];
                            y1 = L[1] - rect[1];
                            x2 = L[2] - rect[0];
                            y2 = L[3] - rect[1];
                            break;
                        case 90:
                            x1 = L[1] - rect[1];
                            y1 = rect[2] - L[0];
                            x2 = L[3] - rect[1];
                            y2 = rect[2] - L[2];
                            break;
                        case 180:
                            x1 = rect[2] - L[0];
                            y1 = rect[3] - L[1];
                            x2 = rect[2] - L[2];
                            y2 = rect[3] - L[3];
                            break;
                        case 270:
                        case -90:
                            x1 = rect[3] - L[1];
                            y1 = L[0] - rect[0];
                            x2 = rect[3] - L[3];
                            y2 = L[2] - rect[0];
                            break;
                    }
                    // A rotation other than 0, 90, 180, 270 or -90 matches no case and leaves all
                    // four values at zero.
                    L[0] = x1;
                    L[1] = y1;
                    L[2] = x2;
                    L[3] = y2;
                }
                else
                {
                    // Without /L, the line runs across the BBox from its bottom-left corner to its
                    // top-right corner.
                    L = new double[] {0, 0, width, height};
                }

                // dot/line orientation
                string orientation = cih(L, 0);

                // if there are no line endings than these are empty strings.
                string endCapStart = "";
                string endCapEnd = "";
                PdfArray LE = annot.pdfrender4net_symbol01("/LE") as PdfArray;
                // Endings are read only when /LE has at least two entries. Their names are matched
                // as text below, and an unknown name draws nothing.
                if (LE != null && LE.pdfrender4net_symbol01() >= 2)
                {
                    endCapStart = LE.pdfrender4net_symbol01(0).ToString();
                    endCapEnd = LE.pdfrender4net_symbol01(1).ToString();
                }

                // cih was given rotation 0 because L is already in form space. The start ending
                // uses the first two letters of the code (its corner, such as BL); the end ending
                // uses the last two.
                switch (endCapStart)
                {
                    case "/Square":
                        {
                            string endCap1 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(0, 2));
                            buf.Append(endCap1);
                            break;
                        }
                    case "/Diamond":
                        {
                            string endCap2 =
                                pdfrender4net_symbol01(width, height, lineWidth, orientation.Substring(0, 2));
                            buf.Append(endCap2);
                            break;
                        }
                    case "/Circle":
                        {
                            string endCap3 =
                                pdfrender4net_symbol02(width, height, lineWidth, orientation.Substring(0, 2));
                            buf.Append(endCap3);
                            break;
                        }
                    case "/OpenArrow":
                        {
                            string endCap9 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(0, 2), false);
                            buf.Append(endCap9);
                            break;
                        }
                    case "/ClosedArrow":
                        {
                            string endCap10 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(0, 2), true);
                            buf.Append(endCap10);
                            break;
                        }
                }
                // The line is written between the two endings and also receives both ending names.
                string line =
                    pdfrender4net_symbol00(orientation, L, lineWidth, endCapStart, endCapEnd);
                buf.Append(line);

                // The end ending takes the second letter pair, which names the corner of the
                // second endpoint.
                switch (endCapEnd)
                {
                    case "/Square":
                        {
                            string endCap1 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(2, 2));
                            buf.Append(endCap1);
                            break;
                        }
                    case "/Diamond":
                        {
                            string endCap2 =
                                pdfrender4net_symbol01(width, height, lineWidth, orientation.Substring(2, 2));
                            buf.Append(endCap2);
                            break;
                        }
                    case "/Circle":
                        {
                            string endCap3 =
                                pdfrender4net_symbol02(width, height, lineWidth, orientation.Substring(2, 2));
                            buf.Append(endCap3);
                            break;
                        }
                    case "/OpenArrow":
                        {
                            string endCap9 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(2, 2), false);
                            buf.Append(endCap9);
                            break;
                        }
                    case "/ClosedArrow":
                        {
                            string endCap10 =
                                pdfrender4net_symbol00(width, height, lineWidth, orientation.Substring(2, 2), true);
                            buf.Append(endCap10);
                            break;
                        }
                }
            }

            // p, chosen from the stroke and fill settings above, is appended after the line and
            // its endings.
            buf.Append(p + "\n");
            emb.pdfrender4net_symbol06(System.Text.Encoding.ASCII.GetBytes(buf.ToString()));
            return emb;
        }

        /// <summary>
        /// Returns a four-character corner code for a line [x1 y1 x2 y2] under the given rotation.
        /// The characters are the start's vertical letter, the start's horizontal letter, the end's
        /// vertical letter and the end's horizontal letter. At rotation 0, a line from (10, 40) to
        /// (190, 10) has x "LR" and y "TB", giving "TLBR": the start is top-left and the end is
        /// bottom-right.
        /// </summary>
        internal static string cih(double[] line, int rotation)
        {
            // These defaults stay for any rotation not listed, including -90, which gives "BLTR".
            string x = "LR";
            string y = "BT";
            string r;
            switch (rotation)
            {
                case 0:
                    {
                        if (line[2] > line[0])
                            x = "LR";
                        else if (line[2] < line[0])
                            x = "RL";
                        else
                            x = "  ";
                        if (line[3] > line[1])
                            y = "BT";
                        else if (line[3] < line[1])
                            y = "TB";
                        else
                            y = "  ";
                        break;
                    }
                // At 90 the axes swap: the y difference picks left or right, and the x difference
                // picks top or bottom.
                case 90:
                    {
                        if (line[3] > line[1])
                            x = "LR";
                        else if (line[3] < line[1])
                            x = "RL";
                        else
                            x = "  ";
                        if (line[2] > line[0])
                            y = "TB";
                        else if (line[2] < line[0])
                            y = "BT";
                        else
                        {
                            y = "  ";
                        }
                        break;
                    }
                // At 180 both senses are flipped compared with rotation 0.
                case 180:
                    {
                        if (line[2] > line[0])
                            x = "RL";
                        else if (line[2] < line[0])
                            x = "LR";
                        else
                            x = "  ";
                        if (line[3] > line[1])
                            y = "TB";
                        else if (line[3] < line[1])
                            y = "BT";
                        else
                            y = "  ";
                        break;
                    }
                // At 270 the axes swap as at 90, but left/right is reversed, and an increasing x
                // reads bottom to top.
                case 270:
                    {
                        if (line[3] > line[1])
                            x = "RL";
                        else if (line[3] < line[1])
                            x = "LR";
                        else
                            x = "  ";
                        if (line[2] > line[0])
                            y = "BT";
                        else if (line[2] < line[0])
                            y = "TB";
                        else
                            y = "  ";
                        break;
                    }
            }
            // The letters interleave, so characters 0 and 1 describe the start point and
            // characters 2 and 3 describe the end point.
            r = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", y[0], x[0], y[1], x[1]);
            return r;
        }
    }
}
