/*
 * Configures the shared EAN encoder for EAN-13: 12 input digits, no separated check digit, and
 * split data encoded and displayed in groups of six.
 */
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFEan13Barcode : PDFEanBarcode
    {
        public PDFEan13Barcode() : base()
        {
        }

        public PDFEan13Barcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            this.separateCheckDigit = false;
            this.splitData = true;
            this.requiredLength = new int[] { 12 };
            this.groupEncodeCount = 6;
            this.groupDisplayCount = 6;
        }
    }
}
