/*
 * Exposes the generatorHeader entry of a page-resolver dictionary as a typed ImageFactory wrapper.
 * The wrapper is cached in a field and kept in step with the dictionary. The dictionary
 * constructor picks the wrapper type from the value it finds stored, and the ResolvePane setter
 * writes the wrapper's backing object back.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ActionSite : PageResolver
	{
		private ImageFactory uriSet;

		public ImageFactory ResolvePane
		{
			get
			{
				return uriSet;
			}
			set
			{
				// Writes only when ReferenceEquals, taken as 0 or 1, equals the SearchFile(48437)
				// value; a QueueSite contributes its ToggleBitmap, any other wrapper its
				// DeleteDomain.
				if ((ReferenceEquals(uriSet, value) ? 1 : 0) == QueueHelper.SearchFile(48437))
				{
					uriSet = value;
					if (uriSet == null)
					{
						ToggleBitmap[AspectSettings.generatorHeader] = null;
					}
					else if (uriSet is QueueSite queueSite)
					{
						ToggleBitmap[AspectSettings.generatorHeader] = queueSite.ToggleBitmap;
					}
					else
					{
						ToggleBitmap[AspectSettings.generatorHeader] = uriSet.DeleteDomain;
					}
				}
			}
		}

		public ActionSite()
			: base((DriveStack)QueueHelper.SearchFile(48441))
		{
			ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.currentUserData;
		}

		internal ActionSite(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
			: base((DriveStack)QueueHelper.SearchFile(48445), keywordsID, windowAvailable)
		{
			if (keywordsID[AspectSettings.generatorHeader] is PdfArray referenceType)
			{
				if (referenceType[QueueHelper.SearchFile(48449)] is PdfNumber)
				{
					uriSet = new ProjectCollection(referenceType);
				}
				else
				{
					uriSet = new TemplateEventArgs(referenceType);
				}
			}
			else if (keywordsID[AspectSettings.generatorHeader] is SolutionService connectionState)
			{
				uriSet = new QueueSite();
				(uriSet as QueueSite).ToggleBitmap = connectionState;
			}
		}
	}
}
