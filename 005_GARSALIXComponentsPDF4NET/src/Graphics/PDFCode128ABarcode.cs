/*
 * Supplies the Code 128 set A symbol table to the shared Code 128 bar code base class and passes
 * input text through without conversion. Initialize first lets the base class set up its state,
 * then replaces the start symbol, the string of characters that may appear in the data, and one
 * table entry per character. Each entry holds the character, a numeric symbol value and an array
 * of widths. The constructors fix isMixedBarcode to false for this type. GetDataToEncode hands the
 * caller's text back untouched, so each input character is looked up directly in the table built
 * here.
 */
#region Import namespaces and definitions.


#endregion

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// This class represents a Code128A bar code.
	/// </summary>
	public class PDFCode128ABarcode : PDFCode128Barcode
	{
		/// <summary>
		/// 'ô' gets symbol value 98 in Initialize and is also listed in allowedSymbols, so it can
		/// appear in caller data as well as be referenced through this constant.
		/// </summary>
		internal const char ShiftSymbol = 'ô';
		/// <summary>
		/// 'ü' gets value 99 in the table but is absent from allowedSymbols, so within this class
		/// it is reachable only as a table key and through this constant.
		/// </summary>
		internal const char CodeCSymbol = 'ü';
		/// <summary>
		/// 'û' gets value 100 and, like 'ü', is not part of allowedSymbols.
		/// </summary>
		internal const char CodeBSymbol = 'û';

		/// <summary>
		/// Initializes an instance of a <see cref="PDFCode128ABarcode"/> bar code.
		/// </summary>
		public PDFCode128ABarcode()
			: base()
		{
			// Set after the base constructor has run, so whatever the base constructor assigns, a
			// set A bar code ends with the flag false.
			isMixedBarcode = false;
		}

		/// <summary>
		/// Initializes an instance of a <see cref="PDFCode128ABarcode"/> bar code and sets
		/// the data to encode.
		/// </summary>
		/// <param name="data">Specifies the data to encode.</param>
		public PDFCode128ABarcode(string data)
			: base(data)
		{
			// As in the parameterless constructor, the flag is cleared after base(data) finishes,
			// so it stays false however the base constructor handles the data.
			isMixedBarcode = false;
		}

		/// <summary>
		/// Initializes the bar code collection.
		/// </summary>
		protected override void Initialize()
		{
			// Runs the base setup first, so every assignment below overrides what the base stored;
			// reversing the order would let the base values win.
			base.Initialize();
			// 'ù' is given symbol value 103 further down and is not in allowedSymbols, so it
			// enters the bar code only as the start symbol.
			startSymbol = 'ù';
			// Lists every character accepted in the data: the 32 control characters 0x00 to 0x1F,
			// the printable range from space through underscore, and the five extended characters
			// 'ð' to 'ô'. Lowercase letters and other characters after '_' are not present.
			allowedSymbols = "\x0000\x0001\x0002\x0003\x0004\x0005\x0006\x0007\x0008\x0009\x000a\x000b\x000c\x000d\x000e\x000f\x0010\x0011\x0012\x0013\x0014\x0015\x0016\x0017\x0018\x0019\x001a\x001b\x001c\x001d\x001e\x001f !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_ðñòóô";
			// Control characters take values 64 to 95, computed as character code plus 64; for
			// example '\x0005' (code 5) gets 69 and '\x001f' (code 31) gets 95. Every entry in
			// this table carries an array of six widths except the 'ÿ' entry.
			categoryCollection['\x0000'] = new BarcodeSymbol('\x0000', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
			categoryCollection['\x0001'] = new BarcodeSymbol('\x0001', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
			categoryCollection['\x0002'] = new BarcodeSymbol('\x0002', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
			categoryCollection['\x0003'] = new BarcodeSymbol('\x0003', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
			categoryCollection['\x0004'] = new BarcodeSymbol('\x0004', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
			categoryCollection['\x0005'] = new BarcodeSymbol('\x0005', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
			categoryCollection['\x0006'] = new BarcodeSymbol('\x0006', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
			categoryCollection['\x0007'] = new BarcodeSymbol('\x0007', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
			categoryCollection['\x0008'] = new BarcodeSymbol('\x0008', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
			categoryCollection['\x0009'] = new BarcodeSymbol('\x0009', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
			categoryCollection['\x000a'] = new BarcodeSymbol('\x000a', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
			categoryCollection['\x000b'] = new BarcodeSymbol('\x000b', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
			categoryCollection['\x000c'] = new BarcodeSymbol('\x000c', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
			categoryCollection['\x000d'] = new BarcodeSymbol('\x000d', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
			categoryCollection['\x000e'] = new BarcodeSymbol('\x000e', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
			categoryCollection['\x000f'] = new BarcodeSymbol('\x000f', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
			categoryCollection['\x0010'] = new BarcodeSymbol('\x0010', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
			categoryCollection['\x0011'] = new BarcodeSymbol('\x0011', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
			categoryCollection['\x0012'] = new BarcodeSymbol('\x0012', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
			categoryCollection['\x0013'] = new BarcodeSymbol('\x0013', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
			categoryCollection['\x0014'] = new BarcodeSymbol('\x0014', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
			categoryCollection['\x0015'] = new BarcodeSymbol('\x0015', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
			categoryCollection['\x0016'] = new BarcodeSymbol('\x0016', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
			categoryCollection['\x0017'] = new BarcodeSymbol('\x0017', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
			categoryCollection['\x0018'] = new BarcodeSymbol('\x0018', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
			categoryCollection['\x0019'] = new BarcodeSymbol('\x0019', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
			categoryCollection['\x001a'] = new BarcodeSymbol('\x001a', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
			categoryCollection['\x001b'] = new BarcodeSymbol('\x001b', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
			categoryCollection['\x001c'] = new BarcodeSymbol('\x001c', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
			categoryCollection['\x001d'] = new BarcodeSymbol('\x001d', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
			categoryCollection['\x001e'] = new BarcodeSymbol('\x001e', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
			categoryCollection['\x001f'] = new BarcodeSymbol('\x001f', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
			// Printable characters take values 0 to 63, computed as character code minus 32: space
			// (32) gets 0, 'A' (65) gets 33 and '_' (95) gets 63. Together with the control
			// characters this covers values 0 to 95 with no duplicates.
			categoryCollection[' '] = new BarcodeSymbol(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
			categoryCollection['!'] = new BarcodeSymbol('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
			categoryCollection['\"'] = new BarcodeSymbol('\"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
			categoryCollection['#'] = new BarcodeSymbol('#', 3, new byte[] { 1, 2, 1, 2, 2, 3 });
			categoryCollection['$'] = new BarcodeSymbol('$', 4, new byte[] { 1, 2, 1, 3, 2, 2 });
			categoryCollection['%'] = new BarcodeSymbol('%', 5, new byte[] { 1, 3, 1, 2, 2, 2 });
			categoryCollection['&'] = new BarcodeSymbol('&', 6, new byte[] { 1, 2, 2, 2, 1, 3 });
			categoryCollection['\''] = new BarcodeSymbol('\'', 7, new byte[] { 1, 2, 2, 3, 1, 2 });
			categoryCollection['('] = new BarcodeSymbol('(', 8, new byte[] { 1, 3, 2, 2, 1, 2 });
			categoryCollection[')'] = new BarcodeSymbol(')', 9, new byte[] { 2, 2, 1, 2, 1, 3 });
			categoryCollection['*'] = new BarcodeSymbol('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
			categoryCollection['+'] = new BarcodeSymbol('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
			categoryCollection[','] = new BarcodeSymbol(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
			categoryCollection['-'] = new BarcodeSymbol('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
			categoryCollection['.'] = new BarcodeSymbol('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
			categoryCollection['/'] = new BarcodeSymbol('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
			categoryCollection['0'] = new BarcodeSymbol('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
			categoryCollection['1'] = new BarcodeSymbol('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
			categoryCollection['2'] = new BarcodeSymbol('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
			categoryCollection['3'] = new BarcodeSymbol('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
			categoryCollection['4'] = new BarcodeSymbol('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
			categoryCollection['5'] = new BarcodeSymbol('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
			categoryCollection['6'] = new BarcodeSymbol('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
			categoryCollection['7'] = new BarcodeSymbol('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
			categoryCollection['8'] = new BarcodeSymbol('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
			categoryCollection['9'] = new BarcodeSymbol('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
			categoryCollection[':'] = new BarcodeSymbol(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
			categoryCollection[';'] = new BarcodeSymbol(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
			categoryCollection['<'] = new BarcodeSymbol('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
			categoryCollection['='] = new BarcodeSymbol('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
			categoryCollection['>'] = new BarcodeSymbol('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
			categoryCollection['?'] = new BarcodeSymbol('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
			categoryCollection['@'] = new BarcodeSymbol('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
			categoryCollection['A'] = new BarcodeSymbol('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
			categoryCollection['B'] = new BarcodeSymbol('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
			categoryCollection['C'] = new BarcodeSymbol('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
			categoryCollection['D'] = new BarcodeSymbol('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
			categoryCollection['E'] = new BarcodeSymbol('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
			categoryCollection['F'] = new BarcodeSymbol('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
			categoryCollection['G'] = new BarcodeSymbol('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
			categoryCollection['H'] = new BarcodeSymbol('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
			categoryCollection['I'] = new BarcodeSymbol('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
			categoryCollection['J'] = new BarcodeSymbol('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
			categoryCollection['K'] = new BarcodeSymbol('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
			categoryCollection['L'] = new BarcodeSymbol('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
			categoryCollection['M'] = new BarcodeSymbol('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
			categoryCollection['N'] = new BarcodeSymbol('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
			categoryCollection['O'] = new BarcodeSymbol('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
			categoryCollection['P'] = new BarcodeSymbol('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
			categoryCollection['Q'] = new BarcodeSymbol('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
			categoryCollection['R'] = new BarcodeSymbol('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
			categoryCollection['S'] = new BarcodeSymbol('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
			categoryCollection['T'] = new BarcodeSymbol('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
			categoryCollection['U'] = new BarcodeSymbol('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
			categoryCollection['V'] = new BarcodeSymbol('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
			categoryCollection['W'] = new BarcodeSymbol('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
			categoryCollection['X'] = new BarcodeSymbol('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
			categoryCollection['Y'] = new BarcodeSymbol('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
			categoryCollection['Z'] = new BarcodeSymbol('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
			categoryCollection['['] = new BarcodeSymbol('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
			categoryCollection['\\'] = new BarcodeSymbol('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
			categoryCollection[']'] = new BarcodeSymbol(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
			categoryCollection['^'] = new BarcodeSymbol('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
			categoryCollection['_'] = new BarcodeSymbol('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
			// The extended characters do not follow the order of their character codes: 'ð' is
			// 102, 'ñ' 97, 'ò' 96, 'ó' 101 and 'ô' 98. Don't assume the table values rise with the
			// character codes in this block.
			categoryCollection['ð'] = new BarcodeSymbol('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
			categoryCollection['ñ'] = new BarcodeSymbol('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
			categoryCollection['ò'] = new BarcodeSymbol('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
			categoryCollection['ó'] = new BarcodeSymbol('ó', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
			categoryCollection['ô'] = new BarcodeSymbol('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
			// 'ü' and 'û' fill values 99 and 100, so with 'ù' below the table covers every value
			// from 0 to 103 exactly once.
			categoryCollection['ü'] = new BarcodeSymbol('ü', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
			categoryCollection['û'] = new BarcodeSymbol('û', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
			// Start entry matching the startSymbol assigned above.
			categoryCollection['ù'] = new BarcodeSymbol('ù', 103, new byte[] { 2, 1, 1, 4, 1, 2 });
			// This is the only entry with value -1 and a seven-element width array. It is absent
			// from allowedSymbols and not tied to any constant in this class.
			categoryCollection['ÿ'] = new BarcodeSymbol('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
		}

		/// <summary>
		/// Return the data to encode.
		/// </summary>
		/// <param name="originalData">Specifies the original data.</param>
		/// <returns>An encoded string.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			// Returns the input as is, including null or an empty string, because the characters
			// accepted here are already keys of the table. No set switching or character
			// conversion happens in this class.
			return originalData;
		}
	}
}
