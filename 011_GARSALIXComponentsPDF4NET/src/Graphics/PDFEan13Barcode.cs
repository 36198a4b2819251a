using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFEan13Barcode : PDFEanBarcode
	{
		#region PDFEAN13Barcode
		/// <summary>
		/// PDFEAN13Barcode constructor
		/// </summary>
		public PDFEan13Barcode()
		{
		}

		/// <summary>
		/// PDFEAN13Barcode constructor with data
		/// </summary>
		public PDFEan13Barcode(string data) : base(data)
		{
		}
		#endregion

		#region Initialize

		/// <summary>
		/// Initializes the barcode settings
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Input is twelve characters, encoded and displayed as two groups of six.
			separateCheckDigit = false;
			splitData = true;
			requiredLength = new int[]{12};
			groupEncodeCount = 6;
			groupDisplayCount = 6;
		}
		#endregion
	}
}
