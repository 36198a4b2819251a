/*
 * Keeps a sorted, string-keyed map of PDF objects inside a PDF name-tree dictionary. Entries sit
 * as alternating key and value items in Names arrays, while intermediate nodes hold Kids arrays,
 * and each node's Limits give the lowest and highest key below it. Add, remove and lookup first
 * check whether the root itself holds Names and, if so, work on that array directly. Otherwise
 * they descend through Kids, choosing children by their Limits, and act on the leaf they reach.
 * JoinPartition flattens every entry into the root's Names, OpenDirectory sorts that array by
 * ordinal key, and ChangeForm splits it into a new balanced tree that replaces the root.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Sorted name tree stored in a PDF dictionary.
    /// </summary>
    internal class SelectionLayout
    {
        /// <summary>
        /// The wrapped tree dictionary holds either a Names array of key/value pairs or a Kids
        /// array of child nodes, and ChangeForm replaces it with a newly built node.
        /// </summary>
        private PDFCosDictionary root;

        /// <summary>
        /// Creates an empty name tree.
        /// </summary>
        internal SelectionLayout()
        {
            // Builds one leaf with an empty Names array and a two-item Limits array and makes it
            // the root's only child, so CleanServer takes the Kids path and SearchPage has a child
            // to pick even for the first key.
            PDFCosDictionaryContainer dictionaryContainer = new PDFCosDictionaryContainer();
            dictionaryContainer[PDFNames.Names] = new PDFCosArray();
            dictionaryContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { new PDFCosString(string.Empty), new PDFCosString(string.Empty) });

            PDFCosArray cosArray = new PDFCosArray();
            cosArray.Add(dictionaryContainer);

            root = new PDFCosDictionaryContainer();
            root[PDFNames.Kids] = cosArray;
        }

        /// <summary>
        /// Wraps an existing name tree dictionary.
        /// </summary>
        /// <param name="root">The root dictionary of the tree.</param>
        internal SelectionLayout(PDFCosDictionary root)
        {
            // The dictionary is kept as given, so changes made through this object appear in it.
            this.root = root;
        }

        /// <summary>
        /// Gets the root dictionary.
        /// </summary>
        internal PDFCosDictionary UnregisterPartition
        {
            // Returns the current root, which is no longer the constructor argument once
            // ChangeForm has run.
            get { return root; }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="skey">The key.</param>
        /// <param name="value">The value.</param>
        internal void CleanServer(string skey, PDFCosObject value)
        {
            // A root holding Names is a flat tree, for example after JoinPartition or
            // RebuildSymbol, and the pair is inserted there in sorted position without touching
            // Kids.
            if (root[PDFNames.Names] != null)
            {
                EnablePartition(root[PDFNames.Names] as PDFCosArray, skey, value);
                return;
            }

            PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;

            // The path runs from a top-level child down to the node that should take the key, and
            // its last entry is the deepest node reached, one with no Kids.
            List<PDFCosDictionary> kidsList = SearchPage(kids, skey);

            // Limits are widened on every node of the path before insertion, so later searches
            // through OpenDialog find the key inside each level's range.
            ChangeEmulator(kidsList, skey);

            PDFCosDictionary newKid = kidsList[kidsList.Count - 1];

            PDFCosArray newKidsNames = newKid[PDFNames.Names] as PDFCosArray;

            // A leaf without Names gets a fresh array attached before insertion.
            if (newKidsNames == null)
            {
                newKidsNames = new PDFCosArray();
                newKid[PDFNames.Names] = newKidsNames;
            }
            EnablePartition(newKidsNames, skey, value);
        }

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="skey">The key.</param>
        internal void ExtractDevice(string skey)
        {
            // Uses the same flat-or-tree split as CleanServer, and in the flat case the first pair
            // with an equal key is removed.
            if (root[PDFNames.Names] != null)
            {
                TestTreeNode(root[PDFNames.Names] as PDFCosArray, skey);
                return;
            }

            PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;

            // OpenDialog ends its path with null when some level has no node whose Limits contain
            // the key, so a null last entry means nothing is removed; Limits on the path are left
            // unchanged after a removal.
            List<PDFCosDictionary> dicts = OpenDialog(kids, skey);

            PDFCosDictionary dic = dicts[dicts.Count - 1];
            if (dic != null)
            {
                PDFCosArray names = dic[PDFNames.Names] as PDFCosArray;
                TestTreeNode(names, skey);
            }
        }

        /// <summary>
        /// Lookup
        /// </summary>
        /// <param name="skey">The key.</param>
        /// <returns>The value stored for the key, or null.</returns>
        internal PDFCosObject ShowPage(string skey)
        {
            PDFCosObject result = null;
            // A flat root is scanned directly; otherwise the path search of ExtractDevice is used,
            // and a key outside every node's Limits yields null.
            if (root[PDFNames.Names] != null)
            {
                result = ReduceDatabase(root[PDFNames.Names] as PDFCosArray, skey);
            }
            else
            {
                PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;

                List<PDFCosDictionary> dicts = OpenDialog(kids, skey);

                PDFCosDictionary dic = dicts[dicts.Count - 1];
                if (dic != null)
                {
                    PDFCosArray names = dic[PDFNames.Names] as PDFCosArray;

                    result = ReduceDatabase(names, skey);
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the names of another tree.
        /// </summary>
        /// <param name="newSelectionLayout">The tree to merge.</param>
        internal void RebuildSymbol(SelectionLayout newSelectionLayout)
        {
            // Only the root-level Names arrays are merged, and Kids of either tree are ignored.
            PDFCosArray oldCosArray = root[PDFNames.Names] as PDFCosArray;
            PDFCosArray newCosArray = newSelectionLayout.UnregisterPartition[PDFNames.Names] as PDFCosArray;
            if (newCosArray != null)
            {
                if (oldCosArray == null)
                {
                    // With no existing Names, this root takes the other tree's array object
                    // itself.
                    root[PDFNames.Names] = newCosArray;
                }
                else
                {
                    // Appended entries are not put in order here; OpenDirectory sorts the combined
                    // array.
                    oldCosArray.AddRange(newCosArray);
                }
            }
        }

        /// <summary>
        /// Inserts a key/value pair keeping the keys sorted.
        /// </summary>
        private void EnablePartition(PDFCosArray e, string id, PDFCosObject item)
        {
            // Finds the first key ordinally greater than id and inserts before it, so a key equal
            // to existing ones goes after them and duplicates are kept. Example: keys a, c with id
            // b stop at p = 2, giving a, b, c; an id above all keys leaves p at the array length
            // and appends.
            int p = 0;
            for (p = 0; p < e.Length; p = p + 2)
            {
                if (string.CompareOrdinal((e[p] as PDFCosString).Value, id) > 0)
                {
                    break;
                }
            }
            // The key goes in first, so the value inserted at p + 1 sits right after it.
            e.Insert(p, new PDFCosString(id));
            e.Insert(p + 1, item);
        }

        /// <summary>
        /// Removes a key/value pair.
        /// </summary>
        private void TestTreeNode(PDFCosArray names, string skey)
        {
            // Only the first matching pair is removed, and a missing key leaves the array
            // unchanged.
            int p = 0;
            for (p = 0; p < names.Length; p = p + 2)
            {
                if (string.CompareOrdinal((names[p] as PDFCosString).Value, skey) == 0)
                {
                    // The value at p + 1 is removed before the key at p; removing the key first
                    // would shift the value down to p, and the second removal would take the next
                    // pair's key.
                    names.RemoveAt(p + 1);
                    names.RemoveAt(p);
                    return;
                }
            }
        }

        /// <summary>
        /// Finds the value for a key.
        /// </summary>
        private PDFCosObject ReduceDatabase(PDFCosArray names, string skey)
        {
            PDFCosObject result = null;
            // Steps by two over key positions and returns the value after the first equal key, or
            // null when none matches.
            for (int i = 0; i < names.Length; i = i + 2)
            {
                if (string.CompareOrdinal((names[i] as PDFCosString).Value, skey) == 0)
                {
                    result = names[i + 1];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the path of nodes where a key should be inserted.
        /// </summary>
        private List<PDFCosDictionary> SearchPage(PDFCosArray nodes, string id)
        {
            // The list gathers one node per level, top level first.
            List<PDFCosDictionary> result = new List<PDFCosDictionary>();
            SearchPage(nodes, id, result);
            return result;
        }

        /// <summary>
        /// Finds the path of nodes where a key should be inserted.
        /// </summary>
        private void SearchPage(PDFCosArray nodes, string id, List<PDFCosDictionary> t)
        {
            PDFCosDictionary kid = null;
            int i = 0;
            // At each level the first child whose upper limit is at or above id is chosen, and the
            // last child is taken when id is above every upper limit, so a non-empty level always
            // yields a child. Example: children [a, f] and [g, p] send h to the second, and z also
            // goes to the second as the last one.
            while (i < nodes.Length)
            {
                kid = null;

                PDFCosDictionary dictionary = nodes[i] as PDFCosDictionary;

                PDFCosArray limits = dictionary[PDFNames.Limits] as PDFCosArray;
                string first = (limits[0] as PDFCosString).Value;
                string last = (limits[1] as PDFCosString).Value;

                if (string.CompareOrdinal(id, last) <= 0)
                {
                    kid = dictionary;
                }
                else if (i == nodes.Length - 1)
                {
                    kid = dictionary;
                }

                if (kid != null)
                {
                    t.Add(kid);
                    // A chosen node without Kids is a leaf and ends the path; otherwise the search
                    // continues in its Kids, and this level stops either way.
                    PDFCosArray kids = kid[PDFNames.Kids] as PDFCosArray;
                    if (kids == null)
                    {
                        break;
                    }
                    SearchPage(kids, id, t);
                    break;
                }
                i += 1;
            }
        }

        /// <summary>
        /// Widens the limits of the nodes on a path to include a key.
        /// </summary>
        private void ChangeEmulator(List<PDFCosDictionary> ts, string s)
        {
            // Each node's lower limit drops to s if s sorts before it, and its upper limit rises
            // to s if s sorts after it. Example: limits [d, m] with s = b become [b, m].
            for (int x = 0; x < ts.Count; x++)
            {
                PDFCosArray limits = ts[x][PDFNames.Limits] as PDFCosArray;
                string l = (limits[0] as PDFCosString).Value;
                string m = (limits[1] as PDFCosString).Value;
                if (string.CompareOrdinal(s, l) < 0) { limits[0] = new PDFCosString(s); limits.UpdateIcon = true; }
                if (string.CompareOrdinal(s, m) > 0) { limits[1] = new PDFCosString(s); limits.UpdateIcon = true; }
            }
        }

        /// <summary>
        /// Finds the path of nodes whose limits contain a key.
        /// </summary>
        private List<PDFCosDictionary> OpenDialog(PDFCosArray nodes, string id)
        {
            List<PDFCosDictionary> t = new List<PDFCosDictionary>();
            OpenDialog(nodes, id, t);
            return t;
        }

        /// <summary>
        /// Finds the path of nodes whose limits contain a key.
        /// </summary>
        private void OpenDialog(PDFCosArray nodes, string id, List<PDFCosDictionary> t)
        {
            // Unlike SearchPage, a child is chosen only when first <= id <= second, so keys
            // outside every range are not forced into the last child.
            bool find = false;

            int i = 0;
            while (i < nodes.Length)
            {
                PDFCosDictionary kid = nodes[i] as PDFCosDictionary;
                PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
                string first = (limits[0] as PDFCosString).Value;
                string second = (limits[1] as PDFCosString).Value;
                if (string.CompareOrdinal(id, first) >= 0)
                {
                    if (string.CompareOrdinal(id, second) <= 0)
                    {
                        // Each match descends into its Kids, so the path ends either at a leaf or
                        // at the null added by a deeper level that found nothing.
                        t.Add(kid);
                        PDFCosArray kids = kid[PDFNames.Kids] as PDFCosArray;
                        if (kids != null)
                        {
                            OpenDialog(kids, id, t);
                        }
                        find = true;
                        break;
                    }
                }
                i += 1;
            }

            if (!find)
            {
                // A null marks that no child at this level contains id, and callers read only the
                // last entry, so a null there means not found.
                t.Add(null);
            }
        }

        /// <summary>
        /// Collects all names of the tree into the root.
        /// </summary>
        internal void JoinPartition()
        {
            // Entries are gathered depth first, each node's own Names before its Kids, and stored
            // as the root's Names. The root's Kids stay in place, but CleanServer, ExtractDevice
            // and ShowPage then use the flat Names.
            PDFCosArray result = new PDFCosArray();
            ToggleReference(result, root);
            root[PDFNames.Names] = result;
        }

        /// <summary>
        /// Collects the names of a node and its kids.
        /// </summary>
        private void ToggleReference(PDFCosArray result, PDFCosDictionary dictionaryContainer)
        {
            PDFCosArray names = dictionaryContainer[PDFNames.Names] as PDFCosArray;
            if (names != null)
            {
                int c = names.Length / 2;
                for (int i = 0; i < c; i++)
                {
                    PDFCosString key = names[2 * i] as PDFCosString;
                    PDFCosDictionary value = names[2 * i + 1] as PDFCosDictionary;
                    // Only pairs whose key is a string and whose value is a dictionary are copied,
                    // and any trailing odd item is skipped because c counts whole pairs.
                    if (key != null && value != null)
                    {
                        result.Add(key);
                        result.Add(value);
                    }
                }
            }

            PDFCosArray kids = dictionaryContainer[PDFNames.Kids] as PDFCosArray;
            if (kids != null)
            {
                int i = 0;
                while (i < kids.Length)
                {
                    PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                    ToggleReference(result, kid);
                    i += 1;
                }
            }
        }

        /// <summary>
        /// HasNames
        /// </summary>
        internal bool NavigateFunction()
        {
            // Counts the items of the root's Names, so it expects the root to hold a Names array,
            // as it does after JoinPartition.
            return (root[PDFNames.Names] as PDFCosArray).Length > 0;
        }

        /// <summary>
        /// Sorts the names of the root by key.
        /// </summary>
        internal void OpenDirectory()
        {
            // Bubble sort over pairs: each pass compares neighbouring keys at even positions and
            // swaps key and value together, and passes repeat until one makes no swap. Equal keys
            // are never swapped, so they keep their order. Example: c, 1, a, 2 becomes a, 2, c, 1
            // after one swapping pass and one clean pass.
            PDFCosArray names = root[PDFNames.Names] as PDFCosArray;
            bool complete = false;
            while (!complete)
            {
                complete = true;
                for (int i = 2; i < names.Length; i = i + 2)
                {
                    if (string.CompareOrdinal((names[i - 2] as PDFCosString).Value, (names[i] as PDFCosString).Value) > 0)
                    {
                        PDFCosObject emptyValue = names[i - 2];
                        names[i - 2] = names[i];
                        names[i] = emptyValue;

                        emptyValue = names[i - 1];
                        names[i - 1] = names[i + 1];
                        names[i + 1] = emptyValue;

                        complete = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the root names as a balanced tree.
        /// </summary>
        /// <param name="paragraphHeight">Maximum number of entries per node.</param>
        internal void ChangeForm(int paragraphHeight)
        {
            // The flat root Names should already be sorted, because each node's Limits are taken
            // from its first and last keys. A paragraphHeight of zero makes the modulo throw once
            // a second entry is reached.
            PDFCosArray names = root[PDFNames.Names] as PDFCosArray;

            int itemCount = names.Length / 2;

            List<PDFCosDictionaryContainer> ts = new List<PDFCosDictionaryContainer>();

            List<PDFCosDictionaryContainer> ds = new List<PDFCosDictionaryContainer>();

            PDFCosArray namesNew = new PDFCosArray();
            PDFCosDictionaryContainer dictContainer = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, namesNew });

            // Cuts the pairs into leaves of paragraphHeight entries. When a leaf fills, its Limits
            // become its first key and its last key, found at Length - 2 because the last item is
            // a value. Example: five entries with paragraphHeight 2 give leaves k0-k1, k2-k3 and
            // k4.
            for (int i = 0; i < itemCount; i++)
            {
                if (i != 0 && i % paragraphHeight == 0)
                {
                    dictContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { namesNew[0], namesNew[namesNew.Length - 2] });
                    ts.Add(dictContainer);
                    dictContainer = null;

                    if (i < itemCount)
                    {
                        namesNew = new PDFCosArray();
                        dictContainer = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, namesNew });
                    }
                }
                namesNew.Add(names[2 * i]);
                namesNew.Add(names[2 * i + 1]);
            }

            if (dictContainer != null)
            {
                // The final leaf gets Limits only when other leaves exist, so a single leaf has
                // none and becomes the root itself.
                if (ts.Count > 0)
                {
                    dictContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { namesNew[0], namesNew[namesNew.Length - 2] });
                }
                ts.Add(dictContainer);
            }

            // Groups the current level into parents of up to paragraphHeight kids each, with
            // Limits from the first kid's lower bound and the last kid's upper bound, and repeats
            // on the parents until one node is left. Continuing the example, leaves k0-k1, k2-k3
            // and k4 become parents k0-k3 and k4, then one node k0-k4.
            while (ts.Count > 1)
            {
                PDFCosArray kidsNew = new PDFCosArray();

                dictContainer = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Kids, kidsNew });

                for (int i = 0; i < ts.Count; i++)
                {
                    if (i != 0 && i % paragraphHeight == 0)
                    {
                        PDFCosString first = ((kidsNew[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
                        PDFCosString last = ((kidsNew[kidsNew.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;

                        dictContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { first, last });
                        ds.Add(dictContainer);
                        dictContainer = null;

                        if (i < ts.Count)
                        {
                            kidsNew = new PDFCosArray();
                            dictContainer = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Kids, kidsNew });
                        }
                    }
                    kidsNew.Add(ts[i]);
                }

                if (dictContainer != null)
                {
                    PDFCosString first = ((kidsNew[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
                    PDFCosString last = ((kidsNew[kidsNew.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;

                    dictContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { first, last });
                    ds.Add(dictContainer);
                }

                ts = ds;
                ds = new List<PDFCosDictionaryContainer>();
            }
            
            // The last node left replaces the root; with no entries it is a single leaf holding an
            // empty Names array.
            root = ts[0];
        }
    }
}
