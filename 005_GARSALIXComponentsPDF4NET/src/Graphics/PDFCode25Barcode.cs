/*
 * Draws a digit barcode whose elements are each either narrow or wide, with the wide width set by
 * a ratio rather than by the pattern numbers. Initialize fills categoryCollection with the digit,
 * start and stop patterns, and GetCheckSumSymbols derives one check digit from data.
 * GetSymbolWidth and DrawSymbol read the same table and ratio, so the measured width and the drawn
 * width agree.
 */
using GARSALIX.Components.PDF4NET.NetStandard;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	
	public class PDFCode25Barcode:PDF1DBarcode
	{
		
		virtual public double WideToNarrowRatio
		{
			get
			{
				return wideToNarrowRatio;
			}
			
			set
			{
				wideToNarrowRatio = value;
			}
			
		}
		/// <summary>
		/// Wide elements are drawn at this multiple of the narrow width; Initialize sets it to 3.
		/// </summary>
		protected double wideToNarrowRatio;
		
		
		public PDFCode25Barcode():base()
		{
		}
		
		public PDFCode25Barcode(string data):base(data)
		{
		}
		
		protected override void Initialize()
		{
			startSymbol = 'þ';
			stopSymbol = 'ÿ';
			allowedSymbols = "0123456789";
			wideToNarrowRatio = 3d;

			// Patterns use 1 for narrow and 3 for wide, but DrawSymbol only checks whether an
			// element is above 1. The drawn wide width therefore comes from wideToNarrowRatio, not
			// from the 3.
			this.categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[]{ 1, 1, 1, 1, 3, 1, 3, 1, 1 });
			this.categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[]{ 3, 1, 1, 1, 1, 1, 1, 1, 3 });
			this.categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[]{ 1, 1, 3, 1, 1, 1, 1, 1, 3 });
			this.categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[]{ 3, 1, 3, 1, 1, 1, 1, 1, 1 });
			this.categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[]{ 1, 1, 1, 1, 3, 1, 1, 1, 3 });
			this.categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[]{ 3, 1, 1, 1, 3, 1, 1, 1, 1 });
			this.categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[]{ 1, 1, 3, 1, 3, 1, 1, 1, 1 });
			this.categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[]{ 1, 1, 1, 1, 1, 1, 3, 1, 3 });
			this.categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[]{ 3, 1, 1, 1, 1, 1, 3, 1, 1 });
			this.categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[]{ 1, 1, 3, 1, 1, 1, 3, 1, 1 });
			this.categoryCollection['þ'] = new BarcodeSymbol('þ', 0, new byte[]{ 3, 1, 3, 1, 1 });
			this.categoryCollection['ÿ'] = new BarcodeSymbol('ÿ', 0, new byte[]{ 3, 1, 1, 1, 3 });
		}
		
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum)
			{
				char[] toReturn = new char[1];
				int checkSum = 0;
				bool isOdd = true;
				// Weights run 3, 1, 3, ... starting from the rightmost digit, and the check digit
				// brings the total up to a multiple of 10. For "123": 3*3 + 2*1 + 1*3 = 14, 14 %
				// 10 = 4, so the check digit is '6'; a sum ending in 0 gives '0'.
				for (int i = data.Length - 1; i >= 0; i--)
				{
					int W = isOdd?3:1;
					// data is assumed to hold only digits; any other character contributes its
					// code's distance from '0'.
					int digit = data[i] - '0';
					checkSum += digit*W;
					isOdd = !isOdd;
				}
				if (checkSum%10 == 0)
				{
					toReturn[0] = '0';
				}
				else
				{
					toReturn[0] = (char) ('0' + (10 - (checkSum%10)));
				}
				return toReturn;
			}
			else
				return null;
		}
		
		internal override double GetSymbolWidth(char activeManager)
		{
			BarcodeSymbol item = this.categoryCollection[activeManager];
			if (item == null)
			{
				// An unknown character measures 0, just as DrawSymbol draws nothing for it and
				// returns 0.
				return 0;
			}
			return item.ResolvePartition(this.wideToNarrowRatio);
		}
		
		internal override double DrawSymbol(char activeManager, double parentSyncObject, double currentHandler, double variableInstance, double parentUri)
		{
			BarcodeSymbol item = this.categoryCollection[activeManager];
			double initialX = parentSyncObject;
			// The symbol is drawn at left plus the given offset, but the return value subtracts
			// both again, so callers get only the width this symbol used.
			parentSyncObject = left + parentSyncObject;
			if (item != null)
			{
				for (int i = 0; i < item.ClearEditor.Length; i++)
				{
					// Even indices are bars and get drawn; odd indices are gaps that only move x
					// forward. Each bar is narrowed by barWidthReduction and shifted right by half
					// of it, so it stays centred in its slot while x still advances by the full
					// width.
					if (i%2 == 0)
					{
						if (item.ClearEditor[i] > 1)
						{
							syncObjectToken.ResolvePartition(parentSyncObject + barWidthReduction/2, currentHandler, parentUri*wideToNarrowRatio - barWidthReduction, variableInstance, barColor);
							parentSyncObject += parentUri*wideToNarrowRatio;
						}
						else
						{
							syncObjectToken.ResolvePartition(parentSyncObject + barWidthReduction/2, currentHandler, parentUri - barWidthReduction, variableInstance, barColor);
							parentSyncObject += parentUri;
						}
					}
					else
					{
						if (item.ClearEditor[i] > 1)
						{
							parentSyncObject += parentUri*wideToNarrowRatio;
						}
						else
						{
							parentSyncObject += parentUri;
						}
					}
				}
			}
			// For '0' with parentUri 1 and ratio 3, the pattern 1,1,1,1,3,1,3,1,1 gives seven
			// narrow elements plus two wide ones, 7 + 6 = 13.
			return (parentSyncObject - left - initialX);
		}
	}
}
