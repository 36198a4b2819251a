/*
 * Encodes digit strings as Code 128 set C, where each pair of digits becomes one symbol.
 * Initialize fills the shared barcodeSymbols table, keyed by character, with each symbol's value
 * and width pattern. GetDataToEncode turns the input into one table key per digit pair.
 * GetCheckSumSymbols sums the same pairs, weighted by position, takes the total modulo 103 and
 * maps the remainder back to a symbol with GetSymbolByValue. Both methods pad an odd digit count
 * with a leading '0' after any leading 'ð' characters, and both treat each 'ð' as a single
 * unpaired symbol, so the drawn symbols and the checksum stay in step.
 */
using System.Text;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	///<summary>Implements the Code 128 version C barcode, which encodes alphabet characters pairs.</summary>
	public class PDFCode128CBarcode : PDFCode128Barcode
	{
		///<summary>Contructs a PDF code 128 version C barcode.</summary>
		public PDFCode128CBarcode():base()
		{
		}
	
		///<summary>Contructs a PDF code 128 version C barcode.</summary>
		///<param name="data">Barcode data</param>
		///<param name="left">Left position of the barcode</param>
		///<param name="top">Top position of the barcode</param>
		public PDFCode128CBarcode(string data, double left, double top):base(data,left,top)
		{
		}

		///<summary>Contructs a PDF code 128 version C barcode.</summary>
		///<param name="data">Barcode data</param>
		public PDFCode128CBarcode(string data):this(data,0,0)
		{
		}

		/// <summary>Initializes the object.</summary>
		protected override void Initialize() 
		{
			// The base setup runs first, so the assignments below take effect after it and are the
			// ones this class ends up with.
			base.Initialize ();
		
			startSymbol='þ';
			allowedSymbols="0123456789ð";
		
			// Keys '\0' through 'c' map each character to the value equal to its own code, 0 to
			// 99; this is what lets a digit pair be used directly as a key, so the pair "12"
			// becomes '\x000C' with value 12.
			barcodeSymbols['\0']=new BarcodeSymbol('\0',0,new byte[]{2,1,2,2,2,2});
			barcodeSymbols['\x0001']=new BarcodeSymbol('\x0001',1,new byte[]{2,2,2,1,2,2});
			barcodeSymbols['\x0002']=new BarcodeSymbol('\x0002',2,new byte[]{2,2,2,2,2,1});
			barcodeSymbols['\x0003']=new BarcodeSymbol('\x0003',3,new byte[]{1,2,1,2,2,3});
			barcodeSymbols['\x0004']=new BarcodeSymbol('\x0004',4,new byte[]{1,2,1,3,2,2});
			barcodeSymbols['\x0005']=new BarcodeSymbol('\x0005',5,new byte[]{1,3,1,2,2,2});
			barcodeSymbols['\x0006']=new BarcodeSymbol('\x0006',6,new byte[]{1,2,2,2,1,3});
			barcodeSymbols['\x0007']=new BarcodeSymbol('\x0007',7,new byte[]{1,2,2,3,1,2});
			barcodeSymbols['\x0008']=new BarcodeSymbol('\x0008',8,new byte[]{1,3,2,2,1,2});
			barcodeSymbols['\x0009']=new BarcodeSymbol('\x0009',9,new byte[]{2,2,1,2,1,3});
			barcodeSymbols['\x000A']=new BarcodeSymbol('\x000A',10,new byte[]{2,2,1,3,1,2});
			barcodeSymbols['\x000B']=new BarcodeSymbol('\x000B',11,new byte[]{2,3,1,2,1,2});
			barcodeSymbols['\x000C']=new BarcodeSymbol('\x000C',12,new byte[]{1,1,2,2,3,2});
			barcodeSymbols['\x000D']=new BarcodeSymbol('\x000D',13,new byte[]{1,2,2,1,3,2});
			barcodeSymbols['\x000E']=new BarcodeSymbol('\x000E',14,new byte[]{1,2,2,2,3,1});
			barcodeSymbols['\x000F']=new BarcodeSymbol('\x000F',15,new byte[]{1,1,3,2,2,2});
			barcodeSymbols['\x0010']=new BarcodeSymbol('\x0010',16,new byte[]{1,2,3,1,2,2});
			barcodeSymbols['\x0011']=new BarcodeSymbol('\x0011',17,new byte[]{1,2,3,2,2,1});
			barcodeSymbols['\x0012']=new BarcodeSymbol('\x0012',18,new byte[]{2,2,3,2,1,1});
			barcodeSymbols['\x0013']=new BarcodeSymbol('\x0013',19,new byte[]{2,2,1,1,3,2});
			barcodeSymbols['\x0014']=new BarcodeSymbol('\x0014',20,new byte[]{2,2,1,2,3,1});
			barcodeSymbols['\x0015']=new BarcodeSymbol('\x0015',21,new byte[]{2,1,3,2,1,2});
			barcodeSymbols['\x0016']=new BarcodeSymbol('\x0016',22,new byte[]{2,2,3,1,1,2});
			barcodeSymbols['\x0017']=new BarcodeSymbol('\x0017',23,new byte[]{3,1,2,1,3,1});
			barcodeSymbols['\x0018']=new BarcodeSymbol('\x0018',24,new byte[]{3,1,1,2,2,2});
			barcodeSymbols['\x0019']=new BarcodeSymbol('\x0019',25,new byte[]{3,2,1,1,2,2});
			barcodeSymbols['\x001A']=new BarcodeSymbol('\x001A',26,new byte[]{3,2,1,2,2,1});
			barcodeSymbols['\x001B']=new BarcodeSymbol('\x001B',27,new byte[]{3,1,2,2,1,2});
			barcodeSymbols['\x001C']=new BarcodeSymbol('\x001C',28,new byte[]{3,2,2,1,1,2});
			barcodeSymbols['\x001D']=new BarcodeSymbol('\x001D',29,new byte[]{3,2,2,2,1,1});
			barcodeSymbols['\x001E']=new BarcodeSymbol('\x001E',30,new byte[]{2,1,2,1,2,3});
			barcodeSymbols['\x001F']=new BarcodeSymbol('\x001F',31,new byte[]{2,1,2,3,2,1});
			barcodeSymbols[' ']=new BarcodeSymbol(' ',32,new byte[]{2,3,2,1,2,1});
			barcodeSymbols['!']=new BarcodeSymbol('!',33,new byte[]{1,1,1,3,2,3});
			barcodeSymbols['"']=new BarcodeSymbol('"',34,new byte[]{1,3,1,1,2,3});
			barcodeSymbols['#']=new BarcodeSymbol('#',35,new byte[]{1,3,1,3,2,1});
			barcodeSymbols['$']=new BarcodeSymbol('$',36,new byte[]{1,1,2,3,1,3});
			barcodeSymbols['%']=new BarcodeSymbol('%',37,new byte[]{1,3,2,1,1,3});
			barcodeSymbols['&']=new BarcodeSymbol('&',38,new byte[]{1,3,2,3,1,1});
			barcodeSymbols['\'']=new BarcodeSymbol('\'',39,new byte[]{2,1,1,3,1,3});
			barcodeSymbols['(']=new BarcodeSymbol('(',40,new byte[]{2,3,1,1,1,3});
			barcodeSymbols[')']=new BarcodeSymbol(')',41,new byte[]{2,3,1,3,1,1});
			barcodeSymbols['*']=new BarcodeSymbol('*',42,new byte[]{1,1,2,1,3,3});
			barcodeSymbols['+']=new BarcodeSymbol('+',43,new byte[]{1,1,2,3,3,1});
			barcodeSymbols[',']=new BarcodeSymbol(',',44,new byte[]{1,3,2,1,3,1});
			barcodeSymbols['-']=new BarcodeSymbol('-',45,new byte[]{1,1,3,1,2,3});
			barcodeSymbols['.']=new BarcodeSymbol('.',46,new byte[]{1,1,3,3,2,1});
			barcodeSymbols['/']=new BarcodeSymbol('/',47,new byte[]{1,3,3,1,2,1});
			barcodeSymbols['0']=new BarcodeSymbol('0',48,new byte[]{3,1,3,1,2,1});
			barcodeSymbols['1']=new BarcodeSymbol('1',49,new byte[]{2,1,1,3,3,1});
			barcodeSymbols['2']=new BarcodeSymbol('2',50,new byte[]{2,3,1,1,3,1});
			barcodeSymbols['3']=new BarcodeSymbol('3',51,new byte[]{2,1,3,1,1,3});
			barcodeSymbols['4']=new BarcodeSymbol('4',52,new byte[]{2,1,3,3,1,1});
			barcodeSymbols['5']=new BarcodeSymbol('5',53,new byte[]{2,1,3,1,3,1});
			barcodeSymbols['6']=new BarcodeSymbol('6',54,new byte[]{3,1,1,1,2,3});
			barcodeSymbols['7']=new BarcodeSymbol('7',55,new byte[]{3,1,1,3,2,1});
			barcodeSymbols['8']=new BarcodeSymbol('8',56,new byte[]{3,3,1,1,2,1});
			barcodeSymbols['9']=new BarcodeSymbol('9',57,new byte[]{3,1,2,1,1,3});
			barcodeSymbols[':']=new BarcodeSymbol(':',58,new byte[]{3,1,2,3,1,1});
			barcodeSymbols[';']=new BarcodeSymbol(';',59,new byte[]{3,3,2,1,1,1});
			barcodeSymbols['<']=new BarcodeSymbol('<',60,new byte[]{3,1,4,1,1,1});
			barcodeSymbols['=']=new BarcodeSymbol('=',61,new byte[]{2,2,1,4,1,1});
			barcodeSymbols['>']=new BarcodeSymbol('>',62,new byte[]{4,3,1,1,1,1});
			barcodeSymbols['?']=new BarcodeSymbol('?',63,new byte[]{1,1,1,2,2,4});
			barcodeSymbols['@']=new BarcodeSymbol('@',64,new byte[]{1,1,1,4,2,2});
			barcodeSymbols['A']=new BarcodeSymbol('A',65,new byte[]{1,2,1,1,2,4});
			barcodeSymbols['B']=new BarcodeSymbol('B',66,new byte[]{1,2,1,4,2,1});
			barcodeSymbols['C']=new BarcodeSymbol('C',67,new byte[]{1,4,1,1,2,2});
			barcodeSymbols['D']=new BarcodeSymbol('D',68,new byte[]{1,4,1,2,2,1});
			barcodeSymbols['E']=new BarcodeSymbol('E',69,new byte[]{1,1,2,2,1,4});
			barcodeSymbols['F']=new BarcodeSymbol('F',70,new byte[]{1,1,2,4,1,2});
			barcodeSymbols['G']=new BarcodeSymbol('G',71,new byte[]{1,2,2,1,1,4});
			barcodeSymbols['H']=new BarcodeSymbol('H',72,new byte[]{1,2,2,4,1,1});
			barcodeSymbols['I']=new BarcodeSymbol('I',73,new byte[]{1,4,2,1,1,2});
			barcodeSymbols['J']=new BarcodeSymbol('J',74,new byte[]{1,4,2,2,1,1});
			barcodeSymbols['K']=new BarcodeSymbol('K',75,new byte[]{2,4,1,2,1,1});
			barcodeSymbols['L']=new BarcodeSymbol('L',76,new byte[]{2,2,1,1,1,4});
			barcodeSymbols['M']=new BarcodeSymbol('M',77,new byte[]{4,1,3,1,1,1});
			barcodeSymbols['N']=new BarcodeSymbol('N',78,new byte[]{2,4,1,1,1,2});
			barcodeSymbols['O']=new BarcodeSymbol('O',79,new byte[]{1,3,4,1,1,1});
			barcodeSymbols['P']=new BarcodeSymbol('P',80,new byte[]{1,1,1,2,4,2});
			barcodeSymbols['Q']=new BarcodeSymbol('Q',81,new byte[]{1,2,1,1,4,2});
			barcodeSymbols['R']=new BarcodeSymbol('R',82,new byte[]{1,2,1,2,4,1});
			barcodeSymbols['S']=new BarcodeSymbol('S',83,new byte[]{1,1,4,2,1,2});
			barcodeSymbols['T']=new BarcodeSymbol('T',84,new byte[]{1,2,4,1,1,2});
			barcodeSymbols['U']=new BarcodeSymbol('U',85,new byte[]{1,2,4,2,1,1});
			barcodeSymbols['V']=new BarcodeSymbol('V',86,new byte[]{4,1,1,2,1,2});
			barcodeSymbols['W']=new BarcodeSymbol('W',87,new byte[]{4,2,1,1,1,2});
			barcodeSymbols['X']=new BarcodeSymbol('X',88,new byte[]{4,2,1,2,1,1});
			barcodeSymbols['Y']=new BarcodeSymbol('Y',89,new byte[]{2,1,2,1,4,1});
			barcodeSymbols['Z']=new BarcodeSymbol('Z',90,new byte[]{2,1,4,1,2,1});
			barcodeSymbols['[']=new BarcodeSymbol('[',91,new byte[]{4,1,2,1,2,1});
			barcodeSymbols['\\']=new BarcodeSymbol('\\',92,new byte[]{1,1,1,1,4,3});
			barcodeSymbols[']']=new BarcodeSymbol(']',93,new byte[]{1,1,1,3,4,1});
			barcodeSymbols['^']=new BarcodeSymbol('^',94,new byte[]{1,3,1,1,4,1});
			barcodeSymbols['_']=new BarcodeSymbol('_',95,new byte[]{1,1,4,1,1,3});
			barcodeSymbols['`']=new BarcodeSymbol('`',96,new byte[]{1,1,4,3,1,1});
			barcodeSymbols['a']=new BarcodeSymbol('a',97,new byte[]{4,1,1,1,1,3});
			barcodeSymbols['b']=new BarcodeSymbol('b',98,new byte[]{4,1,1,3,1,1});
			barcodeSymbols['c']=new BarcodeSymbol('c',99,new byte[]{1,1,3,1,4,1});
			// The entries from here on have values outside 0 to 99, so no digit pair can produce
			// their keys; 'þ', with value 105, is the start symbol set above.
			barcodeSymbols['ð']=new BarcodeSymbol('ð',102,new byte[]{4,1,1,1,3,1});
			barcodeSymbols['ú']=new BarcodeSymbol('ú',101,new byte[]{3,1,1,1,4,1});
			barcodeSymbols['û']=new BarcodeSymbol('û',100,new byte[]{1,1,4,1,3,1});
			barcodeSymbols['þ']=new BarcodeSymbol('þ',105,new byte[]{2,1,1,2,3,2});
			// This entry is the only one in the table with value -1 and seven widths rather than
			// six.
			barcodeSymbols['ÿ']=new BarcodeSymbol('ÿ',-1,new byte[]{2,3,3,1,1,1,2});
		}

		protected internal override char[] GetCheckSumSymbols()
		{
			// Returns null when checksums are disabled, and otherwise an array holding one check
			// character.
			if(enableCheckSum)
			{
				// The local startSymbol shadows the field, so this.startSymbol is needed to read
				// the key stored by Initialize.
				BarcodeSymbol startSymbol=(BarcodeSymbol)barcodeSymbols[ this.startSymbol];
				int total=startSymbol.GetValue(); //start symbol checksum
				string dataChecksum=GetDataForChecksum();
				// An odd count of digits is left-padded with "0" so pairs line up with
				// GetDataToEncode; "123" is summed as "01","23".
				if(dataChecksum.Replace("ð","").Length%2==1)
				{
					// The insert index is the number of leading 'ð' characters, so "ð123" becomes
					// "ð0123" and the padding never lands in front of a leading 'ð'.
					dataChecksum=dataChecksum.Insert(dataChecksum.Length-dataChecksum.TrimStart('ð').Length,"0");
				}
				// weight counts every symbol summed so far, 'ð' included, so each symbol's weight
				// is its 1-based position after the start symbol.
				int weight=0;
				for(int t=0;t<dataChecksum.Length;t+=2)
				{
					if(dataChecksum[t]=='ð')
					{
						total+=((BarcodeSymbol)barcodeSymbols['ð']).GetValue() * (++weight);
						// Together with the loop's t+=2, this decrement makes an 'ð' consume one
						// character instead of two.
						t--;
						continue;
					}
					string value=dataChecksum.Substring(t,2);
					// int.Parse throws FormatException on a pair that is not two digits; 'ð' is
					// handled above.
					int v=int.Parse(value);
					// Casting the pair's number to char gives the table key whose value equals
					// that number.
					BarcodeSymbol symbol=(BarcodeSymbol)barcodeSymbols[(char)v];
					// weight advances before the null check, so a pair with no table entry still
					// uses up a position and later weights do not shift.
					weight++;
					if(symbol!=null)
					{
						// Weights are the 1-based symbol positions. For "1234" with start 105: 105 +
						// 12*1 + 34*2 = 185, and 185 % 103 = 82.
						total+=symbol.GetValue() * weight;
					}
				}
				total%=103;
				char checksymbol;
				// The remainder, 0 to 102, is turned back into its table key; in the example above
				// that is the symbol with value 82.
				checksymbol=GetSymbolByValue(total);
				char[] cs={checksymbol};
				return cs;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the raw data unchanged; because the method is virtual, a derived class can
		/// change the string that is summed while GetDataToEncode still receives its own input.
		/// </summary>
		protected internal virtual string GetDataForChecksum()
		{
			return data;
		}

		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder sb=new StringBuilder();
			string chkData= originalData;
			// Uses the same odd-length padding as GetCheckSumSymbols, so the symbols drawn match
			// the pairs summed; an empty string yields an empty result.
			if(originalData.Replace("ð","").Length%2==1)
			{
				chkData=chkData.Insert(chkData.Length-chkData.TrimStart('ð').Length,"0");
			}
			for(int i=0;i<chkData.Length;i+=2)
			{
				if(chkData[i]=='ð')
				{
					sb.Append('ð');
					// As in the checksum loop, the decrement makes an 'ð' advance the index by
					// one.
					i--;
					continue;
				}
				string value=chkData.Substring(i,2);
				// Each pair becomes the char whose code is its number, so "1234" gives '\x000C'
				// and '\x0022'; an 'ð' between the two digits of a pair, as in "1ð2", produces the
				// pair "1ð", and int.Parse throws FormatException.
				char barVal=(char)int.Parse(value);
				sb.Append(barVal);
			}

			return sb.ToString();
		}
	}
}
