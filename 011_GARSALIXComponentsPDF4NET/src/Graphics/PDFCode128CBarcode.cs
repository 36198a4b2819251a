/*
 * Encodes a digit string as a Code 128 barcode in code set C, two digits per symbol. Initialize
 * fills the base class's lastContainer table so that each character key has a numeric value and a
 * width array. GetDataToEncode packs digit pairs into characters whose code points equal the
 * pair's value (0 to 99), so those characters are the keys of the table. GetCheckSumSymbols walks
 * the same pairs, starting from the start symbol's value, to build the mod-103 check symbol.
 * GetDataForChecksum lets a subclass choose which text is summed.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFCode128CBarcode : PDFCode128Barcode
	{
		/// <summary>
		/// Registered in Initialize under the value 101.
		/// </summary>
		internal const char CodeASymbol = '\u00fa';

		/// <summary>
		/// Registered in Initialize under the value 100.
		/// </summary>
		internal const char CodeBSymbol = '\u00fb';

		public PDFCode128CBarcode()
		{
		}

		public PDFCode128CBarcode(string data)
			: base(data)
		{
		}

		/// <summary>
		/// Runs base.Initialize() first, so the start symbol, allowed characters and table entries
		/// assigned here are set after whatever the base puts in place.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			this.startSymbol = '\u00fe';
			// Only decimal digits are accepted as input text; the table keys below are the packed
			// pair characters, not these digits.
			this.allowedSymbols = "0123456789";
			// Keys '\0' through 'c' have code points 0 to 99, and each is registered with that
			// same number. That match lets GetDataToEncode and the checksum loop find a pair's
			// entry by casting its numeric value to char.
			this.lastContainer['\0'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\0', 0,
				new byte[] { 2, 1, 2, 2, 2, 2 });
			this.lastContainer['\u0001'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0001', 1,
				new byte[] { 2, 2, 2, 1, 2, 2 });
			this.lastContainer['\u0002'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0002', 2,
				new byte[] { 2, 2, 2, 2, 2, 1 });
			this.lastContainer['\u0003'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0003', 3,
				new byte[] { 1, 2, 1, 2, 2, 3 });
			this.lastContainer['\u0004'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0004', 4,
				new byte[] { 1, 2, 1, 3, 2, 2 });
			this.lastContainer['\u0005'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0005', 5,
				new byte[] { 1, 3, 1, 2, 2, 2 });
			this.lastContainer['\u0006'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0006', 6,
				new byte[] { 1, 2, 2, 2, 1, 3 });
			this.lastContainer['\u0007'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0007', 7,
				new byte[] { 1, 2, 2, 3, 1, 2 });
			this.lastContainer['\u0008'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0008', 8,
				new byte[] { 1, 3, 2, 2, 1, 2 });
			this.lastContainer['\t'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\t', 9,
				new byte[] { 2, 2, 1, 2, 1, 3 });
			this.lastContainer['\n'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\n', 10,
				new byte[] { 2, 2, 1, 3, 1, 2 });
			this.lastContainer['\v'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\v', 11,
				new byte[] { 2, 3, 1, 2, 1, 2 });
			this.lastContainer['\f'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\f', 12,
				new byte[] { 1, 1, 2, 2, 3, 2 });
			this.lastContainer['\r'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\r', 13,
				new byte[] { 1, 2, 2, 1, 3, 2 });
			this.lastContainer['\u000e'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u000e', 14,
				new byte[] { 1, 2, 2, 2, 3, 1 });
			this.lastContainer['\u000f'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u000f', 15,
				new byte[] { 1, 1, 3, 2, 2, 2 });
			this.lastContainer['\u0010'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0010', 16,
				new byte[] { 1, 2, 3, 1, 2, 2 });
			this.lastContainer['\u0011'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0011', 17,
				new byte[] { 1, 2, 3, 2, 2, 1 });
			this.lastContainer['\u0012'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0012', 18,
				new byte[] { 2, 2, 3, 2, 1, 1 });
			this.lastContainer['\u0013'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0013', 19,
				new byte[] { 2, 2, 1, 1, 3, 2 });
			this.lastContainer['\u0014'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0014', 20,
				new byte[] { 2, 2, 1, 2, 3, 1 });
			this.lastContainer['\u0015'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0015', 21,
				new byte[] { 2, 1, 3, 2, 1, 2 });
			this.lastContainer['\u0016'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0016', 22,
				new byte[] { 2, 2, 3, 1, 1, 2 });
			this.lastContainer['\u0017'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0017', 23,
				new byte[] { 3, 1, 2, 1, 3, 1 });
			this.lastContainer['\u0018'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0018', 24,
				new byte[] { 3, 1, 1, 2, 2, 2 });
			this.lastContainer['\u0019'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u0019', 25,
				new byte[] { 3, 2, 1, 1, 2, 2 });
			this.lastContainer['\u001a'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001a', 26,
				new byte[] { 3, 2, 1, 2, 2, 1 });
			this.lastContainer['\u001b'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001b', 27,
				new byte[] { 3, 1, 2, 2, 1, 2 });
			this.lastContainer['\u001c'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001c', 28,
				new byte[] { 3, 2, 2, 1, 1, 2 });
			this.lastContainer['\u001d'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001d', 29,
				new byte[] { 3, 2, 2, 2, 1, 1 });
			this.lastContainer['\u001e'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001e', 30,
				new byte[] { 2, 1, 2, 1, 2, 3 });
			this.lastContainer['\u001f'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u001f', 31,
				new byte[] { 2, 1, 2, 3, 2, 1 });
			this.lastContainer[' '] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(' ', 32,
				new byte[] { 2, 3, 2, 1, 2, 1 });
			this.lastContainer['!'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('!', 33,
				new byte[] { 1, 1, 1, 3, 2, 3 });
			this.lastContainer['"'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('"', 34,
				new byte[] { 1, 3, 1, 1, 2, 3 });
			this.lastContainer['#'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('#', 35,
				new byte[] { 1, 3, 1, 3, 2, 1 });
			this.lastContainer['$'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('$', 36,
				new byte[] { 1, 1, 2, 3, 1, 3 });
			this.lastContainer['%'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('%', 37,
				new byte[] { 1, 3, 2, 1, 1, 3 });
			this.lastContainer['&'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('&', 38,
				new byte[] { 1, 3, 2, 3, 1, 1 });
			this.lastContainer['\''] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\'', 39,
				new byte[] { 2, 1, 1, 3, 1, 3 });
			this.lastContainer['('] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('(', 40,
				new byte[] { 2, 3, 1, 1, 1, 3 });
			this.lastContainer[')'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(')', 41,
				new byte[] { 2, 3, 1, 3, 1, 1 });
			this.lastContainer['*'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('*', 42,
				new byte[] { 1, 1, 2, 1, 3, 3 });
			this.lastContainer['+'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('+', 43,
				new byte[] { 1, 1, 2, 3, 3, 1 });
			this.lastContainer[','] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(',', 44,
				new byte[] { 1, 3, 2, 1, 3, 1 });
			this.lastContainer['-'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('-', 45,
				new byte[] { 1, 1, 3, 1, 2, 3 });
			this.lastContainer['.'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('.', 46,
				new byte[] { 1, 1, 3, 3, 2, 1 });
			this.lastContainer['/'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('/', 47,
				new byte[] { 1, 3, 3, 1, 2, 1 });
			// This key is the character with code point 48 and stands for the digit pair "48", not
			// the digit zero. For example, input "48" is packed to '0' before lookup.
			this.lastContainer['0'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('0', 48,
				new byte[] { 3, 1, 3, 1, 2, 1 });
			this.lastContainer['1'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('1', 49,
				new byte[] { 2, 1, 1, 3, 3, 1 });
			this.lastContainer['2'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('2', 50,
				new byte[] { 2, 3, 1, 1, 3, 1 });
			this.lastContainer['3'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('3', 51,
				new byte[] { 2, 1, 3, 1, 1, 3 });
			this.lastContainer['4'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('4', 52,
				new byte[] { 2, 1, 3, 3, 1, 1 });
			this.lastContainer['5'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('5', 53,
				new byte[] { 2, 1, 3, 1, 3, 1 });
			this.lastContainer['6'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('6', 54,
				new byte[] { 3, 1, 1, 1, 2, 3 });
			this.lastContainer['7'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('7', 55,
				new byte[] { 3, 1, 1, 3, 2, 1 });
			this.lastContainer['8'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('8', 56,
				new byte[] { 3, 3, 1, 1, 2, 1 });
			this.lastContainer['9'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('9', 57,
				new byte[] { 3, 1, 2, 1, 1, 3 });
			this.lastContainer[':'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(':', 58,
				new byte[] { 3, 1, 2, 3, 1, 1 });
			this.lastContainer[';'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(';', 59,
				new byte[] { 3, 3, 2, 1, 1, 1 });
			this.lastContainer['<'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('<', 60,
				new byte[] { 3, 1, 4, 1, 1, 1 });
			this.lastContainer['='] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('=', 61,
				new byte[] { 2, 2, 1, 4, 1, 1 });
			this.lastContainer['>'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('>', 62,
				new byte[] { 4, 3, 1, 1, 1, 1 });
			this.lastContainer['?'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('?', 63,
				new byte[] { 1, 1, 1, 2, 2, 4 });
			this.lastContainer['@'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('@', 64,
				new byte[] { 1, 1, 1, 4, 2, 2 });
			this.lastContainer['A'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('A', 65,
				new byte[] { 1, 2, 1, 1, 2, 4 });
			this.lastContainer['B'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('B', 66,
				new byte[] { 1, 2, 1, 4, 2, 1 });
			this.lastContainer['C'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('C', 67,
				new byte[] { 1, 4, 1, 1, 2, 2 });
			this.lastContainer['D'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('D', 68,
				new byte[] { 1, 4, 1, 2, 2, 1 });
			this.lastContainer['E'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('E', 69,
				new byte[] { 1, 1, 2, 2, 1, 4 });
			this.lastContainer['F'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('F', 70,
				new byte[] { 1, 1, 2, 4, 1, 2 });
			this.lastContainer['G'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('G', 71,
				new byte[] { 1, 2, 2, 1, 1, 4 });
			this.lastContainer['H'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('H', 72,
				new byte[] { 1, 2, 2, 4, 1, 1 });
			this.lastContainer['I'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('I', 73,
				new byte[] { 1, 4, 2, 1, 1, 2 });
			this.lastContainer['J'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('J', 74,
				new byte[] { 1, 4, 2, 2, 1, 1 });
			this.lastContainer['K'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('K', 75,
				new byte[] { 2, 4, 1, 2, 1, 1 });
			this.lastContainer['L'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('L', 76,
				new byte[] { 2, 2, 1, 1, 1, 4 });
			this.lastContainer['M'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('M', 77,
				new byte[] { 4, 1, 3, 1, 1, 1 });
			this.lastContainer['N'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('N', 78,
				new byte[] { 2, 4, 1, 1, 1, 2 });
			this.lastContainer['O'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('O', 79,
				new byte[] { 1, 3, 4, 1, 1, 1 });
			this.lastContainer['P'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('P', 80,
				new byte[] { 1, 1, 1, 2, 4, 2 });
			this.lastContainer['Q'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('Q', 81,
				new byte[] { 1, 2, 1, 1, 4, 2 });
			this.lastContainer['R'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('R', 82,
				new byte[] { 1, 2, 1, 2, 4, 1 });
			this.lastContainer['S'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('S', 83,
				new byte[] { 1, 1, 4, 2, 1, 2 });
			this.lastContainer['T'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('T', 84,
				new byte[] { 1, 2, 4, 1, 1, 2 });
			this.lastContainer['U'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('U', 85,
				new byte[] { 1, 2, 4, 2, 1, 1 });
			this.lastContainer['V'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('V', 86,
				new byte[] { 4, 1, 1, 2, 1, 2 });
			this.lastContainer['W'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('W', 87,
				new byte[] { 4, 2, 1, 1, 1, 2 });
			this.lastContainer['X'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('X', 88,
				new byte[] { 4, 2, 1, 2, 1, 1 });
			this.lastContainer['Y'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('Y', 89,
				new byte[] { 2, 1, 2, 1, 4, 1 });
			this.lastContainer['Z'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('Z', 90,
				new byte[] { 2, 1, 4, 1, 2, 1 });
			this.lastContainer['['] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('[', 91,
				new byte[] { 4, 1, 2, 1, 2, 1 });
			this.lastContainer['\\'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\\', 92,
				new byte[] { 1, 1, 1, 1, 4, 3 });
			this.lastContainer[']'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver(']', 93,
				new byte[] { 1, 1, 1, 3, 4, 1 });
			this.lastContainer['^'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('^', 94,
				new byte[] { 1, 3, 1, 1, 4, 1 });
			this.lastContainer['_'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('_', 95,
				new byte[] { 1, 1, 4, 1, 1, 3 });
			this.lastContainer['`'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('`', 96,
				new byte[] { 1, 1, 4, 3, 1, 1 });
			this.lastContainer['a'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('a', 97,
				new byte[] { 4, 1, 1, 1, 1, 3 });
			this.lastContainer['b'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('b', 98,
				new byte[] { 4, 1, 1, 3, 1, 1 });
			this.lastContainer['c'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('c', 99,
				new byte[] { 1, 1, 3, 1, 4, 1 });
			// Value 102 sits out of order with the keys 0 to 99, so a checksum result of 102 still
			// has a table entry.
			this.lastContainer['\u00f0'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00f0', 102,
				new byte[] { 4, 1, 1, 1, 3, 1 });
			// This key matches CodeASymbol but is registered with value 101.
			this.lastContainer['\u00fa'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00fa', 101,
				new byte[] { 3, 1, 1, 1, 4, 1 });
			this.lastContainer['\u00fb'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00fb', 100,
				new byte[] { 1, 1, 4, 1, 3, 1 });
			// This key is the one set as startSymbol. Its value, 105, seeds the checksum.
			this.lastContainer['\u00fe'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00fe', 105,
				new byte[] { 2, 1, 1, 2, 3, 2 });
			// Unlike the other entries, this one has value -1 and a seven-entry array. The
			// checksum loop never reaches it, because it only looks up keys 0 to 99.
			this.lastContainer['\u00ff'] = new GARSALIX.Components.PDF4NET.Win.VectorResolver('\u00ff', -1,
				new byte[] { 2, 3, 3, 1, 1, 1, 2 });
		}

		/// <summary>
		/// Returns null when checksums are off. Otherwise it returns one character whose table
		/// value is the start value plus each pair value times its 1-based position, modulo 103.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (this.enableCheckSum)
			{
				GARSALIX.Components.PDF4NET.Win.VectorResolver resolver = (GARSALIX.Components.PDF4NET.Win.VectorResolver)this.
                                                                                                                      lastContainer[this.startSymbol];
				// Seeds the sum with the start entry's value. The pair weights are added on top of
				// it.
				int checksum = resolver.AddBuilder;
				string digits = this.GetDataForChecksum();
				// Pads odd-length input with a leading zero, the same way GetDataToEncode does, so
				// the summed pairs are exactly the encoded pairs. For example, "123" becomes
				// "0123", giving 01 and 23.
				if (digits.Length % 2 == 1)
				{
					digits = "0" + digits;
				}
				int index = 0;
				int value;
				while (index < digits.Length)
				{
					// Non-digit characters in the checksum data make Int32.Parse throw a
					// FormatException here.
					value = System.Int32.Parse(digits.Substring(index, 2));
					resolver = (GARSALIX.Components.PDF4NET.Win.VectorResolver)this.lastContainer[
                                        (char)value];
					// Every value from 0 to 99 has an entry from Initialize, so a pair is skipped
					// only if the table was changed.
					if (resolver != null)
					{
						// index / 2 + 1 is the pair's 1-based position. For data "1234", the sum
						// is 105 + 12·1 + 34·2 = 185.
						checksum += resolver.AddBuilder * (index / 2 + 1);
					}
					index += 2;
				}
				// Keeps the result in 0 to 102. For example, 185 % 103 = 82, which maps to key
				// 'R'.
				checksum %= 103;
				char symbol = this.GetSymbolByValue(checksum);
				return new char[1] { symbol };
			}
			return null;
		}

		/// <summary>
		/// Supplies the digit text used for the checksum. By default this is the raw data, which is
		/// then paired the same way as for encoding.
		/// </summary>
		protected internal virtual string GetDataForChecksum()
		{
			return this.data;
		}

		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			string digits = originalData;
			if (originalData.Length % 2 == 1)
			{
				digits = "0" + digits;
			}
			int index = 0;
			while (index < digits.Length)
			{
				// Non-digit characters make Int32.Parse throw a FormatException. A valid pair
				// always yields a code point from 0 to 99, which is a key in lastContainer.
				char symbol = (System.Char)System.Int32.Parse(digits.Substring(index, 2));
				builder.Append(symbol);
				index += 2;
			}
			// The returned characters are lookup keys into lastContainer, not printable digits.
			return builder.ToString();
		}
	}
}
