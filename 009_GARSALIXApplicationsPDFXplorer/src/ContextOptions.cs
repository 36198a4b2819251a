using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Keeps its items in step with a flat array that alternates a string key and a dictionary, so
    /// each item owns two array slots.
    /// </summary>
    public class ContextOptions : Collection<DatabaseSet>
    {
        private AspectStack nextValues;
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextOptions"/> class.
        /// </summary>
        /// <param name="nextValues">The next values.</param>
        internal ContextOptions(AddinStack nextValues)
        {
            // The array is only taken from the wrapper nested inside the handler entry; if either
            // level is missing or has another type, an empty array is used instead.
            if (nextValues[ConfigDictionary.handlerID] is AddinStack dictHandler && dictHandler[ConfigDictionary.captionLength] is AddinStack dictWrapper)
            {
                // A copy is flattened from the tree, so later edits go into a new flat array
                // rather than into the nested source nodes.
                this.nextValues = DisposeTreeNode(dictWrapper);
            }
            if (this.nextValues == null)
                this.nextValues = new AspectStack();
            // Each key/dictionary pair in the flat array becomes one item, and its position is
            // derived from the array index.
            for (int index = AspectSettings.DisposeTreeNode(13204); index < this.nextValues.FindForm; index += AspectSettings.DisposeTreeNode(13216))
            {
                AddinStack dict = this.nextValues[index + AspectSettings.DisposeTreeNode(13208)] as AddinStack;
                DatabaseSet item = new DatabaseSet(dict);
                // The tree walk copies only pairs whose key is a string entry, so the "as" cast
                // gives the item its key.
                item.AllocateQueue = this.nextValues[index] as AddinCollection;
                // The base insert is used so that filling the list from existing data does not
                // write the pairs back into the array.
                base.InsertItem(index / AspectSettings.DisposeTreeNode(13212), item);
            }
        }

        internal AspectStack ShowBuilder => nextValues;

        /// <summary>
        /// Builds a new flat array holding every pair found in the tree below the given node.
        /// </summary>
        private AspectStack DisposeTreeNode(AddinStack nextValues)
        {
            AspectStack builder = new AspectStack();
            UncheckView(builder, nextValues);
            return builder;
        }

        /// <summary>
        /// Walks the tree depth first: first it copies this node's own pairs, then it recurses into
        /// each child in the child array.
        /// </summary>
        private void UncheckView(AspectStack nextValues, AddinStack keywordsToken)
        {
            AspectStack keys = keywordsToken[ConfigDictionary.handlerID] as AspectStack;
            if (keys != null)
                for (int index = AspectSettings.DisposeTreeNode(13084); index < keys.FindForm; index += AspectSettings.DisposeTreeNode(13092))
                {
                    AddinCollection keyInfo = keys[index] as AddinCollection;
                    AddinStack dictInfo = keys[index + AspectSettings.DisposeTreeNode(13088)] as AddinStack;
                    // A pair is copied only when its value is a dictionary and its key is a
                    // string entry.
                    if (keyInfo != null && dictInfo != null)
                    {
                        nextValues.DisposeActivity(keyInfo);
                        nextValues.DisposeActivity(dictInfo);
                    }
                }
            AspectStack values = keywordsToken[ConfigDictionary.uriID] as AspectStack;
            if (values != null)
                for (int index = AspectSettings.DisposeTreeNode(13096); index < values.FindForm; index += AspectSettings.DisposeTreeNode(13100))
                {
                    AddinStack dictHandler = values[index] as AddinStack;
                    // A child that is not a dictionary gives a null node here and is skipped.
                    if (dictHandler != null)
                        UncheckView(nextValues, dictHandler);
                }
        }
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="newItem" /> should be inserted.</param>
        /// <param name="newItem">The object to insert.</param>
        protected override void InsertItem(int index, DatabaseSet newItem)
        {
            // Duplicates are ignored: an item already in the list is neither inserted nor written
            // to the array.
            if (this.IndexOf(newItem) == AspectSettings.DisposeTreeNode(13104))
            {
                base.InsertItem(index, newItem);
                // An item with no identifier gets a unique one made from the current tick count
                // and the list size, so the sort in DetachView always has a key to compare.
                if (string.IsNullOrEmpty(newItem.AllocateQueue.CheckOutline))
                    newItem.AllocateQueue.CheckOutline = DateTime.Now.Ticks.ToString() + this.Count.ToString();
                // The key slot is inserted before the value slot, so the value ends up directly
                // after its key at the item's pair position.
                nextValues.Show(index * AspectSettings.DisposeTreeNode(13108), newItem.AllocateQueue);
                nextValues.Show(index * AspectSettings.DisposeTreeNode(13112) + AspectSettings.DisposeTreeNode(13116), newItem.DetachView.DisposeTreeNode);
            }
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, DatabaseSet newItem)
        {
            base.SetItem(index, newItem);
            // Replaces both slots of the pair in place; the array length stays the same.
            nextValues[index * AspectSettings.DisposeTreeNode(13120)] = newItem.AllocateQueue;
            nextValues[index * AspectSettings.DisposeTreeNode(13124) + AspectSettings.DisposeTreeNode(13128)] = newItem.DetachView.DisposeTreeNode;
        }

        /// <summary>
        /// Removes the element at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            // The value slot is removed before the key slot, because removing the key first would
            // shift the value to a different index.
            nextValues.UpdateDirectory(index * AspectSettings.DisposeTreeNode(13132) + AspectSettings.DisposeTreeNode(13136));
            nextValues.UpdateDirectory(index * AspectSettings.DisposeTreeNode(13140));
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // The array is emptied first so that it and the list are both empty when the method
            // returns.
            nextValues.ClosePage();
            base.ClearItems();
        }

        /// <summary>
        /// Passes each identifier through the converter's two steps, then orders the items by
        /// ordinal string comparison, which keeps the array pairs sorted as well.
        /// </summary>
        internal void DetachView()
        {
            ControlDesigner converter = ControlDesigner.UncheckLine;
            for (int index = AspectSettings.DisposeTreeNode(13144); index < this.Count; index += AspectSettings.DisposeTreeNode(13148))
                this[index].AllocateQueue.CheckOutline = converter.AddProject(converter.RemovePartition(this[index].AllocateQueue.CheckOutline));
            /* Sort the identifiers by bubble sort */
            bool swapped = AspectSettings.DisposeTreeNode(13152) != 0;
            // Repeats full passes until one pass makes no swap.
            while ((swapped ? 1 : 0) == AspectSettings.DisposeTreeNode(13192))
            {
                swapped = AspectSettings.DisposeTreeNode(13156) != 0;
                for (int index = AspectSettings.DisposeTreeNode(13160); index < this.Count - AspectSettings.DisposeTreeNode(13188); index += AspectSettings.DisposeTreeNode(13184))
                {
                    if (string.CompareOrdinal(this[index].AllocateQueue.CheckOutline, this[index + AspectSettings.DisposeTreeNode(13164)].AllocateQueue.CheckOutline) > AspectSettings.DisposeTreeNode(13168))
                    {
                        DatabaseSet entry = this[index];
                        // Each swap goes through SetItem, so the array pairs are swapped at the
                        // same moment as the list items.
                        this[index] = this[index + AspectSettings.DisposeTreeNode(13172)];
                        this[index + AspectSettings.DisposeTreeNode(13176)] = entry;
                        swapped = AspectSettings.DisposeTreeNode(13180) != 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="DatabaseSet" /> with the specified identifier.
        /// </summary>
        /// <param name="nextValues">The identifier.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.IndexerName("AllocateQueue")]
        public DatabaseSet this[string nextValues]
        {
            // Linear search with an exact, case-sensitive match; gives null when no identifier
            // matches.
            get
            {
                DatabaseSet item = null;
                for (int index = AspectSettings.DisposeTreeNode(13196); index < this.Count; index += AspectSettings.DisposeTreeNode(13200))
                {
                    if (this[index].AllocateQueue.CheckOutline == nextValues)
                    {
                        item = this[index];
                        break;
                    }
                }
                return item;
            }
        }
    }
}
