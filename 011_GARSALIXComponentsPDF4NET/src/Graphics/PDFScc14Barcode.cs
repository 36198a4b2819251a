namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Win;
    
    /// <summary>
	/// The Scc-14 barcode object. 
	/// This object simplifies the process of creating Scc-14 barcodes.
	/// The text of the barcode consist of 14 numeric characters. 
	/// Each character is part of a data set. A set consist of encoded numbers. 
    /// The encoding is determined by Code128C.
    /// A unit is a bar or space. 
	/// A bar is dark and a space is white. Each unit takes the size of 1x. 
	/// X is the default horizontal dimension of Scc-14 barcodes. The value can be specified from application. 
    /// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
    /// There are two important things to know about the Code 128C symbology (used in SCC-14).
    /// 1. First: GTIN numbers (SSCC's are encoded in GTIN-14 format) are encoded in pairs of 2 digits in the Code128-C. This
    /// means that there must be an even number of digits in the Code.
	///2. Second: All Code128-C Data MUST ALWAYS beggin with a C character set switch character -> CODE(Ï) 
	/// If at any time the data is edited and the above two things are not complied with, resultant barcodes may not scan!
	/// Some printers (3nines), army barcode-rfid, webSSCCBarcodeGenerator etc take into acount the above problems for you. 
	/// But you must be aware that the SSCC without an even number nor a CODE(Ï) is NOT a complete SSCC-14 code!
	/// PDF4NET's Scc-14 barcode object solves for you both issues listed above. 
	/// </summary>
	public class PDFScc14Barcode:PDFCode128CBarcode
	{
		/// <summary>
		/// Creates a new Scc-14 barcode. 
		/// </summary>
		public PDFScc14Barcode()
		{
		}
		/// <summary>
		/// Creates a new Scc-14 barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFScc14Barcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			this.allowedSymbols="0123456789";
			// Thirteen digits are required. The check digit makes the fourteenth.
			this.requiredLength=new int[]{13};
			this.showCheckSum=true;
			this.enableCheckSum=true;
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
				// The weights alternate 3, 1, 3, ... from the rightmost digit. Example:
				// "0000000000001" sums to 3, giving the check digit 7.
				bool weigher3=true;
				for (int i=data.Length-1;i>=0;i--)
				{
					int width=weigher3?3:1;
					int value=data[i]-48;			//It is supposed that all characters in data are '0' - '9'
					sum+=value*width;
					weigher3=!weigher3;
				}
				//Calculates the check digit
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
		/// <summary>
		/// Gets the barcode text.
		/// </summary>
		/// <returns></returns>
		protected override string GetBarcodeText()
		{			
			string checkSumData="";
			if (showCheckSum)
			{
				char[] cks=GetCheckSumSymbols();
				if (cks !=null)
				{
					checkSumData=new string(cks[0],1);
				}
			}
            return TreeNodeStack.SortEmulator(33011) + data + checkSumData;
		}
		/// <summary>
		/// Gets the barcode symbols.
		/// </summary>
		/// <returns></returns>
		protected override string GetBarcodeSymbols()
		{
			string startSym=this.startSymbol==((char)0) || (!showStartStopCharacters)?"":new string(this.startSymbol,1);
			string stopSym=this.stopSymbol==((char)0) || (!showStartStopCharacters)?"":new string(this.stopSymbol,1);
			// 0xf0 selects code set C before any data, so the digits are encoded in pairs.
			string codeSetSymbol=new string((char)0xf0,1);	//Always use Code128C
            // This requires enableCheckSum to be true. Otherwise GetCheckSumSymbols returns null
            // and indexing it throws.
            string checkSumSymbol = new string(GetCheckSumSymbols()[0], 1);
            // The fixed string goes between the code-set switch and the data. The check digit goes
            // before the stop symbol.
            return startSym + codeSetSymbol + TreeNodeStack.SortEmulator(33020) + data + checkSumSymbol + stopSym;
        }		
	}
}
