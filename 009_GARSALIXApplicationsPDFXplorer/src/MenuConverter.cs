/*
 * Keeps a list of ComponentEventArgs items in step with a parallel list of their CloseAddin
 * stores, which lives in the owner's SortOutline entry under ActivitySite.versionInitialized.
 * Insert, replace, remove and clear each update the items' UnregisterDrive back-reference to the
 * owner and the parallel list at the same index. Each CloseAddin is also linked back to
 * SortOutline through its timerAvailable entry. FindCondition moves an item by an offset and
 * shifts its parallel entry to match.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuConverter : Collection<ComponentEventArgs>
    {
        /// <summary>
        /// Owner whose SortOutline store holds the parallel list; it is set once by the
        /// constructor.
        /// </summary>
        private DialogFactory wrapperSet;

        internal MenuConverter(DialogFactory wrapperSet)
        {
            this.wrapperSet = wrapperSet;
        }

        protected override void InsertItem(int index, ComponentEventArgs newItem)
        {
            // do not add the same items twice
            if (IndexOf(newItem) == FileStream.ProcessOutline(2414271))
            {
                // The parallel list is created on first use and stored back, so a fresh owner
                // needs no setup.
                AspectFactory indexDict = this.wrapperSet.SortOutline[ActivitySite.versionInitialized] as AspectFactory;
                if(indexDict == null)
                {
                    indexDict = new AspectFactory();
                    this.wrapperSet.SortOutline[ActivitySite.versionInitialized] = indexDict;
                }

                // The item is inserted first; its store joins the parallel list at the same index
                // only when JoinDialog returns the value the constant tests for.
                base.InsertItem(index, newItem);
                newItem.UnregisterDrive = wrapperSet;
                if(indexDict.JoinDialog(newItem.CloseAddin) == FileStream.ProcessOutline(2414275))
                {
                    indexDict.IncreaseControl(index, newItem.CloseAddin);
                    newItem.CloseAddin[ActivitySite.timerAvailable] = this.wrapperSet.SortOutline;
                }
            }
        }

        protected override void SetItem(int index, ComponentEventArgs newItem)
        {
            // The replaced item loses its owner back-reference before the new item takes its slot.
            ComponentEventArgs oldItem = Items[index];
            oldItem.UnregisterDrive = null;
            base.SetItem(index, newItem);
            newItem.UnregisterDrive = wrapperSet;
            AspectFactory indexDict = this.wrapperSet.SortOutline[ActivitySite.versionInitialized] as AspectFactory;
            if(indexDict == null)
            {
                indexDict = new AspectFactory();
                this.wrapperSet.SortOutline[ActivitySite.versionInitialized] = indexDict;
            }
            indexDict[index] = newItem.CloseAddin;
            newItem.CloseAddin[ActivitySite.timerAvailable] = this.wrapperSet.SortOutline;
        }

        protected override void RemoveItem(int index)
        {
            ComponentEventArgs oldItem = Items[index];
            oldItem.UnregisterDrive = null;
            base.RemoveItem(index);
            AspectFactory indexDict = this.wrapperSet.SortOutline[ActivitySite.versionInitialized] as AspectFactory;
            // No null check is made: an item can only be present after InsertItem or SetItem has
            // created the list.
            indexDict.ReplaceDevice(index);
        }

        protected override void ClearItems()
        {
            // Removes each item's CloseAddin back-link, then drops the parallel list before the
            // base clear empties the items.
            for (int i = Count - FileStream.ProcessOutline(2414279); (i < FileStream.ProcessOutline(2414287) ? 1 : 0) == FileStream.ProcessOutline(2414291); i -= FileStream.ProcessOutline(2414283))
            {
                this[i].CloseAddin[ActivitySite.timerAvailable] = null;
            }
            this.wrapperSet.SortOutline[ActivitySite.versionInitialized] = null;
            base.ClearItems();
        }

        public bool FindCondition(ComponentEventArgs item, int offset)
        {
            int index = IndexOf(item);
            bool invalid = FileStream.ProcessOutline(2414315) != 0;
            if(index != FileStream.ProcessOutline(2414295) && offset != 0
                && (index + offset >= FileStream.ProcessOutline(2414299) || offset >= FileStream.ProcessOutline(2414303)))
            {
                invalid = index + offset < Count
                    ? FileStream.ProcessOutline(2414311) != 0
                    : offset > FileStream.ProcessOutline(2414307);
            }
            if (invalid)
                return FileStream.ProcessOutline(2414319) != 0;
            // Calling the base methods bypasses this class's overrides, so the item keeps its
            // UnregisterDrive link and its store's back-link; only the parallel entry is moved by
            // hand below.
            base.RemoveItem(index);
            base.InsertItem(index + offset, item);
            AspectFactory indexDict = this.wrapperSet.SortOutline[ActivitySite.versionInitialized] as AspectFactory;
            // The store is read from its old slot before that slot is removed, then reinserted at
            // index + offset so both lists stay aligned.
            ServerCollection client = indexDict[index];
            indexDict.ReplaceDevice(index);
            indexDict.IncreaseControl(index + offset, client);
            return FileStream.ProcessOutline(2414323) != 0;
        }
    }
}
