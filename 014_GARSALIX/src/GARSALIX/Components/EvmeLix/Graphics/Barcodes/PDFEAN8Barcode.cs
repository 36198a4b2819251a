using System.Text;
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Graphics;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the EAN-8 barcode.
	/// </summary>
    public class PDFEAN8Barcode : PDFEANBarcode
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFEAN8Barcode"/> class.
        /// </summary>
        public PDFEAN8Barcode()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEAN8Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
		public PDFEAN8Barcode(string data,
           double left,
           double top) : base(data, left, top) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFEAN8Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		public PDFEAN8Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
            this.separateCheckDigit = false;
            this.splitData = true;
            // Seven data digits plus the check digit make eight.
            this.requiredLength = new int[1] { 7 };
            // Four digits on each side of the centre guard, with no leading parity digit.
            this.groupEncodeCount = 4;
            this.groupDisplayCount = 4;
		}

		/// <summary>
		/// Gets the first digit.
		/// </summary>
		/// <returns>The first digit.</returns>
		protected override string GetFirstDigit()
		{
			// EAN-8 has no digit outside the bars, so no width is reserved for one.
			return "";
		}

		/// <summary>
		/// Gets the data that goes to barcodeSymbols hashtable.
		/// </summary>
		/// <param name="originalData">The original data.</param>
		/// <returns>The 'original+index' data.</returns>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder res = new StringBuilder();

			// All four left digits use the base left set with no parity shift; characters 4 to 7
			// use the right set.
			for(int i = 0; i < 4; i++)
			{
				int tmp = originalData[i] - '0';
				res.Append((char)tmp);
			}

			res.Append(middleSymbol);

			res.Append(originalData.Substring(4));
			
			return res.ToString();
		}
	}
}
