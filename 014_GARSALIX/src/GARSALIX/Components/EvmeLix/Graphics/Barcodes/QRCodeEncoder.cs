using System.Collections.Generic;
using System.Text;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Encodes the data of a QR barcode into its module grid (ISO/IEC 18004) through ZXing.Net's QR
	/// encoder. In the grid a dark module holds 0 and a light one 1, as PDFQRBarcode draws it.
	/// </summary>
	internal class QRCodeEncoder
	{
		internal ByteMatrix EncodeText(string data, QRErrorCorrectionLevel level, QRCharacterSet characterSet)
		{
			string name = characterSet == QRCharacterSet.Cp437 ? "IBM437" : (characterSet == QRCharacterSet.ShiftJIS ? "Shift_JIS" : characterSet.ToString().Replace("ISO8859_", "ISO-8859-"));
			return Encode(data, level, name);
		}

		/// <summary>
		/// Binary data, encoded byte by byte.
		/// </summary>
		internal ByteMatrix EncodeBytes(byte[] data, QRErrorCorrectionLevel level)
		{
			return Encode(Encoding.GetEncoding(28591).GetString(data), level, "ISO-8859-1");
		}

		private static ByteMatrix Encode(string content, QRErrorCorrectionLevel level, string characterSet)
		{
			ZXing.QrCode.Internal.ErrorCorrectionLevel ecLevel = level == QRErrorCorrectionLevel.M ? ZXing.QrCode.Internal.ErrorCorrectionLevel.M : (level == QRErrorCorrectionLevel.Q ? ZXing.QrCode.Internal.ErrorCorrectionLevel.Q : (level == QRErrorCorrectionLevel.H ? ZXing.QrCode.Internal.ErrorCorrectionLevel.H : ZXing.QrCode.Internal.ErrorCorrectionLevel.L));
			Dictionary<ZXing.EncodeHintType, object> hints = new Dictionary<ZXing.EncodeHintType, object>();
			hints[ZXing.EncodeHintType.CHARACTER_SET] = characterSet;
			ZXing.QrCode.Internal.ByteMatrix modules = ZXing.QrCode.Internal.Encoder.encode(content, ecLevel, hints).Matrix;
			ByteMatrix matrix = new ByteMatrix(modules.Width, modules.Height);
			for (int row = 0; row < modules.Height; row++)
			{
				for (int column = 0; column < modules.Width; column++)
				{
					matrix.SetCell(column, row, modules[column, row] == 1 ? 0 : 1);
				}
			}
			return matrix;
		}
	}
}
