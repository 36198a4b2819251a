/*
 * Produces the symbol string for an eight-digit number on top of PDFCode39Barcode. It computes a
 * check digit, appends it as a ninth decimal digit, converts that number to six base-32 characters
 * and wraps them in '*'. Initialize limits input to digits and loads a table keyed by the 32
 * characters of sessionCount plus '*'. GetBarcodeSymbols calls GetCheckSumSymbols and then
 * GetDataToEncode, so the check digit changes the converted value and is not drawn as a separate
 * symbol. GetBarcodeText puts an "A" before the base class's text.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFCode32Barcode : PDFCode39Barcode
	{
		#region PRIVATE FIELDS
		
		/// private fields ///
		private string sessionCount = "0123456789BCDFGHJKLMNPQRSTUVWXYZ";
		
		#endregion PRIVATE FIELDS		

		#region CONSTRUCTORS
		
		/// constructors ///
		public PDFCode32Barcode(){
			
		}
		
		/// <summary>
		/// Assigns through the Data property rather than passing data to a base constructor.
		/// </summary>
		public PDFCode32Barcode(string data){
			
			this.Data = data;
			
		}
		
		#endregion CONSTRUCTORS

		#region PROTECTED METHODS

		protected override void Initialize()
		{
			startSymbol = '*';
			stopSymbol = '*';
			wideToNarrowRatio = 3.0;			
			// GetCheckSumSymbols reads indexes 0 through 7 directly, and GetDataToEncode parses
			// the whole string as one Int32, so only digits and a requiredLength of 8 are set
			// here.
			allowedSymbols = "0123456789";
			requiredLength = new int[]{8};
			showCheckSum = true;
							
			categoryCollection['0'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('0',0,new byte[]{1,1,1,3,3,1,3,1,1});
			categoryCollection['1'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('1',1,new byte[]{3,1,1,3,1,1,1,1,3});
			categoryCollection['2'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('2',2,new byte[]{1,1,3,3,1,1,1,1,3});
			categoryCollection['3'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('3',3,new byte[]{3,1,3,3,1,1,1,1,1});
			categoryCollection['4'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('4',4,new byte[]{1,1,1,3,3,1,1,1,3});
			categoryCollection['5'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('5',5,new byte[]{3,1,1,3,3,1,1,1,1});
			categoryCollection['6'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('6',6,new byte[]{1,1,3,3,3,1,1,1,1});
			categoryCollection['7'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('7',7,new byte[]{1,1,1,3,1,1,3,1,3});
			categoryCollection['8'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('8',8,new byte[]{3,1,1,3,1,1,3,1,1});
			categoryCollection['9'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('9',9,new byte[]{1,1,3,3,1,1,3,1,1});
			categoryCollection['B'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('B',10,new byte[]{1,1,3,1,1,3,1,1,3});
			categoryCollection['C'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('C',11,new byte[]{3,1,3,1,1,3,1,1,1});
			categoryCollection['D'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('D',12,new byte[]{1,1,1,1,3,3,1,1,3});
			categoryCollection['F'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('F',13,new byte[]{1,1,3,1,3,3,1,1,1});
			categoryCollection['G'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('G',14,new byte[]{1,1,1,1,1,3,3,1,3});
			categoryCollection['H'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('H',15,new byte[]{3,1,1,1,1,3,3,1,1});
			categoryCollection['J'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('J',16,new byte[]{1,1,1,1,3,3,3,1,1});
			categoryCollection['K'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('K',17,new byte[]{3,1,1,1,1,1,1,3,3});
			categoryCollection['L'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('L',18,new byte[]{1,1,3,1,1,1,1,3,3});
			categoryCollection['M'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('M',19,new byte[]{3,1,3,1,1,1,1,3,1});
			categoryCollection['N'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('N',20,new byte[]{1,1,1,1,3,1,1,3,3});
			categoryCollection['P'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('P',21,new byte[]{1,1,3,1,3,1,1,3,1});
			categoryCollection['Q'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('Q',22,new byte[]{1,1,1,1,1,1,3,3,3});
			categoryCollection['R'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('R',23,new byte[]{3,1,1,1,1,1,3,3,1});
			categoryCollection['S'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('S',24,new byte[]{1,1,3,1,1,1,3,3,1});
			categoryCollection['T'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('T',25,new byte[]{1,1,1,1,3,1,3,3,1});
			categoryCollection['U'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('U',26,new byte[]{3,3,1,1,1,1,1,1,3});
			categoryCollection['V'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('V',27,new byte[]{1,3,3,1,1,1,1,1,3});
			categoryCollection['W'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('W',28,new byte[]{3,3,3,1,1,1,1,1,1});
			categoryCollection['X'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('X',29,new byte[]{1,3,1,1,3,1,1,1,3});
			categoryCollection['Y'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('Y',30,new byte[]{3,3,1,1,3,1,1,1,1});
			categoryCollection['Z'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('Z',31,new byte[]{1,3,3,1,3,1,1,1,1});
			categoryCollection['*'] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol('*',0,new byte[]{1,3,1,1,3,1,3,1,1});
		}
		
		/// <summary>
		/// Computes one check digit from the first eight characters, each turned into a digit by
		/// subtracting 48, the code of '0'. Digits at indexes 0, 2, 4 and 6 are added as they are,
		/// while those at 1, 3, 5 and 7 are doubled and their decimal digits summed. Example
		/// "12345678": 1+3+5+7 = 16, and the doubled values 4, 8, 12, 16 give 4+8+3+7 = 22, so
		/// (16+22)%10 = 8 and the result is '8'. Fewer than eight characters throw
		/// IndexOutOfRangeException.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			int even1 = data[0] - 48;
			int odd1 = 2 * (data[1] - 48);

			int even2 = data[2] - 48;
			int odd2 = 2 * (data[3] - 48);

			int even3 = data[4] - 48;
			int odd3 = 2 * (data[5] - 48);

			int even4 = data[6] - 48;
			int odd4 = 2 * (data[7] - 48);
			
			// A doubled digit is at most 18, so x/10 + x%10 is the sum of its digits; for example,
			// 14 counts as 5.
			int oddSum = odd1/10 + odd2/10 + odd3/10 + odd4/10 + odd1%10 + odd2%10 + odd3%10 + odd4%10;
			int evenSum = even1 + even2 + even3 + even4;
			
			int checkSumDigit = (oddSum + evenSum)%10;
			
			return new char[] {(char)(checkSumDigit+48)};
		}
	
		/// <summary>
		/// Example: "12345678" with check digit '8' becomes 123456788, which is "3PRM8N" in base
		/// 32, giving "*3PRM8N*" when start and stop are shown.
		/// </summary>
		protected override string GetBarcodeSymbols()
		{
			string startSymbolStr = (startSymbol == '\0' || !showStartStopCharacters) ? "" : (new string(startSymbol,1));
			string stopSymbolStr = (stopSymbol == '\0' || !showStartStopCharacters) ? "" : (new string(stopSymbol,1));

			char[] checkSumSymbols = null;
			string checkSumSymbolsStr = "";

			checkSumSymbols = GetCheckSumSymbols();
			if (checkSumSymbols != null)
			{
				for(int i=0; i<checkSumSymbols.Length; i++)
				{
					checkSumSymbolsStr = checkSumSymbolsStr + checkSumSymbols[i];
				}
			}

			return startSymbolStr + GetDataToEncode(data + checkSumSymbolsStr) + stopSymbolStr;
		}
	
		/// <summary>
		/// Converts the decimal string to base 32, most significant digit first, and left-pads
		/// it with "0" to six characters. Example: 1000 = 31*32 + 8, which gives "Z8", returned as "0000Z8". Nine
		/// digits stay below Int32.MaxValue, so the parse does not overflow.
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder encodedData = new StringBuilder();

			// Any non-digit makes this parse throw FormatException. A leading zero only gives a
			// smaller value, and PadLeft makes up the missing characters.
			int data = Int32.Parse(originalData);
			// For a value of 0 the loop never runs, and the result is just "000000".
			while (data != 0)
			{
				// Remainders come out least significant first, so each one is inserted at index 0
				// to leave the most significant character first.
				int remainder = data%32;
				data = data/32;
				encodedData.Insert(0, this.sessionCount[remainder]);
			}
			// Six characters are always enough: 32^6 = 1,073,741,824 exceeds 999,999,999, the
			// largest nine-digit input, so the result is never longer than six.
			return encodedData.ToString().PadLeft(6, '0');
		}
		
		protected override string GetBarcodeText()
		{
			// Only the text changes; the symbol string from GetBarcodeSymbols gets no "A".
			return "A" + base.GetBarcodeText();
		}
		#endregion PROTECTED METHODS
	}
}
