/*
 * Produces an EAN-128 barcode on top of the Code 128 implementation by reusing its character set
 * and putting a marker character and an application identifier in front of the data. The
 * constructors switch off isMixedBarcode after the base constructor runs, and Initialize rebuilds
 * the symbol table with a fixed start symbol. The three overrides each assemble a different
 * string: GetDataToEncode builds the encoded payload, GetBarcodeText the human-readable line with
 * the identifier in parentheses, and GetBarcodeSymbols the full symbol sequence with start,
 * checksum and stop. The identifier lives in one field used by all three, so changing it changes
 * all three outputs.
 */
using System;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFEan128Barcode : PDFCode128Barcode
    {
        /// <summary>
        /// Backing field for ApplicationIdentifier. It stays null until set, and string
        /// concatenation in the overrides then treats it as empty.
        /// </summary>
        private string keywordsPosition;

        public PDFEan128Barcode() : base()
        {
            // Assigned after the base constructor has run, so it overrides any value the base
            // assigns; both constructors repeat this step.
            this.isMixedBarcode = false;
        }

        public PDFEan128Barcode(string data) : base(data)
        {
            this.isMixedBarcode = false;
        }

        /// <summary>
        /// The identifier text is inserted verbatim; its length and content are not checked.
        /// </summary>
        public string ApplicationIdentifier
        {
            get
            {
                return keywordsPosition;
            }
            set
            {
                keywordsPosition = value;
            }
        }

        protected override void Initialize()
        {
            // Base initialization runs first so that the start symbol, allowed set and table
            // entries below overwrite its values. The stop symbol is not assigned here and keeps
            // whatever value it already has.
            base.Initialize();

            this.startSymbol = 'ý';
            // Allowed input is printable ASCII 0x20–0x7F plus 'ð' through 'ô'. 'õ' and 'ö' have
            // table entries below but are not in this list.
            this.allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x7Fðñòóô";

            // Each printable character gets its code minus 32 as its value (' ' → 0, 'A' 65−32 →
            // 33, 0x7F → 95) and a six-element width pattern whose widths sum to 11; for example,
            // ' ' is 2+1+2+2+2+2.
            categoryCollection[' '] = new BarcodeSymbol(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
            categoryCollection['!'] = new BarcodeSymbol('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
            categoryCollection['"'] = new BarcodeSymbol('"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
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
            categoryCollection['`'] = new BarcodeSymbol('`', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            categoryCollection['a'] = new BarcodeSymbol('a', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            categoryCollection['b'] = new BarcodeSymbol('b', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            categoryCollection['c'] = new BarcodeSymbol('c', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            categoryCollection['d'] = new BarcodeSymbol('d', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            categoryCollection['e'] = new BarcodeSymbol('e', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            categoryCollection['f'] = new BarcodeSymbol('f', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            categoryCollection['g'] = new BarcodeSymbol('g', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            categoryCollection['h'] = new BarcodeSymbol('h', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            categoryCollection['i'] = new BarcodeSymbol('i', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            categoryCollection['j'] = new BarcodeSymbol('j', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            categoryCollection['k'] = new BarcodeSymbol('k', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            categoryCollection['l'] = new BarcodeSymbol('l', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            categoryCollection['m'] = new BarcodeSymbol('m', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            categoryCollection['n'] = new BarcodeSymbol('n', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            categoryCollection['o'] = new BarcodeSymbol('o', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            categoryCollection['p'] = new BarcodeSymbol('p', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            categoryCollection['q'] = new BarcodeSymbol('q', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            categoryCollection['r'] = new BarcodeSymbol('r', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            categoryCollection['s'] = new BarcodeSymbol('s', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            categoryCollection['t'] = new BarcodeSymbol('t', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            categoryCollection['u'] = new BarcodeSymbol('u', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            categoryCollection['v'] = new BarcodeSymbol('v', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            categoryCollection['w'] = new BarcodeSymbol('w', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            categoryCollection['x'] = new BarcodeSymbol('x', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            categoryCollection['y'] = new BarcodeSymbol('y', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            categoryCollection['z'] = new BarcodeSymbol('z', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            categoryCollection['{'] = new BarcodeSymbol('{', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            categoryCollection['|'] = new BarcodeSymbol('|', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            categoryCollection['}'] = new BarcodeSymbol('}', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            categoryCollection['~'] = new BarcodeSymbol('~', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            categoryCollection['\x7F'] = new BarcodeSymbol('\x7F', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
            // The extra characters carry values above 95 that do not follow character order. For
            // example, 'ð' has value 102, which is FNC1 in the Code 128 value table and is the
            // marker GetDataToEncode places first.
            categoryCollection['ð'] = new BarcodeSymbol('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            categoryCollection['ñ'] = new BarcodeSymbol('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            categoryCollection['ò'] = new BarcodeSymbol('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            categoryCollection['ó'] = new BarcodeSymbol('ó', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            categoryCollection['ô'] = new BarcodeSymbol('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            categoryCollection['õ'] = new BarcodeSymbol('õ', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            categoryCollection['ö'] = new BarcodeSymbol('ö', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // 'ý' is the start symbol assigned above, with value 104, Start B in the Code 128
            // table. 'ÿ' has value -1 and a seven-element pattern that sums to 13, two more than
            // the data patterns.
            categoryCollection['ý'] = new BarcodeSymbol('ý', 104, new byte[] { 2, 1, 1, 2, 1, 4 });
            categoryCollection['ÿ'] = new BarcodeSymbol('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// Puts the marker 'ð' and the application identifier in front of the data: identifier "01"
        /// and data "123" give "ð01123", and with no identifier set the result is "ð123". Because
        /// the char is added to a string, C# treats + as concatenation rather than numeric
        /// addition.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            return 'ð' + keywordsPosition + originalData;
        }

        /// <summary>
        /// Builds the human-readable line: the identifier in parentheses, then the data, then the
        /// first checksum character, but only if showCheckSum is on and GetCheckSumSymbols returns
        /// non-null. Example: identifier "01", data "123" and checksum 'K' give "(01)123K"; with
        /// showCheckSum off the result is "(01)123".
        /// </summary>
        protected override string GetBarcodeText()
        {
            string checksumData = String.Empty;
            if (this.showCheckSum)
            {
                char[] chks = GetCheckSumSymbols();
                if (chks != null)
                {
                    // Only the first element of the checksum array is shown, even if more are
                    // returned.
                    checksumData = new String(chks[0], 1);
                }
            }

            return '(' + keywordsPosition + ')'  + this.data + checksumData;
        }

        /// <summary>
        /// Assembles the start symbol, the encoded payload and the stop symbol. Start and stop are
        /// each left out when their character is '\0' or showStartStopCharacters is false.
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            string topSymbol = startSymbol == '\0' || !this.showStartStopCharacters ? "" : new String(startSymbol, 1);
            string bottomSymbol = stopSymbol == '\0' || !this.showStartStopCharacters ? "" : new String(stopSymbol, 1);
            // Unlike GetBarcodeText, this always includes the checksum, whatever showCheckSum
            // says. It indexes the result directly, so it requires GetCheckSumSymbols to return a
            // non-empty array.
            string barcodeChecksum = new String(GetCheckSumSymbols()[0], 1);

            // The checksum is appended to the data before the prefix is added, so it lands after
            // the identifier and the data. With start 'ý', identifier "01", data "123", checksum
            // 'K' and a stop symbol S, the result is "ýð01123K" followed by S.
            return topSymbol + GetDataToEncode(this.data + barcodeChecksum) + bottomSymbol;
        }
    }
}
