namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The Kix barcode object. 
	/// This object simplifies the process of creating Kix barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the symbol sequency (tall,short...) 
    /// of the data. Kix supports 5 types of symbols: 
	///	- short bar + offset up
    ///	- short bar + offset down
    ///	- very long bar + no offset
    ///	- long bar + no offset
    ///	- medium bar + no offset
    /// Each character has an encodeing of 4 bars in a 12 vector layout. 
	/// X is the default horizontal dimension of kix barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFKixBarcode:PDFRm4sccBarcode
	{
		/// <summary>
		/// Creates a new Kix barcode. 
		/// </summary>
		public PDFKixBarcode()
		{
		}
		/// <summary>
		/// Creates a new Kix barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFKixBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// A zero start and stop symbol means no framing bars are drawn, unlike the bracket
			// symbols set by the base class.
			startSymbol = '\0';
			stopSymbol = '\0';
		}
		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// Returning null means no check symbol is added, even though the base class computes
			// one.
			return null;
		}
	}
}
