/*
 * Supplies the character-set-B table for a Code 128 barcode built on the PDFCode128Barcode base.
 * It lists which characters the data may contain and, for each one, its symbol value and its run
 * of widths. Each constructor sets isMixedBarcode to false. Initialize first lets the base set up
 * its fields, then overwrites the start symbol, the allowed-character string and the
 * barcodeSymbols entries keyed by character. GetDataToEncode hands the data through untouched, so
 * the characters looked up in barcodeSymbols are exactly those the caller supplied. The class
 * keeps no state of its own; everything it writes lives in inherited fields.
 */
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    /// <summary>
    /// This class represents the Code128 Character Set B barcode.
    /// </summary>
    public class PDFCode128BBarcode : PDFCode128Barcode
    {
        /// <summary>
        /// Initializes a new instance of PDFCode128BBarcode class.
        /// </summary>
        public PDFCode128BBarcode()
        {
            // The parameterless constructor passes no data, so only the flag is set here. It is
            // the same value the data-taking constructor sets, so both ways of constructing the
            // barcode agree.
            isMixedBarcode = false;
        }

        /// <summary>
        /// Initializes a new instance of PDFCode128BBarcode class
        /// with the specified data to encode, left and top location.
        /// </summary>
        /// <param name="data">The data to encode in barcode.</param>
        /// <param name="left">The x-coordinate of a left-top
        /// corner of the barcode.</param>
        /// <param name="top">The y-coordinate of a left-top
        /// corner of the barcode.</param>
        public PDFCode128BBarcode(
            string data,
            double left,
            double top
            )
            : base(data, left, top)
        {
            // This runs after the base constructor, so this value replaces whatever the base left
            // in the field. The one-argument constructor chains here with left and top of 0, so it
            // ends up with the same value.
            isMixedBarcode = false;
        }

        /// <summary>
        /// Initializes a new instance of PDFCode128BBarcode class
        /// with the specified data to encode.
        /// </summary>
        /// <param name="data">The data to encode in barcode.</param>
        public PDFCode128BBarcode(
            string data
            )
            : this(data, 0, 0)
        {
        }

        /// <summary>
        /// Initializes barcode fields with special (control codes) values.
        /// </summary>
        protected override void Initialize()
        {
            // Runs the base set-up first. Every assignment below comes after it, so for any field
            // or key the base also fills, the values set here are the ones that remain.
            base.Initialize();

            // The start character is not in allowedSymbols, so it cannot clash with a data
            // character. Its table entry near the end of this method gives it value 104.
            startSymbol = '\u00fd';

            allowedSymbols =
                    " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJ" +
                    "KLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstu" +
                    "vwxyz{|}~\u007f\u00f0\u00f1\u00f2\u00f3\u00f4";

            barcodeSymbols[' '] =
                new BarcodeSymbol(' ', 00, new byte[] { 2, 1, 2, 2, 2, 2 });
            barcodeSymbols['!'] =
                new BarcodeSymbol('!', 01, new byte[] { 2, 2, 2, 1, 2, 2 });
            barcodeSymbols['"'] =
                new BarcodeSymbol('"', 02, new byte[] { 2, 2, 2, 2, 2, 1 });
            barcodeSymbols['#'] =
                new BarcodeSymbol('#', 03, new byte[] { 1, 2, 1, 2, 2, 3 });
            barcodeSymbols['$'] =
                new BarcodeSymbol('$', 04, new byte[] { 1, 2, 1, 3, 2, 2 });
            barcodeSymbols['%'] =
                new BarcodeSymbol('%', 05, new byte[] { 1, 3, 1, 2, 2, 2 });
            barcodeSymbols['&'] =
                new BarcodeSymbol('&', 06, new byte[] { 1, 2, 2, 2, 1, 3 });
            // The apostrophe must be escaped in a char literal; its code is 39, and 39 − 32 gives
            // value 7.
            barcodeSymbols['\''] =
                new BarcodeSymbol('\'', 07, new byte[] { 1, 2, 2, 3, 1, 2 });
            barcodeSymbols['('] =
                new BarcodeSymbol('(', 08, new byte[] { 1, 3, 2, 2, 1, 2 });
            barcodeSymbols[')'] =
                new BarcodeSymbol(')', 09, new byte[] { 2, 2, 1, 2, 1, 3 });
            barcodeSymbols['*'] =
                new BarcodeSymbol('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
            barcodeSymbols['+'] =
                new BarcodeSymbol('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
            barcodeSymbols[','] =
                new BarcodeSymbol(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
            barcodeSymbols['-'] =
                new BarcodeSymbol('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
            barcodeSymbols['.'] =
                new BarcodeSymbol('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
            barcodeSymbols['/'] =
                new BarcodeSymbol('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
            // '0' is code 48, so the digits start at value 16 and run to 25 for '9' (code 57).
            barcodeSymbols['0'] =
                new BarcodeSymbol('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
            barcodeSymbols['1'] =
                new BarcodeSymbol('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
            barcodeSymbols['2'] =
                new BarcodeSymbol('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
            barcodeSymbols['3'] =
                new BarcodeSymbol('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
            barcodeSymbols['4'] =
                new BarcodeSymbol('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
            barcodeSymbols['5'] =
                new BarcodeSymbol('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
            barcodeSymbols['6'] =
                new BarcodeSymbol('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
            barcodeSymbols['7'] =
                new BarcodeSymbol('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
            barcodeSymbols['8'] =
                new BarcodeSymbol('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
            barcodeSymbols['9'] =
                new BarcodeSymbol('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
            barcodeSymbols[':'] =
                new BarcodeSymbol(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
            barcodeSymbols[';'] =
                new BarcodeSymbol(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
            barcodeSymbols['<'] =
                new BarcodeSymbol('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
            barcodeSymbols['='] =
                new BarcodeSymbol('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
            barcodeSymbols['>'] =
                new BarcodeSymbol('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
            barcodeSymbols['?'] =
                new BarcodeSymbol('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
            barcodeSymbols['@'] =
                new BarcodeSymbol('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
            // As a worked example of the offset, 'A' is code 65 and 65 − 32 = 33, the value given
            // here; 'Z' (90) likewise gets 58.
            barcodeSymbols['A'] =
                new BarcodeSymbol('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
            barcodeSymbols['B'] =
                new BarcodeSymbol('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
            barcodeSymbols['C'] =
                new BarcodeSymbol('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
            barcodeSymbols['D'] =
                new BarcodeSymbol('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
            barcodeSymbols['E'] =
                new BarcodeSymbol('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
            barcodeSymbols['F'] =
                new BarcodeSymbol('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
            barcodeSymbols['G'] =
                new BarcodeSymbol('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
            barcodeSymbols['H'] =
                new BarcodeSymbol('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
            barcodeSymbols['I'] =
                new BarcodeSymbol('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
            barcodeSymbols['J'] =
                new BarcodeSymbol('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
            barcodeSymbols['K'] =
                new BarcodeSymbol('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
            barcodeSymbols['L'] =
                new BarcodeSymbol('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
            barcodeSymbols['M'] =
                new BarcodeSymbol('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
            barcodeSymbols['N'] =
                new BarcodeSymbol('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
            barcodeSymbols['O'] =
                new BarcodeSymbol('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
            barcodeSymbols['P'] =
                new BarcodeSymbol('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
            barcodeSymbols['Q'] =
                new BarcodeSymbol('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
            barcodeSymbols['R'] =
                new BarcodeSymbol('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
            barcodeSymbols['S'] =
                new BarcodeSymbol('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
            barcodeSymbols['T'] =
                new BarcodeSymbol('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
            barcodeSymbols['U'] =
                new BarcodeSymbol('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
            barcodeSymbols['V'] =
                new BarcodeSymbol('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
            barcodeSymbols['W'] =
                new BarcodeSymbol('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
            barcodeSymbols['X'] =
                new BarcodeSymbol('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
            barcodeSymbols['Y'] =
                new BarcodeSymbol('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
            barcodeSymbols['Z'] =
                new BarcodeSymbol('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
            barcodeSymbols['['] =
                new BarcodeSymbol('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
            // The backslash is escaped in the literal; its code is 92, which gives value 60 and
            // keeps the run unbroken between '[' (59) and ']' (61).
            barcodeSymbols['\\'] =
                new BarcodeSymbol('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
            barcodeSymbols[']'] =
                new BarcodeSymbol(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
            barcodeSymbols['^'] =
                new BarcodeSymbol('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
            barcodeSymbols['_'] =
                new BarcodeSymbol('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
            barcodeSymbols['`'] =
                new BarcodeSymbol('`', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            // Lowercase letters continue the same run: 'a' is code 97 and gets 65, and 'z' (122)
            // gets 90.
            barcodeSymbols['a'] =
                new BarcodeSymbol('a', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            barcodeSymbols['b'] =
                new BarcodeSymbol('b', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            barcodeSymbols['c'] =
                new BarcodeSymbol('c', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            barcodeSymbols['d'] =
                new BarcodeSymbol('d', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            barcodeSymbols['e'] =
                new BarcodeSymbol('e', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            barcodeSymbols['f'] =
                new BarcodeSymbol('f', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            barcodeSymbols['g'] =
                new BarcodeSymbol('g', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            barcodeSymbols['h'] =
                new BarcodeSymbol('h', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            barcodeSymbols['i'] =
                new BarcodeSymbol('i', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            barcodeSymbols['j'] =
                new BarcodeSymbol('j', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            barcodeSymbols['k'] =
                new BarcodeSymbol('k', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            barcodeSymbols['l'] =
                new BarcodeSymbol('l', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            barcodeSymbols['m'] =
                new BarcodeSymbol('m', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            barcodeSymbols['n'] =
                new BarcodeSymbol('n', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            barcodeSymbols['o'] =
                new BarcodeSymbol('o', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            barcodeSymbols['p'] =
                new BarcodeSymbol('p', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            barcodeSymbols['q'] =
                new BarcodeSymbol('q', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            barcodeSymbols['r'] =
                new BarcodeSymbol('r', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            barcodeSymbols['s'] =
                new BarcodeSymbol('s', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            barcodeSymbols['t'] =
                new BarcodeSymbol('t', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            barcodeSymbols['u'] =
                new BarcodeSymbol('u', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            barcodeSymbols['v'] =
                new BarcodeSymbol('v', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            barcodeSymbols['w'] =
                new BarcodeSymbol('w', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            barcodeSymbols['x'] =
                new BarcodeSymbol('x', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            barcodeSymbols['y'] =
                new BarcodeSymbol('y', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            barcodeSymbols['z'] =
                new BarcodeSymbol('z', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            barcodeSymbols['{'] =
                new BarcodeSymbol('{', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            barcodeSymbols['|'] =
                new BarcodeSymbol('|', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            barcodeSymbols['}'] =
                new BarcodeSymbol('}', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            barcodeSymbols['~'] =
                new BarcodeSymbol('~', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            barcodeSymbols['\u007f'] =
                new BarcodeSymbol('\u007f', 95, new byte[] { 1, 1, 4, 1, 1, 3 });

            barcodeSymbols['\u00f0'] = new BarcodeSymbol('\u00f0',
                102, new byte[] { 4, 1, 1, 1, 3, 1 });
            barcodeSymbols['\u00f1'] = new BarcodeSymbol('\u00f1',
                97, new byte[] { 4, 1, 1, 1, 1, 3 });
            barcodeSymbols['\u00f2'] = new BarcodeSymbol('\u00f2',
                96, new byte[] { 1, 1, 4, 3, 1, 1 });
            barcodeSymbols['\u00f3'] = new BarcodeSymbol('\u00f3',
                100, new byte[] { 1, 1, 4, 1, 3, 1 });
            barcodeSymbols['\u00f4'] = new BarcodeSymbol('\u00f4',
                98, new byte[] { 4, 1, 1, 3, 1, 1 });
            barcodeSymbols['\u00fc'] = new BarcodeSymbol('\u00fc',
                99, new byte[] { 1, 1, 3, 1, 4, 1 });
            barcodeSymbols['\u00fa'] = new BarcodeSymbol('\u00fa',
                101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // This entry is found through startSymbol, which is set to this same character above.
            // If one of the two is changed without the other, the start character has no matching
            // entry in the table.
            barcodeSymbols['\u00fd'] = new BarcodeSymbol('\u00fd',
                104, new byte[] { 2, 1, 1, 2, 1, 4 });
            // Unlike every other entry, this one has value -1 and seven widths instead of six; it
            // is not in allowedSymbols.
            barcodeSymbols['\u00ff'] = new BarcodeSymbol('\u00ff',
                -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// Returns data to encode; this data is the same as the
        /// value of the <see
        /// cref="PDFBarcode.Data">PDFBarcode.Data</see> property.
        /// </summary>
        /// <param name="originalData">The data to encode in barcode.</param>
        /// <returns>Data to encode.</returns>
        protected override string GetDataToEncode(string originalData)
        {
            return originalData;
        }
    }
}
