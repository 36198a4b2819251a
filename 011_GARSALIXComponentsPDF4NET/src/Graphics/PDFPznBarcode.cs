using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The PZN barcode object. 
	/// This object simplifies the process of creating Pzn barcodes.
	/// The text of the barcode consist of 6 numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the position 
	/// of the character within the Pzn text. Each character has an encode size of 9 units (7bit + 2 spaces). 
	/// A unit is a bar or space. 
	/// A bar is dark and a space is white. Each unit takes the size of 1x. 
	/// X is the default horizontal dimension of Pzn barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFPznBarcode:PDFCode39Barcode
	{
		/// <summary>
		/// Creates a new pzn barcode. 
		/// </summary>
		public PDFPznBarcode()
		{
		}
		/// <summary>
		/// Creates a new pzn barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFPznBarcode(string data)
		{
			// This constructor does not chain to base(data). It assigns Data through the property
			// instead.
			this.Data=data;
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			allowedSymbols="0123456789";
			// Six digits are required. The check digit and the prefix added in GetBarcodeText are
			// not counted here.
			requiredLength=new int[]{6};
			showCheckSum=true;
		}
		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal override char[] GetCheckSumSymbols()
		{			
			int sum=0;
			// The weights start at 2 and rise by one per encoded character, using each element's
			// value. Example: if the encoded values are 1 to 6, the sum is 2+6+12+20+30+42=112,
			// and 112%11=2.
			int weigher=1+1;
			string dataToEncode=this.GetDataToEncode(data);
			for (int i=0;i<dataToEncode.Length;i++)
			{
				VectorResolver encodeElement=lastContainer[dataToEncode[i]];
				sum+=(encodeElement.AddBuilder)*weigher;
				weigher++;
			}
			sum%=11;
			// A remainder of 10 has no single-digit symbol, so null is returned and no check
			// character is drawn.
			if (sum !=10)
			{
				char symbol=GetSymbolByValue(sum);
				if (symbol !=((char)0))
				{
					return new char[]{symbol};
				}
			}
			return null;
		}
		/// <summary>
		/// Gets the barcode symbols.
		/// </summary>
		/// <returns></returns>
		protected override string GetBarcodeSymbols()
		{
            // A fixed string is inserted at index 1, right after the start symbol, so it is
            // encoded ahead of the data.
            return base.GetBarcodeSymbols().Insert(1, TreeNodeStack.SortEmulator(32926));
		}
		/// <summary>
		/// Gets the barcode text.
		/// </summary>
		/// <returns></returns>
		protected override string GetBarcodeText()
		{
			char checkSumSymbol=((char)0);
			if (showCheckSum)
			{
				char[] cks=GetCheckSumSymbols();
				if (cks !=null)
				{
					checkSumSymbol=cks[0];
				}
			}
            string result = TreeNodeStack.SortEmulator(32929) + data;
			// The check character is appended only when one was found. When the remainder is 10,
			// the text ends with the data.
			if (checkSumSymbol !=((char)0))
			{				
				result += checkSumSymbol.ToString();
			}
			return result;
		}
	}	
}
