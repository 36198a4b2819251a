using System.Drawing;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Digits-only variant of Code 2 of 5 with its own start and stop patterns.
	/// </summary>
	public class PDFCoop25Barcode : PDFCode25Barcode
	{
		/// <summary>
		/// Create a new instance of the PDFCoop25Barcode class.
		/// </summary>
		public PDFCoop25Barcode()
		{
		}

		/// <summary>
		/// Create a new instance of the PDFCoop25Barcode class with specified data
		/// </summary>
		/// <param name="data"></param>
		public PDFCoop25Barcode(string data) : base(data)
		{
		}
        
		/// <summary>
		/// Initialize the Coop25 barcode
		/// </summary>
		protected override void Initialize()
		{
			// define start and stop symbols
			startSymbol  = '\xfe';
			// The start and stop characters lie outside allowedSymbols, so they can never collide
			// with a data digit.
			stopSymbol = '\xff';

			allowedSymbols = "0123456789";
			wideToNarrowRatio = 2;

			// initialize the encoding list
            lastContainer['0'] = new VectorResolver('0', 0, new byte[] { 2, 2, 1, 1, 1 });
            // Every digit pattern has five elements, and exactly two of them are 2. For example,
            // '0' is 2,2,1,1,1. Start and stop have three elements each.
            lastContainer['1'] = new VectorResolver('1', 1, new byte[] { 1, 1, 1, 2, 2 });
            lastContainer['2'] = new VectorResolver('2', 2, new byte[] { 1, 1, 2, 1, 2 });
            lastContainer['3'] = new VectorResolver('3', 3, new byte[] { 1, 1, 2, 2, 1 });
            lastContainer['4'] = new VectorResolver('4', 4, new byte[] { 1, 2, 1, 1, 2 });
            lastContainer['5'] = new VectorResolver('5', 5, new byte[] { 1, 2, 1, 2, 1 });
            lastContainer['6'] = new VectorResolver('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            lastContainer['7'] = new VectorResolver('7', 7, new byte[] { 2, 1, 1, 1, 2 });
            lastContainer['8'] = new VectorResolver('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            lastContainer['9'] = new VectorResolver('9', 9, new byte[] { 2, 1, 2, 1, 1 });

			//start character
            lastContainer['\xfe'] = new VectorResolver('\xfe', 0, new byte[] { 2, 1, 2 });
			//stop character
            lastContainer['\xff'] = new VectorResolver('\xff', 0, new byte[] { 1, 2, 2 });
		}
	}
}
