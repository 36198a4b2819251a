namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The PDFBarcodeQuietZones class represents the quiet zones for all sides of a PDFBarcode instance.
	/// </summary>
	public class PDFBarcodeQuietZones
	{
		/// <summary>
		/// No side is validated, and values are stored exactly as given.
		/// </summary>
		private double left;

		/// <summary>
		/// The right
		/// </summary>
		protected double right;

		/// <summary>
		/// The top
		/// </summary>
		protected double top;

		/// <summary>
		/// The bottom
		/// </summary>
		protected double bottom;

		/// <summary>
		/// Initializes a new PDFBarcodeQuietZones instance.
		/// </summary>
		public PDFBarcodeQuietZones()
		{
		}

		/// <summary>
		/// Gets or sets the left quiet zone of the barcode.
		/// </summary>
		/// <value>The left quiet zone of the barcode.</value>
		public double Left
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}

		/// <summary>
		/// Gets or sets the right quiet zone of the barcode.
		/// </summary>
		/// <value>The right quiet zone of the barcode.</value>
		public double Right
		{
			get
			{
				return this.right;
			}
			set
			{
				this.right = value;
			}
		}

		/// <summary>
		/// Gets or sets the top quiet zone of the barcode.
		/// </summary>
		/// <value>The top quiet zone of the barcode.</value>
		public double Top
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}

		/// <summary>
		/// Gets or sets the bottom quiet zone of the barcode.
		/// </summary>
		/// <value>The bottom quiet zone of the barcode.</value>
		public double Bottom
		{
			get
			{
				return this.bottom;
			}
			set
			{
				this.bottom = value;
			}
		}
	}
}
