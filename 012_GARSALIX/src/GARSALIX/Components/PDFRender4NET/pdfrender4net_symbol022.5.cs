/*
 * Builds PDF form-field appearance streams from field and widget dictionaries. The internal method
 * resolves a field's default appearance. It walks the /Parent chain for a /DA string, takes the
 * font name and size from its last Tf operator, and finds a resource dictionary, adding one with a
 * Helvetica entry to the field when none exists. It then loads the font object, optionally through
 * a caller-supplied cache. The private method takes that result, writes border and background
 * painting plus the /DA text, then picks by /FT and /Ff which builder appends the text: text box,
 * list box or combo box. The resolver has to run first, because the builders read the font and
 * size it sets and replace a size of 0 with 10 in that shared object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using FieldAppearance = pdfrender4net_symbol03.pdfrender4net_symbol04;
using PdfArray = pdfrender4net_symbol031.pdfrender4net_symbol021;
using PdfDictionary = pdfrender4net_symbol041.ag;
using PdfFont = pdfrender4net_symbol021.pdfrender4net_symbol051;
using PdfRectangle = pdfrender4net_symbol041.pdfrender4net_symbol08;
using PdfString = pdfrender4net_symbol021.aj;
using PdfStringWriter = pdfrender4net_symbol041.pdfrender4net_symbol001;
using TextHelper = pdfrender4net_symbol00.pdfrender4net_symbol031;

// ReSharper disable once CheckNamespace

namespace GARSALIX.Components.PDFRender4NET
{
    using PdfIndirectObject = pdfrender4net_symbol02.pdfrender4net_symbol021;

    internal partial class pdfrender4net_symbol022
    {
        #region Internal Static Methods
        /// <summary>
        /// Returns a new appearance object on each call. It may add a /DR entry to the field as a
        /// side effect. The cache, when given, is keyed by the string form of the font dictionary,
        /// and fontOption is passed through unchanged to font creation.
        /// </summary>
        internal static FieldAppearance pdfrender4net_symbol00(PdfDictionary field, PdfDictionary widget, Hashtable fontCache, bool fontOption)
        {
            FieldAppearance appearance = new FieldAppearance();
            // The field's own /DA comes first; an empty result starts the search through its
            // ancestors below.
            appearance.pdfrender4net_symbol00(field.pdfrender4net_symbol01("/DA", ""));
            PdfDictionary parent;
            if (appearance.pdfrender4net_symbol00().Length == 0)
            {
                // Walks upward and stops at the first ancestor with a non-empty /DA, so the
                // nearest definition wins over those higher up.
                for (parent = field.pdfrender4net_symbol01("/Parent", (PdfDictionary)null); parent != null; parent = parent.pdfrender4net_symbol01("/Parent", (PdfDictionary)null))
                {
                    appearance.pdfrender4net_symbol00(parent.pdfrender4net_symbol01("/DA", ""));
                    if (appearance.pdfrender4net_symbol00().Length > 0)
                    {
                        break;
                    }
                }
            }
            if (appearance.pdfrender4net_symbol00().Length > 0)
            {
                string[] tokens = appearance.pdfrender4net_symbol00().Split(new char[]
                {
                    ' ',
                    '\r',
                    '\n',
                    '\t'
                }, StringSplitOptions.RemoveEmptyEntries);
                // Scanning backwards picks the last Tf operator. For "/Helv 12 Tf 0 g" the tokens
                // are [/Helv, 12, Tf, 0, g]; Tf is at index 2, so the name is /Helv and the size
                // is 12. The size is parsed with the invariant culture, so "12.5" reads the same
                // under any locale.
                for (int i = tokens.Length - 1; i >= 0; i--)
                {
                    if (tokens[i] == "Tf")
                    {
                        appearance.pdfrender4net_symbol01(tokens[i - 2]);
                        appearance.pdfrender4net_symbol00(double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture));
                        break;
                    }
                }
            }
            // With no Tf in the string, or no /DA anywhere, the name falls back to /Helvetica at
            // size 10.
            if (appearance.pdfrender4net_symbol01() == null)
            {
                appearance.pdfrender4net_symbol01("/Helvetica");
                appearance.pdfrender4net_symbol00(10.0);
            }
            // The resource search order is the field, then each ancestor, then the widget, then
            // the /Resources of the page in /P.
            PdfDictionary resources = field.pdfrender4net_symbol01("/DR", (PdfDictionary)null);
            if (resources == null)
            {
                parent = field.pdfrender4net_symbol01("/Parent", (PdfDictionary)null);
                while (parent != null)
                {
                    resources = parent.pdfrender4net_symbol01("/DR", (PdfDictionary)null);
                    if (resources != null)
                    {
                        break;
                    }
                    parent = parent.pdfrender4net_symbol01("/Parent", (PdfDictionary)null);
                }
            }
            if (resources == null && widget != null)
            {
                resources = widget.pdfrender4net_symbol01("/DR", (PdfDictionary)null);
            }
            if (resources == null)
            {
                PdfDictionary page = field.pdfrender4net_symbol01("/P", (PdfDictionary)null);
                if (page != null)
                {
                    resources = page.pdfrender4net_symbol01("/Resources", (PdfDictionary)null);
                }
                if (resources == null)
                {
                    // When nothing is found, a Type1 Helvetica font with WinAnsi encoding is
                    // registered under the current font name and stored as the field's /DR. The
                    // lookup at the /Font step below then finds it, and later calls for this field
                    // reuse it.
                    var defaultFont = new PdfIndirectObject();
                    defaultFont.pdfrender4net_symbol06().cav("/Type", "/Font");
                    defaultFont.pdfrender4net_symbol06().cav("/Subtype", "/Type1");
                    defaultFont.pdfrender4net_symbol06().cav("/BaseFont", "/Helvetica");
                    defaultFont.pdfrender4net_symbol06().cav("/Encoding", "/WinAnsiEncoding");
                    var fonts = new PdfDictionary();
                    fonts.caz(appearance.pdfrender4net_symbol01(), defaultFont);
                    resources = new PdfDictionary();
                    resources.cay("/Font", fonts);
                    field.cay("/DR", resources);
                }
            }
            // Every path above leaves a resource dictionary, so in practice only an empty font
            // name skips font loading.
            if (resources != null && appearance.pdfrender4net_symbol01() != null && appearance.pdfrender4net_symbol01().Length > 0)
            {
                PdfDictionary fontResources = resources.pdfrender4net_symbol01("/Font", (PdfDictionary)null);
                if (fontResources != null)
                {
                    // A missing name, or an entry that is not an indirect object, gives null here
                    // and leads to the substitute below.
                    appearance.pdfrender4net_symbol00(fontResources.pdfrender4net_symbol01(appearance.pdfrender4net_symbol01()) as PdfIndirectObject);
                    if (appearance.pdfrender4net_symbol00() == null)
                    {
                        // The substitute is built fresh on each call and is not stored in the
                        // resources. "Bold" anywhere in the name (case-sensitive) selects
                        // Helvetica-Bold, so /ArialBold maps to Helvetica-Bold and /Arial to
                        // Helvetica.
                        var substituteFont = new PdfIndirectObject();
                        substituteFont.pdfrender4net_symbol06(-2L);
                        substituteFont.pdfrender4net_symbol06().cav("/Type", "/Font");
                        substituteFont.pdfrender4net_symbol06().cav("/Subtype", "/Type1");
                        if (appearance.pdfrender4net_symbol01().IndexOf("Bold") != -1)
                        {
                            substituteFont.pdfrender4net_symbol06().cav("/BaseFont", "/Helvetica-Bold");
                        }
                        else
                        {
                            substituteFont.pdfrender4net_symbol06().cav("/BaseFont", "/Helvetica");
                        }
                        substituteFont.pdfrender4net_symbol06().cav("/Encoding", "/WinAnsiEncoding");
                        appearance.pdfrender4net_symbol00(substituteFont);
                    }
                    if (fontCache != null)
                    {
                        // Fields that share one font dictionary reuse one font object. A null
                        // result from creation is not cached, so creation is tried again on the
                        // next call.
                        appearance.pdfrender4net_symbol00(fontCache[appearance.pdfrender4net_symbol00().pdfrender4net_symbol06().ToString()] as PdfFont);
                        if (appearance.pdfrender4net_symbol00() == null)
                        {
                            appearance.pdfrender4net_symbol00(PdfFont.pdfrender4net_symbol01(appearance.pdfrender4net_symbol00().pdfrender4net_symbol06(), fontOption));
                            if (appearance.pdfrender4net_symbol00() != null)
                            {
                                fontCache[appearance.pdfrender4net_symbol00().pdfrender4net_symbol06().ToString()] = appearance.pdfrender4net_symbol00();
                            }
                        }
                    }
                    else
                    {
                        // Without a cache, a new font object is created on every call.
                        appearance.pdfrender4net_symbol00(PdfFont.pdfrender4net_symbol01(appearance.pdfrender4net_symbol00().pdfrender4net_symbol06(), fontOption));
                    }
                }
            }
            return appearance;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Produces the complete content stream for one widget. The widget must carry a /Rect
        /// array. The border and background are drawn first, then the /DA operators, then any
        /// field-specific text, and the whole text is returned as ASCII bytes.
        /// </summary>
        private static byte[] pdfrender4net_symbol00(PdfDictionary field, PdfDictionary widget, FieldAppearance appearance)
        {
            var builder = new StringBuilder();
            var borderWidth = 0.0;
            var hasBackground = false;
            bool hasBorder = false;
            int rotation = 0;
            // Only the width and height of /Rect are used; drawing starts at the origin of the
            // appearance's own space.
            PdfRectangle rect = (widget.pdfrender4net_symbol01("/Rect") as PdfArray).caf();
            PdfDictionary mk = widget.pdfrender4net_symbol01("/MK", (PdfDictionary)null);
            if (mk != null)
            {
                rotation = mk.pdfrender4net_symbol01("/R", 0);
                // The component count selects the colour operator: 1 is gray, 3 is RGB, 4 is CMYK.
                // Uppercase operators set the stroke colour and lowercase ones the fill colour.
                // Any other count writes no colour but still sets the flag.
                PdfArray borderColor = (mk.pdfrender4net_symbol01("/BC") as PdfArray);
                if (borderColor != null)
                {
                    // A border colour alone implies a width of 1 unless /BS gives another value.
                    borderWidth = 1.0;
                    double[] components = borderColor.cae();
                    hasBorder = true;
                    if (components.Length == 1)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} G\n", components[0]);
                    }
                    if (components.Length == 3)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", components[0], components[1], components[2]);
                    }
                    if (components.Length == 4)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} K\n", components[0], components[1], components[2], components[3]);
                    }
                }
                PdfArray backgroundColor = (mk.pdfrender4net_symbol01("/BG") as PdfArray);
                if (backgroundColor != null)
                {
                    double[] components = backgroundColor.cae();
                    hasBackground = true;
                    if (components.Length == 1)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", components[0]);
                    }
                    if (components.Length == 3)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", components[0], components[1], components[2]);
                    }
                    if (components.Length == 4)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", components[0], components[1], components[2], components[3]);
                    }
                }
            }
            PdfDictionary borderStyle = widget.pdfrender4net_symbol01("/BS", (PdfDictionary)null);
            if (borderStyle != null)
            {
                // The current width is the default here, so an absent /W keeps 1 with /BC, or 0
                // without it.
                borderWidth = borderStyle.pdfrender4net_symbol06("/W", borderWidth);
            }
            // The paint operator is chosen here. A width of 0 gives f (fill only), a border with a
            // background gives B, and a border alone gives s. The rectangle is inset by half the
            // width so the stroke stays inside: a 100×20 box with border 1 gives "0.5 0.5 99 19
            // re".
            if ((borderWidth > 0.0 && hasBorder) || hasBackground)
            {
                string paintOperator = "B";
                if (borderWidth == 0.0)
                {
                    paintOperator = "f";
                }
                else if (hasBorder)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
                    if (!hasBackground)
                    {
                        paintOperator = "s";
                    }
                }
                double x = borderWidth / 2.0;
                double y = borderWidth / 2.0;
                double width = rect.pdfrender4net_symbol04() - borderWidth;
                double height = rect.pdfrender4net_symbol05() - borderWidth;
                // Rotation 90 or 270 swaps the sides, so 99×19 becomes 19×99, matching the turned
                // coordinate space.
                if (rotation == 90 || rotation == 270)
                {
                    double swap = width;
                    width = height;
                    height = swap;
                }
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", x, y, width, height, paintOperator);
            }
            // The widget's /DA is used first, then the field's; there is no parent walk here. The
            // string is written verbatim, so its font and colour apply to the text that follows.
            string defaultAppearance = widget.pdfrender4net_symbol01("/DA", "");
            if (defaultAppearance.Length == 0)
            {
                defaultAppearance = field.pdfrender4net_symbol01("/DA", "");
            }
            builder.Append(defaultAppearance + "\n");
            string fieldType = field.pdfrender4net_symbol01("/FT", "");
            int flags = field.pdfrender4net_symbol01("/Ff", 0);
            // Maps /FT and the PDF field flags to a kind: 65536 is pushbutton, 32768 is radio, and
            // 131072 is combo. Radio requires the pushbutton bit to be clear, and any /Ch without
            // the combo bit is a list box. Unmatched types keep their /FT string.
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
            // Only text, list and combo kinds get text content; buttons get just the box and the
            // /DA operators.
            if (fieldType == "TextBox")
            {
                StringBuilder textBox = BuildTextBox(field, widget, appearance);
                builder.Append(textBox.ToString());
            }
            if (fieldType == "ListBox")
            {
                StringBuilder listBox = BuildListBox(field, widget, appearance);
                builder.Append(listBox.ToString());
            }
            if (fieldType == "DropDownList")
            {
                StringBuilder dropDown = BuildDropDownList(field, widget, appearance);
                builder.Append(dropDown.ToString());
            }
            return Encoding.ASCII.GetBytes(builder.ToString());
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// Writes the /Tx marked-content block for a text field. It handles wrapped multiline text,
        /// comb cells and /Q alignment within a 2-point margin.
        /// </summary>
        private static StringBuilder BuildTextBox(PdfDictionary field, PdfDictionary widget, FieldAppearance appearance)
        {
            StringBuilder builder = new StringBuilder();
            int flags = field.pdfrender4net_symbol01("/Ff", 0);
            PdfRectangle rect = (widget.pdfrender4net_symbol01("/Rect") as PdfArray).caf();
            int rotation = 0;
            PdfDictionary mk = widget.pdfrender4net_symbol01("/MK", (PdfDictionary)null);
            if (mk != null)
            {
                rotation = mk.pdfrender4net_symbol01("/R", 0);
            }
            double width = rect.pdfrender4net_symbol04();
            double height = rect.pdfrender4net_symbol05();
            double swap;
            if (rotation == 90 || rotation == 270)
            {
                swap = width;
                width = height;
                height = swap;
            }
            // /V is used first, then /DV, then an empty string.
            string value = field.pdfrender4net_symbol01("/V", (string)null);
            if (value == null)
            {
                value = field.pdfrender4net_symbol01("/DV", "");
            }
            List<string> lines = new List<string>();
            builder.Append("/Tx BMC\nBT\n");
            // When this value is null, only an empty BT/ET pair is written inside the marked
            // content.
            if (appearance.pdfrender4net_symbol00() != null)
            {
                // A size of 0 means auto-size. It is fixed at 10 and emitted as a Tf, and the new
                // size stays in the shared appearance object.
                if (appearance.pdfrender4net_symbol00() == 0.0)
                {
                    appearance.pdfrender4net_symbol00(10.0);
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", appearance.pdfrender4net_symbol01(), appearance.pdfrender4net_symbol00());
                }
                else
                {
                    builder.Append(appearance.pdfrender4net_symbol00() + "\n");
                }
                bool comb = false;
                int maxLength = field.pdfrender4net_symbol01("/MaxLen", 0);
                // A /Q on the widget overrides the field's; the default is 0, which is left
                // aligned.
                int alignment = widget.pdfrender4net_symbol01("/Q", -1);
                if (alignment == -1)
                {
                    alignment = field.pdfrender4net_symbol01("/Q", 0);
                }
                double startY = 0.0;
                // The line advance is about 1.2 times the font size.
                double lineSpacing = 1.2000000476837158;
                if (appearance.pdfrender4net_symbol01() >= 0.0)
                {
                    // Flag 4096 is multiline: the font object splits the value into lines for the
                    // box width. The first baseline sits 2 below the top minus one line, so height
                    // 40 at size 10 gives 40−2−12=26.
                    if ((flags & 4096) == 4096)
                    {
                        lines = appearance.pdfrender4net_symbol00().pdfrender4net_symbol01(value, width, appearance.pdfrender4net_symbol00());
                        startY = height - 2 - (appearance.pdfrender4net_symbol00() * lineSpacing);
                    }
                    else
                    {
                        // A single line is centred vertically using a font value in thousandths of
                        // the size. Height 20, value 700 and size 12 give (20−8.4)/2=5.8. Comb
                        // layout needs flag 16777216 and /MaxLen above 0.
                        lines.Add(value);
                        startY = (height - appearance.pdfrender4net_symbol00().pdfrender4net_symbol01() * appearance.pdfrender4net_symbol00() / 1000) / 2;
                        comb = (flags & 16777216) == 16777216 && maxLength > 0;
                    }
                }
                double cellWidth = 0.0;
                if (comb)
                {
                    // The width is divided into /MaxLen equal cells, so 100/5 gives 20 per
                    // character.
                    cellWidth = width / maxLength;
                }
                // Text taller than the box gives a negative start; clamping it to 1 keeps the
                // baseline inside.
                if (startY < 0.0)
                {
                    startY = 1.0;
                }
                double y = startY;
                double x = 2.0;
                double previousX = 0.0;
                int line;
                for (line = 0; line < lines.Count; line++)
                {
                    // Case 0 starts at 2. Case 1 centres between the 2-point margins: width 100
                    // and text width 40 give (100−4−40)/2=28. Case 2 right-aligns 2 from the edge.
                    // Other /Q values keep the previous x.
                    switch (alignment)
                    {
                        case 0:
                            x = 2.0;
                            break;
                        case 1:
                            x = (width - 2.0 - 2.0 - appearance.pdfrender4net_symbol00().pdfrender4net_symbol01(lines[line], appearance.pdfrender4net_symbol00())) / 2.0;
                            break;
                        case 2:
                            x = (width - 2.0 - appearance.pdfrender4net_symbol00().pdfrender4net_symbol01(lines[line], appearance.pdfrender4net_symbol00()));
                            break;
                    }
                    // Td is relative, so the first character moves to x plus a quarter cell, and
                    // each later one moves exactly one cell right with no vertical change.
                    // Left-aligned with 20-point cells, that is 7, then +20 each time.
                    if (comb)
                    {
                        x += cellWidth / 4;
                        for (int ch = 0; ch < lines[line].Length; ch++)
                        {
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", x, y);
                            byte[] charBytes = Encoding.GetEncoding(1252).GetBytes(lines[line].Substring(ch, 1));
                            string charText = PdfStringWriter.pdfrender4net_symbol01(charBytes);
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", charText);
                            x = cellWidth;
                            y = 0.0;
                        }
                    }
                    else
                    {
                        // Subtracting previousX turns the absolute x into a move from the previous
                        // line's start. After the first line, y is the negative line advance, so
                        // each line steps down by one line height.
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", x - previousX, y);
                        byte[] lineBytes = null;
                        // When the check is true, the line is encoded as UTF-16BE with a leading
                        // FEFF byte-order mark, as PDF text strings use. Otherwise it is encoded
                        // in code page 1252. The bytes are then turned into the string operand for
                        // Tj.
                        if (TextHelper.pdfrender4net_symbol00(lines[line]))
                        {
                            lineBytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + lines[line]);
                        }
                        else
                        {
                            lineBytes = Encoding.GetEncoding(1252).GetBytes(lines[line]);
                        }
                        string lineText = PdfStringWriter.pdfrender4net_symbol01(lineBytes);
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", lineText);
                    }
                    previousX = x;
                    y = -appearance.pdfrender4net_symbol00() * lineSpacing;
                }
            }
            builder.Append("ET\nEMC\n");
            return builder;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Writes the rows of a list box starting at /TI, and highlights the selected row when it
        /// falls within the rows that fit.
        /// </summary>
        private static StringBuilder BuildListBox(PdfDictionary field, PdfDictionary widget, FieldAppearance appearance)
        {
            StringBuilder builder = new StringBuilder();
            PdfRectangle rect = (widget.pdfrender4net_symbol01("/Rect") as PdfArray).caf();
            int rotation = 0;
            PdfDictionary mk = widget.pdfrender4net_symbol01("/MK", (PdfDictionary)null);
            if (mk != null)
            {
                rotation = mk.pdfrender4net_symbol01("/R", 0);
            }
            double width = rect.pdfrender4net_symbol04();
            double height = rect.pdfrender4net_symbol05();
            double swap;
            if (rotation == 90 || rotation == 270)
            {
                swap = width;
                width = height;
                height = swap;
            }
            string value = field.pdfrender4net_symbol01("/V", (string)null);
            // Items are collected from the top index on, so the first row drawn is /TI.
            // selectedIndex stays an absolute index into /Opt so it can be compared with the
            // visible window.
            int topIndex = field.pdfrender4net_symbol01("/TI", 0);
            int selectedIndex = -1;
            List<string> items = new List<string>();
            PdfArray options = (field.pdfrender4net_symbol01("/Opt") as PdfArray);
            if (options != null)
            {
                // /Opt entries are either [export display] pairs or single strings. A pair without
                // an export string uses its display text. Entries that give neither are skipped.
                for (int i = topIndex; i < options.pdfrender4net_symbol01(); i++)
                {
                    string exportValue = null;
                    string displayText = null;
                    PdfArray pair = (options.pdfrender4net_symbol01(i) as PdfArray);
                    if (pair != null)
                    {
                        PdfString first = (pair.pdfrender4net_symbol01(0) as PdfString);
                        if (first != null)
                        {
                            exportValue = first.pdfrender4net_symbol01();
                        }
                        PdfString second = (pair.pdfrender4net_symbol01(1) as PdfString);
                        if (second != null)
                        {
                            displayText = second.pdfrender4net_symbol01();
                        }
                        if (exportValue == null)
                        {
                            exportValue = displayText;
                        }
                    }
                    else
                    {
                        PdfString single = (options.pdfrender4net_symbol01(i) as PdfString);
                        if (single != null)
                        {
                            exportValue = single.pdfrender4net_symbol01();
                            displayText = exportValue;
                        }
                    }
                    if (exportValue != null)
                    {
                        items.Add(displayText);
                        // Only the first entry whose export value equals /V is selected.
                        if (exportValue == value && selectedIndex == -1)
                        {
                            selectedIndex = i;
                        }
                    }
                }
            }
            // A font size of 0 means auto-size in a default appearance. Here it is fixed at 10.
            bool autoSize = appearance.pdfrender4net_symbol00() == 0.0;
            if (autoSize)
            {
                appearance.pdfrender4net_symbol00(10.0);
            }
            // Each row is 1.1 times the font size, so height 55 at size 10 fits 55/11=5 rows.
            int visibleCount = (int)(height / (appearance.pdfrender4net_symbol00() * 1.100000023841858));
            if (selectedIndex >= topIndex && selectedIndex < topIndex + visibleCount)
            {
                // With the selected row at offset 0, height 55 and size 10, y is 55−11−1=43. A
                // one-row rectangle from x=2 is filled with the system highlight colour scaled to
                // 0–1, and q/Q keeps that fill colour from reaching the text.
                double highlightY = height - appearance.pdfrender4net_symbol00() * 1.100000023841858 * (selectedIndex - topIndex + 1) - appearance.pdfrender4net_symbol00() * 0.10000000149011612;
                Color highlight = SystemColors.Highlight;
                builder.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.#####} {1:0.#####} {2:0.#####} rg 2 {3:0.#####} {4:0.#####} {5:0.#####} re f Q", highlight.R / 255f, highlight.G / 255f, highlight.B / 255f, highlightY, width, appearance.pdfrender4net_symbol00() * 1.100000023841858);
            }
            builder.Append("/Tx BMC\nBT\n");
            builder.Append(appearance.pdfrender4net_symbol00() + "\n");
            if (autoSize)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", appearance.pdfrender4net_symbol01(), appearance.pdfrender4net_symbol00());
            }
            // The first baseline is one row below the top (44 in the example). Each item then
            // moves down one row, and every collected item is written, including those past the
            // visible count.
            double startY = height - appearance.pdfrender4net_symbol00() * 1.100000023841858;
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", 2, startY);
            for (int item = 0; item < items.Count; item++)
            {
                byte[] itemBytes = null;
                if (TextHelper.pdfrender4net_symbol00(items[item]))
                {
                    itemBytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + items[item]);
                }
                else
                {
                    itemBytes = Encoding.GetEncoding(1252).GetBytes(items[item]);
                }
                string itemText = PdfStringWriter.pdfrender4net_symbol01(itemBytes);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", itemText);
                builder.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", -appearance.pdfrender4net_symbol00() * 1.100000023841858);
            }
            builder.Append("ET\nEMC\n");
            return builder;
        }
        /// <summary>
        /// Writes the display text of the current /V choice for a combo box.
        /// </summary>
        private static StringBuilder BuildDropDownList(PdfDictionary field, PdfDictionary widget, FieldAppearance appearance)
        {
            StringBuilder builder = new StringBuilder();
            PdfRectangle rect = (widget.pdfrender4net_symbol01("/Rect") as PdfArray).caf();
            int rotation = 0;
            PdfDictionary mk = widget.pdfrender4net_symbol01("/MK", (PdfDictionary)null);
            if (mk != null)
            {
                rotation = mk.pdfrender4net_symbol01("/R", 0);
            }
            double width = rect.pdfrender4net_symbol04();
            double height = rect.pdfrender4net_symbol05();
            double swap;
            if (rotation == 90 || rotation == 270)
            {
                swap = width;
                width = height;
                height = swap;
            }
            string value = field.pdfrender4net_symbol01("/V", (string)null);
            // Without /V the box shows nothing. A /V that matches no option is shown as it is.
            string displayValue = value == null ? "" : value;
            PdfArray options = (field.pdfrender4net_symbol01("/Opt") as PdfArray);
            if (options != null)
            {
                // The first option whose export value equals /V supplies the display text, and the
                // search stops there.
                for (int i = 0; i < options.pdfrender4net_symbol01(); i++)
                {
                    string exportValue = null;
                    string displayText = null;
                    PdfArray pair = (options.pdfrender4net_symbol01(i) as PdfArray);
                    if (pair != null)
                    {
                        PdfString first = (pair.pdfrender4net_symbol01(0) as PdfString);
                        if (first != null)
                        {
                            exportValue = first.pdfrender4net_symbol01();
                        }
                        PdfString second = (pair.pdfrender4net_symbol01(1) as PdfString);
                        if (second != null)
                        {
                            displayText = second.pdfrender4net_symbol01();
                        }
                        if (exportValue == null)
                        {
                            exportValue = displayText;
                        }
                    }
                    else
                    {
                        PdfString single = (options.pdfrender4net_symbol01(i) as PdfString);
                        if (single != null)
                        {
                            exportValue = single.pdfrender4net_symbol01();
                            displayText = exportValue;
                        }
                    }
                    if (exportValue != null && exportValue == value)
                    {
                        displayValue = displayText;
                        break;
                    }
                }
            }
            builder.Append("/Tx BMC\nBT\n");
            builder.Append(appearance.pdfrender4net_symbol00() + "\n");
            // The Tf with size 10 is written after the line above, so it overrides any earlier
            // font setting.
            if (appearance.pdfrender4net_symbol00() == 0.0)
            {
                appearance.pdfrender4net_symbol00(10.0);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", appearance.pdfrender4net_symbol01(), appearance.pdfrender4net_symbol00());
            }
            double startY = 0.0;
            if (appearance.pdfrender4net_symbol01() > 0.0)
            {
                // Height 20, a value of 700 and size 10 give (20−7−0.25)/2=6.375. When the value
                // checked here is not positive, the baseline stays at 0.
                startY = (height - appearance.pdfrender4net_symbol01() * appearance.pdfrender4net_symbol00() / 1000 - 2.5 / appearance.pdfrender4net_symbol00()) / 2;
            }
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", 2, startY);
            byte[] valueBytes = null;
            if (TextHelper.pdfrender4net_symbol00(displayValue))
            {
                valueBytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + displayValue);
            }
            else
            {
                valueBytes = Encoding.GetEncoding(1252).GetBytes(displayValue);
            }
            string valueText = PdfStringWriter.pdfrender4net_symbol01(valueBytes);
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", valueText);
            builder.Append("ET\nEMC\n");
            return builder;
        }
        #endregion
    }
}
