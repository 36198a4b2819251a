using System;
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Graphics;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the FedEx Ground 96 barcode.
	/// </summary>
	public class PDFFedExGround96Barcode : PDFCode128CBarcode
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="PDFFedExGround96Barcode"/> class.
		/// </summary>
		public PDFFedExGround96Barcode()
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFFedExGround96Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		/// <param name="left">The left margin.</param>
		/// <param name="top">The top margin.</param>
        public PDFFedExGround96Barcode(string data, double left, double top)
            : base(data, left, top) { }

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFFedExGround96Barcode"/> class.
		/// </summary>
		/// <param name="data">The value to be encoded.</param>
		public PDFFedExGround96Barcode(string data) : this(data, 0, 0)
		{
		}

		/// <summary>
		/// Initializes inherited fields.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
            this.allowedSymbols = "0123456789";
            // Exactly 21 digits; Substring calls below depend on this length.
            this.requiredLength = new int[1] { 21 };
            this.displayCheckSum = true;
            this.enableCheckSum = true;
		}

		/// <summary>
		/// Gets the barcode text.
		/// </summary>
		/// <returns>The barcode text.</returns>
		protected override string GetBarcodeText()
		{
			string dataWithCheckSum = GetDataForChecksum();
			// Shown as "(7 digits) 7 digits rest", with the check digit last.
			return "(" + dataWithCheckSum.Substring(0, 7)
				+ ") " + dataWithCheckSum.Substring(7, 7) 
				+ " " + dataWithCheckSum.Substring(14);
		}

		/// <summary>
		/// Gets the data that goes to checksum calculation.
		/// </summary>
		/// <returns>The data that goes to checksum calculation.</returns>
        protected internal override string GetDataForChecksum()
		{
			// Only characters 7 to 20 count toward the check digit; the first seven are left out.
			string data = this.data.Substring(7, 14);
			
			int sumOdds = 0;
			int sumEvens = 0;
			
			for(int i = 0; i < data.Length; i++)
			{
				if(i % 2 == 0)
					sumOdds += data[i] - '0';
				else
					sumEvens += 3 * (data[i] - '0');
			}

			int sum = (sumOdds + sumEvens) % 10;
			// The final modulo 10 turns a remainder of 0 into a check digit of 0, not 10.
			sum = (10 - sum) % 10;
			
			return this.data + (char)(sum + '0');
		}

		/// <summary>
		/// Gets the barcode symbols.
		/// </summary>
		/// <returns>The barcode symbols.</returns>
		protected override string GetBarcodeSymbols()
		{
            string pfx = (startSymbol == 0 || !displayStartStopSymbols)
				? ""
                : new String(startSymbol, 1);
            string sfx = (stopSymbol == 0 || !displayStartStopSymbols)
				? ""
                : new String(stopSymbol, 1);

            // Key 0xF0 is placed after the start symbol and before the encoded data.
            string shiftC = new String('\x00F0', 1);

			char[] check = GetCheckSumSymbols();

			string dataForChecksum = GetDataForChecksum();

			// The Code 128 check symbol comes after the data, which already ends with the mod-10
			// digit.
			dataForChecksum = pfx + shiftC  
				+ GetDataToEncode(dataForChecksum) +  check[0] + sfx;
			return dataForChecksum;
		}
	}
}
