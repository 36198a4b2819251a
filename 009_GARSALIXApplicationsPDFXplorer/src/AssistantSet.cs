/*
 * Keeps a Collection of DirectoryInfo entries in step with a flat PdfArray, key, that stores each
 * entry as a SolutionService followed by that entry's PdfDictionary. It may also keep a second
 * PdfArray, workspace, read from the reader, that lists those dictionaries. The constructor fills
 * key by flattening a nested tree found under the reader's nodeDisposed and lockDisposed entries,
 * or starts it empty, and then walks key to rebuild the DirectoryInfo items. The overridden
 * InsertItem, SetItem, RemoveItem and ClearItems copy every collection change into both arrays, so
 * changes made to the arrays by other means would leave them out of step. ToggleAssistant
 * normalizes each entry's EditPage and reorders the entries by it, and the string indexer looks
 * entries up by that key.
 */
using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Represents the set of editor preferences.
    /// </summary>
    public class AssistantSet : Collection<DirectoryInfo>
    {
        /// <summary>
        /// Array read from the reader under the LineManager.ExtractControl(2014) key. It can be
        /// null, so every mirroring step checks it before adding or removing a dictionary.
        /// </summary>
        private PdfArray workspace;
        /// <summary>
        /// Flat array of SolutionService and PdfDictionary pairs, exposed through SearchFile. The
        /// overrides find an entry's slots from its collection index, using factors and offsets
        /// from QueueHelper.SearchFile.
        /// </summary>
        private PdfArray key;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistantSet"/>
        /// class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal AssistantSet(PdfDictionary reader)
        {
            // The nested tree is flattened only when the reader holds a dictionary under
            // nodeDisposed that in turn holds one under lockDisposed.
            PdfDictionary preferences = reader[AspectSettings.nodeDisposed] as PdfDictionary;
            if (preferences != null)
            {
                PdfDictionary preferencesData = preferences[
                    AspectSettings.lockDisposed] as PdfDictionary;
                if (preferencesData != null)
                {
                    this.key = this.RebuildToolbar(preferencesData);
                }
            }
            
            // If either lookup above fails, key is still null at this point, so an empty array is
            // created before the loop and the overrides use it.
            if (this.key == null)
            {
                this.key = new PdfArray();
            }
            
            this.workspace = reader[LineManager.ExtractControl(2014)] as PdfArray;
            // Walks key in fixed steps, pairing the SolutionService at u with the PdfDictionary at
            // a following offset. base.InsertItem is called directly, so the pairs already in key
            // are not written back a second time by the overridden InsertItem.
            for (
                int u = QueueHelper.SearchFile(2920);
                u < this.key.JoinTextFile; 
                u += QueueHelper.SearchFile(2932))
            {
                PdfDictionary text = 
                    this.key[u + 
                        QueueHelper.SearchFile(2924)] as PdfDictionary;
                DirectoryInfo image = new DirectoryInfo(text);
                image.RebuildToolbar = this.key[u] as SolutionService;
                base.InsertItem(u / QueueHelper.SearchFile(2928), image);
            }
        }

        /// <summary>
        /// Gets the stored preferences.
        /// </summary>
        /// <value>The stored preferences.</value>
        internal PdfArray SearchFile
        {
            get { return this.key; }
        }

        /// <summary>
        /// Converts the editor preferences to an entities store.
        /// </summary>
        /// <param name="reader">The preferences.</param>
        /// <returns>An entity store instance representing
        /// the same information as <paramref name="reader"/>.</returns>
        private PdfArray RebuildToolbar(PdfDictionary reader)
        {
            // The recursive ToggleDialog appends into a fresh array, giving the caller one flat
            // list of pairs for the whole tree.
            PdfArray editorPreferences = new PdfArray();
            this.ToggleDialog(editorPreferences, reader);
            return editorPreferences;
        }

        /// <summary>
        /// Converts the editors preferences
        /// to an entities store.
        /// </summary>
        /// <param name="windowAvailable">
        /// The entity store holding the converted
        /// preferences values.
        /// </param>
        /// <param name="keywordsID">
        /// The preferences.
        /// </param>
        private void ToggleDialog(PdfArray windowAvailable, PdfDictionary keywordsID)
        {
            // This level's nodeDisposed array is read as alternating SolutionService and
            // PdfDictionary slots. A pair is appended only when its dictionary slot really holds a
            // PdfDictionary.
            PdfArray editorRestarting = 
                keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            if (editorRestarting != null)
            {
                for (
                    int u = QueueHelper.SearchFile(2772); 
                    u < editorRestarting.JoinTextFile; 
                    u += QueueHelper.SearchFile(2780))
                {
                    SolutionService text = 
                        editorRestarting[u] as SolutionService;
                    PdfDictionary image = 
                        editorRestarting[
                            u + QueueHelper.SearchFile(2776)] as PdfDictionary;
                    if (image != null)
                    {
                        windowAvailable.CheckDeployment(text);
                        windowAvailable.CheckDeployment(image);
                    }
                }
            }

            // Each dictionary listed under filterToken is searched recursively after this level's
            // own pairs are appended, so the output follows depth-first array order.
            PdfArray data = keywordsID[
                AspectSettings.filterToken] as PdfArray;
            if (data != null)
            {
                for (
                    int u = QueueHelper.SearchFile(2784); 
                    u < data.JoinTextFile; 
                    u += QueueHelper.SearchFile(2788))
                {
                    PdfDictionary workspace = 
                        data[u] as PdfDictionary;
                    this.ToggleDialog(windowAvailable, workspace);
                }
            }
        }

        /// <summary>
        /// Inserts a new preferences for a specified index
        /// in the editor preferences collection.
        /// </summary>
        /// <param name="index">A specified index into the collection.</param>
        /// <param name="newItem">The new preferences.</param>
        protected override void InsertItem(
            int index, DirectoryInfo newItem)
        {
            // Returning here leaves the base list and both arrays untouched together, so they
            // never disagree about this item.
            if (IndexOf(newItem) != 
                QueueHelper.SearchFile(2792))
            {
                return;
            }

            base.InsertItem(index, newItem);
            // base.InsertItem has already run, so Count includes the new item. An entry with no
            // key gets the current tick count followed by Count; for example, ticks
            // 638000000000000000 and Count 3 give "6380000000000000003". Because Count grows with
            // each insert, entries added within the same tick still get different keys.
            if (string.IsNullOrEmpty(newItem.RebuildToolbar.EditPage))
            {
                newItem.RebuildToolbar.EditPage =
                    DateTime.Now.Ticks.ToString() +
                    Count.ToString();
            }

            // The key and the dictionary are written at positions derived from index, matching the
            // layout the constructor reads back.
            this.key.TestCondition(
                index * QueueHelper.SearchFile(2796),
                newItem.RebuildToolbar);
            this.key.TestCondition(
                index * QueueHelper.SearchFile(2800) +
                QueueHelper.SearchFile(2804),
                newItem.SearchFile.SearchFile);
            // The (byte) cast turns the chosen int into the condition. The dictionary is added
            // only when workspace exists and ConnectAction returns the
            // QueueHelper.SearchFile(2808) value for it.
            if ((byte)(this.workspace == null ? 
                QueueHelper.SearchFile(2812) :
                (this.workspace.ConnectAction(
                    newItem.SearchFile.SearchFile) == 
                        QueueHelper.SearchFile(2808) ? 1 : 0)) != 0)
            {
                this.workspace.CheckDeployment(
                    newItem.SearchFile.SearchFile);
            }
        }

        /// <summary>
        /// Sets the preferences at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the
        /// preferences to set.</param>
        /// <param name="newItem">
        /// The new entry to the
        /// preferences collection.
        /// </param>
        protected override void SetItem(
            int index, DirectoryInfo newItem)
        {
            // Both slots of the pair are overwritten in place. Unlike InsertItem, there is no
            // duplicate check and no key generation, so the new item keeps whatever EditPage it
            // already has.
            base.SetItem(index, newItem);
            this.key[
                index * 
                QueueHelper.SearchFile(2816)] = newItem.RebuildToolbar;
            this.key[
                index * QueueHelper.SearchFile(2820) +
                QueueHelper.SearchFile(2824)] = 
                    newItem.SearchFile.SearchFile;
            if ((byte)(this.workspace == null ?
                QueueHelper.SearchFile(2832) :
                (this.workspace.ConnectAction(
                    newItem.SearchFile.SearchFile) == 
                        QueueHelper.SearchFile(2828) ? 1 : 0))!= 0)
            {
                this.workspace.CheckDeployment(
                    newItem.SearchFile.SearchFile);
            }
        }

        /// <summary>
        /// Removes the preferences at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the
        /// preferences to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The item is read before base.RemoveItem so its dictionary can still be passed to
            // workspace after it leaves the list.
            DirectoryInfo item = this[index];
            base.RemoveItem(index);
            this.key.DisposeDockingPane(
                index * 
                QueueHelper.SearchFile(2836) +
                QueueHelper.SearchFile(2840));
            this.key.DisposeDockingPane(
                index * 
                QueueHelper.SearchFile(2844));

            if ((byte)(this.workspace == null ?
                QueueHelper.SearchFile(2856) :
                ((this.workspace.ConnectAction(
                    item.SearchFile.SearchFile) == 
                        QueueHelper.SearchFile(2848) ? 1 : 0) ==
                            QueueHelper.SearchFile(2852) ? 1 : 0)) != 0)
            {
                this.workspace.ExitIcon(
                    item.SearchFile.SearchFile);
            }
        }

        /// <summary>
        /// Removes all preferences from the preferences collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Both arrays are emptied before the base list so all three end up empty together;
            // workspace may be null here.
            this.key.SearchNode();
            if (this.workspace != null)
            {
                this.workspace.SearchNode();
            }

            base.ClearItems();
        }

        /// <summary>
        /// Normalizes the keys of the entries and sorts
        /// the collection by them.
        /// </summary>
        internal void ToggleAssistant()
        { 
            // Every EditPage is first rewritten through SortEmulator's ResolvePane and then
            // OpenOutline, so the comparisons below run on the rewritten keys.
            bool enableFlag = 
                QueueHelper.SearchFile(2860) != 0;
            StreamInfo uriTable = StreamInfo.SortEmulator;
            for (
                int u = QueueHelper.SearchFile(2864); 
                u < this.Count; 
                u += QueueHelper.SearchFile(2868))
            {
                this[u].RebuildToolbar.EditPage = uriTable.OpenOutline(
                    uriTable.ResolvePane(this[u].RebuildToolbar.EditPage));
            }

            // Repeats passes over neighbouring entries; the loop flag and the pass bounds come
            // from QueueHelper.SearchFile values.
            while ((enableFlag ? 1 : 0) == QueueHelper.SearchFile(2908) ? 
                true : false)
            {
                enableFlag = 
                    QueueHelper.SearchFile(2872) != 0;
                for (
                    int u = QueueHelper.SearchFile(2876); 
                    u < this.Count - QueueHelper.SearchFile(2904); 
                    u += QueueHelper.SearchFile(2900))
                {
                    // CompareOrdinal compares character codes, so the order does not depend on
                    // culture; for example, "B" orders before "a".
                    if (string.CompareOrdinal(
                        this[u].RebuildToolbar.EditPage,
                        this[u + QueueHelper.SearchFile(2880)].RebuildToolbar.EditPage) >
                            QueueHelper.SearchFile(2884))
                    {
                        // Each assignment through the indexer goes through SetItem, so every swap
                        // also rewrites the matching pairs in key and may add a dictionary to
                        // workspace.
                        DirectoryInfo text = this[u];
                        this[u] = this[
                            u + QueueHelper.SearchFile(2888)];
                        this[
                            u + QueueHelper.SearchFile(2892)] = text;
                        enableFlag = 
                            QueueHelper.SearchFile(2896) != 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the element with the specified key.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("BuildFile")]
        public DirectoryInfo this[string index]
        {
            // A linear search that returns the first item whose EditPage equals index, or null
            // when none matches. index is compared exactly as given and is not passed through
            // SortEmulator.
            get
            {
                DirectoryInfo preferences = null;
                for (
                    int u = QueueHelper.SearchFile(2912); 
                    u < this.Count; 
                    u += QueueHelper.SearchFile(2916))
                {
                    if (this[u].RebuildToolbar.EditPage == index)
                    {
                        preferences = this[u];
                        break;
                    }
                }

                return preferences;
            }
        }
    }
}
