/*
 * Draws a digit-only barcode whose elements are either narrow or wide, with wide elements drawn at
 * the narrow width times WideToNarrowRatio (3 by default). Each character's entry alternates bars
 * and spaces, and an optional check digit is weighted 3 and 1 from the right.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFCode25Barcode : PDF1DBarcode
	{
		/// <summary>
		/// Read at draw and measure time, so a change to it affects later drawing. No bounds are
		/// checked.
		/// </summary>
		protected double wideToNarrowRatio;

		public PDFCode25Barcode()
		{
		}

		public PDFCode25Barcode(string data)
			: base(data)
		{
		}

		public double WideToNarrowRatio
		{
			get
			{
				return this.wideToNarrowRatio;
			}
			set
			{
				this.wideToNarrowRatio = value;
			}
		}

		/// <summary>
		/// Does not call base.Initialize(). It sets the start and stop symbols, the digit alphabet,
		/// the ratio and every table entry itself.
		/// </summary>
		protected override void Initialize()
		{
			this.startSymbol = '\u00fe';
			this.stopSymbol = '\u00ff';
			this.allowedSymbols = "0123456789";
			this.wideToNarrowRatio = 3d;
			this.lastContainer['0'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('0', 0,
				new byte[] { 1, 1, 1, 1, 3, 1, 3, 1, 1 });
			this.lastContainer['1'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('1', 1,
				new byte[] { 3, 1, 1, 1, 1, 1, 1, 1, 3 });
			this.lastContainer['2'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('2', 2,
				new byte[] { 1, 1, 3, 1, 1, 1, 1, 1, 3 });
			this.lastContainer['3'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('3', 3,
				new byte[] { 3, 1, 3, 1, 1, 1, 1, 1, 1 });
			this.lastContainer['4'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('4', 4,
				new byte[] { 1, 1, 1, 1, 3, 1, 1, 1, 3 });
			this.lastContainer['5'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('5', 5,
				new byte[] { 3, 1, 1, 1, 3, 1, 1, 1, 1 });
			this.lastContainer['6'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('6', 6,
				new byte[] { 1, 1, 3, 1, 3, 1, 1, 1, 1 });
			this.lastContainer['7'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('7', 7,
				new byte[] { 1, 1, 1, 1, 1, 1, 3, 1, 3 });
			this.lastContainer['8'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('8', 8,
				new byte[] { 3, 1, 1, 1, 1, 1, 3, 1, 1 });
			this.lastContainer['9'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('9', 9,
				new byte[] { 1, 1, 3, 1, 1, 1, 3, 1, 1 });
			this.lastContainer['\u00fe'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00fe', 0,
				new byte[] { 3, 1, 3, 1, 1 });
			this.lastContainer['\u00ff'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00ff', 0,
				new byte[] { 3, 1, 1, 1, 3 });
		}

		/// <summary>
		/// Returns null when checksums are off. Otherwise it returns one check digit that brings
		/// the weighted sum up to a multiple of 10.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (this.enableCheckSum)
			{
				char[] result = new char[1];
				int sum = 0;
				bool tripleWeight = true;
				// Starts from the last digit with weight 3 and alternates with 1. For "123", the
				// sum is 3·3 + 2·1 + 1·3 = 14.
				for (int index = this.data.Length - 1; index >= 0; index--)
				{
					int weight = tripleWeight ? 3 : 1;
					// Assumes data holds only '0' to '9', as allowedSymbols requires.
					int digit = this.data[index] - '0';
					sum += digit * weight;
					tripleWeight = !tripleWeight;
				}
				if (sum % 10 == 0)
				{
					result[0] = '0';
				}
				else
				{
					// For a sum of 14, the check digit is 10 − 4 = 6, giving '6'. Empty data sums
					// to 0 and gives '0'.
					result[0] = (char)(48 + (10 - sum % 10));
				}
				return result;
			}
			return null;
		}

		internal override double Search(char symbol)
		{
			GARSALIX.Components.PDF4NET.Win.VectorResolver resolver = (GARSALIX.Components.PDF4NET.Win.VectorResolver
				)this.lastContainer[symbol];
			if (resolver == null)
			{
				return 0.0;
			}
			// Unknown symbols yield 0. Otherwise the resolver receives the ratio current at the
			// time of the call.
			return resolver.ToggleFunction(this.wideToNarrowRatio);
		}

		/// <summary>
		/// Draws the symbol's bars from x and returns the horizontal advance, which is 0 for an
		/// unknown symbol.
		/// </summary>
		internal override double ExtractDrive(char symbol, double x, double y, 
                                            double height, double narrowBarWidth)
		{
			GARSALIX.Components.PDF4NET.Win.VectorResolver resolver = (GARSALIX.Components.PDF4NET.Win.VectorResolver)
				this.lastContainer[symbol];
			double startX = x;
			// The left offset shifts the drawing only. The return value removes it again.
			x += this.left;
			if (resolver != null)
			{
				int index = 0;
				while (index < resolver.CleanMemory.Length)
				{
					// Even indexes are bars and are drawn. Odd indexes are spaces and only advance
					// x. Any element above 1 is wide.
					if (index % 2 == 0)
					{
						if (resolver.CleanMemory[index] > 1)
						{
							// Shrinks each bar by barWidthReduction and centres it in its slot,
							// while x still advances by the full slot width. For example, a narrow
							// width of 1, a ratio of 3 and a reduction of 0.2 draw a wide bar 2.8
							// wide at x + 0.1.
							this.parentTimer.ToggleFunction(x + this.barWidthReduction / 2.0, y, 
                                                           narrowBarWidth * this.wideToNarrowRatio - this.barWidthReduction, 
                                                           height, this.barColor);
							x += narrowBarWidth * this.wideToNarrowRatio;
						}
						else
						{
							this.parentTimer.ToggleFunction((double)(x + this.barWidthReduction / 2.0), 
                                                           y, narrowBarWidth - this.barWidthReduction, 
                                                           height, this.barColor);
							x += narrowBarWidth;
						}
					}
					else if (resolver.CleanMemory[index] > 1)
					{
						x += narrowBarWidth * this.wideToNarrowRatio;
					}
					else
					{
						x += narrowBarWidth;
					}
					index++;
				}
			}
			return x - this.left - startX;
		}
	}
}
