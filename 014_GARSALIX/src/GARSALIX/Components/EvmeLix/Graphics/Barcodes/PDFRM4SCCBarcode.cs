using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a RM4SCC barcode.
	/// </summary>
	public class PDFRM4SCCBarcode : PDFHeightModulatedBarcode
	{
		/// <summary>
		/// A 6×6 lookup that maps the two mod-6 sums from GetCheckSumSymbols to a check character.
		/// It is filled in Initialize.
		/// </summary>
		private char[][] checkSumTable;

		/// <summary>
		/// Initializes a new instance of the PDFRM4SCCBarcode class.
		/// </summary>
		public PDFRM4SCCBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFRM4SCCBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFRM4SCCBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFRM4SCCBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFRM4SCCBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			base.Initialize();

			startSymbol = '(';
			stopSymbol = ')';
			enableCheckSum = true;

			// Only digits and upper-case letters are allowed. Each allowed character must have an
			// entry in barcodeSymbols because GetCheckSumSymbols casts the lookup result for every
			// data character.
			allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

			// Row index is the sum of the high bytes mod 6, and column index is the sum of the low
			// bytes mod 6. Every character in this table appears once.
			checkSumTable = new char[6][];
			checkSumTable[0] = new char[] { 'Z', 'U', 'V', 'W', 'X', 'Y' };
			checkSumTable[1] = new char[] { '5', '0', '1', '2', '3', '4' };
			checkSumTable[2] = new char[] { 'B', '6', '7', '8', '9', 'A' };
			checkSumTable[3] = new char[] { 'H', 'C', 'D', 'E', 'F', 'G' };
			checkSumTable[4] = new char[] { 'N', 'I', 'J', 'K', 'L', 'M' };
			checkSumTable[5] = new char[] { 'T', 'O', 'P', 'Q', 'R', 'S' };

			// The second argument packs two values 0–5 as high·256 + low, and these are the values
			// summed for the checksum. For example, 1025 for 'I' is 4·256+1, giving the pair (4,
			// 1), which is row 4, column 1 of checkSumTable, and that holds 'I'.
			barcodeSymbols['0'] = new RM4SCCSymbol('0', 257, new byte[] { 0, 0, 2, 2 });
			barcodeSymbols['1'] = new RM4SCCSymbol('1', 258, new byte[] { 0, 6, 3, 2 });
			barcodeSymbols['2'] = new RM4SCCSymbol('2', 259, new byte[] { 0, 6, 2, 3 });
			barcodeSymbols['3'] = new RM4SCCSymbol('3', 260, new byte[] { 6, 0, 3, 2 });
			barcodeSymbols['4'] = new RM4SCCSymbol('4', 261, new byte[] { 6, 0, 2, 3 });
			barcodeSymbols['5'] = new RM4SCCSymbol('5', 256, new byte[] { 6, 6, 3, 3 });
			barcodeSymbols['6'] = new RM4SCCSymbol('6', 513, new byte[] { 0, 3, 6, 2 });
			barcodeSymbols['7'] = new RM4SCCSymbol('7', 514, new byte[] { 0, 2, 0, 2 });
			barcodeSymbols['8'] = new RM4SCCSymbol('8', 515, new byte[] { 0, 2, 6, 3 });
			barcodeSymbols['9'] = new RM4SCCSymbol('9', 516, new byte[] { 6, 3, 0, 2 });
			barcodeSymbols['A'] = new RM4SCCSymbol('A', 517, new byte[] { 6, 3, 6, 3 });
			barcodeSymbols['B'] = new RM4SCCSymbol('B', 512, new byte[] { 6, 2, 0, 3 });
			barcodeSymbols['C'] = new RM4SCCSymbol('C', 769, new byte[] { 0, 3, 2, 6 });
			barcodeSymbols['D'] = new RM4SCCSymbol('D', 770, new byte[] { 0, 2, 3, 6 });
			barcodeSymbols['E'] = new RM4SCCSymbol('E', 771, new byte[] { 0, 2, 2, 0 });
			barcodeSymbols['F'] = new RM4SCCSymbol('F', 772, new byte[] { 6, 3, 3, 6 });
			barcodeSymbols['G'] = new RM4SCCSymbol('G', 773, new byte[] { 6, 3, 2, 0 });
			barcodeSymbols['H'] = new RM4SCCSymbol('H', 768, new byte[] { 6, 2, 3, 0 });
			barcodeSymbols['I'] = new RM4SCCSymbol('I', 1025, new byte[] { 3, 0, 6, 2 });
			barcodeSymbols['J'] = new RM4SCCSymbol('J', 1026, new byte[] { 3, 6, 0, 2 });
			barcodeSymbols['K'] = new RM4SCCSymbol('K', 1027, new byte[] { 3, 6, 6, 3 });
			barcodeSymbols['L'] = new RM4SCCSymbol('L', 1028, new byte[] { 2, 0, 0, 2 });
			barcodeSymbols['M'] = new RM4SCCSymbol('M', 1029, new byte[] { 2, 0, 6, 3 });
			barcodeSymbols['N'] = new RM4SCCSymbol('N', 1024, new byte[] { 2, 6, 0, 3 });
			barcodeSymbols['O'] = new RM4SCCSymbol('O', 1281, new byte[] { 3, 0, 2, 6 });
			barcodeSymbols['P'] = new RM4SCCSymbol('P', 1282, new byte[] { 3, 6, 3, 6 });
			barcodeSymbols['Q'] = new RM4SCCSymbol('Q', 1283, new byte[] { 3, 6, 2, 0 });
			barcodeSymbols['R'] = new RM4SCCSymbol('R', 1284, new byte[] { 2, 0, 3, 6 });
			barcodeSymbols['S'] = new RM4SCCSymbol('S', 1285, new byte[] { 2, 0, 2, 0 });
			barcodeSymbols['T'] = new RM4SCCSymbol('T', 1280, new byte[] { 2, 6, 3, 0 });
			barcodeSymbols['U'] = new RM4SCCSymbol('U', 1, new byte[] { 3, 3, 6, 6 });
			barcodeSymbols['V'] = new RM4SCCSymbol('V', 2, new byte[] { 3, 2, 0, 6 });
			barcodeSymbols['W'] = new RM4SCCSymbol('W', 3, new byte[] { 3, 2, 6, 0 });
			barcodeSymbols['X'] = new RM4SCCSymbol('X', 4, new byte[] { 2, 3, 0, 6 });
			barcodeSymbols['Y'] = new RM4SCCSymbol('Y', 5, new byte[] { 2, 3, 6, 0 });
			barcodeSymbols['Z'] = new RM4SCCSymbol('Z', 0, new byte[] { 2, 2, 0, 0 });
			// The start and stop symbols have a single entry each and a packed value of 0. They
			// are not part of data, so they are not added into the checksum.
			barcodeSymbols['('] = new RM4SCCSymbol('(', 0, new byte[] { 3 });
			barcodeSymbols[')'] = new RM4SCCSymbol(')', 0, new byte[] { 2 });
		}

		/// <inheritdoc />
		protected internal override char[] GetCheckSumSymbols()
		{
			// If enableCheckSum is false, null is returned and no check character is added.
			if (enableCheckSum)
			{
				char[] checkSumSymbols = new char[1];

				int[] checkArray = new int[2];

				for (int i = 0; i < data.Length; i++)
				{
					RM4SCCSymbol barcodeSymbol = (RM4SCCSymbol)barcodeSymbols[data[i]];

					// GetCheckValue returns the packed value. Shifting by 8 gives the high part and
					// masking with 255 gives the low part. The two parts are summed separately.
					checkArray[0] += barcodeSymbol.GetCheckValue() >> 8;
					checkArray[1] += barcodeSymbol.GetCheckValue() & 255;
				}

				// Both sums are reduced to 0–5 so they index the 6×6 table.
				checkArray[0] %= 6;
				checkArray[1] %= 6;

				checkSumSymbols[0] = checkSumTable[checkArray[0]][checkArray[1]];

				return checkSumSymbols;
			}

			return null;
		}
	}
}
