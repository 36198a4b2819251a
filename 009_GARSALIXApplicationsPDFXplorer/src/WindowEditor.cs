/*
 * Keeps an ordered list of NodeSettings and turns it into groups of ActivatorSet objects.
 * DeployEditor walks the list through a StubSite cursor, either forward or in the reordered order
 * EditorStream builds, depending on the inherited NodeQueue value. It starts a new group whenever
 * an item does not fit the remaining capacity or forces a break. The two trim methods drop
 * matching items from the front or back, DeleteDomain totals item sizes, and LoadOutline and
 * ToggleBitmap write all items through one ConfigService to a stream.
 */
using System.Collections.Generic;
using System;
using System.IO;
#region GARSALIX.Applications.PDFXplorer -> WindowEditor
namespace GARSALIX.Applications.PDFXplorer 
{
	class WindowEditor: ResourceLoader
	{
		#region Fields
		private List<NodeSettings> lastHandler;
		#endregion
	
		#region Constructor
		/// <summary>
		/// The given list is kept rather than copied, so later BuildFile calls also change the
		/// caller's list. The inherited keywordsID field is set here, not by the base constructor.
		/// </summary>
		internal WindowEditor(List<NodeSettings> keywordsID, NodeQueue windowAvailable): base("", null)
		{
			this.lastHandler = keywordsID; 
			this.keywordsID = windowAvailable;
		}
		#endregion

		#region Properties
		internal List<NodeSettings> ExitProject
		{
			get
			{
				return this.lastHandler;
			}
		}
		#endregion

		#region Methods
		internal override void BuildFile(NodeSettings keywordsID)
		{
			this.lastHandler.Add(keywordsID);
		}
		
		internal override void ToggleDialog(char[] keywordsID)
		{ 
			// Removes items at one fixed position while they match. An item whose AttachView is 0
			// is judged by a fixed looked-up answer, and any other by equality with a looked-up
			// value. The loop stops at the first item that does not match, or when the count falls
			// to the looked-up bound.
			while (this.lastHandler.Count > QueueHelper.SearchFile(1437010))
			{ 
				if ((int)this.lastHandler[QueueHelper.SearchFile(1436990)].AttachView == 0
					? QueueHelper.SearchFile(1437002) != 0
					: (int)this.lastHandler[QueueHelper.SearchFile(1436994)].AttachView == QueueHelper.SearchFile(1436998)) 
				{
					this.lastHandler.RemoveAt(QueueHelper.SearchFile(1437006));
				}
				else
				{
					break;
				}
			}
		}

		internal override void ToggleAssistant(char[] keywordsID)
		{
			// Same rule as ToggleDialog, applied to the item counted back from the end of the
			// list.
			while (this.lastHandler.Count > QueueHelper.SearchFile(1437034))
			{
				if ((int)this.lastHandler[this.lastHandler.Count - QueueHelper.SearchFile(1437014)].AttachView == 0
					? QueueHelper.SearchFile(1437026) != 0
					: (int)this.lastHandler[this.lastHandler.Count - QueueHelper.SearchFile(1437018)].AttachView == QueueHelper.SearchFile(1437022)) 
				{
					this.lastHandler.RemoveAt(this.lastHandler.Count - QueueHelper.SearchFile(1437030));
				}
				else
				{
					break;
				}
			}
		}

		internal override double DeleteDomain()
		{
			double d = QueueHelper.ToggleAssistant(1437038);

			for (int i = QueueHelper.SearchFile(1437046); i < this.lastHandler.Count; i += QueueHelper.SearchFile(1437050)) 
			{
				d += this.lastHandler[i].LoadOutline();
			}

			return d;
		}
		
		internal override ClientConverter DeployEditor(DriveTable keywordsID)
		{ 
			List<ActivatorSet> activatorSetCollection = new List<ActivatorSet>(); 
			ConfigService activatorSet = null;
			WindowEditor.StubSite stubSite = null;

			// The NodeQueue value picks both the group type and the visiting order:
			// NetworkEventArgs with the list as it is, or EmulatorType with EditorStream's
			// reordered copy.
			if ((int)this.keywordsID == QueueHelper.SearchFile(1437054)) 
			{
				activatorSet = new NetworkEventArgs();
				stubSite = new PcitureResolver(this.lastHandler);
			}
			else 
			{
				activatorSet = new EmulatorType();
				stubSite = new EditorStream(this.lastHandler);
			}
			
			// The first group is added before any item is read, so the result holds at least one
			// group even for an empty list.
			activatorSetCollection.Add((ActivatorSet)activatorSet);
			 
			// dv is the capacity still free in the current group; it is reset to the table's
			// AttachView each time a group starts.
			double dv = keywordsID.AttachView;
			bool flag = QueueHelper.SearchFile(1437058) != 0;
			NodeSettings editorTab = null;

			while ((editorTab = stubSite.SearchFile()) != null)
			{
				double offsetIndex = editorTab.LoadOutline();

				// An item with ExitProject set always goes into the current group, even if it
				// exceeds dv. If its AttachView equals the looked-up value, it then closes that
				// group.
				if (editorTab.ExitProject)
				{
					flag = QueueHelper.SearchFile(1437062) != 0;
					activatorSet.IncreaseXmlFile(editorTab);
					dv -= offsetIndex;

					if ((int)editorTab.AttachView == QueueHelper.SearchFile(1437066)) 
					{
						activatorSet = activatorSet.ToggleBitmap();

						activatorSetCollection.Add((ActivatorSet)activatorSet);

						dv = keywordsID.AttachView;
						flag = QueueHelper.SearchFile(1437070) != 0;
					}

					continue;
				}
				else
				{
					// An ordinary item that does not fit starts a new group when the flag test
					// passes. Example: with capacity 100 and items of size 60 and 50, the first
					// item leaves dv at 40. The second exceeds 40, so if the flag test passes a
					// new group opens, dv resets to 100 and ends at 50.
					if (offsetIndex > dv
						? (flag ? 1 : 0) == QueueHelper.SearchFile(1437074)
						: QueueHelper.SearchFile(1437078) != 0)
					{ 
						activatorSet = activatorSet.ToggleBitmap();
						
						activatorSetCollection.Add((ActivatorSet)activatorSet);

						dv = keywordsID.AttachView;
					}

					activatorSet.IncreaseXmlFile(editorTab);
					dv -= offsetIndex;
					flag = QueueHelper.SearchFile(1437082) != 0;
				}
			}

			return new ClientConverter(activatorSetCollection);
		}
		
