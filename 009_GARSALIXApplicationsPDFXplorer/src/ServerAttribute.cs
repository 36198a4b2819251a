using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the collection of child options in a tree structure.
    /// </summary>
    public class ServerAttribute : Collection<SelectionOptions>
    {
        // The parent option.
        private SelectionOptions wrapperSet;

        // The default store.
        private PcitureOptions colorInitialized;

        /// <summary>
        /// Decides whether inserts adjust the parent's stored child count.
        /// </summary>
        private bool childCaption;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerAttribute"/> class.
        /// </summary>
        /// <param name="wrapperSet">The parent option.</param>
        internal ServerAttribute(SelectionOptions wrapperSet)
        {
            this.wrapperSet = wrapperSet;
            // The starting value comes from a lookup, not a literal.
            this.childCaption = FileStream.ProcessOutline(3428) != 0;
        }

        /// <summary>
        /// Gets or sets the parent option.
        /// </summary>
        /// <value>The parent option.</value>
        internal SelectionOptions DetachSolution
        {
            get
            {
                return wrapperSet;
            }
            set
            {
                wrapperSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the default store.
        /// </summary>
        /// <value>The default store.</value>
        internal PcitureOptions AllocateStub
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether inserted options update the stored child count.
        /// </summary>
        internal bool AllocateMenu
        {
            get
            {
                return childCaption;
            }
            set
            {
                childCaption = value;
            }
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.ObjectModel.Collection`1"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="newItem"/> should be inserted.</param>
        /// <param name="newItem">The option to insert.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="newItem"/>is a <see langword="null"/> reference.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero. -or- <paramref name="index"/> is greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void InsertItem(int index, SelectionOptions newItem)
        {
            if (newItem == null)
            {
                // Nulls are rejected before anything changes, so the collection and the links stay
                // consistent.
                throw new ArgumentNullException(DeploymentProvider.FindCondition(2459));
            }

            base.InsertItem(index, newItem);
            // The parent is set after the base insert and before linking, so GenerateLine sees the
            // item in place and its Count already includes it.
            newItem.ResolveControl = this.wrapperSet;

            // Maintain option linkages.
            if (this.wrapperSet == null)
            {
                // A root-level item has no parent option. It links instead to the page store held
                // by the default store, which must be set before inserting at the root.
                MethodStack optionsParent = colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
                if (optionsParent != null)
                {
                    newItem.AllocateMenu[ActivitySite.pathEnabled] = optionsParent as ServerCollection;
                }
            }
            // Links the new item to its new neighbours and updates the first and last references
            // of the page.
            this.GenerateLine(index, newItem);

            MethodStack pageStore = null;
            if (this.wrapperSet != null)
            {
                pageStore = this.wrapperSet.AllocateMenu;
            }
            else
            {
                pageStore = colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
            }

            // The count keeps its sign: a positive count grows away from zero and a collapsed
            // (negative) one grows towards more negative. For example, -2 becomes -3, so the fold
            // state is kept.
            if ((this.childCaption ? 1 : 0) == FileStream.ProcessOutline(3268))
            {
                int optionCount = pageStore.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(3272));
                if (optionCount > FileStream.ProcessOutline(3276))
                    optionCount += FileStream.ProcessOutline(3280);
                else
                    optionCount -= FileStream.ProcessOutline(3284);
                pageStore[ActivitySite.previousWindow] = new SelectionService(optionCount);
            }
        }

        /// <summary>
        /// Replaces the item at the specified index with the specified item.
        /// </summary>
        /// <param name="index">The zero-based index of the item to replace.</param>
        /// <param name="newItem">The new value for the item at the specified index.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="newItem"/>is a <see langword="null"/> reference.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero. -or- <paramref name="index"/> is greater than or equal to <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void SetItem(int index, SelectionOptions newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException(DeploymentProvider.FindCondition(2459));
            }

            // The old item is read before the base replace. After it, Items[index] is the new
            // item.
            SelectionOptions oldItem = this.Items[index];

            // Clear option linkages.
            oldItem.AllocateMenu[ActivitySite.filterList] = null;
            oldItem.AllocateMenu[ActivitySite.currentSyncObject] = null;
            oldItem.ResolveControl = null;

            base.SetItem(index, newItem);
            newItem.ResolveControl = this.wrapperSet;
            this.GenerateLine(index, newItem);
        }

        /// <summary>
        /// Removes the item at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero. -or- <paramref name="index"/> is equal to or greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void RemoveItem(int index)
        {
            // Clear option linkages.
            SelectionOptions option = this.Items[index];
            // The base remove runs first, so Count below already excludes the removed item.
            base.RemoveItem(index);
            // Both neighbours lose their link to the removed item. They are rejoined to each other
            // only when both exist.
            MethodStack previous = option.AllocateMenu[ActivitySite.filterList] as MethodStack;
            if (previous != null)
                previous[ActivitySite.currentSyncObject] = null;
            MethodStack next = option.AllocateMenu[ActivitySite.currentSyncObject] as MethodStack;
            if (next != null)
                next[ActivitySite.filterList] = null;
            if ((previous == null ? FileStream.ProcessOutline(3288) : (next != null ? 1 : 0)) != 0)
            {
                previous[ActivitySite.currentSyncObject] = option.AllocateMenu[ActivitySite.currentSyncObject];
                next[ActivitySite.filterList] = option.AllocateMenu[ActivitySite.filterList];
            }
            option.AllocateMenu[ActivitySite.filterList] = null;
            option.AllocateMenu[ActivitySite.currentSyncObject] = null;

            MethodStack pageStore = null;
            if (this.wrapperSet != null)
            {
                pageStore = this.wrapperSet.AllocateMenu;
            }
            else
            {
                pageStore = colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
            }

            // Removing index zero makes the next item, if any, the first one of the page.
            if (index == FileStream.ProcessOutline(3292))
            {
                // Adjust the first option.
                pageStore[ActivitySite.lastQuery] = null;
                if (this.Count > FileStream.ProcessOutline(3296))
                {
                    pageStore[ActivitySite.lastQuery] = this.Items[FileStream.ProcessOutline(3300)].AllocateMenu;
                }
            }

            // After the remove, index equals Count only when the last item was removed, so the new
            // last item sits at Count minus the looked-up step.
            if (index == this.Count)
            {
                // Adjust the last option.
                pageStore[ActivitySite.optionsHeader] = null;
                if (this.Count > FileStream.ProcessOutline(3304))
                {
                    pageStore[ActivitySite.optionsHeader] = this.Items[this.Count - FileStream.ProcessOutline(3308)].AllocateMenu;
                }
            }

            // The mirror of the insert step: the count moves towards zero and keeps its sign. For
            // example, -3 becomes -2 when collapsed.
            int optionCount = pageStore.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(3312));
            if (optionCount > FileStream.ProcessOutline(3316))
                optionCount -= FileStream.ProcessOutline(3320);
            else
                optionCount += FileStream.ProcessOutline(3324);
            pageStore[ActivitySite.previousWindow] = new SelectionService(optionCount);

            // The parent is cleared last because the steps above still read through the removed
            // item's store.
            option.ResolveControl = null;
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.ObjectModel.Collection`1"/>.
        /// </summary>
        protected override void ClearItems()
        {
            // Clear option linkages.
            MethodStack pageStore = null;
            if (this.wrapperSet != null)
            {
                pageStore = this.wrapperSet.AllocateMenu;
            }
            else
            {
                pageStore = colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
            }
            // First, last and count are reset before the items go, so the page store never points
            // at removed options.
            pageStore[ActivitySite.lastQuery] = null;
            pageStore[ActivitySite.optionsHeader] = null;
            pageStore[ActivitySite.previousWindow] = new SelectionService(FileStream.AllocateMenu(3328));

            // Grandchildren are cleared recursively, so their stored links and counts are reset
            // too.
            foreach (SelectionOptions option in this.Items)
                option.AddPage.Clear();

            base.ClearItems();
        }

        /// <summary>
        /// Must run after the item is already in Items: it reads Count and the neighbours at
        /// index±1 from the updated list.
        /// </summary>
        private void GenerateLine(int index, SelectionOptions item)
        {
            // A first item always has no previous link. The old first item, now at the looked-up
            // index, points back to it.
            if (index == FileStream.ProcessOutline(3336))
            {
                // Adjust the first option.
                item.AllocateMenu[ActivitySite.filterList] = null;
                if (this.Count > FileStream.ProcessOutline(3340))
                {
                    item.AllocateMenu[ActivitySite.currentSyncObject] = this.Items[FileStream.ProcessOutline(3344)].AllocateMenu;
                    this.Items[FileStream.ProcessOutline(3348)].AllocateMenu[ActivitySite.filterList] = item.AllocateMenu;
                    this.Items[FileStream.ProcessOutline(3352)].AllocateMenu.EditProcess = FileStream.ProcessOutline(3356) != 0;
                }
                else
                {
                    item.AllocateMenu[ActivitySite.currentSyncObject] = null;
                }
                MethodStack pageStore = null;
                if (this.wrapperSet != null)
                {
                    pageStore = this.wrapperSet.AllocateMenu;
                }
                else
                {
                    pageStore = this.colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
                }
                pageStore[ActivitySite.lastQuery] = item.AllocateMenu;
            }
            // A last item always has no next link. The item before it points forward to it.
            if (index == (this.Count - FileStream.ProcessOutline(3360)))
            {
                // Adjust the last option.
                item.AllocateMenu[ActivitySite.currentSyncObject] = null;
                if (this.Count > FileStream.ProcessOutline(3364))
                {
                    item.AllocateMenu[ActivitySite.filterList] = this.Items[index - FileStream.ProcessOutline(3368)].AllocateMenu;
                    this.Items[index - FileStream.ProcessOutline(3372)].AllocateMenu[ActivitySite.currentSyncObject] = item.AllocateMenu;
                    this.Items[index - FileStream.ProcessOutline(3376)].AllocateMenu.EditProcess = FileStream.ProcessOutline(3380) != 0;
                }
                else
                {
                    item.AllocateMenu[ActivitySite.filterList] = null;
                }
                MethodStack pageStore = null;
                if (this.wrapperSet != null)
                {
                    pageStore = this.wrapperSet.AllocateMenu;
                }
                else
                {
                    pageStore = this.colorInitialized.PrintNode.RegisterSymbol[ActivitySite.filterToken] as MethodStack;
                }
                pageStore[ActivitySite.optionsHeader] = item.AllocateMenu;
            }

            // Middle positions are linked on both sides. The first and last cases above have
            // already handled the edges.
            if ((index <= FileStream.ProcessOutline(3384) ? FileStream.ProcessOutline(3392) : (index < this.Count - FileStream.ProcessOutline(3388) ? 1 : 0)) != 0)
            {
                item.AllocateMenu[ActivitySite.filterList] = this.Items[index - FileStream.ProcessOutline(3396)].AllocateMenu;
                this.Items[index - FileStream.ProcessOutline(3400)].AllocateMenu[ActivitySite.currentSyncObject] = item.AllocateMenu;
                this.Items[index - FileStream.ProcessOutline(3404)].AllocateMenu.EditProcess = FileStream.ProcessOutline(3408) != 0;
                item.AllocateMenu[ActivitySite.currentSyncObject] = this.Items[index + FileStream.ProcessOutline(3412)].AllocateMenu;
                this.Items[index + FileStream.ProcessOutline(3416)].AllocateMenu[ActivitySite.filterList] = item.AllocateMenu;
                this.Items[index + FileStream.ProcessOutline(3420)].AllocateMenu.EditProcess = FileStream.ProcessOutline(3424) != 0;
            }
        }
    }
}
