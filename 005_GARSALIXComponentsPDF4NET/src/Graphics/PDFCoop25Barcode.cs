/*
 * Configures a two-of-five barcode that accepts only the digits 0–9, uses the characters 'þ' and
 * 'ÿ' as its start and stop symbols, and sets a wide-to-narrow ratio of 2.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFCoop25Barcode : PDFCode25Barcode
    {
        public PDFCoop25Barcode() : base()
        {
        }

        public PDFCoop25Barcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            this.startSymbol = 'þ';
            this.stopSymbol = 'ÿ';
            this.allowedSymbols = "0123456789";
            this.wideToNarrowRatio = 2;

            // Each digit's pattern has five widths, exactly two of them 2 and three of them 1; for
            // example, '7' is 2,1,1,1,2. Each symbol's numeric value equals its digit.
            categoryCollection['0'] = new BarcodeSymbol('0', 0, new byte[] { 2, 2, 1, 1, 1 });
            categoryCollection['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 1, 1, 2, 2 });
            categoryCollection['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 2, 1, 2 });
            categoryCollection['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 1, 2, 2, 1 });
            categoryCollection['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 1, 1, 2 });
            categoryCollection['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 1, 2, 1 });
            categoryCollection['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            categoryCollection['7'] = new BarcodeSymbol('7', 7, new byte[] { 2, 1, 1, 1, 2 });
            categoryCollection['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            categoryCollection['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 2, 1, 1 });

            // These keys match the startSymbol and stopSymbol characters set above, so the framing
            // characters resolve to these three-element patterns.
            categoryCollection['þ'] = new BarcodeSymbol('þ', 0, new byte[] { 2, 1, 2 });
            categoryCollection['ÿ'] = new BarcodeSymbol('ÿ', 0, new byte[] { 1, 2, 2 });
        }
    }
}
