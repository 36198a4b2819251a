namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Collection of items that belong to a single owner.
    /// </summary>
    public class ConnectionEventArgs : Collection<GroupQueue>
    {
        private AssemblyInvoker owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionEventArgs"/> class.
        /// </summary>
        /// <param name="keywordsID">The owner of the items.</param>
        internal ConnectionEventArgs(AssemblyInvoker keywordsID)
        {
            this.owner = keywordsID;
        }

        /// <summary>
        /// This method is invoked everytime an object is inserted into
        /// this store.
        /// </summary>
        /// <exception cref="ArgumentException">If the item cannot be added</exception>
        /// <param name="index">Index of inserted item</param>
        /// <param name="newItem">New item</param>
        protected override void InsertItem(int index, GroupQueue newItem)
        {
            // check whether the item already belongs to an owner
            if (newItem.UnregisterActivator != null)
            {
                // check containment
                if (newItem.UnregisterActivator == owner)
                    throw new ArgumentException(LineManager.ExtractControl(29836));
                else
                    throw new ArgumentException(LineManager.ExtractControl(29949));
            }

            // Each of these checks rejects an item kind according to the owner's ToggleMenu. All
            // of them throw before the collection or the item is changed.
            if (((int)owner.ToggleMenu == QueueHelper.SearchFile(19941) ? QueueHelper.SearchFile(19945) : (newItem is SymbolTree ? 1 : 0)) != 0)
            {
                throw new ArgumentException(LineManager.ExtractControl(30203));
            }

            if (((int)owner.ToggleMenu == 0 ? QueueHelper.SearchFile(19949) : (newItem is PaneSite ? 1 : 0)) != 0)
            {
                throw new ArgumentException(LineManager.ExtractControl(30328));
            }

            if (((int)owner.ToggleMenu == QueueHelper.SearchFile(19953) ? QueueHelper.SearchFile(19957) : (newItem is StreamOptions ? 1 : 0)) != 0)
            {
                throw new ArgumentException(LineManager.ExtractControl(30445));
            }

            if (((int)owner.ToggleMenu == QueueHelper.SearchFile(19961) ? QueueHelper.SearchFile(19965) : (newItem is DomainSet ? 1 : 0)) != 0)
            {
                throw new ArgumentException(LineManager.ExtractControl(30575));
            }

            if (((int)owner.ToggleMenu == QueueHelper.SearchFile(19969) ? QueueHelper.SearchFile(19973) : (newItem is AspectStack ? 1 : 0)) != 0)
            {
                throw new ArgumentException(LineManager.ExtractControl(30713));
            }

            // Filter items get their context prepared even when they turn out to be already listed
            // below.
            if (newItem is ConditionHelper)
            {
                if (((int)owner.ToggleMenu == QueueHelper.SearchFile(19977) ? 1 : 0) == QueueHelper.SearchFile(19981))
                {
                    throw new ArgumentException(LineManager.ExtractControl(30834));
                }

                // The filter is looked up in the owner's registry, so it can be missing. The
                // condition below uses the looked-up fallback value in that case instead of
                // calling the filter.
                PdfArray filters = owner.GenerateRegistry[AspectSettings.filterToken] as PdfArray;

                if ((filters == null ? QueueHelper.SearchFile(19989) : (filters.ConnectAction(newItem.BuildAssistant) == QueueHelper.SearchFile(19985) ? 1 : 0)) != 0)
                {
                    // The item's BuildAssistant is registered with the owner's filter only when it
                    // is not already connected. It is then stamped with the owner's registry as
                    // its user data.
                    filters.CheckDeployment(newItem.BuildAssistant);
                    newItem.BuildAssistant[AspectSettings.userDataInitialized] = (PdfObject)owner.GenerateRegistry;
                }
            }

            // if new, then
            if (IndexOf(newItem) == QueueHelper.SearchFile(19993))
            {
                // This step runs only when the item's BuildAssistant is not the owner's own
                // registry. NavigateStub is called before the filter is touched. Unlike the
                // filter-item branch, a missing filter is not checked for here.
                if ((ReferenceEquals(newItem.BuildAssistant, owner.GenerateRegistry) ? 1 : 0) == QueueHelper.SearchFile(19997))
                {
                    owner.NavigateStub();

                    PdfArray filters = owner.GenerateRegistry[AspectSettings.filterToken] as PdfArray;

                    if (filters.ConnectAction(newItem.BuildAssistant) == QueueHelper.SearchFile(20001))
                    {
                        filters.CheckDeployment(newItem.BuildAssistant);
                        newItem.BuildAssistant[AspectSettings.userDataInitialized] = (PdfObject)owner.GenerateRegistry;
                    }
                }

                // add to collection
                base.InsertItem(index, newItem);

                // The owner is assigned only after the base insert succeeds, so a failed insert
                // leaves the item unowned. An item already in the list is skipped without an
                // exception.
                newItem.UnregisterActivator = owner;
            }
        }

        /// <summary>
        /// This method is invoked everytime
        /// an item is  being overwritten
        /// </summary>
        /// <param name="index">Index of item within</param>
        /// <param name="newItem">New value/item</param>
        protected override void SetItem(int index, GroupQueue newItem)
        {
            // The replaced item is released before the swap. The incoming item skips the ownership
            // and kind checks that InsertItem applies.
            GroupQueue oldItem = Items[index];

            // disolve containment
            oldItem.UnregisterActivator = null;

            base.SetItem(index, newItem);

            // activate new one
            newItem.UnregisterActivator = owner;
        }

        /// <summary>
        /// This method is invoked when removing
        /// an object from this store.
        /// </summary>
        /// <param name="index">index of object being removed</param>
        protected override void RemoveItem(int index)
        {
            GroupQueue oldItem = Items[index];

            // This uses the item's own recorded owner, which throws if the item was never given
            // one.
            oldItem.UnregisterActivator.NavigateStub();

            oldItem.UnregisterActivator = null;

            PdfArray filters = owner.GenerateRegistry[AspectSettings.filterToken] as PdfArray;

            // This undoes the filter registration and user-data stamp made on insert.
            filters.ExitIcon(oldItem.BuildAssistant);
            oldItem.BuildAssistant[AspectSettings.userDataInitialized] = null;

            // The item is also detached from the ViewToolbox's CheckServer list, when it has one.
            if (oldItem.ViewToolbox != null)
                oldItem.ViewToolbox.CheckServer.Remove(oldItem);

            base.RemoveItem(index);
        }

        /// <summary>
        /// Clearing releases each item through RemoveItem, so the items drop their owner and filter links.
        /// </summary>
        protected override void ClearItems()
        {
            for (int i = Count - 1; i >= 0; i--)
                RemoveItem(i);
            base.ClearItems();
        }
    }
}
