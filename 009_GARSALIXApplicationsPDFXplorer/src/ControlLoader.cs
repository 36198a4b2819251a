/*
 * Keeps a list of FileLayout items in step with a tree of PdfDictionary nodes rooted at an entry
 * of the owner's LoadConnection. Each node keeps its children in an array under filterToken, a
 * number under urlToken, and a link back to its parent under userDataInitialized. The constructor
 * fills the list from existing entries without editing the tree. The Collection overrides for
 * insert, set, remove and clear then edit the tree and the owner's shared registries as items come
 * and go. An item's DeleteIcon marks it as attached to an owner, and inserts refuse items that
 * already carry one; DeployEditor later regroups the root's flat array into nested nodes.
 */
using System;
using System.Collections.ObjectModel;


namespace GARSALIX.Applications.PDFXplorer
{
    public class ControlLoader : Collection<FileLayout>
    {
        /// <summary>
        /// The serializer whose registries (NavigateStub, TestCondition, EditMenu) are shared with
        /// every item added here; it is also written into each item's DeleteIcon.
        /// </summary>
        ClientSerializer owner;
        /// <summary>
        /// Root of the tree; every mutating method below reads and rewrites its filterToken array
        /// and urlToken number.
        /// </summary>
        ReferenceManager rootNode;

        /// <summary>
        /// primary picks one of two values passed to each new FileLayout; firstOption and
        /// secondOption are passed through unchanged.
        /// </summary>
        internal ControlLoader(ClientSerializer owner, bool primary, bool firstOption, bool secondOption)
        {
            this.owner = owner;
            // The 'as' cast gives null if the entry has another type, and the next statements
            // would then throw.
            this.rootNode = owner.LoadConnection.DisconnectBitmap[AspectSettings.versionInstance] as ReferenceManager;

            int count = this.rootNode.ToggleMemory(LineManager.ExtractControl(2446), QueueHelper.SearchFile(5936));
            PdfArray children = this.rootNode[AspectSettings.filterToken] as PdfArray;
            // A missing child array is created here together with its number, so later methods can
            // cast the root's array without a null check.
            if (children == null)
            {
                children = new PdfArray();
                this.rootNode[AspectSettings.filterToken] = children;
                this.rootNode[AspectSettings.urlToken] = new PdfNumber(QueueHelper.ToggleAssistant(5940));
            }
            // When CopyProcess exists, the loop size comes from its EditMenu rather than from the
            // value returned by ToggleMemory.
            if (owner.LoadConnection.CopyProcess != null)
                count = owner.LoadConnection.CopyProcess.EditMenu.Count;
            // The loop re-tests CopyProcess, so nothing is loaded when it is absent.
            for (int i = QueueHelper.SearchFile(5948); owner.LoadConnection.CopyProcess != null && i < count; i += QueueHelper.SearchFile(5964))
            {
                FileLayout item = new FileLayout(owner.LoadConnection.CopyProcess.EditMenu[i], primary ? QueueHelper.SearchFile(5956) : QueueHelper.SearchFile(5952), firstOption, secondOption);
                item.DeleteIcon = owner;
                item.GenerateView.NavigateStub = QueueHelper.SearchFile(5960) != 0;
                // base.InsertItem bypasses the override below, so the tree is not edited for
                // entries it already holds. It also skips the DeleteIcon check, which would throw
                // here because DeleteIcon was just set.
                base.InsertItem(i, item);
            }
        }

