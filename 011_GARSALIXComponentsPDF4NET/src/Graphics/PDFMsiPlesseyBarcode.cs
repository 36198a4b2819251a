using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The MSI Plessey barcode object. 
	/// </summary>
	/// <remarks>
	/// The MSI Plessey barcode object. 
	/// This object simplifies the process of creating msic barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the width of the bar.
	/// Each character has an encodeing of 9 bars. 
	/// X is the default horizontal dimension of msic barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </remarks>
	public class PDFMsiPlesseyBarcode : PDF1DBarcode
	{
		/// <summary>
		/// Creates a new MSI Plessey barcode. 
		/// </summary>
		public PDFMsiPlesseyBarcode()
		{
		}
		/// <summary>
		/// Creates a new MSI Plessey barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFMsiPlesseyBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			startSymbol=((char)0xfe);
			stopSymbol=((char)0xff);
			// When this is true the check digit is computed in GetCheckSumSymbols below.
			enableCheckSum=true;
			allowedSymbols="0123456789";
			// Elements are drawn back to back with no gap between characters, so the patterns
			// alone set the spacing.
			intercharacterGapSize=0.0F;
			// Each digit is four pairs, each pair 1,2 or 2,1. Start and stop use their own short
			// patterns.
			lastContainer['0']=new VectorResolver('0',0,new byte[]{1,2,1,2,1,2,1,2});
			lastContainer['1']=new VectorResolver('1',1,new byte[]{1,2,1,2,1,2,2,1});
			lastContainer['2']=new VectorResolver('2',2,new byte[]{1,2,1,2,2,1,1,2});
			lastContainer['3']=new VectorResolver('3',3,new byte[]{1,2,1,2,2,1,2,1});
			lastContainer['4']=new VectorResolver('4',4,new byte[]{1,2,2,1,1,2,1,2});
			lastContainer['5']=new VectorResolver('5',5,new byte[]{1,2,2,1,1,2,2,1});
			lastContainer['6']=new VectorResolver('6',6,new byte[]{1,2,2,1,2,1,1,2});
			lastContainer['7']=new VectorResolver('7',7,new byte[]{1,2,2,1,2,1,2,1});
			lastContainer['8']=new VectorResolver('8',8,new byte[]{2,1,1,2,1,2,1,2});
			lastContainer['9']=new VectorResolver('9',9,new byte[]{2,1,1,2,1,2,2,1});
			lastContainer['\xfe']=new VectorResolver('\xfe',0,new byte[]{2,1});
			lastContainer['\xff']=new VectorResolver('\xff',0,new byte[]{1,2,1});
		}
		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum)
			{
				char[] symbols=new char[1];
				int sum=0;
				// The weights run 2 to 7 from the rightmost digit, then wrap back to 2. Example:
				// "1234" gives 4*2+3*3+2*4+1*5=30, 30%11=8, and 11-8=3 gives the check digit '3'.
				int weigher=2;
				for (int i=data.Length-1; i>=0; i--)
				{
					int value=data[i]-48;
					sum+=value*weigher;
					weigher++;
					if (weigher>7)
					{
						weigher=2;
					}
				}
				// A remainder of 0 gives the check digit '0' instead of 11.
				if (sum % 11 ==0)
				{
					symbols[0]='0';
				}
				else if (sum % 11 ==1)
				{
					// A remainder of 1 gives the check value 10, written as the two digits '1' and '0'.
					symbols=new char[]{'1','0'};
				}
				else
				{
					symbols[0]=(char)(48+(11-(sum % 11)));
				}
				return symbols;
			}
			return null;
		}		
	}
}
