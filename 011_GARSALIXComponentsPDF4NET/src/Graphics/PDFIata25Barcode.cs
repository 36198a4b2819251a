/*
 * Configures an IATA 2 of 5 barcode by filling the inherited encodingTable with digit, start and
 * stop patterns; drawing is inherited from PDFCode25Barcode. Initialize sets the start and stop
 * keys, the allowed symbols and a wide-to-narrow ratio of 2 without calling base.Initialize.
 */
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics 
{
	/// <summary>
	/// A barcode of IATA 2 of 5.
	/// </summary>
    public class PDFIata25Barcode : PDFCode25Barcode
    {
        private const char CODE_BEGIN = '\u00FE';
        private const char CODE_FINISH = '\u00FF';

		/// <summary>
		/// Creates a new instance of the PDFIata25Barcode class.
		/// </summary>
        public PDFIata25Barcode()
        {
	    }

		/// <summary>
		/// Creates a new instance of the PDFIata25Barcode class with the specified data to be encoded.
		/// </summary>
		public PDFIata25Barcode(string data) : base(data)
        {
	    }

        protected override void Initialize()
        {
            this.startSymbol = CODE_BEGIN;
            this.stopSymbol = CODE_FINISH;
            this.allowedSymbols = Symbols;
            this.wideToNarrowRatio = 2;
            // Each digit has nine entries: exactly two are 2, both at even positions, and every
            // odd position is 1.
            this.encodingTable[(byte)'0'] = new VectorResolver('0',0,new byte[] { 1, 1, 1, 1, 2, 1, 2, 1, 1 });
            this.encodingTable[(byte)'1'] = new VectorResolver('1',1,new byte[] { 2, 1, 1, 1, 1, 1, 1, 1, 2 });
            this.encodingTable[(byte)'2'] = new VectorResolver('2',2,new byte[] { 1, 1, 2, 1, 1, 1, 1, 1, 2 });
            this.encodingTable[(byte)'3'] = new VectorResolver('3',3,new byte[] { 2, 1, 2, 1, 1, 1, 1, 1, 1 });
            this.encodingTable[(byte)'4'] = new VectorResolver('4',4,new byte[] { 1, 1, 1, 1, 2, 1, 1, 1, 2 });
            this.encodingTable[(byte)'5'] = new VectorResolver('5',5,new byte[] { 2, 1, 1, 1, 2, 1, 1, 1, 1 });
            this.encodingTable[(byte)'6'] = new VectorResolver('6',6,new byte[] { 1, 1, 2, 1, 2, 1, 1, 1, 1 });
            this.encodingTable[(byte)'7'] = new VectorResolver('7',7,new byte[] { 1, 1, 1, 1, 1, 1, 2, 1, 2 });
            this.encodingTable[(byte)'8'] = new VectorResolver('8',8,new byte[] { 2, 1, 1, 1, 1, 1, 2, 1, 1 });
            this.encodingTable[(byte)'9'] = new VectorResolver('9',9,new byte[] { 1, 1, 2, 1, 1, 1, 2, 1, 1 });

            // The start pattern is three 1-wide elements; the stop pattern begins with a 2-wide
            // element.
            encodingTable[(byte)CODE_BEGIN] = new VectorResolver(CODE_BEGIN, 0, new byte[] { 1, 1, 1 });
            encodingTable[(byte)CODE_FINISH] = new VectorResolver(CODE_FINISH, 0, new byte[] { 2, 1, 1 });
        }
	}
}
