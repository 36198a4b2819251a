/*
 * Builds the subset-C variant of a Code 128 barcode, which packs a digit string two digits per
 * symbol and passes the character 'ð' through as a symbol of its own. Initialize fills the shared
 * categoryCollection table, and both the checksum and the encoding read from it. The table is
 * keyed so that each two-digit pair maps to the character whose code equals the pair's number.
 * GetDataToEncode and GetCheckSumSymbols pad the data the same way: when the digit count is odd,
 * one zero goes after any leading 'ð' run. This makes the checksum cover exactly the symbols that
 * are encoded, and GetSymbolByValue turns the reduced sum back into a symbol.
 */
using GARSALIX.Components.PDF4NET.NetStandard;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	
	public class PDFCode128CBarcode:PDFCode128Barcode
	{
		/// <summary>
		/// These characters also appear in the table below, with values 101 and 100, but they are
		/// not listed in allowedSymbols.
		/// </summary>
		internal const char CodeASymbol = 'ú';
		internal const char CodeBSymbol = 'û';
		
		public PDFCode128CBarcode():base()
		{
		}
		
		public PDFCode128CBarcode(string data):base(data)
		{
		}
		
		protected override void  Initialize()
		{
			// Base setup runs first, so the assignments below override any values the base gives
			// these fields and table keys.
			base.Initialize();
			startSymbol = 'þ';
			// Only digits and 'ð' are listed; the two-digit packing in GetDataToEncode relies on
			// every other character being a digit.
			allowedSymbols = "0123456789ð";
			// Keys '\x0000' through 'c' are the characters with codes 0 to 99, and each one's
			// value equals its code. A char built from a parsed digit pair therefore finds its
			// entry directly: pair 48 gives '0', which has value 48. Each array here holds six
			// widths.
			this.categoryCollection['\x0000'] = new BarcodeSymbol('\x0000', 0, new byte[]{ 2, 1, 2, 2, 2, 2 });
			this.categoryCollection['\x0001'] = new BarcodeSymbol('\x0001', 1, new byte[]{ 2, 2, 2, 1, 2, 2 });
			this.categoryCollection['\x0002'] = new BarcodeSymbol('\x0002', 2, new byte[]{ 2, 2, 2, 2, 2, 1 });
			this.categoryCollection['\x0003'] = new BarcodeSymbol('\x0003', 3, new byte[]{ 1, 2, 1, 2, 2, 3 });
			this.categoryCollection['\x0004'] = new BarcodeSymbol('\x0004', 4, new byte[]{ 1, 2, 1, 3, 2, 2 });
			this.categoryCollection['\x0005'] = new BarcodeSymbol('\x0005', 5, new byte[]{ 1, 3, 1, 2, 2, 2 });
			this.categoryCollection['\x0006'] = new BarcodeSymbol('\x0006', 6, new byte[]{ 1, 2, 2, 2, 1, 3 });
			this.categoryCollection['\x0007'] = new BarcodeSymbol('\x0007', 7, new byte[]{ 1, 2, 2, 3, 1, 2 });
			this.categoryCollection['\x0008'] = new BarcodeSymbol('\x0008', 8, new byte[]{ 1, 3, 2, 2, 1, 2 });
			this.categoryCollection['\t'] = new BarcodeSymbol('\t', 9, new byte[]{ 2, 2, 1, 2, 1, 3 });
			this.categoryCollection['\n'] = new BarcodeSymbol('\n', 10, new byte[]{ 2, 2, 1, 3, 1, 2 });
			this.categoryCollection['\x000B'] = new BarcodeSymbol('\x000B', 11, new byte[]{ 2, 3, 1, 2, 1, 2 });
			this.categoryCollection['\x000C'] = new BarcodeSymbol('\x000C', 12, new byte[]{ 1, 1, 2, 2, 3, 2 });
			this.categoryCollection['\r'] = new BarcodeSymbol('\r', 13, new byte[]{ 1, 2, 2, 1, 3, 2 });
			this.categoryCollection['\x000E'] = new BarcodeSymbol('\x000E', 14, new byte[]{ 1, 2, 2, 2, 3, 1 });
			this.categoryCollection['\x000F'] = new BarcodeSymbol('\x000F', 15, new byte[]{ 1, 1, 3, 2, 2, 2 });
			this.categoryCollection['\x0010'] = new BarcodeSymbol('\x0010', 16, new byte[]{ 1, 2, 3, 1, 2, 2 });
			this.categoryCollection['\x0011'] = new BarcodeSymbol('\x0011', 17, new byte[]{ 1, 2, 3, 2, 2, 1 });
			this.categoryCollection['\x0012'] = new BarcodeSymbol('\x0012', 18, new byte[]{ 2, 2, 3, 2, 1, 1 });
			this.categoryCollection['\x0013'] = new BarcodeSymbol('\x0013', 19, new byte[]{ 2, 2, 1, 1, 3, 2 });
			this.categoryCollection['\x0014'] = new BarcodeSymbol('\x0014', 20, new byte[]{ 2, 2, 1, 2, 3, 1 });
			this.categoryCollection['\x0015'] = new BarcodeSymbol('\x0015', 21, new byte[]{ 2, 1, 3, 2, 1, 2 });
			this.categoryCollection['\x0016'] = new BarcodeSymbol('\x0016', 22, new byte[]{ 2, 2, 3, 1, 1, 2 });
			this.categoryCollection['\x0017'] = new BarcodeSymbol('\x0017', 23, new byte[]{ 3, 1, 2, 1, 3, 1 });
			this.categoryCollection['\x0018'] = new BarcodeSymbol('\x0018', 24, new byte[]{ 3, 1, 1, 2, 2, 2 });
			this.categoryCollection['\x0019'] = new BarcodeSymbol('\x0019', 25, new byte[]{ 3, 2, 1, 1, 2, 2 });
			this.categoryCollection['\x001A'] = new BarcodeSymbol('\x001A', 26, new byte[]{ 3, 2, 1, 2, 2, 1 });
			this.categoryCollection['\x001B'] = new BarcodeSymbol('\x001B', 27, new byte[]{ 3, 1, 2, 2, 1, 2 });
			this.categoryCollection['\x001C'] = new BarcodeSymbol('\x001C', 28, new byte[]{ 3, 2, 2, 1, 1, 2 });
			this.categoryCollection['\x001D'] = new BarcodeSymbol('\x001D', 29, new byte[]{ 3, 2, 2, 2, 1, 1 });
			this.categoryCollection['\x001E'] = new BarcodeSymbol('\x001E', 30, new byte[]{ 2, 1, 2, 1, 2, 3 });
			this.categoryCollection['\x001F'] = new BarcodeSymbol('\x001F', 31, new byte[]{ 2, 1, 2, 3, 2, 1 });
			this.categoryCollection[' '] = new BarcodeSymbol(' ', 32, new byte[]{ 2, 3, 2, 1, 2, 1 });
			this.categoryCollection['!'] = new BarcodeSymbol('!', 33, new byte[]{ 1, 1, 1, 3, 2, 3 });
			this.categoryCollection['"'] = new BarcodeSymbol('"', 34, new byte[]{ 1, 3, 1, 1, 2, 3 });
			this.categoryCollection['#'] = new BarcodeSymbol('#', 35, new byte[]{ 1, 3, 1, 3, 2, 1 });

			this.categoryCollection['$'] = new BarcodeSymbol('$', 36, new byte[]{ 1, 1, 2, 3, 1, 3 });

			this.categoryCollection['%'] = new BarcodeSymbol('%', 37, new byte[]{ 1, 3, 2, 1, 1, 3 });

			this.categoryCollection['&'] = new BarcodeSymbol('&', 38, new byte[]{ 1, 3, 2, 3, 1, 1 });

			this.categoryCollection['\''] = new BarcodeSymbol('\'', 39, new byte[]{ 2, 1, 1, 3, 1, 3 });

			this.categoryCollection['('] = new BarcodeSymbol('(', 40, new byte[]{ 2, 3, 1, 1, 1, 3 });

			this.categoryCollection[')'] = new BarcodeSymbol(')', 41, new byte[]{ 2, 3, 1, 3, 1, 1 });

			this.categoryCollection['*'] = new BarcodeSymbol('*', 42, new byte[]{ 1, 1, 2, 1, 3, 3 });

			this.categoryCollection['+'] = new BarcodeSymbol('+', 43, new byte[]{ 1, 1, 2, 3, 3, 1 });

			this.categoryCollection[','] = new BarcodeSymbol(',', 44, new byte[]{ 1, 3, 2, 1, 3, 1 });

			this.categoryCollection['-'] = new BarcodeSymbol('-', 45, new byte[]{ 1, 1, 3, 1, 2, 3 });

			this.categoryCollection['.'] = new BarcodeSymbol('.', 46, new byte[]{ 1, 1, 3, 3, 2, 1 });
			this.categoryCollection['/'] = new BarcodeSymbol('/', 47, new byte[]{ 1, 3, 3, 1, 2, 1 });
			this.categoryCollection['0'] = new BarcodeSymbol('0', 48, new byte[]{ 3, 1, 3, 1, 2, 1 });
			this.categoryCollection['1'] = new BarcodeSymbol('1', 49, new byte[]{ 2, 1, 1, 3, 3, 1 });
			this.categoryCollection['2'] = new BarcodeSymbol('2', 50, new byte[]{ 2, 3, 1, 1, 3, 1 });

			this.categoryCollection['3'] = new BarcodeSymbol('3', 51, new byte[]{ 2, 1, 3, 1, 1, 3 });

			this.categoryCollection['4'] = new BarcodeSymbol('4', 52, new byte[]{ 2, 1, 3, 3, 1, 1 });

			this.categoryCollection['5'] = new BarcodeSymbol('5', 53, new byte[]{ 2, 1, 3, 1, 3, 1 });
			this.categoryCollection['6'] = new BarcodeSymbol('6', 54, new byte[]{ 3, 1, 1, 1, 2, 3 });
			this.categoryCollection['7'] = new BarcodeSymbol('7', 55, new byte[]{ 3, 1, 1, 3, 2, 1 });
			this.categoryCollection['8'] = new BarcodeSymbol('8', 56, new byte[]{ 3, 3, 1, 1, 2, 1 });
			this.categoryCollection['9'] = new BarcodeSymbol('9', 57, new byte[]{ 3, 1, 2, 1, 1, 3 });
			this.categoryCollection[':'] = new BarcodeSymbol(':', 58, new byte[]{ 3, 1, 2, 3, 1, 1 });
			this.categoryCollection[';'] = new BarcodeSymbol(';', 59, new byte[]{ 3, 3, 2, 1, 1, 1 });
			this.categoryCollection['<'] = new BarcodeSymbol('<', 60, new byte[]{ 3, 1, 4, 1, 1, 1 });
			this.categoryCollection['='] = new BarcodeSymbol('=', 61, new byte[]{ 2, 2, 1, 4, 1, 1 });
			this.categoryCollection['>'] = new BarcodeSymbol('>', 62, new byte[]{ 4, 3, 1, 1, 1, 1 });
			this.categoryCollection['?'] = new BarcodeSymbol('?', 63, new byte[]{ 1, 1, 1, 2, 2, 4 });
			this.categoryCollection['@'] = new BarcodeSymbol('@', 64, new byte[]{ 1, 1, 1, 4, 2, 2 });
			this.categoryCollection['A'] = new BarcodeSymbol('A', 65, new byte[]{ 1, 2, 1, 1, 2, 4 });
			this.categoryCollection['B'] = new BarcodeSymbol('B', 66, new byte[]{ 1, 2, 1, 4, 2, 1 });
			this.categoryCollection['C'] = new BarcodeSymbol('C', 67, new byte[]{ 1, 4, 1, 1, 2, 2 });
			this.categoryCollection['D'] = new BarcodeSymbol('D', 68, new byte[]{ 1, 4, 1, 2, 2, 1 });
			this.categoryCollection['E'] = new BarcodeSymbol('E', 69, new byte[]{ 1, 1, 2, 2, 1, 4 });
			this.categoryCollection['F'] = new BarcodeSymbol('F', 70, new byte[]{ 1, 1, 2, 4, 1, 2 });

			this.categoryCollection['G'] = new BarcodeSymbol('G', 71, new byte[]{ 1, 2, 2, 1, 1, 4 });
			this.categoryCollection['H'] = new BarcodeSymbol('H', 72, new byte[]{ 1, 2, 2, 4, 1, 1 });
			this.categoryCollection['I'] = new BarcodeSymbol('I', 73, new byte[]{ 1, 4, 2, 1, 1, 2 });
			this.categoryCollection['J'] = new BarcodeSymbol('J', 74, new byte[]{ 1, 4, 2, 2, 1, 1 });

			this.categoryCollection['K'] = new BarcodeSymbol('K', 75, new byte[]{ 2, 4, 1, 2, 1, 1 });

			this.categoryCollection['L'] = new BarcodeSymbol('L', 76, new byte[]{ 2, 2, 1, 1, 1, 4 });

			this.categoryCollection['M'] = new BarcodeSymbol('M', 77, new byte[]{ 4, 1, 3, 1, 1, 1 });

			this.categoryCollection['N'] = new BarcodeSymbol('N', 78, new byte[]{ 2, 4, 1, 1, 1, 2 });

			this.categoryCollection['O'] = new BarcodeSymbol('O', 79, new byte[]{ 1, 3, 4, 1, 1, 1 });

			this.categoryCollection['P'] = new BarcodeSymbol('P', 80, new byte[]{ 1, 1, 1, 2, 4, 2 });
			this.categoryCollection['Q'] = new BarcodeSymbol('Q', 81, new byte[]{ 1, 2, 1, 1, 4, 2 });
			this.categoryCollection['R'] = new BarcodeSymbol('R', 82, new byte[]{ 1, 2, 1, 2, 4, 1 });
			this.categoryCollection['S'] = new BarcodeSymbol('S', 83, new byte[]{ 1, 1, 4, 2, 1, 2 });
			this.categoryCollection['T'] = new BarcodeSymbol('T', 84, new byte[]{ 1, 2, 4, 1, 1, 2 });
			this.categoryCollection['U'] = new BarcodeSymbol('U', 85, new byte[]{ 1, 2, 4, 2, 1, 1 });
			this.categoryCollection['V'] = new BarcodeSymbol('V', 86, new byte[]{ 4, 1, 1, 2, 1, 2 });
			this.categoryCollection['W'] = new BarcodeSymbol('W', 87, new byte[]{ 4, 2, 1, 1, 1, 2 });
			this.categoryCollection['X'] = new BarcodeSymbol('X', 88, new byte[]{ 4, 2, 1, 2, 1, 1 });
			this.categoryCollection['Y'] = new BarcodeSymbol('Y', 89, new byte[]{ 2, 1, 2, 1, 4, 1 });
			this.categoryCollection['Z'] = new BarcodeSymbol('Z', 90, new byte[]{ 2, 1, 4, 1, 2, 1 });
			this.categoryCollection['['] = new BarcodeSymbol('[', 91, new byte[]{ 4, 1, 2, 1, 2, 1 });
			this.categoryCollection['\\'] = new BarcodeSymbol('\\', 92, new byte[]{ 1, 1, 1, 1, 4, 3 });
			this.categoryCollection[']'] = new BarcodeSymbol(']', 93, new byte[]{ 1, 1, 1, 3, 4, 1 });
			this.categoryCollection['^'] = new BarcodeSymbol('^', 94, new byte[]{ 1, 3, 1, 1, 4, 1 });
			this.categoryCollection['_'] = new BarcodeSymbol('_', 95, new byte[]{ 1, 1, 4, 1, 1, 3 });
			this.categoryCollection['`'] = new BarcodeSymbol('`', 96, new byte[]{ 1, 1, 4, 3, 1, 1 });
			this.categoryCollection['a'] = new BarcodeSymbol('a', 97, new byte[]{ 4, 1, 1, 1, 1, 3 });
			// 'ð', 'ú', 'û' and 'þ' have values between 100 and 105, above the 0-99 that any digit
			// pair can produce; of these, only 'ð' is allowed in the data.
			this.categoryCollection['ð'] = new BarcodeSymbol('ð', 102, new byte[]{ 4, 1, 1, 1, 3, 1 });
			this.categoryCollection['ú'] = new BarcodeSymbol('ú', 101, new byte[]{ 3, 1, 1, 1, 4, 1 });

			this.categoryCollection['û'] = new BarcodeSymbol('û', 100, new byte[]{ 1, 1, 4, 1, 3, 1 });

			// 'b' and 'c' complete the pair range at 98 and 99; their position after the marker
			// entries does not matter, because lookups are by key.
			this.categoryCollection['b'] = new BarcodeSymbol('b', 98, new byte[]{ 4, 1, 1, 3, 1, 1 });
			this.categoryCollection['c'] = new BarcodeSymbol('c', 99, new byte[]{ 1, 1, 3, 1, 4, 1 });
			// This is the start symbol set above; its ResolveDisk seeds the checksum sum.
			this.categoryCollection['þ'] = new BarcodeSymbol('þ', 105, new byte[]{ 2, 1, 1, 2, 3, 2 });

			// This entry has seven widths instead of six, and its value of -1 lies outside the
			// 0..102 range that a sum reduced modulo 103 can take.
			this.categoryCollection['ÿ'] = new BarcodeSymbol('ÿ', - 1, new byte[]{ 2, 3, 3, 1, 1, 1, 2 });
		}
		
		/// <summary>
		/// Returns null when checksums are off. Otherwise it returns one symbol: the start symbol's
		/// ResolveDisk plus each data symbol's ResolveDisk times its 1-based position, reduced
		/// modulo 103. For "1234" the pairs are 12 and 34, so the sum is R(start) + R(12)*1 +
		/// R(34)*2, where R stands for ResolveDisk.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum)
			{
				BarcodeSymbol item = this.categoryCollection[this.startSymbol];
				int checkSum = item.ResolveDisk;
				string dataToCheck = GetDataForChecksum();
				// This matches the padding in GetDataToEncode. With an odd number of digits, a '0'
				// goes right after any leading 'ð' characters, so "ð123" becomes "ð0123" and the
				// weighted pairs line up with the encoded symbols.
				if (dataToCheck.Replace("ð", "").Length%2 == 1)
				{
					dataToCheck = dataToCheck.Insert(dataToCheck.Length - dataToCheck.TrimStart('ð').Length, "0");
				}
				// weight counts every symbol, both 'ð' markers and digit pairs, and gives each its
				// position in the weighted sum.
				int weight = 0;
				for (int i = 0; i < dataToCheck.Length; i += 2)
				{
					if (dataToCheck[i] == 'ð')
					{
						// A marker uses one character, so i-- makes the loop advance by one
						// instead of two. This means a 'ð' must sit on a pair boundary.
						checkSum += this.categoryCollection['ð'].ResolveDisk*(++weight);
						i--;
						continue;
					}
					// Parse throws on any non-digit in the pair, so apart from the marker handled
					// above the data must be digits at this point.
					int ord = System.Int32.Parse(dataToCheck.Substring(i, (i + 2) - (i)));
					// The parsed pair, 00 to 99, becomes the key char with that code, which
					// matches the table built in Initialize.
					item = this.categoryCollection[(char)ord];
					weight++;
					if (item != null)
					{
						checkSum += item.ResolveDisk*weight;
					}
				}
				// The sum is reduced to 0..102 before being mapped back to a symbol by its value.
				checkSum %= 103;
				char charSum = GetSymbolByValue(checkSum);
				return new char[]{charSum};
			}
			else
				return null;
		}
		
		/// <summary>
		/// Supplies the string the checksum is computed over. This version returns data unchanged;
		/// an override can change what is summed without changing what GetDataToEncode produces.
		/// </summary>
		protected internal virtual string GetDataForChecksum()
		{
			return data;
		}
		
		/// <summary>
		/// Turns the digit string into one character per symbol: each digit pair becomes the char
		/// whose code is the pair's number, and each 'ð' is copied unchanged. "ð12345" has five
		/// digits, so it is padded to "ð012345" and yields 'ð', (char)1, (char)23 and (char)45.
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder dataToReturn = new System.Text.StringBuilder();
			string dataToEncode = originalData;
			// Only digits are counted. The padding zero goes after the leading 'ð' run, whose
			// length is Length minus the TrimStart length, so no pair straddles a marker at the
			// start.
			if (originalData.Replace("ð", "").Length%2 == 1)
			{
				dataToEncode = dataToEncode.Insert(dataToEncode.Length - dataToEncode.TrimStart('ð').Length, "0");
			}
			for (int i = 0; i < dataToEncode.Length; i += 2)
			{
				if (dataToEncode[i] == 'ð')
				{
					dataToReturn = dataToReturn.Append('ð');
					// Stepping back one makes the next i += 2 advance by a single character. A 'ð'
					// inside a pair, as in "1ð2", is instead reached by Parse as part of "1ð".
					i--;
					continue;
				}
				// Parse throws for any other non-digit characters; an empty string gives no iterations
				// and returns an empty string.
				char code = (char) (System.Int32.Parse(dataToEncode.Substring(i, (i + 2) - (i))));
				dataToReturn = dataToReturn.Append(code);
			}
			return dataToReturn.ToString();
		}
	}
}
