using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDFCodabarBarcode represents a Codabar barcode.
	/// <para/>
	/// Inherits from PDF1DBarcode.
	/// </summary>
	public class PDFCodabarBarcode : PDF1DBarcode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCodabarBarcode"/> class.
		/// </summary>
		public PDFCodabarBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCodabarBarcode"/> class.
		/// </summary>
		/// <param name="data">The data.</param>
		public PDFCodabarBarcode(string data)
		{
			// The implicit base constructor has already run Initialize, so the Codabar tables
			// exist before validation.
			this.Data = data;
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected override void Initialize()
		{
			//Initialize the start & stop symbol, allowed barcode symbols and the encoding table
			this.startSymbol = 'A';
			// A and B are not in allowedSymbols, so the data itself can never contain them.
			this.stopSymbol = 'B';
			this.allowedSymbols = "0123456789-$:/.+";
			// Each symbol has seven elements, starting with a bar, where 2 marks a wide element.
			// All values are 0 because Codabar computes no check sum here.
			this.categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] {1, 1, 1, 1, 1, 2, 2});
			this.categoryCollection['1'] = new BarcodeSymbol('1', 0, new byte[] {1, 1, 1, 1, 2, 2, 1});
			this.categoryCollection['2'] = new BarcodeSymbol('2', 0, new byte[] {1, 1, 1, 2, 1, 1, 2});
			this.categoryCollection['3'] = new BarcodeSymbol('3', 0, new byte[] {2, 2, 1, 1, 1, 1, 1});
			this.categoryCollection['4'] = new BarcodeSymbol('4', 0, new byte[] {1, 1, 2, 1, 1, 2, 1});
			this.categoryCollection['5'] = new BarcodeSymbol('5', 0, new byte[] {2, 1, 1, 1, 1, 2, 1});
			this.categoryCollection['6'] = new BarcodeSymbol('6', 0, new byte[] {1, 2, 1, 1, 1, 1, 2});
			this.categoryCollection['7'] = new BarcodeSymbol('7', 0, new byte[] {1, 2, 1, 1, 2, 1, 1});
			this.categoryCollection['8'] = new BarcodeSymbol('8', 0, new byte[] {1, 2, 2, 1, 1, 1, 1});
			this.categoryCollection['9'] = new BarcodeSymbol('9', 0, new byte[] {2, 1, 1, 2, 1, 1, 1});
			this.categoryCollection['-'] = new BarcodeSymbol('-', 0, new byte[] {1, 1, 1, 2, 2, 1, 1});
			this.categoryCollection['$'] = new BarcodeSymbol('$', 0, new byte[] {1, 1, 2, 2, 1, 1, 1});
			this.categoryCollection[':'] = new BarcodeSymbol(':', 0, new byte[] {2, 1, 1, 1, 2, 1, 2});
			this.categoryCollection['/'] = new BarcodeSymbol('/', 0, new byte[] {2, 1, 2, 1, 1, 1, 2});
			this.categoryCollection['.'] = new BarcodeSymbol('.', 0, new byte[] {2, 1, 2, 1, 2, 1, 1});
			this.categoryCollection['+'] = new BarcodeSymbol('+', 0, new byte[] {1, 1, 2, 1, 2, 1, 2});
			this.categoryCollection['A'] = new BarcodeSymbol('A', 0, new byte[] {1, 1, 2, 2, 1, 2, 1});
			this.categoryCollection['B'] = new BarcodeSymbol('B', 0, new byte[] {1, 2, 1, 2, 1, 1, 2});
		}
	}
}
