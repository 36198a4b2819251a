using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Collection of dialogs added with the addin.
    /// </summary>
    public class FormResolver : System.Collections.ObjectModel.Collection<IconEventArgs>
    {
        #region Private variables

        /// <summary>
        /// Containing the dialogs infos.
        /// </summary>
        private ReferenceType usage;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor which takes an fileOptions.
        /// </summary>
        /// <param name="fileOptions">The fileOptions.</param>
        internal FormResolver(ConnectionList fileOptions)
        {
            // The dialog data sit under a nested container. If any level is missing, an empty
            // container is used instead.
            ConnectionList myNode = fileOptions[AspectSettings.nodeDisposed] as ConnectionList;
            if (myNode != null)
            {
                ConnectionList myPlugins = myNode[AspectSettings.lockDisposed] as ConnectionList;
                if (myPlugins != null)
                {
                    // Dialogs are gathered recursively from nested containers into a new flat list
                    // of key and node pairs.
                    this.usage = this.CollectDialogs(myPlugins);
                }
            }

            if (this.usage == null)
            {
                this.usage = new ReferenceType();
            }

            // Each pair holds a key entry followed by a dialog node, so the item index is the pair
            // position divided by the pair size.
            for (int i = QueueHelper.SearchFile(13372); i < this.usage.JoinTextFile; i += QueueHelper.SearchFile(13384))
            {
                ConnectionList dialogNode = this.usage[i + QueueHelper.SearchFile(13376)] as ConnectionList;
                IconEventArgs dlg = new IconEventArgs(dialogNode);
                dlg.ToggleAssistant = this.usage[i] as SolutionService;
                // base.InsertItem is used so that loading does not write the pairs back into the
                // list they came from.
                base.InsertItem(i / QueueHelper.SearchFile(13380), dlg);
            }
        }
        #endregion Constructors


        #region Internal Properties

        /// <summary>
        /// Gets the dialogs container node of fileOptions.
        /// </summary>
        internal ReferenceType ExtractControl
        {
            get { return this.usage; }
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Returns the dialogs container node of the specified node.
        /// </summary>
        /// <param name="fileOptions">The fileOptions to search for the dialogs.</param>
        /// <returns>A <see cref="ReferenceType"/> node.</returns>
        private ReferenceType CollectDialogs(ConnectionList fileOptions)
        {
            ReferenceType result = new ReferenceType();
            this.CollectDialogsFrom(result, fileOptions);
            return result;
        }

        /// <summary>
        /// Recursive call to find out all dialogs nodes from the specified container node.
        /// </summary>
        /// <param name="dialogs">The dialogs container node to populate with the found dialogs.</param>
        /// <param name="pluginResult">The fileOptions to search for the dialogs.</param>
        private void CollectDialogsFrom(ReferenceType dialogs, ConnectionList pluginResult)
        {
            ReferenceType nodes = pluginResult[AspectSettings.nodeDisposed] as ReferenceType;

            if (nodes != null)
            {
                for (int i = QueueHelper.SearchFile(13252); i < nodes.JoinTextFile; i += QueueHelper.SearchFile(13260))
                {
                    SolutionService slnAta = nodes[i] as SolutionService;
                    ConnectionList dlgControl = nodes[i + QueueHelper.SearchFile(13256)] as ConnectionList;

                    // Entries whose partner is not a ConnectionList are skipped together with
                    // their key, keeping the list strictly paired.
                    if (dlgControl != null)
                    {
                        dialogs.CheckDeployment(slnAta);
                        dialogs.CheckDeployment(dlgControl);
                    }
                }
            }

            ReferenceType inners = pluginResult[AspectSettings.filterToken] as ReferenceType;

            if (inners != null)
            {
                for (int i = QueueHelper.SearchFile(13264); i < inners.JoinTextFile; i += QueueHelper.SearchFile(13268))
                {
                    ConnectionList inner = inners[i] as ConnectionList;
                    // Nested containers are flattened depth-first into the same list.
                    this.CollectDialogsFrom(dialogs, inner);
                }
            }
        }

        /// <summary>
        /// Adds a dialog Configuration as node in thw xml document.
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="newItem">The dialog to add</param>
        protected override void InsertItem(int index, IconEventArgs newItem)
        {
            // An item that is already in the collection is ignored without an error.
            if (this.IndexOf(newItem) == QueueHelper.SearchFile(13272))
            {
                base.InsertItem(index, newItem);

                // A missing key is generated from the current ticks followed by the new count; for
                // example, a dialog added as the third item gets the ticks digits followed by "3".
                if (string.IsNullOrEmpty(newItem.ToggleAssistant.EditPage))
                {
                    newItem.ToggleAssistant.EditPage =
                        DateTime.Now.Ticks.ToString() + this.Count.ToString();
                }
                // The key is inserted before the node, so after both inserts the pair occupies its
                // two slots in order.
                this.usage.TestCondition(index * QueueHelper.SearchFile(13276), newItem.ToggleAssistant);
                this.usage.TestCondition(index * QueueHelper.SearchFile(13280) + QueueHelper.SearchFile(13284), newItem.ToggleDialog.SearchFile);
            }
        }

        /// <summary>
        /// Updates a dialog Configuration's xml node.
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="newItem">The dialog to set</param>
        protected override void SetItem(int index, IconEventArgs newItem)
        {

            // The pair entries are overwritten in place, keeping list positions aligned with item
            // indices.
            base.SetItem(index, newItem);
            this.usage[index * QueueHelper.SearchFile(13288)] = newItem.ToggleAssistant;
            this.usage[index * QueueHelper.SearchFile(13292) + QueueHelper.SearchFile(13296)] = newItem.ToggleDialog.SearchFile;
        }

        /// <summary>
        /// Removes a dialog Configuration's xml node.
        /// </summary>
        /// <param name="index">The index</param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            // The node at the higher position is removed first, so the key's position is still
            // valid for the second removal.
            this.usage.DisposeDockingPane(index * QueueHelper.SearchFile(13300) + QueueHelper.SearchFile(13304));
            this.usage.DisposeDockingPane(index * QueueHelper.SearchFile(13308));
        }

        /// <summary>
        /// Clear the dialog collection
        /// </summary>
        protected override void ClearItems()
        {
            // The backing list is emptied before the items, so the collection never points past
            // it.
            this.usage.SearchNode();
            base.ClearItems();
        }
        #endregion


        #region Internal Methods

        /// <summary>
        /// Sorts the dialog collection.
        /// </summary>
        internal void ToggleDialog()
        {
            StreamInfo ctx = StreamInfo.SortEmulator;

            for (int i = QueueHelper.SearchFile(13312); i < this.Count; i += QueueHelper.SearchFile(13316))
            {
                // Keys are normalised through the sort context before comparing, and the
                // normalised key replaces the stored one.
                this[i].ToggleAssistant.EditPage = ctx.OpenOutline(ctx.ResolvePane(this[i].ToggleAssistant.EditPage));
            }

            bool flagSort = QueueHelper.SearchFile(13320) != 0;

            // Bubble sort that repeats passes until one pass makes no swap; quadratic in the item
            // count.
            while ((flagSort ? 1 : 0) == QueueHelper.SearchFile(13360))
            {
                flagSort = QueueHelper.SearchFile(13324) != 0;

                for (int i = QueueHelper.SearchFile(13328); i < this.Count - QueueHelper.SearchFile(13356); i += QueueHelper.SearchFile(13352))
                {
                    // Ordinal comparison, so the order is case-sensitive and culture-independent.
                    if (string.CompareOrdinal(this[i].ToggleAssistant.EditPage,
                      this[i + QueueHelper.SearchFile(13332)].ToggleAssistant.EditPage) > QueueHelper.SearchFile(13336))
                    {
                        IconEventArgs tmpDlg = this[i];
                        // The swaps go through the indexer and so through SetItem, which rewrites
                        // the backing pairs to keep them in the same order.
                        this[i] = this[i + QueueHelper.SearchFile(13340)];
                        this[i + QueueHelper.SearchFile(13344)] = tmpDlg;
                        flagSort = QueueHelper.SearchFile(13348) != 0;
                    }
                }
            }
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets a specified dialog. By key.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ToggleAssistant")]
        public IconEventArgs this[string key]
        {
            get
            {
                IconEventArgs result = null;

                // Linear search with case-sensitive equality; returns the first match, or null
                // when no key matches.
                for (int i = QueueHelper.SearchFile(13364); i < this.Count; i += QueueHelper.SearchFile(13368))
                {
                    if (this[i].ToggleAssistant.EditPage == key)
                    {
                        result = this[i];
                        break;
                    }
                }

                return result;
            }
        }
        #endregion
    }
}
