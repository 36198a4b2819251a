using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents UPC-E barcode
    /// </summary>
    public class PDFUpceBarcode : PDFEanBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUpceBarcode"/> class
        /// </summary>
        public PDFUpceBarcode()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="PDFUpceBarcode"/> class with value
        /// </summary>
        public PDFUpceBarcode(string data)
            : base(data)
        {
        }

        #region Variables

        // Holds transposition of checksum
        byte[][] variableEnabled;
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Initiailizes the barcode
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.separateCheckDigit = true;
            this.splitData = false;
            requiredLength = new int[] { 7 };

            // One row per parity pattern: rows 0-9 serve number system 0 and rows 10-19 serve
            // number system 1, indexed by check digit.
            variableEnabled = new byte[20][];
            variableEnabled[0] = new byte[] { 0x10, 0x10, 0x10, 0x00, 0x00, 0x00 };
            variableEnabled[1] = new byte[] { 0x10, 0x10, 0x00, 0x10, 0x00, 0x00 };
            variableEnabled[2] = new byte[] { 0x10, 0x10, 0x00, 0x00, 0x10, 0x00 };
            variableEnabled[3] = new byte[] { 0x10, 0x10, 0x00, 0x00, 0x00, 0x10 };
            variableEnabled[4] = new byte[] { 0x10, 0x00, 0x10, 0x10, 0x00, 0x00 };
            variableEnabled[5] = new byte[] { 0x10, 0x00, 0x00, 0x10, 0x10, 0x00 };
            variableEnabled[6] = new byte[] { 0x10, 0x00, 0x00, 0x00, 0x10, 0x10 };
            variableEnabled[7] = new byte[] { 0x10, 0x00, 0x10, 0x00, 0x10, 0x00 };
            variableEnabled[8] = new byte[] { 0x10, 0x00, 0x10, 0x00, 0x00, 0x10 };
            variableEnabled[9] = new byte[] { 0x10, 0x00, 0x00, 0x10, 0x00, 0x10 };
            variableEnabled[10] = new byte[] { 0x00, 0x00, 0x00, 0x10, 0x10, 0x10 };
            variableEnabled[11] = new byte[] { 0x00, 0x00, 0x10, 0x00, 0x10, 0x10 };
            variableEnabled[12] = new byte[] { 0x00, 0x00, 0x10, 0x10, 0x00, 0x10 };
            variableEnabled[13] = new byte[] { 0x00, 0x00, 0x10, 0x10, 0x10, 0x00 };
            variableEnabled[14] = new byte[] { 0x00, 0x10, 0x00, 0x00, 0x10, 0x10 };
            variableEnabled[15] = new byte[] { 0x00, 0x10, 0x10, 0x00, 0x00, 0x10 };
            variableEnabled[16] = new byte[] { 0x00, 0x10, 0x10, 0x10, 0x00, 0x00 };
            variableEnabled[17] = new byte[] { 0x00, 0x10, 0x00, 0x10, 0x00, 0x10 };
            variableEnabled[18] = new byte[] { 0x00, 0x10, 0x00, 0x10, 0x10, 0x00 };
            variableEnabled[19] = new byte[] { 0x00, 0x10, 0x10, 0x00, 0x10, 0x00 };

            // Register an outline-table 
            categoryCollection['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new byte[] { 0x00, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 });
        }

        /// <summary>
        /// Gets barcode text
        /// </summary>
        /// <returns>Barcode text</returns>
        protected override string GetBarcodeText()
        {
            // The check digit is computed on the expanded UPC-A form, not on the 7 compressed
            // digits.
            string expandedData = SearchServer(data);

            char[] chars = GetCheckSumSymbols(expandedData);
            string checkSumChar = new string(chars);
            return data + checkSumChar;
        }

        /// <summary>
        /// Gets symbols to render
        /// </summary>
        /// <returns>Symbols to render</returns>
        protected override string GetBarcodeSymbols()
        {
            string startChar = (startSymbol == 0 || !showStartStopCharacters) ? "" : new string(startSymbol, 1);
            string stopChar = (stopSymbol == 0 || !showStartStopCharacters) ? "" : new string(stopSymbol, 1);
            // The first digit (number system) is not encoded as bars; it only selects the parity
            // pattern.
            return startChar + GetDataToEncode(data.Substring(1, data.Length - 1)) + stopChar;
        }

        /// <summary>
        /// Gets encoded data
        /// </summary>
        /// <param name="originalData">Nonencoded data</param>
        /// <returns>Encoded data</returns>
        protected override string GetDataToEncode(string originalData)
        {
            StringBuilder builder = new StringBuilder();
            // The parity pattern comes from the instance data, not from originalData, which holds
            // only the six encoded digits.
            string expandedData = SearchServer(data);

            // Getting a determination number in the range 0..9
            int num = GetCheckSumSymbols(expandedData)[0] - '0';

            // Taking into consideration that the data[0] can be '0' or '1'
            num = (data[0] == '0') ? num : num + 10;

            // Here we use two tables to get required variable
            byte[] variable = variableEnabled[num];
            // Adding 0x10 to a digit moves it to the alternate parity category; each row sets the
            // flag on exactly three of the six positions.
            for (int i = 0; i < originalData.Length; ++i)
            {
                int val = originalData[i] - '0';
                builder.Append((char)(val + variable[i]));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Expands data to standard form
        /// </summary>
        /// <param name="data">Data to expand</param>
        /// <returns>Expanded data</returns>
        string SearchServer(string data)
        {
            string str = "";

            // The last digit selects how the six middle digits expand to the 10-digit form; for
            // example "0123453" expands to 0 + "123" + "00000" + "45".
            if (data[6] == '0' || data[6] == '1' || data[6] == '2')
            {
                str = data.Substring(1, 2) + data.Substring(6, 1) + "0000" + data.Substring(3, 3);
            }

            if (data[6] == '3')
            {
                str = data.Substring(1, 3) + "00000" + data.Substring(4, 2);
            }

            if (data[6] == '4')
            {
                str = data.Substring(1, 4) + "00000" + data.Substring(5, 1);
            }

            if (data[6] == '5' || data[6] == '6' || data[6] == '7' || data[6] == '8' || data[6] == '9')
            {
                str = data.Substring(1, 5) + "0000" + data.Substring(6, 1);
            }

            // The result keeps the number system digit in front, giving 11 digits ready for the
            // check sum.
            return data.Substring(0, 1) + str;
        }

        /// <summary>
        /// Performs validation on specified data
        /// </summary>
        /// <param name="rawData">Data to validate</param>
        /// <returns>true if data valid; false is data is not valid</returns>
        protected internal override bool ValidateData(string rawData)
        {
            bool flag = base.ValidateData(rawData);
            if (flag)
            {
                // Only number systems 0 and 1 are accepted, since the pattern table has rows for
                // just those two.
                if (rawData[0] != '0' && rawData[0] != '1')
                {
                    flag = false;
                }
            }
            return flag;
        }

        #endregion
    }
}
