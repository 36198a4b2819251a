/*
 * Exposes two dictionary entries as a string and a bool. The getters read by ExtractControl keys
 * with a fallback ("" or the SearchFile(48453) value tested against zero). The setters write a
 * SolutionService and a PdfBoolean under AspectSettings keys.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class AspectEventArgs : PageResolver
	{
		public string OpenOutline
		{
			get
			{
				return ToggleBitmap.BuildEmulator(LineManager.ExtractControl(24365), "");
			}
			set
			{
				ToggleBitmap[AspectSettings.currentFilter] = new SolutionService(value);
			}
		}

		public bool JoinStub
		{
			get
			{
				return ToggleBitmap.SelectFile(LineManager.ExtractControl(24974), QueueHelper.SearchFile(48453) != 0);
			}
			set
			{
				ToggleBitmap[AspectSettings.wrapperID] = new PdfBoolean(value);
			}
		}

		public AspectEventArgs()
			: base((DriveStack)QueueHelper.SearchFile(48457))
		{
			ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.lastCancel;
		}

		internal AspectEventArgs(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
			: base((DriveStack)QueueHelper.SearchFile(48461), keywordsID, windowAvailable)
		{
		}
	}
}
