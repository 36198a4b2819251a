/*
 * Holds a set of settings behind properties, maps integer ids to values through the QuoteActivator
 * map of a chosen ConnectionInfo, and caches GroupManager objects by id. BuildAssistant picks that
 * ConnectionInfo from BatchBuildPciture and stores it in keywordsList. UnregisterTemplate and
 * TestConfig read keywordsList, so their lookups return the fallback value until BuildAssistant or
 * the ResolvePackage setter has supplied one. ChangeConfig records the latest ReferenceAttribute
 * for CloseVector and builds each GroupManager once through ProcessActivity, then reuses it.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ControlStream
	{

		/// <summary>
		/// Overwritten on every ChangeConfig call, cache hit or not, and exposed read-only through
		/// CloseVector.
		/// </summary>
		private ReferenceAttribute reasonList;
		protected ConditionScope logCount;
		private int nodeInitialized;
		private int firstValues;
		private int categoryCount;
		private int cancelAvailable;
		private int windowMap;
		private string rootReason;
		private string wrapperInitialized;
		private int lineID;
		/// <summary>
		/// The map source for UnregisterTemplate, which reads this field directly, so overriding
		/// the virtual ResolvePackage property does not change lookups.
		/// </summary>
		protected ConnectionInfo keywordsList;
		protected string[] captionPosition;
		protected ReferenceInfo propStoreInitialized;
		protected ushort dataMap;
		protected short activeLog;
		protected short handlerEnabled;
		protected short address;
		protected short captionCache;
		protected short nodeHeader;
		protected short lineCache;
		protected short nextCancel;
		/// <summary>
		/// Cache of GroupManager objects keyed by the id passed to ChangeConfig; entries are added
		/// but never removed.
		/// </summary>
		private Dictionary<int, GroupManager> colorHeader;

		internal ControlStream()
		{
			this.colorHeader = new Dictionary<int, GroupManager>();
		}

		internal ReferenceAttribute CloseVector
		{
			get
			{
				return this.reasonList;
			}
		}

		internal ConditionScope ExitMenuItem
		{
			get 
		{
				return this.logCount;
			}
		}

		internal int DeleteCondition
		{
			get 
		{
				return this.nodeInitialized;
			}
			set
		{
				this.nodeInitialized = value;
			}
		}

		internal int ShowWindow
		{
			get 
		{
				return this.firstValues;
			}
			set
		{
				this.firstValues = value;
			}
		}

		internal int ExitTextFile
		{
			get 
		{
				return this.categoryCount;
			}
			set
		{
				this.categoryCount = value;
			}
		}

		internal int PublishMethod
		{
			get 
		{
				return this.cancelAvailable;
			}
			set
		{
				this.cancelAvailable = value;
			}
		}

		internal int UnregisterMenu
		{
			get 
		{
				return this.windowMap;
			}
			set
		{
				this.windowMap = value;
			}
		}

		internal string NavigateProcess
		{
			get 
		{
				return this.rootReason;
			}
			set
		{
				this.rootReason = value;
			}
		}

		internal string CleanGroup
		{
			get 
		{
				return this.wrapperInitialized;
			}
			set
		{
				this.wrapperInitialized = value;
			}
		}

		internal int SortNetwork
		{
			get 
		{
				return this.lineID;
			}
			set
		{
				this.lineID = value;
			}
		}

		internal virtual ConnectionInfo ResolvePackage
		{
			get 
		{
				return this.keywordsList;
			}
			set
		{
				this.keywordsList = value;
			}
		}

		internal virtual string[] ReplaceFile
		{
			get 
		{
				return this.captionPosition;
			}
			set
		{
				this.captionPosition = value;
			}
		}

		internal ReferenceInfo IncreasePage
		{
			get 
		{
				return this.propStoreInitialized;
			}
			set
		{
				this.propStoreInitialized = value;
			}
		}

		internal ushort ReduceDrive
		{
			get 
		{
				return this.dataMap;
			}
			set
		{
				this.dataMap = value;
			}
		}

		internal short HideClient
		{
			get 
		{
				return this.activeLog;
			}
			set
		{
				this.activeLog = value;
			}
		}

		internal short PublishSymbol
		{
			get 
		{
				return this.handlerEnabled;
			}
			set
		{
				this.handlerEnabled = value;
			}
		}

		internal short OrderStub
		{
			get 
		{
				return this.address;
			}
			set
		{
				this.address = value;
			}
		}

		internal short FreeConnection
		{
			get 
		{
				return this.captionCache;
			}
			set
		{
				this.captionCache = value;
			}
		}

		internal short ClearQueue
		{
			get 
		{
				return this.nodeHeader;
			}
			set
		{
				this.nodeHeader = value;
			}
		}

		internal short ExtractToolbox
		{
			get 
		{
				return this.lineCache;
			}
			set
		{
				this.lineCache = value;
			}
		}

		internal short GeneratePlugin
		{
			get 
		{
				return this.nextCancel;
			}
			set
		{
				this.nextCancel = value;
			}
		}

		/// <summary>
		/// Ignores its argument and returns a fixed QueueHelper.SearchFile value unless a subclass
		/// overrides it.
		/// </summary>
		internal virtual int CheckPlugin(string keywordsID)
		{
			return QueueHelper.SearchFile(108746);
		}

		/// <summary>
		/// Tries up to three lookups: the id itself, then the id offset by a SearchFile value, then
		/// a fixed SearchFile key.
		/// </summary>
		internal int TestConfig(int keywordsID)
		{
			int val = this.UnregisterTemplate(keywordsID);
			// The retry runs only when the first result equals a specific SearchFile value.
			if (val == QueueHelper.SearchFile(108750))
		{
				val = this.UnregisterTemplate(QueueHelper.SearchFile(108754) + keywordsID);
			}
			// When val is nonzero the third lookup depends only on a SearchFile value; when val is
			// zero it runs only if keywordsID matches a specific value. The third lookup replaces
			// val even if it finds nothing.
			if (val != 0 ? QueueHelper.SearchFile(108762) != 0 : keywordsID == QueueHelper.SearchFile(108758))
		{
				val = this.UnregisterTemplate(QueueHelper.SearchFile(108766));
			}
			return val;
		}

		/// <summary>
		/// Starts from a SearchFile fallback and returns it unchanged when keywordsList is null or
		/// no branch finds its key.
		/// </summary>
		internal virtual int UnregisterTemplate(int keywordsID)
		{
			int val = QueueHelper.SearchFile(108770);
			if (this.keywordsList != null)
		{
				// The id is cast to ushort, so values outside 0..65535 wrap, e.g. 65537 looks up
				// key 1.
				if (this.keywordsList.QuoteActivator.ContainsKey((ushort)keywordsID) == true)
			{
					val = this.keywordsList.QuoteActivator[(ushort)keywordsID];
				}
				else if (keywordsID == QueueHelper.SearchFile(108774))
			{
					if (this.keywordsList.QuoteActivator.ContainsKey(QueueHelper.SearchFile(108778)) == true)
				{
						val = this.keywordsList.QuoteActivator[QueueHelper.SearchFile(108782)];
					}
				}
				else if (keywordsID == QueueHelper.SearchFile(108786))
			{
					if (this.keywordsList.QuoteActivator.ContainsKey(QueueHelper.SearchFile(108790)) == true)
				{
						val = this.keywordsList.QuoteActivator[QueueHelper.SearchFile(108794)];
					}
				}
			}
			return val;
		}

		/// <summary>
		/// firstCategory and lastHandler are used only on a cache miss; a later call with the same
		/// id returns the first GroupManager whatever arguments it passes.
		/// </summary>
		internal GroupManager ChangeConfig(int keywordsID, ReferenceAttribute windowAvailable, double firstCategory, PathBuilder lastHandler)
		{
			this.reasonList = windowAvailable;
			if (this.colorHeader.ContainsKey(keywordsID) == true)
		{
				return this.colorHeader[keywordsID];
			}
			GroupManager myPalette = this.ProcessActivity(keywordsID, firstCategory, lastHandler);
			this.colorHeader[keywordsID] = myPalette;
			return myPalette;
		}

		/// <summary>
		/// Like CheckPlugin, returns a fixed SearchFile value regardless of the id.
		/// </summary>
		internal virtual int FreeBitmap(int keywordsID)
		{
			return QueueHelper.SearchFile(108798);
		}

		/// <summary>
		/// Leaves keywordsList untouched when BatchBuildPciture is null or no entry qualifies.
		/// </summary>
		internal void BuildAssistant()
		{
			if (this.BatchBuildPciture != null)
		{
				// The index starts at the array length minus a SearchFile value and is reduced by
				// another each step, continuing while the comparison with a third value holds.
				for (int i = this.BatchBuildPciture.Length - QueueHelper.SearchFile(108802); (i < QueueHelper.SearchFile(108842) ? 1 : 0) == QueueHelper.SearchFile(108846); i -= QueueHelper.SearchFile(108838))
			{
					// An entry qualifies on its Encoding, its ConnectFile and SaveTextFile pair,
					// and a QuoteActivator count above a threshold; the first match wins.
					if ((this.BatchBuildPciture[i] == null ? QueueHelper.SearchFile(108810) != 0 : (int)this.BatchBuildPciture[i].Encoding == QueueHelper.SearchFile(108806))
						&& ((this.BatchBuildPciture[i].ConnectFile == QueueHelper.SearchFile(108814) && this.BatchBuildPciture[i].SaveTextFile == QueueHelper.SearchFile(108818))
							? QueueHelper.SearchFile(108830) != 0
							: (this.BatchBuildPciture[i].ConnectFile == 0 ? this.BatchBuildPciture[i].SaveTextFile == QueueHelper.SearchFile(108822) : QueueHelper.SearchFile(108826) != 0))
						&& this.BatchBuildPciture[i].QuoteActivator.Count > QueueHelper.SearchFile(108834))
				{
						this.keywordsList = this.BatchBuildPciture[i];
						return;
					}
				}
				// The second pass drops the ConnectFile and SaveTextFile test and keeps only the
				// Encoding and count checks.
				for (int i = this.BatchBuildPciture.Length - QueueHelper.SearchFile(108850); (i < QueueHelper.SearchFile(108870) ? 1 : 0) == QueueHelper.SearchFile(108874); i -= QueueHelper.SearchFile(108866))
			{
					if ((this.BatchBuildPciture[i] == null ? QueueHelper.SearchFile(108858) != 0 : (int)this.BatchBuildPciture[i].Encoding == QueueHelper.SearchFile(108854)) && this.BatchBuildPciture[i].QuoteActivator.Count > QueueHelper.SearchFile(108862))
				{
						this.keywordsList = this.BatchBuildPciture[i];
						return;
					}
				}
			}
		}

	}

}
