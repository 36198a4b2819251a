namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Base of the two-dimensional barcodes (QR, DataMatrix); they draw their own module grid.
	/// </summary>
	public abstract class PDFBidimensionalBarcode : PDFBarcode
	{
		// Binary data; when set it is encoded instead of Data.
		internal byte[] alternateData;

		protected PDFBidimensionalBarcode()
		{
			this.Initialize();
		}

		/// <summary>
		/// The bytes to encode: the binary data when set, else Data in ISO-8859-1.
		/// </summary>
		internal byte[] GetData()
		{
			return this.alternateData ?? System.Text.Encoding.GetEncoding(28591).GetBytes(this.Data ?? "");
		}
	}
}
