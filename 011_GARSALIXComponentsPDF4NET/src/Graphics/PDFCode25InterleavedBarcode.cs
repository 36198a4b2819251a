/*
 * Turns a string of decimal digits into a sequence of table keys, one key per pair of digits,
 * framed by optional start and stop keys. Initialize fills lastContainer with one VectorResolver
 * for each pair value from 0 through 99. Each is keyed by the character whose code equals that
 * value, and two more entries cover the start and stop characters 'þ' and 'ÿ'. GetBarcodeSymbols
 * appends any checksum characters to the data, passes the combined string to GetDataToEncode, and
 * wraps the result with the start and stop keys. GetDataToEncode pads odd-length input with a
 * leading zero and parses it two characters at a time, so every key it emits falls in the 0–99
 * range that Initialize registered.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
    /// Overrides the table setup and the data-to-key steps of PDFCode25Barcode; the checksum
    /// characters still come from the inherited GetCheckSumSymbols.
    /// </summary>
    public class PDFCode25InterleavedBarcode : PDFCode25Barcode
    {
        /// <summary>
        /// Leaves all setup to the parameterless base constructor.
        /// </summary>
        public PDFCode25InterleavedBarcode()
        { 
        }

        /// <summary>
        /// Passes data straight to the base constructor; nothing else is done here.
        /// </summary>
        public PDFCode25InterleavedBarcode(string data)
            : base(data)
        {
        }

        /// <summary>
        /// Table keys are chars, not digits: each pair value n is stored under (char)n, which is
        /// exactly what the cast in GetDataToEncode produces, so the two must change together or
        /// lookups of pair keys stop matching.
        /// </summary>
        protected override void Initialize()
        {
            // The start and stop characters have char codes 254 and 255, outside the 0–99 range
            // used by digit-pair keys, so they can never collide with a data pair.
            startSymbol = 'þ';
            stopSymbol = 'ÿ';


            // Only decimal digits are listed as allowed, which matches the int.Parse step in
            // GetDataToEncode.
            allowedSymbols = "0123456789";
            intercharacterGapSize = 0.0;
            wideToNarrowRatio = 3;

            // Entries for pair values 0 through 99 follow, one per value. Each is keyed by the
            // char whose code equals the value, takes that value as its index, and holds a
            // ten-element pattern of 1s and 2s. The keys run through control characters,
            // punctuation, digits and letters only because char codes 0–99 cover them.
            lastContainer['\x0000'] = new VectorResolver('\x0000', 0, new byte[] { 1, 1, 1, 1, 2, 2, 2, 2, 1, 1 });
            lastContainer['\x0001'] = new VectorResolver('\x0001', 1, new byte[] { 1, 2, 1, 1, 2, 1, 2, 1, 1, 2 });
            lastContainer['\x0002'] = new VectorResolver('\x0002', 2, new byte[] { 1, 1, 1, 2, 2, 1, 2, 1, 1, 2 });
            lastContainer['\x0003'] = new VectorResolver('\x0003', 3, new byte[] { 1, 2, 1, 2, 2, 1, 2, 1, 1, 1 });
            lastContainer['\x0004'] = new VectorResolver('\x0004', 4, new byte[] { 1, 1, 1, 1, 2, 2, 2, 1, 1, 2 });
            lastContainer['\x0005'] = new VectorResolver('\x0005', 5, new byte[] { 1, 2, 1, 1, 2, 2, 2, 1, 1, 1 });
            lastContainer['\x0006'] = new VectorResolver('\x0006', 6, new byte[] { 1, 1, 1, 2, 2, 2, 2, 1, 1, 1 });
            lastContainer['\x0007'] = new VectorResolver('\x0007', 7, new byte[] { 1, 1, 1, 1, 2, 1, 2, 2, 1, 2 });
            lastContainer['\x0008'] = new VectorResolver('\x0008', 8, new byte[] { 1, 2, 1, 1, 2, 1, 2, 2, 1, 1 });
            lastContainer['\x0009'] = new VectorResolver('\x0009', 9, new byte[] { 1, 1, 1, 2, 2, 1, 2, 2, 1, 1 });
            // Value 10 is keyed by '\x000A' and stands for the data pair "10"; such control chars
            // only ever arise from the cast in GetDataToEncode.
            lastContainer['\x000A'] = new VectorResolver('\x000A', 10, new byte[] { 2, 1, 1, 1, 1, 2, 1, 2, 2, 1 });
            lastContainer['\x000B'] = new VectorResolver('\x000B', 11, new byte[] { 2, 2, 1, 1, 1, 1, 1, 1, 2, 2 });
            lastContainer['\x000C'] = new VectorResolver('\x000C', 12, new byte[] { 2, 1, 1, 2, 1, 1, 1, 1, 2, 2 });
            lastContainer['\x000D'] = new VectorResolver('\x000D', 13, new byte[] { 2, 2, 1, 2, 1, 1, 1, 1, 2, 1 });
            lastContainer['\x000E'] = new VectorResolver('\x000E', 14, new byte[] { 2, 1, 1, 1, 1, 2, 1, 1, 2, 2 });
            lastContainer['\x000F'] = new VectorResolver('\x000F', 15, new byte[] { 2, 2, 1, 1, 1, 2, 1, 1, 2, 1 });
            lastContainer['\x0010'] = new VectorResolver('\x0010', 16, new byte[] { 2, 1, 1, 2, 1, 2, 1, 1, 2, 1 });
            lastContainer['\x0011'] = new VectorResolver('\x0011', 17, new byte[] { 2, 1, 1, 1, 1, 1, 1, 2, 2, 2 });
            lastContainer['\x0012'] = new VectorResolver('\x0012', 18, new byte[] { 2, 2, 1, 1, 1, 1, 1, 2, 2, 1 });
            lastContainer['\x0013'] = new VectorResolver('\x0013', 19, new byte[] { 2, 1, 1, 2, 1, 1, 1, 2, 2, 1 });
            lastContainer['\x0014'] = new VectorResolver('\x0014', 20, new byte[] { 1, 1, 2, 1, 1, 2, 1, 2, 2, 1 });
            lastContainer['\x0015'] = new VectorResolver('\x0015', 21, new byte[] { 1, 2, 2, 1, 1, 1, 1, 1, 2, 2 });
            lastContainer['\x0016'] = new VectorResolver('\x0016', 22, new byte[] { 1, 1, 2, 2, 1, 1, 1, 1, 2, 2 });
            lastContainer['\x0017'] = new VectorResolver('\x0017', 23, new byte[] { 1, 2, 2, 2, 1, 1, 1, 1, 2, 1 });
            lastContainer['\x0018'] = new VectorResolver('\x0018', 24, new byte[] { 1, 1, 2, 1, 1, 2, 1, 1, 2, 2 });
            lastContainer['\x0019'] = new VectorResolver('\x0019', 25, new byte[] { 1, 2, 2, 1, 1, 2, 1, 1, 2, 1 });
            lastContainer['\x001A'] = new VectorResolver('\x001A', 26, new byte[] { 1, 1, 2, 2, 1, 2, 1, 1, 2, 1 });
            lastContainer['\x001B'] = new VectorResolver('\x001B', 27, new byte[] { 1, 1, 2, 1, 1, 1, 1, 2, 2, 2 });
            lastContainer['\x001C'] = new VectorResolver('\x001C', 28, new byte[] { 1, 2, 2, 1, 1, 1, 1, 2, 2, 1 });
            lastContainer['\x001D'] = new VectorResolver('\x001D', 29, new byte[] { 1, 1, 2, 2, 1, 1, 1, 2, 2, 1 });
            lastContainer['\x001E'] = new VectorResolver('\x001E', 30, new byte[] { 2, 1, 2, 1, 1, 2, 1, 2, 1, 1 });
            lastContainer['\x001F'] = new VectorResolver('\x001F', 31, new byte[] { 2, 2, 2, 1, 1, 1, 1, 1, 1, 2 });
            // From value 32 onward the keys are printable characters, but they still stand for
            // digit pairs: ' ' is the pair "32", '!' is "33", and so on.
            lastContainer[' '] = new VectorResolver(' ', 32, new byte[] { 2, 1, 2, 2, 1, 1, 1, 1, 1, 2 });
            lastContainer['!'] = new VectorResolver('!', 33, new byte[] { 2, 2, 2, 2, 1, 1, 1, 1, 1, 1 });
            lastContainer['\"'] = new VectorResolver('\"', 34, new byte[] { 2, 1, 2, 1, 1, 2, 1, 1, 1, 2 });
            lastContainer['#'] = new VectorResolver('#', 35, new byte[] { 2, 2, 2, 1, 1, 2, 1, 1, 1, 1 });
            lastContainer['$'] = new VectorResolver('$', 36, new byte[] { 2, 1, 2, 2, 1, 2, 1, 1, 1, 1 });
            lastContainer['%'] = new VectorResolver('%', 37, new byte[] { 2, 1, 2, 1, 1, 1, 1, 2, 1, 2 });
            lastContainer['&'] = new VectorResolver('&', 38, new byte[] { 2, 2, 2, 1, 1, 1, 1, 2, 1, 1 });
            lastContainer['\''] = new VectorResolver('\'', 39, new byte[] { 2, 1, 2, 2, 1, 1, 1, 2, 1, 1 });
            lastContainer['('] = new VectorResolver('(', 40, new byte[] { 1, 1, 1, 1, 2, 2, 1, 2, 2, 1 });
            lastContainer[')'] = new VectorResolver(')', 41, new byte[] { 1, 2, 1, 1, 2, 1, 1, 1, 2, 2 });
            lastContainer['*'] = new VectorResolver('*', 42, new byte[] { 1, 1, 1, 2, 2, 1, 1, 1, 2, 2 });
            lastContainer['+'] = new VectorResolver('+', 43, new byte[] { 1, 2, 1, 2, 2, 1, 1, 1, 2, 1 });
            lastContainer[','] = new VectorResolver(',', 44, new byte[] { 1, 1, 1, 1, 2, 2, 1, 1, 2, 2 });
            lastContainer['-'] = new VectorResolver('-', 45, new byte[] { 1, 2, 1, 1, 2, 2, 1, 1, 2, 1 });
            lastContainer['.'] = new VectorResolver('.', 46, new byte[] { 1, 1, 1, 2, 2, 2, 1, 1, 2, 1 });
            lastContainer['/'] = new VectorResolver('/', 47, new byte[] { 1, 1, 1, 1, 2, 1, 1, 2, 2, 2 });
            // The key '0' here is the pair "48" (char code 48), not the digit zero; input digits
            // never reach this table directly, only parsed pairs do.
            lastContainer['0'] = new VectorResolver('0', 48, new byte[] { 1, 2, 1, 1, 2, 1, 1, 2, 2, 1 });
            lastContainer['1'] = new VectorResolver('1', 49, new byte[] { 1, 1, 1, 2, 2, 1, 1, 2, 2, 1 });
            lastContainer['2'] = new VectorResolver('2', 50, new byte[] { 2, 1, 1, 1, 2, 2, 1, 2, 1, 1 });
            lastContainer['3'] = new VectorResolver('3', 51, new byte[] { 2, 2, 1, 1, 2, 1, 1, 1, 1, 2 });
            lastContainer['4'] = new VectorResolver('4', 52, new byte[] { 2, 1, 1, 2, 2, 1, 1, 1, 1, 2 });
            lastContainer['5'] = new VectorResolver('5', 53, new byte[] { 2, 2, 1, 2, 2, 1, 1, 1, 1, 1 });
            lastContainer['6'] = new VectorResolver('6', 54, new byte[] { 2, 1, 1, 1, 2, 2, 1, 1, 1, 2 });
            lastContainer['7'] = new VectorResolver('7', 55, new byte[] { 2, 2, 1, 1, 2, 2, 1, 1, 1, 1 });
            lastContainer['8'] = new VectorResolver('8', 56, new byte[] { 2, 1, 1, 2, 2, 2, 1, 1, 1, 1 });
            lastContainer['9'] = new VectorResolver('9', 57, new byte[] { 2, 1, 1, 1, 2, 1, 1, 2, 1, 2 });
            lastContainer[':'] = new VectorResolver(':', 58, new byte[] { 2, 2, 1, 1, 2, 1, 1, 2, 1, 1 });
            lastContainer[';'] = new VectorResolver(';', 59, new byte[] { 2, 1, 1, 2, 2, 1, 1, 2, 1, 1 });
            lastContainer['<'] = new VectorResolver('<', 60, new byte[] { 1, 1, 2, 1, 2, 2, 1, 2, 1, 1 });
            lastContainer['='] = new VectorResolver('=', 61, new byte[] { 1, 2, 2, 1, 2, 1, 1, 1, 1, 2 });
            lastContainer['>'] = new VectorResolver('>', 62, new byte[] { 1, 1, 2, 2, 2, 1, 1, 1, 1, 2 });
            lastContainer['?'] = new VectorResolver('?', 63, new byte[] { 1, 2, 2, 2, 2, 1, 1, 1, 1, 1 });
            lastContainer['@'] = new VectorResolver('@', 64, new byte[] { 1, 1, 2, 1, 2, 2, 1, 1, 1, 2 });
            lastContainer['A'] = new VectorResolver('A', 65, new byte[] { 1, 2, 2, 1, 2, 2, 1, 1, 1, 1 });
            lastContainer['B'] = new VectorResolver('B', 66, new byte[] { 1, 1, 2, 2, 2, 2, 1, 1, 1, 1 });
            lastContainer['C'] = new VectorResolver('C', 67, new byte[] { 1, 1, 2, 1, 2, 1, 1, 2, 1, 2 });
            lastContainer['D'] = new VectorResolver('D', 68, new byte[] { 1, 2, 2, 1, 2, 1, 1, 2, 1, 1 });
            lastContainer['E'] = new VectorResolver('E', 69, new byte[] { 1, 1, 2, 2, 2, 1, 1, 2, 1, 1 });
            lastContainer['F'] = new VectorResolver('F', 70, new byte[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 1 });
            lastContainer['G'] = new VectorResolver('G', 71, new byte[] { 1, 2, 1, 1, 1, 1, 2, 1, 2, 2 });
            lastContainer['H'] = new VectorResolver('H', 72, new byte[] { 1, 1, 1, 2, 1, 1, 2, 1, 2, 2 });
            lastContainer['I'] = new VectorResolver('I', 73, new byte[] { 1, 2, 1, 2, 1, 1, 2, 1, 2, 1 });
            lastContainer['J'] = new VectorResolver('J', 74, new byte[] { 1, 1, 1, 1, 1, 2, 2, 1, 2, 2 });
            lastContainer['K'] = new VectorResolver('K', 75, new byte[] { 1, 2, 1, 1, 1, 2, 2, 1, 2, 1 });
            lastContainer['L'] = new VectorResolver('L', 76, new byte[] { 1, 1, 1, 2, 1, 2, 2, 1, 2, 1 });
            lastContainer['M'] = new VectorResolver('M', 77, new byte[] { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 });
            lastContainer['N'] = new VectorResolver('N', 78, new byte[] { 1, 2, 1, 1, 1, 1, 2, 2, 2, 1 });
            lastContainer['O'] = new VectorResolver('O', 79, new byte[] { 1, 1, 1, 2, 1, 1, 2, 2, 2, 1 });
            lastContainer['P'] = new VectorResolver('P', 80, new byte[] { 2, 1, 1, 1, 1, 2, 2, 2, 1, 1 });
            lastContainer['Q'] = new VectorResolver('Q', 81, new byte[] { 2, 2, 1, 1, 1, 1, 2, 1, 1, 2 });
            lastContainer['R'] = new VectorResolver('R', 82, new byte[] { 2, 1, 1, 2, 1, 1, 2, 1, 1, 2 });
            lastContainer['S'] = new VectorResolver('S', 83, new byte[] { 2, 2, 1, 2, 1, 1, 2, 1, 1, 1 });
            lastContainer['T'] = new VectorResolver('T', 84, new byte[] { 2, 1, 1, 1, 1, 2, 2, 1, 1, 2 });
            lastContainer['U'] = new VectorResolver('U', 85, new byte[] { 2, 2, 1, 1, 1, 2, 2, 1, 1, 1 });
            lastContainer['V'] = new VectorResolver('V', 86, new byte[] { 2, 1, 1, 2, 1, 2, 2, 1, 1, 1 });
            lastContainer['W'] = new VectorResolver('W', 87, new byte[] { 2, 1, 1, 1, 1, 1, 2, 2, 1, 2 });
            lastContainer['X'] = new VectorResolver('X', 88, new byte[] { 2, 2, 1, 1, 1, 1, 2, 2, 1, 1 });
            lastContainer['Y'] = new VectorResolver('Y', 89, new byte[] { 2, 1, 1, 2, 1, 1, 2, 2, 1, 1 });
            lastContainer['Z'] = new VectorResolver('Z', 90, new byte[] { 1, 1, 2, 1, 1, 2, 2, 2, 1, 1 });
            lastContainer['['] = new VectorResolver('[', 91, new byte[] { 1, 2, 2, 1, 1, 1, 2, 1, 1, 2 });
            lastContainer['\\'] = new VectorResolver('\\', 92, new byte[] { 1, 1, 2, 2, 1, 1, 2, 1, 1, 2 });
            lastContainer[']'] = new VectorResolver(']', 93, new byte[] { 1, 2, 2, 2, 1, 1, 2, 1, 1, 1 });
            lastContainer['^'] = new VectorResolver('^', 94, new byte[] { 1, 1, 2, 1, 1, 2, 2, 1, 1, 2 });
            lastContainer['_'] = new VectorResolver('_', 95, new byte[] { 1, 2, 2, 1, 1, 2, 2, 1, 1, 1 });
            lastContainer['`'] = new VectorResolver('`', 96, new byte[] { 1, 1, 2, 2, 1, 2, 2, 1, 1, 1 });
            lastContainer['a'] = new VectorResolver('a', 97, new byte[] { 1, 1, 2, 1, 1, 1, 2, 2, 1, 2 });
            lastContainer['b'] = new VectorResolver('b', 98, new byte[] { 1, 2, 2, 1, 1, 1, 2, 2, 1, 1 });
            // 'c' has code 99 and closes the data range, covering the pair "99".
            lastContainer['c'] = new VectorResolver('c', 99, new byte[] { 1, 1, 2, 2, 1, 1, 2, 2, 1, 1 });
            // start and stop
            lastContainer['þ'] = new VectorResolver('þ', 0, new byte[] { 1, 1, 1, 1 });
            // The start and stop entries carry index 0 and patterns of four and three elements,
            // shorter than the ten-element pair patterns above.
            lastContainer['ÿ'] = new VectorResolver('ÿ', 0, new byte[] { 2, 1, 1 });
        }

        /// <summary>
        /// Gets the bar code symbols.
        /// </summary>
        /// <returns>String representing bar code data.</returns>
        protected override string GetBarcodeSymbols()
        {
            // The start key is dropped when no start symbol is set ('\0') or when
            // showStartStopCharacters is false; the stop key on the next line follows the same
            // rule.
            string startSym = (startSymbol == '\0' || showStartStopCharacters == false) ? "" : new string(startSymbol, 1);
            string stopSym = (stopSymbol == '\0' || showStartStopCharacters == false) ? "" : new string(stopSymbol, 1);
            char[] checkSumChars = null;
            string checkSumSymbols = "";
            // Checksum characters are appended to the data before pairing, so they count toward
            // the odd-length padding: data "1234" with one checksum digit "5" becomes "12345",
            // which GetDataToEncode pads to "012345".
            checkSumChars = GetCheckSumSymbols();
            // A null result means no checksum, and checkSumSymbols stays empty.
            if (checkSumChars != null)
            {
                for (int i = 0; i < checkSumChars.Length; i++)
                {
                    checkSumSymbols = checkSumSymbols + checkSumChars[i];
                }
            }
            // Start and stop are added outside GetDataToEncode, so its padding zero lands after
            // the start key and before the first data digit.
            return startSym + GetDataToEncode(data + checkSumSymbols) + stopSym;
        }

        /// <summary>
        /// Gets the data to encode.
        /// </summary>
        /// <returns>Raw data.</returns>
        protected override string GetDataToEncode(string originalData)
        {
            StringBuilder encodedData = new StringBuilder();
            string data = originalData;
            // An odd count of digits cannot be split into pairs, so a leading "0" is added; the
            // numeric value is unchanged and the key count rounds up, so "12345" gives three keys.
            // Empty input has even length and yields an empty string.
            if ((data.Length % 2) == 1)
            {
                data = "0" + data;
            }

            // The counter advances by two at the end of each pass, so every Substring call reads a
            // full pair.
            for (int i = 0; i < data.Length; )
            {
                // int.Parse turns the two digits into a value from 0 to 99, and the cast makes
                // that number a char key: "01" gives '\x0001', "23" gives '\x0017', "45" gives
                // '-'. A pair that is not a number makes int.Parse throw a FormatException.
                char barItem = (char)(int.Parse(data.Substring(i, 2)));
                encodedData.Append(barItem);
                i += 2;
            }

            // For "12345" the result is the three-char string '\x0001', '\x0017', '-'.
            return encodedData.ToString();
        }
    }
}
