/*
 * Keeps a singly linked list of OptionsSerializer nodes, chained through their RebuildToolbar
 * property and headed by the keywordsID field. ExtractControl appends at the tail and SearchFile
 * empties the list. ToggleDialog reorders the list into ascending ToggleDialog order through
 * repeated BuildFile calls, within a step budget. ToggleAssistant then walks the list in its
 * current order and hands each node's two integers, together with a ServerEditor, to DeleteDomain.
 * DeployEditor separately writes one DirectoryManager value into runs of a DialogOptions array.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    partial class DatabaseLoader
    {
        private OptionsSerializer keywordsID;
        internal DatabaseLoader()
        {
        }
        /// <summary>
        /// Appends the given node, along with any chain already hanging off it, by walking to the
        /// current last node, so the cost grows with list length.
        /// </summary>
        internal void ExtractControl(OptionsSerializer keywordsID)
        {
            if (this.keywordsID == null)
            {
                this.keywordsID = keywordsID;
            }
            else
            {
                OptionsSerializer last = this.keywordsID;
                for (; last.RebuildToolbar != null; last = last.RebuildToolbar)
                    ;
                last.RebuildToolbar = keywordsID;
            }
        }
        internal void SearchFile()
        {
            keywordsID = null;
        }
        /// <summary>
        /// True when the list is empty, as it is after construction or after SearchFile.
        /// </summary>
        internal bool RebuildToolbar
        {
            get
            {
                return keywordsID == null;
            }
        }
        /// <summary>
        /// Insertion sort: each node is detached from the old chain and inserted into a new sorted
        /// chain. The count starts at one looked-up value and grows by another for each node. Once
        /// it exceeds a third value, the sorted part becomes the list, and the untouched remainder,
        /// still linked from current, is appended after it unsorted.
        /// </summary>
        internal void ToggleDialog()
        {
            OptionsSerializer sorted = null;
            OptionsSerializer current = keywordsID;
            OptionsSerializer next;
            int count = QueueHelper.SearchFile(1642752);
            for (; current != null; current = next)
            {
                if (count > QueueHelper.SearchFile(1642756))
                {
                    keywordsID = sorted;
                    ExtractControl(current);
                    return;
                }
                count += QueueHelper.SearchFile(1642760);
                // The successor must be read before BuildFile overwrites current's link.
                next = current.RebuildToolbar;
                sorted = BuildFile(sorted, current);
            }
            keywordsID = sorted;
        }
        /// <summary>
        /// Visits nodes from head to tail. The parameter shadows the list-head field, so the loop
        /// reaches the field through this.
        /// </summary>
        internal void ToggleAssistant(ServerEditor keywordsID)
        {
            for (OptionsSerializer item = this.keywordsID; item != null; item = item.RebuildToolbar)
            {
                DeleteDomain(keywordsID, item.ToggleDialog, item.ToggleAssistant);
            }
        }
        /// <summary>
        /// Inserts windowAvailable into the ascending chain headed by keywordsID and returns the
        /// new head. Comparisons are strict, so a node whose key equals existing keys goes after
        /// them, and equal keys stay in arrival order. Example: into 2 -&gt; 5, key 3 lands between
        /// them, key 5 goes after the existing 5, and key 1 becomes the head.
        /// </summary>
        private OptionsSerializer BuildFile(OptionsSerializer keywordsID, OptionsSerializer windowAvailable)
        {
            if (keywordsID == null)
            {
                windowAvailable.RebuildToolbar = null;
                return windowAvailable;
            }
            else
            {
                OptionsSerializer current = keywordsID;
                if (windowAvailable.ToggleDialog < current.ToggleDialog)
                {
                    windowAvailable.RebuildToolbar = current;
                    return windowAvailable;
                }
                else
                {
                    OptionsSerializer next;
                    for (; current != null; current = next)
                    {
                        next = current.RebuildToolbar;
                        if (next == null)
                        {
                            windowAvailable.RebuildToolbar = null;
                            current.RebuildToolbar = windowAvailable;
                            return keywordsID;
                        }
                        if (windowAvailable.ToggleDialog < next.ToggleDialog)
                        {
                            current.RebuildToolbar = windowAvailable;
                            windowAvailable.RebuildToolbar = next;
                            return keywordsID;
                        }
                    }
                    return keywordsID;
                }
            }
        }
        /// <summary>
        /// Stamps previousLock into OpenNetwork of the entries at windowAvailable and
        /// firstCategory, then scans one index run after each of them. Start offsets, steps, bounds
        /// and test values all come from QueueHelper.SearchFile. In each run, an entry whose
        /// ListActivity matches gets the same stamp, and a matching OpenOutline test ends the run.
        /// The first run breaks out to the second, and the second returns.
        /// </summary>
        private void DeployEditor(DialogOptions[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, DirectoryManager previousLock)
        {
            keywordsID[windowAvailable].OpenNetwork = previousLock;
            keywordsID[firstCategory].OpenNetwork = previousLock;
            bool flag = 0 != QueueHelper.SearchFile(1642864);
            // The loop continues while the 0 or 1 result of the bound comparison equals the
            // looked-up value, so that value decides whether the loop runs while i is above the
            // bound or at or below it.
            for (int i = windowAvailable + QueueHelper.SearchFile(1642868);
                (i > firstCategory - QueueHelper.SearchFile(1642888) ? 1 : 0) == QueueHelper.SearchFile(1642892);
                i += QueueHelper.SearchFile(1642884))
            {
                if ((int)keywordsID[i].ListActivity == QueueHelper.SearchFile(1642872))
                {
                    keywordsID[i].OpenNetwork = previousLock;
                }
                else if ((keywordsID[i].OpenOutline == QueueHelper.SearchFile(1642876) ? 1 : 0) == QueueHelper.SearchFile(1642880))
                {
                    break;
                }
            }
            for (int j = firstCategory + QueueHelper.SearchFile(1642896);
                (j > lastHandler ? 1 : 0) == QueueHelper.SearchFile(1642916);
                j += QueueHelper.SearchFile(1642912))
            {
                if ((int)keywordsID[j].ListActivity == QueueHelper.SearchFile(1642900))
                {
                    keywordsID[j].OpenNetwork = previousLock;
                }
                else if ((keywordsID[j].OpenOutline == QueueHelper.SearchFile(1642904) ? 1 : 0) == QueueHelper.SearchFile(1642908))
                {
                    return;
                }
            }
        }
    }
}
