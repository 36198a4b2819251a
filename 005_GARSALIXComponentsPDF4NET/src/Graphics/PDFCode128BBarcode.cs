/*
 * Builds the Code 128 subset B symbol table for the shared Code 128 base class. The constructors
 * mark the barcode as not mixed, and Initialize fills startSymbol, allowedSymbols and
 * categoryCollection after the base setup has run. GetDataToEncode passes the input string back
 * unchanged. The per-character symbol values and width patterns that the base class holds come
 * from the state set in Initialize.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Code 128 Barcode
	/// </summary>
	public class PDFCode128BBarcode : PDFCode128Barcode
	{
		/// <summary>
		/// The table below maps these three characters to values 98, 99 and 101. Only 'ô' of the
		/// three is in allowedSymbols; 'ü' and 'ú' have table entries but are absent from that
		/// list.
		/// </summary>
		internal const char ShiftSymbol='ô';
		internal const char CodeCSymbol='ü';
		internal const char  CodeASymbol='ú';

		/// <summary>
		/// c tor
		/// </summary>
		public PDFCode128BBarcode()
		{
			// The base constructor has already finished before this assignment runs, so anything
			// the base constructor does with isMixedBarcode sees the value it held before this
			// line.
			isMixedBarcode=false;
		}

		/// <summary>
		/// c tor with barcode data
		/// </summary>
		/// <param name="data">big string</param>
		public PDFCode128BBarcode(string data):base(data)
		{
			// The data reaches base(data) first, and isMixedBarcode is cleared only afterwards, in
			// the same order as the parameterless constructor.
			isMixedBarcode=false;
		}

		/// <summary>
		/// finishes the initial category collection
		/// </summary>
		protected override void Initialize()
		{
			// The base setup runs before this class adds its entries, so any key set here replaces
			// an entry of the same key that the base may have created.
			base.Initialize();

			// 'ý' is the entry given value 104 below. It is not in allowedSymbols, so it appears
			// only through startSymbol and never as a data character.
			startSymbol='ý';
			// The list holds 101 characters: the 95 printable characters from space to '~' (the
			// escaped quote and backslash are one character each), DEL as (char)127, and the five
			// characters ð, ñ, ò, ó and ô.
			allowedSymbols=" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~"+(char)127+"ðñòóô";

			#region Table init
			// Values 0 to 95 follow the character code minus 32: ' ' (32) gives 0, 'A' (65) gives
			// 33, '~' (126) gives 94. Every data entry has six widths that sum to 11; for example,
			// {2,1,2,2,2,2} and 'A' {1,1,1,3,2,3} both total 11.
			categoryCollection[' '] = new BarcodeSymbol(' ',0,new byte[]{2,1,2,2,2,2});
			categoryCollection['!'] = new BarcodeSymbol('!',1,new byte[]{2,2,2,1,2,2});
			categoryCollection['"'] = new BarcodeSymbol('"',2,new byte[]{2,2,2,2,2,1});
			categoryCollection['#'] = new BarcodeSymbol('#',3,new byte[]{1,2,1,2,2,3});
			categoryCollection['$'] = new BarcodeSymbol('$',4,new byte[]{1,2,1,3,2,2});
			categoryCollection['%'] = new BarcodeSymbol('%',5,new byte[]{1,3,1,2,2,2});
			categoryCollection['&'] = new BarcodeSymbol('&',6,new byte[]{1,2,2,2,1,3});
			categoryCollection['\''] = new BarcodeSymbol('\'',7,new byte[]{1,2,2,3,1,2});
			categoryCollection['('] = new BarcodeSymbol('(',8,new byte[]{1,3,2,2,1,2});
			categoryCollection[')'] = new BarcodeSymbol(')',9,new byte[]{2,2,1,2,1,3});
			categoryCollection['*'] = new BarcodeSymbol('*',10,new byte[]{2,2,1,3,1,2});
			categoryCollection['+'] = new BarcodeSymbol('+',11,new byte[]{2,3,1,2,1,2});
			categoryCollection[','] = new BarcodeSymbol(',',12,new byte[]{1,1,2,2,3,2});
			categoryCollection['-'] = new BarcodeSymbol('-',13,new byte[]{1,2,2,1,3,2});
			categoryCollection['.'] = new BarcodeSymbol('.',14,new byte[]{1,2,2,2,3,1});
			categoryCollection['/'] = new BarcodeSymbol('/',15,new byte[]{1,1,3,2,2,2});
			categoryCollection['0'] = new BarcodeSymbol('0',16,new byte[]{1,2,3,1,2,2});
			categoryCollection['1'] = new BarcodeSymbol('1',17,new byte[]{1,2,3,2,2,1});
			categoryCollection['2'] = new BarcodeSymbol('2',18,new byte[]{2,2,3,2,1,1});
			categoryCollection['3'] = new BarcodeSymbol('3',19,new byte[]{2,2,1,1,3,2});
			categoryCollection['4'] = new BarcodeSymbol('4',20,new byte[]{2,2,1,2,3,1});
			categoryCollection['5'] = new BarcodeSymbol('5',21,new byte[]{2,1,3,2,1,2});
			categoryCollection['6'] = new BarcodeSymbol('6',22,new byte[]{2,2,3,1,1,2});
			categoryCollection['7'] = new BarcodeSymbol('7',23,new byte[]{3,1,2,1,3,1});
			categoryCollection['8'] = new BarcodeSymbol('8',24,new byte[]{3,1,1,2,2,2});
			categoryCollection['9'] = new BarcodeSymbol('9',25,new byte[]{3,2,1,1,2,2});
			categoryCollection[':'] = new BarcodeSymbol(':',26,new byte[]{3,2,1,2,2,1});
			categoryCollection[';'] = new BarcodeSymbol(';',27,new byte[]{3,1,2,2,1,2});
			categoryCollection['<'] = new BarcodeSymbol('<',28,new byte[]{3,2,2,1,1,2});
			categoryCollection['='] = new BarcodeSymbol('=',29,new byte[]{3,2,2,2,1,1});
			categoryCollection['>'] = new BarcodeSymbol('>',30,new byte[]{2,1,2,1,2,3});
			categoryCollection['?'] = new BarcodeSymbol('?',31,new byte[]{2,1,2,3,2,1});
			categoryCollection['@'] = new BarcodeSymbol('@',32,new byte[]{2,3,2,1,2,1});
			categoryCollection['A'] = new BarcodeSymbol('A',33,new byte[]{1,1,1,3,2,3});
			categoryCollection['B'] = new BarcodeSymbol('B',34,new byte[]{1,3,1,1,2,3});
			categoryCollection['C'] = new BarcodeSymbol('C',35,new byte[]{1,3,1,3,2,1});
			categoryCollection['D'] = new BarcodeSymbol('D',36,new byte[]{1,1,2,3,1,3});
			categoryCollection['E'] = new BarcodeSymbol('E',37,new byte[]{1,3,2,1,1,3});
			categoryCollection['F'] = new BarcodeSymbol('F',38,new byte[]{1,3,2,3,1,1});
			categoryCollection['G'] = new BarcodeSymbol('G',39,new byte[]{2,1,1,3,1,3});
			categoryCollection['H'] = new BarcodeSymbol('H',40,new byte[]{2,3,1,1,1,3});
			categoryCollection['I'] = new BarcodeSymbol('I',41,new byte[]{2,3,1,3,1,1});
			categoryCollection['J'] = new BarcodeSymbol('J',42,new byte[]{1,1,2,1,3,3});
			categoryCollection['K'] = new BarcodeSymbol('K',43,new byte[]{1,1,2,3,3,1});
			categoryCollection['L'] = new BarcodeSymbol('L',44,new byte[]{1,3,2,1,3,1});
			categoryCollection['M'] = new BarcodeSymbol('M',45,new byte[]{1,1,3,1,2,3});
			categoryCollection['N'] = new BarcodeSymbol('N',46,new byte[]{1,1,3,3,2,1});
			categoryCollection['O'] = new BarcodeSymbol('O',47,new byte[]{1,3,3,1,2,1});
			categoryCollection['P'] = new BarcodeSymbol('P',48,new byte[]{3,1,3,1,2,1});
			categoryCollection['Q'] = new BarcodeSymbol('Q',49,new byte[]{2,1,1,3,3,1});
			categoryCollection['R'] = new BarcodeSymbol('R',50,new byte[]{2,3,1,1,3,1});
			categoryCollection['S'] = new BarcodeSymbol('S',51,new byte[]{2,1,3,1,1,3});
			categoryCollection['T'] = new BarcodeSymbol('T',52,new byte[]{2,1,3,3,1,1});
			categoryCollection['U'] = new BarcodeSymbol('U',53,new byte[]{2,1,3,1,3,1});
			categoryCollection['V'] = new BarcodeSymbol('V',54,new byte[]{3,1,1,1,2,3});
			categoryCollection['W'] = new BarcodeSymbol('W',55,new byte[]{3,1,1,3,2,1});
			categoryCollection['X'] = new BarcodeSymbol('X',56,new byte[]{3,3,1,1,2,1});
			categoryCollection['Y'] = new BarcodeSymbol('Y',57,new byte[]{3,1,2,1,1,3});
			categoryCollection['Z'] = new BarcodeSymbol('Z',58,new byte[]{3,1,2,3,1,1});
			categoryCollection['['] = new BarcodeSymbol('[',59,new byte[]{3,3,2,1,1,1});
			// The backslash key and its character are both the escaped '\\', a single character
			// with code 92, so its value is 92 − 32 = 60.
			categoryCollection['\\'] = new BarcodeSymbol('\\',60,new byte[]{3,1,4,1,1,1});
			categoryCollection[']'] = new BarcodeSymbol(']',61,new byte[]{2,2,1,4,1,1});
			categoryCollection['^'] = new BarcodeSymbol('^',62,new byte[]{4,3,1,1,1,1});
			categoryCollection['_'] = new BarcodeSymbol('_',63,new byte[]{1,1,1,2,2,4});
			categoryCollection['`'] = new BarcodeSymbol('`',64,new byte[]{1,1,1,4,2,2});
			categoryCollection['a'] = new BarcodeSymbol('a',65,new byte[]{1,2,1,1,2,4});
			categoryCollection['b'] = new BarcodeSymbol('b',66,new byte[]{1,2,1,4,2,1});
			categoryCollection['c'] = new BarcodeSymbol('c',67,new byte[]{1,4,1,1,2,2});
			categoryCollection['d'] = new BarcodeSymbol('d',68,new byte[]{1,4,1,2,2,1});
			categoryCollection['e'] = new BarcodeSymbol('e',69,new byte[]{1,1,2,2,1,4});
			categoryCollection['f'] = new BarcodeSymbol('f',70,new byte[]{1,1,2,4,1,2});
			categoryCollection['g'] = new BarcodeSymbol('g',71,new byte[]{1,2,2,1,1,4});
			categoryCollection['h'] = new BarcodeSymbol('h',72,new byte[]{1,2,2,4,1,1});
			categoryCollection['i'] = new BarcodeSymbol('i',73,new byte[]{1,4,2,1,1,2});
			categoryCollection['j'] = new BarcodeSymbol('j',74,new byte[]{1,4,2,2,1,1});
			categoryCollection['k'] = new BarcodeSymbol('k',75,new byte[]{2,4,1,2,1,1});
			categoryCollection['l'] = new BarcodeSymbol('l',76,new byte[]{2,2,1,1,1,4});
			categoryCollection['m'] = new BarcodeSymbol('m',77,new byte[]{4,1,3,1,1,1});
			categoryCollection['n'] = new BarcodeSymbol('n',78,new byte[]{2,4,1,1,1,2});
			categoryCollection['o'] = new BarcodeSymbol('o',79,new byte[]{1,3,4,1,1,1});
			categoryCollection['p'] = new BarcodeSymbol('p',80,new byte[]{1,1,1,2,4,2});
			categoryCollection['q'] = new BarcodeSymbol('q',81,new byte[]{1,2,1,1,4,2});
			categoryCollection['r'] = new BarcodeSymbol('r',82,new byte[]{1,2,1,2,4,1});
			categoryCollection['s'] = new BarcodeSymbol('s',83,new byte[]{1,1,4,2,1,2});
			categoryCollection['t'] = new BarcodeSymbol('t',84,new byte[]{1,2,4,1,1,2});
			categoryCollection['u'] = new BarcodeSymbol('u',85,new byte[]{1,2,4,2,1,1});
			categoryCollection['v'] = new BarcodeSymbol('v',86,new byte[]{4,1,1,2,1,2});
			categoryCollection['w'] = new BarcodeSymbol('w',87,new byte[]{4,2,1,1,1,2});
			categoryCollection['x'] = new BarcodeSymbol('x',88,new byte[]{4,2,1,2,1,1});
			categoryCollection['y'] = new BarcodeSymbol('y',89,new byte[]{2,1,2,1,4,1});
			categoryCollection['z'] = new BarcodeSymbol('z',90,new byte[]{2,1,4,1,2,1});
			categoryCollection['{'] = new BarcodeSymbol('{',91,new byte[]{4,1,2,1,2,1});
			categoryCollection['|'] = new BarcodeSymbol('|',92,new byte[]{1,1,1,1,4,3});
			categoryCollection['}'] = new BarcodeSymbol('}',93,new byte[]{1,1,1,3,4,1});
			categoryCollection['~'] = new BarcodeSymbol('~',94,new byte[]{1,3,1,1,4,1});
			// DEL has no visible literal, so it is written as (char)127. Its value of 95 ends the
			// run that follows the character code.
			categoryCollection[(char)127] = new BarcodeSymbol((char)127,95,new byte[]{1,1,4,1,1,3});
			// From here the values no longer follow character order: ð→102, ñ→97, ò→96, ó→100,
			// ô→98, ü→99, ú→101, ý→104. No entry in this table has value 103. These entries also
			// use six widths summing to 11.
			categoryCollection['ð'] = new BarcodeSymbol('ð',102,new byte[]{4,1,1,1,3,1});
			categoryCollection['ñ'] = new BarcodeSymbol('ñ',97,new byte[]{4,1,1,1,1,3});
			categoryCollection['ò'] = new BarcodeSymbol('ò',96,new byte[]{1,1,4,3,1,1});
			categoryCollection['ó'] = new BarcodeSymbol('ó',100,new byte[]{1,1,4,1,3,1});
			// This key is the same character as ShiftSymbol, so the constant and this value-98
			// entry must change together.
			categoryCollection['ô'] = new BarcodeSymbol('ô',98,new byte[]{4,1,1,3,1,1});
			// This entry is keyed by the same character as CodeCSymbol.
			categoryCollection['ü'] = new BarcodeSymbol('ü',99,new byte[]{1,1,3,1,4,1});
			// This entry is keyed by the same character as CodeASymbol.
			categoryCollection['ú'] = new BarcodeSymbol('ú',101,new byte[]{3,1,1,1,4,1});
			// This is the startSymbol character set above; its entry supplies value 104.
			categoryCollection['ý'] = new BarcodeSymbol('ý',104,new byte[]{2,1,1,2,1,4});

			// (char)255 is outside allowedSymbols, so only code that looks this key up directly
			// can reach it. Its value of −1 and its seven widths, which sum to 13, set it apart
			// from the six-width data entries.
			categoryCollection[(char)255] = new BarcodeSymbol((char)255,-1,new byte[]{2,3,3,1,1,1,2});
			#endregion
		}

		/// <summary>
		/// Code128BBarcode doesn't use special data, so
		/// it returns the given string.
		/// </summary>
		/// <param name="originalData">Data to encode</param>
		/// <returns>tha code128-b friendly data string</returns>
		protected override string GetDataToEncode(string originalData)
		{
			// No filtering or escaping happens here. Characters outside allowedSymbols, an empty
			// string and null all come back to the caller exactly as given.
			return originalData;
		}
	}
}
