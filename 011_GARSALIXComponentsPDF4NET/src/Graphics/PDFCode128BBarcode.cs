/*
 * Sets up a variant of PDFCode128Barcode. Both constructors clear the inherited isMixedBarcode
 * flag. Initialize first lets the base initialize, then sets startSymbol and allowedSymbols and
 * fills lastContainer with one ChecksumHandler per character. Each handler pairs a character with
 * a number and a byte array. GetDataToEncode passes the input through unchanged, so the data
 * string reaches the base class exactly as given.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFCode128BBarcode : PDFCode128Barcode
    {
        /// <summary>
        /// These three characters are not in allowedSymbols, but each has its own entry in the
        /// table filled by Initialize: 'ô' gets 98, 'ü' gets 99 and 'ú' gets 101. Changing one of
        /// these constants without changing its table entry would leave the constant with no entry
        /// in lastContainer.
        /// </summary>
        internal const char dataHeader = 'ô';
        internal const char filterAvailable = 'ü';
        internal const char handlerCollection = 'ú';

    #region Constructors
        /// <summary>
        /// Sets isMixedBarcode to false after the base constructor has run. Any value the base
        /// constructor gave the flag is therefore replaced.
        /// </summary>
        public PDFCode128BBarcode()
        {
            base.isMixedBarcode = false;
        }

        /// <summary>
        /// base(data) runs before this body, so whatever the base constructor does with data
        /// happens while isMixedBarcode still holds its earlier value. The flag is cleared only
        /// afterwards.
        /// </summary>
        public PDFCode128BBarcode(string data)
            : base(data)
        {
            base.isMixedBarcode = false;
        }
    #endregion

        /// <summary>
        /// Replaces the symbol setup with this subclass's own start character, accepted characters
        /// and character table. All three are set after the base has initialized.
        /// </summary>
        protected override void Initialize()
        {
            // Runs before the assignments below. If the base also sets startSymbol or
            // allowedSymbols, the values assigned here are the ones that stay in place.
            base.Initialize();

            // 'ý' has its own entry near the end of the table, with number 104. It is not one of
            // allowedSymbols.
            startSymbol = 'ý';

            // Building a List<char> from a string adds each character as its own element. This
            // gives 96 characters, from space (0x20) through DEL (0x7F), in code order. The
            // escaped \" and \\ each count as one character.
            allowedSymbols = new System.Collections.Generic.List<char>(" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x7F");

            // The entries from ' ' through '\x7F' follow the order of allowedSymbols. Each one's
            // number equals its position in that list, which is its character code minus 32. For
            // example, '!' (33) gets 1, 'A' (65) gets 33 and '\x7F' (127) gets 95. Keep this order
            // if a character is added or moved, or the numbers will stop matching the list
            // positions.
            this.lastContainer[' '] = new ChecksumHandler(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
            this.lastContainer['!'] = new ChecksumHandler('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
            this.lastContainer['"'] = new ChecksumHandler('"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
            this.lastContainer['#'] = new ChecksumHandler('#', 3, new byte[] { 1, 2, 1, 2, 2, 3 });
            this.lastContainer['$'] = new ChecksumHandler('$', 4, new byte[] { 1, 2, 1, 3, 2, 2 });
            this.lastContainer['%'] = new ChecksumHandler('%', 5, new byte[] { 1, 3, 1, 2, 2, 2 });
            this.lastContainer['&'] = new ChecksumHandler('&', 6, new byte[] { 1, 2, 2, 2, 1, 3 });
            this.lastContainer['\''] = new ChecksumHandler('\'', 7, new byte[] { 1, 2, 2, 3, 1, 2 });
            this.lastContainer['('] = new ChecksumHandler('(', 8, new byte[] { 1, 3, 2, 2, 1, 2 });
            this.lastContainer[')'] = new ChecksumHandler(')', 9, new byte[] { 2, 2, 1, 2, 1, 3 });
            this.lastContainer['*'] = new ChecksumHandler('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
            this.lastContainer['+'] = new ChecksumHandler('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
            this.lastContainer[','] = new ChecksumHandler(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
            this.lastContainer['-'] = new ChecksumHandler('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
            this.lastContainer['.'] = new ChecksumHandler('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
            this.lastContainer['/'] = new ChecksumHandler('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
            this.lastContainer['0'] = new ChecksumHandler('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
            this.lastContainer['1'] = new ChecksumHandler('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
            this.lastContainer['2'] = new ChecksumHandler('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
            this.lastContainer['3'] = new ChecksumHandler('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
            this.lastContainer['4'] = new ChecksumHandler('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
            this.lastContainer['5'] = new ChecksumHandler('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
            this.lastContainer['6'] = new ChecksumHandler('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
            this.lastContainer['7'] = new ChecksumHandler('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
            this.lastContainer['8'] = new ChecksumHandler('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
            this.lastContainer['9'] = new ChecksumHandler('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
            this.lastContainer[':'] = new ChecksumHandler(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
            this.lastContainer[';'] = new ChecksumHandler(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
            this.lastContainer['<'] = new ChecksumHandler('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
            this.lastContainer['='] = new ChecksumHandler('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
            this.lastContainer['>'] = new ChecksumHandler('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
            this.lastContainer['?'] = new ChecksumHandler('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
            this.lastContainer['@'] = new ChecksumHandler('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
            this.lastContainer['A'] = new ChecksumHandler('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
            this.lastContainer['B'] = new ChecksumHandler('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
            this.lastContainer['C'] = new ChecksumHandler('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
            this.lastContainer['D'] = new ChecksumHandler('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
            this.lastContainer['E'] = new ChecksumHandler('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
            this.lastContainer['F'] = new ChecksumHandler('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
            this.lastContainer['G'] = new ChecksumHandler('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
            this.lastContainer['H'] = new ChecksumHandler('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
            this.lastContainer['I'] = new ChecksumHandler('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
            this.lastContainer['J'] = new ChecksumHandler('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
            this.lastContainer['K'] = new ChecksumHandler('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
            this.lastContainer['L'] = new ChecksumHandler('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
            this.lastContainer['M'] = new ChecksumHandler('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
            this.lastContainer['N'] = new ChecksumHandler('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
            this.lastContainer['O'] = new ChecksumHandler('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
            this.lastContainer['P'] = new ChecksumHandler('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
            this.lastContainer['Q'] = new ChecksumHandler('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
            this.lastContainer['R'] = new ChecksumHandler('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
            this.lastContainer['S'] = new ChecksumHandler('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
            this.lastContainer['T'] = new ChecksumHandler('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
            this.lastContainer['U'] = new ChecksumHandler('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
            this.lastContainer['V'] = new ChecksumHandler('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
            this.lastContainer['W'] = new ChecksumHandler('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
            this.lastContainer['X'] = new ChecksumHandler('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
            this.lastContainer['Y'] = new ChecksumHandler('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
            this.lastContainer['Z'] = new ChecksumHandler('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
            this.lastContainer['['] = new ChecksumHandler('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
            this.lastContainer['\\'] = new ChecksumHandler('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
            this.lastContainer[']'] = new ChecksumHandler(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
            this.lastContainer['^'] = new ChecksumHandler('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
            this.lastContainer['_'] = new ChecksumHandler('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
            this.lastContainer['`'] = new ChecksumHandler('`', 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            this.lastContainer['a'] = new ChecksumHandler('a', 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            this.lastContainer['b'] = new ChecksumHandler('b', 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            this.lastContainer['c'] = new ChecksumHandler('c', 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            this.lastContainer['d'] = new ChecksumHandler('d', 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            this.lastContainer['e'] = new ChecksumHandler('e', 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            this.lastContainer['f'] = new ChecksumHandler('f', 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            this.lastContainer['g'] = new ChecksumHandler('g', 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            this.lastContainer['h'] = new ChecksumHandler('h', 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            this.lastContainer['i'] = new ChecksumHandler('i', 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            this.lastContainer['j'] = new ChecksumHandler('j', 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            this.lastContainer['k'] = new ChecksumHandler('k', 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            this.lastContainer['l'] = new ChecksumHandler('l', 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            this.lastContainer['m'] = new ChecksumHandler('m', 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            this.lastContainer['n'] = new ChecksumHandler('n', 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            this.lastContainer['o'] = new ChecksumHandler('o', 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            this.lastContainer['p'] = new ChecksumHandler('p', 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            this.lastContainer['q'] = new ChecksumHandler('q', 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            this.lastContainer['r'] = new ChecksumHandler('r', 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            this.lastContainer['s'] = new ChecksumHandler('s', 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            this.lastContainer['t'] = new ChecksumHandler('t', 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            this.lastContainer['u'] = new ChecksumHandler('u', 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            this.lastContainer['v'] = new ChecksumHandler('v', 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            this.lastContainer['w'] = new ChecksumHandler('w', 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            this.lastContainer['x'] = new ChecksumHandler('x', 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            this.lastContainer['y'] = new ChecksumHandler('y', 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            this.lastContainer['z'] = new ChecksumHandler('z', 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            this.lastContainer['{'] = new ChecksumHandler('{', 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            this.lastContainer['|'] = new ChecksumHandler('|', 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            this.lastContainer['}'] = new ChecksumHandler('}', 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            this.lastContainer['~'] = new ChecksumHandler('~', 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            this.lastContainer['\x7F'] = new ChecksumHandler('\x7F', 95, new byte[] { 1, 1, 4, 1, 1, 3 });
            // From here the keys lie outside allowedSymbols, and their numbers no longer follow
            // the character code. For example, 'ð' (0xF0) gets 102 while 'ñ' (0xF1) gets 97. These
            // entries use 96 to 102 and 104; no entry in this table gets 103.
            this.lastContainer['ð'] = new ChecksumHandler('ð', 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            this.lastContainer['ñ'] = new ChecksumHandler('ñ', 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            this.lastContainer['ò'] = new ChecksumHandler('ò', 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            this.lastContainer['ó'] = new ChecksumHandler('ó', 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            // This entry belongs to dataHeader.
            this.lastContainer['ô'] = new ChecksumHandler('ô', 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            // This entry belongs to filterAvailable.
            this.lastContainer['ü'] = new ChecksumHandler('ü', 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            // This entry belongs to handlerCollection.
            this.lastContainer['ú'] = new ChecksumHandler('ú', 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // This key matches startSymbol as set above, so the start character has an entry in
            // the table.
            this.lastContainer['ý'] = new ChecksumHandler('ý', 104, new byte[] { 2, 1, 1, 2, 1, 4 });
            // This is the only entry whose number is -1 and whose byte array has seven elements
            // instead of six. Code that reads these arrays cannot assume they all have the same
            // length.
            this.lastContainer['ÿ'] = new ChecksumHandler('ÿ', -1, new byte[] { 2, 3, 3, 1, 1, 1, 2 });
        }

        /// <summary>
        /// Overrides the base hook for the string that is actually encoded. Here no characters are
        /// added, removed or remapped. Any check that data uses only allowedSymbols has to happen
        /// elsewhere.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            // Returns the same reference it was given. An empty string comes back empty and null
            // comes back as null.
            return originalData;
        }
    }

}
