/*
 * Extends PDFCode128Barcode so that the encoded data is prefixed with a fixed control character
 * and an application identifier. Initialize first runs the base setup, then replaces the start
 * character, the accepted-character string and the character-to-pattern entries with this class's
 * own table. GetBarcodeSymbols assembles the full symbol string: start character, then the control
 * character, identifier, data and one checksum character (routed through GetDataToEncode), then
 * the stop character. GetBarcodeText builds the readable caption with the identifier in
 * parentheses. Both output methods read the identifier field, so it should be set before either
 * runs.
 */
using System;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    /// <summary>
    /// EAN128 barcode - one of the original, predecessors of GS1-128 that uses different Application Identifiers. <br />
    /// For details see Gs1: http://www.gs1.org/
    /// </summary>
    public class PDFEAN128Barcode : PDFCode128Barcode
    {
        #region Private Variables
        /// <summary>
        /// Stays null until the ApplicationIdentifier setter runs. Both output methods join it with
        /// the + operator, and C# treats a null string there as empty, so an unset identifier gives
        /// "\xF0" + data when encoding and "()" + data in the caption.
        /// </summary>
        String applicationIdentifier;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new instance of PDFEAN128Barcode class.
        /// </summary>
        public PDFEAN128Barcode()
        {
            // The base constructor runs before this body, so this false value replaces anything
            // the base set for isMixedBarcode during its own construction.
            this.isMixedBarcode = false;
        }

        /// <summary>
        /// Constructs a new instance of PDFEAN128Barcode class with specified data.
        /// </summary>
        /// <param name="data">The String value that represents barcode data.</param>
        /// <param name="left">The left coordinate of barcode.</param>
        /// <param name="top">The top coordinate of barcode.</param>
        public PDFEAN128Barcode(String data, double left, double top)
            : base(data, left, top)
        {
            // Runs after base(data, left, top) has stored the data and position, giving this
            // overload the same flag value as the parameterless constructor.
            this.isMixedBarcode = false;
        }

        /// <summary>
        /// Constructs a new instance of PDFEAN128Barcode class with specified data.
        /// </summary>
        /// <param name="data">The String value that represents barcode data.</param>
        public PDFEAN128Barcode(String data) : this(data, 0, 0)
        {
            // Position defaults to (0, 0) through the chained constructor, which has already
            // assigned the same flag value before this body runs.
            this.isMixedBarcode = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/sets the GS1-128 Application Identifier.
        /// </summary>
        public String ApplicationIdentifier
        {
            get
            {
                return this.applicationIdentifier;
            }
            set
            {
                this.applicationIdentifier = value;
            }
        }
        #endregion

        /// <summary>
        /// Calls the base first so that every assignment below overwrites what the base set up.
        /// Base entries under any key not reassigned here are left as the base made them.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The start character must have its own entry in barcodeSymbols; it is registered
            // further down under the same character.
            startSymbol = (char)0xFD; // ý
            // Accepts space through '~', then \x7F and \xF0 to \xF4. The entries for \xF5, \xF6,
            // \xFD and \xFF below have patterns but are not in this string.
            allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x007F\x00F0\x00F1\x00F2\x00F3\x00F4"; // ðñòóô
            // Each entry pairs a character with an integer value and a width array. From space at
            // 0 up to \x7F at 95, the value rises by one per character in character order.
            barcodeSymbols[' '] = new BarcodeSymbol(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
            barcodeSymbols['!'] = new BarcodeSymbol('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
            barcodeSymbols['"'] = new BarcodeSymbol('"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
            barcodeSymbols['#'] = new BarcodeSymbol('#', 3, new byte[] { 1, 2, 1, 2, 2, 3 });
            barcodeSymbols['$'] = new BarcodeSymbol('$', 4, new byte[] { 1, 2, 1, 3, 2, 2 });
            barcodeSymbols['%'] = new BarcodeSymbol('%', 5, new byte[] { 1, 3, 1, 2, 2, 2 });
            barcodeSymbols['&'] = new BarcodeSymbol('&', 6, new byte[] { 1, 2, 2, 2, 1, 3 });
            barcodeSymbols['\''] = new BarcodeSymbol('\'', 7, new byte[] { 1, 2, 2, 3, 1, 2 });
            barcodeSymbols['('] = new BarcodeSymbol('(', 8, new byte[] { 1, 3, 2, 2, 1, 2 });
            barcodeSymbols[')'] = new BarcodeSymbol(')', 9, new byte[] { 2, 2, 1, 2, 1, 3 });
            barcodeSymbols['*'] = new BarcodeSymbol('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
            barcodeSymbols['+'] = new BarcodeSymbol('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
            barcodeSymbols[','] = new BarcodeSymbol(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
            barcodeSymbols['-'] = new BarcodeSymbol('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
            barcodeSymbols['.'] = new BarcodeSymbol('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
            barcodeSymbols['/'] = new BarcodeSymbol('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
            barcodeSymbols['0'] = new BarcodeSymbol('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
            barcodeSymbols[':'] = new BarcodeSymbol(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
            barcodeSymbols[';'] = new BarcodeSymbol(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
            barcodeSymbols['<'] = new BarcodeSymbol('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
            barcodeSymbols['='] = new BarcodeSymbol('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
            barcodeSymbols['>'] = new BarcodeSymbol('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
            barcodeSymbols['?'] = new BarcodeSymbol('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
            barcodeSymbols['@'] = new BarcodeSymbol('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
            barcodeSymbols['A'] = new BarcodeSymbol('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
            barcodeSymbols['B'] = new BarcodeSymbol('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
            barcodeSymbols['C'] = new BarcodeSymbol('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
            barcodeSymbols['D'] = new BarcodeSymbol('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
            barcodeSymbols['E'] = new BarcodeSymbol('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
            barcodeSymbols['F'] = new BarcodeSymbol('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
            barcodeSymbols['G'] = new BarcodeSymbol('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
            barcodeSymbols['H'] = new BarcodeSymbol('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
            barcodeSymbols['I'] = new BarcodeSymbol('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
            barcodeSymbols['J'] = new BarcodeSymbol('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
            barcodeSymbols['K'] = new BarcodeSymbol('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
            barcodeSymbols['L'] = new BarcodeSymbol('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
            barcodeSymbols['M'] = new BarcodeSymbol('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
            barcodeSymbols['N'] = new BarcodeSymbol('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
            barcodeSymbols['O'] = new BarcodeSymbol('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
            barcodeSymbols['P'] = new BarcodeSymbol('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
            barcodeSymbols['Q'] = new BarcodeSymbol('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
            barcodeSymbols['R'] = new BarcodeSymbol('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
            barcodeSymbols['S'] = new BarcodeSymbol('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
            barcodeSymbols['T'] = new BarcodeSymbol('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
            barcodeSymbols['U'] = new BarcodeSymbol('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
            barcodeSymbols['V'] = new BarcodeSymbol('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
            barcodeSymbols['W'] = new BarcodeSymbol('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
            barcodeSymbols['X'] = new BarcodeSymbol('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
            barcodeSymbols['Y'] = new BarcodeSymbol('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
            barcodeSymbols['Z'] = new BarcodeSymbol('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
            barcodeSymbols['['] = new BarcodeSymbol('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
            barcodeSymbols['\\'] = new BarcodeSymbol('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
            barcodeSymbols[']'] = new BarcodeSymbol(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
            barcodeSymbols['^'] = new BarcodeSymbol('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
            barcodeSymbols['_'] = new BarcodeSymbol('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
            barcodeSymbols['`'] = new BarcodeSymbol('`', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            barcodeSymbols['a'] = new BarcodeSymbol('a', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            barcodeSymbols['b'] = new BarcodeSymbol('b', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            barcodeSymbols['c'] = new BarcodeSymbol('c', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            barcodeSymbols['d'] = new BarcodeSymbol('d', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            barcodeSymbols['e'] = new BarcodeSymbol('e', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            barcodeSymbols['f'] = new BarcodeSymbol('f', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            barcodeSymbols['g'] = new BarcodeSymbol('g', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            barcodeSymbols['h'] = new BarcodeSymbol('h', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            barcodeSymbols['i'] = new BarcodeSymbol('i', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            barcodeSymbols['j'] = new BarcodeSymbol('j', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            barcodeSymbols['k'] = new BarcodeSymbol('k', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            barcodeSymbols['l'] = new BarcodeSymbol('l', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            barcodeSymbols['m'] = new BarcodeSymbol('m', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            barcodeSymbols['n'] = new BarcodeSymbol('n', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            barcodeSymbols['o'] = new BarcodeSymbol('o', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            barcodeSymbols['p'] = new BarcodeSymbol('p', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            barcodeSymbols['q'] = new BarcodeSymbol('q', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            barcodeSymbols['r'] = new BarcodeSymbol('r', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            barcodeSymbols['s'] = new BarcodeSymbol('s', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            barcodeSymbols['t'] = new BarcodeSymbol('t', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            barcodeSymbols['u'] = new BarcodeSymbol('u', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            barcodeSymbols['v'] = new BarcodeSymbol('v', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            barcodeSymbols['w'] = new BarcodeSymbol('w', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            barcodeSymbols['x'] = new BarcodeSymbol('x', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            barcodeSymbols['y'] = new BarcodeSymbol('y', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            barcodeSymbols['z'] = new BarcodeSymbol('z', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            barcodeSymbols['{'] = new BarcodeSymbol('{', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            barcodeSymbols['|'] = new BarcodeSymbol('|', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            barcodeSymbols['}'] = new BarcodeSymbol('}', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            barcodeSymbols['~'] = new BarcodeSymbol('~', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            barcodeSymbols['\x007F'] = new BarcodeSymbol('\x007F', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
            // From here on the values no longer follow character order: \xF0 maps to 102, \xF1 to
            // 97 and so on. Any edit must keep each character, value and width array together
            // exactly as paired, because moving a value to another character changes what that
            // character encodes.
            barcodeSymbols['\x00F0'] = new BarcodeSymbol('\x00F0', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            barcodeSymbols['\x00F1'] = new BarcodeSymbol('\x00F1', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            barcodeSymbols['\x00F2'] = new BarcodeSymbol('\x00F2', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            barcodeSymbols['\x00F3'] = new BarcodeSymbol('\x00F3', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            barcodeSymbols['\x00F4'] = new BarcodeSymbol('\x00F4', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            barcodeSymbols['\x00F5'] = new BarcodeSymbol('\x00F5', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            barcodeSymbols['\x00F6'] = new BarcodeSymbol('\x00F6', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // This is the entry for the start character assigned above. It is needed so the start
            // character can be looked up like any other symbol when the string from
            // GetBarcodeSymbols is drawn.
            barcodeSymbols['\x00FD'] = new BarcodeSymbol('\x00FD', 104, new byte[] { 2, 1, 1, 2, 1, 4 });
            // Unlike every other entry, this one has value -1 and a seven-element width array.
            // Code that reads these entries must not assume a six-element array or a non-negative
            // value.
            barcodeSymbols['\x00FF'] = new BarcodeSymbol('\x00FF', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// GetBarcodeSymbols calls this with the data and the checksum character already joined, so
        /// the result places the fixed \xF0 character and the identifier in front of both. For
        /// example, identifier "01" and argument "123" plus checksum 'K' give "\xF0" + "01123K".
        /// </summary>
        protected override String GetDataToEncode(String originalData)
        {
            return "\x00F0" + applicationIdentifier + originalData;
        }

        /// <summary>
        /// Builds the readable caption rather than the encoded string. The \xF0 prefix is left out
        /// and the identifier is wrapped in parentheses.
        /// </summary>
        protected override String GetBarcodeText()
        {
            String checkSum = "";
            // The checksum is added only when displayCheckSum is set and GetCheckSumSymbols
            // returns an array. Only its first character is used, so a null result just leaves the
            // caption without a checksum.
            if (displayCheckSum)
            {
                char[] checksum = GetCheckSumSymbols();
                if (checksum != null)
                    checkSum = new String(checksum[0], 1);
            }

            // For example, identifier "10", data "ABC" and checksum 'X' give "(10)ABCX". With
            // displayCheckSum off, the same input gives "(10)ABC".
            return "(" + applicationIdentifier + ")" + data + checkSum;
        }

        /// <summary>
        /// Produces the complete character sequence that is later looked up in barcodeSymbols:
        /// optional start character, prefixed data with checksum, then optional stop character.
        /// </summary>
        protected override String GetBarcodeSymbols()
        {
            // A '\0' start or stop character counts as absent. Both are also dropped when
            // displayStartStopSymbols is false, so the result can be just the prefixed data and
            // checksum.
            String startSymbolStr = (startSymbol != '\0' && displayStartStopSymbols) ? new String(startSymbol, 1) : "";
            String stopSymbolStr = (stopSymbol != '\0' && displayStartStopSymbols) ? new String(stopSymbol, 1) : "";

            // On this path the array is indexed without a null check, so GetCheckSumSymbols must
            // return at least one element here. Only the first element is appended.
            char[] checksum = GetCheckSumSymbols();
            String checkSum = new String(checksum[0], 1);

            // The checksum is joined to the data before GetDataToEncode adds its prefix, so the
            // order is start, \xF0, identifier, data, checksum, stop. For example, start \xFD,
            // identifier "01", data "5" and checksum 'Q' give "\xFD\xF0015Q" followed by the stop
            // character.
            return startSymbolStr + GetDataToEncode(data + checkSum) + stopSymbolStr;
        }
    }
}
