using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the IATA 2 of 5 barcodes.
	/// </summary>
	public class PDFIATA25Barcode : PDFCode25Barcode
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="PDFIATA25Barcode"/> class.
		/// </summary>
		public PDFIATA25Barcode()
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFIATA25Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
        public PDFIATA25Barcode(string data,
           double left,
           double top) : base(data, left, top) { }

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFIATA25Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		public PDFIATA25Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
            // Start and stop keys sit outside the digit range, so they never match data
            // characters.
            this.startSymbol = 'þ';

            this.stopSymbol = 'ÿ';

            this.allowedSymbols = "0123456789";

            // Wide elements are twice the narrow width.
            this.wideToNarrowRatio = 2;

            // Each digit has nine elements: five bars at even indexes, four narrow spaces between,
            // and two wide bars.
            this.barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 1, 2, 1, 2, 1, 1 });

            this.barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 1, 1, 1, 1, 1, 1, 1, 2 });

            this.barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 2, 1, 1, 1, 1, 1, 2 });

            this.barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 1, 2, 1, 1, 1, 1, 1, 1 });

            this.barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 1, 1, 2, 1, 1, 1, 2 });

            this.barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 1, 1, 2, 1, 1, 1, 1 });

            this.barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 2, 1, 2, 1, 1, 1, 1 });

            this.barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 1, 1, 1, 2, 1, 2 });

            this.barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 1, 1, 1, 2, 1, 1 });

            this.barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 1, 2, 1, 1, 1, 2, 1, 1 });

            this.barcodeSymbols['þ'] = new BarcodeSymbol('þ', 0, new byte[] { 1, 1, 1 });

            // The stop pattern starts with a wide bar, so it is not the start pattern reversed.
            this.barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ', 0, new byte[] { 2, 1, 1 });
		}
	}
}
