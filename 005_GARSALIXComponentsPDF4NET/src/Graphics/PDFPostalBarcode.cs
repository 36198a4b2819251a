/*
 * Draws postal bar sequences in which each element with code 0, 1, 2, 3 or 6 becomes one
 * fixed-width bar whose height and vertical position follow that code, with one-module spaces
 * between elements. Render sizes the bar area from Height, reserves text height when text is
 * shown, paints an optional background, walks the keys from GetBarcodeSymbols through DrawSymbol,
 * and finally draws the text across the full width. Initialize sets only the check-digit flag and
 * fills no symbol table.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represent an object that provide functionality for working with 
    /// Postal 1D barcode.
    /// </summary>
    public abstract class PDFPostalBarcode : PDF1DBarcode
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public PDFPostalBarcode()
            : base()
        {
        }

        /// <summary>
        /// Create new instance of PDFPostalBarcode
        /// </summary>
        /// <param name="data">Data string to be encoded.</param>
        public PDFPostalBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {

            this.enableCheckSum = true;

        }

        protected internal override void Render()
        {
            string barcodeSymbols = GetBarcodeSymbols();

            //Check if the barcode width is not bigger than
            //the container area
            if (GetBarcodeWidth() == 0)
                return;

            //
            //Text width
            //
            double textWidth = 0;
            //
            //Text height
            //
            double textHeight = 0;

            //
            //Height
            //
            double height = Height;
            //
            //Bar height
            //
            double barHeight = height - (quietZoneSize + supplementGap) * xDimension;
            //
            //Left position
            //
            double left = this.left;
            //
            //Width
            //
            double width = Width;


            //
            //Vertical start position
            //
            double top = this.top + quietZoneSize * xDimension;


            string barcodeText = GetBarcodeText();
            if ((barcodeTextPosition != PDFBarcodeTextPosition.None))
            {
                textWidth = font.GetStringWidth(barcodeText);
                textHeight = font.Size;
                // Shown text costs its font size plus one unit of bar height; for Top or
                // TopEmbedded the bars start below the text, with top measured from this.top
                // instead of from the quiet-zone start.
                barHeight = barHeight - textHeight - 1;
                //
                if ((barcodeTextPosition == PDFBarcodeTextPosition.Top) ||
                    (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded))
                {
                    top = this.top + textHeight + 1;
                }
            }

            //Set the background color of the symbol
            if ((backgroundColor != null))
            {
                graphics.DrawRectangle(left, this.top, width, height,
                    backgroundColor);
            }

            //
            //Stating position of bar
            //
            double barGraphLeftPosition = minimalGapBeforeBars * xDimension;
            //
            //Process the barcode symbols
            //
            for (int i = 0; i < barcodeSymbols.Length; i++)
            {
                double barWidth = DrawSymbol(barcodeSymbols[i],
                    barGraphLeftPosition,
                    top,
                    barHeight, xDimension);
                // Each symbol's returned width plus intercharacterGapSize modules advances the
                // offset, which stays relative to this.left.
                barGraphLeftPosition = barGraphLeftPosition + barWidth + intercharacterGapSize * xDimension;
            }

            //
            //Render the barcode data string
            //
            if ((barcodeTextPosition != PDFBarcodeTextPosition.None))
            {
                // Top-placed text hangs from the top of the area, any other shown text sits on the
                // baseline; the background colour is passed to the text call as well.
                PDFStringVerticalAlign textBaseLine = ((barcodeTextPosition == PDFBarcodeTextPosition.Top) || (barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded)) ? PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Baseline;


                graphics.DrawString(barcodeText, font, this.left, this.top + quietZoneSize * xDimension,
                    this.Width, height - (quietZoneSize + supplementGap) * xDimension,
                    textWidth, textBaseLine, textColor, backgroundColor);
            }

        }

        internal override double DrawSymbol(char symbol, double left,
            double top, double height, double xDimension)
        {
            //
            //Store the left position
            //
            BarcodeSymbol row = categoryCollection[symbol];
            double xx = left;
            left = this.left + left;
            if (row != null)
            {
                for (int w = 0; w < row.data.Length; w++)
                {
                    // Codes choose the bar's vertical extent: 1 the lower half, 2 full height, 3
                    // the top 62.5%, 0 a middle band from 37.5% to 62.5%, 6 from 37.5% to the
                    // bottom. Any other code draws nothing but still takes space; bars are
                    // xDimension - barWidthReduction wide and centred.
                    if (row.data[w] == 1)
                        graphics.DrawRectangle(left + barWidthReduction / 2,
                            top + height / 2, xDimension - barWidthReduction, height / 2,
                            barColor);
                    if (row.data[w] == 2)
                        graphics.DrawRectangle(left + barWidthReduction / 2,
                            top, xDimension - barWidthReduction, height,
                            barColor);
                    //
                    if (row.data[w] == 3)
                    {
                        graphics.DrawRectangle(left + barWidthReduction / 2,
                            top,
                            xDimension - barWidthReduction, height * 0.625,
                            barColor);
                    }
                    if (row.data[w] == 0)
                    {
                        graphics.DrawRectangle(left + barWidthReduction / 2,
                            top + (height * 0.375), xDimension - barWidthReduction,
                            height * 0.25,
                            barColor);
                    }

                    if (row.data[w] == 6)
                    {
                        graphics.DrawRectangle(left + barWidthReduction / 2,
                            top + height * 0.375, xDimension - barWidthReduction,
                            height * 0.625,
                            barColor);
                    }
                    left = left + xDimension;

                    //Add the delimiter
                    if (w != row.data.Length - 1)
                        left = left + xDimension;
                }

            }

            return left - this.left - xx;
        }
    }
}
