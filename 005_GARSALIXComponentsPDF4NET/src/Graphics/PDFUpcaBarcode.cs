namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents UPC-A barcode
    /// </summary>
    public class PDFUpcaBarcode : PDFEanBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUpcaBarcode"/> class
        /// </summary>
        public PDFUpcaBarcode()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="PDFUpcaBarcode"/> class with value
        /// </summary>
        public PDFUpcaBarcode(string data)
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
            // UPC-A is drawn with its check digit set apart, and the data split into two halves.
            this.separateCheckDigit = true;
            this.splitData = true;
            // Eleven data digits; the twelfth is the computed check digit.
            requiredLength = new int[] { 11 };
            // Six digits are encoded per half, while only five per half are printed, because the
            // outer digits print outside the bars.
            groupEncodeCount = 6;
            groupDisplayCount = 5;
        }

        /// <summary>
        /// Gets barcode text
        /// </summary>
        /// <returns>Barcode text</returns>
        protected override string GetBarcodeText()
        {
            char[] chars = null;
            string checkSumChar = "";
            // When the check sum is disabled the text is only the 11 data digits.
            if (enableCheckSum)
            {
                chars = GetCheckSumSymbols();
                checkSumChar += chars[0];
            }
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
            string text = GetBarcodeText();
            // A leading '0' turns the 12 digits into the 13-digit EAN form the base encoder
            // expects.
            return startChar + GetDataToEncode('0' + text) + stopChar;
        }

        #endregion
    }
}
