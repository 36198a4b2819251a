/*
 * Specializes PDFCode128Barcode: Initialize replaces the start symbol and fills lastContainer with
 * each character's value and bar widths, GetDataToEncode puts PDFConstants.CODFunction1 and the
 * application identifier in front of the data, and the two GetBarcode methods build the printed
 * text and the symbol string from those pieces. GetBarcodeSymbols sends data plus check character
 * back through GetDataToEncode, so the encoded order is start, function symbol, identifier, data,
 * check character, stop, with start and stop each optional. The identifier is read at build time,
 * so it must be set before text or symbols are produced.
 */
using System.Drawing;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFEan128Barcode : PDFCode128Barcode
	{
        /// <summary>
        /// Inserted after PDFConstants.CODFunction1 in the encoded string and shown in parentheses
        /// in the text; no constructor sets it, so it starts null, which string concatenation
        /// treats as empty.
        /// </summary>
        private string applicationIdentifier;
		#region PDFEan128Barcode
		/// <summary>
		/// PDFEean128Barcode constructor
		/// </summary>
		public PDFEan128Barcode()
		{
			// Both constructors make this assignment after their base constructor has run, so
			// whatever value the base set is replaced.
			isMixedBarcode = false;
		}

		/// <summary>
		/// PDFEean128Barcode constructor with data
		/// </summary>
		public PDFEan128Barcode(string data) : base(data)
		{
			isMixedBarcode = false;
		}
		#endregion
		
		#region Properties implementation
		/// <summary>
		/// Stored as given with no checking; both GetDataToEncode and GetBarcodeText read the field
		/// directly, so a new value shows up the next time either runs.
		/// </summary>
		public string ApplicationIdentifier
		{
			get { return applicationIdentifier; }
			set { applicationIdentifier = value; }
		}

		#endregion

		#region Initialize
		/// <summary>
		/// Initializes the barcode settings
		/// </summary>
		protected override void Initialize()
		{
			// Runs first so the base settings exist; the assignments below then overwrite the
			// start symbol and allowed set and add or replace entries in lastContainer.
			base.Initialize();

			// define start symbol
			startSymbol  = '\xfd';
			// initialize all allowed charset
			allowedSymbols = "\0\x0001\x0002\x0003\x0004\x0005\x0006"
							+ "\a\b\t\n\v\f\r\x000e\x000f\x0010\x0011\x0012"
							+ "\x0013\x0014\x0015\x0016\x0017\x0018\x0019\x001a"
							+ "\x001b\x001c\x001d\x001e\x001f !\"#$%&'()*+,-./"
							+ "0123456789:;<=>?@ABCDEFGHIJKLMNO"
                            + "PQRSTUVWXYZ[\\]^_`abcdefghijklmno"
                            + "pqrstuvwxyz{|}~\x7f";

			// initialize the encoding list
			lastContainer[' '] = new VectorResolver(' ',0,new byte[]{2,1,2,2,2,2});
			// Values rise by one per character from space at 0, so each value is the character
			// code minus 32, e.g. '!' is 33-32=1 and 'A' is 65-32=33; every six-width pattern sums
			// to 11 modules, e.g. 2+2+2+1+2+2.
			lastContainer['!'] = new VectorResolver('!',1,new byte[]{2,2,2,1,2,2});
			lastContainer['"'] = new VectorResolver('"',2,new byte[]{2,2,2,2,2,1});
			lastContainer['#'] = new VectorResolver('#',3,new byte[]{1,2,1,2,2,3});
			lastContainer['$'] = new VectorResolver('$',4,new byte[]{1,2,1,3,2,2});
			lastContainer['%'] = new VectorResolver('%',5,new byte[]{1,3,1,2,2,2});
			lastContainer['&'] = new VectorResolver('&',6,new byte[]{1,2,2,2,1,3});
			lastContainer['\''] = new VectorResolver('\'',7,new byte[]{1,2,2,3,1,2});
			lastContainer['('] = new VectorResolver('(',8,new byte[]{1,3,2,2,1,2});
			lastContainer[')'] = new VectorResolver(')',9,new byte[]{2,2,1,2,1,3});
			lastContainer['*'] = new VectorResolver('*',10,new byte[]{2,2,1,3,1,2});
			lastContainer['+'] = new VectorResolver('+',11,new byte[]{2,3,1,2,1,2});
			lastContainer[','] = new VectorResolver(',',12,new byte[]{1,1,2,2,3,2});
			lastContainer['-'] = new VectorResolver('-',13,new byte[]{1,2,2,1,3,2});
			lastContainer['.'] = new VectorResolver('.',14,new byte[]{1,2,2,2,3,1});
			lastContainer['/'] = new VectorResolver('/',15,new byte[]{1,1,3,2,2,2});
			lastContainer['0'] = new VectorResolver('0',16,new byte[]{1,2,3,1,2,2});
			lastContainer['1'] = new VectorResolver('1',17,new byte[]{1,2,3,2,2,1});
			lastContainer['2'] = new VectorResolver('2',18,new byte[]{2,2,3,2,1,1});
			lastContainer['3'] = new VectorResolver('3',19,new byte[]{2,2,1,1,3,2});
			lastContainer['4'] = new VectorResolver('4',20,new byte[]{2,2,1,2,3,1});
			lastContainer['5'] = new VectorResolver('5',21,new byte[]{2,1,3,2,1,2});
			lastContainer['6'] = new VectorResolver('6',22,new byte[]{2,2,3,1,1,2});
			lastContainer['7'] = new VectorResolver('7',23,new byte[]{3,1,2,1,3,1});
			lastContainer['8'] = new VectorResolver('8',24,new byte[]{3,1,1,2,2,2});
			lastContainer['9'] = new VectorResolver('9',25,new byte[]{3,2,1,1,2,2});
			lastContainer[':'] = new VectorResolver(':',26,new byte[]{3,2,1,2,2,1});
			lastContainer[';'] = new VectorResolver(';',27,new byte[]{3,1,2,2,1,2});
			lastContainer['<'] = new VectorResolver('<',28,new byte[]{3,2,2,1,1,2});
			lastContainer['='] = new VectorResolver('=',29,new byte[]{3,2,2,2,1,1});
			lastContainer['>'] = new VectorResolver('>',30,new byte[]{2,1,2,1,2,3});
			lastContainer['?'] = new VectorResolver('?',31,new byte[]{2,1,2,3,2,1});
			lastContainer['@'] = new VectorResolver('@',32,new byte[]{2,3,2,1,2,1});
			lastContainer['A'] = new VectorResolver('A',33,new byte[]{1,1,1,3,2,3});
			lastContainer['B'] = new VectorResolver('B',34,new byte[]{1,3,1,1,2,3});
			lastContainer['C'] = new VectorResolver('C',35,new byte[]{1,3,1,3,2,1});
			lastContainer['D'] = new VectorResolver('D',36,new byte[]{1,1,2,3,1,3});
			lastContainer['E'] = new VectorResolver('E',37,new byte[]{1,3,2,1,1,3});
			lastContainer['F'] = new VectorResolver('F',38,new byte[]{1,3,2,3,1,1});
			lastContainer['G'] = new VectorResolver('G',39,new byte[]{2,1,1,3,1,3});
			lastContainer['H'] = new VectorResolver('H',40,new byte[]{2,3,1,1,1,3});
			lastContainer['I'] = new VectorResolver('I',41,new byte[]{2,3,1,3,1,1});
			lastContainer['J'] = new VectorResolver('J',42,new byte[]{1,1,2,1,3,3});
			lastContainer['K'] = new VectorResolver('K',43,new byte[]{1,1,2,3,3,1});
			lastContainer['L'] = new VectorResolver('L',44,new byte[]{1,3,2,1,3,1});
			lastContainer['M'] = new VectorResolver('M',45,new byte[]{1,1,3,1,2,3});
			lastContainer['N'] = new VectorResolver('N',46,new byte[]{1,1,3,3,2,1});
			lastContainer['O'] = new VectorResolver('O',47,new byte[]{1,3,3,1,2,1});
			lastContainer['P'] = new VectorResolver('P',48,new byte[]{3,1,3,1,2,1});
			lastContainer['Q'] = new VectorResolver('Q',49,new byte[]{2,1,1,3,3,1});
			lastContainer['R'] = new VectorResolver('R',50,new byte[]{2,3,1,1,3,1});
			lastContainer['S'] = new VectorResolver('S',51,new byte[]{2,1,3,1,1,3});
			lastContainer['T'] = new VectorResolver('T',52,new byte[]{2,1,3,3,1,1});
			lastContainer['U'] = new VectorResolver('U',53,new byte[]{2,1,3,1,3,1});
			lastContainer['V'] = new VectorResolver('V',54,new byte[]{3,1,1,1,2,3});
			lastContainer['W'] = new VectorResolver('W',55,new byte[]{3,1,1,3,2,1});
			lastContainer['X'] = new VectorResolver('X',56,new byte[]{3,3,1,1,2,1});
			lastContainer['Y'] = new VectorResolver('Y',57,new byte[]{3,1,2,1,1,3});
			lastContainer['Z'] = new VectorResolver('Z',58,new byte[]{3,1,2,3,1,1});
			lastContainer['['] = new VectorResolver('[',59,new byte[]{3,3,2,1,1,1});
			lastContainer['\\'] = new VectorResolver('\\',60,new byte[]{3,1,4,1,1,1});
			lastContainer[']'] = new VectorResolver(']',61,new byte[]{2,2,1,4,1,1});
			lastContainer['^'] = new VectorResolver('^',62,new byte[]{4,3,1,1,1,1});
			lastContainer['_'] = new VectorResolver('_',63,new byte[]{1,1,1,2,2,4});
			lastContainer['`'] = new VectorResolver('`',64,new byte[]{1,1,1,4,2,2});
			lastContainer['a'] = new VectorResolver('a',65,new byte[]{1,2,1,1,2,4});
			lastContainer['b'] = new VectorResolver('b',66,new byte[]{1,2,1,4,2,1});
			lastContainer['c'] = new VectorResolver('c',67,new byte[]{1,4,1,1,2,2});
			lastContainer['d'] = new VectorResolver('d',68,new byte[]{1,4,1,2,2,1});
			lastContainer['e'] = new VectorResolver('e',69,new byte[]{1,1,2,2,1,4});
			lastContainer['f'] = new VectorResolver('f',70,new byte[]{1,1,2,4,1,2});
			lastContainer['g'] = new VectorResolver('g',71,new byte[]{1,2,2,1,1,4});
			lastContainer['h'] = new VectorResolver('h',72,new byte[]{1,2,2,4,1,1});
			lastContainer['i'] = new VectorResolver('i',73,new byte[]{1,4,2,1,1,2});
			lastContainer['j'] = new VectorResolver('j',74,new byte[]{1,4,2,2,1,1});
			lastContainer['k'] = new VectorResolver('k',75,new byte[]{2,4,1,2,1,1});
			lastContainer['l'] = new VectorResolver('l',76,new byte[]{2,2,1,1,1,4});
			lastContainer['m'] = new VectorResolver('m',77,new byte[]{4,1,3,1,1,1});
			lastContainer['n'] = new VectorResolver('n',78,new byte[]{2,4,1,1,1,2});
			lastContainer['o'] = new VectorResolver('o',79,new byte[]{1,3,4,1,1,1});
			lastContainer['p'] = new VectorResolver('p',80,new byte[]{1,1,1,2,4,2});
			lastContainer['q'] = new VectorResolver('q',81,new byte[]{1,2,1,1,4,2});
			lastContainer['r'] = new VectorResolver('r',82,new byte[]{1,2,1,2,4,1});
			lastContainer['s'] = new VectorResolver('s',83,new byte[]{1,1,4,2,1,2});
			lastContainer['t'] = new VectorResolver('t',84,new byte[]{1,2,4,1,1,2});
			lastContainer['u'] = new VectorResolver('u',85,new byte[]{1,2,4,2,1,1});
			lastContainer['v'] = new VectorResolver('v',86,new byte[]{4,1,1,2,1,2});
			lastContainer['w'] = new VectorResolver('w',87,new byte[]{4,2,1,1,1,2});
			lastContainer['x'] = new VectorResolver('x',88,new byte[]{4,2,1,2,1,1});
			lastContainer['y'] = new VectorResolver('y',89,new byte[]{2,1,2,1,4,1});
			lastContainer['z'] = new VectorResolver('z',90,new byte[]{2,1,4,1,2,1});
			lastContainer['{'] = new VectorResolver('{',91,new byte[]{4,1,2,1,2,1});
			lastContainer['|'] = new VectorResolver('|',92,new byte[]{1,1,1,1,4,3});
			lastContainer['}'] = new VectorResolver('}',93,new byte[]{1,1,1,3,4,1});
			lastContainer['~'] = new VectorResolver('~',94,new byte[]{1,3,1,1,4,1});
			lastContainer[(char)0x7f] = new VectorResolver((char)0x7f,95,new byte[]{1,1,4,1,1,3});

            // These keys lie above DEL and outside allowedSymbols; their values 96 to 102 are not
            // in key order, e.g. '\xf0' carries 102 and '\xf2' carries 96, so each key must keep
            // its own value and pattern when edited.
            lastContainer['\xf0'] = new VectorResolver('\xf0', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            lastContainer['\xf1'] = new VectorResolver('\xf1', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            lastContainer['\xf2'] = new VectorResolver('\xf2', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            lastContainer['\xf3'] = new VectorResolver('\xf3', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            lastContainer['\xf4'] = new VectorResolver('\xf4', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            lastContainer['\xf5'] = new VectorResolver('\xf5', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            lastContainer['\xf6'] = new VectorResolver('\xf6', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // Keyed by the same character assigned to startSymbol above, which is how the start
            // symbol is given value 104 and its widths.
            lastContainer['\xfd'] = new VectorResolver('\xfd', 104, new byte[] { 2, 1, 1, 2, 1, 4 });
            // The only entry with value -1 and seven widths; they sum to 13 (2+3+3+1+1+1+2)
            // instead of the 11 of the six-width patterns.
            lastContainer['\xff'] = new VectorResolver('\xff', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
		}

		#endregion

		#region GetDataToEncode implementation

		/// <summary>
		/// Returns the original data with all the control symbols in a specific format
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
            // With identifier "01" and data "123" the result is CODFunction1 followed by "01123";
            // GetBarcodeSymbols also applies this to data plus check character, so the prefix
            // comes before the identifier there too.
            return PDFConstants.CODFunction1 + this.applicationIdentifier + originalData;
		}

		#endregion

		#region GetBarcodeText implementation
		/// <summary>
		/// Gets the code 128 barcode text based on the input data and specified symbols
		/// </summary>
		protected override string GetBarcodeText()
		{
			// Stays empty unless showCheckSum is set and GetCheckSumSymbols returns an array; only
			// its first element is shown.
			string checkSumSymbol = "";
			if(showCheckSum){
				char [] symbols = GetCheckSumSymbols();
				if(symbols != null) checkSumSymbol = new string(symbols[0],1);
			}
            // Identifier "01", data "123" and check character 'X' give "(01)123X"; the function
            // prefix from GetDataToEncode is not part of the text.
            return "(" + this.applicationIdentifier + ")" + data + checkSumSymbol;
		}

		/// <summary>
		/// Gets the code 128 barcode symbols based on the input data and specified code type
		/// </summary>
		protected override string GetBarcodeSymbols()
		{
			string startSymbolString = "";
			// Emitted only when a start symbol is set (nonzero) and showStartStopCharacters is
			// true; otherwise the string stays empty.
			if ((startSymbol != 0) && showStartStopCharacters) startSymbolString = new string(startSymbol,1);

			// Unlike GetBarcodeText, the check character is taken here whatever showCheckSum says,
			// using the first element returned by GetCheckSumSymbols.
			string strCheckSum = new string(GetCheckSumSymbols()[0],1);
			string strStop = "";
			// The stop symbol follows the same nonzero-and-flag rule as the start symbol;
			// Initialize in this class does not assign stopSymbol.
			if ((stopSymbol != 0) && showStartStopCharacters) strStop = new string(stopSymbol, 1);
			// Data and check character pass through GetDataToEncode together, so the function
			// prefix and identifier sit between the start symbol and the data.
			return startSymbolString + GetDataToEncode(data + strCheckSum) + strStop;
		}

		#endregion
	}
}
