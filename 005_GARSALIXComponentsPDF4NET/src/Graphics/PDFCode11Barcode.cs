using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDFCode11Barcode represents a Code-11 barcode.
	/// <para/>
	/// Inherits from PDF1DBarcode.
	/// </summary>
	public class PDFCode11Barcode : PDF1DBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFCode11Barcode class.
		/// </summary>
		public PDFCode11Barcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFCode11Barcode class.
		/// </summary>
		/// <param name="data">The data.</param>
		public PDFCode11Barcode(string data) : base(data)
		{
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected override void Initialize()
		{
			//Initialize the start & stop symbol, allowed barcode symbols, need check sum and the encoding table
			this.startSymbol = '*';
			// The same '*' symbol opens and closes the barcode.
			this.stopSymbol = '*';
			this.allowedSymbols = "0123456789-";
			// Code 11 is created with check symbols on by default.
			this.enableCheckSum = true;

			// Values 0 to 10 are the weights used in the check sums. '-' stands for 10.
			categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 1, 2 });
			categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 1, 1, 1, 2 });
			categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 2, 1, 1, 2 });
			categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 2, 1, 1, 1 });
			categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 2, 1, 2 });
			categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 2, 1, 1 });
			categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
			categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 2, 2 });
			categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
			categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 1, 1, 1 });
			categoryCollection['-'] = new BarcodeSymbol('-', 10, new byte[] { 1, 1, 2, 1, 1 });
			categoryCollection['*'] = new BarcodeSymbol('*', 0, new byte[] { 1, 1, 2, 2, 1 });
		}

		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (this.enableCheckSum)
			{
				//Compute the C check symbol, then the K check symbol.
				char cCheck = '\0';
				char kCheck = '\0';
				int sum = 0;
				string text = this.data;
				int length = text.Length;
				for (int i = 0; i < length; i++)
				{
					// Weights run from 1 at the rightmost character up to 10, then repeat. For
					// example, "123" gives 1*3 + 2*2 + 3*1 = 10, which maps to '-'.
					int weight = (length - i) % 10;
					if (weight == 0) weight = 10;
					BarcodeSymbol item = this.categoryCollection[text[i]];
					if (item != null)
					{
						sum += item.Value * weight;
					}
				}
				// The remainder 0 to 10 is mapped back to a symbol by its value.
				sum = sum % 11;
				cCheck = this.GetSymbolByValue(sum);
				if (cCheck != '\0')
					text += cCheck.ToString();
				// The second check symbol is added only when the data plus the first check symbol
				// reach 10 characters. Its weights cycle from 1 to 9 and include that first check
				// symbol.
				if (text.Length >= 10)
				{
					sum = 0;
					length = text.Length;
					for (int i = 0; i < length; i++)
					{
						int weight = (length - i) % 9;
						if (weight == 0) weight = 9;
						BarcodeSymbol item = this.categoryCollection[text[i]];
						if (item != null)
						{
							sum += item.Value * weight;
						}
					}
					sum = sum % 11;
					kCheck = this.GetSymbolByValue(sum);
				}
				int count = 1;
				if (kCheck != '\0') count++;
				char[] checkSymbols = new char[count];
				checkSymbols[0] = cCheck;
				if (kCheck != '\0') checkSymbols[1] = kCheck;
				return checkSymbols;
			}
			else
				return null;
		}
	}
}
