using System.Collections.Generic;
using System.Threading;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A structure that will provide sufficient data for the thread to operate
	/// </summary>
	public class EmulatorStack
	{
		#region Fields
		private SynchronizationContext keywordsID;
		private List<ConfigResolver> windowAvailable;
		private uint firstCategory;
		private int[] lastHandler;
		private ImageScope previousLock;
		private StubProvider uriSet;
		private int[] urlCollection;
		private int urlLength;
		private bool firstPropStore;
		private double linePosition;
		private double managerCache;
		#endregion


		/// <summary>
		/// In the constructore the data is initialised
		/// </summary>
		/// <param name="keywordsID">GUI context</param>
		/// <param name="windowAvailable">proxies</param>
		/// <param name="firstCategory">bounds</param>
		/// <param name="lastHandler">X pixels per inch</param>
		/// <param name="previousLock">Y pixels per inch</param>
		/// <param name="uriSet">image</param>
		/// <param name="urlCollection">picture paint event</param>
		/// <param name="urlLength">bitmap data</param>
		internal EmulatorStack(SynchronizationContext keywordsID, List<ConfigResolver> windowAvailable, int[] firstCategory,
							double lastHandler, double previousLock, ImageScope uriSet, StubProvider urlCollection, int[] urlLength)
		{
			// Holds one batch of work, built on the UI thread and read by the drawing thread. Only
			// the id, page index and JoinStub change after construction.
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.lastHandler = firstCategory;
			this.linePosition = lastHandler;
			this.managerCache = previousLock;
			this.previousLock = uriSet;
			this.uriSet = urlCollection;
            // The bitmap array is kept by reference, so it is the same buffer ContextTable reuses
            // for later items.
            this.urlCollection = urlLength;
        }
		#region Properties

		/// <summary>
		/// Thread Context
		/// </summary>
		internal SynchronizationContext IncreaseXmlFile
		{
			get
			{
				return this.keywordsID;
			}
		}
		/// <summary>
		/// The pool of proxys to use
		/// </summary>
		internal List<ConfigResolver> OpenNetwork
		{
			get
			{
				return this.windowAvailable;
			}
		}
		/// <summary>
		/// The individual proxy event id
		/// </summary>
		internal uint ListActivity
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
		/// <summary>
		/// Contains the left,top,width and height integers
		/// </summary>
		internal int[] AttachView
		{
			get
			{
				return this.lastHandler;
			}
		}

		/// <summary>
		/// The drawing interface to the image
		/// </summary>
		internal ImageScope ExitProject
		{
			get
			{
				return this.previousLock;
			}
		}
		/// <summary>
		/// The new event to execute next
		/// </summary>
		internal StubProvider CheckBookmark
		{
			get
			{
				return this.uriSet;
			}
		}
		/// <summary>
		/// bitmap data
		/// </summary>
		internal int[] ResolvePane
		{
			get
			{
				return this.urlCollection;
			}
		}
		/// <summary>
		/// The page index
		/// </summary>
		internal int OpenOutline
		{
			get
			{
				return this.urlLength;
			}
			set
			{
				this.urlLength = value;
			}
		}
		/// <summary>
		/// Set to true if locks and use count have been updated
		/// </summary>
		internal bool JoinStub
		{
			get
			{
				return this.firstPropStore;
			}
			set
			{
				this.firstPropStore = value;
			}
		}
		/// <summary>
		/// X  pixels per inch
		/// </summary>
		internal double FormatTextFile
		{
			get
			{
				return this.linePosition;
			}
		}
		/// <summary>
		/// Y pixels per inch
		/// </summary>
		internal double DisableOutline
		{
			get
			{
				return this.managerCache;
			}
		}

		#endregion
	}
}
