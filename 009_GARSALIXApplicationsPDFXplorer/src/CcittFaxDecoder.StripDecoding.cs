using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class CcittFaxDecoder
	{
		/// <summary>
		/// Decodes one block of CCITT fax data (a TIFF strip) into packed 1-bit rows. The PDF
		/// library's CCITTFaxDecode filter does the work, given the parameters this decoder was
		/// built with: K (keywordsID), Columns (previousLock) and BlackIs1 (urlCollection, the
		/// polarity flag stored under the same key that the 1-bit image writer ActionToken sets).
		/// The other three flags are tied to no meaning by any file, and the TIFF importer sets none
		/// of them: the filter's defaults stand for them. Returns the count of bytes written.
		/// </summary>
		internal long ExitTemplate(Stream keywordsID, Stream windowAvailable)
		{
			PDFCosDictionary parms = new PDFCosDictionary();
			parms[PDFNames.K] = new PDFCosNumber(this.keywordsID);
			parms[PDFNames.Columns] = new PDFCosNumber(this.previousLock);
			parms[PDFNames.BlackIs1] = new PDFCosBoolean(this.urlCollection);
			long start = windowAvailable.Position;
			new GARSALIX.Components.PDF4NET.NetStandard.CcittFaxDecodeFilter(parms).UpdateTemplate(keywordsID, windowAvailable);
			return windowAvailable.Position - start;
		}
	}
}
