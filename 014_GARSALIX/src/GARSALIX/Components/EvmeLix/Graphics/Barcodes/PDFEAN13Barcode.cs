using System.Drawing;
using GARSALIX.Components.EvmeLix.Graphics;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the EAN-13 barcode.
	/// </summary>
    public class PDFEAN13Barcode : PDFEANBarcode
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFEAN13Barcode"/> class.
        /// </summary>
        public PDFEAN13Barcode()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEAN13Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
		public PDFEAN13Barcode(string data,
           double left,
           double top) : base(data, left, top) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEAN13Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		public PDFEAN13Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
			// Base setup runs first so the values below take precedence over the shared defaults.
			base.Initialize();
            this.separateCheckDigit = false;
            this.splitData = true;
            // Twelve data digits; the thirteenth is the computed check digit.
            this.requiredLength = new int[1] { 12 };
            // Two groups of six digits, each drawn and labelled on one side of the centre guard.
            this.groupEncodeCount = 6;
            this.groupDisplayCount = 6;
		}
	}
}
