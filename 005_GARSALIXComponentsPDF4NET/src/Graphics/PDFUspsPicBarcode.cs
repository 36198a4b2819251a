using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents USPS PIC barcode
    /// </summary>
    public class PDFUspsPicBarcode : PDFCode128CBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsPicBarcode"/> class
        /// </summary>
        public PDFUspsPicBarcode()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsPicBarcode"/> class with value
        /// </summary>
        public PDFUspsPicBarcode(string data)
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
            // Two lengths are accepted; the 21-digit form is grouped differently in the printed
            // text than the longer one.
            requiredLength = new int[] { 21, 29 };
            showCheckSum = true;
            enableCheckSum = true;
        }

        protected override string GetBarcodeText()
        {
            string dataText = GetDataForChecksum();
            if (dataText.Length <= 22)
            {
                // The 21-digit form is printed in groups of four; the other form uses a
                // 3-5-4-4-4-4-4 grouping, and a shorter string makes Substring throw.
                return dataText.Substring(0, 4) + " " + dataText.Substring(4, 4) + " " + dataText.Substring(8, 4) + " " + dataText.Substring(12, 4) + " " + dataText.Substring(16, 4) + " " + dataText.Substring(20);
            }
            return dataText.Substring(0, 3) + " " + dataText.Substring(3, 5) + " " + dataText.Substring(8, 4) + " " + dataText.Substring(12, 4) + " " + dataText.Substring(16, 4) + " " + dataText.Substring(20, 4) + " " + dataText.Substring(24, 4) + " " + dataText.Substring(28);
        }

        protected internal override string GetDataForChecksum()
        {
            string newdata = data;
            if (newdata.StartsWith("420"))
            {
                // A leading "420" ZIP routing prefix (eight characters) is left out of the check
                // sum but kept in the returned data.
                newdata = newdata.Substring(8);
            }
            int num = 0;
            int num2 = 0;
            int i = 0;
            while (i < newdata.Length)
            {
                // Counting from the left, even positions weigh 3 and odd ones weigh 1.
                if (i % 2 == 0)
                {
                    num2 += 3 * (newdata[i] - '0');
                }
                else
                {
                    num += (newdata[i] - '0');
                }
                i++;
            }
            int num3 = (num + num2) % 10;
            // The extra "% 10" maps a remainder of 0 to check digit 0 instead of 10; for example a
            // sum of 43 gives 7.
            num3 = (10 - num3) % 10;
            return data + ((char)(num3 + 48)).ToString();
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
            char[] checkSumChars = GetCheckSumSymbols();
            string text = GetDataForChecksum();

            // The text already ends with its own check digit; the trailing symbol from
            // GetCheckSumSymbols is a separate, symbol-level check character.
            text = startChar + fnc1Symbol + GetDataToEncode(text) + checkSumChars[0] + stopChar;
            return text;
        }
        #endregion
    }
}
