/*
 * Holds settings used by AssistantHelper, stored as plain fields behind properties: a flag,
 * several integers, an array of LineOptions entries and a byte buffer. AssistantHelper.LoadOutline
 * writes them, IncreaseXmlFile copies four of the integers into its working state, and
 * DeployEditor keeps OpenNetwork in step.
 */
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer
{
	#region J2K Lib
	internal class DriveInvoker
	{
		#region Fields

		private bool keywordsID;

		private int windowAvailable;
		private int firstCategory;

		private int lastHandler;
		private int previousLock;
		private int uriSet;

		private LineOptions[] urlCollection;
		private byte[] urlLength;

		private int firstPropStore;
		private int linePosition;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		internal DriveInvoker()
		{
			// Every slot is filled with a new LineOptions, so callers can set fields on
			// CheckBookmark entries straight away.
			urlCollection = new LineOptions [QueueHelper.SearchFile(1856796)];
			for (int loop = QueueHelper.SearchFile(1856800); loop < urlCollection.Length; loop += QueueHelper.SearchFile(1856804))
			{
				urlCollection[loop] = new LineOptions();
			}
			urlLength = new byte [QueueHelper.SearchFile(1856808)];
		}

		#region Properties - Internal

		internal bool ToggleBitmap
		{
			get { return keywordsID; }
			set { keywordsID = value; }
		}

		internal int IncreaseXmlFile
		{
			get{return windowAvailable;}
			set{windowAvailable = value;}
		}

		internal int OpenNetwork
		{
			get{return firstCategory;}
			set{firstCategory = value;}
		}

		internal int ListActivity
		{
			get { return lastHandler; }
			set { lastHandler = value; }
		}
		
		internal int AttachView
		{
			get { return previousLock; }
			set { previousLock = value; }
		}

		internal int ExitProject
		{
			get { return uriSet; }
			set { uriSet = value; }
		}

		/// <summary>
		/// CheckBookmark and ResolvePane have no setters but return the arrays themselves, so
		/// callers change the elements in place, as LoadOutline does.
		/// </summary>
		internal LineOptions[] CheckBookmark
		{
			get { return urlCollection; }
		}

		internal byte[] ResolvePane
		{
			get { return urlLength; }
		}

		internal int OpenOutline
		{
			get { return firstPropStore; }
			set { firstPropStore = value; }
		}

		internal int JoinStub
		{
			get { return linePosition; }
			set { linePosition = value; }
		}

		#endregion
	}
	#endregion
}
