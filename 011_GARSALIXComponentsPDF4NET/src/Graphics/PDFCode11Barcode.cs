/*
 * Defines Code 11 symbols and check characters. Initialize fills the symbol table with the digits,
 * the dash and the '*' frame, each pairing a weight value with five bar widths, and enables
 * checksums. GetCheckSumSymbols reads that table to build a C character and, for longer input, a K
 * character.
 */
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a Code 11 barcode.
    /// </summary>
    public class PDFCode11Barcode : PDF1DBarcode
    {
        public PDFCode11Barcode() { }

        public PDFCode11Barcode(string data) : base(data) { }

        protected override void Initialize()
        {
            // Start and stop share '*', so the same pattern frames both ends.
            this.startSymbol = '*';
            this.stopSymbol = '*';
            this.allowedSymbols = TreeNodeStack.SortEmulator(31396);
            // Makes GetCheckSumSymbols return check characters instead of null.
            this.enableCheckSum = true;

            // The second argument is the value summed by the checksum: digits carry their own
            // value and the dash carries 10.
            this.lastContainer['0'] = new VectorResolver('0', 0, new byte[] { 1, 1, 1, 1, 2 });
            this.lastContainer['1'] = new VectorResolver('1', 1, new byte[] { 2, 1, 1, 1, 2 });
            this.lastContainer['2'] = new VectorResolver('2', 2, new byte[] { 1, 2, 1, 1, 2 });
            this.lastContainer['3'] = new VectorResolver('3', 3, new byte[] { 2, 2, 1, 1, 1 });
            this.lastContainer['4'] = new VectorResolver('4', 4, new byte[] { 1, 1, 2, 1, 2 });
            this.lastContainer['5'] = new VectorResolver('5', 5, new byte[] { 2, 1, 2, 1, 1 });
            this.lastContainer['6'] = new VectorResolver('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            this.lastContainer['7'] = new VectorResolver('7', 7, new byte[] { 1, 1, 1, 2, 2 });
            this.lastContainer['8'] = new VectorResolver('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            this.lastContainer['9'] = new VectorResolver('9', 9, new byte[] { 2, 1, 1, 1, 1 });
            this.lastContainer['-'] = new VectorResolver('-', 10, new byte[] { 1, 1, 2, 1, 1 });
            this.lastContainer['*'] = new VectorResolver('*', 0, new byte[] { 1, 1, 2, 2, 1 });
        }

        /// <summary>
        /// Gets checksum symbols array. May contains one or two symbols.
        /// </summary>
        protected internal override char[] GetCheckSumSymbols()
        {
            if (this.enableCheckSum)
            {
                char symbolC = '\0';
                char symbolK = '\0';

                #region C Check digit
                // C check: each character's value is multiplied by a weight that counts 1 from the
                // right and wraps after 10. For example, "12" gives 1*2 + 2*1 = 4, and 4 % 11 = 4.
                int weightedSum = 0;
                int length = this.data.Length;
                for (int i = 0; i < length; i++)
                {
                    int r = (length - i) % 10;
                    if(r == 0)
                    {
                        r = 10;
                    }
                    // Characters missing from the table add nothing to the sum, because a null
                    // entry is skipped.
                    VectorResolver symbol = this.lastContainer[this.data[i]];
                    if (symbol != null)
                    {
                        weightedSum += symbol.AddBuilder * r;
                    }
                }
                weightedSum %= 11;
                symbolC = this.GetSymbolByValue(weightedSum);
                // K is computed over the data with C appended, but only when C is not '\0'.
                string dataToCheck = this.data;
                if (symbolC != '\0')
                {
                    dataToCheck += symbolC.ToString();
                }
                #endregion

                #region K Check digit
                // K is added only when the data plus C reaches 10 characters; "12" plus C is 3
                // long, so it yields a single check character.
                if (dataToCheck.Length >= 10)
                {
                    weightedSum = 0;
                    length = dataToCheck.Length;
                    for (int i = 0; i < length; i++)
                    {
                        // Same weighting as C, except the weights wrap after 9 instead of 10.
                        int r = (length - i) % 9;
                        if (r == 0)
                        {
                            r = 9;
                        }
                        VectorResolver symbol = this.lastContainer[dataToCheck[i]];
                        if (symbol != null)
                        {
                            weightedSum += symbol.AddBuilder * r;
                        }
                    }
                    weightedSum %= 11;
                    symbolK = this.GetSymbolByValue(weightedSum);
                }
                #endregion

                // The returned array holds C alone, or C followed by K.
                int checkSumLength = 1;
                if (symbolK != '\0')
                {
                    checkSumLength += 1;
                }
                char[] symbols = new char[checkSumLength];
                symbols[0] = symbolC;
                if (symbolK != '\0')
                {
                    symbols[1] = symbolK;
                }
                return symbols;
            }
            // Null rather than an empty array when checksums are off, so callers must test for it.
            return null;
        }
    }        
}
