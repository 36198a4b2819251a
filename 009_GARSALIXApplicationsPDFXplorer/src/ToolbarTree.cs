/*
 * Keeps a collection of ComponentStack wrappers in step with the owning StubContext, meaning its
 * DeployEditor.ClearFile record list and its LoadOutline set of entries. The constructor wraps
 * each DialogScope element with ComponentStack.IncreaseForm and reports each stack's ToggleBitmap
 * entries to the CommandLayout. The overridden insert, remove and clear then update the owner's
 * lists as well.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer {

    public class ToolbarTree : Collection<ComponentStack> {

        private StubContext keywordsID;
        private DialogScope windowAvailable;

        internal ToolbarTree(StubContext keywordsID, DialogScope windowAvailable, CommandLayout firstCategory) {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;

            for (int i = QueueHelper.SearchFile(59717); i < windowAvailable.Count; i += QueueHelper.SearchFile(59729)) {

                ComponentStack stack = ComponentStack.IncreaseForm(windowAvailable[i]);

                // base.InsertItem bypasses the override, so construction leaves the owner's lists
                // untouched.
                base.InsertItem(i, stack);

                for (int j = QueueHelper.SearchFile(59721); j < stack.ToggleBitmap.Count; j += QueueHelper.SearchFile(59725)) {
                    firstCategory.ToggleDialog(stack.ToggleBitmap[j]);
                }
            }
        }

        protected override void InsertItem(int index, ComponentStack item) {

            if (item == null) {
                throw new ArgumentNullException(LineManager.ExtractControl(341388));
            }

            base.InsertItem(index, item);

            // An index past the end of the record list is clamped, so with 3 records an insert at
            // 5 goes to position 3.
            if (index > keywordsID.DeployEditor.ClearFile.Count) {
                index = keywordsID.DeployEditor.ClearFile.Count;
            }

            keywordsID.DeployEditor.ClearFile.Insert(index, item.DeployEditor);

            // The record found at the item's OpenStream position must be the one just inserted
            // before its entries are announced.
            AssemblyInvoker stored = keywordsID.DeployEditor.ClearFile[item.DeployEditor.OpenStream];

            if (stored == item.DeployEditor) {
                item.DeployEditor = stored;
                for (int j = 0; j < item.ToggleBitmap.Count; j += 1) {
                    if (keywordsID.LoadOutline.ToggleDialog(item.ToggleBitmap[j])) {
                        if (keywordsID.BuildFile != null) {
                            Dictionary<BookmarkToken, int> columns = new Dictionary<BookmarkToken, int>() { { item.ToggleBitmap[j], index } };
                            // Each entry accepted by LoadOutline.ToggleDialog is sent to the
                            // owner's BuildFile, keyed to the insert index, provided BuildFile is
                            // not null.
                            keywordsID.BuildFile.DisableOutline(new Toolbox(0, columns, keywordsID, keywordsID.BuildFile.OpenNetwork.IndexOf(keywordsID)), null);
                        }
                    }
                }
            }

            // Entries not yet in LoadOutline are added, and each is sorted with SortBitmap(true)
            // when the item's LoadOutline flag is set.
            for (int j = 0; j < item.ToggleBitmap.Count; j += 1) {
                if (keywordsID.LoadOutline.Contains(item.ToggleBitmap[j]) == false) {
                    keywordsID.LoadOutline.Add(item.ToggleBitmap[j]);
                    if (item.LoadOutline) {
                        item.ToggleBitmap[j].ExitTemplate.SortBitmap(true);
                    }
                }
            }
        }

        protected override void RemoveItem(int index) {

            // The item is read before removal so its entries can still be passed to
            // LoadOutline.RebuildToolbar.
            ComponentStack item = base[index];

            base.RemoveItem(index);

            keywordsID.DeployEditor.ClearFile.RemoveAt(index);

            keywordsID.LoadOutline.RebuildToolbar(item.ToggleBitmap);
        }

        protected override void ClearItems() {

            // Only entries whose EditMenu is this owner are collected before the clear and then
            // passed to LoadOutline.RebuildToolbar.
            List<AspectService> removed = new List<AspectService>();

            // With a null owner, as RegistryLoader passes, only this collection is cleared.
            if (keywordsID != null) {
                for (int i = QueueHelper.SearchFile(59701); i < Count; i += QueueHelper.SearchFile(59713)) {
                    for (int j = QueueHelper.SearchFile(59705); j < base[i].ToggleBitmap.Count; j += QueueHelper.SearchFile(59709)) {
                        if (Items[i].ToggleBitmap[j].EditMenu == keywordsID) {
                            removed.Add(Items[i].ToggleBitmap[j]);
                        }
                    }
                }

                base.ClearItems();

                keywordsID.DeployEditor.ClearFile.Clear();

                keywordsID.LoadOutline.RebuildToolbar(removed);
            } else {
                base.ClearItems();
            }
        }
    }
}
