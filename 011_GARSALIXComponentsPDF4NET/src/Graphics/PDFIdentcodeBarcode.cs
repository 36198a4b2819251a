namespace GARSALIX.Components.PDF4NET.Graphics 
{
    /// <summary>
    /// The PDFIdentcodeBarcode class represents a barcode of type Deutsche Post Identcode.
    /// </summary>
    public class PDFIdentcodeBarcode : PDFCode25InterleavedBarcode
    {
		/// <summary>
		/// Creates a new instance of the PDFIdentcodeBarcode class.
		/// </summary>
        public PDFIdentcodeBarcode()
        {
	    }

		/// <summary>
		/// Creates a new instance of the PDFIdentcodeBarcode class with the specified data to be encoded.
		/// </summary>
        public PDFIdentcodeBarcode(string data) : base(data)
        {
	    }

        protected override void Initialize()
        {
            base.Initialize();
            this.requiredLength = new int[] { 11 };
            this.showCheckSum = true;
        }

        protected override internal char[] GetCheckSumSymbols()
        {
            char[] result = new char[1];
            int sum = 0;
            // The weights 4 and 9 alternate from the first digit, and the sum is brought up to the
            // next multiple of 10. For example, "12" gives 1*4 + 2*9 = 22, so the check digit is
            // 8.
            int[] localSum = new int[] { 4, 9 };
            for (int i = 0; i < this.data.Length; i++)
            {
                sum += (this.data[i] - 48) * localSum[i % 2];
            }
            sum %= 10;
            sum = (10 - sum) % 10;
            result[0] = (char)(48 + sum);
            return result;
        }
        
        protected override string GetBarcodeText() {
            string val = base.GetBarcodeText();
            // The display is formatted as "NN NNN-NNN NNN-C". This needs the 11 data digits plus
            // the check digit, so the text must be at least 12 characters long.
            val = val.Substring(0, 2) + " " + val.Substring(2, 3) + "-" + val.Substring(5, 3) + " " + val.Substring(8, 3) + "-" + val.Substring(11, 1);
            return val;
        }
    }
}
