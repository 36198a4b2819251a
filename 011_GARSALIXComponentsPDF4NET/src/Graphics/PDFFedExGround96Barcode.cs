namespace GARSALIX.Components.PDF4NET.Graphics 
{
    /// <summary>
    /// The PDFFedExGround96Barcode class represents a barcode of type FedEx Ground 96 (Code128C).
    /// </summary>
    public class PDFFedExGround96Barcode : PDFCode128CBarcode
    {
        /// <summary>
        /// Creates a new instance of the PDFFedExGround96Barcode class.
        /// </summary>
        public PDFFedExGround96Barcode()
        {
	    }

        /// <summary>
        /// Creates a new instance of the PDFFedExGround96Barcode class with the specified data to be encoded.
        /// </summary>
        /// <param name="data">The data to be encoded.</param>
        public PDFFedExGround96Barcode(string data) : base(data)
        {
	    }

        protected override void Initialize()
        {
            base.Initialize();
            this.allowedSymbols = Symbols;
            this.requiredLength = new int[] { 21 };
            this.showCheckSum = true;
            this.enableCheckSum = true;
        }

        /// <summary>
        /// Returns a string data to encode.
        /// </summary>
        /// <returns>The string to be encoded.</returns>
        protected override string GetBarcodeText()
        {
            string originalData = GetDataForChecksum();
            // Displays "00" followed by the data plus its check digit, split into groups of 7, 7
            // and the rest, with spaces between. This needs at least 14 characters.
            return "00" + originalData.Substring(0, 7) + " " + originalData.Substring(7, 7) + " " + originalData.Substring(14);
        }

        protected internal override string GetDataForChecksum()
        {
            // Only the 14 characters starting at index 7 are weighted for the check digit. Data
            // needs at least 21 characters, matching requiredLength. Even positions count 1, odd
            // positions 3.
            string originalData = data.Substring(7, 14);
            int sum = 0;
            int sum3 = 0;

            for (int i = 0; i < originalData.Length; i++)
            {
                if (i % 2 == 0)
                {
                    sum += originalData[i] - 48;
                }
                else
                {
                    sum3 += 3 * (originalData[i] - 48);
                }
            }
            int code = (sum + sum3) % 10;
            // The final % 10 turns a remainder of 0 into a check digit of 0 instead of 10.
            code = (10 - code) % 10;
            return data + ((char)(code + 48)).ToString();
        }

        /// <summary>
        /// Returns a symbols string to encode.
        /// </summary>
        /// <returns>The string to be encoded.</returns>
        protected override string GetBarcodeSymbols()
        {
            string s1 = startSymbol != 0 && showStartStopCharacters ? new string(startSymbol, 1) : "";
            string s2 = stopSymbol != 0 && showStartStopCharacters ? new string(stopSymbol, 1) : "";
            string s3 = new string('\u00F0', 1);
            char[] checksum = GetCheckSumSymbols();

            string og = GetDataForChecksum();

            og = s1 + s3 + GetDataToEncode(og) + checksum[0].ToString() + s2;

            return og;
        }
    }
}
