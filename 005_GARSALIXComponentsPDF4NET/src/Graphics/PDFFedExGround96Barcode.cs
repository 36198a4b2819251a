namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
    /// Represent an object that provide functionality for working with 
    /// FedEx Ground 96 barcode.
	/// </summary>
    /// <remarks>The data should contain 21 digits; the check digit 
    /// is appended automatically.
    /// </remarks>	
    public class PDFFedExGround96Barcode : PDFCode128CBarcode
	{


		public PDFFedExGround96Barcode()
            : base()
		{
		}

		/// <summary>
		/// Create new instance of PDFFedExGround96Barcode.
		/// </summary>
		/// <param name="data">Data string to be encoded.</param>
		/// <remarks>Data string length should be 21 symbols.</remarks>
		public PDFFedExGround96Barcode(string data)
			: base(data)
		{
		}

		protected override void Initialize()
		{
            base.Initialize();

			allowedSymbols = "0123456789";
			requiredLength = new int[] { 21 };


			showCheckSum = true;
			this.enableCheckSum = true;
		}

        /// <summary>
        /// Shows the data and check digit as "(first 7) next 7 rest", for example "(1234567)
        /// 8901234 5678901" plus the check digit.
        /// </summary>
        protected override string GetBarcodeText()
        {
            string dataWithCheckSum = this.GetDataForChecksum();
            return "(" + dataWithCheckSum.Substring(0, 7)
                + ") " + dataWithCheckSum.Substring(7, 7) + " " + dataWithCheckSum.Substring(14);
        }

        /// <summary>
        /// Gets the data with the check digit appended
        /// </summary>
        /// <returns>Data and check digit</returns>
        protected internal override string GetDataForChecksum()
        {
            string dataWithCheckSum = data.Substring(7, 14);

            int evenSum = 0, oddSum = 0;
            for (int i = 0; i < dataWithCheckSum.Length; i++)
            {
                if (i % 2 == 0)
                    evenSum += dataWithCheckSum[i] - 48;
                else
                    oddSum += 3 * (dataWithCheckSum[i] - 48);
            }

            int checkSum = (evenSum + oddSum) % 10;
            checkSum = (10 - checkSum) % 10;
            return data + ((char)(checkSum + 48)).ToString();
        }

        protected override string GetBarcodeSymbols()
        {
            string beginning = (this.startSymbol == (char)0 || !this.showStartStopCharacters) ? "" : new string(this.startSymbol, 1);
            string ending = (this.stopSymbol == (char)0 || !this.showStartStopCharacters) ? "" : new string(this.stopSymbol, 1);

            char specialSymbol = '\u00f0';
            string startSet = new string(specialSymbol, 1);


            char[] cs = GetCheckSumSymbols();
            string barcode = GetDataForChecksum();

            // The start-set symbol goes before the data, and the Code 128 check symbol from the
            // base goes last, before the stop symbol.
            barcode = beginning + startSet + GetDataToEncode(barcode) + cs[0] + ending;

            return barcode;
        }

	}
}
