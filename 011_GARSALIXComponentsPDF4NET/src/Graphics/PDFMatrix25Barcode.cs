using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The Matrix25 barcode object. 
	/// This object simplifies the process of creating Matrix25 barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the width of the bar.
	/// Each character has an encodeing of 5 bars separated by 4 spaces. The size of a bar (narrow/width) is 
	/// determined by the wide-to-narrow ratio. 
	/// X is the default horizontal dimension of Matrix25 barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFMatrix25Barcode:PDFCode25Barcode
	{
		/// <summary>
		/// Creates a new Matrix25 barcode. 
		/// </summary>
		public PDFMatrix25Barcode()
		{
		}
		/// <summary>
		/// Creates a new Matrix25 barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFMatrix25Barcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			// Start and stop share one symbol, so they draw the same pattern at both ends.
			this.startSymbol=this.stopSymbol=((char)0xff);
			allowedSymbols="0123456789";
			wideToNarrowRatio=2.0;
			// In each digit pattern a 1 is narrow and a 2 is wide. Every digit has exactly two
			// wide elements out of five.
			lastContainer['0']=new VectorResolver('0',0,new byte[]{1,1,2,2,1});
			lastContainer['1']=new VectorResolver('1',1,new byte[]{2,1,1,1,2});
			lastContainer['2']=new VectorResolver('2',2,new byte[]{1,2,1,1,2});
			lastContainer['3']=new VectorResolver('3',3,new byte[]{2,2,1,1,1});
			lastContainer['4']=new VectorResolver('4',4,new byte[]{1,1,2,1,2});
			lastContainer['5']=new VectorResolver('5',5,new byte[]{2,1,2,1,1});
			lastContainer['6']=new VectorResolver('6',6,new byte[]{1,2,2,1,1});
			lastContainer['7']=new VectorResolver('7',7,new byte[]{1,1,1,2,2});
			lastContainer['8']=new VectorResolver('8',8,new byte[]{2,1,1,2,1});
			lastContainer['9']=new VectorResolver('9',9,new byte[]{1,2,1,2,1});
			// The value 0 here is never used by a check sum. This class sets no check-sum
			// override, so the entry only draws the framing pattern.
			lastContainer['\xff']=new VectorResolver('\xff',0,new byte[]{2,1,1,1,1});
		}		
	}
}
