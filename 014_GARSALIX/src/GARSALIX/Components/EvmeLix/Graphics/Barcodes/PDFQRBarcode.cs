/*
 * Draws a QR barcode as a grid of square modules. The height, width and render methods each
 * re-encode the content into the shared matrix, using alternateData bytes when set and otherwise
 * the Data text. Each size is the module count times xDimension.
 */
using System.Drawing;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents the QR two-dimensional barcode.
	/// </summary>
	public class PDFQRBarcode : PDFBidimensionalBarcode
	{
		private QRCodeEncoder encoder;
		/// <summary>
		/// Holds the latest encoding and is replaced on every size or render call, so property
		/// changes show on the next call.
		/// </summary>
		private ByteMatrix matrix;
		
		private QRErrorCorrectionLevel errorCorrectionLevel;
		private QRCharacterSet characterSet;
		
		/// <summary>
		/// Constructs instance of PDFQRBarcode class.
		/// </summary>
		public PDFQRBarcode()
		{
			this.errorCorrectionLevel = QRErrorCorrectionLevel.L;
			this.characterSet = QRCharacterSet.ISO8859_1;

			this.data = " ";

			this.encoder = new QRCodeEncoder();
		}

		/// <summary>
		/// Gets or sets the error correction level of the barcode. 
		/// </summary>
		public QRErrorCorrectionLevel ErrorCorrectionLevel
		{
			get { return this.errorCorrectionLevel; }
			set { this.errorCorrectionLevel = value; }
		}

		/// <summary>
		/// Gets or set the encoding character set of the barcode. 
		/// </summary>
		public QRCharacterSet CharacterSet
		{
			get { return this.characterSet; }
			set { this.characterSet = value; }
		}

		protected override double GetActualHeight()
		{
			// Raw bytes take precedence over Data, and the character set applies only to text.
			if (this.alternateData != null)
			{
				this.matrix = this.encoder.EncodeBytes(this.alternateData, this.errorCorrectionLevel);
			}
			else
			{
				this.matrix = this.encoder.EncodeText(this.Data, this.errorCorrectionLevel, this.characterSet);
			}

			// For example, a 21 by 21 matrix with xDimension 2 gives a height of 42.
			return this.xDimension * this.matrix.GetHeight();
		}

		protected override double GetActualWidth()
		{
			if (this.alternateData != null)
			{
				this.matrix = this.encoder.EncodeBytes(this.alternateData, this.errorCorrectionLevel);
			}
			else
			{
				this.matrix = this.encoder.EncodeText(this.Data, this.errorCorrectionLevel, this.characterSet);
			}

			return this.xDimension * this.matrix.GetWidth();
		}


		protected internal override void Render()
		{
			if (this.alternateData != null)
			{
				this.matrix = this.encoder.EncodeBytes(this.alternateData, this.errorCorrectionLevel);
			}
			else
			{
				this.matrix = this.encoder.EncodeText(this.Data, this.errorCorrectionLevel, this.characterSet);
			}

			sbyte[][] values = this.matrix.GetCells();

			// With a null backColor, no background is painted and only the 0 cells are drawn.
			if (this.backColor != null)
			{
				this.barcodeRenderer.FillRectangle(this.left, this.top, this.matrix.GetWidth() * this.xDimension,
					this.matrix.GetHeight() * this.xDimension, this.backColor);
			}

			for (int i = 0; i < values.Length; i++)
			{
				for (int j = 0; j < values[i].Length; j++)
				{
					// Row i moves down and column j moves right by xDimension each, and only cells
					// equal to 0 get a barColor square.
					if (values[i][j] == 0)
					{
						this.barcodeRenderer.FillRectangle(this.left + j * this.xDimension, this.top + i * this.xDimension, this.xDimension, this.xDimension, this.barColor);
					}
				}
			}			
		}
	}
}
