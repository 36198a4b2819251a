namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Base class for barcodes that can encode ASCII 8-bit binary data.
	/// </summary>
	public abstract class PDF2DBarcode : PDFBarcode
	{
		/// <summary>
		/// The binary data that is to be encoded into a symbol
		/// </summary>
		protected byte[] binaryData;

		/// <summary>
		/// Initializes the default data and dimensions.
		/// </summary>
		public PDF2DBarcode()
		{
			data = null;
			xDimension = 0.864F;
			yDimension = 9;
		}

		/// <summary>
		/// Gets or sets the binary data.  Takes priority over data when set.
		/// </summary>
		/// <value>The binary data.</value>
		public byte[] BinaryData
		{
			get { return binaryData; }
			set { binaryData = value; }
		}

		/// <summary>
		/// Gets the data.  Selected from either binarydata (priority) or data.
		/// </summary>
		/// <returns>A number of bytes representing the data</returns>
		protected byte[] GetData()
		{
			// When binaryData is non-null it is returned as the same array, not a copy, even if it
			// is empty.
			if (binaryData != null)
				return binaryData;
			// The text is only converted to bytes when no binary data is set.
			if (data != null)
				return GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Encode(data);
			return null;
		}

		/// <summary>
		/// Method used for validation of data input.
		/// </summary>
		/// <param name="rawData">The raw data.</param>
		/// <returns>True if data is valid, False if not.</returns>
		protected internal override bool ValidateData(string rawData)
		{
			// All text is accepted here, so input checks are done later when the data is encoded.
			return true;
		}
	}
}
