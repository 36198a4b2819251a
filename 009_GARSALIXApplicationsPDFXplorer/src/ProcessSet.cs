/*
 * Wraps a dictionary together with two cached objects, an IconDictionary and a SelectionInvoker.
 * Whenever either property is set, its object is mirrored into the dictionary under
 * propStoreCollection or idPosition, and the entry is set to null when the property is set to
 * null.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ProcessSet : PageResolver
	{
		private IconDictionary lastHandler;

		private SelectionInvoker previousLock;

		public IconDictionary ListActivity
		{
			get
			{
				return lastHandler;
			}
			set
			{
				lastHandler = value;
				if (value != null)
				{
					// ListActivity and AttachView both write propStoreCollection, so setting one
					// replaces what the other stored.
					ToggleBitmap[AspectSettings.propStoreCollection] = value.DeleteDomain;
				}
				else
				{
					ToggleBitmap[AspectSettings.propStoreCollection] = null;
				}
			}
		}

		public int AttachView
		{
			get
			{
				return ToggleBitmap.ToggleMemory(LineManager.ExtractControl(24807), QueueHelper.SearchFile(48413));
			}
			set
			{
				// A number is stored only when the comparison with SearchFile(48417), as 0 or 1,
				// equals SearchFile(48421); any other value sets the entry to null.
				if ((value < QueueHelper.SearchFile(48417) ? 1 : 0) == QueueHelper.SearchFile(48421))
				{
					ToggleBitmap[AspectSettings.propStoreCollection] = new PdfNumber(value);
				}
				else
				{
					ToggleBitmap[AspectSettings.propStoreCollection] = null;
				}
			}
		}

		public string ExitProject
		{
			get
			{
				// Reads the same ExtractControl(24807) key as AttachView, but as a string.
				return ToggleBitmap.BuildEmulator(LineManager.ExtractControl(24807), "");
			}
		}

		public SelectionInvoker CheckBookmark
		{
			get
			{
				return previousLock;
			}
			set
			{
				previousLock = value;
				if (previousLock != null)
				{
					ToggleBitmap[AspectSettings.idPosition] = previousLock.BuildAssistant;
				}
				else
				{
					ToggleBitmap[AspectSettings.idPosition] = null;
				}
			}
		}

		public ProcessSet()
			: base((DriveStack)QueueHelper.SearchFile(48429))
		{
			ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.rootWindow;
		}

		internal ProcessSet(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
			: base((DriveStack)QueueHelper.SearchFile(48433), keywordsID, windowAvailable)
		{
		}
	}
}
