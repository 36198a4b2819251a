/*
 * Draws Code 25 barcodes for digit strings, where each symbol is a run of bars and spaces that are
 * either narrow or wide. Initialize fills the barcodeSymbols table with nine-element patterns for
 * the digits and five-element start and stop patterns, and sets the wide-to-narrow ratio to 3.
 * GetCharacterWidth and DrawSymbol both read that table and the ratio, so changing
 * WideToNarrowRatio changes the measured and the drawn widths together. GetCheckSumSymbols
 * computes one check digit using alternating weights of 3 and 1.
 */
using System;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Implements the Code 25 barcode, which encodes digits.
	/// </summary>
	public class PDFCode25Barcode:PDFUnidimensionalBarcode
	{
		///<summary>Contructs a PDF code 25 barcode.</summary>
		public PDFCode25Barcode():base()
		{
		
		}
	
		///<summary>Contructs a PDF code 25 barcode.</summary>
		///<param name="data">Barcode data</param>
		///<param name="left">Left position of the barcode</param>
		///<param name="top">Top position of the barcode</param>
		public PDFCode25Barcode(string data, double left, double top):base(data,left,top)
		{
			
		}

		///<summary>Contructs a PDF code 25 barcode.</summary>
		///<param name="data">Barcode data</param>
		public PDFCode25Barcode(string data):this(data,0,0)
		{
		
		}

		/// <summary>The wide to narrow ratio for this barcode.
		///	</summary>
		public double WideToNarrowRatio
		{
			get{
				return wideToNarrowRatio;
			}
			// No range check is made, so a ratio below 1 would make wide elements narrower than
			// narrow ones.
			set{
				this.wideToNarrowRatio = value;
			}
		}

		/// <summary>Saves the wide to narrow ratio of this barcode.
		///	</summary>
		protected double  wideToNarrowRatio;

		/// <summary>Initializes the object.</summary>
		protected override void  Initialize()
		{
			this.startSymbol = '\u00FE';
			this.stopSymbol = '\u00FF';
			this.allowedSymbols = "0123456789";
			this.wideToNarrowRatio = 3;
            
			// DrawSymbol reads the even positions of each pattern as bars and the odd positions as
			// spaces; any entry above 1 is drawn wide at barNarrowWidth times the ratio, and an
			// entry of 1 is drawn narrow.
			barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new Byte[]{ 1,  1,  1,  1,  3,  1,  3,  1,  1});
			barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new Byte[]{ 3,  1,  1,  1,  1,  1,  1,  1,  3});
			barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new Byte[]{ 1,  1,  3,  1,  1,  1,  1,  1,  3});
			barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new Byte[]{ 3,  1,  3,  1,  1,  1,  1,  1,  1});
			barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new Byte[]{ 1,  1,  1,  1,  3,  1,  1,  1,  3});
			barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new Byte[]{ 3,  1,  1,  1,  3,  1,  1,  1,  1});
			barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new Byte[]{ 1,  1,  3,  1,  3,  1,  1,  1,  1});
			barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new Byte[]{ 1,  1,  1,  1,  1,  1,  3,  1,  3});
			barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new Byte[]{ 3,  1,  1,  1,  1,  1,  3,  1,  1});
			barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new Byte[]{ 1,  1,  3,  1,  1,  1,  3,  1,  1});
			barcodeSymbols['\u00FE'] = new BarcodeSymbol('\u00FE', 0, new Byte[]{ 3,  1,  3,  1,  1});
			barcodeSymbols['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new Byte[]{ 3,  1,  1,  1,  3});

		}

		internal protected override char[] GetCheckSumSymbols()
		{
			if(enableCheckSum)
			{
				// count sums the digits from the right with weights 3, 1, 3 and so on; for "123"
				// that is 3*3 + 2*1 + 1*3 = 14, which gives the check digit 10 - 4 = 6.
				char[] ret={(char)0};
				int count=0;
				bool mult3=true;
				for(int t=data.Length-1;t>=0;t--)
				{
					int mult=mult3?3:1;
					int value=(data[t])-'0';
					count+=value*mult;
					mult3=!mult3;
				}
				// A multiple of 10 gives '0' instead of the value 10 that the else branch would
				// produce.
				if(count%10==0)
				{
					ret[0]='0';
				}
				else
				{
					ret[0]=(char)('0' + (10-count%10));
				}
				return ret;
			}
			else
			{
				return null;
			}
		}

		internal override double GetCharacterWidth(char charac)
		{
            BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[charac];
			// A character with no table entry takes no width.
			if(symbol==null)
			{
				return 0;
			}
			else
			{
				return symbol.GetSymbolSpace(wideToNarrowRatio);
			}
		}

		internal override double DrawSymbol(char charac, double graphX, double graphY, double graphHeight, double barNarrowWidth)
		{
            BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[charac];
            double origGraphX = graphX;
            // graphX arrives relative to the barcode and is made absolute by adding left; the
            // value returned is the relative advance again, which is 0 for an unknown character.
            graphX = left + graphX;
            if (symbol != null)
            {
                for (int t = 0; t < symbol.GetSymbols().Length; t++)
                {
                    if (t % 2 == 0)
                    {
                        if (symbol.GetSymbols()[t] > 1)
                        {
                            // The bar is drawn barWidthReduction narrower and shifted by half of
                            // it, so it shrinks equally on both sides while graphX still advances
                            // by the full width.
                            graphics.FillRectangle(graphX + barWidthReduction / 2, graphY, barNarrowWidth * this.wideToNarrowRatio - barWidthReduction, graphHeight, this.barColor);
                            graphX += barNarrowWidth * this.wideToNarrowRatio;
                        }
                        else
                        {
                            graphics.FillRectangle(graphX + barWidthReduction / 2, graphY, barNarrowWidth - barWidthReduction, graphHeight, this.barColor);
                            graphX += barNarrowWidth;
                        }
                    }
                    else
                    {
                        // Spaces draw nothing and only move graphX.
                        if (symbol.GetSymbols()[t] > 1)
                        {
                            graphX += barNarrowWidth * this.wideToNarrowRatio;
                        }
                        else
                        {
                            graphX += barNarrowWidth;
                        }
                    }
                }
            }
            return graphX - left - origGraphX;
		}
	}
}
