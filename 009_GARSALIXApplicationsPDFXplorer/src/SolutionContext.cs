using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// basic event arg
	/// </summary>
	public class SolutionContext : System.EventArgs
	{
		protected SolutionContext()
		{
		}
	}


	/// <summary>
	/// used for rendering status management
	/// </summary>
	public class ConditionService : System.EventArgs
	{
		private ViewSettings mSole;
		private bool windowAvailable;
		internal ConditionService(ViewSettings keywordsID)
		{
			this.mSole = keywordsID;
			// Decided once from the PrintWindow type when the event is built. Handlers may
			// override it through RebuildToolbar.
			this.windowAvailable = this.mSole.PrintWindow is ProcessSettings;
		}
		public ViewSettings SearchFile
		{
			get
			{
				return this.mSole;
			}
		}
		
		public bool RebuildToolbar
		{
			get
			{
				return this.windowAvailable;
			}
			set
			{
				this.windowAvailable = value;
			}
		}
	}

	public class XmlFileSettings : SolutionContext
	{
		private StubContext mSole;
		private System.Drawing.Rectangle windowAvailable;
		private IconCollection firstCategory;
		internal XmlFileSettings(StubContext keywordsID, System.Drawing.Rectangle windowAvailable, IconCollection firstCategory)
		{
			this.windowAvailable = windowAvailable;
			this.mSole = keywordsID;
			this.firstCategory = firstCategory;
		}
		public StubContext BuildFile
		{
			get
			{
				return this.mSole;
			}
		}
		public System.Drawing.Rectangle DeleteDomain
		{
			get
			{
				return this.windowAvailable;
			}
		}
		public IconCollection DeployEditor
		{
			get
			{
				return this.firstCategory;
			}
		}
	}
	public class PcitureLayout : SolutionContext
	{
		private StubContext lastHandler;
		private string previousLock;
		private XmlFileContext uriSet;
		internal PcitureLayout(StubContext keywordsID, XmlFileContext windowAvailable, string firstCategory)
		{
			this.lastHandler = keywordsID;
			this.previousLock = firstCategory;
			this.uriSet = windowAvailable;
		}
		public StubContext LoadOutline
		{
			get
			{
				return this.lastHandler;
			}
		}
		public string ToggleBitmap
		{
			get
			{
				return this.previousLock;
			}
		}
		public XmlFileContext IncreaseXmlFile
		{
			get
			{
				return this.uriSet;
			}
		}
	}

	/// <summary>
	/// Used when the picture thumbnail proxy is about to drawn
	/// </summary>
	public class QueueProvider : DatabaseTree
	{
		/// <summary>
		/// return status
		/// </summary>
		private bool mSole;
		public QueueProvider(BookmarkToken keywordsID)
			: base(keywordsID)
		{
			// Handlers set ExitProject to report a result back to the raiser.
			this.mSole = QueueHelper.SearchFile(49997) != 0;
		}
		public bool ExitProject
		{
			get
			{
				return this.mSole;
			}
			set
			{
				this.mSole = value;
			}
		}
	}
	/// <summary>
	/// Used to swith the quick mouse selector on
	/// </summary>
	public class AddinManager : DatabaseTree
	{


		/// <summary>
		/// The mouse pointer position
		/// </summary>
		private System.Drawing.Point windowAvailable;
		/// <summary>
		/// Page settings offset
		/// </summary>
		private PartitionCollection firstCategory;
		/// <summary>
		/// Page settings thumbnail proxy offset
		/// </summary>
		private PartitionCollection lastHandler;
		/// <summary>
		/// The buttons being pressed
		/// </summary>
		private System.Windows.Forms.MouseButtons previousLock;

		internal AddinManager(BookmarkToken keywordsID, System.Drawing.Point windowAvailable, PartitionCollection firstCategory, PartitionCollection lastHandler, System.Windows.Forms.MouseButtons previousLock)
			: base(keywordsID)
		{
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
			this.lastHandler = lastHandler;
			this.previousLock = previousLock;
		}
		/// <summary>
		/// Position
		/// </summary>
		public System.Drawing.Point CheckBookmark
		{
			get
			{
				return this.windowAvailable;
			}
		}
		/// <summary>
		/// Pixels per unit page settings
		/// </summary>
		public PartitionCollection ResolvePane
		{
			get
			{
				return this.firstCategory;
			}
		}
		public PartitionCollection OpenOutline
		{
			get
			{
				return this.lastHandler;
			}
		}
		public System.Windows.Forms.MouseButtons JoinStub
		{
			get
			{
				return this.previousLock;
			}
		}
	}
	/// <summary>
	/// Used to control the precise rendering structures
	/// </summary>
	public class AssistantEventArgs : DatabaseTree
	{
		/// <summary>
		/// True if using the precision mode , false if using x,y values
		/// </summary>
		private bool uriSet;
		public AssistantEventArgs(BookmarkToken keywordsID)
			: base(keywordsID)
		{
			// Starts in the constant mode. Handlers may switch it through FormatTextFile.
			this.uriSet = QueueHelper.SearchFile(50001) != 0;
			
		}
		public bool FormatTextFile
		{
			get
			{
				 return this.uriSet;
			}
			set
			{
				this.uriSet = value;
			}
		}
	}
	/// <summary>
	/// used to pass  to action objects
	/// </summary>
	public class DatabaseTree : System.EventArgs
	{
		protected BookmarkToken urlCollection;
		internal DatabaseTree(BookmarkToken keywordsID)
		{
			// Every action event carries the BookmarkToken it was raised for, exposed read-only as
			// DisableOutline.
			this.urlCollection = keywordsID;
		}
		public BookmarkToken DisableOutline
		{
			get
			{
				return this.urlCollection;
			}
		}
	}
}
