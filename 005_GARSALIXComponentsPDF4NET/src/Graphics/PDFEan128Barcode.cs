using System;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// GS1-style Code 128 barcode. The encoded data is a function symbol, then the application
    /// identifier, then the data. The human-readable text shows the identifier in parentheses.
    /// </summary>
    public class PDFEan128Barcode : PDFCode128Barcode
    {
        /// <summary>
        /// Holds the application identifier; ApplicationIdentifier is the public accessor. While it
        /// is null, string concatenation inserts nothing in its place.
        /// </summary>
        private string keywordsPosition;

        public PDFEan128Barcode() : base()
        {
            // Both constructors clear isMixedBarcode after the base constructor has run, so the
            // setting applies after any base initialization.
            this.isMixedBarcode = false;
        }

        public PDFEan128Barcode(string data) : base(data)
        {
            this.isMixedBarcode = false;
        }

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

        /// <summary>
        /// Starts from the base Code 128 setup and then replaces the start symbol, the allowed set
        /// and the outline tables with this variant's own.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.startSymbol = 'ý';
            // The allowed set is printable ASCII plus DEL, followed by five function characters.
            // The 'õ' and 'ö' entries exist in the tables below but are not in this set.
            this.allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x7Fðñòóô";

            // The second argument is the symbol value, used for the checksum. Values 0 to 95
            // follow the character order, from space at 0 to DEL at 95.
            categoryCollection[' '] = new OutlineTable(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
            categoryCollection['!'] = new OutlineTable('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
            categoryCollection['"'] = new OutlineTable('"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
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
            // Each pattern has six element widths, each from 1 to 4. Changing any width alters the
            // printed symbol for that value.
            categoryCollection['\\'] = new OutlineTable('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
            categoryCollection[']'] = new OutlineTable(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
            categoryCollection['^'] = new OutlineTable('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
            categoryCollection['_'] = new OutlineTable('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
            categoryCollection['`'] = new OutlineTable('`', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            categoryCollection['a'] = new OutlineTable('a', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            categoryCollection['b'] = new OutlineTable('b', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            categoryCollection['c'] = new OutlineTable('c', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            categoryCollection['d'] = new OutlineTable('d', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            categoryCollection['e'] = new OutlineTable('e', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            categoryCollection['f'] = new OutlineTable('f', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            categoryCollection['g'] = new OutlineTable('g', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            categoryCollection['h'] = new OutlineTable('h', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            categoryCollection['i'] = new OutlineTable('i', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            categoryCollection['j'] = new OutlineTable('j', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            categoryCollection['k'] = new OutlineTable('k', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            categoryCollection['l'] = new OutlineTable('l', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            categoryCollection['m'] = new OutlineTable('m', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            categoryCollection['n'] = new OutlineTable('n', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            categoryCollection['o'] = new OutlineTable('o', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            categoryCollection['p'] = new OutlineTable('p', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            categoryCollection['q'] = new OutlineTable('q', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            categoryCollection['r'] = new OutlineTable('r', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            categoryCollection['s'] = new OutlineTable('s', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            categoryCollection['t'] = new OutlineTable('t', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            categoryCollection['u'] = new OutlineTable('u', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            categoryCollection['v'] = new OutlineTable('v', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            categoryCollection['w'] = new OutlineTable('w', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            categoryCollection['x'] = new OutlineTable('x', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            categoryCollection['y'] = new OutlineTable('y', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            categoryCollection['z'] = new OutlineTable('z', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            categoryCollection['{'] = new OutlineTable('{', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            categoryCollection['|'] = new OutlineTable('|', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            categoryCollection['}'] = new OutlineTable('}', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            categoryCollection['~'] = new OutlineTable('~', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            categoryCollection['\x7F'] = new OutlineTable('\x7F', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
            // The function characters do not take sequential values; 'ð' is 102. GetDataToEncode
            // prepends this character, so its value enters the checksum.
            categoryCollection['ð'] = new OutlineTable('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            categoryCollection['ñ'] = new OutlineTable('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            categoryCollection['ò'] = new OutlineTable('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            categoryCollection['ó'] = new OutlineTable('ó', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            categoryCollection['ô'] = new OutlineTable('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            categoryCollection['õ'] = new OutlineTable('õ', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            categoryCollection['ö'] = new OutlineTable('ö', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // Start symbol with value 104. Its key matches startSymbol, set above.
            categoryCollection['ý'] = new OutlineTable('ý', 104, new byte[] { 2, 1, 1, 2, 1, 4 });
            // The stop pattern has seven elements and value -1, which marks it as outside the
            // checksum values.
            categoryCollection['ÿ'] = new OutlineTable('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// Prefixes the function character and the identifier to the data. For example, identifier
        /// "01" and data "123" give 'ð' followed by "01123".
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            return 'ð' + keywordsPosition + originalData;
        }

        /// <summary>
        /// Builds the human-readable line: the identifier in parentheses, then the data, then
        /// optionally the first checksum symbol. For example, identifier "01" and data "123" give
        /// "(01)123" before any checksum.
        /// </summary>
        protected override string GetBarcodeText()
        {
            string checksumData = String.Empty;
            // The checksum is shown only when showCheckSum is set and GetCheckSumSymbols returns
            // an array. Otherwise the text ends with the data.
            if (this.showCheckSum)
            {
                char[] chks = GetCheckSumSymbols();
                if (chks != null)
                {
                    checksumData = new String(chks[0], 1);
                }
            }

            return '(' + keywordsPosition + ')'  + this.data + checksumData;
        }

        /// <summary>
        /// Full symbol sequence, in order: the optional start symbol, the prefixed data with its
        /// checksum, then the optional stop symbol.
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            // Start and stop are left out when unset ('\0') or when showStartStopCharacters is
            // false.
            string topSymbol = startSymbol == '\0' || !this.showStartStopCharacters ? "" : new String(startSymbol, 1);
            string bottomSymbol = stopSymbol == '\0' || !this.showStartStopCharacters ? "" : new String(stopSymbol, 1);
            string barcodeChecksum = new String(GetCheckSumSymbols()[0], 1);

            // The checksum is appended to the data before GetDataToEncode adds the prefix, so the
            // function character and identifier come before the data and its checksum.
            return topSymbol + GetDataToEncode(this.data + barcodeChecksum) + bottomSymbol;
        }
    }
}
