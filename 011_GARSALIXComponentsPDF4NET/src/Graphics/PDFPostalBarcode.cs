/*
 * Base class for postal barcodes: rows of one-module bars that differ in height and vertical
 * position. Render reserves room for the text, sends each symbol through ExtractDrive, then writes
 * the text. ExtractDrive reads the symbol's element codes from encodingTable and fills one
 * rectangle per element code. Initialize only turns on enableCheckSum.
 */
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics 
{
	/// <summary>
	/// PDFPostalBarcode is a base class for all postal barcodes.
	/// </summary>
	/// <seealso cref="PDF1DBarcode"/>
    /// <seealso cref="PDFDataMatrix"/>
    /// <seealso cref="PDFPdf417"/>
    /// <seealso cref="PDFEanBarcode"/>
    /// <seealso cref="PDFQrCode"/>
    public abstract class PDFPostalBarcode : PDF1DBarcode
    {
        /// <summary>
        /// Element codes matched against each CleanMemory entry; any other value draws no rectangle
        /// but still takes up space.
        /// </summary>
        private const byte TrackerBar = 0;
        private const byte HalfBar = 1;
        private const byte FullBar = 2;
        private const byte AscenderBar = 3;
        private const byte DescenderBar = 6;

        /// <summary>
        /// Creates a new instance of the PDFPostalBarcode class.
        /// </summary>
	    public PDFPostalBarcode()
        {
	    }

	    /// <summary>
	    /// Creates a new instance of the PDFPostalBarcode class with the specified data.
	    /// </summary>
	    /// <param name="data">The data to encode.</param>
        public PDFPostalBarcode(string data) : base(data)
        {
	    }

        protected override void Initialize()
        {
            this.enableCheckSum = true;
        }

        /// <summary>
        /// Renders this barcode. 
	    /// </summary>
        protected override internal void Render()
        {
            // A zero bar width returns before the background is filled.
            string symb = GetBarcodeSymbols();
            if (GetBarcodeWidth() == 0)
            {
                return;
            }

            double textWidth = 0;
            double textFontSize = 0;
            // localy is the full Height; localHeight drops the quiet zones.
            double localy = Height;
            double localHeight = localy - (quietZoneBottom + quietZoneTop) * xDimension;
            double localWidth = Width;
            double ty = top + quietZoneBottom * xDimension;

            string barcodeText = GetBarcodeText();

            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                textWidth = font.GetStringWidth(barcodeText);
                textFontSize = font.Size;

                // Text takes its font size plus 1 from the bar height.
                localHeight = localHeight - textFontSize - 1;

                if (barcodeTextPosition == PDFBarcodeTextPosition.Top || barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded)
                {
                    // With text on top, the bars start below it; this y no longer adds the bottom
                    // quiet zone.
                    ty = top + textFontSize + 1;
                }
            }

            if (backgroundColor != null)
            {
                pdfPage.FillRectangle(left, top, localWidth, localy, backgroundColor);
            }

            double x = quietZoneLeft * xDimension;
            for (int i = 0; i < symb.Length; i++)
            {
                double val = ExtractDrive(symb[i], x, ty, localHeight, xDimension);
                // Between symbols, intercharacterGapSize modules are added on top of each symbol's
                // own advance.
                x += val + intercharacterGapSize * xDimension;
            }

            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                PDFStringVerticalAlign valign = barcodeTextPosition == PDFBarcodeTextPosition.Top || barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded
                    ? PDFStringVerticalAlign.Top
                    : PDFStringVerticalAlign.Bottom;
                // The text box spans the full height inside the quiet zones, aligned to the top or
                // bottom side chosen above.
                pdfPage.ShowText(barcodeText, font, left, top + quietZoneBottom * xDimension, Width, localy - (quietZoneBottom + quietZoneTop) * xDimension, textWidth, valign, textColor, backgroundColor);
            }
        }

        internal override double ExtractDrive(char incomingData0, double localx, double localy, double localYDimension, double localxDimension)
        {
            // Entries are cast through object to IconSet, so a non-null entry of another type
            // throws InvalidCastException; a null entry draws nothing and returns 0.
            IconSet code = (IconSet)(object)encodingTable[(int)incomingData0];
            double currentx = localx;
            localx = left + localx;
            if (code != null)
            {
                for (int i = 0; i < code.CleanMemory.Length; i++)
                {
                    // A half bar fills the part from localy + height/2 to the full height.
                    if (code.CleanMemory[i] == HalfBar)
                    {
                        pdfPage.FillRectangle(localx + barWidthReduction / 2, 
                            localy + localYDimension / 2, localxDimension - barWidthReduction, localYDimension / 2, 
                            barColor);
                    }

                    if (code.CleanMemory[i] == FullBar)
                    {
                        pdfPage.FillRectangle(localx + barWidthReduction / 2, localy,
                            localxDimension - barWidthReduction, localYDimension, barColor);
                    }

                    // An ascender fills 0–62.5% of the height from localy, a tracker fills
                    // 37.5%–62.5%, and a descender fills 37.5%–100%.
                    if (code.CleanMemory[i] == AscenderBar)
                    {
                        pdfPage.FillRectangle(localx + barWidthReduction / 2, localy,
                            localxDimension - barWidthReduction, 0.625 * localYDimension, barColor);
                    }

                    if (code.CleanMemory[i] == TrackerBar)
                    {
                        pdfPage.FillRectangle(localx + barWidthReduction / 2, localy + 0.375 * localYDimension,
                            localxDimension - barWidthReduction, 0.25 * localYDimension, barColor);
                    }

                    if (code.CleanMemory[i] == DescenderBar)
                    {
                        pdfPage.FillRectangle(localx + barWidthReduction / 2, localy + 0.375 * localYDimension,
                            localxDimension - barWidthReduction, 0.625 * localYDimension, barColor);
                    }

                    // Each element is one module wide plus one module of space, except after the
                    // last. So n elements span 2n−1 modules; 4 elements take 7.
                    localx = localx + localxDimension;

                    if (i != code.CleanMemory.Length - 1)
                    {
                        localx = localx + localxDimension;
                    }
                    
                } 
            }
            return localx - left - currentx;
        }
    }
}
