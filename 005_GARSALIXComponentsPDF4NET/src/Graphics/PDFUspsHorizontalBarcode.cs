/*
 * Draws a run of identical bars stacked along the vertical axis rather than side by side. Each
 * symbol becomes a rectangle yDimension wide and xDimension tall, and each next rectangle's
 * baseline moves by two xDimension units. GetActualWidth and GetActualHeight swap the usual roles
 * to match. Render replaces the base drawing with its own loop, which uses only the count of
 * symbols and never their characters.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents USPS Horizontal barcode
    /// </summary>
    public class PDFUspsHorizontalBarcode : PDF1DBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsHorizontalBarcode"/> class
        /// </summary>
        public PDFUspsHorizontalBarcode()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsHorizontalBarcode"/> class with value
        /// </summary>
        public PDFUspsHorizontalBarcode(string data)
            : base(data)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initiailizes the barcode
        /// </summary>
        protected override void Initialize()
        {
            QuietZones.Left = QuietZones.Right
                = QuietZones.Top = QuietZones.Bottom = 1;
            // The 'E' stop symbol is registered below with a single-entry pattern; the data itself
            // may contain only '1'.
            stopSymbol = 'E';
            barcodeTextPosition = PDFBarcodeTextPosition.None;
            allowedSymbols = "1";
            // Render uses these two values swapped: 72 becomes each bar's horizontal extent and 9
            // its thickness.
            xDimension = 9; yDimension = 72;
            intercharacterGapSize = 0;

            // Register outline-tables 
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 0x1, 0x1 });
            categoryCollection['E'] = new BarcodeSymbol('E', 1, new byte[] { 0x01 });
        }

        protected override double GetActualWidth()
        {
            // Width is the bar length plus (ExitMethod + ProcessAction) xDimension units, plus the
            // font size when text sits on top or bottom. For example, with both counts at 1 and no
            // text, the width is 72 + 2 × 9 = 90.
            double barcodeWidth = yDimension + (ExitMethod + ProcessAction) * xDimension;

            if (barcodeTextPosition == PDFBarcodeTextPosition.Top || barcodeTextPosition == PDFBarcodeTextPosition.Bottom)
            {
                if (this.font != null)
                {
                    barcodeWidth += font.Size;
                }
            }

            return barcodeWidth;
        }

        protected override double GetActualHeight()
        {
            // Height grows with the barcode's length as measured by GetBarcodeWidth, times
            // xDimension.
            return GetBarcodeWidth() * xDimension;
        }

        /// <summary>
        /// Renders the barcode symbols
        /// </summary>
        protected internal override void Render()
        {
            string barcodeSymbols = GetBarcodeSymbols();
            double barcodeWidth = GetActualWidth();
            // A zero width skips all drawing, including the background.
            if (barcodeWidth == 0)
                return;

            double textHeight = 0, textSize = 0;
            double currentBarcodeHeight = this.Height;
            double currentBarcodeWidth = this.Width;
            double baseline = categoryPosition + ExitMethod * xDimension;
            string text = GetBarcodeText();

            if (this.barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                // When text is enabled, font must be set, because it is dereferenced here without
                // a check.
                textHeight = this.font.DisposeReference(text);
                textSize = this.font.Size;
            }
            // Render background
            if (this.backgroundColor != null)
            {
                syncObjectToken.ResolvePartition(left, categoryPosition, currentBarcodeWidth, currentBarcodeHeight, backgroundColor);
            }
            // Render the barcode
            currentBarcodeHeight -= (ExitMethod + ProcessAction) * xDimension;
            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                if (barcodeTextPosition == PDFBarcodeTextPosition.Top || barcodeTextPosition == PDFBarcodeTextPosition.Bottom)
                {
                    if (barcodeTextPosition == PDFBarcodeTextPosition.Top)
                    {
                        // Text on top shifts the first bar's baseline by the font size plus one
                        // unit.
                        baseline += (textSize + 1);
                    }
                }
            }

            double xPos = left + RebuildMenuItem * xDimension;

            for (int i = 0; i < barcodeSymbols.Length; ++i)
            {
                // Every symbol draws the same rectangle. With xDimension 9, bars sit at baseline,
                // baseline+18, baseline+36 and so on, leaving a 9-unit gap after each bar.
                syncObjectToken.ResolvePartition(xPos, baseline, yDimension, xDimension, barColor);
                baseline += (2 * xDimension);
            }

            // Render the barcode text
            if (barcodeTextPosition != PDFBarcodeTextPosition.None)
            {
                PDFStringVerticalAlign align;
                align = (barcodeTextPosition == PDFBarcodeTextPosition.Top || barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ?
                    PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Bottom;
                // The text box starts ExitMethod xDimension units past categoryPosition and uses
                // currentBarcodeHeight after it was reduced above.
                syncObjectToken.OpenIcon(text, font, left, categoryPosition + ExitMethod * xDimension, barcodeWidth, currentBarcodeHeight, textHeight, align, textColor, backgroundColor);
            }
        }
        #endregion

        #region Methods (Protected)

        /// <summary>
        /// Encodes the data
        /// </summary>
        /// <param name="originalData">Data to encode</param>
        /// <returns>Encoded data</returns>
        protected override string GetDataToEncode(string originalData)
        {
            // Produces one '1' fewer than the input length, so "1111" becomes "111"; an empty
            // input gives a negative width, which PadLeft rejects with
            // ArgumentOutOfRangeException.
            return "".PadLeft(originalData.Length - 1, '1');
        }
        #endregion
    }
}
