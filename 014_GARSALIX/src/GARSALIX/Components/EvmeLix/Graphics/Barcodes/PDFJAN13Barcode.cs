namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a JAN13 barcode.
	/// </summary>
	public class PDFJAN13Barcode : PDFEANBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFJAN13Barcode class.
		/// </summary>
		public PDFJAN13Barcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFJAN13Barcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFJAN13Barcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFJAN13Barcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFJAN13Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			// Called first so the settings below replace the inherited EAN defaults.
			base.Initialize();

			separateCheckDigit = false;
			splitData = true;
			// Ten digits are entered because this prefix has two digits rather than three, so the
			// total before the check digit is still twelve.
			requiredLength = new int[] { 10 };
			groupEncodeCount = 6;
			groupDisplayCount = 6;
		}

		/// <inheritdoc />
		protected override string GetDataPrefix()
		{
			// This two-digit prefix is placed before the ten entered digits.
			return "49";
		}
	}
}
