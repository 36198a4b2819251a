/*
 * Keeps a list of AssemblyInvoker entries named by their OpenStream string, working in one of two
 * modes: tied to a BuilderEditor owner, or tied to a FileLayout once ToggleDialog is set. Adding
 * through the collection needs a FileLayout. It stamps each entry's UncheckDevice items, adds them
 * to the layout's CheckServer, and merges entries that share a name, either locally or through
 * DeleteIcon.NavigateStub.OpenNetwork. ToggleAssistant is the owner path and calls base.InsertItem
 * to skip that override. RemoveItem and ClearItems unlink entries differently in each mode, while
 * BuildFile, DeleteDomain and DeployEditor edit the list with no side effects.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DialogScope : Collection<AssemblyInvoker>
    {
        /// <summary>
        /// Owner passed to the constructor and possibly null; ToggleAssistant and the owner-mode
        /// branches of RemoveItem and ClearItems use it without a null check.
        /// </summary>
        private BuilderEditor keywordsID;

        /// <summary>
        /// When true, InsertItem overwrites ClearFile on every incoming item, including items whose
        /// ClearFile is null.
        /// </summary>
        private bool windowAvailable;

        /// <summary>
        /// A non-null value selects layout mode; InsertItem throws while it is null, and
        /// ToggleAssistant throws while it is set.
        /// </summary>
        private FileLayout firstCategory;

        internal bool RebuildToolbar
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                this.windowAvailable = value;
            }
        }

        internal FileLayout ToggleDialog
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                this.firstCategory = value;
            }
        }

        /// <summary>
        /// The name is looked up by linear scan, so the first entry with a matching OpenStream wins
        /// and a missing name gives null rather than an exception.
        /// </summary>
        [IndexerName("ToggleBitmap")]
        public AssemblyInvoker this[string keywordsID]
        {
            get
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].OpenStream == keywordsID)
                    {
                        return this[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Ensures the owner holds a PdfArray under AspectSettings.categoryCache. A null owner
        /// is accepted.
        /// </summary>
        internal DialogScope(BuilderEditor keywordsID)
        {
            this.keywordsID = keywordsID;
            bool flag = keywordsID == null;
            if (!flag)
            {
                bool flag2 = (keywordsID.ToggleBitmap[AspectSettings.categoryCache] as PdfArray) == null;
                if (flag2)
                {
                    keywordsID.ToggleBitmap[AspectSettings.categoryCache] = new PdfArray();
                }
            }
        }

        internal void ToggleAssistant(AssemblyInvoker keywordsID)
        {
            // Owner mode only: once a FileLayout is assigned this path is refused.
            bool flag = this.firstCategory != null;
            if (flag)
            {
                throw new InvalidOperationException(LineManager.ExtractControl(28947));
            }
            keywordsID.DisableAddin = this.keywordsID;
            // ExitProject runs before the duplicate check, so the owner registers the entry even
            // when a same-named entry already keeps it out of the list.
            this.keywordsID.ExitProject(keywordsID, keywordsID.OpenStream);
            bool flag2 = this[keywordsID.OpenStream] == null;
            if (flag2)
            {
                // Calls the base method directly because the override would throw here, since
                // firstCategory is null in owner mode.
                base.InsertItem(this.Count, keywordsID);
            }
        }

        protected override void InsertItem(int index, AssemblyInvoker newItem)
        {
            bool flag = this.firstCategory == null;
            if (flag)
            {
                throw new ArgumentException(LineManager.ExtractControl(29050));
            }
            bool flag2 = false;
            for (int i = 0; i < newItem.UncheckDevice.Count; i++)
            {
                // Example: with ClearFile null and RebuildToolbar false the item keeps a null
                // ClearFile, but it is still added to CheckServer below.
                bool flag3 = newItem.UncheckDevice[i].ClearFile != null || this.windowAvailable;
                if (flag3)
                {
                    newItem.UncheckDevice[i].ClearFile = this.firstCategory.OpenStream;
                }
                this.firstCategory.CheckServer.Add(newItem.UncheckDevice[i]);
            }
            // A same-named local entry absorbs the new entry's items, each with
            // UnregisterActivator cleared, and the new instance itself is not inserted.
            bool flag4 = this[newItem.OpenStream] != null;
            if (flag4)
            {
                newItem.NavigateStub();
                this[newItem.OpenStream].NavigateStub();
                for (int j = 0; j < newItem.UncheckDevice.Count; j++)
                {
                    newItem.UncheckDevice[j].UnregisterActivator = null;
                    this[newItem.OpenStream].UncheckDevice.Add(newItem.UncheckDevice[j]);
                }
                flag2 = true;
            }
            // Only when no local merge happened is the shared collection on DeleteIcon consulted.
            bool flag5 = this.firstCategory.DeleteIcon != null && !flag2;
            if (flag5)
            {
                AssemblyInvoker assemblyInvoker = this.firstCategory.DeleteIcon.NavigateStub.OpenNetwork[newItem.OpenStream];
                bool flag6 = assemblyInvoker != null;
                if (flag6)
                {
                    newItem.NavigateStub();
                    assemblyInvoker.NavigateStub();
                    for (int k = 0; k < newItem.UncheckDevice.Count; k++)
                    {
                        newItem.UncheckDevice[k].UnregisterActivator = null;
                        assemblyInvoker.UncheckDevice.Add(newItem.UncheckDevice[k]);
                    }
                    // The shared instance replaces newItem, so the insert below stores the shared
                    // entry at this index unless it is already present.
                    newItem = assemblyInvoker;
                }
                else
                {
                    this.firstCategory.DeleteIcon.NavigateStub.OpenNetwork.ToggleAssistant(newItem);
                }
            }
            // After a local merge the new item is not inserted. Otherwise the entry is inserted
            // only when that exact instance is not already present.
            bool flag7 = !flag2 && base.IndexOf(newItem) == -1;
            if (flag7)
            {
                base.InsertItem(index, newItem);
            }
        }

        protected override void RemoveItem(int index)
        {
            // Fetched before base.RemoveItem so its items can be unlinked first.
            AssemblyInvoker assemblyInvoker = base[index];
            bool flag = this.firstCategory != null;
            if (flag)
            {
                // Iterates backwards so removing an item does not shift the items still to be
                // visited.
                for (int i = assemblyInvoker.UncheckDevice.Count - 1; i >= 0; i--)
                {
                    // Only items belonging to this layout are removed; items attached to other
                    // layouts stay.
                    bool flag2 = assemblyInvoker.UncheckDevice[i].ViewToolbox == this.firstCategory;
                    if (flag2)
                    {
                        assemblyInvoker.UncheckDevice.Remove(assemblyInvoker.UncheckDevice[i]);
                    }
                }
                // The entry is dropped from the shared collection only once no items remain on it.
                bool flag3 = assemblyInvoker.UncheckDevice.Count == 0 && this.firstCategory.DeleteIcon != null;
                if (flag3)
                {
                    this.firstCategory.DeleteIcon.NavigateStub.OpenNetwork.Remove(assemblyInvoker);
                }
            }
            else
            {
                // Owner mode detaches each item from whichever layout's CheckServer holds it, then
                // hands the entry to CheckBookmark.
                for (int j = assemblyInvoker.UncheckDevice.Count - 1; j >= 0; j--)
                {
                    bool flag4 = assemblyInvoker.UncheckDevice[j].ViewToolbox != null;
                    if (flag4)
                    {
                        assemblyInvoker.UncheckDevice[j].ViewToolbox.CheckServer.Remove(assemblyInvoker.UncheckDevice[j]);
                    }
                }
                this.keywordsID.CheckBookmark(assemblyInvoker);
            }
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            int count = this.Count;
            bool flag = this.firstCategory != null;
            if (flag)
            {
                // RemoveAt goes through the RemoveItem override, so each entry is unlinked; the
                // reverse order keeps the remaining indices valid.
                for (int i = count - 1; i >= 0; i--)
                {
                    base.RemoveAt(i);
                }
            }
            else
            {
                // Owner mode does not remove entries one at a time; it empties the ClearFile of
                // each ExitTemplate entry instead.
                for (int j = 0; j < this.keywordsID.IncreaseXmlFile.ExitTemplate.Count; j++)
                {
                    bool flag2 = this.keywordsID.IncreaseXmlFile.ExitTemplate[j].ClearFile != null;
                    if (flag2)
                    {
                        this.keywordsID.IncreaseXmlFile.ExitTemplate[j].ClearFile.Clear();
                    }
                }
            }
            base.ClearItems();
        }

        internal void BuildFile(AssemblyInvoker keywordsID)
        {
            // Matches by instance and calls base.RemoveItem, skipping the unlinking that
            // RemoveItem performs; nothing happens if the entry is absent.
            int num = this.IndexOf(keywordsID);
            bool flag = num > -1;
            if (flag)
            {
                base.RemoveItem(num);
            }
        }

        internal void DeleteDomain(AssemblyInvoker keywordsID)
        {
            // Appends only when the instance is absent, with no check for same-named entries, and
            // sets DisableAddin only when an owner exists.
            int num = this.IndexOf(keywordsID);
            bool flag = num == -1;
            if (flag)
            {
                base.InsertItem(this.Count, keywordsID);
                bool flag2 = this.keywordsID != null;
                if (flag2)
                {
                    keywordsID.DisableAddin = this.keywordsID;
                }
            }
        }

        internal void DeployEditor(int keywordsID, AssemblyInvoker windowAvailable)
        {
            // Inserts at the given position if the instance is absent; a position outside 0..Count
            // throws ArgumentOutOfRangeException.
            bool flag = this.IndexOf(windowAvailable) == -1;
            if (flag)
            {
                base.InsertItem(keywordsID, windowAvailable);
            }
        }

        internal GroupQueue LoadOutline(PdfDictionary keywordsID)
        {
            // Returns the first item across all entries whose BuildAssistant equals the dictionary
            // under ==, or null when none matches.
            for (int i = 0; i < this.Count; i++)
            {
                ConnectionEventArgs uncheckDevice = this[i].UncheckDevice;
                for (int j = 0; j < uncheckDevice.Count; j++)
                {
                    bool flag = uncheckDevice[j].BuildAssistant == keywordsID;
                    if (flag)
                    {
                        return uncheckDevice[j];
                    }
                }
            }
            return null;
        }

        public void IncreaseXmlFile(string keywordsID)
        {
            // Removal goes through the RemoveItem override, so the mode-specific unlinking
            // applies; an unknown name is ignored.
            AssemblyInvoker assemblyInvoker = this[keywordsID];
            bool flag = assemblyInvoker != null;
            if (flag)
            {
                base.Remove(assemblyInvoker);
            }
        }
    }
}
