using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	partial class ToolboxOptions
	{
		/// <summary>
		/// Builds the image dictionary of the frame (SearchLine adds the colour space). The data is
		/// written when the dictionary is saved (DisconnectBitmap), the extra channel as its soft mask
		/// (CheckDialog); fax data is written re-coded in Group 4 (Group4Encoder). The source is closed
		/// after writing when asked, unless a soft mask still reads from it.
		/// </summary>
		private ViewEditor SelectResource(AspectStream compression, int predictor, DeploymentSite photometric, bool closeSource)
		{
			Stream source = catalogContext.DeleteDomain;
			CommandSerializer dictionary = new CommandSerializer(source, edgesCountsReadOrderInverse == null && closeSource);
			dictionary.nodeHeader = DisconnectBitmap;
			dictionary[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
			dictionary[AspectSettings.rootFont] = new PdfNumber((double)JoinStub);
			dictionary[AspectSettings.valuesHeader] = new PdfNumber((double)FormatTextFile);
			dictionary[AspectSettings.addressDisposed] = new PdfNumber(edgesCounts != null ? (double)edgesCounts[0] : 1);
			int mode = (int)compression - QueueHelper.SearchFile(1271429);
			if (mode >= 1 && mode <= 3)
			{
				PdfDictionary parameters = new PdfDictionary();
				parameters[AspectSettings.messageCache] = new PdfNumber((double)JoinStub);
				parameters[AspectSettings.queryCollection] = new PdfNumber(-1);
				parameters[AspectSettings.messageAvailable] = new PdfBoolean((int)photometric == QueueHelper.SearchFile(1271981)
					? QueueHelper.SearchFile(1271985) != 0 : QueueHelper.SearchFile(1271989) != 0);
				dictionary[AspectSettings.outputInitialized] = AspectSettings.childGenerator;
				dictionary[AspectSettings.propStoreLength] = parameters;
			}
			else
			{
				dictionary[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			}
			if (edgesCountsReadOrderInverse != null)
			{
				CommandSerializer mask = new CommandSerializer(source, closeSource);
				mask.nodeHeader = CheckDialog;
				mask[AspectSettings.logDisposed] = AspectSettings.propStoreMap;
				mask[AspectSettings.rootFont] = new PdfNumber((double)JoinStub);
				mask[AspectSettings.valuesHeader] = new PdfNumber((double)FormatTextFile);
				mask[AspectSettings.addressDisposed] = new PdfNumber(8);
				mask[AspectSettings.childPath] = AspectSettings.filterLength;
				mask[AspectSettings.outputInitialized] = AspectSettings.fontMap;
				dictionary[AspectSettings.valuesList] = mask;
			}
			return dictionary;
		}
	}
}
