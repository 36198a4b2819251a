/*
 * Builds PDF content-stream text that draws the visible value of a text field, a list box and a
 * combo box. Each builder reads the widget's /Rect and optional /MK rotation to get a drawing
 * width and height, gathers the strings to show from the field's /V, /DV or /Opt entries, then
 * writes positioned text operators inside a /Tx marked-content BT…ET block. Strings are encoded as
 * UTF-16BE with a byte order mark when they hold wide characters, otherwise with code page 0x4e4,
 * and are hex-encoded for Tj. The text and combo builders set the passed font's Size to 10 when it
 * is zero.
 */
namespace AnnotationAppearances
{
    using ns16;
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using PdfFilters;
    using PdfImages;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Text;

    internal partial class AnnotationAppearanceBuilder
    {
        /// <summary>
        /// Lays out a text field value as one line, several wrapped lines, or one character per
        /// cell, and aligns each line by the quadding value.
        /// </summary>
        private static StringBuilder BuildTextFieldAppearance(PDFDictionary field, PDFDictionary widget, PdfFonts.FontInfo font)
        {
            StringBuilder builder = new StringBuilder();
            int flags = field.method_6("/Ff", 0);
            AnnotationRect rect = (widget["/Rect"] as PDFArray).method_9();
            int rotation = 0;
            PDFDictionary characteristics = widget.method_11("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.method_6("/R", 0);
            }
            double width = rect.method_4();
            double height = rect.method_5();
            // For a 90 or 270 degree rotation the text runs along the other side of the rectangle,
            // so width and height trade places; 180 and other values keep them.
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            // Falls back from /V to /DV and then to an empty string, so value is never null below.
            string value = field.method_8("/V", null);
            if (value == null)
            {
                value = field.method_8("/DV", "");
            }
            List<string> lines = new List<string>();
            builder.Append("/Tx BMC\nBT\n");
            if (font.Owner != null)
            {
                bool comb;
                int maxLength;
                double startY;
                double lineSpacing;
                double cellWidth;
                double offsetY;
                double offsetX;
                int lineIndex;
                int charIndex;
                byte[] charBytes;
                string charHex;
                byte[] lineBytes;
                string lineHex;
                // A zero size falls back to 10 and a Tf operator is written from font.Encoding;
                // otherwise font.Name is written as given.
                if (font.Size == 0.0)
                {
                    font.Size = 10.0;
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[] { font.Encoding, font.Size });
                }
                else
                {
                    builder.Append(font.Name + "\n");
                }
                comb = false;
                maxLength = field.method_6("/MaxLen", 0);
                // A /Q on the widget wins over the field's /Q; the field's value defaults to 0,
                // which is treated as left aligned.
                int quadding = widget.method_6("/Q", -1);
                if (quadding == -1)
                {
                    quadding = field.method_6("/Q", 0);
                }
                startY = 0.0;
                lineSpacing = 1.2000000476837158;
                // When the cap height is negative, lines stays empty and only the BT/ET frame is
                // written.
                if (font.GetCapHeight() >= 0.0)
                {
                    // With bit 0x1000 of /Ff set, method_40 splits the value into lines for the
                    // width, and the first baseline sits 2 units plus one line step below the top,
                    // e.g. height 100 and size 10 gives 100 - 2 - 12 = 86.
                    if ((flags & 0x1000) == 0x1000)
                    {
                        lines = font.Owner.method_40(value, width, font.Size);
                        startY = (height - 2.0) - (font.Size * lineSpacing);
                    }
                    else
                    {
                        lines.Add(value);
                        // Centres one line vertically using method_20 in thousandths of the font
                        // size, e.g. height 20, method_20 700, size 10 gives (20 - 7) / 2 = 6.5;
                        // comb layout needs bit 0x1000000 and a positive /MaxLen.
                        startY = (height - ((font.Owner.method_20() * font.Size) / 1000.0)) / 2.0;
                        comb = ((flags & 0x1000000) == 0x1000000) && (maxLength > 0);
                    }
                }
                cellWidth = 0.0;
                if (comb)
                {
                    // Each character gets an equal cell, e.g. width 100 and /MaxLen 5 give 20
                    // units per cell.
                    cellWidth = width / ((double) maxLength);
                }
                // A box too short for the text would give a negative baseline, so it is pinned 1
                // unit above the bottom.
                if (startY < 0.0)
                {
                    startY = 1.0;
                }
                offsetY = startY;
                offsetX = 2.0;
                double previousX = 0.0;
                for (lineIndex = 0; lineIndex < lines.Count; lineIndex++)
                {
                    // Quadding 1 centres inside 2-unit margins, e.g. width 200 and text width 50
                    // give (200 - 4 - 50) / 2 = 73; 2 aligns right with a 2-unit margin; any other
                    // value keeps the previous offsetX.
                    switch (quadding)
                    {
                        case 0:
                            offsetX = 2.0;
                            break;

                        case 1:
                            offsetX = (width - 2.0 - 2.0 - font.Owner.method_41(lines[lineIndex], font.Size)) / 2.0;
                            break;

                        case 2:
                            offsetX = width - 2.0 - font.Owner.method_41(lines[lineIndex], font.Size);
                            break;
                    }
                    if (comb)
                    {
                        // The first character is moved a quarter cell into its cell.
                        offsetX += cellWidth / 4.0;
                        for (charIndex = 0; charIndex < lines[lineIndex].Length; charIndex++)
                        {
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[] { offsetX, offsetY });
                            charBytes = Encoding.GetEncoding(0x4e4).GetBytes(lines[lineIndex].Substring(charIndex, 1));
                            charHex = PdfHexEncoder.smethod_3(charBytes);
                            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { charHex });
                            // Td moves relative to the last text position, so after the first
                            // character each later one steps exactly one cell right on the same
                            // baseline.
                            offsetX = cellWidth;
                            offsetY = 0.0;
                        }
                    }
                    else
                    {
                        // Td is relative, so subtracting the previous line's x turns the absolute
                        // offsetX into a move from where the last line started.
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[] { offsetX - previousX, offsetY });
                        if (StreamFilters.HasWideChars(lines[lineIndex]))
                        {
                            lineBytes = Encoding.BigEndianUnicode.GetBytes("\xfeff" + lines[lineIndex]);
                        }
                        else
                        {
                            lineBytes = Encoding.GetEncoding(0x4e4).GetBytes(lines[lineIndex]);
                        }
                        lineHex = PdfHexEncoder.smethod_3(lineBytes);
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { lineHex });
                    }
                    previousX = offsetX;
                    // After the first line offsetY becomes a downward step of 1.2 times the font
                    // size, e.g. -12 for size 10.
                    offsetY = -font.Size * lineSpacing;
                }
            }
            builder.Append("ET\nEMC\n");
            return builder;
        }

        /// <summary>
        /// Lists the /Opt entries from the /TI top index downward and fills a highlight bar behind
        /// the entry whose export value matches /V.
        /// </summary>
        private static StringBuilder BuildListBoxAppearance(PDFDictionary field, PDFDictionary widget, PdfFonts.FontInfo font)
        {
            Color highlight;
            double highlightY;
            int index;
            byte[] itemBytes;
            string itemHex;
            StringBuilder builder = new StringBuilder();
            field.method_6("/Ff", 0);
            AnnotationRect rect = (widget["/Rect"] as PDFArray).method_9();
            int rotation = 0;
            PDFDictionary characteristics = widget.method_11("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.method_6("/R", 0);
            }
            double width = rect.method_4();
            double height = rect.method_5();
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            string value = field.method_8("/V", null);
            int topIndex = field.method_6("/TI", 0);
            int selectedIndex = -1;
            List<string> items = new List<string>();
            PDFArray options = field["/Opt"] as PDFArray;
            if (options != null)
            {
                // Entries before /TI are skipped, so items[0] is drawn in the first row while
                // selectedIndex stays an absolute /Opt index.
                for (index = topIndex; index < options.method_0(); index++)
                {
                    string exportValue = null;
                    string displayText = null;
                    // A two-element entry holds export value then display text; a missing export
                    // value takes the display text, and a plain string serves as both.
                    PDFArray pair = options[index] as PDFArray;
                    if (pair != null)
                    {
                        PDFString exportString = pair[0] as PDFString;
                        if (exportString != null)
                        {
                            exportValue = exportString.method_0();
                        }
                        PDFString displayString = pair[1] as PDFString;
                        if (displayString != null)
                        {
                            displayText = displayString.method_0();
                        }
                        if (exportValue == null)
                        {
                            exportValue = displayText;
                        }
                    }
                    else
                    {
                        PDFString option = options[index] as PDFString;
                        if (option != null)
                        {
                            exportValue = option.method_0();
                            displayText = exportValue;
                        }
                    }
                    if (exportValue != null)
                    {
                        items.Add(displayText);
                        // Only the first matching entry is selected when several share the same
                        // export value.
                        if ((exportValue == value) && (selectedIndex == -1))
                        {
                            selectedIndex = index;
                        }
                    }
                }
            }
            // Each row is 1.1 times the font size; the cast truncates, e.g. height 50 and size 10
            // give 50 / 11 = 4 visible rows.
            int visibleCount = (int)(height / (((double) font.Size) * 1.100000023841858));
            if ((selectedIndex >= topIndex) && (selectedIndex < (topIndex + visibleCount)))
            {
                // The bar's bottom is one row per position below the top, less a tenth of the font
                // size, e.g. height 50, size 10, first row gives 50 - 11 - 1 = 38.
                highlightY = height - ((font.Size * 1.100000023841858) * ((selectedIndex - topIndex) + 1)) - (font.Size * 0.10000000149011612);
                highlight = SystemColors.Highlight;
                // The system highlight colour is scaled to 0..1 for rg, and q/Q keep this fill
                // colour from reaching the text drawn after it.
                builder.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.#####} {1:0.#####} {2:0.#####} rg 2 {3:0.#####} {4:0.#####} {5:0.#####} re f Q", new object[] { highlight.R / 255f, highlight.G / 255f, highlight.B / 255f, highlightY, width, font.Size * 1.100000023841858 });
            }
            builder.Append("/Tx BMC\nBT\n");
            builder.Append(font.Name + "\n");
            // The first baseline sits one row below the top edge, 2 units in from the left.
            double firstLineY = height - (font.Size * 1.100000023841858);
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[] { 2, firstLineY });
            for (index = 0; index < items.Count; index++)
            {
                if (StreamFilters.HasWideChars(items[index]))
                {
                    itemBytes = Encoding.BigEndianUnicode.GetBytes("\xfeff" + items[index]);
                }
                else
                {
                    itemBytes = Encoding.GetEncoding(0x4e4).GetBytes(items[index]);
                }
                itemHex = PdfHexEncoder.smethod_3(itemBytes);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { itemHex });
                // Every entry, including the last, is followed by a relative move one row down.
                builder.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", new object[] { -font.Size * 1.100000023841858 });
            }
            builder.Append("ET\nEMC\n");
            return builder;
        }

        /// <summary>
        /// Draws the single line shown by a combo box: the display text of the /Opt entry matching
        /// /V, or /V itself, or an empty string.
        /// </summary>
        private static StringBuilder BuildComboBoxAppearance(PDFDictionary field, PDFDictionary widget, PdfFonts.FontInfo font)
        {
            int index;
            string hex;
            StringBuilder builder = new StringBuilder();
            field.method_6("/Ff", 0);
            AnnotationRect rect = (widget["/Rect"] as PDFArray).method_9();
            int rotation = 0;
            PDFDictionary characteristics = widget.method_11("/MK", null);
            if (characteristics != null)
            {
                rotation = characteristics.method_6("/R", 0);
            }
            double width = rect.method_4();
            double height = rect.method_5();
            if ((rotation == 90) || (rotation == 270))
            {
                double swap = width;
                width = height;
                height = swap;
            }
            string value = field.method_8("/V", null);
            string text = (value == null) ? "" : value;
            PDFArray options = field["/Opt"] as PDFArray;
            if (options != null)
            {
                for (index = 0; index < options.method_0(); index++)
                {
                    string exportValue = null;
                    string displayText = null;
                    PDFArray pair = options[index] as PDFArray;
                    if (pair != null)
                    {
                        PDFString exportString = pair[0] as PDFString;
                        if (exportString != null)
                        {
                            exportValue = exportString.method_0();
                        }
                        PDFString displayString = pair[1] as PDFString;
                        if (displayString != null)
                        {
                            displayText = displayString.method_0();
                        }
                        if (exportValue == null)
                        {
                            exportValue = displayText;
                        }
                    }
                    else
                    {
                        PDFString option = options[index] as PDFString;
                        if (option != null)
                        {
                            exportValue = option.method_0();
                            displayText = exportValue;
                        }
                    }
                    // The first option whose export value equals /V supplies its display text and
                    // ends the search; with no match the raw /V is kept.
                    if ((exportValue != null) && (exportValue == value))
                    {
                        text = displayText;
                        break;
                    }
                }
            }
            builder.Append("/Tx BMC\nBT\n");
            // font.Name is written before the zero-size check, so a zero size leads to both that
            // line and a Tf line for size 10.
            builder.Append(font.Name + "\n");
            if (font.Size == 0.0)
            {
                font.Size = 10.0;
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[] { font.Encoding, font.Size });
            }
            double offsetY = 0.0;
            if (font.GetCapHeight() > 0.0)
            {
                // Centres the baseline using the cap height in thousandths of the font size, e.g.
                // height 20, cap height 700, size 10 gives (20 - 7 - 0.25) / 2 = 6.375; a cap
                // height of zero or less leaves the baseline at the bottom.
                offsetY = (height - ((font.GetCapHeight() * font.Size) / 1000.0) - (2.5 / font.Size)) / 2.0;
            }
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[] { 2, offsetY });
            byte[] bytes = null;
            // Wide characters need UTF-16BE with the leading FE FF marker; other text fits the
            // single-byte code page.
            if (StreamFilters.HasWideChars(text))
            {
                bytes = Encoding.BigEndianUnicode.GetBytes("\xfeff" + text);
            }
            else
            {
                bytes = Encoding.GetEncoding(0x4e4).GetBytes(text);
            }
            hex = PdfHexEncoder.smethod_3(bytes);
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[] { hex });
            builder.Append("ET\nEMC\n");
            return builder;
        }
    }
}
