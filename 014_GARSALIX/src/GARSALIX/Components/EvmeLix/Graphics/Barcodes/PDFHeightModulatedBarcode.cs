/*
 * Draws barcodes whose symbols are same-width bars that differ only in vertical extent. Render
 * fills the background, walks the keys from GetBarcodeSymbols left to right after the left quiet
 * zone, and calls DrawSymbol for each key. DrawSymbol looks the key up as an RM4SCCSymbol and
 * draws its bars; the advance it returns, plus the intercharacter gap, moves the pen. When text is
 * shown, the bars are shortened to make room, and they move down when the text is above them.
 */
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Graphics;
using Rendering.Encoding;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the height modulated barcodes.
	/// </summary>
    public abstract class PDFHeightModulatedBarcode : PDFUnidimensionalBarcode
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="PDFHeightModulatedBarcode"/> class.
		/// </summary>
        public PDFHeightModulatedBarcode()
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFHeightModulatedBarcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
        public PDFHeightModulatedBarcode(string data, double left, double top)
            : base(data, left, top) {
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFHeightModulatedBarcode"/> class.
        /// </summary>
        /// <param name="data">The value to be encoded.</param>
        public PDFHeightModulatedBarcode(string data)
            : this(data, 0, 0) {
        }
		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
            // Only turns the checksum on; the barcodeSymbols entries must be RM4SCCSymbol, because
            // DrawSymbol casts to that type.
            enableCheckSum = true;
		}

		/// <summary>
		/// Rendering of barcode.
		/// </summary>
        protected internal override void Render() {
			string symbols = GetBarcodeSymbols();

			double bcWidth = GetBarcodeWidth();

			// With a zero encoded width nothing is drawn, not even the background.
			if(bcWidth == 0)
				return;

			double dataTextWidth = 0;
			double dataTextHeight = 0;
            double actualHeight = Height;
            double barHeight = actualHeight -
                (topQuietZone + bottomQuietZone) * xDimension;

			double actualWidth = Width;

            double startY = top + topQuietZone * xDimension;

			string bcText = GetBarcodeText();

            if (dataDisplayLocation != BarcodeTextLocation.None) {
				dataTextWidth = font.MeasureString(bcText);
				dataTextHeight = font.Size;
				// Text takes the font size plus one unit out of the bar height in either position;
				// only text above also moves the bars down.
				barHeight -= ( dataTextHeight +1 );

                if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
                    startY = top + topQuietZone * xDimension + dataTextHeight + 1;

			}
            if (backColor != null) {
                barcodeRenderer.FillRectangle(left, top, actualWidth, actualHeight, backColor);
            }

			double startX = 0;

            startX = leftQuietZone * xDimension;

			for(int i = 0; i < symbols.Length; i++)
			{
                double delta = DrawSymbol(symbols[i], startX, startY, barHeight, xDimension);

                // The advance is the symbol's own width plus the intercharacter gap in modules.
                startX = startX + delta + intercharacterGapSize * xDimension;
			}

            if (dataDisplayLocation != BarcodeTextLocation.None)
            {
                TextAlignment sa = ( dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded) ?
                    TextAlignment.TopCenter : TextAlignment.BottomCenter;

                // Text is centred across the full Width and aligned to the top or bottom of the
                // area inside the quiet zones, with backColor behind it.
                barcodeRenderer.DrawAlignedText(bcText, font, left, top + topQuietZone * xDimension
                    , Width, actualHeight - (topQuietZone + bottomQuietZone) * xDimension, dataTextWidth,
                    sa, textColor, backColor);
			}
		}

		internal override double DrawSymbol(char symbol, double startX, double startY, double height, double x)
		{
            RM4SCCSymbol barSymbol = (RM4SCCSymbol)barcodeSymbols[symbol];
			double retV = startX;
			startX = left + startX;

			if(barSymbol != null)
			{
				// Each bar is one module wide and followed by a one-module space, except the last,
				// so a 4-bar symbol advances 7 modules.
				for(int i = 0; i < barSymbol.GetBars().Length; i++)
				{
					// Bar values select a vertical band: 1 is the lower half, 2 full height, 3 the
					// top 62.5%, 0 the middle 25% from 37.5% to 62.5%, and 6 from 37.5% to the
					// bottom; any other value draws nothing but still takes its slot.
					if(barSymbol.GetBars()[i] == 1)
                        barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY + height / 2
                            , x - barWidthReduction, height / 2, barColor);

					if(barSymbol.GetBars()[i] == 2)
                        barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY, x - barWidthReduction, height, barColor);

					if(barSymbol.GetBars()[i] == 3)
                        barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY, x - barWidthReduction, 0.625 * height
                            , barColor);

					if(barSymbol.GetBars()[i] == 0)
                        barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY + 0.375 * height
                            , x - barWidthReduction, 0.25 * height, barColor);

					if(barSymbol.GetBars()[i] == 6)
                        barcodeRenderer.FillRectangle(startX + barWidthReduction / 2, startY + 0.375 * height
                            , x - barWidthReduction, 0.625 * height, barColor);

					startX += x;

					if(i != barSymbol.GetBars().Length - 1)
						startX += x;
				}
			}

			// Returns the advance relative to the caller's startX.
			return startX - left - retV;
		}
	}
}
