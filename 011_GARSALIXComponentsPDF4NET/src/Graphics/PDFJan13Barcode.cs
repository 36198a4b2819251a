namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The Jan-13 barcode object. 
	/// This object simplifies the process of creating jan barcodes.
	/// The text of the barcode consist of 13 numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the position 
    /// of the character within the jan text. Each character has an encode size of 7 units (7bit). 
    /// A unit is a bar or space. 
	/// A bar is dark and a space is white. Each unit takes the size of 1x. 
	/// X is the default horizontal dimension of jan barcodes. 
	/// The value can be specified from application. The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFJan13Barcode: PDFEanBarcode
	{
		/// <summary>
		/// Creates a new jan barcode. 
		/// </summary>
		public PDFJan13Barcode()
		{
		}
		/// <summary>
		/// Creates a new jan barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFJan13Barcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			separateCheckDigit = false;
			splitData = true;
			// Ten digits come from the caller. With the two-digit prefix from GetDataPrefix that
			// makes twelve digits.
			requiredLength = new int[] { 10 };
			groupEncodeCount = 6;
			groupDisplayCount = 6;
		}
		/// <summary>
		/// Gets the data prefix.
		/// </summary>
		/// <returns></returns>
		protected override string GetDataPrefix()
		{
			// This prefix is not counted in requiredLength. A longer or shorter prefix shifts the
			// total digit count.
			return "49";
		}
	}	
}
