/*
 * Searches text across documents held by a FunctionEventArgs and lets the caller step through the
 * hits. ToggleDialog picks which documents to search from searchType and searches each one with
 * ImageLayout.ResolvePane. It wraps every hit with its document's StubContext as a MenuDesigner in
 * matches. It then either shows one hit through RemoveContext or hands the whole list to
 * EditImage. BuildFile and DeleteDomain move lastIndex forward or back and show that hit; their
 * bool argument decides what happens past either end. DeployEditor clears the results. matches is
 * created only by ToggleDialog, so that call must come first.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Summary description for SolutionTable.
	/// </summary>
	public class SolutionTable
	{
		private FunctionEventArgs manager;
		private List<MenuDesigner> matches;
		/// <summary>
		/// Holds the last search's windowAvailable flag. BuildFile and DeleteDomain compare it with
		/// a QueueHelper.SearchFile value and may return at once.
		/// </summary>
		private bool stack;
		/// <summary>
		/// Position in matches of the hit currently shown. The stepping methods move it and index
		/// matches with it.
		/// </summary>
		private int lastIndex;

		public SolutionTable(FunctionEventArgs keywordID)
		{
			this.manager = keywordID;
			lastIndex = QueueHelper.SearchFile(59973);
		}

		public PluginList ToggleDialog(string keywordID)
		{
			// Fills the search type, the LineQueue and the flag from QueueHelper.SearchFile
			// values.
			return ToggleDialog(keywordID, (IconList)QueueHelper.SearchFile(59849), (LineQueue)QueueHelper.SearchFile(59853), QueueHelper.SearchFile(59857) != 0);
		}

		public PluginList ToggleDialog(string keywordID, IconList searchType, LineQueue stack, bool windowAvailable)
		{
			this.stack = windowAvailable;
			int[] docs = null;
			// Builds docs, the indexes into manager.NavigateSolution to search. A searchType
			// outside these three cases leaves docs null, so docs.Length below would throw.
			switch (searchType) 
			{
				case IconList.keywordsID:
					docs = new int[QueueHelper.SearchFile(59861)];
					docs[QueueHelper.SearchFile(59865)] = this.manager.CopyGroup;
					break;
				case IconList.windowAvailable:
					docs = new int[this.manager.CheckEditor.Count];
					int position = QueueHelper.SearchFile(59869);
					foreach (MenuItemEventArgs xml in this.manager.CheckEditor)
					{
                        docs[position] = this.manager.NavigateSolution.IndexOf(xml);
                        position += QueueHelper.SearchFile(59873);
					}
					// The indexes of the CheckEditor entries are sorted, so their documents are
					// searched in NavigateSolution order.
					Array.Sort(docs);
					break;
				case IconList.firstCategory:
					docs = new int[this.manager.NavigateSolution.Count];
					for(int i = QueueHelper.SearchFile(59877); i < docs.Length; i += QueueHelper.SearchFile(59881))
					{
                        docs[i] = i;
					}
					break;
			}
			// The LineQueue argument is cast to DiskTable and used for every ResolvePane call. One
			// ReferenceScope is shared across all documents.
			DiskTable docBrowser = (DiskTable)stack;	
			ReferenceScope errLog = new ReferenceScope();
			// Each search creates a new list, so a PluginList returned earlier keeps wrapping the
			// old results.
			this.matches = new List<MenuDesigner>();
	
			for (int i = QueueHelper.SearchFile(59885); i < docs.Length; i += QueueHelper.SearchFile(59897))
			{
				ImageLayout xd = new ImageLayout(this.manager.NavigateSolution[docs[i]].FindDialog.DeployEditor);
				TemplateCollection rs = xd.ResolvePane(keywordID, docBrowser, errLog);
				for(int j = QueueHelper.SearchFile(59889); j < rs.Count; j += QueueHelper.SearchFile(59893))
				{
					// Each hit is paired with its document's StubContext, which MenuDesigner
					// exposes as SearchFile.
					this.matches.Add(new MenuDesigner(rs[j], this.manager.NavigateSolution[docs[i]].FindDialog));
				}
			}
			if (this.matches.Count > QueueHelper.SearchFile(59901))
			{
				// With the flag set, lastIndex is reset from a QueueHelper.SearchFile value and
				// that single hit is shown. Without it, every hit goes to EditImage at once.
				if(windowAvailable )
				{
					lastIndex = QueueHelper.SearchFile(59905);
					this.manager.RemoveContext(this.matches[lastIndex]);
				}
				else
				{
					lastIndex = QueueHelper.SearchFile(59909);
					this.manager.EditImage(this.matches);
				}
			}
			return new PluginList(this.matches);
		}

		public bool ToggleAssistant(MenuDesigner keywordID)
		{
			return this.manager.RemoveContext(keywordID);
		}		

		public bool BuildFile()
		{
			return BuildFile(QueueHelper.SearchFile(59913) != 0);
		}

		/// <summary>
		/// Steps lastIndex forward. If it fails the end test, a true argument resets it from a
		/// QueueHelper.SearchFile value, while false returns without showing anything.
		/// </summary>
		public bool BuildFile(bool keywordID)
		{
            if ((stack ? 1 : 0) == QueueHelper.SearchFile(59917))
            {
                return QueueHelper.SearchFile(59921) != 0;
            }

            lastIndex += QueueHelper.SearchFile(59925);
            if ((lastIndex < matches.Count ? 1 : 0) == QueueHelper.SearchFile(59929))
            {
                if (keywordID)
                {
                    lastIndex = QueueHelper.SearchFile(59933);
                }
                else
                {
                    return QueueHelper.SearchFile(59937) != 0;
                }
            }

            return ToggleAssistant(matches[lastIndex]);
		}

		public bool DeleteDomain()
		{
			return DeleteDomain(QueueHelper.SearchFile(59941) != 0);
		}

		/// <summary>
		/// Steps lastIndex backward. If it drops below the lower bound, a true argument sets it
		/// relative to matches.Count, while false returns without showing anything.
		/// </summary>
		public bool DeleteDomain(bool keywordID)
		{
            if ((stack ? 1 : 0) == QueueHelper.SearchFile(59945))
            {
                return QueueHelper.SearchFile(59949) != 0;
            }

            lastIndex -= QueueHelper.SearchFile(59953);
            if (lastIndex < QueueHelper.SearchFile(59957))
            {
                if (keywordID)
                {
                    lastIndex = matches.Count - QueueHelper.SearchFile(59961);
                }
                else
                {
                    return QueueHelper.SearchFile(59965) != 0;
                }
            }

            return ToggleAssistant(matches[lastIndex]);
		}

		public void DeployEditor()
		{
			lastIndex = QueueHelper.SearchFile(59969);
			// Clears the list in place, which also empties the PluginList returned by the last
			// search because it wraps the same list. EditImage then receives the empty list.
			matches.Clear();	
			manager.EditImage(matches);
		}
	}
}
