using System.Collections;
using GARSALIX.Components.PDF4NET.Graphics;
using QRCoder;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// The QR code encoder PDFQrBarcode calls (written from its calls). No part holds the encoder,
    /// so the QRCoder package builds the symbol.
    /// </summary>
    internal class QrCodeEncoder
    {
        internal SolutionInfo Encode(byte[] data, PDFQrBarcodeErrorCorrectionLevel level, int left, int right, int top, int bottom)
        {
            return new SolutionInfo(QRCodeGenerator.GenerateQrCode(data, Level(level)), left, right, top, bottom);
        }

        internal SolutionInfo Encode(string data, PDFQrBarcodeErrorCorrectionLevel level, PDFQrBarcodeCharacterSet characterSet, int left, int right, int top, int bottom)
        {
            QRCodeGenerator.EciMode mode = characterSet == PDFQrBarcodeCharacterSet.UTF8 ? QRCodeGenerator.EciMode.Utf8 : QRCodeGenerator.EciMode.Default;
            return new SolutionInfo(QRCodeGenerator.GenerateQrCode(data ?? "", Level(level), false, false, mode), left, right, top, bottom);
        }

        private static QRCodeGenerator.ECCLevel Level(PDFQrBarcodeErrorCorrectionLevel level)
        {
            switch (level)
            {
                case PDFQrBarcodeErrorCorrectionLevel.L: return QRCodeGenerator.ECCLevel.L;
                case PDFQrBarcodeErrorCorrectionLevel.Q: return QRCodeGenerator.ECCLevel.Q;
                case PDFQrBarcodeErrorCorrectionLevel.H: return QRCodeGenerator.ECCLevel.H;
                default: return QRCodeGenerator.ECCLevel.M;
            }
        }
    }

    /// <summary>An encoded QR symbol with the requested quiet zones: 0 is a dark module, 1 a light one.</summary>
    internal class SolutionInfo
    {
        // QRCoder's module matrix carries a quiet zone of 4 modules on each side.
        private const int Border = 4;
        private readonly int[][] modules;

        internal SolutionInfo(QRCodeData data, int left, int right, int top, int bottom)
        {
            int size = data.ModuleMatrix.Count - 2 * Border;
            modules = new int[top + size + bottom][];
            for (int i = 0; i < modules.Length; i++)
            {
                modules[i] = new int[left + size + right];
                for (int j = 0; j < modules[i].Length; j++)
                {
                    int r = i - top, c = j - left;
                    bool dark = r >= 0 && r < size && c >= 0 && c < size && data.ModuleMatrix[r + Border][c + Border];
                    modules[i][j] = dark ? 0 : 1;
                }
            }
        }

        /// <summary>Rows, quiet zones included.</summary>
        internal int OpenIcon() { return modules.Length; }

        /// <summary>Columns, quiet zones included.</summary>
        internal int ResolveDisk() { return modules.Length == 0 ? 0 : modules[0].Length; }

        internal int[][] UncheckForm() { return modules; }
    }
}
