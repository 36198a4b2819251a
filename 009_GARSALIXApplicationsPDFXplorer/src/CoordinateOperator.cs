/*
 * Assigns and resolves names for objects kept in category sub-dictionaries of a PDF dictionary,
 * and holds a set of boolean option flags. FileManager wraps a ReferenceManager and works through
 * a container dictionary found under the captionHeader key, whose child dictionaries each hold one
 * kind of object by name. The registering methods find or create the container and the category.
 * They reuse the existing name when the exact same object instance is already stored, and
 * otherwise build a fresh name from a format and a counter raised until no entry uses it. The
 * lookup methods resolve a name by walking from the wrapped dictionary up the userDataInitialized
 * chain until a level has the category, while PartitionDictionary only stores ten flags behind
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Every registering and lookup method starts from the dictionary held in firstCategory, so the
	/// results depend on which dictionary is set at the time of the call.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class FileManager
	{
		/// <summary>
		/// Text placed between the fixed prefix and the counter in names built by AllocateView; set
		/// once in the constructor and never changed.
		/// </summary>
		private string path;
		/// <summary>
		/// Per-instance counter read and raised only by AllocateView; its start and step come from
		/// QueueHelper values.
		/// </summary>
		private int DropFilesForTemplates;
		protected ReferenceManager firstCategory;
		/// <summary>
		/// Another FileManager exposed through AllocateTemplate; nothing in this class reads it.
		/// </summary>
		private FileManager DropFile;
		/// <summary>
		/// Stores the dictionary to work on, and takes path and the counter start from QueueHelper
		/// values, so each new FileManager restarts the AllocateView numbering from the same start.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public FileManager(ReferenceManager ConvertConnectionToResource)
		{
			this.firstCategory = ConvertConnectionToResource;
			path = ToolboxSettings.LoadOutline(QueueHelper.SearchFile(4160));
			DropFilesForTemplates = QueueHelper.SearchFile(4164);
		}
		/// <summary>
		/// Replacing the dictionary here redirects all later registrations and lookups, while path
		/// and the counter keep their current values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ReferenceManager GenerateView
		{
			get
			{
				return this.firstCategory;
			}
			set
			{
				this.firstCategory = value;
			}
		}
		internal FileManager AllocateTemplate
		{
			get
			{
				return this.DropFile;
			}
			set
			{
				this.DropFile = value;
			}
		}
		/// <summary>
		/// Reads the integer under nextCaption and falls back to the entry under currentCategory
		/// only when the first read equals the value from QueueHelper.SearchFile(4040); each read
		/// passes its own default to ToggleMemory.
		/// </summary>
		internal int ReplaceFunction
		{
			get
			{
				int DisposeContainerCollection = QueueHelper.SearchFile(4032);
				DisposeContainerCollection = this.firstCategory.ToggleMemory(AspectSettings.nextCaption, QueueHelper.SearchFile(4036));
				if (DisposeContainerCollection == QueueHelper.SearchFile(4040))
				{
					DisposeContainerCollection = this.firstCategory.ToggleMemory(AspectSettings.currentCategory, QueueHelper.SearchFile(4044));
				}
				return DisposeContainerCollection;
			}
		}
		/// <summary>
		/// Empty in this class; a derived type may override it, as with CopyProcess below.
		/// </summary>
		internal virtual void DeleteEditor()
		{
		}
		internal virtual void CopyProcess()
		{
		}
		/// <summary>
		/// Returns the name under which the given dictionary is stored in the lineInstance
		/// category, adding it first when absent. Matching is by reference, so an equal but
		/// distinct dictionary gets a second name.
		/// </summary>
		internal string AttachProcess(PdfDictionary ConvertConnectionToResource)
		{
			// When SaveSymbol finds the container on an ancestor, new entries are written into
			// that ancestor's container; only when no level has one is a new container created,
			// and it goes on the wrapped dictionary itself.
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			// The category is created on demand as well, so after this point both levels exist and
			// the search below can run on an empty category.
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.lineInstance] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.lineInstance] = dockPanel;
			}
			// Stays empty unless an entry holds this very object; the first match ends the search.
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			// New name: the counter starts at one QueueHelper value and grows by another while the
			// formatted name is taken. For example, if the names for c and c plus the step both
			// exist, the third candidate is used, so an existing entry is never overwritten.
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4048))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4052);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13902), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4056);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13902), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = ConvertConnectionToResource;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Names the object held in DisconnectBitmap within the childPath category. When
		/// ExitDevice, cast to int, matches any of three QueueHelper values, BuildDevice is
		/// returned as it is and nothing is written.
		/// </summary>
		internal string JoinEmulator(BitmapInvoker ConvertConnectionToResource)
		{
			if ((int)ConvertConnectionToResource.ExitDevice == QueueHelper.SearchFile(4060) || (int)ConvertConnectionToResource.ExitDevice == QueueHelper.SearchFile(4064) || (int)ConvertConnectionToResource.ExitDevice == QueueHelper.SearchFile(4068))
			{
				return ConvertConnectionToResource.BuildDevice;
			}
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.childPath] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.childPath] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				// The identity check uses DisconnectBitmap, the same object stored below, so later
				// calls with the same underlying object return the first name.
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource.DisconnectBitmap)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4076))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4080);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13915), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4084);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13915), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = ConvertConnectionToResource.DisconnectBitmap;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Same find-or-add naming as AttachProcess, for TestNetwork in the addressInstance
		/// category and with its own name format.
		/// </summary>
		internal string NavigateTextFile(OptionsTree ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.addressInstance] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.addressInstance] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource.TestNetwork)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4088))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4092);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13928), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4096);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13928), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = (PdfObject)ConvertConnectionToResource.TestNetwork;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Unlike the other registering methods, this one does not search for an existing entry.
		/// Each call builds a name from the prefix, path and counter, stores ExtractControl under
		/// it and raises the counter, so registering one object twice gives two names.
		/// </summary>
		internal string AllocateView(ActionAttribute ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.addressSet] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.addressSet] = dockPanel;
			}
			// With counter c the name is the ExtractControl(13939) text, then path, then c in
			// decimal. Because the entry is assigned without a check, two FileManagers that reach
			// the same container with equal path and counter write to the same name, and the later
			// one replaces the earlier entry.
			string ItemProcessorXmlRequestIds = string.Concat(LineManager.ExtractControl(13939), this.path, DropFilesForTemplates.ToString());
			dockPanel[ItemProcessorXmlRequestIds] = (PdfObject)ConvertConnectionToResource.ExtractControl;
			DropFilesForTemplates += QueueHelper.SearchFile(4100);
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Find-or-add naming for RebuildToolbar in the addressEnabled category, matched by
		/// reference like the others.
		/// </summary>
		internal string RegisterConfig(MenuItemAttribute ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.addressEnabled] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.addressEnabled] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource.RebuildToolbar)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4104))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4108);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13946), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4112);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13946), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = (PdfObject)ConvertConnectionToResource.RebuildToolbar;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Find-or-add naming for JoinStub in the lineDisposed category.
		/// </summary>
		internal string ExitTemplate(StreamCollection ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.lineDisposed] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.lineDisposed] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource.JoinStub)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4116))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4120);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13961), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4124);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13961), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = (PdfObject)ConvertConnectionToResource.JoinStub;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Find-or-add naming for a dictionary in the handlerCollection category.
		/// </summary>
		internal string EditMenu(PdfDictionary ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.handlerCollection] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.handlerCollection] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4128))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4132);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13974), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4136);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13974), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = ConvertConnectionToResource;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// Shares the handlerCollection category with EditMenu but formats new names with its own
		/// pattern. Both probe the same dictionary for free names and match by reference, so
		/// neither overwrites the other's entries, and an object first named by one gets that same
		/// name from the other.
		/// </summary>
		internal string NavigateStub(DiskOptions ConvertConnectionToResource)
		{
			PdfDictionary DisposeContainerCollection = this.SaveSymbol();
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfDictionary();
				this.firstCategory[AspectSettings.captionHeader] = DisposeContainerCollection;
			}
			PdfDictionary dockPanel = DisposeContainerCollection[AspectSettings.handlerCollection] as PdfDictionary;
			if (dockPanel == null)
			{
				dockPanel = new PdfDictionary();
				DisposeContainerCollection[AspectSettings.handlerCollection] = dockPanel;
			}
			string ItemProcessorXmlRequestIds = "";
			foreach (KeyValuePair<GroupEditor, PdfObject> TARGET_APPLICATION_ROLES6 in dockPanel.QuoteCondition)
			{
				if ((object)TARGET_APPLICATION_ROLES6.Value == (object)ConvertConnectionToResource.RebuildToolbar)
				{
					ItemProcessorXmlRequestIds = TARGET_APPLICATION_ROLES6.Key.EditPage;
					break;
				}
			}
			if (ItemProcessorXmlRequestIds.Length == QueueHelper.SearchFile(4140))
			{
				int TARGET_APPLICATION_ROLES8 = QueueHelper.SearchFile(4144);
				ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13991), TARGET_APPLICATION_ROLES8);
				while (dockPanel[ItemProcessorXmlRequestIds] != null)
				{
					TARGET_APPLICATION_ROLES8 += QueueHelper.SearchFile(4148);
					ItemProcessorXmlRequestIds = string.Format(LineManager.ExtractControl(13991), TARGET_APPLICATION_ROLES8);
				}
				dockPanel[ItemProcessorXmlRequestIds] = (PdfObject)ConvertConnectionToResource.RebuildToolbar;
			}
			return ItemProcessorXmlRequestIds;
		}
		/// <summary>
		/// The base version returns null for any input.
		/// </summary>
		internal virtual DiskOptions DisableAddin(string ConvertConnectionToResource)
		{
			return null;
		}
		/// <summary>
		/// Finds the nearest container: first on the wrapped dictionary, then on each ancestor
		/// reached through userDataInitialized. It returns null when the chain ends without one.
		/// </summary>
		internal PdfDictionary SaveSymbol()
		{
			PdfDictionary DisposeContainerCollection = this.firstCategory[AspectSettings.captionHeader] as PdfDictionary;
			PdfDictionary TARGET_APPLICATION_ROLES = this.firstCategory;
			while (DisposeContainerCollection == null)
			{
				TARGET_APPLICATION_ROLES = TARGET_APPLICATION_ROLES[AspectSettings.userDataInitialized] as PdfDictionary;
				if (TARGET_APPLICATION_ROLES == null)
				{
					break;
				}
				DisposeContainerCollection = TARGET_APPLICATION_ROLES[AspectSettings.captionHeader] as PdfDictionary;
			}
			return DisposeContainerCollection;
		}
		/// <summary>
		/// Looks up a name in the given category at the nearest level that has that category. For
		/// example, if the wrapped dictionary's container lacks the category but its parent's
		/// container has it, the parent's entry is returned, or null if it lacks the name, and the
		/// search does not go on to the grandparent.
		/// </summary>
		internal static PdfObject JoinTextFile(PdfDictionary ConvertConnectionToResource, GroupEditor ConvertConnectionToResource1, GroupEditor ConvertConnectionToResource2)
		{
			PdfObject trackAction = null;
			PdfDictionary DisposeContainerCollection = null;
			PdfDictionary ConvertConnectionToResource4 = ConvertConnectionToResource[AspectSettings.captionHeader] as PdfDictionary;
			PdfDictionary TARGET_APPLICATION_ROLES = ConvertConnectionToResource;
			do
			{
				if (ConvertConnectionToResource4 != null)
				{
					DisposeContainerCollection = ConvertConnectionToResource4[ConvertConnectionToResource1] as PdfDictionary;
					if (DisposeContainerCollection != null)
					{
						trackAction = DisposeContainerCollection[ConvertConnectionToResource2];
					}
				}
				// A hit ends the search; so does finding the category without the name, because
				// the nearest category hides any further up.
				if (trackAction != null)
				{
					break;
				}
				if (DisposeContainerCollection != null)
				{
					break;
				}
				PdfDictionary TARGET_APPLICATION_ROLES6 = TARGET_APPLICATION_ROLES[AspectSettings.userDataInitialized] as PdfDictionary;
				// Stops at the end of the chain, or when the entry points back to the same
				// dictionary, which would otherwise repeat this level forever.
				if (TARGET_APPLICATION_ROLES6 == null || (object)TARGET_APPLICATION_ROLES6 == (object)TARGET_APPLICATION_ROLES)
				{
					break;
				}
				TARGET_APPLICATION_ROLES = TARGET_APPLICATION_ROLES6;
				ConvertConnectionToResource4 = TARGET_APPLICATION_ROLES[AspectSettings.captionHeader] as PdfDictionary;
			} while (true);
			return trackAction;
		}
		/// <summary>
		/// Each public lookup below passes one fixed category to JoinTextFile, starting from
		/// firstCategory. The ones typed PdfDictionary give null when the found object is not a
		/// dictionary. FindDialog reads the category AllocateView writes to.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfDictionary FindDialog(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.addressSet, ConvertConnectionToResource) as PdfDictionary;
		}
		/// <summary>
		/// Reads the lineInstance category filled by AttachProcess and returns the object whatever
		/// its type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfObject CheckDeployment(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.lineInstance, ConvertConnectionToResource);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfDictionary ChangeResource(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.addressInstance, ConvertConnectionToResource) as PdfDictionary;
		}
		/// <summary>
		/// Reads the childPath category filled by JoinEmulator; names returned as BuildDevice by
		/// its early exit are not stored there.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfObject TestCondition(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.childPath, ConvertConnectionToResource);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfDictionary SearchNode(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.addressEnabled, ConvertConnectionToResource) as PdfDictionary;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfDictionary DisposeDockingPane(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.lineDisposed, ConvertConnectionToResource) as PdfDictionary;
		}
		/// <summary>
		/// Reads the handlerCollection category that both EditMenu and NavigateStub write to.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfDictionary ExitIcon(GroupEditor ConvertConnectionToResource)
		{
			return JoinTextFile(this.firstCategory, AspectSettings.handlerCollection, ConvertConnectionToResource) as PdfDictionary;
		}
		/// <summary>
		/// Appends a number and then context.JoinStub to the array under windowAvailable, creating
		/// the array on the wrapped dictionary on first use, so the array grows as number and
		/// object pairs in call order. Both arguments are checked before anything is written.
		/// </summary>
		public void ConnectAction(int ConvertConnectionToResource, ConnectionContext context)
		{
			if (ConvertConnectionToResource < QueueHelper.SearchFile(4156))
			{
				throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14004));
			}
			if (context == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(14091));
			}
			PdfArray DisposeContainerCollection = this.firstCategory[FunctionToken.windowAvailable] as PdfArray;
			if (DisposeContainerCollection == null)
			{
				DisposeContainerCollection = new PdfArray();
				this.firstCategory[FunctionToken.windowAvailable] = DisposeContainerCollection;
			}
			// The int is stored as a PdfNumber built from a double. Nothing checks for repeats, so
			// calling twice with the same arguments adds the pair twice.
			DisposeContainerCollection.CheckDeployment(new PdfNumber((double)ConvertConnectionToResource));
			DisposeContainerCollection.CheckDeployment(context.JoinStub);
		}
		/// <summary>
		/// The base version returns null for any four inputs; a derived type may override it.
		/// </summary>
		internal virtual double[] UncheckDevice(double ConvertConnectionToResource, double ConvertConnectionToResource0, double ConvertConnectionToResource1, double ConvertConnectionToResource2)
		{
			return null;
		}
	}
	/// <summary>
	/// Holds ten independent flags; each property reads and writes exactly one field, and nothing
	/// here checks how they combine.
	/// </summary>
	public class PartitionDictionary
	{
		private bool PurgeTemplate;
		private bool ViewGroup;
		private bool LoopGroup;
		private bool ToggleProject;
		private bool ExitModel;
		private bool SelectResourceData;
		private bool CacheCollaboration;
		private bool NetworkProperties;
		private bool OpenDockPane;
		private bool AddPanel;
		/// <summary>
		/// Leaves seven flags false and sets OpenOutline, JoinStub and ToggleBitmap true only when
		/// their QueueHelper values are nonzero.
		/// </summary>
		public PartitionDictionary()
		{
			OpenDockPane = QueueHelper.SearchFile(4168) != 0;
			AddPanel = QueueHelper.SearchFile(4172) != 0;
			PurgeTemplate = QueueHelper.SearchFile(4176) != 0;
		}
		/// <summary>
		/// Sets all ten flags to one value, so passing true turns every property on and false turns
		/// every one off.
		/// </summary>
		internal PartitionDictionary(bool enabled)
		{
			CacheCollaboration = enabled;
			ExitModel = enabled;
			SelectResourceData = enabled;
			NetworkProperties = enabled;
			ToggleProject = enabled;
			AddPanel = enabled;
			OpenDockPane = enabled;
			LoopGroup = enabled;
			ViewGroup = enabled;
			PurgeTemplate = enabled;
		}
		public bool ToggleBitmap
		{
			get
			{
				return this.PurgeTemplate;
			}
			set
			{
				this.PurgeTemplate = value;
			}
		}
		public bool IncreaseXmlFile
		{
			get
			{
				return this.ViewGroup;
			}
			set
			{
				this.ViewGroup = value;
			}
		}
		public bool OpenNetwork
		{
			get
			{
				return this.LoopGroup;
			}
			set
			{
				this.LoopGroup = value;
			}
		}
		public bool ListActivity
		{
			get
			{
				return this.ToggleProject;
			}
			set
			{
				this.ToggleProject = value;
			}
		}
		public bool AttachView
		{
			get
			{
				return this.ExitModel;
			}
			set
			{
				this.ExitModel = value;
			}
		}
		public bool ExitProject
		{
			get
			{
				return this.SelectResourceData;
			}
			set
			{
				this.SelectResourceData = value;
			}
		}
		public bool CheckBookmark
		{
			get
			{
				return this.CacheCollaboration;
			}
			set
			{
				this.CacheCollaboration = value;
			}
		}
		public bool ResolvePane
		{
			get
			{
				return this.NetworkProperties;
			}
			set
			{
				this.NetworkProperties = value;
			}
		}
		internal bool OpenOutline
		{
			get
			{
				return this.OpenDockPane;
			}
			set
			{
				this.OpenDockPane = value;
			}
		}
		internal bool JoinStub
		{
			get
			{
				return this.AddPanel;
			}
			set
			{
				this.AddPanel = value;
			}
		}
	}
}
