/*
 * Builds appearance streams for PDF form-field widgets: it works out the font from the field's /DA
 * string and resource dictionaries, then writes the drawing operators that paint a widget's
 * background, border and value. ResolveAppearanceFont runs first and returns an AcroFormFont.
 * BuildWidgetAppearance takes that object, draws the box and picks a content builder from the
 * field type and flags. The text, list-box and drop-down builders each return a StringBuilder of
 * text operators, which is appended to the box drawing. The AcroFormFont is shared across these
 * calls: a font size of 0 is overwritten with 10 in place, so later readers see 10.
 */
using App.Resources;
using System;
using System.Collections.Generic;
using System.Text;
using App.Forms;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Collections;
using Imaging.Tiff;
using System.Globalization;
using App.Pdf.PageMerging;
using System.Drawing;

namespace PdfAppearance
{
    internal partial class AnnotationAppearance
    {
        /// <summary>
        /// Searches /DA on the field and then on each /Parent ancestor, taking the first non-empty
        /// one. It then looks for a /DR resource dictionary along the same chain, then on the
        /// AcroForm, then in the page's /Resources, and finally creates one. From that dictionary
        /// it resolves the named font object and loads its metrics, through fontCache when one is
        /// supplied. fontCache maps a SourceObjectId string to a FontInfo and persists across
        /// calls. The method can write a new /DR into the field itself.
        /// </summary>
        internal static AcroFormFont ResolveAppearanceFont(PDFDictionary field, PDFDictionary acroForm, Hashtable fontCache, bool useEmbeddedFont)
        {
            AcroFormFont font = new AcroFormFont();
            font.DefaultAppearance = field.GetText("/DA", "");
            // Only the first ancestor with a non-empty /DA is used. An empty /DA at every level
            // leaves DefaultAppearance as "".
            if (font.DefaultAppearance.Length == 0)
            {
                for (PDFDictionary parent = field.GetDictionary("/Parent", null); parent != null; parent = parent.GetDictionary("/Parent", null))
                {
                    font.DefaultAppearance = parent.GetText("/DA", "");
                    if (font.DefaultAppearance.Length > 0)
                    {
                        break;
                    }
                }
            }
            if (font.DefaultAppearance.Length > 0)
            {
                string[] tokens = font.DefaultAppearance.Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // The scan runs backwards, so the last Tf operator wins. For "/Helv 12 Tf 0 g" the
                // tokens are [/Helv, 12, Tf, 0, g]: the scan starts at index 4 and finds Tf at
                // index 2, giving label /Helv and size 12. The loop stops at index 2 because Tf
                // needs two tokens before it. A size token that is not a number makes double.Parse
                // throw.
                int index = tokens.Length - 1;
                while (index >= 2)
                {
                    if (tokens[index] == "Tf")
                    {
                        font.FontLabel = tokens[index - 2];
                        font.FontSize = double.Parse(tokens[index - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
                        break;
                    }
                    index--;
                }
            }
            // With no usable Tf operator, the font falls back to the label /Helvetica at 10
            // points. FontLabel is never null after this point.
            if (font.FontLabel == null)
            {
                font.FontLabel = "/Helvetica";
                font.FontSize = 10.0;
            }
            // The field's own /DR is checked first, then each ancestor's, stopping at the first
            // one found.
            PDFDictionary resources = field.GetDictionary("/DR", null);
            if (resources == null)
            {
                for (PDFDictionary parent = field.GetDictionary("/Parent", null); parent != null; parent = parent.GetDictionary("/Parent", null))
                {
                    resources = parent.GetDictionary("/DR", null);
                    if (resources != null)
                    {
                        break;
                    }
                }
            }
            if ((resources == null) && (acroForm != null))
            {
                resources = acroForm.GetDictionary("/DR", null);
            }
            if (resources == null)
            {
                PDFDictionary page = field.GetDictionary("/P", null);
                if (page != null)
                {
                    resources = page.GetDictionary("/Resources", null);
                }
                // When no resource dictionary exists anywhere, a Type1 Helvetica font dictionary
                // with WinAnsiEncoding is stored under the current FontLabel. It is wrapped in a
                // new /DR that is written into the field, so later calls on the same field find it
                // at the first step.
                if (resources == null)
                {
                    PDFCosObject defaultFont = new PDFCosObject();
                    defaultFont.Dictionary.SetNameValue("/Type", "/Font");
                    defaultFont.Dictionary.SetNameValue("/Subtype", "/Type1");
                    defaultFont.Dictionary.SetNameValue("/BaseFont", "/Helvetica");
                    defaultFont.Dictionary.SetNameValue("/Encoding", "/WinAnsiEncoding");
                    PDFDictionary fonts = new PDFDictionary();
                    fonts.SetCosObject(font.FontLabel, defaultFont);
                    resources = new PDFDictionary();
                    resources.SetDictionary("/Font", fonts);
                    field.SetDictionary("/DR", resources);
                }
            }
            if (((resources != null) && (font.FontLabel != null)) && (font.FontLabel.Length > 0))
            {
                // If the resources have no /Font subdictionary, both FontDictionaryObject and
                // FontData stay null. The text builder then draws no text.
                PDFDictionary fonts = resources.GetDictionary("/Font", null);
                if (fonts != null)
                {
                    font.FontDictionaryObject = fonts[font.FontLabel] as PDFCosObject;
                    // The label is not present in the /Font dictionary, so a standard Helvetica
                    // font dictionary is built in its place. A label containing "Bold" selects
                    // Helvetica-Bold.
                    if (font.FontDictionaryObject == null)
                    {
                        PDFCosObject fallbackFont = new PDFCosObject();
                        // The fallback gets SourceObjectId -2, and that id is its key in
                        // fontCache.
                        fallbackFont.SourceObjectId = -2L;
                        fallbackFont.Dictionary.SetNameValue("/Type", "/Font");
                        fallbackFont.Dictionary.SetNameValue("/Subtype", "/Type1");
                        if (font.FontLabel.IndexOf("Bold") != -1)
                        {
                            fallbackFont.Dictionary.SetNameValue("/BaseFont", "/Helvetica-Bold");
                        }
                        else
                        {
                            fallbackFont.Dictionary.SetNameValue("/BaseFont", "/Helvetica");
                        }
                        fallbackFont.Dictionary.SetNameValue("/Encoding", "/WinAnsiEncoding");
                        font.FontDictionaryObject = fallbackFont;
                    }
                    if (fontCache != null)
                    {
                        // The cache key is the font object's SourceObjectId as a string. A hit
                        // reuses the already loaded FontInfo.
                        font.FontData = fontCache[font.FontDictionaryObject.SourceObjectId.ToString()] as FontInfo;
                        if (font.FontData == null)
                        {
                            // A null result from TryLoad is not stored, so a font that fails to
                            // load is tried again on every call that needs it.
                            font.FontData = FontInfo.TryLoad(font.FontDictionaryObject.Dictionary, useEmbeddedFont);
                            if (font.FontData != null)
                            {
                                fontCache[font.FontDictionaryObject.SourceObjectId.ToString()] = font.FontData;
                            }
                        }
                    }
                    else
                    {
                        font.FontData = FontInfo.TryLoad(font.FontDictionaryObject.Dictionary, useEmbeddedFont);
                    }
                }
            }
            return font;
        }

        /// <summary>
        /// Produces a complete appearance stream as ASCII bytes. It sets the border and background
        /// colours from /MK, draws one rectangle, and appends the widget's /DA (or the field's /DA
        /// if the widget has none). It then appends content for text, list-box and drop-down
        /// fields. Check boxes, radio buttons and push buttons get only the box and the /DA line.
        /// The widget must have a /Rect array: without one, the cast gives null and GetRectangle
        /// throws.
        /// </summary>
        private static byte[] BuildWidgetAppearance(PDFDictionary field, PDFDictionary widget, AcroFormFont font)
        {
            StringBuilder builder = new StringBuilder();
            double borderWidth = 0.0;
            bool hasBackground = false;
            bool hasBorderColor = false;
            int rotation = 0;
            PdfRectangle rect = (widget["/Rect"] as PDFArray).GetRectangle();
            PDFDictionary characteristics = widget.GetDictionary("/MK", null);
            if (characteristics != null)
            {
                // /R is the widget's rotation in degrees. Only 90 and 270 change the layout below,
                // by swapping width and height.
                rotation = characteristics.GetInt("/R", 0);
                PDFArray borderColor = characteristics["/BC"] as PDFArray;
                if (borderColor != null)
                {
                    // A border colour alone implies a 1-point border. A /BS /W entry can replace
                    // this width below, including with 0.
                    borderWidth = 1.0;
                    double[] color = borderColor.ToDoubleArray();
                    hasBorderColor = true;
                    // The number of colour components selects the stroke operator: 1 gives G
                    // (grey), 3 gives RG (RGB) and 4 gives K (CMYK). Any other length emits no
                    // colour but still counts as having a border colour.
                    if (color.Length == 1)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} G\n", new object[] { color[0] });
                    }
                    if (color.Length == 3)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[] { color[0], color[1], color[2] });
                    }
                    if (color.Length == 4)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} K\n", new object[] { color[0], color[1], color[2], color[3] });
                    }
                }
                PDFArray backgroundColor = characteristics["/BG"] as PDFArray;
                // The same component-count rule picks the fill operator g, rg or k. A non-empty
                // /BG marks the widget as having a background even when its length is 2 and no
                // colour operator is written.
                if (backgroundColor != null)
                {
                    double[] backColor = backgroundColor.ToDoubleArray();
                    if (backColor.Length > 0)
                    {
                        hasBackground = true;
                    }
                    if (backColor.Length == 1)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", new object[] { backColor[0] });
                    }
                    if (backColor.Length == 3)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[] { backColor[0], backColor[1], backColor[2] });
                    }
                    if (backColor.Length == 4)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", new object[] { backColor[0], backColor[1], backColor[2], backColor[3] });
                    }
                }
            }
            PDFDictionary borderStyle = widget.GetDictionary("/BS", null);
            if (borderStyle != null)
            {
                // The border width from /BS overrides the default of 1. If /BS has no /W, the
                // width from /MK is kept.
                borderWidth = borderStyle.GetReal("/W", borderWidth);
            }
            // Paint only when there is a visible border or a background. The operator is B (fill
            // and stroke), f (fill only, no border width or colour) or s (close and stroke, border with no
            // background).
            if (((borderWidth > 0.0) & hasBorderColor) | hasBackground)
            {
                string paintOperator = "B";
                // Example: width 1 with a border colour and a background gives B. Width 0, or no
                // border colour, gives f. A border without a background gives s. The w operator is
                // written only when a border is actually stroked.
                if ((borderWidth == 0.0) || !hasBorderColor)
                {
                    paintOperator = "f";
                }
                else
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { borderWidth });
                    if (!hasBackground)
                    {
                        paintOperator = "s";
                    }
                }
                // The rectangle is inset by half the border width so the stroke stays inside the
                // widget. For a 100 by 20 rect with width 1 this gives "0.5 0.5 99 19 re".
                double x = borderWidth / 2.0;
                double y = borderWidth / 2.0;
                double width = (rect.Width - borderWidth) - 0.0;
                double height = (rect.Height - borderWidth) - 0.0;
                // For rotated widgets the rectangle is drawn in the unrotated space, so width and
                // height are swapped.
                if ((rotation == 90) || (rotation == 270))
                {
                    double swap = width;
                    width = height;
                    height = swap;
                }
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", new object[] { x, y, width, height, paintOperator });
            }
            // Unlike ResolveAppearanceFont, this looks only at the widget and its field, not at
            // ancestors.
            string defaultAppearance = widget.GetText("/DA", "");
            if (defaultAppearance.Length == 0)
            {
                defaultAppearance = field.GetText("/DA", "");
            }
            builder.Append(defaultAppearance + "\n");
            string fieldType = field.GetText("/FT", "");
            int fieldFlags = field.GetInt("/Ff", 0);
            // The /FT name and /Ff flag bits are mapped to a type name. Once a name is assigned,
            // the later /Btn and /Ch tests no longer match, so at most one mapping applies. Within
            // /Btn, flag 0x10000 takes precedence over 0x8000.
            if (fieldType == "/Tx")
            {
                fieldType = "TextBox";
            }
            if ((fieldType == "/Btn") && ((fieldFlags & 0x10000) == 0x10000))
            {
                fieldType = "PushButton";
            }
            if (((fieldType == "/Btn") && ((fieldFlags & 0x10000) == 0)) && ((fieldFlags & 0x8000) == 0))
            {
                fieldType = "CheckBox";
            }
            if (((fieldType == "/Btn") && ((fieldFlags & 0x10000) == 0)) && ((fieldFlags & 0x8000) == 0x8000))
            {
                fieldType = "RadioButton";
            }
            if ((fieldType == "/Ch") && ((fieldFlags & 0x20000) == 0x20000))
            {
                fieldType = "DropDownList";
            }
            if ((fieldType == "/Ch") && ((fieldFlags & 0x20000) == 0))
            {
                fieldType = "ListBox";
            }
            // Only these three types get value content. Every other type ends the stream after the
            // /DA line.
            if (fieldType == "TextBox")
            {
                StringBuilder textContent = BuildTextFieldContent(field, widget, font);
                builder.Append(textContent.ToString());
            }
            if (fieldType == "ListBox")
            {
                StringBuilder listContent = BuildListBoxContent(field, widget, font);
                builder.Append(listContent.ToString());
            }
            if (fieldType == "DropDownList")
            {
                StringBuilder dropDownContent = BuildDropDownListContent(field, widget, font);
                builder.Append(dropDownContent.ToString());
            }
            // Content with non-ASCII text is already in hex literals, so ASCII encoding is enough
            // for the operators.
            return Encoding.ASCII.GetBytes(builder.ToString());
        }

        /// <summary>
        /// Writes the field value inside a /Tx marked-content BT/ET block. The text is placed with
        /// relative Td moves in the widget's unrotated space and encoded as hex strings. No text is
        /// drawn unless the font has loaded metrics.
        /// </summary>
        private static StringBuilder BuildTextFieldContent(PDFDictionary field, PDFDictionary widget, AcroFormFont font)
        {
            StringBuilder builder = new StringBuilder();
            int fieldFlags = field.GetInt("/Ff", 0);
            PdfRectangle rect = (widget["/Rect"] as PDFArray).GetRectangle();
            int rotation = 0;
            PDFDictionary characteristics = widget.GetDictionary("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.GetInt("/R", 0);
            }
            double width = rect.Width;
            double height = rect.Height;
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            // An absent /V falls back to /DV and then to the empty string. An empty /V string is
            // kept as it is.
            string value = field.GetText("/V", null);
            if (value == null)
            {
                value = field.GetText("/DV", "");
            }
            List<string> lines = new List<string>();
            builder.Append("/Tx BMC\nBT\n");
            if (font.FontData != null)
            {
                // A size of 0 is replaced with 10 on the shared font object and written as an
                // explicit Tf. Otherwise the resolved /DA string is repeated inside the text
                // block.
                if (font.FontSize == 0.0)
                {
                    font.FontSize = 10.0;
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[] { font.FontLabel, font.FontSize });
                }
                else
                {
                    builder.Append(font.DefaultAppearance + "\n");
                }
                bool comb = false;
                int maxLen = field.GetInt("/MaxLen", 0);
                // /Q is taken from the widget first, then from the field. 0 is left, 1 is centred
                // and 2 is right-aligned. Other values keep the previous offset.
                int quadding = widget.GetInt("/Q", -1);
                if (quadding == -1)
                {
                    quadding = field.GetInt("/Q", 0);
                }
                double baseline = 0.0;
                // Lines are about 1.2 times the font size apart.
                double lineSpacing = 1.2000000476837158;
                // Lines are filled only when CapHeight is non-negative. Otherwise the list stays
                // empty and the loop below writes nothing.
                if (font.CapHeight >= 0.0)
                {
                    if ((fieldFlags & 0x1000) == 0x1000)
                    {
                        // With flag 0x1000 the value is wrapped to the field width, and the first
                        // baseline sits one line height plus 2 points below the top. For height 20
                        // and size 10 that is 20 − 2 − 12 = 6.
                        lines = font.FontData.WrapText(value, width, font.FontSize);
                        baseline = (height - 2.0) - (font.FontSize * lineSpacing);
                    }
                    else
                    {
                        lines.Add(value);
                        // A single line is centred vertically using the cap height in thousandths
                        // of an em. For height 20, cap height 700 and size 10: (20 − 7) / 2 = 6.5.
                        baseline = (height - ((font.FontData.CapHeight * font.FontSize) / 1000.0)) / 2.0;
                        // Comb layout applies only to single-line fields with flag 0x1000000 and a
                        // positive /MaxLen.
                        comb = ((fieldFlags & 0x1000000) == 0x1000000) && (maxLen > 0);
                    }
                }
                double cellWidth = 0.0;
                if (comb)
                {
                    // Each character gets an equal cell. For width 100 and /MaxLen 10 the cell is
                    // 10 wide.
                    cellWidth = width / (maxLen);
                }
                // A field too short for the text would give a negative baseline, so the baseline
                // is clamped to 1.
                if (baseline < 0.0)
                {
                    baseline = 1.0;
                }
                double offsetY = baseline;
                double offsetX = 2.0;
                double previousX = 0.0;
                for (int i = 0; i < lines.Count; i++)
                {
                    switch (quadding)
                    {
                        case 0:
                            offsetX = 2.0;
                            break;

                        case 1:
                            // Centring leaves 2 points of padding on each side. For width 100 and
                            // a 40-wide line, (100 − 4 − 40) / 2 = 28. Right alignment gives 100 −
                            // 2 − 40 = 58.
                            offsetX = ((((width - 2.0) - 2.0) - font.FontData.MeasureString(lines[i], font.FontSize)) / 2.0);
                            break;

                        case 2:
                            offsetX = (width - 2.0) - font.FontData.MeasureString(lines[i], font.FontSize);
                            break;
                    }
                    if (comb)
                    {
                        // In comb mode the first character starts a quarter cell past the
                        // alignment offset. Each later Td moves exactly one cell to the right on
                        // the same line, because Td is relative to the previous position and
                        // offsetY becomes 0.
                        offsetX += cellWidth / 4.0;
                        for (int j = 0; j < lines[i].Length; j++)
                        {
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[] { offsetX, offsetY });
                            // Each comb character is encoded on its own as a single byte with code
                            // page 0x4e4, with no wide-character branch.
                            string encoded = global::PdfUtilities.PdfStringUtilities.ToHexLiteral(Encoding.GetEncoding(0x4e4).GetBytes(lines[i].Substring(j, 1)));
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { encoded });
                            offsetX = cellWidth;
                            offsetY = 0.0;
                        }
                    }
                    else
                    {
                        // Td is relative to the start of the previous line, so the previous x
                        // offset is subtracted to reach the absolute alignment position.
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[] { offsetX - previousX, offsetY });
                        byte[] bytes = null;
                        // Text with wide characters is written as UTF-16 big-endian with a leading
                        // byte-order mark. Other text uses the single-byte code page 0x4e4. In
                        // both cases the bytes become a hex string literal.
                        if (FilterHelpers.ContainsWideChar(lines[i]))
                        {
                            bytes = Encoding.BigEndianUnicode.GetBytes("\ufeff" + lines[i]);
                        }
                        else
                        {
                            bytes = Encoding.GetEncoding(0x4e4).GetBytes(lines[i]);
                        }
                        string encoded = global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { encoded });
                    }
                    previousX = offsetX;
                    // After the first line, every Td moves down by one line spacing. For size 10
                    // this is −12.
                    offsetY = -font.FontSize * lineSpacing;
                }
            }
            builder.Append("ET\nEMC\n");

            return builder;
        }

        /// <summary>
        /// Draws the options of a list box starting at /TI, one per line, from the top of the
        /// widget down. Before the text block, it fills a highlight bar behind the option that
        /// matches /V when that option is in the visible range. Options are read from /Opt, either
        /// as [export, display] pairs or as plain strings.
        /// </summary>
        private static StringBuilder BuildListBoxContent(PDFDictionary field, PDFDictionary widget, AcroFormFont font)
        {
            StringBuilder builder = new StringBuilder();
            field.GetInt("/Ff", 0);
            PdfRectangle rect = (widget["/Rect"] as PDFArray).GetRectangle();
            int rotation = 0;
            PDFDictionary characteristics = widget.GetDictionary("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.GetInt("/R", 0);
            }
            double width = rect.Width;
            double height = rect.Height;
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            string value = field.GetText("/V", null);
            // A negative /TI is treated as 0. Options before the top index are skipped entirely.
            int topIndex = Math.Max(0, field.GetInt("/TI", 0));
            int selectedIndex = -1;
            List<string> items = new List<string>();
            PDFArray options = field["/Opt"] as PDFArray;
            if (options != null)
            {
                for (int i = topIndex; i < options.Length; i++)
                {
                    string exportValue = null;
                    string displayValue = null;
                    PDFArray pair = options[i] as PDFArray;
                    if (pair != null)
                    {
                        PDFString exportString = pair[0] as PDFString;
                        if (exportString != null)
                        {
                            exportValue = exportString.Value;
                        }
                        PDFString displayString = pair[1] as PDFString;
                        if (displayString != null)
                        {
                            displayValue = displayString.Value;
                        }
                        // When a pair has no export string, the display string doubles as the
                        // export value. A pair with neither is skipped.
                        if (exportValue == null)
                        {
                            exportValue = displayValue;
                        }
                    }
                    else
                    {
                        PDFString option = options[i] as PDFString;
                        if (option != null)
                        {
                            exportValue = option.Value;
                            displayValue = exportValue;
                        }
                    }
                    if (exportValue != null)
                    {
                        items.Add(displayValue);
                        // Only the first option whose export value equals /V is selected.
                        // selectedIndex holds the position in /Opt, not in items.
                        if ((exportValue == value) && (selectedIndex == -1))
                        {
                            selectedIndex = i;
                        }
                    }
                }
            }
            // A size of 0 in /DA means auto-size. A fixed 10pt is used instead.
            bool autoSize = font.FontSize == 0.0;
            if (autoSize)
            {
                font.FontSize = 10.0;
            }
            // Rows are 1.1 times the font size. For height 50 and size 10, 50 / 11 truncates to 4
            // visible rows.
            int visibleCount = (int)(height / (font.FontSize * 1.100000023841858));
            if ((selectedIndex >= topIndex) && (selectedIndex < (topIndex + visibleCount)))
            {
                // The bar for row k (counted from the top index) has its bottom at height − 11(k +
                // 1) − 1 for size 10. For height 50 and k = 0 that is 38, with a bar 11 high
                // starting 2 points from the left.
                double highlightY = (height - ((font.FontSize * 1.100000023841858) * ((selectedIndex - topIndex) + 1))) - (font.FontSize * 0.10000000149011612);
                Color highlight = SystemColors.Highlight;
                // The highlight colour is the system highlight colour, scaled from 0–255 to the
                // 0–1 range. It is wrapped in q/Q so the fill colour does not leak into the text.
                builder.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.#####} {1:0.#####} {2:0.#####} rg 2 {3:0.#####} {4:0.#####} {5:0.#####} re f Q", new object[] { (highlight.R) / 255f, (highlight.G) / 255f, (highlight.B) / 255f, highlightY, width, font.FontSize * 1.100000023841858 });
            }
            builder.Append("/Tx BMC\nBT\n");
            builder.Append(font.DefaultAppearance + "\n");
            if (autoSize)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[] { font.FontLabel, font.FontSize });
            }
            // The first row's baseline sits one row height below the top. Each item then moves
            // down one row with a relative Td.
            double textY = height - (font.FontSize * 1.100000023841858);
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[] { 2.0, textY });
            for (int j = 0; j < items.Count; j++)
            {
                byte[] bytes = null;
                if (FilterHelpers.ContainsWideChar(items[j]))
                {
                    bytes = Encoding.BigEndianUnicode.GetBytes("\ufeff" + items[j]);
                }
                else
                {
                    bytes = Encoding.GetEncoding(0x4e4).GetBytes(items[j]);
                }
                string encoded = global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { encoded });
                builder.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", new object[] { -font.FontSize * 1.100000023841858 });
            }
            builder.Append("ET\nEMC\n");
            return builder;
        }

        /// <summary>
        /// Draws the single visible text of a drop-down: the display string of the first /Opt entry
        /// whose export value matches /V, or the raw /V when nothing matches. The text is placed 2
        /// points from the left and roughly centred vertically.
        /// </summary>
        private static StringBuilder BuildDropDownListContent(PDFDictionary field, PDFDictionary widget, AcroFormFont font)
        {
            StringBuilder builder = new StringBuilder();
            field.GetInt("/Ff", 0);
            PdfRectangle rect = (widget["/Rect"] as PDFArray).GetRectangle();
            int rotation = 0;
            PDFDictionary characteristics = widget.GetDictionary("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.GetInt("/R", 0);
            }
            double width = rect.Width;
            double height = rect.Height;
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            string value = field.GetText("/V", null);
            // With no /V, the drop-down shows an empty string.
            string displayText = (value == null) ? "" : value;
            PDFArray options = field["/Opt"] as PDFArray;
            if (options != null)
            {
                for (int i = 0; i < options.Length; i++)
                {
                    string exportValue = null;
                    string displayValue = null;
                    PDFArray pair = options[i] as PDFArray;
                    if (pair != null)
                    {
                        PDFString exportString = pair[0] as PDFString;
                        if (exportString != null)
                        {
                            exportValue = exportString.Value;
                        }
                        PDFString displayString = pair[1] as PDFString;
                        if (displayString != null)
                        {
                            displayValue = displayString.Value;
                        }
                        if (exportValue == null)
                        {
                            exportValue = displayValue;
                        }
                    }
                    else
                    {
                        PDFString option = options[i] as PDFString;
                        if (option != null)
                        {
                            exportValue = option.Value;
                            displayValue = exportValue;
                        }
                    }
                    // The search stops at the first match. A pair with an export value but no
                    // display string sets the text to null.
                    if ((exportValue != null) && (exportValue == value))
                    {
                        displayText = displayValue;
                        break;
                    }
                }
            }
            builder.Append("/Tx BMC\nBT\n");
            builder.Append(font.DefaultAppearance + "\n");
            // As with the text field, a size of 0 becomes 10 on the shared font object and is
            // stated with an explicit Tf after the /DA line.
            if (font.FontSize == 0.0)
            {
                font.FontSize = 10.0;
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[] { font.FontLabel, font.FontSize });
            }
            double textY = 0.0;
            if (font.CapHeight > 0.0)
            {
                // For height 20, cap height 700 and size 10: (20 − (7 + 0.25)) / 2 = 6.375. When
                // the cap height is not positive, the text sits at y = 0.
                textY = (height - (((font.CapHeight * font.FontSize) / 1000.0) + (2.5 / font.FontSize))) / 2.0;
            }
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[] { 2.0, textY });
            byte[] bytes = null;
            if (FilterHelpers.ContainsWideChar(displayText))
            {
                bytes = Encoding.BigEndianUnicode.GetBytes("\ufeff" + displayText);
            }
            else
            {
                bytes = Encoding.GetEncoding(0x4e4).GetBytes(displayText);
            }
            // The text is encoded the same way as the other builders: UTF-16 big-endian with a
            // byte-order mark for wide characters, otherwise code page 0x4e4, written as a hex
            // literal.
            string encoded = global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { encoded });
            builder.Append("ET\nEMC\n");
            
            return builder;
        }
    }
}
