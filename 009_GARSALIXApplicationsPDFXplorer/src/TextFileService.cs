/*
 * Represents a root dictionary that holds a top-level node or node list, a numbered lookup
 * (ImageToken) and several optional sub-dictionaries; each is wrapped on load and written back by
 * its setter. Callers register mappings from source dictionaries to ConnectionContext nodes
 * through CheckBookmark. ResolvePane then numbers those dictionaries, stores each node's
 * dictionary in the lookup under its number, and walks each entry of LoadOutline's ExitTemplate to
 * gather number-keyed entries into the same lookup. The running number lives in the root's
 * sessionCount entry, and LoadOutline must be set before ResolvePane.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Collections.Generic;

	public class TextFileService
	{
		private System.Collections.Generic.Dictionary<PdfDictionary, ConnectionContext> keywordsID;
		private PdfDictionary windowAvailable;
		private ClientSerializer firstCategory;
		private PcitureDesigner lastHandler;
		private ControlOptions previousLock;
		private ImageToken uriSet;
		private ToolbarCollection urlCollection;

		private DiskFactory urlLength;

		public TextFileService()
		{
			// A new root starts its counter at 1 and carries an ImageToken dictionary under
			// firstLine.
			windowAvailable = new ReferenceManager();
			windowAvailable[AspectSettings.dataCount] = AspectSettings.sessionSet;
			windowAvailable[AspectSettings.sessionCount] = new PdfNumber(1);
			uriSet = new ImageToken();
			windowAvailable[AspectSettings.firstLine] = uriSet.ExtractControl;

			keywordsID = new Dictionary<PdfDictionary, ConnectionContext>();
		}
		internal TextFileService(PdfDictionary keywordsID, ClientSerializer windowAvailable)
		{
			this.windowAvailable = keywordsID;

			this.keywordsID = new System.Collections.Generic.Dictionary<PdfDictionary, ConnectionContext>();

			// The queryCollection entry may be a single node dictionary or an array of them; any
			// other value leaves ToggleBitmap null. Parsing does not run the ToggleBitmap setter,
			// so the root is not pushed into the nodes' DisableOutline here.
			PdfObject queueEntry = keywordsID[AspectSettings.queryCollection];
			if (queueEntry != null)
			{
				PdfDictionary queueDictionary = queueEntry as PdfDictionary;
				if (queueDictionary != null)
				{
					lastHandler = new ConnectionContext(queueDictionary, windowAvailable);
				}
				else
				{
					PdfArray queueArray = queueEntry as PdfArray;
					if (queueArray != null)
					{
						lastHandler = new ConnectionHelper(queueArray, windowAvailable);
					}
				}
			}

			PdfDictionary lineDictionary = keywordsID[AspectSettings.firstLine] as PdfDictionary;
			if (lineDictionary != null)
			{
				uriSet = new ImageToken(lineDictionary);
			}
			else
			{
				uriSet = new ImageToken();
				// A missing or non-dictionary firstLine entry is replaced by a fresh ImageToken
				// that is written back into the source dictionary, so ResolvePane has a lookup to
				// fill.
				keywordsID[AspectSettings.firstLine] = uriSet.ExtractControl;
			}

			PdfDictionary sessionDictionary = keywordsID[AspectSettings.session] as PdfDictionary;
			if (sessionDictionary != null)
			{
				previousLock = new ControlOptions(sessionDictionary);
			}

			PdfDictionary lockDictionary = keywordsID[AspectSettings.lockInstance] as PdfDictionary;
			if (lockDictionary != null)
			{
				urlCollection = new ToolbarCollection(lockDictionary);
			}

			PdfDictionary propStoreDictionary = keywordsID[AspectSettings.activePropStore] as PdfDictionary;
			if (propStoreDictionary != null)
			{
				urlLength = new DiskFactory(propStoreDictionary);
			}
		}

		internal PdfDictionary DeployEditor
		{
			get { return windowAvailable; }
		}

		/// <summary>
		/// Neither constructor sets this, and ResolvePane dereferences it, so it has to be assigned
		/// first.
		/// </summary>
		internal ClientSerializer LoadOutline
		{
			get { return firstCategory; }
			set { firstCategory = value; }
		}

		public PcitureDesigner ToggleBitmap
		{
			get { return lastHandler; }
			// Besides storing the node object under queryCollection, the setter points
			// DisableOutline at the root: directly for a single node, and for a ConnectionHelper
			// both on the helper (reaching later inserts) and on each node it already holds. Other
			// PcitureDesigner types are kept in the field but leave the dictionary entry
			// unchanged; null removes it.
			set
			{
				lastHandler = value;
				if (lastHandler != null)
				{
					ConnectionContext context = value as ConnectionContext;
					if (context != null)
					{
						windowAvailable[AspectSettings.queryCollection] = context.JoinStub;
						context.DisableOutline = windowAvailable;
					}
					else
					{
						ConnectionHelper helper = value as ConnectionHelper;
						if (helper != null)
						{
							windowAvailable[AspectSettings.queryCollection] = helper.DisableAddin;
							helper.DisableOutline = windowAvailable;
							for (int index = 0; index < helper.Count; index += 1)
							{
								helper[index].DisableOutline = windowAvailable;
							}
						}
					}
				}
				else
				{
					windowAvailable[AspectSettings.queryCollection] = null;
				}
			}
		}
		public ControlOptions IncreaseXmlFile
		{
			get { return previousLock; }
			set
			{
				previousLock = value;
				windowAvailable[AspectSettings.session] = previousLock != null ? previousLock.SearchFile : null;
			}
		}

		internal ImageToken OpenNetwork
		{
			get { return uriSet; }
		}

		/// <summary>
		/// The next free number for ResolvePane; the public constructor starts it at 1, and
		/// ResolvePane stores the advanced value back.
		/// </summary>
		internal int ListActivity
		{
			get { return (int)windowAvailable.ToggleMemory(AspectSettings.sessionCount, 0); }
			set { windowAvailable[AspectSettings.sessionCount] = new PdfNumber(value); }
		}

		public ToolbarCollection AttachView
		{
			get { return urlCollection; }
			set
			{
				urlCollection = value;
				windowAvailable[AspectSettings.lockInstance] = urlCollection != null ? urlCollection.ExtractControl : null;
			}
		}

		public DiskFactory ExitProject
		{
			get { return urlLength; }
			set
			{
				urlLength = value;
				windowAvailable[AspectSettings.activePropStore] = urlLength != null ? urlLength.ExtractControl : null;
			}
		}

		/// <summary>
		/// Each overload keys the map by a different source object's dictionary; registering the
		/// same dictionary again replaces its node.
		/// </summary>
		public void CheckBookmark(QueueService keywordsID, ConnectionContext windowAvailable)
		{
			this.keywordsID[keywordsID.BatchBuildToolbar] = windowAvailable;
		}

		public void CheckBookmark(RegistryType keywordsID, ConnectionContext windowAvailable)
		{
			this.keywordsID[keywordsID.HideNode] = windowAvailable;
		}

		public void CheckBookmark(AssistantConverter keywordsID, ConnectionContext windowAvailable)
		{
			this.keywordsID[keywordsID.CopyMenu] = windowAvailable;
		}

		internal void ResolvePane()
		{
			// Numbers follow the map's enumeration order, which Dictionary does not guarantee.
			// Example: with ListActivity 1 and two registered entries, they get 1 and 2, a page
			// needing a new number gets 3, and ListActivity becomes 4.
			int nextKey = ListActivity;

			foreach (System.Collections.Generic.KeyValuePair<PdfDictionary, ConnectionContext> pair in keywordsID)
			{
				PdfDictionary key = pair.Key;

				// Each source dictionary records its number under nextCaption, and the lookup maps
				// the same number to the node's dictionary.
				key[AspectSettings.nextCaption] = new PdfNumber(nextKey);
				uriSet.SearchFile(nextKey, pair.Value.JoinStub);
				nextKey += 1;
			}

			for (int index = 0; index < firstCategory.ExitTemplate.Count; index += 1)
			{
				OpenOutline(firstCategory.ExitTemplate[index].HideNode, ref nextKey);
			}

			ListActivity = nextKey;
		}

		private void OpenOutline(PdfDictionary keywordsID, ref int windowAvailable)
		{
			// The entries array is removed from the dictionary once read, so a later call does not
			// process it again; its contents move into the lookup array under this dictionary's
			// number.
			PdfArray entries = keywordsID[FunctionToken.windowAvailable] as PdfArray;
			if (entries != null)
			{
				keywordsID[FunctionToken.windowAvailable] = null;

				// A dictionary that already has a currentCategory number keeps it and merges into
				// whatever ToggleDialog returns for that number, or into a new array; otherwise it
				// takes the next counter value, which advances the caller's counter through ref.
				int key = 0;
				if (keywordsID[AspectSettings.currentCategory] == null)
				{
					key = windowAvailable;
					windowAvailable += 1;
					keywordsID[AspectSettings.currentCategory] = new PdfNumber(key);
				}
				else
				{
					key = (int)keywordsID.ToggleMemory(AspectSettings.currentCategory, 0);
				}

				PdfArray tree = uriSet.ToggleDialog(key) as PdfArray;
				if (tree == null)
				{
					tree = new PdfArray();
				}

				// Entries are read as number and value pairs, so the index steps by 2; for example
				// [0, A, 5, B] gives the calls (0, A) and (5, B).
				for (int index = 0; index < entries.JoinTextFile; index += 2)
				{
					PdfNumber number = entries[index] as PdfNumber;
					tree.QuoteRegistry((int)number.EditPage, entries[index + 1], true);
				}

				uriSet.SearchFile(key, tree);
			}

			// This runs whether or not an entries array was found. Child dictionaries under
			// captionHeader/lineInstance whose logDisposed type matches rootNames.EditPage are
			// visited recursively and share the same counter, so numbering continues across the
			// whole nesting.
			PdfDictionary captionDictionary = keywordsID[AspectSettings.captionHeader] as PdfDictionary;
			if (captionDictionary != null)
			{
				PdfDictionary lineDictionary = captionDictionary[AspectSettings.lineInstance] as PdfDictionary;
				if (lineDictionary != null)
				{
					string[] names = lineDictionary.HideNode;
					foreach (string name in names)
					{
						PdfDictionary child = lineDictionary[name] as PdfDictionary;
						if (child != null)
						{
							string type = child.BuildEmulator(AspectSettings.logDisposed, "");
							if (type == AspectSettings.rootNames.EditPage)
							{
								OpenOutline(child, ref windowAvailable);
							}
						}
					}
				}
			}
		}
	}
}
