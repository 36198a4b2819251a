/*
 * Defines the change notices and BookmarkToken, the item type stored in CommandLayout.
 * PartitionInfo carries a PackageSite kind and a free object. EmulatorInfo adds a StubContext and
 * an int, which the callers shown fill with that context's position in BuildFile.OpenNetwork.
 * Toolbox adds a map from affected tokens to their positions. BookmarkToken wraps an
 * AssistantConverter: its setters update the converter and call SearchNode, which builds a Toolbox
 * and passes it to the owner's BuildFile.DisableOutline unless its flag and owner checks stop it.
 * CopyProcess chooses the BookmarkToken subclass for a converter from its TestConfig value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;
	using System.Collections.Generic;

	internal class Toolbox : EmulatorInfo
	{
		/// <summary>
		/// CommandLayout.ClearItems passes null here, so readers of ToggleAssistant must allow for
		/// a missing map.
		/// </summary>
		protected Dictionary<BookmarkToken, int> dictionary;

		internal Toolbox
				(PackageSite keywordID, Dictionary<BookmarkToken, int> windowAvailable, StubContext firstCategory, int lastHandler) 
				: base(keywordID, firstCategory, lastHandler)
		{
			this.dictionary = windowAvailable;
		}

		internal Dictionary<BookmarkToken, int> ToggleAssistant
		{
			get{ return dictionary; }
		}
	}

	//  This type holds change event parameters which are not tied to a collection 
	public class PartitionInfo
	{
		protected PackageSite obEvent;
		/// <summary>
		/// Extra data attached after construction through DeleteDomain. SearchNode stores its
		/// object argument here.
		/// </summary>
		protected object handler;

		internal PartitionInfo(PackageSite keywordID)
		{
			obEvent = keywordID;
		}

		internal PackageSite BuildFile
		{
			get{ return obEvent; }
		}

		internal object DeleteDomain
		{
			get{ return handler; }
			set{ handler = value; }
		}
	}

	internal class EmulatorInfo : PartitionInfo
	{
		protected int lastHandler;
		protected StubContext resList;

		internal EmulatorInfo(PackageSite keywordID, StubContext windowAvailable, int firstCategory) : base(keywordID)
		{
			resList = windowAvailable;
			lastHandler = firstCategory;
		}

		internal int DeployEditor
		{
			get{ return lastHandler; }
		}

		internal StubContext LoadOutline
		{
			get{ return resList; }
		}
	}

	internal class FileEditor : EmulatorInfo
	{
		/// <summary>
		/// The notice kind is fixed to a QueueHelper.SearchFile value, so callers supply only the
		/// StubContext and the index.
		/// </summary>
		internal FileEditor(StubContext keywordID, int windowAvailable) : 
			base((PackageSite)QueueHelper.SearchFile(59985), keywordID, windowAvailable)
		{
		}
	}

	public class BookmarkToken
	{
		/// <summary>
		/// ChangeResource and NavigateAssembly assign this from QueueHelper.SearchFile values.
		/// SearchNode tests it together with firstCategory to decide whether to report.
		/// </summary>
		protected bool windowAvailable;
		protected bool firstCategory;
		protected bool lastHandler;
		protected AssistantConverter previousLock;
		protected StubContext uriSet;
		/// <summary>
		/// Holds the NavigateStub value that CommandLayout.InsertItem assigns.
		/// </summary>
		private int urlCollection;
		private bool urlLength;
		protected bool firstPropStore;
		protected bool linePosition;

		/// <summary>
		/// The constructor is protected, so only this class and its subclasses can create a plain
		/// token, as CopyProcess does. Five of the six flags get starting values from
		/// QueueHelper.SearchFile; lastHandler keeps the default false.
		/// </summary>
		protected BookmarkToken(AssistantConverter keywordID)
		{
			this.previousLock = keywordID;
			this.urlLength = QueueHelper.SearchFile(60037) != 0;
			this.firstPropStore = QueueHelper.SearchFile(60041) != 0;
			this.linePosition = QueueHelper.SearchFile(60045) != 0;
			this.windowAvailable = QueueHelper.SearchFile(60049) != 0;
			this.firstCategory = QueueHelper.SearchFile(60053) != 0;
		}

		internal bool AllocateView
		{
			set{ firstCategory = value; }
			get { return firstCategory; }
		}

		internal bool RegisterConfig
		{
			get{ return lastHandler; }
			set{ lastHandler = value; }
		}

		public AssistantConverter ExitTemplate
		{
			get{ return previousLock; }
		}

		public StubContext EditMenu
		{
			// Only this assembly can set the owner. CommandLayout sets it on insert, and
			// SearchNode needs it to send anything.
			internal set{ uriSet = value; }
			get{ return uriSet; }
		}

		internal int NavigateStub
		{
			set{ urlCollection = value; }
			get{ return urlCollection; }
		}

		internal bool SaveSymbol
		{
			set{ urlLength = value; }
			get{ return urlLength; }
		}

		internal bool JoinTextFile
		{
			get{ return firstPropStore; }
		}

		internal bool FindDialog
		{
			get{ return linePosition; }
		}

		public virtual IconCollection SaveComponent
		{
			get
			{
				return previousLock.ClearDisk;
			}

			// Rejects null. It then calls TestCondition only when the Equals comparison between
			// the current ClearDisk and value matches a QueueHelper.SearchFile value. ClearDisk is
			// assigned inside TestCondition, not here.
			set
			{
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(346875));
                }

                if ((previousLock.ClearDisk.Equals(value) ? 1 : 0) == QueueHelper.SearchFile(59989))
                {
                    TestCondition(previousLock.ClearDisk, value, (PackageSite)QueueHelper.SearchFile(59993));
                }
            }
		}

		public LineEditor CheckDeployment
		{
			get
			{
				return previousLock.RemoveFile;
			}

			set
			{
				// The converter is updated before SearchNode, so the notice describes the new
				// state.
				previousLock.RemoveFile = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59997), null);
            }
		}

		public void ChangeResource()
		{
			windowAvailable = QueueHelper.SearchFile(60001) != 0;
		}

		public virtual void NavigateAssembly()
		{
            // Reports only when the flag is set, and assigns the flag before reporting.
            if (windowAvailable)
            {
                windowAvailable = QueueHelper.SearchFile(60005) != 0;
                SearchNode((PackageSite)QueueHelper.SearchFile(60009), null);
            }
        }

		/// <summary>
		/// Chooses the notice kind. When firstCategory equals a QueueHelper.SearchFile value, one
		/// of two kinds is picked by comparing the BuildFile and DeleteDomain members of the
		/// current ClearDisk and the new collection. Any other kind is used as given. The new
		/// collection is then stored, and the notice carries keywordID keyed by this token.
		/// </summary>
		internal void TestCondition(IconCollection keywordID, IconCollection windowAvailable, PackageSite firstCategory)
		{
			PackageSite pe;
            if ((int)firstCategory == QueueHelper.SearchFile(60013))
            {
                if ((previousLock.ClearDisk.BuildFile != windowAvailable.BuildFile ? QueueHelper.SearchFile(60017) : (previousLock.ClearDisk.DeleteDomain == windowAvailable.DeleteDomain ? 1 : 0)) != 0)
                {
                    pe = (PackageSite)QueueHelper.SearchFile(60021);
                }
                else
                {
                    pe = (PackageSite)QueueHelper.SearchFile(60025);
                }
            }
            else
            {
                pe = firstCategory;
            }

			previousLock.ClearDisk = windowAvailable;
            SearchNode(pe, new Dictionary<BookmarkToken, IconCollection>(){{ this, keywordID }});
        }

		internal void SearchNode(PackageSite keywordID, object windowAvailable)
		{
			// Reports a change to the token's own converter.
			SearchNode(previousLock, keywordID, windowAvailable);
		}

		internal void SearchNode(AssistantConverter keywordID, PackageSite windowAvailable, object firstCategory)
		{
            // Stops when the flag test yields a nonzero QueueHelper.SearchFile value. When
            // windowAvailable is false and firstCategory is true, it stops only if there is no
            // owner.
            if ((!(!this.windowAvailable && this.firstCategory) ? QueueHelper.SearchFile(60029) : (uriSet == null ? 1 : 0)) != 0)
            {
                return;
            }

            if (uriSet.BuildFile == null)
            {
                return;
            }

            // The token is keyed by the given converter's index in the owner's CheckServer, the
            // list CommandLayout keeps alongside its items.
            int i = uriSet.DeployEditor.CheckServer.IndexOf(keywordID);
			Dictionary<BookmarkToken, int> pec = new Dictionary<BookmarkToken, int>();
			pec.Add(this, i);
			Toolbox pea = new Toolbox
				(windowAvailable, pec, uriSet, uriSet.BuildFile.OpenNetwork.IndexOf(uriSet));
			// The caller's extra object travels on the notice through DeleteDomain.
			pea.DeleteDomain = firstCategory;
			uriSet.BuildFile.DisableOutline(pea, null);
		}

		internal virtual void UncheckTextFile(IconCollection keywordID, IconCollection windowAvailable)
		{
		}

		/// <summary>
		/// Picks a subclass from TestConfig minus a QueueHelper.SearchFile offset. The cases cover
		/// 0 to 10 and 15 to 17, so a result of 12 gives a plain BookmarkToken. Each case casts
		/// with as, so a converter of the wrong type reaches the subclass constructor as null.
		/// </summary>
		internal static BookmarkToken CopyProcess(AssistantConverter keywordID)
		{
			BookmarkToken ea = null;
            VectorToken pec;
            VectorToken pea = keywordID.TestConfig;
            pec = pea;
            switch ((int)pec - QueueHelper.SearchFile(60033))
			{
				case 0:
					ea = new AddinCollection(keywordID as DirectoryQueue);
					break;
				case 3:
					ea =  new ProcessContext(keywordID as DirectoryQueue);
					break;
				case 6:
					ea = new PackageManager(keywordID as IconConverter);
					break;
				case 4:
					ea = new PartitionLayout(keywordID as DiskAttribute);
					break;
				case 5:
					ea = new SolutionEventArgs(keywordID as QueueManager);
					break;
				case 8:
					ea = new DialogToken(keywordID as ViewSettings);
					break;
				case 2:
					ea = new ServerTree(keywordID as AspectQueue);
					break;
				case 7:
					ea = new DriveInfo(keywordID as EmulatorOptions);
					break;
				case 9:
					ea = new DeploymentCollection(keywordID as ContextSettings);
					break;
				case 15:
					ea = new MenuList(keywordID as SymbolDictionary);
					break;
				case 16:
					ea = new LineConverter(keywordID as FunctionList);
					break;
				case 17:
					ea = new VectorOptions(keywordID as ActionQueue);
					break;
				case 10:
					ea = new ClientFactory(keywordID as MemoryAttribute);
					break;
				case 1:
					ea = new SelectionQueue(keywordID as DeviceType);
					break;
				default:
					ea = new BookmarkToken(keywordID);
					break;
			}
			return ea;
		}
	}
}
