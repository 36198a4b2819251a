/*
 * Gives an image XObject a uniform opacity through its soft mask. With no SMask, a new 8-bit gray
 * mask is filled with the opacity level. With one, each nonzero sample becomes that level, zero
 * samples stay 0, and the mask is Flate-compressed again.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.NetStandard {
  internal class SolutionQueue {
		internal static void GenerateContext(PDFCosStream image, double opacity) {
			// A missing Width or Height reads as 0, which makes a new mask empty.
			int width = image.RegisterWindow("/Width", 0);
			int height = image.RegisterWindow("/Height", 0);
			var smask = image[PDFNames.SMask] as PDFCosStream;
			if (smask == null) {
        // Create an SMask that applies the given opacity to all pixels
				PDFBlockStream gs = new PDFBlockStream();
				for (int i = 0; i < width * height; ++i) {
					// Writes one rounded byte per pixel: opacity 0.5 gives 128.
					gs.WriteByte((byte)(255d * opacity + 0.5));
				}
				smask = new PDFCosStream();
				smask[PDFNames.Width] = new PDFCosNumber(width);
				smask[PDFNames.Height] = new PDFCosNumber(height);
				smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
				smask[PDFNames.Filter] = PDFNames.FlateDecode;
				smask[PDFNames.Subtype] = PDFNames.Image;
				smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				smask.InternalStream = Filter.ConnectQueue(gs);
				smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
				image[PDFNames.SMask] = smask;
			}
      else {
				PDFStream sm = smask.DecodedStream;
				byte b = (byte)(255d * opacity + 0.5);
				for (int i = 0; i < sm.Length; i++) {
					if (sm.Peek() != 0) {
						sm.WriteByte(b);
					} else {
						sm.WriteByte(0);
					}
				}
				smask[PDFNames.Filter] = PDFNames.FlateDecode;
				// The old DecodeParms described the previous encoding, so it is removed before the
				// data is compressed again.
				smask[PDFNames.DecodeParms] = null;
				smask.InternalStream = Filter.ConnectQueue(sm);
				smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
			}
    } // of method GenerateContext
  } // of class
}
