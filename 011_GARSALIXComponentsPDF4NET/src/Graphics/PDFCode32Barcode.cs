/*
 * Encodes eight digits plus a computed check digit as a single base-32 number, written in a
 * 32-character alphabet and framed by '*' characters. Initialize registers a pattern for each
 * alphabet character and for '*'. GetBarcodeSymbols appends the check digit from
 * GetCheckSumSymbols and hands the nine digits to GetDataToEncode, which converts them to base 32
 * and prefixes "A". GetBarcodeText puts "32>" before the inherited text.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Win;

    public class PDFCode32Barcode : PDFCode39Barcode
    {
        private string childSession = "0123456789BCDFGHJKLMNPQRSTUVWXYZ";

        public PDFCode32Barcode() 
        {
        }

        /// <summary>
        /// Assigns through the Data property instead of passing data to a base constructor.
        /// </summary>
        public PDFCode32Barcode(string data)
        {
            this.Data = data;
        }

        protected override void Initialize()
        {
            startSymbol = '*';
            stopSymbol = '*';

            wideToNarrowRatio = 3;
            allowedSymbols = "0123456789";
            // Only a length of eight is listed; GetCheckSumSymbols reads data[0] through data[7]
            // directly and throws IndexOutOfRangeException on shorter data.
            requiredLength = new int[] { 8 };
            showCheckSum = true;

            lastContainer['0'] = new VectorResolver('0', 0, new byte[]{1, 1, 1, 3, 3, 1, 3, 1, 1});
            lastContainer['1'] = new VectorResolver('1', 1, new byte[] { 3, 1, 1, 3, 1, 1, 1, 1, 3 });
            lastContainer['2'] = new VectorResolver('2', 2, new byte[] { 1, 1, 3, 3, 1, 1, 1, 1, 3 });
            lastContainer['3'] = new VectorResolver('3', 3, new byte[] { 3, 1, 3, 3, 1, 1, 1, 1, 1 });
            lastContainer['4'] = new VectorResolver('4', 4, new byte[] { 1, 1, 1, 3, 3, 1, 1, 1, 3 });
            lastContainer['5'] = new VectorResolver('5', 5, new byte[] { 3, 1, 1, 3, 3, 1, 1, 1, 1 });
            lastContainer['6'] = new VectorResolver('6', 6, new byte[] { 1, 1, 3, 3, 3, 1, 1, 1, 1 });
            lastContainer['7'] = new VectorResolver('7', 7, new byte[] { 1, 1, 1, 3, 1, 1, 3, 1, 3 });
            lastContainer['8'] = new VectorResolver('8', 8, new byte[] { 3, 1, 1, 3, 1, 1, 3, 1, 1 });
            lastContainer['9'] = new VectorResolver('9', 9, new byte[] { 1, 1, 3, 3, 1, 1, 3, 1, 1 });
            lastContainer['B'] = new VectorResolver('B', 10, new byte[] { 1, 1, 3, 1, 1, 3, 1, 1, 3 });
            lastContainer['C'] = new VectorResolver('C', 11, new byte[] { 3, 1, 3, 1, 1, 3, 1, 1, 1 });
            lastContainer['D'] = new VectorResolver('D', 12, new byte[] { 1, 1, 1, 1, 3, 3, 1, 1, 3 });
            lastContainer['F'] = new VectorResolver('F', 13, new byte[] { 1, 1, 3, 1, 3, 3, 1, 1, 1 });
            lastContainer['G'] = new VectorResolver('G', 14, new byte[] { 1, 1, 1, 1, 1, 3, 3, 1, 3 });
            lastContainer['H'] = new VectorResolver('H', 15, new byte[] { 3, 1, 1, 1, 1, 3, 3, 1, 1 });
            lastContainer['J'] = new VectorResolver('J', 16, new byte[] { 1, 1, 1, 1, 3, 3, 3, 1, 1 });
            lastContainer['K'] = new VectorResolver('K', 17, new byte[] { 3, 1, 1, 1, 1, 1, 1, 3, 3 });
            lastContainer['L'] = new VectorResolver('L', 18, new byte[] { 1, 1, 3, 1, 1, 1, 1, 3, 3 });
            lastContainer['M'] = new VectorResolver('M', 19, new byte[] { 3, 1, 3, 1, 1, 1, 1, 3, 1 });
            lastContainer['N'] = new VectorResolver('N', 20, new byte[] { 1, 1, 1, 1, 3, 1, 1, 3, 3 });
            lastContainer['P'] = new VectorResolver('P', 21, new byte[] { 1, 1, 3, 1, 3, 1, 1, 3, 1 });
            lastContainer['Q'] = new VectorResolver('Q', 22, new byte[] { 1, 1, 1, 1, 1, 1, 3, 3, 3 });
            lastContainer['R'] = new VectorResolver('R', 23, new byte[] { 3, 1, 1, 1, 1, 1, 3, 3, 1 });
            lastContainer['S'] = new VectorResolver('S', 24, new byte[] { 1, 1, 3, 1, 1, 1, 3, 3, 1 });
            lastContainer['T'] = new VectorResolver('T', 25, new byte[] { 1, 1, 1, 1, 3, 1, 3, 3, 1 });
            lastContainer['U'] = new VectorResolver('U', 26, new byte[] { 3, 3, 1, 1, 1, 1, 1, 1, 3 });
            lastContainer['V'] = new VectorResolver('V', 27, new byte[] { 1, 3, 3, 1, 1, 1, 1, 1, 3 });
            lastContainer['W'] = new VectorResolver('W', 28, new byte[] { 3, 3, 3, 1, 1, 1, 1, 1, 1 });
            lastContainer['X'] = new VectorResolver('X', 29, new byte[] { 1, 3, 1, 1, 3, 1, 1, 1, 3 });
            lastContainer['Y'] = new VectorResolver('Y', 30, new byte[] { 3, 3, 1, 1, 3, 1, 1, 1, 1 });
            lastContainer['Z'] = new VectorResolver('Z', 31, new byte[] { 1, 3, 3, 1, 3, 1, 1, 1, 1 });
            lastContainer['*'] = new VectorResolver('*', 0, new byte[] { 1, 3, 1, 1, 3, 1, 3, 1, 1 });
        }

        /// <summary>
        /// Digits at indices 0, 2, 4 and 6 are added as they are. Digits at indices 1, 3, 5 and 7
        /// are doubled, and the two decimal digits of each product are added. The total mod 10 is
        /// the check digit. For "12345678", the doubled 4, 8, 12 and 16 give 4+8+1+2+1+6 = 22, the
        /// rest give 1+3+5+7 = 16, and 38 mod 10 yields '8'.
        /// </summary>
        protected internal override char[] GetCheckSumSymbols()
        {
            int r1 = data[0] - '0';
            int r2 = (data[1] - '0') * 2;
            int r3 = data[2] - '0';
            int r4 = (data[3] - '0') * 2;
            int r5 = data[4] - '0';
            int r6 = (data[5] - '0') * 2;
            int r7 = data[6] - '0';
            int r8 = (data[7] - '0') * 2;
            int even = (r2 / 10) + (r4 / 10) + (r6 / 10) + (r8 / 10) + (r2 % 10) + (r4 % 10) + (r6 % 10) + (r8 % 10);
            int odd = r1 + r3 + r5 + r7;
            int sum = (int)((even + odd) % 10);
            return new char[] { (char)(sum + '0') };
        }

        /// <summary>
        /// Gets the bar code symbols.
        /// </summary>
        /// <returns>String representing bar code data.</returns>
        protected override string GetBarcodeSymbols()
        {
            string startSym = (startSymbol == '\0' || showStartStopCharacters == false) ? "" : new string(startSymbol, 1);
            string stopSym = (stopSymbol == '\0' || showStartStopCharacters == false) ? "" : new string(stopSymbol, 1);
            char[] checkSumChars = null;
            string checkSumSymbols = "";
            checkSumChars = GetCheckSumSymbols();
            if (checkSumChars != null)
            {
                for (int i = 0; i < checkSumChars.Length; i++)
                {
                    checkSumSymbols = checkSumSymbols + checkSumChars[i];
                }
            }
            // The check digit is appended before conversion, so it becomes part of the one base-32
            // number rather than a separate symbol.
            return startSym + GetDataToEncode(data + checkSumSymbols) + stopSym;
        }

        protected override string GetDataToEncode(string originalData)
        {
            StringBuilder encodedData = new StringBuilder();
            // Nine digits are at most 999,999,999, which fits in an int; int.Parse throws on
            // non-numeric text.
            int value = int.Parse(originalData);

            // Division by 32 yields digits least significant first, and Insert(0) puts each in
            // front. For data "00001000" with check digit '1', the value 10001 = 312·32 + 17 gives
            // 'K', 312 = 9·32 + 24 gives 'S', and 9 gives '9', so the result is "9SK". A value of
            // 0 skips the loop.
            while (value != 0)
            {
                int remainder = value % 32;
                value = value / 32;

                encodedData.Insert(0, childSession[remainder]);
            }

            // The fixed "A" goes before the converted digits, giving "A9SK" in the example above,
            // or just "A" for a zero value.
            return "A" + encodedData.ToString();
        }

        protected override string GetBarcodeText()
        {
            return "32>" + base.GetBarcodeText();
        }
    }
}
