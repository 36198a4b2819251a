/*
 * Narrows the general Code 128 barcode to one fixed character set: control characters 0 to 31,
 * space through '_', and five extra characters, each stored in the symbol table under its own
 * code. Initialize runs the base setup first and then replaces the start symbol and the allowed
 * set, so the stop symbol, the zero gap and the enabled checksum all come from the base. Because
 * isMixedBarcode is false and GetDataToEncode returns the data unchanged, the base checksum reads
 * each character's value straight from this table. It then picks the check character by value, not
 * through the mixed encoder's key offset. The mixed encoder also builds instances of this class
 * and copies symbols from them for its A-set parts.
 */
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public class PDFCode128ABarcode : PDFCode128Barcode
    {
        /// <summary>
        /// The implicit base constructor sets isMixedBarcode to true and both quiet zones to 10, so
        /// the flag has to be cleared after it runs.
        /// </summary>
        public PDFCode128ABarcode()
        {
            isMixedBarcode = false;
        }

        /// <summary>
        /// The base chain runs first, storing the data and position and setting isMixedBarcode to
        /// true. Clearing the flag afterwards keeps the base checksum on the by-value path.
        /// </summary>
        public PDFCode128ABarcode(string data, double left, double top)
            : base(data, left, top)
        {
            isMixedBarcode = false;
        }

        /// <summary>
        /// Places the barcode at 0, 0 through the two-coordinate constructor, which is where the
        /// flag is cleared.
        /// </summary>
        public PDFCode128ABarcode(string data)
            : this(data, 0, 0)
        {
        }

        protected override void Initialize()
        {
            // This call must come first. It sets the stop key to 'ÿ', a zero gap between symbols
            // and checksum on, and its wider allowed set is then overwritten below.
            base.Initialize();

            // 'ù' is the key whose entry below has value 103. The base checksum seeds its sum with
            // the start symbol's value.
            startSymbol = '\u00f9';

            // Unlike the base set, this one ends at '_' with no lowercase letters, '`', '{' to '~'
            // or DEL. The mixed encoder's codeA.GetAllowedSymbols tests read this string. 'ü',
            // 'û', 'ù' and 'ÿ' have table entries but are left out here, so they appear only as
            // start, stop or switch keys, never as data.
            allowedSymbols =
                "\0" + "\u0001" + "\u0002" + "\u0003" + "\u0004" + "\u0005" + "\u0006" + "\u0007" + "\b" + "\t" + "\n"
                + "\u000b" + "\f" + "\r" + "\u000e" + "\u000f" + "\u0010" + "\u0011" + "\u0012" + "\u0013" + "\u0014"
                + "\u0015" + "\u0016" + "\u0017" + "\u0018" + "\u0019" + "\u001a" + "\u001b" + "\u001c" + "\u001d"
                + "\u001e" + "\u001f" + " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_"
                + "ð" + "ñ" + "ò" + "ó" + "ô";

            barcodeSymbols[(char)0] = new BarcodeSymbol('\0', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            barcodeSymbols[(char)1] = new BarcodeSymbol('\u0001', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            barcodeSymbols[(char)2] = new BarcodeSymbol('\u0002', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            barcodeSymbols[(char)3] = new BarcodeSymbol('\u0003', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            barcodeSymbols[(char)4] = new BarcodeSymbol('\u0004', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            barcodeSymbols[(char)5] = new BarcodeSymbol('\u0005', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            barcodeSymbols[(char)6] = new BarcodeSymbol('\u0006', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            barcodeSymbols[(char)7] = new BarcodeSymbol('\u0007', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            barcodeSymbols[(char)8] = new BarcodeSymbol('\b', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            barcodeSymbols[(char)9] = new BarcodeSymbol('\t', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            barcodeSymbols[(char)10] = new BarcodeSymbol('\n', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            barcodeSymbols[(char)11] = new BarcodeSymbol('\u000b', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            barcodeSymbols[(char)12] = new BarcodeSymbol('\f', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            barcodeSymbols[(char)13] = new BarcodeSymbol('\r', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            barcodeSymbols[(char)14] = new BarcodeSymbol('\u000e', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            barcodeSymbols[(char)15] = new BarcodeSymbol('\u000f', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            barcodeSymbols[(char)16] = new BarcodeSymbol('\u0010', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            barcodeSymbols[(char)17] = new BarcodeSymbol('\u0011', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            barcodeSymbols[(char)18] = new BarcodeSymbol('\u0012', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            barcodeSymbols[(char)19] = new BarcodeSymbol('\u0013', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            barcodeSymbols[(char)20] = new BarcodeSymbol('\u0014', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            barcodeSymbols[(char)21] = new BarcodeSymbol('\u0015', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            barcodeSymbols[(char)22] = new BarcodeSymbol('\u0016', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            barcodeSymbols[(char)23] = new BarcodeSymbol('\u0017', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            barcodeSymbols[(char)24] = new BarcodeSymbol('\u0018', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            barcodeSymbols[(char)25] = new BarcodeSymbol('\u0019', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            barcodeSymbols[(char)26] = new BarcodeSymbol('\u001a', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            barcodeSymbols[(char)27] = new BarcodeSymbol('\u001b', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            barcodeSymbols[(char)28] = new BarcodeSymbol('\u001c', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            barcodeSymbols[(char)29] = new BarcodeSymbol('\u001d', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            barcodeSymbols[(char)30] = new BarcodeSymbol('\u001e', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            barcodeSymbols[(char)31] = new BarcodeSymbol('\u001f', 95, new byte[] { 1, 1, 4, 1, 1, 3 });

            // Space through '_' take values 0 to 63, each its code minus 32: ' ' is 0, 'A' (65) is
            // 33 and '_' (95) is 63.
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


            // These five are data characters listed in allowedSymbols. Their values 102, 97, 96,
            // 101 and 98 do not follow character order, so no code-plus-offset rule like those
            // above turns a value back into one of them.
            barcodeSymbols['ð'] = new BarcodeSymbol('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            barcodeSymbols['ñ'] = new BarcodeSymbol('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            barcodeSymbols['ò'] = new BarcodeSymbol('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            barcodeSymbols['ó'] = new BarcodeSymbol('ó', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // Besides being data, 'ô' is the key the mixed encoder appends before a single
            // character taken from the other set while staying in this one.
            barcodeSymbols['ô'] = new BarcodeSymbol('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });

            // 'ü' (99) and 'û' (100) are the keys the mixed encoder appends when it leaves this
            // set for set C or set B. 'ù' (103) is the start symbol.
            barcodeSymbols['ü'] = new BarcodeSymbol('ü', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            barcodeSymbols['û'] = new BarcodeSymbol('û', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            barcodeSymbols['ù'] = new BarcodeSymbol('ù', 103, new byte[] { 2, 1, 1, 4, 1, 2 });

            // This is the stop symbol named by the base Initialize. It has seven pattern entries
            // instead of six, and its value -1 lies outside 0 to 102, so a checksum taken modulo
            // 103 can never equal it.
            barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// Returning the data as is makes every character its own table key, and the table is never
        /// cleared or rebuilt for this class. For example, "AB" sums to 103 + 33×1 + 34×2 = 204,
        /// and 204 % 103 = 101, the value held by 'ó' in this table.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            return originalData;
        }
    }
}
