/*
 * Configures the shared EAN layout for an eight-digit symbol: seven data digits plus the computed
 * check digit, drawn as two four-digit text blocks around the middle guard, with no leading digit
 * drawn outside the bars.
 */
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represent an object that provide functionality for working with EAN 8 1D barcodes.
	/// </summary>
	public class PDFEan8Barcode : PDFEanBarcode
	{
		public PDFEan8Barcode() : base()
        {

		}

		public PDFEan8Barcode(string data) : base(data)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();

			this.separateCheckDigit = false;
			this.splitData = true;
			this.requiredLength = new int[] { 7 };
			this.groupEncodeCount = 4;
			this.groupDisplayCount = 4;

		}

		

        protected override string GetFirstDigit()
        {
            return "";
        }

        protected override string GetDataToEncode(string originalData)
        {
            //8 characters   
            StringBuilder encodedData = new StringBuilder();

            // The first four text digits become the keys '\x0000'..'\x0009' holding the digit
            // value, and the last four stay as '0'..'9'; "96385074" gives \x09 \x06 \x03 \x08, the
            // middle key, then "5074".
            for (int i = 0; i < 4; i++)
            {
                int digit = originalData[i] - 48;
                encodedData.Append((char)digit);
            }
            encodedData.Append(this.middleSymbol);

            encodedData.Append(originalData.Substring(4));
            
            return encodedData.ToString();
        }
	}
}
