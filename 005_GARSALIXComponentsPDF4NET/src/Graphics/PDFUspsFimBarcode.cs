/*
 * Configures a one-character barcode whose only valid inputs are A, B, C and D, with no start or
 * stop symbol, no checksum, no text and no gap between characters.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents USPS FIM barcode
    /// </summary>
    public class PDFUspsFimBarcode : PDF1DBarcode
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsFimBarcode"/> class
        /// </summary>
        public PDFUspsFimBarcode()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUspsFimBarcode"/> class with value
        /// </summary>
        public PDFUspsFimBarcode(string data)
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
            startSymbol = '\0';
            stopSymbol = '\0';
            // With checksums off and hidden, nothing is computed or appended to the single input
            // character.
            enableCheckSum = false;
            showCheckSum = false;
            allowedSymbols = "ABCD";
            this.intercharacterGapSize = 0.0;
            // Exactly one character is accepted, so the data is always a single one of the four
            // registered symbols.
            requiredLength = new int[] { 1 };
            barcodeTextPosition = PDFBarcodeTextPosition.None;

            // Register outline-tables 
            categoryCollection['A'] = new BarcodeSymbol('A', 0, new byte[] 
                  { 
                      0x01, 0x01, 0x01, 0x05, 0x01, 0x05, 0x01, 0x01, 0x01 
                  });

            // Each symbol gets a distinct index from 0 to 3 and its own pattern; the patterns for
            // A to D have 9, 11, 11 and 13 entries respectively.
            categoryCollection['B'] = new BarcodeSymbol('B', 1, new byte[] 
                  { 
                      0x01, 0x03, 0x01, 0x01, 0x01, 0x03, 0x01, 0x01, 0x01, 0x03, 0x01
                  });

            categoryCollection['C'] = new BarcodeSymbol('C', 2, new byte[] 
                  { 
                      0x01, 0x01, 0x01, 0x03, 0x01, 0x03, 0x01, 0x03, 0x01, 0x01, 0x01
                  });

            categoryCollection['D'] = new BarcodeSymbol('D', 3, new byte[] 
                  { 
                      0x01, 0x01, 0x01, 0x01, 0x01, 0x03, 0x01, 0x03, 0x01, 0x01, 0x01, 0x01, 0x01
                  });
        }
        #endregion
    }
}
