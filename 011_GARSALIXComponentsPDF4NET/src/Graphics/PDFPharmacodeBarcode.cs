using System.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The pharmacode barcode object. This object simplifies the processof creating pharmacode barcodes.
	/// </summary>
	/// <remarks>
	/// The text of the barcode consist of varying numeric characters. Each character is part of a data set. 
	/// A set consist of encoded numbers. The encoding is determined by the width of the bar.
	/// Each character has an encodeing of 3 bars separated by intercharacter space. The size of a bar (narrow/width) is 
	/// determined by the wide-to-narrow ratio. 
	/// X is the default horizontal dimension of pharmacode barcodes. 
	/// The barcode can be placed on a page like an mage and can be scalled immediately or afterwards when position
	/// the object. By default it is embedded into a PDF documentas a vector graphic content. Optionaly it can be embedded as raw data in an optional content group 
	/// that can be toggled on rendering time.
	/// </remarks>
	public class PDFPharmacodeBarcode: PDF1DBarcode
	{
		/// <summary>
		/// The wide-to-narrow ratio
		/// </summary>
		protected double wideToNarrowRatio;
		/// <summary>
		/// Creates a new pharmacode barcode. 
		/// </summary>
		public PDFPharmacodeBarcode()
		{
		}
		/// <summary>
		/// Creates a new pharmacode barcode with predefined data. 
		/// </summary>
		/// <param name="data">The value of the data field. It is used for encoding. </param>
		public PDFPharmacodeBarcode(string data):base(data)
		{
		}
		/// <summary>
		/// Gets or setes the wide to narrow ratio. The ratio is a positive decimal number that is greater than zero. 
		/// The wide-narrow ratio determine the size of 1-bit modules used for barcode generation. 
		/// The default value is 3. This is a typical ratio. You can set the value to 9 for better readability. 
		/// </summary>
		public double WideToNarrowRatio
		{
			get
			{
				return wideToNarrowRatio;
			}
			set
			{
				wideToNarrowRatio=value;
			}
		}
		/// <summary>
		/// Gets or sets the size in x units of the intercharacter gap. The value must be greater than zeo.
		/// The default value is 2.8. 
		/// </summary>
		public double IntercharacterSpaceSize
		{
			get
			{
				return intercharacterGapSize;
			}
			set
			{
				intercharacterGapSize=value;
			}
		}
		/// <summary>
		/// Default Initialize
		/// </summary>
		protected override void Initialize()
		{
			startSymbol=stopSymbol=((char)0);
			// The defaults are a 1.44 narrow unit, a 3.0 ratio and a 2.8 gap between bars.
			xDimension=1.44F;
			wideToNarrowRatio=3.0;
			intercharacterGapSize=2.8F;
			allowedSymbols="0123456789";
			// Only the first pattern entry matters in ExtractDrive. The 3 for '0' is above 1, so
			// it draws a wide bar. The 1 for '1' draws a narrow bar.
			lastContainer['0']=new VectorResolver('0',0,new byte[]{3});
			lastContainer['1']=new VectorResolver('1',1,new byte[]{1});
		}
		/// <summary>
		/// Draws character.
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="left"></param>
		/// <param name="top"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		internal override double ExtractDrive(char symbol,double left,double top,double height,double width)
		{
			VectorResolver element=lastContainer[symbol];
			double oldLeft=left;
			left=this.left+left;
			// This draws only a bar and no space. The gap between bars comes from
			// intercharacterGapSize.
			if (element.CleanMemory[0]>1)
			{
				//->bar
				parentTimer.ToggleFunction(left+barWidthReduction/2,top,(width*wideToNarrowRatio)-barWidthReduction,height,barColor);
				left+=width*wideToNarrowRatio;
			}
			else
			{
				//->bar
				parentTimer.ToggleFunction(left+barWidthReduction/2,top,width-barWidthReduction,height,barColor);
				left+=width;
			}
			// This returns the distance moved relative to the offset that was passed in, not an
			// absolute position.
			return left-this.left-oldLeft;
		}
		/// <summary>
		/// Calculates the data to be used for encoding.
		/// </summary>
		/// <param name="originalData">The data parameter</param>
		/// <returns>The data to be used for encoding</returns>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder result=new StringBuilder();
			// int.Parse throws on non-numeric input. ValidateData is what keeps the value within 3
			// to 131070.
			int code=int.Parse(originalData);
			// This is a bijective base-2 conversion. Odd values prepend one symbol and subtract 1,
			// even values prepend the other and subtract 2, and then the value is halved. Example:
			// 5 becomes 2 and then 0, so it gives two symbols. An input of 0 gives an empty
			// string.
			while (code!=0) 
			{
				if (code % 2 == 0) 
				{
					result.Insert(0,TreeNodeStack.SortEmulator(32121));
					code = (code - 2) / 2;
				} 
				else 
				{
					result.Insert(0,TreeNodeStack.SortEmulator(12050));
					code = (code - 1) / 2;
				}
			}
			return result.ToString();
		}
		/// <summary>
		/// Validates the barcode data.
		/// </summary>
		/// <param name="rawData"></param>
		/// <returns>true if valid, false otherwise</returns>
		protected internal override bool ValidateData(string rawData)
		{
			bool isValid=base.ValidateData(rawData);
			if (isValid)
			{
				int rawNumber=int.Parse(rawData);
				// With this range the output is 2 to 16 bars: 3 gives two bars, and 131070
				// (2^17-2) gives sixteen.
				isValid=rawNumber>=3 && rawNumber<=131070;
			}
			return isValid;
		}
	}
}
