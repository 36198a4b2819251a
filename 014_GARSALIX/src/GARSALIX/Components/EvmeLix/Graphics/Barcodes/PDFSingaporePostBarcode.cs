namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a Singapore Post barcode.
	/// </summary>
	public class PDFSingaporePostBarcode : PDFRM4SCCBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFSingaporePostBarcode class.
		/// </summary>
		public PDFSingaporePostBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFSingaporePostBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFSingaporePostBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFSingaporePostBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFSingaporePostBarcode(string data) : this(data, 0, 0)
		{
		}
	}
}
