using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The Leitcode barcode object. 
	/// This object simplifies the process of creating Leitcode barcodes.
	/// The text of the barcode consist of 13 numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the position 
	/// of the character within the Leitcode text. Each character has an encode size of 7 units (7bit). 
	/// A unit is a bar or space. 
	/// A bar is dark and a space is white. Each unit takes the size of 1x. 
	/// X is the default horizontal dimension of Leitcode barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFLeitcodeBarcode:PDFCode25InterleavedBarcode
	{
		/// <summary>
		/// Creates a new Leitcode barcode. 
		/// </summary>
		public PDFLeitcodeBarcode()
		{
		}
		/// <summary>
		/// Creates a new Leitcode barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFLeitcodeBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// Thirteen data digits plus one check digit give the fourteen characters that
			// GetBarcodeText slices.
			requiredLength=new int[]{13};
			showCheckSum=true;
		}
		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal override char[] GetCheckSumSymbols()
		{			
			char[] symbols=new char[1];
			int sum=0;
			// The weights alternate 4, 9, 4, ... starting from the first digit. Example:
			// "1000000000000" sums to 4, giving the check digit 6.
			int[] weigths=new int[]{4,9};
			for (int i=0;i<data.Length;i++)
			{
				sum+=(data[i]-48)*weigths[i%2];
			}
			sum%=10;
			// The outer modulo maps a sum ending in 0 to 0 rather than 10, so the result is always
			// one digit.
			sum=(10-sum)%10;
			symbols[0]=(char)(48+sum);
			return symbols;
		}
		/// <summary>
		/// Gets the barcode text.
		/// </summary>
		/// <returns></returns>
		protected override string GetBarcodeText()
		{
			string text=base.GetBarcodeText();
            // This needs at least fourteen characters and splits them 5, 3, 3, 2, 1. Shorter text
            // throws ArgumentOutOfRangeException.
            text = text.Substring(0, 5) + TreeNodeStack.SortEmulator(24328) + text.Substring(5, 3) + TreeNodeStack.SortEmulator(17285) + text.Substring(8, 3) + TreeNodeStack.SortEmulator(24328) + text.Substring(11, 2) + TreeNodeStack.SortEmulator(17285) + text.Substring(13, 1);
			return text;
		}
	}
}
