/*
 * Configures a Code 2 of 5 Interleaved barcode for PDF output by filling the inherited Code 25
 * fields with a pair-based symbol table and overriding how data becomes symbols. Initialize fills
 * barcodeSymbols with one entry per two-digit value from 0 to 99, plus separate start and stop
 * entries. GetBarcodeSymbols appends any check-sum characters to the data and passes the result to
 * GetDataToEncode. It then wraps that result in start and stop symbols when they are enabled.
 * GetDataToEncode turns the digit string into one character per digit pair, so the table and the
 * conversion must agree that a pair's numeric value is its character code.
 */
using System;
using System.Drawing;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a Code 2 of 5 Interleaved barcode that can be drawn onto a PDF file.
	/// </summary>
	public class PDFCode25InterleavedBarcode : PDFCode25Barcode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode25InterleavedBarcode"/> class.
		/// </summary>
		public PDFCode25InterleavedBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode25InterleavedBarcode"/> class with the specified barcode data.
		/// </summary>
		/// <param name="data">The data to be encoded in the barcode.</param>
        /// <param name="left">A <see cref="double"/> that represents the upper left corner of barcode on X axis.</param>
        /// <param name="top">A <see cref="double"/> that represents the upper left corner of barcode on Y axis.</param>
        public PDFCode25InterleavedBarcode(string data, double left, double top)
            : base(data, left, top)
		{
		}

	    /// <summary>
        /// Initializes a new instance of the <see cref="PDFCode25InterleavedBarcode"/> class with the specified barcode data.
	    /// </summary>
	    /// <param name="data">The data to be encoded in the barcode.</param>
	    public PDFCode25InterleavedBarcode(string data)
            : this(data, 0, 0)
	    {
	    }

	    /// <summary>
	    /// Replaces the shared fields the inherited code reads with values for the interleaved
	    /// variant. Every field assigned here is inherited, so a change here alters how the base
	    /// class works with these barcodes.
	    /// </summary>
	    protected override void Initialize()
		{
			// Start and stop use codes 254 and 255, outside the 0 to 99 range that GetDataToEncode
			// produces, so they cannot collide with any digit pair's entry.
			startSymbol = (char)254;
			stopSymbol = (char)255;

			// Only decimal digits are listed because GetDataToEncode parses each pair of
			// characters with Int32.Parse.
			allowedSymbols = "0123456789";
			intercharacterGapSize = 0;
			wideToNarrowRatio = 3;

			// Keys (char)0 to (char)31 are written as casts because these code points have no
			// printable literal. Each entry's second argument matches its key's numeric value, and
			// every pattern in this run holds ten elements.
			barcodeSymbols[(char)0] = new BarcodeSymbol((char)0, 0, new byte[] { 1, 1, 1, 1, 2, 2, 2, 2, 1, 1 });
			barcodeSymbols[(char)1] = new BarcodeSymbol((char)1, 1, new byte[] { 1, 2, 1, 1, 2, 1, 2, 1, 1, 2 });
			barcodeSymbols[(char)2] = new BarcodeSymbol((char)2, 2, new byte[] { 1, 1, 1, 2, 2, 1, 2, 1, 1, 2 });
			barcodeSymbols[(char)3] = new BarcodeSymbol((char)3, 3, new byte[] { 1, 2, 1, 2, 2, 1, 2, 1, 1, 1 });
			barcodeSymbols[(char)4] = new BarcodeSymbol((char)4, 4, new byte[] { 1, 1, 1, 1, 2, 2, 2, 1, 1, 2 });
			barcodeSymbols[(char)5] = new BarcodeSymbol((char)5, 5, new byte[] { 1, 2, 1, 1, 2, 2, 2, 1, 1, 1 });
			barcodeSymbols[(char)6] = new BarcodeSymbol((char)6, 6, new byte[] { 1, 1, 1, 2, 2, 2, 2, 1, 1, 1 });
			barcodeSymbols[(char)7] = new BarcodeSymbol((char)7, 7, new byte[] { 1, 1, 1, 1, 2, 1, 2, 2, 1, 2 });
			barcodeSymbols[(char)8] = new BarcodeSymbol((char)8, 8, new byte[] { 1, 2, 1, 1, 2, 1, 2, 2, 1, 1 });
			barcodeSymbols[(char)9] = new BarcodeSymbol((char)9, 9, new byte[] { 1, 1, 1, 2, 2, 1, 2, 2, 1, 1 });
			barcodeSymbols[(char)10] = new BarcodeSymbol((char)10, 10, new byte[] { 2, 1, 1, 1, 1, 2, 1, 2, 2, 1 });
			barcodeSymbols[(char)11] = new BarcodeSymbol((char)11, 11, new byte[] { 2, 2, 1, 1, 1, 1, 1, 1, 2, 2 });
			barcodeSymbols[(char)12] = new BarcodeSymbol((char)12, 12, new byte[] { 2, 1, 1, 2, 1, 1, 1, 1, 2, 2 });
			barcodeSymbols[(char)13] = new BarcodeSymbol((char)13, 13, new byte[] { 2, 2, 1, 2, 1, 1, 1, 1, 2, 1 });
			barcodeSymbols[(char)14] = new BarcodeSymbol((char)14, 14, new byte[] { 2, 1, 1, 1, 1, 2, 1, 1, 2, 2 });
			barcodeSymbols[(char)15] = new BarcodeSymbol((char)15, 15, new byte[] { 2, 2, 1, 1, 1, 2, 1, 1, 2, 1 });
			barcodeSymbols[(char)16] = new BarcodeSymbol((char)16, 16, new byte[] { 2, 1, 1, 2, 1, 2, 1, 1, 2, 1 });
			barcodeSymbols[(char)17] = new BarcodeSymbol((char)17, 17, new byte[] { 2, 1, 1, 1, 1, 1, 1, 2, 2, 2 });
			barcodeSymbols[(char)18] = new BarcodeSymbol((char)18, 18, new byte[] { 2, 2, 1, 1, 1, 1, 1, 2, 2, 1 });
			barcodeSymbols[(char)19] = new BarcodeSymbol((char)19, 19, new byte[] { 2, 1, 1, 2, 1, 1, 1, 2, 2, 1 });
			barcodeSymbols[(char)20] = new BarcodeSymbol((char)20, 20, new byte[] { 1, 1, 2, 1, 1, 2, 1, 2, 2, 1 });
			barcodeSymbols[(char)21] = new BarcodeSymbol((char)21, 21, new byte[] { 1, 2, 2, 1, 1, 1, 1, 1, 2, 2 });
			barcodeSymbols[(char)22] = new BarcodeSymbol((char)22, 22, new byte[] { 1, 1, 2, 2, 1, 1, 1, 1, 2, 2 });
			barcodeSymbols[(char)23] = new BarcodeSymbol((char)23, 23, new byte[] { 1, 2, 2, 2, 1, 1, 1, 1, 2, 1 });
			barcodeSymbols[(char)24] = new BarcodeSymbol((char)24, 24, new byte[] { 1, 1, 2, 1, 1, 2, 1, 1, 2, 2 });
			barcodeSymbols[(char)25] = new BarcodeSymbol((char)25, 25, new byte[] { 1, 2, 2, 1, 1, 2, 1, 1, 2, 1 });
			barcodeSymbols[(char)26] = new BarcodeSymbol((char)26, 26, new byte[] { 1, 1, 2, 2, 1, 2, 1, 1, 2, 1 });
			barcodeSymbols[(char)27] = new BarcodeSymbol((char)27, 27, new byte[] { 1, 1, 2, 1, 1, 1, 1, 2, 2, 2 });
			barcodeSymbols[(char)28] = new BarcodeSymbol((char)28, 28, new byte[] { 1, 2, 2, 1, 1, 1, 1, 2, 2, 1 });
			barcodeSymbols[(char)29] = new BarcodeSymbol((char)29, 29, new byte[] { 1, 1, 2, 2, 1, 1, 1, 2, 2, 1 });
			barcodeSymbols[(char)30] = new BarcodeSymbol((char)30, 30, new byte[] { 2, 1, 2, 1, 1, 2, 1, 2, 1, 1 });
			barcodeSymbols[(char)31] = new BarcodeSymbol((char)31, 31, new byte[] { 2, 2, 2, 1, 1, 1, 1, 1, 1, 2 });
			// From 32 onward the keys are the printable characters whose codes are 32 to 99, so '
			// ' is pair 32, '0' is pair 48 and 'c' is pair 99. Together with the entries above,
			// this covers every pair value from 00 to 99 that GetDataToEncode can emit.
			barcodeSymbols[' '] = new BarcodeSymbol(' ', 32, new byte[] { 2, 1, 2, 2, 1, 1, 1, 1, 1, 2 });
			barcodeSymbols['!'] = new BarcodeSymbol('!', 33, new byte[] { 2, 2, 2, 2, 1, 1, 1, 1, 1, 1 });
			barcodeSymbols['"'] = new BarcodeSymbol('"', 34, new byte[] { 2, 1, 2, 1, 1, 2, 1, 1, 1, 2 });
			barcodeSymbols['#'] = new BarcodeSymbol('#', 35, new byte[] { 2, 2, 2, 1, 1, 2, 1, 1, 1, 1 });
			barcodeSymbols['$'] = new BarcodeSymbol('$', 36, new byte[] { 2, 1, 2, 2, 1, 2, 1, 1, 1, 1 });
			barcodeSymbols['%'] = new BarcodeSymbol('%', 37, new byte[] { 2, 1, 2, 1, 1, 1, 1, 2, 1, 2 });
			barcodeSymbols['&'] = new BarcodeSymbol('&', 38, new byte[] { 2, 2, 2, 1, 1, 1, 1, 2, 1, 1 });
			barcodeSymbols['\''] = new BarcodeSymbol('\'', 39, new byte[] { 2, 1, 2, 2, 1, 1, 1, 2, 1, 1 });
			barcodeSymbols['('] = new BarcodeSymbol('(', 40, new byte[] { 1, 1, 1, 1, 2, 2, 1, 2, 2, 1 });
			barcodeSymbols[')'] = new BarcodeSymbol(')', 41, new byte[] { 1, 2, 1, 1, 2, 1, 1, 1, 2, 2 });
			barcodeSymbols['*'] = new BarcodeSymbol('*', 42, new byte[] { 1, 1, 1, 2, 2, 1, 1, 1, 2, 2 });
			barcodeSymbols['+'] = new BarcodeSymbol('+', 43, new byte[] { 1, 2, 1, 2, 2, 1, 1, 1, 2, 1 });
			barcodeSymbols[','] = new BarcodeSymbol(',', 44, new byte[] { 1, 1, 1, 1, 2, 2, 1, 1, 2, 2 });
			barcodeSymbols['-'] = new BarcodeSymbol('-', 45, new byte[] { 1, 2, 1, 1, 2, 2, 1, 1, 2, 1 });
			barcodeSymbols['.'] = new BarcodeSymbol('.', 46, new byte[] { 1, 1, 1, 2, 2, 2, 1, 1, 2, 1 });
			barcodeSymbols['/'] = new BarcodeSymbol('/', 47, new byte[] { 1, 1, 1, 1, 2, 1, 1, 2, 2, 2 });
			barcodeSymbols['0'] = new BarcodeSymbol('0', 48, new byte[] { 1, 2, 1, 1, 2, 1, 1, 2, 2, 1 });
			barcodeSymbols['1'] = new BarcodeSymbol('1', 49, new byte[] { 1, 1, 1, 2, 2, 1, 1, 2, 2, 1 });
			barcodeSymbols['2'] = new BarcodeSymbol('2', 50, new byte[] { 2, 1, 1, 1, 2, 2, 1, 2, 1, 1 });
			barcodeSymbols['3'] = new BarcodeSymbol('3', 51, new byte[] { 2, 2, 1, 1, 2, 1, 1, 1, 1, 2 });
			barcodeSymbols['4'] = new BarcodeSymbol('4', 52, new byte[] { 2, 1, 1, 2, 2, 1, 1, 1, 1, 2 });
			barcodeSymbols['5'] = new BarcodeSymbol('5', 53, new byte[] { 2, 2, 1, 2, 2, 1, 1, 1, 1, 1 });
			barcodeSymbols['6'] = new BarcodeSymbol('6', 54, new byte[] { 2, 1, 1, 1, 2, 2, 1, 1, 1, 2 });
			barcodeSymbols['7'] = new BarcodeSymbol('7', 55, new byte[] { 2, 2, 1, 1, 2, 2, 1, 1, 1, 1 });
			barcodeSymbols['8'] = new BarcodeSymbol('8', 56, new byte[] { 2, 1, 1, 2, 2, 2, 1, 1, 1, 1 });
			barcodeSymbols['9'] = new BarcodeSymbol('9', 57, new byte[] { 2, 1, 1, 1, 2, 1, 1, 2, 1, 2 });
			barcodeSymbols[':'] = new BarcodeSymbol(':', 58, new byte[] { 2, 2, 1, 1, 2, 1, 1, 2, 1, 1 });
			barcodeSymbols[';'] = new BarcodeSymbol(';', 59, new byte[] { 2, 1, 1, 2, 2, 1, 1, 2, 1, 1 });
			barcodeSymbols['<'] = new BarcodeSymbol('<', 60, new byte[] { 1, 1, 2, 1, 2, 2, 1, 2, 1, 1 });
			barcodeSymbols['='] = new BarcodeSymbol('=', 61, new byte[] { 1, 2, 2, 1, 2, 1, 1, 1, 1, 2 });
			barcodeSymbols['>'] = new BarcodeSymbol('>', 62, new byte[] { 1, 1, 2, 2, 2, 1, 1, 1, 1, 2 });
			barcodeSymbols['?'] = new BarcodeSymbol('?', 63, new byte[] { 1, 2, 2, 2, 2, 1, 1, 1, 1, 1 });
			barcodeSymbols['@'] = new BarcodeSymbol('@', 64, new byte[] { 1, 1, 2, 1, 2, 2, 1, 1, 1, 2 });
			barcodeSymbols['A'] = new BarcodeSymbol('A', 65, new byte[] { 1, 2, 2, 1, 2, 2, 1, 1, 1, 1 });
			barcodeSymbols['B'] = new BarcodeSymbol('B', 66, new byte[] { 1, 1, 2, 2, 2, 2, 1, 1, 1, 1 });
			barcodeSymbols['C'] = new BarcodeSymbol('C', 67, new byte[] { 1, 1, 2, 1, 2, 1, 1, 2, 1, 2 });
			barcodeSymbols['D'] = new BarcodeSymbol('D', 68, new byte[] { 1, 2, 2, 1, 2, 1, 1, 2, 1, 1 });
			barcodeSymbols['E'] = new BarcodeSymbol('E', 69, new byte[] { 1, 1, 2, 2, 2, 1, 1, 2, 1, 1 });
			barcodeSymbols['F'] = new BarcodeSymbol('F', 70, new byte[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 1 });
			barcodeSymbols['G'] = new BarcodeSymbol('G', 71, new byte[] { 1, 2, 1, 1, 1, 1, 2, 1, 2, 2 });
			barcodeSymbols['H'] = new BarcodeSymbol('H', 72, new byte[] { 1, 1, 1, 2, 1, 1, 2, 1, 2, 2 });
			barcodeSymbols['I'] = new BarcodeSymbol('I', 73, new byte[] { 1, 2, 1, 2, 1, 1, 2, 1, 2, 1 });
			barcodeSymbols['J'] = new BarcodeSymbol('J', 74, new byte[] { 1, 1, 1, 1, 1, 2, 2, 1, 2, 2 });
			barcodeSymbols['K'] = new BarcodeSymbol('K', 75, new byte[] { 1, 2, 1, 1, 1, 2, 2, 1, 2, 1 });
			barcodeSymbols['L'] = new BarcodeSymbol('L', 76, new byte[] { 1, 1, 1, 2, 1, 2, 2, 1, 2, 1 });
			barcodeSymbols['M'] = new BarcodeSymbol('M', 77, new byte[] { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 });
			barcodeSymbols['N'] = new BarcodeSymbol('N', 78, new byte[] { 1, 2, 1, 1, 1, 1, 2, 2, 2, 1 });
			barcodeSymbols['O'] = new BarcodeSymbol('O', 79, new byte[] { 1, 1, 1, 2, 1, 1, 2, 2, 2, 1 });
			barcodeSymbols['P'] = new BarcodeSymbol('P', 80, new byte[] { 2, 1, 1, 1, 1, 2, 2, 2, 1, 1 });
			barcodeSymbols['Q'] = new BarcodeSymbol('Q', 81, new byte[] { 2, 2, 1, 1, 1, 1, 2, 1, 1, 2 });
			barcodeSymbols['R'] = new BarcodeSymbol('R', 82, new byte[] { 2, 1, 1, 2, 1, 1, 2, 1, 1, 2 });
			barcodeSymbols['S'] = new BarcodeSymbol('S', 83, new byte[] { 2, 2, 1, 2, 1, 1, 2, 1, 1, 1 });
			barcodeSymbols['T'] = new BarcodeSymbol('T', 84, new byte[] { 2, 1, 1, 1, 1, 2, 2, 1, 1, 2 });
			barcodeSymbols['U'] = new BarcodeSymbol('U', 85, new byte[] { 2, 2, 1, 1, 1, 2, 2, 1, 1, 1 });
			barcodeSymbols['V'] = new BarcodeSymbol('V', 86, new byte[] { 2, 1, 1, 2, 1, 2, 2, 1, 1, 1 });
			barcodeSymbols['W'] = new BarcodeSymbol('W', 87, new byte[] { 2, 1, 1, 1, 1, 1, 2, 2, 1, 2 });
			barcodeSymbols['X'] = new BarcodeSymbol('X', 88, new byte[] { 2, 2, 1, 1, 1, 1, 2, 2, 1, 1 });
			barcodeSymbols['Y'] = new BarcodeSymbol('Y', 89, new byte[] { 2, 1, 1, 2, 1, 1, 2, 2, 1, 1 });
			barcodeSymbols['Z'] = new BarcodeSymbol('Z', 90, new byte[] { 1, 1, 2, 1, 1, 2, 2, 2, 1, 1 });
			barcodeSymbols['['] = new BarcodeSymbol('[', 91, new byte[] { 1, 2, 2, 1, 1, 1, 2, 1, 1, 2 });
			barcodeSymbols['\\'] = new BarcodeSymbol('\\', 92, new byte[] { 1, 1, 2, 2, 1, 1, 2, 1, 1, 2 });
			barcodeSymbols[']'] = new BarcodeSymbol(']', 93, new byte[] { 1, 2, 2, 2, 1, 1, 2, 1, 1, 1 });
			barcodeSymbols['^'] = new BarcodeSymbol('^', 94, new byte[] { 1, 1, 2, 1, 1, 2, 2, 1, 1, 2 });
			barcodeSymbols['_'] = new BarcodeSymbol('_', 95, new byte[] { 1, 2, 2, 1, 1, 2, 2, 1, 1, 1 });
			barcodeSymbols['`'] = new BarcodeSymbol('`', 96, new byte[] { 1, 1, 2, 2, 1, 2, 2, 1, 1, 1 });
			barcodeSymbols['a'] = new BarcodeSymbol('a', 97, new byte[] { 1, 1, 2, 1, 1, 1, 2, 2, 1, 2 });
			barcodeSymbols['b'] = new BarcodeSymbol('b', 98, new byte[] { 1, 2, 2, 1, 1, 1, 2, 2, 1, 1 });
			barcodeSymbols['c'] = new BarcodeSymbol('c', 99, new byte[] { 1, 1, 2, 2, 1, 1, 2, 2, 1, 1 });

			// Start and stop entries use shorter patterns than the ten-element pair entries. They
			// are keyed by the startSymbol and stopSymbol codes set at the top of this method, so
			// changing one of those codes requires changing its key here too.
			barcodeSymbols[(char)254] = new BarcodeSymbol((char)254, 0, new byte[] { 1, 1, 1, 1 });
			barcodeSymbols[(char)255] = new BarcodeSymbol((char)255, 0, new byte[] { 2, 1, 1 });
		}

		/// <summary>
		/// Returns the symbols to be drawn in the barcode for a specific data.
		/// </summary>
		/// <returns>A string that represents the symbols to be drawn in the barcode for a specific data.</returns>
		protected override string GetBarcodeSymbols()
		{
			// An empty string is used when the symbol code is zero or the display flag is off. In
			// that case the result holds only the encoded data on that side.
			string startSymbolString = (startSymbol == 0 || !displayStartStopSymbols) ? "" : startSymbol.ToString();
			string stopSymbolString = (stopSymbol == 0 || !displayStartStopSymbols) ? "" : stopSymbol.ToString();
			char[] checkSumSymbols = null;
			string checkSumSymbolsString = "";
			// A null result leaves the check-sum string empty; otherwise its characters are
			// concatenated in their returned order.
			checkSumSymbols = this.GetCheckSumSymbols();
			if (checkSumSymbols != null)
			{
				foreach (Char currentCheckSumSymbol in checkSumSymbols)
				{
					checkSumSymbolsString += currentCheckSumSymbol;
				}
			}
			// Check-sum characters are appended before pairing, so they are packed together with
			// the data and count toward the odd-length padding. For example, data "123" with check
			// sum "4" becomes "1234", encoded as the characters 12 and 34. With no check sum it
			// becomes "0123", encoded as 1 and 23.
			return startSymbolString + this.GetDataToEncode(data+checkSumSymbolsString) + stopSymbolString;
		}

		/// <summary>
		/// Converts a digit string into one character per pair of digits, whose code equals the
		/// pair's two-digit value. The result is ready for lookup in barcodeSymbols, where every
		/// value from 0 to 99 has an entry.
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder dataToEncode = new System.Text.StringBuilder();

			string paddedData = originalData;
			// Interleaving works on pairs of digits, so an odd-length string gets a leading zero,
			// which keeps its numeric value unchanged. An empty string has even length, so it
			// stays empty and yields an empty result.
			if (paddedData.Length % 2 == 1)
			{
				paddedData = "0" + paddedData;
			}
			// Steps two characters at a time, and every pair becomes exactly one output character.
			// The result is therefore half the padded length; for example, six digits give three
			// characters.
			for (int i = 0; i < paddedData.Length; i = i + 2)
			{
				// Substring(i, 2) stays in range because the padded length is even and i advances
				// by two from zero.
				string currentCharacters = paddedData.Substring(i, 2);
				// Int32.Parse turns "07" into 7 and "42" into 42, so two decimal digits always
				// give a value from 0 to 99. It throws a FormatException if the pair contains
				// characters it cannot parse as a number.
				char character = (char)Int32.Parse(currentCharacters);
				dataToEncode.Append(character);
			}
			return dataToEncode.ToString();
		}
	}
}
