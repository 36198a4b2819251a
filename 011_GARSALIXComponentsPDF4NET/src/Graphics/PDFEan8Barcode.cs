/*
 * Sets the EAN base to a required length of 7 with encode and display group counts of 4 and no
 * first digit, and encodes the first four digits as raw values before the middle symbol.
 */
using System.Drawing;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFEan8Barcode : PDFEanBarcode
	{
		#region PDFEAN8Barcode
		/// <summary>
		/// PDFEAN8Barcode constructor
		/// </summary>
		public PDFEan8Barcode()
		{
		}

		/// <summary>
		/// PDFEAN8Barcode constructor with data
		/// </summary>
		public PDFEan8Barcode(string data) : base(data)
		{
		}
		#endregion

		#region Initialize

		/// <summary>
		/// Initializes the barcode settings
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			separateCheckDigit = false;
			splitData = true;

			requiredLength = new int[]{7};
			groupEncodeCount = 4;
			groupDisplayCount = 4;
		}
		
		#endregion

		#region Abstract methods implementation
		protected override string GetFirstDigit()
		{
			return "";
		}
	  
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder leftPart = new StringBuilder();
			// append left part
			for(int i = 0; i < 4; i++){
				// Subtracting '0' turns a digit into its value, e.g. '5' becomes (char)5;
				// characters after the fourth follow middleSymbol unchanged, and input shorter
				// than four characters throws.
				int digit = originalData[i] - '0';
				leftPart.Append((char)digit);
			}
			leftPart.Append(middleSymbol);
			leftPart.Append(originalData.Substring(4));
			return leftPart.ToString();
		}
		#endregion
	}
}
