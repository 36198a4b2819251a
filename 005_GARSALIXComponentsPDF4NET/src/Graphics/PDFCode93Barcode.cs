using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents specialized Code 93 barcode which is capable of encoding all 128 characters in the ASCII character set.
	/// </summary>
	public class PDFCode93Barcode : PDF1DBarcode
	{
		#region . Constructors .

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode93Barcode"/> class.
		/// </summary>
		public PDFCode93Barcode() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode93Barcode"/> class using the specified data.
		/// </summary>
		/// <param name="data">The string that represents the actual data to encode.</param>
		public PDFCode93Barcode(string data)
			: this()
		{
			// Chains to the parameterless constructor before the data is assigned through the Data
			// property.
			this.Data = data;
		}

		#endregion

		#region . Protected methods .

		/// <summary>
		/// Override the base class provide barcode configurations.
		/// </summary>
		protected override void Initialize()
		{
			startSymbol = '*';
			// The stop character has its own categoryCollection entry, whose pattern array has
			// seven elements instead of six.
			stopSymbol = '\u00FF';
			allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
			// With this set to true, GetCheckSumSymbols returns a two-element array rather than
			// null.
			enableCheckSum = true;
			this.intercharacterGapSize = 0.0;

			// Each entry is keyed by its own character, so lookups by data character find the
			// matching BarcodeSymbol.
			this.categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 3, 1, 1, 1, 2 });
			this.categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 1, 1, 2, 1, 3 });
			this.categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 1, 3, 1, 2 });
			this.categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 1, 1, 4, 1, 1 });
			this.categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 1, 1, 1, 3 });
			this.categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 1, 2, 1, 2 });
			this.categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 1, 3, 1, 1 });
			this.categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 1, 1, 4 });
			this.categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 3, 1, 2, 1, 1 });
			this.categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 4, 1, 1, 1, 1 });
			this.categoryCollection['A'] = new BarcodeSymbol('A', 10, new byte[] { 2, 1, 1, 1, 1, 3 });
			this.categoryCollection['B'] = new BarcodeSymbol('B', 11, new byte[] { 2, 1, 1, 2, 1, 2 });
			this.categoryCollection['C'] = new BarcodeSymbol('C', 12, new byte[] { 2, 1, 1, 3, 1, 1 });
			this.categoryCollection['D'] = new BarcodeSymbol('D', 13, new byte[] { 2, 2, 1, 1, 1, 2 });
			this.categoryCollection['E'] = new BarcodeSymbol('E', 14, new byte[] { 2, 2, 1, 2, 1, 1 });
			this.categoryCollection['F'] = new BarcodeSymbol('F', 15, new byte[] { 2, 3, 1, 1, 1, 1 });
			this.categoryCollection['G'] = new BarcodeSymbol('G', 16, new byte[] { 1, 1, 2, 1, 1, 3 });
			this.categoryCollection['H'] = new BarcodeSymbol('H', 17, new byte[] { 1, 1, 2, 2, 1, 2 });
			this.categoryCollection['I'] = new BarcodeSymbol('I', 18, new byte[] { 1, 1, 2, 3, 1, 1 });
			this.categoryCollection['J'] = new BarcodeSymbol('J', 19, new byte[] { 1, 2, 2, 1, 1, 2 });
			this.categoryCollection['K'] = new BarcodeSymbol('K', 20, new byte[] { 1, 3, 2, 1, 1, 1 });
			this.categoryCollection['L'] = new BarcodeSymbol('L', 21, new byte[] { 1, 1, 1, 1, 2, 3 });
			this.categoryCollection['M'] = new BarcodeSymbol('M', 22, new byte[] { 1, 1, 1, 2, 2, 2 });
			this.categoryCollection['N'] = new BarcodeSymbol('N', 23, new byte[] { 1, 1, 1, 3, 2, 1 });
			this.categoryCollection['O'] = new BarcodeSymbol('O', 24, new byte[] { 1, 2, 1, 1, 2, 2 });
			this.categoryCollection['P'] = new BarcodeSymbol('P', 25, new byte[] { 1, 3, 1, 1, 2, 1 });
			this.categoryCollection['Q'] = new BarcodeSymbol('Q', 26, new byte[] { 2, 1, 2, 1, 1, 2 });
			this.categoryCollection['R'] = new BarcodeSymbol('R', 27, new byte[] { 2, 1, 2, 2, 1, 1 });
			this.categoryCollection['S'] = new BarcodeSymbol('S', 28, new byte[] { 2, 1, 1, 1, 2, 2 });
			this.categoryCollection['T'] = new BarcodeSymbol('T', 29, new byte[] { 2, 1, 1, 2, 2, 1 });
			this.categoryCollection['U'] = new BarcodeSymbol('U', 30, new byte[] { 2, 2, 1, 1, 2, 1 });
			this.categoryCollection['V'] = new BarcodeSymbol('V', 31, new byte[] { 2, 2, 2, 1, 1, 1 });
			this.categoryCollection['W'] = new BarcodeSymbol('W', 32, new byte[] { 1, 1, 2, 1, 2, 2 });
			this.categoryCollection['X'] = new BarcodeSymbol('X', 33, new byte[] { 1, 1, 2, 2, 2, 1 });
			this.categoryCollection['Y'] = new BarcodeSymbol('Y', 34, new byte[] { 1, 2, 2, 1, 2, 1 });
			this.categoryCollection['Z'] = new BarcodeSymbol('Z', 35, new byte[] { 1, 2, 3, 1, 1, 1 });
			this.categoryCollection['-'] = new BarcodeSymbol('-', 36, new byte[] { 1, 2, 1, 1, 3, 1 });
			this.categoryCollection['.'] = new BarcodeSymbol('.', 37, new byte[] { 3, 1, 1, 1, 1, 2 });
			this.categoryCollection[' '] = new BarcodeSymbol(' ', 38, new byte[] { 3, 1, 1, 2, 1, 1 });
			this.categoryCollection['$'] = new BarcodeSymbol('$', 39, new byte[] { 3, 2, 1, 1, 1, 1 });
			this.categoryCollection['/'] = new BarcodeSymbol('/', 40, new byte[] { 1, 1, 2, 1, 3, 1 });
			this.categoryCollection['+'] = new BarcodeSymbol('+', 41, new byte[] { 1, 1, 3, 1, 2, 1 });
			this.categoryCollection['%'] = new BarcodeSymbol('%', 42, new byte[] { 2, 1, 1, 1, 3, 1 });
			// The start and stop entries both pass 0 as their second argument, the same as '0'.
			this.categoryCollection['*'] = new BarcodeSymbol('*', 0, new byte[] { 1, 1, 1, 1, 4, 1 });
			this.categoryCollection['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new byte[] { 1, 1, 1, 1, 4, 1, 1 });
			// These four entries continue the second-argument sequence from 43 to 46, after '%' at
			// 42. Together with 0 to 42 they cover every remainder a modulo-47 sum can produce.
			this.categoryCollection['\u00FB'] = new BarcodeSymbol('\u00FB', 43, new byte[] { 1, 2, 1, 2, 2, 1 });
			this.categoryCollection['\u00FC'] = new BarcodeSymbol('\u00FC', 44, new byte[] { 3, 1, 2, 1, 1, 1 });
			this.categoryCollection['\u00FD'] = new BarcodeSymbol('\u00FD', 45, new byte[] { 3, 1, 1, 1, 2, 1 });
			this.categoryCollection['\u00FE'] = new BarcodeSymbol('\u00FE', 46, new byte[] { 1, 2, 2, 2, 1, 1 });
		}

		/// <summary>
		/// Calculates the barcode's check sum symbols.
		/// </summary>
		/// <returns>A two element array of chars representing the check symbols if the barcode supports
		/// check sum and has it enabled, null otherwise.</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// When the check sum is disabled, the method returns null and no array is allocated.
			if (this.enableCheckSum)
			{
				// Both slots start as '\0' and keep that value if no symbol matches the computed
				// remainder.
				char[] checkSymbols = new char[2];
				int weightedSum = 0;
				// The weights are computed over the string GetDataToEncode returns, not over the
				// raw field.
				string data = this.GetDataToEncode(this.data);

				// we calculate C CheckSum first

				int k = data.Length;
				for (int i = 0; i < data.Length; i++)
				{
					// Weights count from the right, starting at 1 and wrapping after 20. With 25
					// characters, position 0 gets weight 5, position 5 gets 20 and position 6 gets
					// 19.
					int weight = (k - i) % 20;
					if (weight == 0)
						weight = 20;
					BarcodeSymbol outline = this.categoryCollection[data[i]];
					if (outline != null)
						weightedSum += outline.ResolveDisk * weight;
				}
				// Reduces the sum to a value from 0 to 46. For example, a weighted sum of 100
				// gives 6.
				weightedSum %= 47;
				char cCheckSumSymbol = this.GetSymbolByValue(weightedSum);
				if (cCheckSumSymbol != '\0')
				{
					checkSymbols[0] = cCheckSumSymbol;
					// The K pass covers the data plus this C character, so C takes part in the
					// second check sum.
					data += cCheckSumSymbol;
				}

				weightedSum = 0;
				k = data.Length;
				for (int i = 0; i < data.Length; i++)
				{
					// Uses the same rightmost-first scheme but wraps after 15. With 16 characters,
					// position 0 gets weight 1 and position 1 gets weight 15.
					int weight = (k - i) % 15;
					if (weight == 0)
						weight = 15;
					BarcodeSymbol outline = this.categoryCollection[data[i]];
					if (outline != null)
						weightedSum += outline.ResolveDisk * weight;
				}
				// Again reduces the sum to a value from 0 to 46, which GetSymbolByValue turns back
				// into a character.
				weightedSum %= 47;
				char kCheckSumSymbol = this.GetSymbolByValue(weightedSum);
				if (kCheckSumSymbol != '\0')
				{
					checkSymbols[1] = kCheckSumSymbol;
				}

				// Returns C and K in that order.
				return checkSymbols;
			}

			return null;
		}

		#endregion
	}
} // GARSALIX.Components.PDF4NET.Graphics
