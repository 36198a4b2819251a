namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Base of the two-dimensional barcodes (QR, DataMatrix); they draw their own module grid.
	/// </summary>
	public abstract class PDFBidimensionalBarcode : PDFBarcode
	{
		protected PDFBidimensionalBarcode()
		{
			this.Initialize();
		}
	}
}
