/*
 * Keeps a list of named destinations in step with a flat COS array of alternating name and value
 * entries, so item k occupies array positions 2k and 2k+1. The constructor fills both, either from
 * a Dests dictionary in the catalog or by flattening a name tree found under the Names dictionary.
 * Later inserts, replacements, removals and clears go through the overridden Collection hooks,
 * which edit the matching pair positions and rebuild an optional name lookup used by the string
 * indexer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Destinations
{
    public class PDFNamedDestinationCollection : Collection<PDFNamedDestination>
    {
        private Dictionary<string, PDFNamedDestination> destinationsByName;
        private PDFCosArray namesArray;

        internal PDFNamedDestinationCollection(PDFCosDictionary catalog, bool buildLookup)
        {
            // A Dests dictionary in the catalog takes priority; the Names dictionary is consulted
            // only when that entry is absent or is not a dictionary.
            var destsDictionary = catalog[Core.PDFNames.Dests] as PDFCosDictionary;
            if (destsDictionary != null)
            {
                this.namesArray = new PDFCosArray();
                using (var enumerator = destsDictionary.ListMemory.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        // Each key becomes a string entry followed by its value, giving the same
                        // pair layout that the name tree produces.
                        this.namesArray.Add(new PDFCosString(current.Key.Value));
                        this.namesArray.Add(current.Value);
                    }
                }
            }
            else
            {
                var namesDictionary = catalog[Core.PDFNames.Names] as PDFCosDictionary;
                if (namesDictionary != null)
                {
                    destsDictionary = namesDictionary[Core.PDFNames.Dests] as PDFCosDictionary;
                    if (destsDictionary != null)
                    {
                        this.namesArray = FlattenNameTree(destsDictionary);
                    }
                }
            }
            // With neither source present, the array starts empty, so the mutation hooks always
            // have an array to edit.
            if (this.namesArray == null)
            {
                this.namesArray = new PDFCosArray();
            }
            var insertIndex = 0;
            for (var i = 0; i < this.namesArray.Length; i += 2)
            {
                var cosDict = this.namesArray[i + 1] as PDFCosDictionary;
                if (cosDict == null)
                {
                    // A bare array value is wrapped in a new dictionary under D, so every
                    // destination is built from a dictionary.
                    var cosArray = this.namesArray[i + 1] as PDFCosArray;
                    if (cosArray != null)
                    {
                        cosDict = new PDFCosDictionary();
                        cosDict[Core.PDFNames.D] = cosArray;
                    }
                }
                if (cosDict != null)
                {
                    var pDFNamedDestination = new PDFNamedDestination(cosDict);
                    pDFNamedDestination.CleanMemory = this.namesArray[i] as PDFCosString;
                    // Calls base.InsertItem directly because the override would insert the pair
                    // into the array a second time. Only entries whose value is a dictionary or an
                    // array become items.
                    base.InsertItem(insertIndex, pDFNamedDestination);
                    insertIndex++;
                }
            }
            if (buildLookup)
            {
                this.destinationsByName = new Dictionary<string, PDFNamedDestination>();
                // Without buildLookup, the dictionary stays null and name lookups fall back to a
                // linear scan.
                RefreshLookup();
            }
        }

        internal PDFCosArray FindProject => namesArray;

        private PDFCosArray FlattenNameTree(PDFCosDictionary treeNode)
        {
            var pDFCosArray = new PDFCosArray();
            CollectNames(pDFCosArray, treeNode);
            return pDFCosArray;
        }

        /// <summary>
        /// Walks the tree depth-first with an explicit stack. A reference-based visited list
        /// ensures a node reached twice is read only once, and a cycle in Kids cannot loop forever.
        /// </summary>
        private void CollectNames(PDFCosArray target, PDFCosDictionary treeNode)
        {
            var visited = new List<PDFCosDictionary>();
            var pending = new Stack<PDFCosDictionary>();
            pending.Push(treeNode);
            while (pending.Count > 0)
            {
                var node = pending.Pop();
                if ((node == null) || visited.Exists(v => ReferenceEquals(v, node)))
                {
                    continue;
                }
                visited.Add(node);

                var names = node[Core.PDFNames.Names] as PDFCosArray;
                if (names != null)
                {
                    // An odd trailing element is ignored: a Names array of length 5 yields two
                    // pairs.
                    var length = names.Length / 2;
                    for (var i = 0; i < length; i++)
                    {
                        var name = names[2 * i] as PDFCosString;
                        PDFCosObject pDFCosObject = names[2 * i + 1] as PDFCosDictionary;
                        if (pDFCosObject == null)
                        {
                            pDFCosObject = names[2 * i + 1] as PDFCosArray;
                        }
                        // A pair is skipped when its name is not a string or its value is neither
                        // a dictionary nor an array.
                        if ((name != null) && (pDFCosObject != null))
                        {
                            target.Add(name);
                            target.Add(pDFCosObject);
                        }
                    }
                }
                var kids = node[Core.PDFNames.Kids] as PDFCosArray;
                if (kids != null)
                {
                    // Kids are pushed in reverse so they pop in their original order: for kids A,
                    // B, C the push order is C, B, A, and A is read first.
                    for (var j = kids.Length - 1; j >= 0; j--)
                    {
                        var cosDict = kids[j] as PDFCosDictionary;
                        if (cosDict != null)
                        {
                            pending.Push(cosDict);
                        }
                    }
                }
            }
        }

        protected override void InsertItem(int index, PDFNamedDestination newItem)
        {
            // An item already in the collection is ignored, so adding it twice changes neither
            // list.
            if (IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
                if (string.IsNullOrEmpty(newItem.Name))
                {
                    // An unnamed item gets a key built from the current tick count plus the count
                    // after insertion, which keeps the pair layout intact.
                    namesArray.Insert(index*2, new PDFCosString(DateTime.Now.Ticks + Count.ToString()));
                }
                else
                {
                    namesArray.Insert(index*2, newItem.CleanMemory);
                }
                namesArray.Insert(index*2 + 1, newItem.AddBuilder);
                RefreshLookup();
            }
        }

        private void RefreshLookup()
        {
            // Does nothing when the constructor did not request a lookup.
            if (destinationsByName == null)
            {
                return;
            }
            destinationsByName.Clear();
            for (var j = 0; j < Count; j++)
            {
                if (this[j].Name != null)
                {
                    // The lookup is rebuilt from scratch after every change. Items with a null
                    // name are left out, and when names are duplicated the later index wins.
                    destinationsByName[this[j].Name] = this[j];
                }
            }
        }

        protected override void SetItem(int index, PDFNamedDestination newItem)
        {
            base.SetItem(index, newItem);
            namesArray[index*2] = newItem.CleanMemory;
            namesArray[index * 2 + 1] = newItem.AddBuilder;
            RefreshLookup();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            // The value at 2i+1 is removed before the name at 2i, so the second removal still
            // points at the right element.
            namesArray.RemoveAt(index*2 + 1);
            namesArray.RemoveAt(index*2);
            RefreshLookup();
        }

        protected override void ClearItems()
        {
            namesArray.Clear();
            base.ClearItems();
            RefreshLookup();
        }

        /// <summary>
        /// Bubble-sorts items by Name using the culture-sensitive string.CompareTo, repeating
        /// passes until one makes no swap. Each swap goes through the indexer and therefore
        /// SetItem, which keeps the flat array in pair order and rebuilds the lookup.
        /// </summary>
        internal void AddBuilder()
        {
            var isSorted = false;
            while (!isSorted)
            {
                isSorted = true;

                for (var i = 0; i < Count - 1; i++)
                {
                    if (this[i].Name.CompareTo(this[i + 1].Name) > 0)
                    {
                        var value = this[i];
                        this[i] = this[i + 1];
                        this[i + 1] = value;
                        isSorted = false;
                    }
                }
            }
        }

        public PDFNamedDestination this[string name]
        {
            get
            {
                PDFNamedDestination result = null;
                if (destinationsByName != null)
                {
                    // With a lookup, a duplicated name returns the last item that has it, while
                    // the linear scan below returns the first. Both return null when nothing
                    // matches.
                    if (destinationsByName.ContainsKey(name))
                    {
                        result = destinationsByName[name];
                    }
                }
                else
                {
                    for (var i = 0; i < Count; i++)
                    {
                        if (this[i].Name == name)
                        {
                            result = this[i];
                            break;
                        }
                    }
                }
                return result;
            }
        }
    }
}
