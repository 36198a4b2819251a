namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
	/// The ismn barcode object. 
	/// This object simplifies the process of creating ismn barcodes.
	/// The text of the barcode consist of 9 numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the position 
    /// of the character within the ismn text. Each character has an encode size of 7 units (7bit). 
    /// A unit is a bar or space. 
	/// A bar is dark and a space is white. Each unit takes the size of 1x. 
	/// X is the default horizontal dimension of ismn barcodes. 
	/// The value can be specified from application. The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFIsmnBarcode : PDFEanBarcode
	{
		/// <summary>
		/// Creates a new ismn barcode. 
		/// </summary>
		public PDFIsmnBarcode()
		{
		}
		/// <summary>
		/// Creates a new ismn barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFIsmnBarcode(string data):base(data)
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
			// Nine digits come from the caller. The prefix from GetDataPrefix is kept separate
			// from this count.
			requiredLength = new int[] { 9 };
			groupEncodeCount = 6;
			groupDisplayCount = 6;
		}
		/// <summary>
		/// Gets the data prefix.
		/// </summary>
		/// <returns></returns>
		protected override string GetDataPrefix()
		{
            // The prefix is kept outside the caller's data, so requiredLength counts only the
            // caller's digits.
            return TreeNodeStack.SortEmulator(32907);
		}
	}
}
