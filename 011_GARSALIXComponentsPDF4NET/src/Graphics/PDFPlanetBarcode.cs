namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Win;
    
    /// <summary>
	/// The Planet barcode object. 
	/// This object simplifies the process of creating planet barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the width of the bar.
	/// Each character has an encodeing of 5 bars separated by 4 spaces. In the case of Planet barcode, each unit used for barcode generation has the same size. 
	/// X is the default horizontal dimension of Planet barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time.
	/// </summary>
	public class PDFPlanetBarcode:PDFPostalBarcode
	{
		/// <summary>
		/// Creates a new Planet barcode. 
		/// </summary>
		public PDFPlanetBarcode()
		{
		}
		/// <summary>
		/// Creates a new Planet barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFPlanetBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// '*' is both the start and the stop symbol and is drawn as a single tall bar.
			startSymbol=stopSymbol=((char)0x2a);
			enableCheckSum=true;
			allowedSymbols="0123456789";
			// Only twelve or fourteen data digits are accepted. The check digit is added after
			// them.
			requiredLength=new int[]{12,14};			
			//--------------------------------------------------------------
			lastContainer['0']=new IconSet('0',0,new byte[]{1,1,2,2,2});
			lastContainer['1']=new IconSet('1',1,new byte[]{2,2,2,1,1});
			lastContainer['2']=new IconSet('2',2,new byte[]{2,2,1,2,1});
			lastContainer['3']=new IconSet('3',3,new byte[]{2,2,1,1,2});
			lastContainer['4']=new IconSet('4',4,new byte[]{2,1,2,2,1});
			lastContainer['5']=new IconSet('5',5,new byte[]{2,1,2,1,2});
			lastContainer['6']=new IconSet('6',6,new byte[]{2,1,1,2,2});
			lastContainer['7']=new IconSet('7',7,new byte[]{1,2,2,2,1});
			lastContainer['8']=new IconSet('8',8,new byte[]{1,2,2,1,2});
			lastContainer['9']=new IconSet('9',9,new byte[]{1,2,1,2,2});
			lastContainer['*']=new IconSet('*',0,new byte[]{2});
		}
		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		/// <remarks>Check sum is Mod-10 (<see href="http://en.wikipedia.org/wiki/PLANET_(barcode)">source</see>).
		/// </remarks>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum)
			{
				char[] symbols=new char[1];
				int sum=0;
				// The digits are summed without weights. Example: "12345" sums to 15, giving the
				// check digit 5, which brings the total to 20.
				for (int i=data.Length-1;i>=0;i--)
				{
					int value=data[i]-48;
					sum+=value;
				}
				// A total that is already a multiple of 10 gives '0' instead of 10.
				if (sum % 10 ==0)
				{
					symbols[0]='0';
				}
				else
				{
					symbols[0]=(char)(48+(10-(sum % 10)));
				}
				return symbols;
			}
			return null;
		}		
	}
}
