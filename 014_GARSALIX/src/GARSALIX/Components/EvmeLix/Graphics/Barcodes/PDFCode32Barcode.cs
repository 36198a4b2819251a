namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	using System.Text;
	using System.ComponentModel;

	using GARSALIX.Components.EvmeLix.Graphics;
	using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
	using global::Rendering.Encoding;


	#region PDFCode32Barcode Component

	/// <summary>
	/// Encodes the Code 32 barcode symbology (Italian Telecom Pharmaceutical Code 32).<br />
	/// </summary>
	/// <remarks>
	/// <para>Ideal for pharmaceutical and <b>Italy</b> related applications.</para>
	/// <para>Supports automatic check symbol calculation.</para>
	/// <para><b>Symbols allowed:</b> {0 1 2 3 4 5 6 7 8 9 }.</para>
	/// <para><b>Note:</b> Check symbol is always displayed.</para>
	/// </remarks>	
	public class PDFCode32Barcode : PDFCode39Barcode
	{
		/// <summary>
		/// The position of a character in this string is its base-32 value. It must match the
		/// values given to the symbols in Initialize.
		/// </summary>
		private string numericBase32 = "0123456789BCDFGHJKLMNPQRSTUVWXYZ";

		/// <summary>
		/// Initializes a new instance of the PDFCode32Barcode class.
		/// </summary>
		public PDFCode32Barcode() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFCode32Barcode class with the specified barcode, left and top position.
		/// </summary>
		/// <param name="data">The data to encode.</param>
		/// <param name="left">The barcode left position.</param>
		/// <param name="top">The barcode top position.</param>
		public PDFCode32Barcode(string data, double left, double top) : this()
		{
			this.Data = data;
			this.left = left;
			this.top = top;
		}

		/// <summary>
		/// Initializes a new instance of the PDFCode32Barcode class with the specified barcode.
		/// </summary>
		/// <param name="data">The data to encode.</param>
		public PDFCode32Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Initializes the barcode defaults and symbols.
		/// </summary>
		protected override void Initialize()
		{
			/* set barcode defaults */
			startSymbol = '*';
			stopSymbol = '*';
			// The bar-width arrays use only 1 and 3, which matches this ratio.
			wideToNarrowRatio = 3;
			allowedSymbols = "0123456789";

			// Requires 8 digits.
			requiredLength = new int[] {8};
			displayCheckSum = true;

			/* add bar widths to symbol values */
			barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] {1,1,1,3,3,1,3,1,1});
			barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] {3,1,1,3,1,1,1,1,3});
			barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] {1,1,3,3,1,1,1,1,3});
			barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] {3,1,3,3,1,1,1,1,1});
			barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] {1,1,1,3,3,1,1,1,3});
			barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] {3,1,1,3,3,1,1,1,1});
			barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] {1,1,3,3,3,1,1,1,1});
			barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] {1,1,1,3,1,1,3,1,3});
			barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] {3,1,1,3,1,1,3,1,1});
			barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] {1,1,3,3,1,1,3,1,1});
						
			// Letter values continue from 10 in the order of numericBase32, with vowels skipped.
			barcodeSymbols['B'] = new BarcodeSymbol('B', 10, new byte[] {1,1,3,1,1,3,1,1,3});
			barcodeSymbols['C'] = new BarcodeSymbol('C', 11, new byte[] {3,1,3,1,1,3,1,1,1});
			barcodeSymbols['D'] = new BarcodeSymbol('D', 12, new byte[] {1,1,1,1,3,3,1,1,3});
			barcodeSymbols['F'] = new BarcodeSymbol('F', 13, new byte[] {1,1,3,1,3,3,1,1,1});
			barcodeSymbols['G'] = new BarcodeSymbol('G', 14, new byte[] {1,1,1,1,1,3,3,1,3});

			barcodeSymbols['H'] = new BarcodeSymbol('H', 15, new byte[] {3,1,1,1,1,3,3,1,1});
			barcodeSymbols['J'] = new BarcodeSymbol('J', 16, new byte[] {1,1,1,1,3,3,3,1,1});
			barcodeSymbols['K'] = new BarcodeSymbol('K', 17, new byte[] {3,1,1,1,1,1,1,3,3});
			barcodeSymbols['L'] = new BarcodeSymbol('L', 18, new byte[] {1,1,3,1,1,1,1,3,3});
			barcodeSymbols['M'] = new BarcodeSymbol('M', 19, new byte[] {3,1,3,1,1,1,1,3,1});

			barcodeSymbols['N'] = new BarcodeSymbol('N', 20, new byte[] {1,1,1,1,3,1,1,3,3});
			barcodeSymbols['P'] = new BarcodeSymbol('P', 21, new byte[] {1,1,3,1,3,1,1,3,1});
			barcodeSymbols['Q'] = new BarcodeSymbol('Q', 22, new byte[] {1,1,1,1,1,1,3,3,3});
			barcodeSymbols['R'] = new BarcodeSymbol('R', 23, new byte[] {3,1,1,1,1,1,3,3,1});
			barcodeSymbols['S'] = new BarcodeSymbol('S', 24, new byte[] {1,1,3,1,1,1,3,3,1});

			barcodeSymbols['T'] = new BarcodeSymbol('T', 25, new byte[] {1,1,1,1,3,1,3,3,1});
			barcodeSymbols['U'] = new BarcodeSymbol('U', 26, new byte[] {3,3,1,1,1,1,1,1,3});
			barcodeSymbols['V'] = new BarcodeSymbol('V', 27, new byte[] {1,3,3,1,1,1,1,1,3});
			barcodeSymbols['W'] = new BarcodeSymbol('W', 28, new byte[] {3,3,3,1,1,1,1,1,1});
			barcodeSymbols['X'] = new BarcodeSymbol('X', 29, new byte[] {1,3,1,1,3,1,1,1,3});

			barcodeSymbols['Y'] = new BarcodeSymbol('Y', 30, new byte[] {3,3,1,1,3,1,1,1,1});
			barcodeSymbols['Z'] = new BarcodeSymbol('Z', 31, new byte[] {1,3,3,1,3,1,1,1,1});
						
			// The start/stop character uses value 0. Only its bar pattern is used, never its
			// value.
			barcodeSymbols['*'] = new BarcodeSymbol('*', 0, new byte[] {1,3,1,1,3,1,3,1,1});
		}

		#region CheckSumSymbols

		/// <summary>
		/// Gets the barcode's check symbol.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			// The check digit reads exactly eight characters, so shorter data would index past the
			// end. Digits at odd positions count once and digits at even positions are doubled.
			// For "12345678" the odd digits give 1+3+5+7=16. The doubled digits are 4, 8, 12 and
			// 16, and their digits sum to 4+8+1+2+1+6=22. The total is 38, so the check digit is
			// 8.
			int val1 = (data[0] - '0');
			int val2 = 2 * (data[1] - '0');
			int val3 = (data[2] - '0');
			int val4 = 2 * (data[3] - '0');
			int val5 = (data[4] - '0');
			int val6 = 2 * (data[5] - '0');
			int val7 = (data[6] - '0');
			int val8 = 2 * (data[7] - '0');

			// A doubled digit is at most 18, so /10 and %10 add its tens and units digits.
			int totalEven = (val2 /10) + (val4 /10) + (val6/10) + (val8/10) + val2 % 10 + val4 % 10 + val6 % 10 + val8 % 10;
			int totalOdd = val1 + val3 + val5 + val7;
			int totalAll = totalEven + totalOdd;
			int checkDigit = totalAll % 10;
			
			return new char[] { (char)(checkDigit + '0') };
		}

		#endregion

		#region GetBarcodeSymbols

		/// <summary>
		/// Gets the barcode ready to encode.
		/// </summary>
		/// <returns>The barcode ready to encode.</returns>
		protected override string GetBarcodeSymbols()
		{
			// Start and stop characters are emitted only when displayStartStopSymbols is set.
			string startString = startSymbol != 0 && displayStartStopSymbols ? new string(startSymbol, 1) : "";
			string stopString = stopSymbol != 0 && displayStartStopSymbols ? new string(stopSymbol, 1) : "";
			char[] checkSumChars = null;
			string checkSum = "";
			checkSumChars = GetCheckSumSymbols();

			if (checkSumChars != null)
				for (int i = 0; i < checkSumChars.Length; i++) 
					checkSum = checkSum + checkSumChars[i];

			// The check digit is joined to the data before conversion, so it becomes part of the
			// base-32 number and not a separate bar symbol.
			return startString + GetDataToEncode(data + checkSum) + stopString;
		}

		#endregion

		#region GetDataToEncode

		/// <summary>
		/// Returns the Code32 equivalent of the data.
		/// </summary>
		/// <param name="originalData">The data to convert.</param>
		/// <returns>The converted Code32 data.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// Converts the string to base 32.
			int integerPart = int.Parse(originalData);

			// Digits come out least significant first, so each one is inserted at the front.
			// Because 32^6 exceeds 999,999,999, the loop yields at most six characters.
			while (integerPart != 0) 
			{
				int charPosition = integerPart % 32;
				integerPart /= 32;
				builder.Insert(0, numericBase32[charPosition]);
			}

			// The result is left-padded with "0" to six characters. For "123456788" the loop gives
			// "3PRM8N", which is returned as it is. An all-zero input skips the loop and returns "000000".
			return builder.ToString().PadLeft(6, '0');
		}

		#endregion

        #region GetBarcodeText

        /// <summary>
        /// Gets the barcode text.
        /// </summary>
        /// <returns>The barcode text.</returns>
        protected override string GetBarcodeText()
        {
            // The "A" appears only in the human-readable text and is never encoded in the bars.
            return "A" + base.GetBarcodeText();
        }

        #endregion
    }

	#endregion
}
