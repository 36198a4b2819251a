using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Implements Barcode 128 specification
    /// </summary>
    public class PDFSscc18Barcode : PDFCode128CBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFSscc18Barcode"/> class
        /// </summary>
        public PDFSscc18Barcode()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="PDFSscc18Barcode"/> class with value
        /// </summary>
        public PDFSscc18Barcode(string data)
            : base(data)
        {
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Initiailizes the barcode
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            allowedSymbols = "0123456789";
            // The check digit is computed and appended, so callers supply only the 17 data digits.
            requiredLength = new int[] { 17 };
            showCheckSum = true;
            enableCheckSum = true;
        }

        /// <summary>
        /// Implements CheckSum logic
        /// </summary>
        /// <returns>Array of CheckSum symbols</returns>
        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] symbols = new char[1];
                int totalCharCountValue = 0;
                bool flagValueFirst = true;
                // Weights run from the rightmost digit leftward as 3, 1, 3, 1 and so on;
                // subtracting '0' is valid because allowedSymbols limits data to 0-9.
                for (int i = data.Length - 1; i >= 0; --i)
                {
                    int multiplier = flagValueFirst ? 3 : 1;
                    int digit = data[i] - '0';
                    totalCharCountValue += (digit * multiplier);
                    flagValueFirst = !flagValueFirst;
                }

                // The check digit lifts the weighted sum to a multiple of 10. For example, 16
                // zeros followed by a 1 give a sum of 1 × 3 = 3, so the digit is 10 − 3 = 7, while
                // a sum of 40 gives 0.
                if (totalCharCountValue % 10 == 0)
                {
                    symbols[0] = '0';
                }
                else
                {
                    symbols[0] = (char)('0' + (10 - (totalCharCountValue % 10)));
                }
                return symbols;
            }
            return null;
        }

        /// <summary>
        /// Gets barcode text
        /// </summary>
        /// <returns>Barcode text</returns>
        protected override string GetBarcodeText()
        {
            string checkSumText = "";

            // With showCheckSum off, or with checksums disabled so that GetCheckSumSymbols returns
            // null, the text ends with the data.
            if (showCheckSum)
            {
                char[] checkSumChars = GetCheckSumSymbols();
                if (checkSumChars != null)
                {
                    checkSumText = new string(checkSumChars[0], 1);
                }
            }

            return "(00)" + data + checkSumText;
        }

        /// <summary>
        /// Gets symbols to render
        /// </summary>
        /// <returns>Symbols to render</returns>
        protected override string GetBarcodeSymbols()
        {
            string startChar = (startSymbol == 0 || !showStartStopCharacters) ? "" : new string(startSymbol, 1);
            string stopChar = (stopSymbol == 0 || !showStartStopCharacters) ? "" : new string(stopSymbol, 1);
            string fnc1Symbol = new string('\u00F0', 1);
            // Indexes the checksum result directly, so this path depends on enableCheckSum being
            // true, as Initialize sets it. The check digit is encoded whether or not showCheckSum
            // is on.
            string checkSumChar = new string(GetCheckSumSymbols()[0], 1);
            return startChar + fnc1Symbol + "00" + data + checkSumChar + stopChar;
        }

        #endregion
    }
}
