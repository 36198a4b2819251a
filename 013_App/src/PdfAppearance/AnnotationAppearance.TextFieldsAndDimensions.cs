/*
 * Builds form XObject appearance streams for two kinds of annotation: a text box that draws its
 * /Contents as wrapped lines, and a line dimension with leaders, arrowheads and a measured label.
 * CreateTextFieldAppearance picks a font and the resources, sizes /BBox from /Rect with width and
 * height swapped for quarter turns, then hands the font to BuildTextContent, which writes the
 * content stream. ParseDefaultAppearance is shared by both text steps to pull the font name, size
 * and a stroke colour out of the /DA string. CreateAnnotationAppearance routes line annotations by
 * /IT to the dimension builder, which writes its resources and content in one pass.
 */
using App.Fonts;
using App.Forms;
using App.Resources;
using Compression.Levels;
using Imaging.Tiff;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace PdfAppearance
{
    internal partial class AnnotationAppearance
    {
        /// <summary>
        /// Resolves the font in three stages: the first font of an existing normal appearance, else
        /// the /DA font looked up in /DR, else a built-in Courier. Whatever name fontName holds at
        /// the end becomes the key the font is stored under. That name is also what
        /// BuildTextContent writes in its Tf, so the content stream refers to a resource that is
        /// present in the new dictionary.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject CreateTextFieldAppearance(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, Hashtable fontTable, int rotation)
        {
            // Stays the resource key unless a later step finds a real font name; with no /AP font
            // and no /DA, Courier is stored under /Courier.
            string fontName = "/Courier";
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject font = null;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance = null;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary dictionary = annotation.GetDictionary("/AP", null);
            if (dictionary != null)
            {
                appearance = dictionary["/N"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                if (appearance != null)
                {
                    dictionary = appearance.Dictionary;
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary appearanceResources = dictionary.GetDictionary("/Resources", null);
                    if (appearanceResources != null)
                    {
                        GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary appearanceFonts = appearanceResources.GetDictionary("/Font", null);
                        if (appearanceFonts != null)
                        {
                            // An existing but empty /Font dictionary is taken as a request for the
                            // default font, so the /DA and /DR lookup below is skipped because
                            // font is no longer null.
                            if (appearanceFonts.Count == 0)
                            {
                                font = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                                font.Dictionary.SetNameValue("/Type", "/Font");
                                font.Dictionary.SetNameValue("/Subtype", "/Type1");
                                font.Dictionary.SetNameValue("/Encoding", "/WinAnsiEncoding");
                                font.Dictionary.SetNameValue("/BaseFont", "/Courier");
                            }
                            else
                            {
                                // Only the first key is taken, so the order of Keys decides which
                                // font wins when several are present.
                                string[] keys = appearanceFonts.Keys;
                                int index = 0;
                                if (0 < keys.Length)
                                {
                                    string key = keys[index];
                                    fontName = key;
                                    font = appearanceFonts[key] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                                }
                            }
                        }
                    }
                }
            }
            if (font == null)
            {
                // With no /DA this block is skipped and the Courier fallback below applies under
                // the name /Courier.
                string defaultAppearance = annotation.GetText("/DA", "");
                if (defaultAppearance != "")
                {
                    double fontSize;
                    string strokeColor;
                    // fontName is passed by ref so a Tf in /DA replaces it; the parsed size and
                    // colour are not used here and are parsed again in BuildTextContent. For
                    // example "/Helv 9 Tf 0 g" makes the lookup key /Helv.
                    ParseDefaultAppearance(defaultAppearance, ref fontName, out fontSize, out strokeColor);
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary defaultResources = annotation.GetDictionary("/DR", null);
                    if (defaultResources != null)
                    {
                        GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary defaultFonts = defaultResources.GetDictionary("/Font", null);
                        if (defaultFonts != null)
                        {
                            // The /DA name is tried first; when /DR lacks it, the first /DR font
                            // is taken and fontName changes to that key so the content stream
                            // stays consistent with the resources.
                            font = defaultFonts.GetCosObject(fontName, null);
                            if (font == null)
                            {
                                string[] keys = defaultFonts.Keys;
                                int index = 0;
                                if (0 < keys.Length)
                                {
                                    string key = keys[index];
                                    fontName = key;
                                    font = defaultFonts[key] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                                }
                                // Reached when /DR /Font yields nothing usable; Courier then sits
                                // under the /DA name, such as /Helv, which is the name Tf will
                                // reference.
                                if (font == null)
                                {
                                    font = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                                    font.Dictionary.SetNameValue("/Type", "/Font");
                                    font.Dictionary.SetNameValue("/Subtype", "/Type1");
                                    font.Dictionary.SetNameValue("/Encoding", "/WinAnsiEncoding");
                                    font.Dictionary.SetNameValue("/BaseFont", "/Courier");
                                }
                            }
                        }
                    }
                }
            }
            // Catches every path that found nothing, including a /DA with no /DR: the name kept
            // from the /DA parse is reused as the key even though the font is Courier.
            if (font == null)
            {
                font = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                font.Dictionary.SetNameValue("/Type", "/Font");
                font.Dictionary.SetNameValue("/Subtype", "/Type1");
                font.Dictionary.SetNameValue("/Encoding", "/WinAnsiEncoding");
                font.Dictionary.SetNameValue("/BaseFont", "/Courier");
            }
            // The new resources hold only this one font, so other fonts of an old appearance are
            // not carried over.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fonts = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            fonts.SetCosObject(fontName, font);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray procSet = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            procSet.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/PDF"));
            procSet.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/Text"));
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            resources["/ProcSet"] = procSet;
            resources.SetDictionary("/Font", fonts);
            string opacityOperator = "";
            // Only values in [0, 1) add a graphics state; a missing /CA reads as 1.0 and
            // out-of-range values are ignored. For /CA 0.5 the stream begins with "/Opacity gs"
            // and both stroke and fill alpha become 0.5.
            double opacity = annotation.GetReal("/CA", 1.0);
            if ((opacity < 1.0) && (opacity >= 0.0))
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject graphicsState = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                graphicsState.Dictionary.SetNameValue("/Type", "/ExtGState");
                graphicsState.Dictionary.SetNumber("/CA", opacity);
                graphicsState.Dictionary.SetNumber("/ca", opacity);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary graphicsStates = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
                graphicsStates["/Opacity"] = graphicsState;
                resources["/ExtGState"] = graphicsStates;
                opacityOperator = "/Opacity gs\r\n";
            }
            appearance = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            dictionary = appearance.Dictionary;
            dictionary.SetNameValue("/Type", "/XObject");
            dictionary.SetNameValue("/Subtype", "/Form");
            dictionary.SetInt("/FormType", 1);
            dictionary.SetDictionary("/Resources", resources);
            // /Rect must be an array of at least four numbers; Math.Abs makes the size independent
            // of corner order, so [200 50 100 10] gives width 100 and height 40.
            double[] rect = (annotation["/Rect"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).ToDoubleArray();
            double width = Math.Abs(rect[2] - rect[0]);
            double height = Math.Abs(rect[3] - rect[1]);
            // On a quarter turn the field is drawn in its own upright space, so the box is built
            // with its sides swapped and the matrix turns it back; a 200 by 40 rect at rotation 90
            // gets /BBox [0 0 40 200].
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    {
                        double swap = width;
                        width = height;
                        height = swap;
                        break;
                    }
            }
            double[] boundingBox = new double[] { 0.0, 0.0, width, height };
            dictionary.SetNumberArray("/BBox", boundingBox);
            double[] matrix = GetRotationMatrix(boundingBox, rotation);
            dictionary.SetNumberArray("/Matrix", matrix);
            // The content is generated from the annotation again rather than from the width and
            // height computed here; BuildTextContent performs its own swap for the same rotations.
            appearance.Stream = BuildTextContent(annotation, font.Dictionary, fontName, opacityOperator, rotation);
            return appearance;
        }

        /// <summary>
        /// Writes the content stream in a fixed order: optional opacity, background and border
        /// rectangle, then a marked /Tx text block with one Tj per wrapped line. The fill colour
        /// comes from /C and the border stroke from the /DA colour with its operator upper-cased.
        /// Returns ASCII bytes, so every piece written must already be ASCII; the text is
        /// hex-encoded to keep that true.
        /// </summary>
        private static byte[] BuildTextContent(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fontDictionary, string fontName, string opacityOperator, int rotation)
        {
            FontInfo fontInfo = FontInfo.Load(fontDictionary);
            StringBuilder sb = new StringBuilder();
            sb.Append(opacityOperator);
            double fontSize = 12.0;
            double borderWidth = 1.0;
            bool hasBackground = false;
            bool drawBorder = true;
            PdfRectangle rectangle = (annotation["/Rect"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).GetRectangle();
            double width = rectangle.Width;
            double height = rectangle.Height;
            switch (rotation)
            {
                case 270:
                case 90:
                case -90:
                    width = rectangle.Height;
                    height = rectangle.Width;
                    break;
            }
            // The appended newline separates the /DA operators from the Tf that follows once the
            // string is copied inside BT. An absent /DA leaves only that newline, length 1, and
            // black fill "0 0 0 rg" is used instead.
            string defaultAppearance = annotation.GetText("/DA", "") + "\n";
            if (defaultAppearance.Length == 1)
            {
                defaultAppearance = "0 0 0 rg\n";
            }
            string strokeColor = "";
            string defaultFontName = fontName;
            // Only fontSize and strokeColor are used from this parse; the font written by Tf is
            // the resolved resource name passed in, not the name found in /DA.
            ParseDefaultAppearance(defaultAppearance, ref defaultFontName, out fontSize, out strokeColor);
            // A /C array of 1, 3 or 4 components selects the gray, RGB or CMYK fill operator. An
            // empty array means no background; any other length emits no colour but still counts
            // as a background.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray color = annotation["/C"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
            if (color != null)
            {
                double[] components = color.ToFloatArray();
                hasBackground = components.Length > 0;
                if (components.Length == 1)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", new object[] { components[0] });
                }
                if (components.Length == 3)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[] { components[0], components[1], components[2] });
                }
                if (components.Length == 4)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", new object[] { components[0], components[1], components[2], components[3] });
                }
            }
            // A missing /BS, or a /BS without /W, keeps the default width of 1.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
            if (borderStyle != null)
            {
                borderWidth = borderStyle.GetReal("/W", borderWidth);
            }
            // The rectangle is drawn when there is a positive border or a background. Width 0 with
            // a background fills only ("f"); a positive width with a background fills and strokes
            // ("B"); a positive width alone strokes ("s").
            if (((borderWidth > 0.0) & drawBorder) || hasBackground)
            {
                // strokeColor is the /DA text colour with its operator upper-cased, so "0 0 1 rg"
                // becomes "0 0 1 RG" and the border takes the text colour.
                if (strokeColor.Length > 0)
                {
                    sb.Append(strokeColor);
                }
                string paintOperator = "B";
                if (borderWidth == 0.0)
                {
                    paintOperator = "f";
                }
                else if (drawBorder)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { borderWidth });
                    if (!hasBackground)
                    {
                        paintOperator = "s";
                    }
                }
                // The rectangle is inset by half the border width so the stroke stays inside the
                // box: width 100, height 20 and border 2 give "1 1 98 18 re".
                double x = borderWidth / 2.0;
                double y = borderWidth / 2.0;
                double rectWidth = width - borderWidth;
                double rectHeight = height - borderWidth;
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", new object[] { x, y, rectWidth, rectHeight, paintOperator });
            }
            // The line pitch factor is 1.2 held at single precision; with fontSize 10 each line
            // moves 12 units down.
            double lineSpacing = 1.2000000476837158;
            string contents = annotation.GetText("/Contents", "");
            // The wrap width leaves 1 unit of padding plus the border on each side: width 200 and
            // border 1 give 196 units for text.
            List<string> lines = fontInfo.WrapText(contents, (width - 2.0) - (2.0 * borderWidth), fontSize);
            sb.Append("/Tx BMC\nBT\n");
            // Copying /DA inside BT applies its fill colour and other operators to the text; the
            // Tf right after it then sets the resolved font and the parsed size.
            sb.Append(defaultAppearance);
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} Tf\n", fontName, fontSize);
            // The first baseline sits one line pitch plus 2 units below the top: height 50,
            // fontSize 10 and border 1 give "2 36 Td".
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[] { borderWidth + 1.0, (height - 2.0) - (fontSize * lineSpacing) });
            for (int i = 0; i < lines.Count; i++)
            {
                // An empty entry writes no Tj but still gets the downward move below, so blank
                // lines keep their space.
                if (lines[i].Length > 0)
                {
                    // Text goes through the Windows-1252 code page to match the WinAnsiEncoding
                    // fonts set up for the field, and the hex form keeps the stream within ASCII;
                    // characters outside that code page are replaced by the encoder's fallback.
                    string encoded = global::PdfUtilities.PdfStringUtilities.ToHexLiteral(Encoding.GetEncoding("windows-1252").GetBytes(lines[i]));
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { encoded });
                }
                // Td is relative, so each move is one pitch down from the previous line start; no
                // move follows the last line.
                if ((lines.Count - i) > 1)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", new object[] { -fontSize * lineSpacing });
                }
            }
            sb.Append("ET\nEMC\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        /// <summary>
        /// Scans the space and line-break separated tokens of a /DA string. For "rg", "g" or "k" it
        /// walks back over the operands and upper-cases the operator to form a stroke colour:
        /// "/Helv 10 Tf 0 0 1 rg" yields "0 0 1 RG\n". For Tf it reads the two tokens before it as
        /// name and size. fontName keeps its incoming value when no Tf is found, and fontSize is 12
        /// when none is given.
        /// </summary>
        private static void ParseDefaultAppearance(string appearance, ref string fontName, out double fontSize, out string strokeColor)
        {
            strokeColor = "";
            fontSize = 12.0;
            string[] tokens = appearance.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tokens.Length; i++)
            {
                if (((tokens[i] == "rg") || (tokens[i] == "k")) || (tokens[i] == "g"))
                {
                    int index = i - 1;
                    while (index >= 0)
                    {
                        // Operator tokens such as Tf start with a letter and end the walk; numbers
                        // do not.
                        if (char.IsLetter(tokens[index][0]))
                        {
                            break;
                        }
                        // Operands are prepended so their order is kept; colours from several
                        // operators accumulate in one string because strokeColor is not cleared
                        // between them.
                        strokeColor = tokens[index] + " " + strokeColor;
                        index--;
                    }
                    strokeColor = strokeColor + tokens[i].ToUpper() + "\n";
                }
                else if (tokens[i] == "sc")
                {
                    // Operands of sc are gathered the same way; the number of tokens walked
                    // decides which stroke operator, if any, is appended.
                    int operandIndex = i - 1;
                    while (operandIndex >= 0)
                    {
                        if (char.IsLetter(tokens[operandIndex][0]))
                        {
                            break;
                        }
                        strokeColor = tokens[operandIndex] + " " + strokeColor;
                        operandIndex--;
                    }
                    switch ((i - operandIndex))
                    {
                        case 1:
                            strokeColor = strokeColor + "G\n";
                            break;

                        case 3:
                            strokeColor = strokeColor + "RG\n";
                            break;

                        case 4:
                            strokeColor = strokeColor + "K\n";
                            break;

                        default:
                            break;
                    }
                }
                // i > 1 ensures both the size and the name token exist. A size of 0, or one that
                // fails to parse, becomes 12, so "/F1 0 Tf" gives 12. A later Tf overrides an
                // earlier one.
                if ((tokens[i] == "Tf") && (i > 1))
                {
                    double.TryParse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize);
                    if (fontSize == 0.0)
                    {
                        fontSize = 12.0;
                    }
                    fontName = tokens[i - 2];
                }
            }
        }

        /// <summary>
        /// Chooses by /IT: only the exact name /LineDimension gets the dimension drawing; every
        /// other value, or none, goes to CreateLineAppearance with the same arguments.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject CreateAnnotationAppearance(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, string paintOperator, double[] color, double width, double height, int rotation)
        {
            if (annotation.GetText("/IT", "") == "/LineDimension")
            {
                return CreateLineDimensionAppearance(annotation, paintOperator, color, width, height, rotation);
            }
            return CreateLineAppearance(annotation, paintOperator, color, width, height, rotation);
        }

        /// <summary>
        /// Draws the dimension in the rotated box: the main line is offset 20 units from the
        /// measured points, leaders reach 50 units out, and arrowheads 20 units long sit inside the
        /// ends, or outside them when the line is short. The label is the /Contents text or the
        /// computed length, drawn in 10-unit Helvetica on a white box turned to run along the line.
        /// When the border width is not positive all geometry is skipped, leaving only the opacity
        /// and interior colour operators.
        /// </summary>
        private static GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject CreateLineDimensionAppearance(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary annotation, string paintOperator, double[] color, double width, double height, int rotation)
        {
            string opacityOperator;
            string label;
            string unit;
            double[] boundingBox;
            double[] matrix;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary measure;
            double[] interiorColor;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle;
            double[] lineCoordinates;
            double lineWidth;
            double startX;
            double startY;
            double endX;
            double endY;
            double leaderLength;
            double leaderOffset;
            double arrowLength;
            double startLeaderX;
            double startLeaderY;
            double endLeaderX;
            double endLeaderY;
            double lineStartX;
            double lineStartY;
            double lineEndX;
            double lineEndY;
            double startArrowTipX;
            double startArrowTipY;
            double startArrowLeftX;
            double startArrowLeftY;
            double startArrowRightX;
            double startArrowRightY;
            double endArrowTipX;
            double endArrowTipY;
            double endArrowLeftX;
            double endArrowLeftY;
            double endArrowRightX;
            double endArrowRightY;
            double angle;
            double dimensionLength;
            double startArrowBaseX;
            double startArrowBaseY;
            double endArrowBaseX;
            double endArrowBaseY;
            bool arrowsOutside;
            double distance;
            double textWidth;
            string[] glyphNames;
            double[] glyphWidths;
            int index;
            double labelHeight;
            double labelX;
            double labelY;
            double cosAngle;
            double sinAngle;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            appearance.Dictionary.SetNameValue("/Type", "/XObject");
            appearance.Dictionary.SetNameValue("/Subtype", "/Form");
            appearance.Dictionary.SetInt("/FormType", 1);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray procSet = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            procSet.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/PDF"));
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            resources["/ProcSet"] = procSet;
            double opacity = annotation.GetReal("/CA", 1.0);
            opacityOperator = "";
            if ((opacity < 1.0) && (opacity >= 0.0))
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject graphicsState = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
                graphicsState.Dictionary.SetNameValue("/Type", "/ExtGState");
                graphicsState.Dictionary.SetReal("/CA", opacity);
                graphicsState.Dictionary.SetReal("/ca", opacity);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary graphicsStates = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
                graphicsStates["/Opacity"] = graphicsState;
                resources["/ExtGState"] = graphicsStates;
                opacityOperator = "/Opacity gs\r\n";
            }
            // The label font is always Helvetica with WinAnsiEncoding, registered as /Helvetica to
            // match the fixed Tf written for the label.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject font = new GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject();
            font.Dictionary["/Type"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/Font");
            font.Dictionary["/Subtype"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/Type1");
            font.Dictionary["/BaseFont"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/Helvetica");
            font.Dictionary["/Encoding"] = new GARSALIX.Components.PDFEngine.PDFObjects.PDFName("/WinAnsiEncoding");
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fonts = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            fonts["/Helvetica"] = font;
            resources["/Font"] = fonts;
            appearance.Dictionary.SetDictionary("/Resources", resources);
            // Same quarter-turn swap as the text field; width and height here are the caller's
            // values, not read from /Rect.
            switch (rotation)
            {
                case 90:
                case 270:
                case -90:
                    {
                        double swap = width;
                        width = height;
                        height = swap;
                        break;
                    }
            }
            boundingBox = new double[] { 0.0, 0.0, width, height };
            appearance.Dictionary.SetNumberArray("/BBox", boundingBox);
            matrix = GetRotationMatrix(boundingBox, rotation);
            appearance.Dictionary.SetNumberArray("/Matrix", matrix);

            FormatColorOperator(color);
            lineWidth = 1.0;
            borderStyle = annotation.GetDictionary("/BS", null);
            if (borderStyle != null)
            {
                lineWidth = borderStyle.GetReal("/W", 1.0);
            }
            paintOperator = "";
            StringBuilder builder = new StringBuilder();
            builder.Append(opacityOperator);
            // Stroking needs a colour and a positive width. A colour of 1, 3 or 4 components is
            // read as gray, RGB or CMYK.
            if (((color != null) && (color.Length > 0) && (lineWidth > 0.0)))
            {
                // Upper-casing the fill operator from FormatColorOperator turns it into its stroke
                // form: g into G, rg into RG, k into K.
                builder.Append(FormatColorOperator(color).ToUpperInvariant() + "\n");
                paintOperator = "S";
            }
            interiorColor = null;
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray interiorColorArray = annotation["/IC"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
            if (interiorColorArray != null)
            {
                interiorColor = interiorColorArray.ToFloatArray();
            }
            // An /IC interior colour sets the fill; with a stroke colour already chosen the paint
            // becomes "B", otherwise "f".
            if ((interiorColor != null) && (interiorColor.Length > 0))
            {
                builder.Append(FormatColorOperator(interiorColor) + "\n");
                if (paintOperator == "S")
                {
                    paintOperator = "B";
                }
                else
                {
                    paintOperator = "f";
                }
            }
            if (lineWidth > 0.0)
            {
                startX = 0.0;
                startY = 0.0;
                endX = 0.0;
                endY = 0.0;
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { lineWidth });
                lineCoordinates = null;
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray lineArray = annotation["/L"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
                if (lineArray != null)
                {
                    lineCoordinates = lineArray.ToFloatArray();
                }
                // /L holds start and end points in page space; they are moved into the box's
                // upright space relative to the /Rect corner that lies at the box origin after the
                // turn. At rotation 90 with /Rect [100 200 150 300], the point (120, 250) maps to
                // (50, 30).
                if ((lineCoordinates != null) && (lineCoordinates.Length >= 4))
                {
                    double[] rect = (annotation["/Rect"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).ToFloatArray();
                    switch (rotation)
                    {
                        case 90:
                        case -270:
                            startX = lineCoordinates[1] - rect[1];
                            startY = rect[2] - lineCoordinates[0];
                            endX = lineCoordinates[3] - rect[1];
                            endY = rect[2] - lineCoordinates[2];
                            break;

                        case 180:
                        case -180:
                            startX = rect[2] - lineCoordinates[0];
                            startY = rect[3] - lineCoordinates[1];
                            endX = rect[2] - lineCoordinates[2];
                            endY = rect[3] - lineCoordinates[3];
                            break;

                        case 270:
                        case -90:
                            startX = rect[3] - lineCoordinates[1];
                            startY = lineCoordinates[0] - rect[0];
                            endX = rect[3] - lineCoordinates[3];
                            endY = lineCoordinates[2] - rect[0];
                            break;

                        default:
                            startX = lineCoordinates[0] - rect[0];
                            startY = lineCoordinates[1] - rect[1];
                            endX = lineCoordinates[2] - rect[0];
                            endY = lineCoordinates[3] - rect[1];
                            break;
                    }
                }
                else
                {
                    // Without a usable /L the measured line runs corner to corner across the box.
                    startX = 0.0;
                    startY = 0.0;
                    endX = width;
                    endY = height;
                }

                // Ordering the ends left to right keeps the leaders on one side: for a horizontal
                // line they always rise above the points.
                if (startX > endX)
                {
                    double swapX = startX;
                    startX = endX;
                    endX = swapX;
                    double swapY = startY;
                    startY = endY;
                    endY = swapY;
                }
                leaderLength = 50.0;
                leaderOffset = 20.0;
                arrowLength = 20.0;
                startLeaderX = startX;
                startLeaderY = startY;
                endLeaderX = endX;
                endLeaderY = endY;
                lineStartX = startX;
                lineStartY = startY;
                lineEndX = endX;
                lineEndY = endY;
                startArrowTipX = startX;
                startArrowTipY = startY;
                startArrowLeftX = startX;
                startArrowLeftY = startY;
                startArrowRightX = startX;
                startArrowRightY = startY;
                endArrowTipX = endX;
                endArrowTipY = endY;
                endArrowLeftX = endX;
                endArrowLeftY = endY;
                endArrowRightX = endX;
                endArrowRightY = endY;
                // The angle is taken with y negated, so (cos a, -sin a) points along the line from
                // start to end and (sin a, cos a) is the perpendicular to its left. For start
                // (0,0) and end (100,0), a is 0, the leaders go up to y = 50 and the dimension
                // line runs at y = 20.
                angle = Math.Atan2((startY - endY), (endX - startX));
                startLeaderX = startX + (leaderLength * Math.Sin(angle));
                startLeaderY = startY + (leaderLength * Math.Cos(angle));
                endLeaderX = endX + (leaderLength * Math.Sin(angle));
                endLeaderY = endY + (leaderLength * Math.Cos(angle));
                lineStartX = startX + (leaderOffset * Math.Sin(angle));
                lineStartY = startY + (leaderOffset * Math.Cos(angle));
                lineEndX = endX + (leaderOffset * Math.Sin(angle));
                lineEndY = endY + (leaderOffset * Math.Cos(angle));
                // Equal offsets at both ends keep this length equal to the measured distance; it
                // only decides where the arrows and the label go.
                dimensionLength = Math.Sqrt((((lineStartX - lineEndX) * (lineStartX - lineEndX)) + ((lineStartY - lineEndY) * (lineStartY - lineEndY))));
                startArrowBaseX = 0.0;
                startArrowBaseY = 0.0;
                endArrowBaseX = 0.0;
                endArrowBaseY = 0.0;
                startArrowTipX = lineStartX;
                startArrowTipY = lineStartY;
                endArrowTipX = lineEndX;
                endArrowTipY = lineEndY;
                arrowsOutside = false;
                // Above 60 units the bases sit 20 units inward from each tip so the arrows point
                // out to the leaders; otherwise they sit outward and the arrows point in from
                // outside, and arrowsOutside pushes the label further away. In the 100-unit
                // horizontal example the start arrow has tip (0,20), base (20,20) and wings
                // (20,10) and (20,30).
                if (dimensionLength > 60.0)
                {
                    startArrowBaseX = startArrowTipX + (arrowLength * Math.Cos(angle));
                    startArrowBaseY = startArrowTipY - (arrowLength * Math.Sin(angle));
                    endArrowBaseX = endArrowTipX - (arrowLength * Math.Cos(angle));
                    endArrowBaseY = endArrowTipY + (arrowLength * Math.Sin(angle));
                }
                else
                {
                    startArrowBaseX = startArrowTipX - (arrowLength * Math.Cos(angle));
                    startArrowBaseY = startArrowTipY + (arrowLength * Math.Sin(angle));
                    endArrowBaseX = endArrowTipX + (arrowLength * Math.Cos(angle));
                    endArrowBaseY = endArrowTipY - (arrowLength * Math.Sin(angle));
                    arrowsOutside = true;
                }
                startArrowLeftX = startArrowBaseX - ((arrowLength / 2.0) * Math.Sin(angle));
                startArrowLeftY = startArrowBaseY - ((arrowLength / 2.0) * Math.Cos(angle));
                startArrowRightX = startArrowBaseX + ((arrowLength / 2.0) * Math.Sin(angle));
                startArrowRightY = startArrowBaseY + ((arrowLength / 2.0) * Math.Cos(angle));
                endArrowLeftX = endArrowBaseX - ((arrowLength / 2.0) * Math.Sin(angle));
                endArrowLeftY = endArrowBaseY - ((arrowLength / 2.0) * Math.Cos(angle));
                endArrowRightX = endArrowBaseX + ((arrowLength / 2.0) * Math.Sin(angle));
                endArrowRightY = endArrowBaseY + ((arrowLength / 2.0) * Math.Cos(angle));
                // The main line and both leaders are open subpaths and each arrowhead is a closed
                // triangle from tip to both wings and back; all go into one path painted once by
                // paintOperator, so a fill colour also fills the arrowheads.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[] { lineStartX, lineStartY, lineEndX, lineEndY });
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[] { startX, startY, startLeaderX, startLeaderY });
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l\n", new object[] { endX, endY, endLeaderX, endLeaderY });
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l {4:0.#######} {5:0.#######} l {0:0.#######} {1:0.#######} l\n", new object[] { startArrowTipX, startArrowTipY, startArrowLeftX, startArrowLeftY, startArrowRightX, startArrowRightY });
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} m {2:0.#######} {3:0.#######} l {4:0.#######} {5:0.#######} l {0:0.#######} {1:0.#######} l\n", new object[] { endArrowTipX, endArrowTipY, endArrowLeftX, endArrowLeftY, endArrowRightX, endArrowRightY });
                builder.Append(paintOperator + "\n");

                // The printed length uses the ordered end points, not the offset line, so it is
                // the distance in box units.
                distance = Math.Sqrt((((startX - endX) * (startX - endX)) + ((startY - endY) * (startY - endY))));
                // A /Contents string, even an empty one, replaces the computed label. Without it
                // the distance is shown in pt, unless a /Measure /R ratio is passed to
                // ConvertToPoints, which returns the converted value and its unit; a length of
                // 141.42136 formats as "141.421 pt".
                label = annotation.GetText("/Contents", null);
                if (label == null)
                {
                    unit = "pt";
                    measure = annotation.GetDictionary("/Measure", null);
                    if (measure != null)
                    {
                        distance = ConvertToPoints(measure.GetText("/R", "1 pt = 1 pt"), distance, out unit);
                    }
                    label = string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1}", new object[] { distance, unit });
                }
                textWidth = 0.0;
                // Widths come from the standard encoding table in thousandths of the font size;
                // characters past the end of the table add nothing.
                glyphNames = GlyphListTable.GetEncodingNames(EncodingKind.Standard);
                glyphWidths = GlyphListTable.GetStandardWidths(0, glyphNames);
                for (index = 0; index < label.Length; index++)
                {
                    if (label[index] < glyphWidths.Length)
                    {
                        textWidth += glyphWidths[label[index]];
                    }
                }
                // Scaled to the 10-unit font size with 2 units of padding: a summed width of 2500
                // gives 27.
                textWidth = ((textWidth * 10.0) / 1000.0) + 2.0;
                labelHeight = 10.0;
                labelX = 0.0;
                labelY = 0.0;
                // The label is centred between the arrow tips only if it fits within the line less
                // both arrow lengths; otherwise it is placed before the start tip, 1 unit clear,
                // or 20 units clear when the arrows sit outside.
                if ((dimensionLength - (2.0 * arrowLength)) > textWidth)
                {
                    double offset = (dimensionLength - textWidth) / 2.0;
                    double textStartX = startArrowTipX + (offset * Math.Cos(angle));
                    double textStartY = startArrowTipY - (offset * Math.Sin(angle));
                    // Moving half the label height along the negative perpendicular centres the
                    // 10-unit box across the line instead of resting it on one side.
                    labelX = textStartX - ((labelHeight / 2.0) * Math.Sin(angle));
                    labelY = textStartY - ((labelHeight / 2.0) * Math.Cos(angle));
                }
                else
                {
                    double outsideOffset = textWidth + (arrowsOutside ? arrowLength : 1.0);
                    double textStartX = startArrowTipX - (outsideOffset * Math.Cos(angle));
                    double textStartY = startArrowTipY + (outsideOffset * Math.Sin(angle));
                    labelX = textStartX - ((labelHeight / 2.0) * (float)Math.Sin(angle));
                    labelY = textStartY - ((labelHeight / 2.0) * (float)Math.Cos(angle));
                }
                // q and Q fence the translate and rotate so they do not carry into later content.
                // Rotating by -angle maps the x axis onto (cos a, -sin a), the line's own
                // direction, so the label reads along the line.
                builder.Append("q\n");
                builder.AppendFormat(CultureInfo.InvariantCulture, "1 0 0 1 {0:0.#######} {1:0.#######} cm\n", new object[] { labelX, labelY });
                cosAngle = Math.Cos(-angle);
                sinAngle = Math.Sin(-angle);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#######} {1:0.#######} {2:0.#######} {3:0.#######} 0 0 cm\n", new object[] { cosAngle, sinAngle, -sinAngle, cosAngle });
                // The white box masks the dimension line under the text; the fill colour then
                // switches to /C, or to black, for the glyphs.
                builder.Append("1 1 1 rg\n");
                builder.AppendFormat(CultureInfo.InvariantCulture, "0 0 {0:0.#######} {1:0.#######} re\n f\n", new object[] { textWidth, labelHeight });
                if (color != null && color.Length > 0)
                {
                    builder.Append(FormatColorOperator(color) + "\n");
                }
                else
                {
                    builder.Append("0 0 0 rg\n");
                }
                builder.Append("BT\n");
                // The text matrix starts 1 unit right and 2 up inside the box, matching the
                // padding added to textWidth.
                builder.Append("1 0 0 1 1 2 Tm\n");
                builder.Append("/Helvetica 10 Tf\n");
                builder.Append(global::PdfUtilities.PdfStringUtilities.ToHexLiteral(Encoding.GetEncoding("windows-1252").GetBytes(label)) + " Tj\n");
                builder.Append("ET\n");
                builder.Append("Q\n");
            }
            // ASCII is enough because all numbers are written with the invariant culture and the
            // label is hex-encoded.
            appearance.Stream = Encoding.ASCII.GetBytes(builder.ToString());
            return appearance;
        }
    }
}