		internal override bool LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{
			// Loads every item into one fresh ConfigService and writes it. The returned bool is a
			// fixed looked-up value, not a result of the write.
			ConfigService activatorSet = new ConfigService();
			
			for (int i = QueueHelper.SearchFile(1437086); i < this.lastHandler.Count; i += QueueHelper.SearchFile(1437090)) 
			{
				activatorSet.IncreaseXmlFile(this.lastHandler[i]);
			}

			activatorSet.LoadOutline(keywordsID, windowAvailable, firstCategory, lastHandler);

			return QueueHelper.SearchFile(1437094) != 0;
		}

		internal override void ToggleBitmap(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, string lastHandler, QueueQueue previousLock,
				double uriSet, double urlCollection, double urlLength)
		{
			// Writes to the same stream in order: a header from a looked-up item's OpenOutline,
			// then ExitIcon with lastHandler's text, then the items via LoadOutline, then
			// ConnectAction. A list too short for the looked-up index throws
			// ArgumentOutOfRangeException.
			ClientHelper.CheckDeployment(keywordsID, (int)previousLock,									
									this.lastHandler[QueueHelper.SearchFile(1437098)].OpenOutline.SplitActivator,
									this.lastHandler[QueueHelper.SearchFile(1437102)].OpenOutline.SaveConfig, uriSet, urlCollection, urlLength);
			
			ClientHelper.ExitIcon(keywordsID, lastHandler, this.lastHandler[QueueHelper.SearchFile(1437106)].OpenOutline.SaveConnection);

			this.LoadOutline(keywordsID, windowAvailable, firstCategory, QueueHelper.ToggleAssistant(1437110));

			ClientHelper.ConnectAction(keywordsID);
		}
		#endregion

		#region StubSite
		/// <summary>
		/// Cursor over a NodeSettings list. SearchFile returns the item at the cursor and advances
		/// it by a looked-up step, returning null once the cursor reaches Count.
		/// </summary>
		private class StubSite 
		{
			#region Fields
			protected List<NodeSettings> keywordsID;
			protected int windowAvailable;
			#endregion
		 
			#region Constructor
			internal StubSite(List<NodeSettings> keywordsID) 
			{
				this.keywordsID = keywordsID;
				this.windowAvailable = QueueHelper.SearchFile(2676663);
			}
			#endregion
			
			#region Methods
			internal virtual NodeSettings SearchFile()
			{
				NodeSettings editorTab = null;

				if (this.windowAvailable < this.keywordsID.Count) 
				{
					int index = this.windowAvailable;
					this.windowAvailable = index + QueueHelper.SearchFile(2676659);
					editorTab = this.keywordsID[index];
				}

				return editorTab;
			}
			#endregion
		}
		#endregion

		#region PcitureResolver
		private class PcitureResolver : StubSite
		{
			#region Constructors
			internal PcitureResolver(List<NodeSettings> keywordsID) : base(keywordsID)
			{
			}
			#endregion
		}
		#endregion

		#region EditorStream
		private class EditorStream : StubSite
		{
			#region Constructor
			/// <summary>
			/// Works on its own reversed copy of the list, so the caller's list order is untouched,
			/// although the NodeSettings items themselves are shared.
			/// </summary>
			internal EditorStream(List<NodeSettings> keywordsID) : base(keywordsID)
			{
				// Invert the list.
				this.keywordsID = new List<NodeSettings>();
				this.keywordsID.AddRange(keywordsID);
				this.keywordsID.Reverse();
				
				for (int i = QueueHelper.SearchFile(2676667); i < this.keywordsID.Count; i += QueueHelper.SearchFile(2676699))
				{
					// A segment begins at an item whose CheckBookmark equals one looked-up value
					// and extends over the following items that match another. When its length px
					// = j - i exceeds a looked-up bound, the segment is reversed in place, so S,
					// T1, T2 becomes T2, T1, S again, in their original relative order. Then i
					// skips past the segment.
					if ((int)this.keywordsID[i].CheckBookmark == QueueHelper.SearchFile(2676671))
					{
						int j = i + QueueHelper.SearchFile(2676675);

						// Past the end of the list, the loop test takes a fixed looked-up answer
						// instead of indexing.
						while (j >= this.keywordsID.Count
							? QueueHelper.SearchFile(2676687) != 0
							: (int)this.keywordsID[j].CheckBookmark == QueueHelper.SearchFile(2676683))
						{
							j += QueueHelper.SearchFile(2676679);
						}
					 
						int px = j - i;
						if (px > QueueHelper.SearchFile(2676691))
						{
							this.keywordsID.Reverse(i, px);
						}

						i = i + px - QueueHelper.SearchFile(2676695);
					}
				}
			}
			#endregion
		}
		#endregion
	}
}
#endregion
