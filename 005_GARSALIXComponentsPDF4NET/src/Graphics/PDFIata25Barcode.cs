using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represent an object that provide functionality for working with 
	/// IATA 2 of 5 one dimensional barcodes.
	/// </summary>
	public class PDFIata25Barcode : PDFCode25Barcode
	{


		public PDFIata25Barcode()
            : base()
		{
		}

		/// <summary>
		/// Create new instance of PDFIata25Barcode.
		/// </summary>
		/// <param name="data">Data string to be encoded.</param>
		public PDFIata25Barcode(string data)
			: base(data)
		{
		}

		/// <summary>
		/// Initializes the symbols of the barcode
		/// </summary>
        protected override void Initialize()
        {
            startSymbol = '\u00fe';
            stopSymbol = '\u00ff';

            allowedSymbols = "0123456789";
            this.wideToNarrowRatio = 2.0;

            // Each digit character keys its own entry, so data characters are looked up directly;
            // every pattern has nine entries, each 1 or 2.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 1, 2, 1, 2, 1, 1 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 1, 1, 1, 1, 1, 1, 1, 2 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 2, 1, 1, 1, 1, 1, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 1, 2, 1, 1, 1, 1, 1, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 1, 1, 2, 1, 1, 1, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 1, 1, 2, 1, 1, 1, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 2, 1, 2, 1, 1, 1, 1 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 1, 1, 1, 2, 1, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 1, 1, 1, 2, 1, 1 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 1, 2, 1, 1, 1, 2, 1, 1 });
            // The guard keys lie outside '0'..'9', so they cannot collide with data; start and
            // stop have three entries each and differ only in the first.
            categoryCollection['\u00fe'] = new BarcodeSymbol('\u00fe', 0, new byte[] { 1, 1, 1 });
            categoryCollection['\u00ff'] = new BarcodeSymbol('\u00ff', 0, new byte[] { 2, 1, 1 });
        }

	}
}
