namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The Singapore Post barcode object. 
	/// This object simplifies the process of creating Singapore Post barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the symbol sequency (tall,short...) 
	/// of the data. Singapore Post barcode supports 5 types of encodes: 
	///	- short bar + offset up
	///	- short bar + offset down
	///	- very long bar + no offset
	///	- long bar + no offset
	///	- medium bar + no offset
	/// Each character has an encodeing of 4 bars in a 12 vector layout. 
	/// X is the default horizontal dimension of Singapore Post barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFSingaporePostBarcode:PDFRm4sccBarcode
	{
		/// <summary>
		/// Creates a new Singapore Post barcode. 
		/// </summary>
		public PDFSingaporePostBarcode()
		{
		}
		/// <summary>
		/// Creates a new Singapore Post barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFSingaporePostBarcode(string data):base(data)
		{
		}
	}
}
