/*
 * Draws a QR code onto a PDF page as a grid of filled squares. Each size query and the render pass
 * encodes the current input again through one shared encoder, and stores the resulting matrix in a
 * field. The input is chosen in order: raw bytes first, then UTF-8 bytes with a byte order mark,
 * then text in the chosen character set. Width and height are the matrix dimensions times the
 * module size, so the reported size matches the drawn symbol as long as no setting changes between
 * the calls.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;
    using GARSALIX.Components.PDF4NET.NetStandard;

    /// <summary>
    /// Represents a QR barcode.
    /// </summary>
    /// <seealso cref="T:GARSALIX.Components.PDF4NET.Graphics.PDF2DBarcode"/>
    public class PDFQrBarcode : PDF2DBarcode
    {
        /// <summary>
        /// Created once in the constructor and reused by every encode call.
        /// </summary>
        private QrCodeEncoder qrEncoder;
        /// <summary>
        /// Holds the matrix from the most recent encode; each size query and Render overwrite it,
        /// so no call relies on an earlier one having run.
        /// </summary>
        private SolutionInfo wrapperInitialized;
        /// <summary>
        /// Backs ErrorCorrectionLevel; starts at L and is passed unchanged to every encode.
        /// </summary>
        private PDFQrBarcodeErrorCorrectionLevel generatorHeader;
        /// <summary>
        /// Backs CharacterSet; only the UTF8 value changes the encode path, and any other value
        /// goes to the encoder together with the text.
        /// </summary>
        private PDFQrBarcodeCharacterSet optionsToken;

        /// <summary>
        /// Creates a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Graphics.PDFQrBarcode"/> class.
        /// </summary>
        public PDFQrBarcode()
        {
            this.generatorHeader = PDFQrBarcodeErrorCorrectionLevel.L;
            this.optionsToken = PDFQrBarcodeCharacterSet.ISO88591;
            // Data starts as a single space rather than empty or null.
            this.data = " ";
            this.qrEncoder = new QrCodeEncoder();
            // Four modules of quiet zone on every side; the encoder receives these as integers, so
            // a fractional value such as 4.5 is truncated to 4.
            this.QuietZones.Left = this.QuietZones.Right = this.QuietZones.Top = this.QuietZones.Bottom = 4.0;
        }

        /// <summary>
        /// Gets or sets the error correction level.
        /// </summary>
        /// <value>The error correction level.</value>
        public PDFQrBarcodeErrorCorrectionLevel ErrorCorrectionLevel
        {
            get
            {
                return this.generatorHeader;
            }
            set
            {
                this.generatorHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the character set used to encode the text.
        /// </summary>
        /// <value>The character set.</value>
        public PDFQrBarcodeCharacterSet CharacterSet
        {
            get
            {
                return this.optionsToken;
            }
            set
            {
                this.optionsToken = value;
            }
        }

        /// <summary>
        /// Gets the actual height of the output barcode.
        /// </summary>
        protected override double GetActualHeight()
        {
            // Binary data takes precedence over Data and CharacterSet whenever it is set.
            if (this.binaryData != null)
            {
                this.wrapperInitialized = this.qrEncoder.Encode(this.binaryData, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else if (this.optionsToken == PDFQrBarcodeCharacterSet.UTF8)
            {
                // The text is turned into bytes here, prefixed with the UTF-8 preamble (the
                // three-byte byte order mark) and sent to the byte overload; for example "é" gives
                // 2 bytes and a 5-byte buffer.
                var bytes = System.Text.Encoding.UTF8.GetBytes(this.Data);
                var preamble = System.Text.Encoding.UTF8.GetPreamble();
                var destinationArray = new byte[preamble.Length + bytes.Length];
                Array.Copy(preamble, destinationArray, preamble.Length);
                Array.Copy(bytes, 0, destinationArray, preamble.Length, bytes.Length);
                this.wrapperInitialized = this.qrEncoder.Encode(destinationArray, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else
            {
                // Other character sets leave the text conversion to the encoder.
                this.wrapperInitialized = this.qrEncoder.Encode(this.Data, this.generatorHeader, this.optionsToken, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            // Height is the value of OpenIcon, which DirectoryResolver treats as the row count,
            // times the module size; 29 rows at xDimension 2 give 58.
            return (this.xDimension * this.wrapperInitialized.OpenIcon());
        }

        /// <summary>
        /// Gets the actual width of the output barcode.
        /// </summary>
        protected override double GetActualWidth()
        {
            if (this.binaryData != null)
            {
                this.wrapperInitialized = this.qrEncoder.Encode(this.binaryData, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else if (this.optionsToken == PDFQrBarcodeCharacterSet.UTF8)
            {
                var destinationArray = System.Text.Encoding.UTF8.GetBytes(this.Data);
                var preamble = System.Text.Encoding.UTF8.GetPreamble();
                var buffer2 = new byte[preamble.Length + destinationArray.Length];
                Array.Copy(preamble, buffer2, preamble.Length);
                Array.Copy(destinationArray, 0, buffer2, preamble.Length, destinationArray.Length);
                this.wrapperInitialized = this.qrEncoder.Encode(buffer2, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else
            {
                this.wrapperInitialized = this.qrEncoder.Encode(this.Data, this.generatorHeader, this.optionsToken, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            // Width uses ResolveDisk, the value DirectoryResolver treats as the column count,
            // times the module size.
            return (this.xDimension * this.wrapperInitialized.ResolveDisk());
        }

        /// <summary>
        /// Renders the barcode to the current page.
        /// </summary>
        protected internal override void Render()
        {
            if (this.binaryData != null)
            {
                this.wrapperInitialized = this.qrEncoder.Encode(this.binaryData, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else if (this.optionsToken == PDFQrBarcodeCharacterSet.UTF8)
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(this.Data);
                var preamble = System.Text.Encoding.UTF8.GetPreamble();
                var destinationArray = new byte[preamble.Length + bytes.Length];
                Array.Copy(preamble, destinationArray, preamble.Length);
                Array.Copy(bytes, 0, destinationArray, preamble.Length, bytes.Length);
                this.wrapperInitialized = this.qrEncoder.Encode(destinationArray, this.generatorHeader, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            else
            {
                this.wrapperInitialized = this.qrEncoder.Encode(this.Data, this.generatorHeader, this.optionsToken, (int)this.QuietZones.Left, (int)this.QuietZones.Right, (int)this.QuietZones.Top, (int)this.QuietZones.Bottom);
            }
            // The matrix is indexed row first: numArray[i][j] is row i, column j, which is how the
            // square positions are computed below.
            var numArray = this.wrapperInitialized.UncheckForm();
            // The background rectangle spans the full encoded width and height and is skipped when
            // no background color is set.
            if (this.backgroundColor != null)
            {
                this.syncObjectToken.ResolvePartition(this.left, this.categoryPosition, this.wrapperInitialized.ResolveDisk() * this.xDimension, this.wrapperInitialized.OpenIcon() * this.xDimension, this.backgroundColor);
            }
            if (this.barColor != null)
            {
                // All module squares go into one content stream path, so they are filled with a
                // single operation after the loops.
                var graphic = new PDFContentStream(this.syncObjectToken.CloneServer);
                graphic.SetFillColorSpace(this.barColor.ColorSpace);
                graphic.SetFillColor(this.barColor.InsertQueue);
                for (var i = 0; i < numArray.Length; i++)
                {
                    for (var j = 0; j < numArray[i].Length; j++)
                    {
                        // Only cells equal to 0 get a square in the bar color; other cells show
                        // whatever lies beneath.
                        if (numArray[i][j] == 0)
                        {
                            // With xDimension 2, the cell at row 3, column 5 becomes a 2-by-2
                            // square at (left + 10, categoryPosition + 6).
                            graphic.Rectangle(this.left + (j * this.xDimension), this.categoryPosition + (i * this.xDimension), this.xDimension, this.xDimension);
                        }
                    }
                }
                // Adjacent squares only touch, so nonzero winding fills the union of all squares.
                graphic.FillPath(PDFFillMode.NonZeroWinding);
            }
        }
    }
}
