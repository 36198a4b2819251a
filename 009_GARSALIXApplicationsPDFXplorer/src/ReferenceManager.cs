/*
 * Extends the dictionary object with numbering and writing bookkeeping. EditMenu and
 * ReplaceFunction set the object number urlLength from a running counter passed in, and return
 * that counter advanced when a fresh number is taken. WriteTo uses NavigateStub, the stream's
 * ListActivity, linePosition and activePropStore to decide whether to emit. JoinEmulator then
 * writes the object and logs its start offset in the stream's IncreaseXmlFile.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ReferenceManager : PdfDictionary, TreeNodeStream
	{
		private long urlLength;

		private long firstPropStore;

		private long linePosition;

		private long managerCache;

		protected int activeWrapper;
			
		protected int nextUrl;
			

		protected int activePropStore;

		public ReferenceManager()
		{
			linePosition = QueueHelper.SearchFile(1871362);
			dataMap = (SymbolEditor)QueueHelper.SearchFile(1871366);
		}

		internal ReferenceManager(System.Collections.Generic.Dictionary<GroupEditor, PdfObject> keywordsID)
		:base(keywordsID)
		{
			linePosition = QueueHelper.SearchFile(1871370);
			dataMap = (SymbolEditor)QueueHelper.SearchFile(1871374);
		}
			
		internal ReferenceManager(params PdfObject[] keywordsID)
		:base(keywordsID)
		{
			linePosition = QueueHelper.SearchFile(1871378);
			dataMap = (SymbolEditor)QueueHelper.SearchFile(1871382);
		}

		public ReferenceManager(PdfDictionary keywordsID)
		{
			linePosition = QueueHelper.SearchFile(1871386);
			dataMap = (SymbolEditor)QueueHelper.SearchFile(1871390);
			// Copies every key the source lists in HideNode through the indexer, so the new object
			// starts with the same entries. NavigateStub is then set from a QueueHelper flag.
			string[] array = keywordsID.HideNode;
			for (int i = QueueHelper.SearchFile(1871394); i < array.Length; i += QueueHelper.SearchFile(1871398))
			{
				string key = array[i];
				this[key] = keywordsID[key];
			}
			NavigateStub = QueueHelper.SearchFile(1871402) != 0;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]

		public long OpenStream
		{
			get
			{
				return urlLength;
			}
			set
			{
			}
		}

		internal long BatchBuildEditor
		{
			get
			{
				return urlLength;
			}
			set
			{
				urlLength = value;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public long CheckContext
		{
			get
			{
				return firstPropStore;
			}
			internal set
			{
				firstPropStore = value;
			}
		}

		public long BatchBuildPciture
		{
			get
			{
				return linePosition;
			}
			set
			{
				linePosition = value;
			}
		}

		public long ProcessActivity
		{
			get
			{
				return managerCache;
			}
			internal set
			{
				managerCache = value;
			}
		}

		internal override void AllocateView()
		{
			QuoteCondition.Clear();
		}
			
		internal virtual long EditMenu(MethodStream keywordsID, long windowAvailable)
		{
			// The number is assigned only when the match between the stream's DeployEditor and
			// nextUrl agrees with the QueueHelper flag. Otherwise urlLength stays as it is and the
			// counter comes back unchanged.
			if ((keywordsID.DeployEditor == nextUrl ? 1 : 0) == QueueHelper.SearchFile(1871306))
			{
				nextUrl = keywordsID.DeployEditor;
				if ((keywordsID.ListActivity ? 1 : 0) == QueueHelper.SearchFile(1871310))
				{
					urlLength = windowAvailable;
					windowAvailable += QueueHelper.SearchFile(1871314);
				}
				else
				{
					// In the other mode, a preset linePosition is reused as the number unless it
					// equals the QueueHelper value, in which case a fresh number is taken from the
					// counter.
					if (linePosition == QueueHelper.SearchFile(1871318))
					{
						urlLength = windowAvailable;
						windowAvailable += QueueHelper.SearchFile(1871322);
					}
					else
					{
						urlLength = linePosition;
					}
				}
			}
			return windowAvailable;
		}

		public bool GenerateView(object keywordsID)
		{
			MethodStream methodStream = keywordsID as MethodStream;
			// The result reflects the previous activeWrapper, which is then overwritten, so a
			// repeat call with the same stream compares against that stream's own DeployEditor.
			bool result = (activeWrapper == methodStream.DeployEditor ? 1 : 0) == QueueHelper.SearchFile(1871326);
			activeWrapper = methodStream.DeployEditor;
			return result;
		}

		internal bool UnregisterTemplate(int keywordsID)
		{
			return activeWrapper == keywordsID;
		}
			
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public long AllocateTemplate(object keywordsID, long windowAvailable)
		{
			return EditMenu(keywordsID as MethodStream, windowAvailable);
		}
			
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public long ReplaceFunction(object keywordsID, long windowAvailable)
		{
			// Unlike EditMenu, this always takes the counter as the number and returns it advanced
			// by the QueueHelper step.
			nextUrl = (keywordsID as MethodStream).DeployEditor;
			urlLength = windowAvailable;
			return windowAvailable += QueueHelper.SearchFile(1871330);
		}
			
		internal override void WriteTo(MethodStream keywordsID, long windowAvailable)
		{
			bool write;
			// When NavigateStub forces it, when the stream is not in ListActivity mode, or when
			// linePosition differs from the assigned number, writing depends on whether
			// DeployEditor matches the activePropStore set by the last JoinEmulator. Otherwise a
			// fixed flag decides.
			if (NavigateStub || !keywordsID.ListActivity || BatchBuildPciture != BatchBuildEditor)
				write = (keywordsID.DeployEditor == activePropStore ? 1 : 0) == QueueHelper.SearchFile(1871334);
			else
				write = QueueHelper.SearchFile(1871338) != 0;
			if (write)
			{
				JoinEmulator(keywordsID, windowAvailable);
			}
		}
			
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void AttachProcess(object keywordsID, long windowAvailable)
		{
			WriteTo(keywordsID as MethodStream, windowAvailable);
		}
			
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void JoinEmulator(object keywordsID, long windowAvailable)
		{
			MethodStream keywordsID_ = keywordsID as MethodStream;
			activePropStore = keywordsID_.DeployEditor;
			// The stream position is logged under urlLength before anything is written, so the
			// entry points at the start of this object.
			keywordsID_.IncreaseXmlFile[urlLength] = keywordsID_.LoadOutline.Position;
			long[] ids = new long[QueueHelper.SearchFile(1871342)];
			ids[QueueHelper.SearchFile(1871346)] = urlLength;
			PaneSerializer.ToggleDialog(keywordsID_.LoadOutline, ids);
			keywordsID_.LoadOutline.Write(PdfObject.categoryCount, QueueHelper.SearchFile(1871350), PdfObject.cancelAvailable);
			// The base class writes the dictionary body between the two fixed byte spans, with
			// urlLength as its position argument.
			base.WriteTo(keywordsID_, urlLength);
			keywordsID_.LoadOutline.Write(PdfObject.windowMap, QueueHelper.SearchFile(1871354), PdfObject.rootReason);
		}

		protected internal override bool IsEqualTo(PdfObject keywordsID)
		{
			ReferenceManager enumerationBase = keywordsID as ReferenceManager;
			if (enumerationBase == null)
			{
				return QueueHelper.SearchFile(1871358) != 0;
			}
			return base.IsEqualTo(keywordsID);
		}
	}
}
