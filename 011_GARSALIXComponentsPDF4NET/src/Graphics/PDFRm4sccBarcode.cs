namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
	/// The Rm4scc barcode object. 
	/// This object simplifies the process of creating Rm4scc barcodes.
	/// The text of the barcode consist of varying numeric characters. 
	/// Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the symbol sequency (tall,short...) 
	/// of the data. Rm4scc supports 5 types of encodes: 
	///	- short bar + offset up
	///	- short bar + offset down
	///	- very long bar + no offset
	///	- long bar + no offset
	///	- medium bar + no offset
	/// Each character has an encodeing of 4 bars in a 12 vector layout. 
	/// X is the default horizontal dimension of Rm4scc barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time. 
	/// </summary>
	public class PDFRm4sccBarcode:PDFPostalBarcode
	{
		/// <summary>
		/// Rows are indexed by the summed high bytes mod 6, and columns by the summed low bytes mod
		/// 6. Entry [r][c] must be the character whose value is 0x0r0c.
		/// </summary>
		private char[][] pathID;
		/// <summary>
		/// Creates a new Rm4scc barcode. 
		/// </summary>
		public PDFRm4sccBarcode()
		{
		}
		/// <summary>
		/// Creates a new Rm4scc barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFRm4sccBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			startSymbol='(';
			stopSymbol=')';
			enableCheckSum=true;
            allowedSymbols = TreeNodeStack.SortEmulator(32938);
			pathID=new char[][]{new char[]
            {'Z', 'U', 'V', 'W', 'X', 'Y'},
            new char[]
            {'5', '0', '1', '2', '3', '4'},
            new char[]
            {'B', '6', '7', '8', '9', 'A'}, 
            new char[]
            {'H', 'C', 'D', 'E', 'F', 'G'}, 
            new char[]
            {'N', 'I', 'J', 'K', 'L', 'M'}, 
            new char[]
            {'T', 'O', 'P', 'Q', 'R', 'S'}};
			//-I-------------------------------
			lastContainer['0']=new IconSet('0',0x101,new byte[]{0,0,2,2});
			lastContainer['1']=new IconSet('1',0x102,new byte[]{0,6,3,2});
			lastContainer['2']=new IconSet('2',0x103,new byte[]{0,6,2,3});
			lastContainer['3']=new IconSet('3',0x104,new byte[]{6,0,3,2});
			lastContainer['4']=new IconSet('4',0x105,new byte[]{6,0,2,3});
			lastContainer['5']=new IconSet('5',0x100,new byte[]{6,6,3,3});
			lastContainer['6']=new IconSet('6',0x201,new byte[]{0,3,6,2});
			lastContainer['7']=new IconSet('7',0x202,new byte[]{0,2,0,2});
			lastContainer['8']=new IconSet('8',0x203,new byte[]{0,2,6,3});
			lastContainer['9']=new IconSet('9',0x204,new byte[]{6,3,0,2});
			lastContainer['A']=new IconSet('A',0x205,new byte[]{6,3,6,3});
			lastContainer['B']=new IconSet('B',0x200,new byte[]{6,2,0,3});
			lastContainer['C']=new IconSet('C',0x301,new byte[]{0,3,2,6});
			lastContainer['D']=new IconSet('D',0x302,new byte[]{0,2,3,6});
			lastContainer['E']=new IconSet('E',0x303,new byte[]{0,2,2,0});
			lastContainer['F']=new IconSet('F',0x304,new byte[]{6,3,3,6});
			lastContainer['G']=new IconSet('G',0x305,new byte[]{6,3,2,0});
			lastContainer['H']=new IconSet('H',0x300,new byte[]{6,2,3,0});
			lastContainer['I']=new IconSet('I',0x401,new byte[]{3,0,6,2});
			lastContainer['J']=new IconSet('J',0x402,new byte[]{3,6,0,2});
			lastContainer['K']=new IconSet('K',0x403,new byte[]{3,6,6,3});
			lastContainer['L']=new IconSet('L',0x404,new byte[]{2,0,0,2});
			lastContainer['M']=new IconSet('M',0x405,new byte[]{2,0,6,3});
			lastContainer['N']=new IconSet('N',0x400,new byte[]{2,6,0,3});
			lastContainer['O']=new IconSet('O',0x501,new byte[]{3,0,2,6});
			lastContainer['P']=new IconSet('P',0x502,new byte[]{3,6,3,6});
			lastContainer['Q']=new IconSet('Q',0x503,new byte[]{3,6,2,0});
			lastContainer['R']=new IconSet('R',0x504,new byte[]{2,0,3,6});
			lastContainer['S']=new IconSet('S',0x505,new byte[]{2,0,2,0});
			lastContainer['T']=new IconSet('T',0x500,new byte[]{2,6,3,0});
			lastContainer['U']=new IconSet('U',0x001,new byte[]{3,3,6,6});
			lastContainer['V']=new IconSet('V',0x002,new byte[]{3,2,0,6});
			lastContainer['W']=new IconSet('W',0x003,new byte[]{3,2,6,0});
			lastContainer['X']=new IconSet('X',0x004,new byte[]{2,3,0,6});
			lastContainer['Y']=new IconSet('Y',0x005,new byte[]{2,3,6,0});
			lastContainer['Z']=new IconSet('Z',0x000,new byte[]{2,2,0,0});
			lastContainer['(']=new IconSet('(',0x000,new byte[]{3});
			lastContainer[')']=new IconSet(')',0x000,new byte[]{2});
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
				int sumx=0;
				int sumy=0;
				for (int i=0;i<data.Length;i++)
				{
					// This cast assumes every data character maps to an IconSet entry in
					// lastContainer.
					IconSet iset=(IconSet)lastContainer[data[i]];
					// Example: "01" gives rows 1+1=2 and columns 1+2=3, so pathID[2][3] is '8'.
					sumx+=(iset.AddBuilder & 0xff00) >> 8;		//hight byte
					sumy+=iset.AddBuilder &  0xff;				//low byte
				}
				sumx%=6;
				sumy%=6;
				symbols[0]=pathID[sumx][sumy];
				return symbols;
			}
			return null;
		}
	}
}
