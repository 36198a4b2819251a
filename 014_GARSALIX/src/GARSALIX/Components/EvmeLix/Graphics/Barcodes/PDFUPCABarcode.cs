namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes {
    /// <summary>
    /// Implementation of UPC-A barcode
    /// </summary>
    public class PDFUPCABarcode : PDFEANBarcode {

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFUPCABarcode" /> class
        /// </summary>
        public PDFUPCABarcode() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFUPCABarcode" /> class specifying the data that will be encoded and its position
        /// </summary>
        /// <param name="data">The data that will be encoded</param>
        /// <param name="left">The barcode left position</param>
        /// <param name="top">The barcode top position</param>
        public PDFUPCABarcode(string data, double left, double top)
            : base(data, left, top) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFUPCABarcode" /> class specifying the data that will be encoded
        /// </summary>
        /// <param name="data">The data that will be encoded</param>
        public PDFUPCABarcode(string data) : this(data, 0, 0) { }

        /// <summary>
        /// Method that initializes the barcode
        /// </summary>
        protected override void Initialize() {
            base.Initialize();

            separateCheckDigit = true;
            splitData = true;
            // Data must be exactly 11 digits; the check digit is computed, never supplied.
            requiredLength = new int[] { 11 };
            // Six digits are encoded per half, while only five per half are shown, since the first
            // and last digits print outside the bars.
            groupEncodeCount = 6;
            groupDisplayCount = 5;
        }

        /// <summary>
        /// Method that returns the barcode text that will be displayed
        /// </summary>
        /// <returns>Barcode text</returns>
        protected override string GetBarcodeText() {
            char[] sym = null;
            string sufix = "";
            if(enableCheckSum) {
                // Only the first check-sum symbol is appended, giving one check digit after the 11
                // data digits.
                sym = GetCheckSumSymbols();
                sufix += sym[0];
            }

            // With the check sum disabled the text is the data alone, so the encoded symbol then
            // has no check digit.
            return data + sufix;
        }

        /// <summary>
        /// Method that returns the barcodes symbols
        /// </summary>
        /// <returns>Barcode symbols</returns>
        protected override string GetBarcodeSymbols() {
            string startSym = startSymbol != '\x0' && displayStartStopSymbols ? new string(startSymbol, 1) : "";
            string stopSym = stopSymbol != '\x0' && displayStartStopSymbols ? new string(stopSymbol, 1) : "";
            string barcodeData = GetBarcodeText();
            // The leading "0" turns the 11 or 12 UPC-A digits into the 12 or 13 that EAN-13
            // encoding expects, so the bars match the EAN-13 symbol for the same product.
            return startSym + GetDataToEncode("0" + barcodeData) + stopSym;
        }
    }
}
