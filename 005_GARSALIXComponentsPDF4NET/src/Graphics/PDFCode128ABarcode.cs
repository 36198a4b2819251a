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
		/// Marker characters that stand in for Code 128 function values inside the data: 'ô' maps
		/// to value 98, 'ü' to 99 and 'û' to 100 in the table built by Initialize. They must match
		/// the keys used there or lookups for them will fail.
		/// </summary>
		internal const char ShiftSymbol = 'ô';
		internal const char CodeCSymbol = 'ü';
		internal const char CodeBSymbol = 'û';

		/// <summary>
		/// Initializes an instance of a <see cref="PDFCode128ABarcode"/> bar code.
		/// </summary>
		public PDFCode128ABarcode()
			: base()
		{
			// Subset A encodes the data as a single code set, so the base class is told not to
			// switch between subsets while encoding.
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
			// Same rule as the default constructor: this barcode never mixes subsets, whatever
			// data is passed in.
			isMixedBarcode = false;
		}

		/// <summary>
		/// Initializes the bar code collection.
		/// </summary>
		protected override void Initialize()
		{
			// The base call runs first so that the fields set below overwrite any defaults it
			// assigns rather than being overwritten by them.
			base.Initialize();
			// The start character is a marker, not data; it maps to value 103 further down, and
			// that value also begins the check sum sequence.
			startSymbol = 'ù';
			// Only these characters pass validation. They are the control characters 0x00 to 0x1F,
			// space through underscore, and the five marker characters 'ð' to 'ô'. 'ü', 'û', 'ù'
			// and 'ÿ' have table entries but are not listed here, so data containing them is not
			// accepted as input.
			allowedSymbols = "\x0000\x0001\x0002\x0003\x0004\x0005\x0006\x0007\x0008\x0009\x000a\x000b\x000c\x000d\x000e\x000f\x0010\x0011\x0012\x0013\x0014\x0015\x0016\x0017\x0018\x0019\x001a\x001b\x001c\x001d\x001e\x001f !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_ðñòóô";
			// Control characters take values 64 to 95 in subset A, so character code n maps to
			// value n + 64; for example 0x0D maps to 77.
			categoryCollection['\x0000'] = new OutlineTable('\x0000', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
			categoryCollection['\x0001'] = new OutlineTable('\x0001', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
			categoryCollection['\x0002'] = new OutlineTable('\x0002', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
			categoryCollection['\x0003'] = new OutlineTable('\x0003', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
			categoryCollection['\x0004'] = new OutlineTable('\x0004', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
			categoryCollection['\x0005'] = new OutlineTable('\x0005', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
			categoryCollection['\x0006'] = new OutlineTable('\x0006', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
			categoryCollection['\x0007'] = new OutlineTable('\x0007', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
			categoryCollection['\x0008'] = new OutlineTable('\x0008', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
			categoryCollection['\x0009'] = new OutlineTable('\x0009', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
			categoryCollection['\x000a'] = new OutlineTable('\x000a', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
			categoryCollection['\x000b'] = new OutlineTable('\x000b', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
			categoryCollection['\x000c'] = new OutlineTable('\x000c', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
			categoryCollection['\x000d'] = new OutlineTable('\x000d', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
			categoryCollection['\x000e'] = new OutlineTable('\x000e', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
			categoryCollection['\x000f'] = new OutlineTable('\x000f', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
			categoryCollection['\x0010'] = new OutlineTable('\x0010', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
			categoryCollection['\x0011'] = new OutlineTable('\x0011', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
			categoryCollection['\x0012'] = new OutlineTable('\x0012', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
			categoryCollection['\x0013'] = new OutlineTable('\x0013', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
			categoryCollection['\x0014'] = new OutlineTable('\x0014', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
			categoryCollection['\x0015'] = new OutlineTable('\x0015', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
			categoryCollection['\x0016'] = new OutlineTable('\x0016', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
			categoryCollection['\x0017'] = new OutlineTable('\x0017', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
			categoryCollection['\x0018'] = new OutlineTable('\x0018', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
			categoryCollection['\x0019'] = new OutlineTable('\x0019', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
			categoryCollection['\x001a'] = new OutlineTable('\x001a', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
			categoryCollection['\x001b'] = new OutlineTable('\x001b', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
			categoryCollection['\x001c'] = new OutlineTable('\x001c', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
			categoryCollection['\x001d'] = new OutlineTable('\x001d', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
			categoryCollection['\x001e'] = new OutlineTable('\x001e', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
			categoryCollection['\x001f'] = new OutlineTable('\x001f', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
			// Printable characters map to their character code minus 32; for example 'A' (65) maps
			// to value 33 and '0' (48) maps to value 16.
			categoryCollection[' '] = new OutlineTable(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
			categoryCollection['!'] = new OutlineTable('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
			categoryCollection['\"'] = new OutlineTable('\"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
			categoryCollection['#'] = new OutlineTable('#', 3, new byte[] { 1, 2, 1, 2, 2, 3 });
			categoryCollection['$'] = new OutlineTable('$', 4, new byte[] { 1, 2, 1, 3, 2, 2 });
			categoryCollection['%'] = new OutlineTable('%', 5, new byte[] { 1, 3, 1, 2, 2, 2 });
			categoryCollection['&'] = new OutlineTable('&', 6, new byte[] { 1, 2, 2, 2, 1, 3 });
			categoryCollection['\''] = new OutlineTable('\'', 7, new byte[] { 1, 2, 2, 3, 1, 2 });
			categoryCollection['('] = new OutlineTable('(', 8, new byte[] { 1, 3, 2, 2, 1, 2 });
			categoryCollection[')'] = new OutlineTable(')', 9, new byte[] { 2, 2, 1, 2, 1, 3 });
			categoryCollection['*'] = new OutlineTable('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
			categoryCollection['+'] = new OutlineTable('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
			categoryCollection[','] = new OutlineTable(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
			categoryCollection['-'] = new OutlineTable('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
			categoryCollection['.'] = new OutlineTable('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
			categoryCollection['/'] = new OutlineTable('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
			categoryCollection['0'] = new OutlineTable('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
			categoryCollection['1'] = new OutlineTable('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
			categoryCollection['2'] = new OutlineTable('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
			categoryCollection['3'] = new OutlineTable('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
			categoryCollection['4'] = new OutlineTable('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
			categoryCollection['5'] = new OutlineTable('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
			categoryCollection['6'] = new OutlineTable('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
			categoryCollection['7'] = new OutlineTable('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
			categoryCollection['8'] = new OutlineTable('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
			categoryCollection['9'] = new OutlineTable('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
			categoryCollection[':'] = new OutlineTable(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
			categoryCollection[';'] = new OutlineTable(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
			categoryCollection['<'] = new OutlineTable('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
			categoryCollection['='] = new OutlineTable('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
			categoryCollection['>'] = new OutlineTable('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
			categoryCollection['?'] = new OutlineTable('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
			categoryCollection['@'] = new OutlineTable('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
			categoryCollection['A'] = new OutlineTable('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
			categoryCollection['B'] = new OutlineTable('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
			categoryCollection['C'] = new OutlineTable('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
			categoryCollection['D'] = new OutlineTable('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
			categoryCollection['E'] = new OutlineTable('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
			categoryCollection['F'] = new OutlineTable('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
			categoryCollection['G'] = new OutlineTable('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
			categoryCollection['H'] = new OutlineTable('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
			categoryCollection['I'] = new OutlineTable('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
			categoryCollection['J'] = new OutlineTable('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
			categoryCollection['K'] = new OutlineTable('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
			categoryCollection['L'] = new OutlineTable('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
			categoryCollection['M'] = new OutlineTable('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
			categoryCollection['N'] = new OutlineTable('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
			categoryCollection['O'] = new OutlineTable('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
			categoryCollection['P'] = new OutlineTable('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
			categoryCollection['Q'] = new OutlineTable('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
			categoryCollection['R'] = new OutlineTable('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
			categoryCollection['S'] = new OutlineTable('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
			categoryCollection['T'] = new OutlineTable('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
			categoryCollection['U'] = new OutlineTable('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
			categoryCollection['V'] = new OutlineTable('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
			categoryCollection['W'] = new OutlineTable('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
			categoryCollection['X'] = new OutlineTable('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
			categoryCollection['Y'] = new OutlineTable('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
			categoryCollection['Z'] = new OutlineTable('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
			categoryCollection['['] = new OutlineTable('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
			categoryCollection['\\'] = new OutlineTable('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
			categoryCollection[']'] = new OutlineTable(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
			categoryCollection['^'] = new OutlineTable('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
			categoryCollection['_'] = new OutlineTable('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
			// The marker characters map to function and shift values, and these values are not in
			// character order: 'ð' maps to 102, 'ñ' to 97, 'ò' to 96, 'ó' to 101 and 'ô' to 98.
			categoryCollection['ð'] = new OutlineTable('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
			categoryCollection['ñ'] = new OutlineTable('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
			categoryCollection['ò'] = new OutlineTable('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
			categoryCollection['ó'] = new OutlineTable('ó', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
			categoryCollection['ô'] = new OutlineTable('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
			categoryCollection['ü'] = new OutlineTable('ü', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
			categoryCollection['û'] = new OutlineTable('û', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
			// Every six-element pattern sums to 11 modules, with bars and spaces alternating and a
			// bar first. For this start symbol, 2+1+1+4+1+2 = 11.
			categoryCollection['ù'] = new OutlineTable('ù', 103, new byte[] { 2, 1, 1, 4, 1, 2 });
			// The stop pattern has seven elements and sums to 13 modules, so code that walks
			// patterns must not assume a fixed length of six. Its value of -1 means it has no code
			// value and plays no part in the check sum.
			categoryCollection['ÿ'] = new OutlineTable('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
		}

		/// <summary>
		/// Return the data to encode.
		/// </summary>
		/// <param name="originalData">Specifies the original data.</param>
		/// <returns>An encoded string.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			// Subset A needs no character conversion, since every allowed character already has
			// its own table entry. Validation against allowedSymbols does not happen here.
			return originalData;
		}
	}
}
