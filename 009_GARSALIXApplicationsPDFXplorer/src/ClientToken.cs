/*
 * Keeps a pane's child panes as a list and also as a chain of ConnectionList nodes. The parent
 * pane's node holds the head of the chain under AspectSettings.optionsDisposed, and each child
 * node holds the next one under AspectSettings.wrapperSet. The constructor rebuilds the list by
 * walking that chain. The overridden insert, set, remove and clear methods then keep the chain and
 * the list in step. They also set or clear each child's IncreaseXmlFile, and PaneEditor writes
 * that parent link into the child's node.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    /// Collection of panes options
    public class ClientToken : System.Collections.ObjectModel.Collection<PaneEditor>
    {

        #region Private Variable

        /// Reference to the parent pane.
        PaneEditor paneParent;

        ///Collection owner
        ConnectionDesigner selected;
        #endregion



        #region Constructors

        /// Deserializes the parent pane
        internal ClientToken(PaneEditor paneParent)
        {
            this.paneParent = paneParent;

            // Items are added in chain order; both the start index and the step come from
            // QueueHelper.SearchFile.
            int index = QueueHelper.SearchFile(13176);
            ConnectionList myNode = paneParent.ToggleAssistant[AspectSettings.optionsDisposed] as ConnectionList;
            while (myNode != null)
            {
                // Each PaneEditor built from a node creates its own ClientToken, so this loop
                // loads the whole subtree of options below this pane, not just one level.
                PaneEditor pane = new PaneEditor(myNode);
                // This calls base.InsertItem to skip the override: the nodes are already chained,
                // so LinkPane and the parent assignment do not run while loading.
                base.InsertItem(index, pane);
                index += QueueHelper.SearchFile(13180);
                // Follows the next-link; the loop ends at the first node whose link is missing or
                // is not a ConnectionList.
                myNode = myNode[AspectSettings.wrapperSet] as ConnectionList;
            }
        }
        #endregion



        #region Public Properties

        /// Gets the parent pane.        
        public PaneEditor SearchFile
        {
            get { return this.paneParent; }
        }

        /// Gets or sets the collections owner.        
        internal ConnectionDesigner RebuildToolbar
        {
            get { return this.selected; }
            set { this.selected = value; }
        }
        #endregion


        #region Protected Methods

        /// Override the method that add a pane in collection 
        protected override void InsertItem(int index, PaneEditor value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(24950));
            }

            // The item goes into Items before LinkPane runs, because LinkPane reads Count and the
            // neighbouring entries, including the new one.
            base.InsertItem(index, value);
            // Through PaneEditor's setter, this also stores the parent's node inside the child's
            // node.
            value.IncreaseXmlFile = this.paneParent;

            this.LinkPane(index, value);
        }

        /// Override the method that modify pane in the collection
        protected override void SetItem(int index, PaneEditor value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(24950));
            }

            // The replaced pane is detached first: its predecessor's next-link and its own
            // next-link are cleared, and its parent is dropped. Only then is the new pane linked
            // in at the same index.
            PaneEditor tmpPane = this.Items[index];

            ConnectionList prevNode = this.FindPreviousNode(tmpPane.ToggleAssistant);

            if (prevNode != null)
            {
                prevNode[AspectSettings.wrapperSet] = null;
            }

            tmpPane.ToggleAssistant[AspectSettings.wrapperSet] = null;
            tmpPane.IncreaseXmlFile = null;

            base.SetItem(index, value);
            value.IncreaseXmlFile = this.paneParent;

            this.LinkPane(index, value);
        }

        /// Override the method that delete a pane in the collection        
        protected override void RemoveItem(int index)
        {
            PaneEditor prevPane = this.Items[index];
            // The chain is still intact after base.RemoveItem, because FindPreviousNode walks the
            // nodes from the head, not Items.
            base.RemoveItem(index);

            ConnectionList prevNode = FindPreviousNode(prevPane.ToggleAssistant);

            if (prevNode != null)
            {
                prevNode[AspectSettings.wrapperSet] = null;
            }

            ConnectionList nextNode = prevPane.ToggleAssistant[AspectSettings.wrapperSet] as ConnectionList;

            // When both a predecessor and a successor node exist, the predecessor is pointed past
            // the removed node, so the chain stays unbroken.
            if ((prevNode == null ? QueueHelper.SearchFile(13120) : (nextNode != null ? 1 : 0)) != 0)
            {
                prevNode[AspectSettings.wrapperSet] = nextNode;
            }
            prevPane.ToggleAssistant[AspectSettings.wrapperSet] = null;

            // Removing at the head index resets the parent's head link. If entries remain, the
            // link then points at the node of the entry now at that position.
            if (index == QueueHelper.SearchFile(13124))
            {
                this.paneParent.ToggleAssistant[AspectSettings.optionsDisposed] = null;

                if (this.Count > QueueHelper.SearchFile(13128))
                {
                    this.paneParent.ToggleAssistant[AspectSettings.optionsDisposed] =
                        this.Items[QueueHelper.SearchFile(13132)].ToggleAssistant;
                }
            }

            prevPane.IncreaseXmlFile = null;
        }

        /// Override the clean up method of the collection        
        protected override void ClearItems()
        {
            // Clearing also empties each child's own options collection, so the whole subtree
            // below this pane is cleared along with the head link.
            this.paneParent.ToggleAssistant[AspectSettings.optionsDisposed] = null;

            foreach (PaneEditor pane in this.Items)
            {
                pane.OpenNetwork.Clear();
            }

            base.ClearItems();
        }
        #endregion


        #region Private Methods

        /// Places the node pane in the correct position.        
        private void LinkPane(int index, PaneEditor newPane)
        {

            // There are three cases by position: the head index, the last index (Count minus an
            // offset), and anything in between. The index comparisons and offsets come from
            // QueueHelper.SearchFile.
            if (index == QueueHelper.SearchFile(13136))
            {
                if (this.Count > QueueHelper.SearchFile(13140))
                {
                    // When other entries are present, the new node is linked to an existing
                    // entry's node; either way it becomes the parent's head link.
                    newPane.ToggleAssistant[AspectSettings.wrapperSet] =
                       this.Items[QueueHelper.SearchFile(13144)].ToggleAssistant;
                }
                this.paneParent.ToggleAssistant[AspectSettings.optionsDisposed] =
                    newPane.ToggleAssistant;
            }
            else if (index == this.Count - QueueHelper.SearchFile(13148))
            {
                // At the tail the new node ends the chain, and the entry found by subtracting the
                // offset from index is linked to it.
                newPane.ToggleAssistant[AspectSettings.wrapperSet] = null;

                if (this.Count > QueueHelper.SearchFile(13152))
                {
                    this.Items[index - QueueHelper.SearchFile(13156)].ToggleAssistant[AspectSettings.wrapperSet] =
                        newPane.ToggleAssistant;
                }
            }
            else
            {
                // In the middle the new node is spliced in: the entry at index minus the offset
                // links to it, and it links to the entry at index plus the offset.
                this.Items[index - QueueHelper.SearchFile(13160)].ToggleAssistant[AspectSettings.wrapperSet] =
                    newPane.ToggleAssistant;

                newPane.ToggleAssistant[AspectSettings.wrapperSet] = this.Items[index + QueueHelper.SearchFile(13164)].ToggleAssistant;
            }
        }

        /// Cerca e restituisce il nodo precedente di un dato nodo.        
        private ConnectionList FindPreviousNode(ConnectionList searchPane)
        {
            // Walks from the parent's head link, keeping each visited node as the candidate. The
            // loop stops at the chain's end or on the comparison with searchPane. The result is
            // the last node kept before stopping, or null if the loop never ran.
            ConnectionList result = null;

            ConnectionList currPane = this.paneParent.ToggleAssistant[AspectSettings.optionsDisposed] as ConnectionList;

            while ((currPane == null ? QueueHelper.SearchFile(13172) : ((currPane == searchPane ? 1 : 0) == QueueHelper.SearchFile(13168) ? 1 : 0)) != 0)
            {
                result = currPane;
                currPane = currPane[AspectSettings.wrapperSet] as ConnectionList;
            }

            return result;
        }
        #endregion

    }


}
