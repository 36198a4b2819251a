/*
 * Converts arbitrary ASCII text into a string of standard Code 39 characters by expanding each
 * input character into one or two symbols, then lets the inherited Code 39 machinery encode that
 * string. Initialize first runs the base configuration, then widens allowedSymbols to all 128
 * ASCII codes and fills fontAvailable with the expansion for every code. GetDataToEncode uses
 * fontAvailable to translate the data, so Initialize must have run before it is called. Letters
 * and digits pass through unchanged; other characters become a shift character ('$', '%', '/' or
 * '+') followed by a letter.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents specialized Code 39 barcode which is capable of encoding all 128 characters in the ASCII character set.
	/// </summary>
	public class PDFCode39ExtendedBarcode : PDFCode39Barcode
	{
		/// <summary>
		/// Hashtable mapping chars available in the font
		/// </summary>
		private Dictionary<char, char[]> fontAvailable;

		#region . Constructors .

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode39ExtendedBarcode"/> class.
		/// </summary>
		public PDFCode39ExtendedBarcode() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode39ExtendedBarcode"/> class using the specified data.
		/// </summary>
		/// <param name="data">The string that represents the actual data to encode.</param>
		public PDFCode39ExtendedBarcode(string data)
			: base(data) { }

		#endregion

		#region . Protected methods .

		/// <summary>
		/// Override the base class provide barcode configurations.
		/// </summary>
		protected override void Initialize()
		{
			// Runs first so that anything the base configuration assigns to allowedSymbols is
			// replaced by the wider set below, not the other way round.
			base.Initialize();

			// Lists code points 0 through 127 in order, which is the same set of keys that
			// fontAvailable receives below.
			allowedSymbols = "\0\x0001\x0002\x0003\x0004\x0005\x0006\x0007\x0008\x0009\x000A\x000B\x000C\x000D\x000E\x000F\x0010\x0011\x0012\x0013\x0014\x0015\x0016\x0017\x0018\x0019\x001A\x001B\x001C\x001D\x001E\x001F !\"#$%&\'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x007F";
			// A new dictionary is built on every Initialize call, so calling it again rebuilds the
			// table rather than adding to an old one.
			fontAvailable = new Dictionary<char, char[]>();
			// NUL is the only control character that uses the '%' prefix with a letter past 'E'.
			fontAvailable['\0'] = new char[] { '%', 'U' };
			// Control codes 1 to 26 map to '$' plus 'A' to 'Z' in order, so code 1 gives "$A" and
			// code 26 gives "$Z".
			fontAvailable['\x0001'] = new char[] { '$', 'A' };
			fontAvailable['\x0002'] = new char[] { '$', 'B' };
			fontAvailable['\x0003'] = new char[] { '$', 'C' };
			fontAvailable['\x0004'] = new char[] { '$', 'D' };
			fontAvailable['\x0005'] = new char[] { '$', 'E' };
			fontAvailable['\x0006'] = new char[] { '$', 'F' };
			fontAvailable['\x0007'] = new char[] { '$', 'G' };
			fontAvailable['\x0008'] = new char[] { '$', 'H' };
			fontAvailable['\x0009'] = new char[] { '$', 'I' };
			fontAvailable['\x000A'] = new char[] { '$', 'J' };
			fontAvailable['\x000B'] = new char[] { '$', 'K' };
			fontAvailable['\x000C'] = new char[] { '$', 'L' };
			fontAvailable['\x000D'] = new char[] { '$', 'M' };
			fontAvailable['\x000E'] = new char[] { '$', 'N' };
			fontAvailable['\x000F'] = new char[] { '$', 'O' };
			fontAvailable['\x0010'] = new char[] { '$', 'P' };
			fontAvailable['\x0011'] = new char[] { '$', 'Q' };
			fontAvailable['\x0012'] = new char[] { '$', 'R' };
			fontAvailable['\x0013'] = new char[] { '$', 'S' };
			fontAvailable['\x0014'] = new char[] { '$', 'T' };
			fontAvailable['\x0015'] = new char[] { '$', 'U' };
			fontAvailable['\x0016'] = new char[] { '$', 'V' };
			fontAvailable['\x0017'] = new char[] { '$', 'W' };
			fontAvailable['\x0018'] = new char[] { '$', 'X' };
			fontAvailable['\x0019'] = new char[] { '$', 'Y' };
			fontAvailable['\x001A'] = new char[] { '$', 'Z' };
			// Control codes 27 to 31 take '%' plus 'A' to 'E'.
			fontAvailable['\x001B'] = new char[] { '%', 'A' };
			fontAvailable['\x001C'] = new char[] { '%', 'B' };
			fontAvailable['\x001D'] = new char[] { '%', 'C' };
			fontAvailable['\x001E'] = new char[] { '%', 'D' };
			fontAvailable['\x001F'] = new char[] { '%', 'E' };
			// Space is one of the three non-alphanumeric characters, along with digits and
			// capitals, that pass through as a single symbol.
			fontAvailable[' '] = new char[] { ' ' };
			// Punctuation from '!' to '/' maps to '/' plus 'A' to 'O', so '$' becomes "/D", '%'
			// becomes "/E", '+' becomes "/K" and '/' becomes "/O". This keeps a shift character in
			// the input from appearing bare in the output.
			fontAvailable['!'] = new char[] { '/', 'A' };
			fontAvailable['"'] = new char[] { '/', 'B' };
			fontAvailable['#'] = new char[] { '/', 'C' };
			fontAvailable['$'] = new char[] { '/', 'D' };
			fontAvailable['%'] = new char[] { '/', 'E' };
			fontAvailable['&'] = new char[] { '/', 'F' };
			fontAvailable['\''] = new char[] { '/', 'G' };
			fontAvailable['('] = new char[] { '/', 'H' };
			fontAvailable[')'] = new char[] { '/', 'I' };
			fontAvailable['*'] = new char[] { '/', 'J' };
			fontAvailable['+'] = new char[] { '/', 'K' };
			fontAvailable[','] = new char[] { '/', 'L' };
			fontAvailable['-'] = new char[] { '/', 'M' };
			fontAvailable['.'] = new char[] { '/', 'N' };
			fontAvailable['/'] = new char[] { '/', 'O' };
			fontAvailable['0'] = new char[] { '0' };
			fontAvailable['1'] = new char[] { '1' };
			fontAvailable['2'] = new char[] { '2' };
			fontAvailable['3'] = new char[] { '3' };
			fontAvailable['4'] = new char[] { '4' };
			fontAvailable['5'] = new char[] { '5' };
			fontAvailable['6'] = new char[] { '6' };
			fontAvailable['7'] = new char[] { '7' };
			fontAvailable['8'] = new char[] { '8' };
			fontAvailable['9'] = new char[] { '9' };
			// ':' breaks the '/' run and jumps to 'Z' instead of continuing at 'P'.
			fontAvailable[':'] = new char[] { '/', 'Z' };
			// ';' through '?' continue the '%' run at 'F' to 'J', after the control codes 27 to 31
			// used 'A' to 'E'.
			fontAvailable[';'] = new char[] { '%', 'F' };
			fontAvailable['<'] = new char[] { '%', 'G' };
			fontAvailable['='] = new char[] { '%', 'H' };
			fontAvailable['>'] = new char[] { '%', 'I' };
			fontAvailable['?'] = new char[] { '%', 'J' };
			fontAvailable['@'] = new char[] { '%', 'V' };
			fontAvailable['A'] = new char[] { 'A' };
			fontAvailable['B'] = new char[] { 'B' };
			fontAvailable['C'] = new char[] { 'C' };
			fontAvailable['D'] = new char[] { 'D' };
			fontAvailable['E'] = new char[] { 'E' };
			fontAvailable['F'] = new char[] { 'F' };
			fontAvailable['G'] = new char[] { 'G' };
			fontAvailable['H'] = new char[] { 'H' };
			fontAvailable['I'] = new char[] { 'I' };
			fontAvailable['J'] = new char[] { 'J' };
			fontAvailable['K'] = new char[] { 'K' };
			fontAvailable['L'] = new char[] { 'L' };
			fontAvailable['M'] = new char[] { 'M' };
			fontAvailable['N'] = new char[] { 'N' };
			fontAvailable['O'] = new char[] { 'O' };
			fontAvailable['P'] = new char[] { 'P' };
			fontAvailable['Q'] = new char[] { 'Q' };
			fontAvailable['R'] = new char[] { 'R' };
			fontAvailable['S'] = new char[] { 'S' };
			fontAvailable['T'] = new char[] { 'T' };
			fontAvailable['U'] = new char[] { 'U' };
			fontAvailable['V'] = new char[] { 'V' };
			fontAvailable['W'] = new char[] { 'W' };
			fontAvailable['X'] = new char[] { 'X' };
			fontAvailable['Y'] = new char[] { 'Y' };
			fontAvailable['Z'] = new char[] { 'Z' };
			// '[' through '_' continue the '%' run at 'K' to 'O'.
			fontAvailable['['] = new char[] { '%', 'K' };
			fontAvailable['\\'] = new char[] { '%', 'L' };
			fontAvailable[']'] = new char[] { '%', 'M' };
			fontAvailable['^'] = new char[] { '%', 'N' };
			fontAvailable['_'] = new char[] { '%', 'O' };
			fontAvailable['`'] = new char[] { '%', 'W' };
			// Lower-case letters map to '+' plus the matching capital, so 'a' becomes "+A".
			fontAvailable['a'] = new char[] { '+', 'A' };
			fontAvailable['b'] = new char[] { '+', 'B' };
			fontAvailable['c'] = new char[] { '+', 'C' };
			fontAvailable['d'] = new char[] { '+', 'D' };
			fontAvailable['e'] = new char[] { '+', 'E' };
			fontAvailable['f'] = new char[] { '+', 'F' };
			fontAvailable['g'] = new char[] { '+', 'G' };
			fontAvailable['h'] = new char[] { '+', 'H' };
			fontAvailable['i'] = new char[] { '+', 'I' };
			fontAvailable['j'] = new char[] { '+', 'J' };
			fontAvailable['k'] = new char[] { '+', 'K' };
			fontAvailable['l'] = new char[] { '+', 'L' };
			fontAvailable['m'] = new char[] { '+', 'M' };
			fontAvailable['n'] = new char[] { '+', 'N' };
			fontAvailable['o'] = new char[] { '+', 'O' };
			fontAvailable['p'] = new char[] { '+', 'P' };
			fontAvailable['q'] = new char[] { '+', 'Q' };
			fontAvailable['r'] = new char[] { '+', 'R' };
			fontAvailable['s'] = new char[] { '+', 'S' };
			fontAvailable['t'] = new char[] { '+', 'T' };
			fontAvailable['u'] = new char[] { '+', 'U' };
			fontAvailable['v'] = new char[] { '+', 'V' };
			fontAvailable['w'] = new char[] { '+', 'W' };
			fontAvailable['x'] = new char[] { '+', 'X' };
			fontAvailable['y'] = new char[] { '+', 'Y' };
			fontAvailable['z'] = new char[] { '+', 'Z' };
			// '{' through '~' take '%' plus 'P' to 'S', and DEL below takes "%T".
			fontAvailable['{'] = new char[] { '%', 'P' };
			fontAvailable['|'] = new char[] { '%', 'Q' };
			fontAvailable['}'] = new char[] { '%', 'R' };
			fontAvailable['~'] = new char[] { '%', 'S' };
			fontAvailable['\x007F'] = new char[] { '%', 'T' };
		}

		/// <summary>
		/// If data is encoded on multiple symbols the actual value of the data will be different from
		/// the data initially set in the barcode. This method returns the actual data encoded in the
		/// barcode.
		/// </summary>
		/// <param name="originalData">The original data.</param>
		/// <returns>The actual data encoded in the barcode.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			// Collects the expanded symbols. The output is between one and two times the length of
			// the input, depending on how many characters need a prefix.
			var encodedData = new StringBuilder();

			int i = 0;
			// Empty input skips the loop and returns an empty string. A null argument fails on
			// Length.
			while (i < originalData.Length)
			{
				// The indexer throws KeyNotFoundException for any character above code 127,
				// because only codes 0 to 127 are keys.
				char[] available = fontAvailable[originalData[i]];
				// FontAvailable never returns null since the collection contains ascii from 0 !!!
				if (available != null)
					for (int j = 0; j < available.Length; j++)
					{
						// Appends one or two characters per input character. For example, "a1"
						// becomes "+A1" and "Hi" becomes "H+I".
						encodedData.Append(available[j]);
					}
				i++;
			}

			// The check-sum logic in derived types receives this expanded string.
			return encodedData.ToString();
		}

		#endregion
	}
} //GARSALIX.Components.PDF4NET.Graphics
