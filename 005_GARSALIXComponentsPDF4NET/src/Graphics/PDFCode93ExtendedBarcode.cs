/*
 * Extends Code 93 encoding to the full 7-bit character range by rewriting each input character as
 * one or two characters that the base Code 93 symbol set already handles. Initialize lets the base
 * class set up first, then widens allowedSymbols to all 128 codes 0x00–0x7F and builds the
 * fontAvailable table. GetDataToEncode then walks the input and replaces each character with its
 * table entry. Digits, uppercase letters and space pass through unchanged; every other character
 * becomes a prefix character ('û', 'ü', 'ý' or 'þ') followed by an uppercase letter.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFCode93ExtendedBarcode : PDFCode93Barcode
    {
        /// <summary>
        /// Maps each character 0x00–0x7F to the characters that replace it in the encoded string.
        /// It stays null until Initialize runs, so GetDataToEncode throws NullReferenceException if
        /// it is called before that.
        /// </summary>
        Dictionary<char, char[]> fontAvailable = null;

        public PDFCode93ExtendedBarcode() : base()
        {
        }

        public PDFCode93ExtendedBarcode(string data) : base(data)
        {
        }

        /// <summary>
        /// Each call builds a new table and discards any previous one.
        /// </summary>
        protected override void Initialize()
        {
            // Runs first so that the allowedSymbols assignment below replaces whatever the base
            // sets, instead of being replaced by it.
            base.Initialize();

            // Accepted input is every code from 0x00 through 0x7F in ascending order, 128
            // characters in all; a character outside this range has no key in fontAvailable
            // either.
            this.allowedSymbols = "" +
                '\x00' + '\x01' + '\x02' + '\x03' + '\x04' + '\x05' + '\x06' + '\x07' + '\x08' + '\x09' + '\x0A' + '\x0B' + '\x0C' + '\x0D' + '\x0E' + '\x0F' +
                '\x10' + '\x11' + '\x12' + '\x13' + '\x14' + '\x15' + '\x16' + '\x17' + '\x18' + '\x19' + '\x1A' + '\x1B' + '\x1C' + '\x1D' + '\x1E' + '\x1F' +
                ' ' + '!' + '"' + '#' + '$' + '%' + '&' + '\'' + '(' + ')' + '*' + '+' + ',' + '-' + '.' + '/' +
                '0' + '1' + '2' + '3' + '4' + '5' + '6' + '7' + '8' + '9' + ':' + ';' + '<' + '=' + '>' + '?' +
                '@' + 'A' + 'B' + 'C' + 'D' + 'E' + 'F' + 'G' + 'H' + 'I' + 'J' + 'K' + 'L' + 'M' + 'N' + 'O' +
                'P' + 'Q' + 'R' + 'S' + 'T' + 'U' + 'V' + 'W' + 'X' + 'Y' + 'Z' + '[' + '\\' + ']' + '^' + '_' +
                '`' + 'a' + 'b' + 'c' + 'd' + 'e' + 'f' + 'g' + 'h' + 'i' + 'j' + 'k' + 'l' + 'm' + 'n' + 'o' +
                'p' + 'q' + 'r' + 's' + 't' + 'u' + 'v' + 'w' + 'x' + 'y' + 'z' + '{' + '|' + '}' + '~' + '\x7F';

            fontAvailable = new Dictionary<char, char[]>();
            // 0x00 is the exception in the control range: it uses the 'ü' prefix with 'U'. The
            // codes 0x01–0x1A below take 'û' plus the letter at the same alphabet position, so
            // 0x01 → 'û','A' and 0x1A (26) → 'û','Z'.
            fontAvailable['\x00'] = new char[] { 'ü', 'U' };
            fontAvailable['\x01'] = new char[] { 'û', 'A' };
            fontAvailable['\x02'] = new char[] { 'û', 'B' };
            fontAvailable['\x03'] = new char[] { 'û', 'C' };
            fontAvailable['\x04'] = new char[] { 'û', 'D' };
            fontAvailable['\x05'] = new char[] { 'û', 'E' };
            fontAvailable['\x06'] = new char[] { 'û', 'F' };
            fontAvailable['\x07'] = new char[] { 'û', 'G' };
            fontAvailable['\x08'] = new char[] { 'û', 'H' };
            fontAvailable['\x09'] = new char[] { 'û', 'I' };
            fontAvailable['\x0A'] = new char[] { 'û', 'J' };
            fontAvailable['\x0B'] = new char[] { 'û', 'K' };
            fontAvailable['\x0C'] = new char[] { 'û', 'L' };
            fontAvailable['\x0D'] = new char[] { 'û', 'M' };
            fontAvailable['\x0E'] = new char[] { 'û', 'N' };
            fontAvailable['\x0F'] = new char[] { 'û', 'O' };
            fontAvailable['\x10'] = new char[] { 'û', 'P' };
            fontAvailable['\x11'] = new char[] { 'û', 'Q' };
            fontAvailable['\x12'] = new char[] { 'û', 'R' };
            fontAvailable['\x13'] = new char[] { 'û', 'S' };
            fontAvailable['\x14'] = new char[] { 'û', 'T' };
            fontAvailable['\x15'] = new char[] { 'û', 'U' };
            fontAvailable['\x16'] = new char[] { 'û', 'V' };
            fontAvailable['\x17'] = new char[] { 'û', 'W' };
            fontAvailable['\x18'] = new char[] { 'û', 'X' };
            fontAvailable['\x19'] = new char[] { 'û', 'Y' };
            fontAvailable['\x1A'] = new char[] { 'û', 'Z' };
            // The remaining control codes 0x1B–0x1F switch to the 'ü' prefix and restart at 'A',
            // so 0x1F → 'ü','E'.
            fontAvailable['\x1B'] = new char[] { 'ü', 'A' };
            fontAvailable['\x1C'] = new char[] { 'ü', 'B' };
            fontAvailable['\x1D'] = new char[] { 'ü', 'C' };
            fontAvailable['\x1E'] = new char[] { 'ü', 'D' };
            fontAvailable['\x1F'] = new char[] { 'ü', 'E' };
            // Space, like the digits and uppercase letters further down, maps to a one-element
            // array holding itself, so it passes through unchanged and adds no length.
            fontAvailable[' '] = new char[] { ' ' };
            // Punctuation from '!' to '/' (0x21–0x2F) takes the 'ý' prefix with the letters 'A' to
            // 'O' in order; ':' below also uses 'ý', but with 'Z'.
            fontAvailable['!'] = new char[] { 'ý', 'A' };
            fontAvailable['"'] = new char[] { 'ý', 'B' };
            fontAvailable['#'] = new char[] { 'ý', 'C' };
            fontAvailable['$'] = new char[] { 'ý', 'D' };
            fontAvailable['%'] = new char[] { 'ý', 'E' };
            fontAvailable['&'] = new char[] { 'ý', 'F' };
            fontAvailable['\''] = new char[] { 'ý', 'G' };
            fontAvailable['('] = new char[] { 'ý', 'H' };
            fontAvailable[')'] = new char[] { 'ý', 'I' };
            fontAvailable['*'] = new char[] { 'ý', 'J' };
            fontAvailable['+'] = new char[] { 'ý', 'K' };
            fontAvailable[','] = new char[] { 'ý', 'L' };
            fontAvailable['-'] = new char[] { 'ý', 'M' };
            fontAvailable['.'] = new char[] { 'ý', 'N' };
            fontAvailable['/'] = new char[] { 'ý', 'O' };
            fontAvailable['0'] = new char[] { '0' };
            fontAvailable['1'] = new char[] { '1' };
            fontAvailable['2'] = new char[] { '2' };
            fontAvailable['3'] = new char[] { '3' };
            fontAvailable['4'] = new char[] { '4' };
            fontAvailable['5'] = new char[] { '5' };
            fontAvailable['6'] = new char[] { '6' };
            fontAvailable['7'] = new char[] { '7' };
            fontAvailable['8'] = new char[] { '8' };
            fontAvailable['9'] = new char[] { '9' };
            fontAvailable[':'] = new char[] { 'ý', 'Z' };
            // ';' to '?' continue the 'ü' series from 'F' to 'J'; '@' then jumps to 'ü','V'.
            fontAvailable[';'] = new char[] { 'ü', 'F' };
            fontAvailable['<'] = new char[] { 'ü', 'G' };
            fontAvailable['='] = new char[] { 'ü', 'H' };
            fontAvailable['>'] = new char[] { 'ü', 'I' };
            fontAvailable['?'] = new char[] { 'ü', 'J' };
            fontAvailable['@'] = new char[] { 'ü', 'V' };
            fontAvailable['A'] = new char[] { 'A' };
            fontAvailable['B'] = new char[] { 'B' };
            fontAvailable['C'] = new char[] { 'C' };
            fontAvailable['D'] = new char[] { 'D' };
            fontAvailable['E'] = new char[] { 'E' };
            fontAvailable['F'] = new char[] { 'F' };
            fontAvailable['G'] = new char[] { 'G' };
            fontAvailable['H'] = new char[] { 'H' };
            fontAvailable['I'] = new char[] { 'I' };
            fontAvailable['J'] = new char[] { 'J' };
            fontAvailable['K'] = new char[] { 'K' };
            fontAvailable['L'] = new char[] { 'L' };
            fontAvailable['M'] = new char[] { 'M' };
            fontAvailable['N'] = new char[] { 'N' };
            fontAvailable['O'] = new char[] { 'O' };
            fontAvailable['P'] = new char[] { 'P' };
            fontAvailable['Q'] = new char[] { 'Q' };
            fontAvailable['R'] = new char[] { 'R' };
            fontAvailable['S'] = new char[] { 'S' };
            fontAvailable['T'] = new char[] { 'T' };
            fontAvailable['U'] = new char[] { 'U' };
            fontAvailable['V'] = new char[] { 'V' };
            fontAvailable['W'] = new char[] { 'W' };
            fontAvailable['X'] = new char[] { 'X' };
            fontAvailable['Y'] = new char[] { 'Y' };
            fontAvailable['Z'] = new char[] { 'Z' };
            // '[' to '_' take 'ü','K' through 'ü','O', and '`' takes 'ü','W'.
            fontAvailable['['] = new char[] { 'ü', 'K' };
            fontAvailable['\\'] = new char[] { 'ü', 'L' };
            fontAvailable[']'] = new char[] { 'ü', 'M' };
            fontAvailable['^'] = new char[] { 'ü', 'N' };
            fontAvailable['_'] = new char[] { 'ü', 'O' };
            fontAvailable['`'] = new char[] { 'ü', 'W' };
            // Lowercase letters become 'þ' followed by the matching uppercase letter, for example
            // 'q' → 'þ','Q', which doubles their length.
            fontAvailable['a'] = new char[] { 'þ', 'A' };
            fontAvailable['b'] = new char[] { 'þ', 'B' };
            fontAvailable['c'] = new char[] { 'þ', 'C' };
            fontAvailable['d'] = new char[] { 'þ', 'D' };
            fontAvailable['e'] = new char[] { 'þ', 'E' };
            fontAvailable['f'] = new char[] { 'þ', 'F' };
            fontAvailable['g'] = new char[] { 'þ', 'G' };
            fontAvailable['h'] = new char[] { 'þ', 'H' };
            fontAvailable['i'] = new char[] { 'þ', 'I' };
            fontAvailable['j'] = new char[] { 'þ', 'J' };
            fontAvailable['k'] = new char[] { 'þ', 'K' };
            fontAvailable['l'] = new char[] { 'þ', 'L' };
            fontAvailable['m'] = new char[] { 'þ', 'M' };
            fontAvailable['n'] = new char[] { 'þ', 'N' };
            fontAvailable['o'] = new char[] { 'þ', 'O' };
            fontAvailable['p'] = new char[] { 'þ', 'P' };
            fontAvailable['q'] = new char[] { 'þ', 'Q' };
            fontAvailable['r'] = new char[] { 'þ', 'R' };
            fontAvailable['s'] = new char[] { 'þ', 'S' };
            fontAvailable['t'] = new char[] { 'þ', 'T' };
            fontAvailable['u'] = new char[] { 'þ', 'U' };
            fontAvailable['v'] = new char[] { 'þ', 'V' };
            fontAvailable['w'] = new char[] { 'þ', 'W' };
            fontAvailable['x'] = new char[] { 'þ', 'X' };
            fontAvailable['y'] = new char[] { 'þ', 'Y' };
            fontAvailable['z'] = new char[] { 'þ', 'Z' };
            // '{' through 0x7F close the 'ü' series with 'P' to 'T'.
            fontAvailable['{'] = new char[] { 'ü', 'P' };
            fontAvailable['|'] = new char[] { 'ü', 'Q' };
            fontAvailable['}'] = new char[] { 'ü', 'R' };
            fontAvailable['~'] = new char[] { 'ü', 'S' };
            fontAvailable['\x7F'] = new char[] { 'ü', 'T' };
        }

        /// <summary>
        /// Builds the expanded string by appending each input character's table entry in input
        /// order. Example: "Ab1" gives 'A', then 'þ','B', then '1', so "AþB1" has four characters
        /// for three. An empty input returns an empty string. A null input throws
        /// NullReferenceException on Length, and a character with no key (above 0x7F) makes the
        /// Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            StringBuilder buf = new StringBuilder();
            for (int k = 0; k < originalData.Length; ++k)
            {
                char[] c = fontAvailable[originalData[k]];
                if (c != null)
                    for (int j = 0; j < c.Length; ++j)
                        buf.Append(c[j]);
            }

            return buf.ToString();
        }
    }
}
