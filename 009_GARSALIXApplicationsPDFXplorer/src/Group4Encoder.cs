using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Encodes packed 1-bit rows in CCITT Group 4 (the data of a CCITTFaxDecode image with K -1, and
	/// of the 1-bit TIFF strips). The PDF library's encoder does the work; with the flag set the
	/// rows are inverted first.
	/// </summary>
	internal class Group4Encoder
	{
		private readonly CcittEncoder encoder;

		internal Group4Encoder(int width, int height, Stream data, bool invert)
		{
			encoder = new CcittEncoder(width, height, data, invert);
		}

		/// <summary>The coded data, positioned at its start.</summary>
		internal StreamBuffer NavigateAssembly()
		{
			return new BitmapEventArgs(encoder.Encode());
		}
	}
}
