namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a KIX barcode.
	/// </summary>
	public class PDFKixBarcode : PDFRM4SCCBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFKixBarcode class.
		/// </summary>
		public PDFKixBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFKixBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFKixBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFKixBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFKixBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			// Called first so the inherited start and stop symbols exist before they are cleared.
			base.Initialize();

			// A '\0' start and stop symbol mean no start and stop bars are drawn.
			startSymbol = '\0';
			stopSymbol = '\0';
		}

		/// <inheritdoc />
		protected internal override char[] GetCheckSumSymbols()
		{
			// The inherited checksum is never added here, even though enableCheckSum stays true
			// from the base class.
			return null;
		}
	}
}