        protected override void InsertItem(int index, FileLayout newItem)
        {
            // A set DeleteIcon means the item already belongs to an owner; RemoveItem and
            // ClearItems reset it to null so the item can be added again.
            if (newItem.DeleteIcon != null)
                throw new InvalidOperationException(LineManager.ExtractControl(15614));
            PdfArray children = rootNode[AspectSettings.filterToken] as PdfArray;
            // The item is added only when ConnectAction on the root array returns the expected
            // value; otherwise neither the list nor the tree changes.
            if (children.ConnectAction(newItem.GenerateView) == QueueHelper.SearchFile(5728)) //insert succeeds
            {
                // The base list is updated first so that ToggleAssistant can read the new item's
                // neighbours from it.
                base.InsertItem(index, newItem);
                // When the root array's JoinTextFile equals a fixed value, the node goes straight
                // into the root array at the list index and the root's number is reset from the
                // array. Otherwise the node is placed next to a neighbour in the nested tree.
                if (children.JoinTextFile == QueueHelper.SearchFile(5732))
                {
                    children.TestCondition(index, newItem.GenerateView);
                    newItem.GenerateView[AspectSettings.userDataInitialized] = rootNode;
                    rootNode[AspectSettings.urlToken] = new PdfNumber(children.JoinTextFile);
                }
                else
                {
                    ToggleAssistant(index, newItem.HideNode);
                }
                // DeleteIcon is set only after the tree edits, so a failed ConnectAction test
                // leaves the item free to add elsewhere.
                newItem.DeleteIcon = owner;
                // Each resource entry with a new key is registered with the owner. If the owner already holds an
                // entry under the same key, that entry takes the place of the page's own at the
                // same index.
                for (int i = QueueHelper.SearchFile(5736); i < newItem.ClearFile.Count; i += QueueHelper.SearchFile(5740))
                {
                    AssemblyInvoker existing = owner.NavigateStub.OpenNetwork[newItem.ClearFile[i].OpenStream];
                    if (existing == null)
                        owner.NavigateStub.OpenNetwork.ToggleAssistant(newItem.ClearFile[i]);
                    if (existing != null)
                    {
                        newItem.ClearFile.BuildFile(newItem.ClearFile[i]);
                        newItem.ClearFile.DeployEditor(i, existing);
                    }
                }
                if (newItem.BatchBuildEditor.Count > QueueHelper.SearchFile(5744))
                {
                    // The owner's collection is created on the first item that brings entries in
                    // BatchBuildEditor.
                    if (owner.TestCondition == null)
                        owner.TestCondition = new AssistantCollection();
                    for (int j = QueueHelper.SearchFile(5748); j < newItem.BatchBuildEditor.Count; j += QueueHelper.SearchFile(5764))
                    {
                        OutlineSettings group = newItem.BatchBuildEditor[j] as OutlineSettings;
                        if (group != null)
                        {
                            // Members of a group go through SearchFile with no layout, so they are
                            // registered when new but never swapped inside the group.
                            for (int k = QueueHelper.SearchFile(5752); k < group.ToggleDialog.Count; k += QueueHelper.SearchFile(5760))
                            {
                                SearchFile(group.ToggleDialog[k] as StubInvoker, null,
                                    QueueHelper.SearchFile(5756));
                            }
                        }
                        else
                        {
                            // Plain entries pass the item and their position, so a duplicate can
                            // be replaced in place.
                            SearchFile(newItem.BatchBuildEditor[j] as StubInvoker, newItem, j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers item in the owner's TestCondition.DeleteDomain under item.RebuildToolbar. When
        /// an entry with that key already exists and a layout is given, the layout's slot at
        /// position is pointed at the existing entry, so both share one object.
        /// </summary>
        void SearchFile(StubInvoker item, FileLayout layout, int position)
        {
            StubInvoker existing = this.owner.TestCondition.DeleteDomain.GetOptionalContentGroupForCosObject(item.RebuildToolbar);
            if (existing == null)
                this.owner.TestCondition.DeleteDomain.Add(item);
            else if (layout != null)
            {
                // The flag on BatchBuildEditor is set just before the slot is replaced and set
                // again right after, bracketing the assignment.
                layout.BatchBuildEditor.RebuildToolbar = QueueHelper.SearchFile(5768) != 0;
                layout.BatchBuildEditor[position] = existing;
                layout.BatchBuildEditor.RebuildToolbar = QueueHelper.SearchFile(5772) != 0;
            }
        }

        /// <summary>
        /// Unlike InsertItem, this writes the node into the root array at the same index as the
        /// list, with no ConnectAction test and no placement beside a neighbour.
        /// </summary>
        protected override void SetItem(int index, FileLayout newItem)
        {
            if (newItem.DeleteIcon != null)
                throw new InvalidOperationException(LineManager.ExtractControl(15614));
            base.SetItem(index, newItem);
            PdfArray children = rootNode[AspectSettings.filterToken] as PdfArray;
            children[index] = newItem.GenerateView;
            newItem.GenerateView[AspectSettings.userDataInitialized] = rootNode;
            // The root's number is rebuilt from the array's JoinTextFile rather than adjusted step
            // by step.
            rootNode[AspectSettings.urlToken] = new PdfNumber(children.JoinTextFile);
            newItem.DeleteIcon = owner;
        }

        protected override void RemoveItem(int index)
        {
            // The check runs before any state changes, so a rejected removal leaves list, tree and
            // registries as they were.
            if (base[index].InsertActivity == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15685));
            //Remove from parent
            base[index].ClearFile.Clear();
            base[index].DeleteIcon = null;
            // The item is captured before base.RemoveItem, which shifts later items down so that
            // base[index] would name a different one.
            FileLayout removed = base[index];
            base.RemoveItem(index);
            // BuildFile detaches the node and adjusts ancestor numbers; DeleteDomain then drops
            // references to the removed layout from the owner's EditMenu.
            BuildFile(removed);
            DeleteDomain(owner.EditMenu, removed);
        }

        protected override void ClearItems()
        {
            // Each DeleteIcon is cleared first so the items can be inserted again elsewhere.
            for (int i = QueueHelper.SearchFile(5776); i < Count; i += QueueHelper.SearchFile(5780))
                base[i].DeleteIcon = null;
            base.ClearItems();
            PdfArray children = rootNode[AspectSettings.filterToken] as PdfArray;
            // Only the root array is emptied, so nested nodes below it are no longer reached from
            // the root.
            children.SearchNode();
            rootNode[AspectSettings.urlToken] = new PdfNumber(QueueHelper.ToggleAssistant(5784));
        }

        /// <summary>
        /// Finds the given node in the collection
        /// </summary>
        /// <param name="node"></param>
        /// <returns>the index of the item holding the given node</returns>
        internal int RebuildToolbar(PdfDictionary node)
        {
            for (int i = QueueHelper.SearchFile(5792); i < Count; i += QueueHelper.SearchFile(5796))
            {
                // The object casts force a reference comparison, so an equal but distinct
                // dictionary does not match.
                if ((object)base[i].GenerateView == (object)node)
                    return i;
            }

            // When no item holds node, a fixed value from QueueHelper.SearchFile is returned
            // instead of a list index.
            return QueueHelper.SearchFile(5800);
        }

        public FileLayout ToggleDialog()
        {
            return ToggleDialog(PageSize.lineCache);
        }

        public FileLayout ToggleDialog(PageSize kind)
        {
            FileLayout layout = new FileLayout(kind);
            // Add goes through the InsertItem override, so the new layout is wired into the tree
            // and registries before it is returned.
            this.Add(layout);
            return layout;
        }

        // places the node beside its neighbour in the tree and updates the counts of the ancestors
        void ToggleAssistant(int index, PdfDictionary node)
        {
            // InsertItem has already put the new item in the base list, so the neighbour is
            // another item read from one side of index. The offset decides whether node goes
            // before or after it among the neighbour's siblings.
            FileLayout neighbour = null;
            int offset = QueueHelper.SearchFile(5804);
            if (index > QueueHelper.SearchFile(5808))
            {
                neighbour = base[index - QueueHelper.SearchFile(5812)];
                offset = QueueHelper.SearchFile(5816);
            }
            else
            {
                neighbour = base[index + QueueHelper.SearchFile(5820)];
                offset = QueueHelper.SearchFile(5824);
            }
            // If the neighbour's node has no parent link, nothing is inserted and no numbers
            // change.
            PdfDictionary parent = neighbour.HideNode[AspectSettings.userDataInitialized] as PdfDictionary;
            if (parent != null) //node not root
            {
                PdfArray siblings = parent[AspectSettings.filterToken] as PdfArray;
                if (siblings != null)
                {
                    int position = siblings.ConnectAction(neighbour.HideNode);
                    // At a nonzero sibling position the offset is replaced according to a fixed
                    // flag; at position zero it is replaced only when it matches a fixed value.
                    if (position != 0 ? QueueHelper.SearchFile(5832) != 0 : offset == QueueHelper.SearchFile(5828))
                        offset = QueueHelper.SearchFile(5836);
                    siblings.TestCondition(position + offset, node);
                    node[AspectSettings.userDataInitialized] = parent;
                }
                // Every ancestor up to the root gets the same fixed increment; an ancestor without
                // a PdfNumber is skipped, but the walk goes on.
                while (parent != null) //accomodate ancestor
                {
                    PdfNumber count = parent[AspectSettings.urlToken] as PdfNumber;
                    if (count != null)
                    {
                        parent[AspectSettings.urlToken] = new PdfNumber(count.EditPage + QueueHelper.ToggleAssistant(5840));
                    }
                    parent = parent[AspectSettings.userDataInitialized] as PdfDictionary;
                }
            }
        }

        //balance the connectiontree in case of a removal
        void BuildFile(FileLayout layout)
        {
            // emptied carries a node to the next level only when that node's number has just
            // reached a fixed value. Above the first level, a node is therefore unlinked from its
            // parent only once it has been emptied, while every ancestor's number is still
            // decremented.
            PdfDictionary emptied = null;
            PdfDictionary child = layout.HideNode;
            PdfDictionary parent = child[AspectSettings.userDataInitialized] as PdfDictionary;
            while (parent != null)
            {
                emptied = null;
                PdfNumber count = parent[AspectSettings.urlToken] as PdfNumber;
                if (count != null)
                {
                    double remaining = count.EditPage - QueueHelper.ToggleAssistant(5848);
                    parent[AspectSettings.urlToken] = new PdfNumber(remaining);
                    emptied = (remaining == QueueHelper.ToggleAssistant(5856) ? parent : null);
                }
                PdfArray children = parent[AspectSettings.filterToken] as PdfArray;
                if (children == null ? QueueHelper.SearchFile(5864) != 0 : child != null) //node not leaf
                {
                    children.ExitIcon(child);
                    // Clearing the back link after removal stops the detached node from pointing
                    // into the tree.
                    child[AspectSettings.userDataInitialized] = null;
                }
                child = emptied;
                // The parent's own link is read here, before the next pass may clear it when that
                // parent is detached as emptied.
                parent = parent[AspectSettings.userDataInitialized] as PdfDictionary;
            }
        }
        private void DeleteDomain(SelectionLayout items, FileLayout layout)
        {
            // EditMenu entries whose target's JoinStub still points at the removed layout have it
            // cleared. The target comes from ActionSite.ResolvePane when OpenNetwork is an
            // ActionSite, and from ListActivity otherwise.
            for (int i = QueueHelper.SearchFile(5868); i < items.Count; i += QueueHelper.SearchFile(5876))
            {
                TemplateEventArgs target = null;
                ActionSite site = items[i].OpenNetwork as ActionSite;
                if (site != null)
                    target = site.ResolvePane as TemplateEventArgs;
                else
                    target = items[i].ListActivity as TemplateEventArgs;
                if (target == null ? QueueHelper.SearchFile(5872) != 0 : (object)target.JoinStub == (object)layout)
                    target.JoinStub = null;
            }
        }

        //Build the tree again from the flat list of nodes
        public void DeployEditor()
        {
            // Both builders read the root array's current entries and then replace them with new
            // grouping nodes, so the tree gets deeper while the root object stays the same.
            PdfArray children = rootNode[AspectSettings.filterToken] as PdfArray;
            if (children.JoinTextFile > QueueHelper.SearchFile(5880))
            {
                LoadOutline(children, rootNode);
            }
            else
            {
                ToggleBitmap(children, rootNode);
            }
        }

        //Build Internal Node
        private void LoadOutline(PdfArray children, PdfDictionary parent)
        {
            // r collects the new nodes; children is emptied and refilled with r only after every
            // group has been read, since the loops index into its old entries.
            PdfArray r = new PdfArray();
            int nNodes = QueueHelper.SearchFile(5884);
            int k = children.JoinTextFile;
            // The division is integer, and the remainder goes to the last node: 23 entries split
            // into 4 nodes give 5, 5, 5 and 8. When k is below nNodes, sizeNode is zero and every
            // entry falls into the last node.
            int sizeNode = k / nNodes;
            int[] nodeFanout = new int[nNodes];
            int index;
            for (int nodeindex = QueueHelper.SearchFile(5888); nodeindex < nNodes; nodeindex += QueueHelper.SearchFile(5892))
            {
                nodeFanout[nodeindex] = sizeNode;
            }
            nodeFanout[nNodes - QueueHelper.SearchFile(5896)] = sizeNode + (k - sizeNode * nNodes);
            index = QueueHelper.SearchFile(5900);
            for (int j = QueueHelper.SearchFile(5904); j < nNodes; j += QueueHelper.SearchFile(5916))
            {
                ReferenceManager node = new ReferenceManager();
                // dataCount is set to versionInstance, the key the constructor uses to fetch the
                // root, and the number to the node's share of entries.
                node[AspectSettings.dataCount] = AspectSettings.versionInstance;
                node[AspectSettings.urlToken] = new PdfNumber(nodeFanout[j]);
                PdfArray t = new PdfArray();
                node[AspectSettings.filterToken] = t;
                node[AspectSettings.userDataInitialized] = parent;
                // Entries that are not PdfDictionary are skipped, yet index still advances by the
                // full share, so the next group starts at the right place.
                for (int l = index; l < index + nodeFanout[j]; l += QueueHelper.SearchFile(5908))
                {
                    PdfDictionary u = children[l] as PdfDictionary;
                    if (u != null)
                    {
                        t.CheckDeployment(u);
                        u[AspectSettings.userDataInitialized] = node;
                    }
                }
                r.CheckDeployment(node);
                // Groups still above a fixed size are split again recursively; smaller ones are
                // cut into leaf groups by ToggleBitmap.
                if (t.JoinTextFile > QueueHelper.SearchFile(5912))
                {
                    LoadOutline(t, node);
                }
                else
                {
                    ToggleBitmap(t, node);
                }
                index += nodeFanout[j];
            }
            children.SearchNode();
            children.ChangeResource(r);
        }

        //Build Leaf Node
        private void ToggleBitmap(PdfArray children, PdfDictionary parent)
        {
            PdfArray r = new PdfArray();
            // nMax caps each leaf group: 10 entries with a cap of 4 give groups of 4, 4 and 2, as
            // nTotal falls from 10 to 6, 2 and 0.
            int nMax = QueueHelper.SearchFile(5920);
            int nTotal = children.JoinTextFile;
            int index = QueueHelper.SearchFile(5924);
            while (nTotal > QueueHelper.SearchFile(5932))
            {
                int count = Math.Min(nTotal, nMax);
                ReferenceManager node = new ReferenceManager();
                node[AspectSettings.dataCount] = AspectSettings.versionInstance;
                node[AspectSettings.urlToken] = new PdfNumber(count);
                PdfArray t = new PdfArray();
                node[AspectSettings.filterToken] = t;
                node[AspectSettings.userDataInitialized] = parent;
                for (int j = index; j < index + count; j += QueueHelper.SearchFile(5928))
                {
                    PdfDictionary u = children[j] as PdfDictionary;
                    if (u != null)
                    {
                        t.CheckDeployment(u);
                        u[AspectSettings.userDataInitialized] = node;
                    }
                }
                r.CheckDeployment(node);
                nTotal -= count;
                index += count;
            }
            // As in LoadOutline, the array is replaced only after all entries have been moved into
            // the new nodes.
            children.SearchNode();
            children.ChangeResource(r);
        }
    }
}
