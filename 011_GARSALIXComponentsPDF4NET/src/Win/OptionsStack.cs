/*
 * Maintains a string-keyed name tree built from COS dictionaries. Each Names array holds
 * alternating key and value entries in ordinal order, and each Kids array holds child nodes whose
 * Limits give their lowest and highest key. Add, delete and lookup first check the root for a
 * Names array and work on it directly; otherwise they walk Kids by comparing the key with each
 * child's Limits. PullDownBookmark, SortByKey and CreateNode rebuild the structure: the first
 * copies every pair into one flat root Names array, the second orders it, and the third splits it
 * into leaves of a given size and stacks parent layers until one root remains.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class OptionsStack
    {
        /// <summary>
        /// Holds either a Names array, used as one flat sorted list, or a Kids array of nodes with
        /// Limits. Every method tests Names first, so a root holding both is treated as flat.
        /// </summary>
        private PDFCosDictionary root;

        internal OptionsStack()
        {
            // Starts a tree with one empty leaf whose Limits are two empty strings. No key sorts
            // below the empty string, so adding "abc" first only raises the upper limit, giving
            // Limits ["", "abc"].
            PDFCosDictionaryContainer bookmarkContainer = new PDFCosDictionaryContainer();
            bookmarkContainer[PDFNames.Names] = new PDFCosArray();
            bookmarkContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { new PDFCosString(""), new PDFCosString("")});
            PDFCosArray kids = new PDFCosArray();
            kids.Add(bookmarkContainer);
            this.root = new PDFCosDictionaryContainer();
            this.root[PDFNames.Kids] = kids;
        }

        internal OptionsStack(PDFCosDictionary root)
        {
            // Adopts the given dictionary as is, with no check of its shape; later calls change it
            // in place.
            this.root = root;
        }

        internal PDFCosDictionary Root
        {
            // Returns the live root dictionary; Merge reads another stack's pairs through it.
            get { return this.root; }
        }

        /// <summary>
        /// In tree form, FindBookmarks picks the path from the top level to a leaf, every node on
        /// it has its Limits widened to include the title, and the pair is inserted in order into
        /// the leaf. Titles already present are not replaced; a second pair with the same key is
        /// added.
        /// </summary>
        internal void AddBookmark(string title, PDFCosObject destArray)
        {            
            if (this.root[PDFNames.Names] != null)
            {
                PDFCosArray names = this.root[PDFNames.Names] as PDFCosArray;
                this.InsertBookmark(names, title, destArray);        
                return;
            }

            PDFCosArray kids = this.root[PDFNames.Kids] as PDFCosArray;
            List<PDFCosDictionary> list1 = FindBookmarks(kids, title);
            ExpandeKeysLimits(list1, title);
            // FindBookmarks records a node at every level it visits, so the last entry is the
            // deepest node reached; the root's Kids must not be empty or this index throws.
            PDFCosDictionary leaf = list1[list1.Count - 1];
            PDFCosArray nnames = leaf[PDFNames.Names] as PDFCosArray;
            // A leaf reached without a Names array gets a new empty one before the insert.
            if (nnames == null)
            {
                nnames = new PDFCosArray();
                leaf[PDFNames.Names] = nnames;
            }
            this.InsertBookmark(nnames, title, destArray);
        }       

        /// <summary>
        /// Removes only the first pair whose key matches exactly; an unknown title leaves
        /// everything unchanged, and Limits are not narrowed afterwards.
        /// </summary>
        internal void DeleteBookmark(string title)
        {
            if (this.root[PDFNames.Names] != null)
            {
                this.RemoveBookmark(this.root[PDFNames.Names] as PDFCosArray, title);
                return;
            }
            
            PDFCosArray kids = this.root[PDFNames.Kids] as PDFCosArray;
            List<PDFCosDictionary> list1 = this.FindLeaf(kids, title);    
            // FindLeaf ends the path with null when no child's Limits contain the title at some
            // level, so a null leaf means nothing is removed.
            PDFCosDictionary leaf = list1[list1.Count - 1];
            if (leaf != null)
            {
                PDFCosArray names = leaf[PDFNames.Names] as PDFCosArray;
                this.RemoveBookmark(names, title);
            }

        }   

        /// <summary>
        /// Returns the value paired with the first exact key match, or null when the title is
        /// absent, using the same flat-or-tree choice as DeleteBookmark.
        /// </summary>
        internal PDFCosObject FindBookmark(string title)
        {
            PDFCosObject dest = null;
            if (this.root[PDFNames.Names] != null)
            {
                dest = this.FindBookmark(this.root[PDFNames.Names] as PDFCosArray, title);                
            }
            else
            {
                PDFCosArray kids = this.root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> list1 = this.FindLeaf(kids, title);
                PDFCosDictionary leaf = list1[list1.Count - 1];
                if (leaf != null)
                {
                    PDFCosArray names = leaf[PDFNames.Names] as PDFCosArray;
                    dest = FindBookmark(names, title);
                }
            }

            return dest;
        }

        /// <summary>
        /// Only the other stack's root Names array is used: its pairs are appended after this
        /// stack's, so ordering across the two sets is not kept. If this root has no Names, the
        /// other's array object itself is stored here and both stacks then refer to it. A stack
        /// without root Names contributes nothing.
        /// </summary>
        internal void Merge(OptionsStack bookmarks)
        {
            PDFCosArray names = this.root[PDFNames.Names] as PDFCosArray;
            PDFCosArray newBookmarks = bookmarks.Root[PDFNames.Names] as PDFCosArray;
            if (newBookmarks != null)
            {
                if (names == null)
                {
                    this.root[PDFNames.Names] = newBookmarks;
                }
                else
                {
                    names.AddRange(newBookmarks);
                }
            }
        }

        /// <summary>
        /// Scans the key slots for the first key ordinally greater than the title and inserts the
        /// pair before it, or at the end when none is greater; equal keys stay ahead of the new
        /// one. Example: ["b",x,"d",y] with title "c" stops at index 2 and gives
        /// ["b",x,"c",v,"d",y].
        /// </summary>
        private void InsertBookmark(PDFCosArray names, string title, PDFCosObject sessionList)
        {
            int i = 0;            
            for (i = 0; i < names.Length; i += 2)
            {
                if (string.CompareOrdinal((names[i] as PDFCosString).Value, title) > 0)
                {
                    break;
                }
            }
            names.Insert(i, new PDFCosString(title));
            names.Insert(i + 1, sessionList);
        }

        private void RemoveBookmark(PDFCosArray names, string title)
        {
            int i = 0;
            for (i = 0; i < names.Length; i += 2)
            {
                if (string.CompareOrdinal((names[i] as PDFCosString).Value, title) == 0)
                {
                    // The value is removed first so index i still points at the key when it is
                    // removed next.
                    names.RemoveAt(i + 1);
                    names.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// A linear scan of key slots, so the result does not depend on the array being sorted.
        /// </summary>
        private PDFCosObject FindBookmark(PDFCosArray names, string title)
        {
            PDFCosObject dest = null;
            int i = 0;
            for (i = 0; i < names.Length; i += 2)
            {
                if( string.CompareOrdinal((names[i] as PDFCosString).Value, title) == 0)
                {
                    dest = names[i + 1];
                    break;
                }
            }

            return dest;
        }

        private List<PDFCosDictionary> FindBookmarks(PDFCosArray kids, string key)
        {
            List<PDFCosDictionary> sessionList = new List<PDFCosDictionary>();
            this.FindBookmarks(kids, key, sessionList);
            return sessionList;
        }

        /// <summary>
        /// At each level, picks the first child whose upper limit is at or above the key, or the
        /// last child when the key is above every child's upper limit, and records it before
        /// descending into its Kids. Example: children with Limits ["a","f"] and ["k","p"]; key "h"
        /// picks the second, and key "z" also picks the second as the fallback. The lower limit is
        /// ignored, so every key is placed somewhere.
        /// </summary>
        private void FindBookmarks(PDFCosArray kids, string key, List<PDFCosDictionary> sessionList)
        {
            PDFCosDictionary curSessionContainer = null;
            int i = 0;
            for (i = 0; i < kids.Length; i++)
            {
                curSessionContainer = null;

                PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
                string min = (limits[0] as PDFCosString).Value;
                string max = (limits[1] as PDFCosString).Value;

                if (string.CompareOrdinal(key, max) <= 0)
                {                    
                    curSessionContainer = kid;
                }
                else if (i == kids.Length - 1)
                {
                    curSessionContainer = kid;
                }


                if (curSessionContainer != null)
                {
                    sessionList.Add(curSessionContainer);
                    PDFCosArray nkids = curSessionContainer[PDFNames.Kids] as PDFCosArray;
                    if (nkids == null)
                    {
                        break;
                    }

                    this.FindBookmarks(nkids, key, sessionList);
                    break;
                }                               
            }
        }

        /// <summary>
        /// Widens each node's Limits on the path so the title falls inside, replacing the lower or
        /// upper key with the title and setting the array's ForceUpgrade flag whenever a limit
        /// changes.
        /// </summary>
        private void ExpandeKeysLimits(List<PDFCosDictionary> list1, string title)
        {
            for (int i = 0; i < list1.Count; i++)
            {
                PDFCosArray limits = list1[i][PDFNames.Limits] as PDFCosArray;
                string min = (limits[0] as PDFCosString).Value;
                string max = (limits[1] as PDFCosString).Value;
                if (string.CompareOrdinal(title, min) < 0)
                {
                    limits[0] = new PDFCosString(title);
                    limits.ForceUpgrade = true;
                }

                if (string.CompareOrdinal(title, max) > 0)
                {
                    limits[1] = new PDFCosString(title);
                    limits.ForceUpgrade = true;
                }
            }
        } 

        private List<PDFCosDictionary> FindLeaf(PDFCosArray kids, string key)
        {
            List<PDFCosDictionary> sessionList = new List<PDFCosDictionary>();
            this.FindLeaf(kids, key, sessionList);
            return sessionList;
        }

        /// <summary>
        /// Descends only into the first child whose Limits contain the key inclusively. When no
        /// child at a level matches, a null is appended, so callers read the last entry and treat
        /// null as not found; a match on a node without Kids ends the path at that node.
        /// </summary>
        private void FindLeaf(PDFCosArray kids, string key, List<PDFCosDictionary> sessionList)
        {
            bool isFound = false;
            for (int i = 0; i < kids.Length; i++)
            {
                PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
                string min = (limits[0] as PDFCosString).Value;
                string max = (limits[1] as PDFCosString).Value;
                if (string.CompareOrdinal(key, min) >= 0)
                {
                    if (string.CompareOrdinal(key, max) <= 0)
                    {
                        sessionList.Add(kid);
                        PDFCosArray nkids = kid[PDFNames.Kids] as PDFCosArray;
                        if (nkids != null)
                        {                            
                            this.FindLeaf(nkids, key, sessionList);
                        }
                        isFound = true;
                        break;
                    }
                }
            }

            if (!isFound)
            {
                sessionList.Add(null);
            }
        }

        /// <summary>
        /// Gathers every pair of the whole tree into a new array set as the root's Names. The Kids
        /// entry stays on the root, but because Names is tested first, later adds, deletes and
        /// lookups use the flat array.
        /// </summary>
        internal void PullDownBookmark()
        {
            PDFCosArray bookmark = new PDFCosArray();
            this.AddBookmark(bookmark, root);
            root[PDFNames.Names] = bookmark;
        }       
       
        /// <summary>
        /// Depth-first: a node's own pairs are added before those of its Kids, in Kids order. Pairs
        /// whose key is not a string or whose value is not a dictionary are left out.
        /// </summary>
        private void AddBookmark(PDFCosArray bookmark, PDFCosDictionary node)
        {
            PDFCosArray names = node[PDFNames.Names] as PDFCosArray;
            if (names != null)
            {
                int i = 0;
                // Runs Length / 2 times, so a trailing unpaired entry is ignored.
                for (i = 0; i < names.Length / 2; i++)
                {
                    PDFCosString key = names[2* i] as PDFCosString;
                    PDFCosDictionary value = names[2*i + 1] as PDFCosDictionary;

                    if (key != null && value != null)
                    {
                        bookmark.Add(key);
                        bookmark.Add(value);                        
                    }
                }
            }

            PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
            if (kids != null)
            {
                for (int i = 0; i < kids.Length; i++)
                {
                    PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                    this.AddBookmark(bookmark, kid);
                }
            }
        }

        /// <summary>
        /// Expects the root to hold a Names array, as after PullDownBookmark; returns whether it
        /// has at least one entry.
        /// </summary>
        internal bool ExistsChildeProperty()
        {
            PDFCosArray names = root[PDFNames.Names] as PDFCosArray;
            if (names.Length > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bubble sort over pairs: each pass compares keys two slots apart and swaps a key together
        /// with its value, and passes repeat until one makes no swap. Only strictly greater keys
        /// are swapped, so equal keys keep their order; index i + 1 is read for each key, so the
        /// array length must be even.
        /// </summary>
        internal void SortByKey()
        {
            PDFCosArray bookmark = root[PDFNames.Names] as PDFCosArray;
            bool isFinished = false;
            while (!isFinished)
            {
                isFinished = true;
                for (int i = 2; i < bookmark.Length; i += 2)
                {
                    if (string.CompareOrdinal((bookmark[i - 2] as PDFCosString).Value, (bookmark[i] as PDFCosString).Value) > 0)
                    {
                        //swap
                        PDFCosObject temp;
                        temp = bookmark[i - 2];
                        bookmark[i - 2] = bookmark[i];
                        bookmark[i] = temp;

                        temp = bookmark[i - 1];
                        bookmark[i - 1] = bookmark[i + 1];
                        bookmark[i + 1] = temp;

                        isFinished = false;
                    }
                }               
            }
        }

        /// <summary>
        /// Splits the root Names array into leaves of at most max pairs and groups nodes layer by
        /// layer until one remains. Limits come from each leaf's first and last key, so they are
        /// right only if the array is already sorted, for example by SortByKey. When every pair
        /// fits in one leaf, including the empty case, that leaf becomes the root without Limits.
        /// </summary>
        internal void CreateNode(int max)
        {
            PDFCosArray bookmark = root[PDFNames.Names] as PDFCosArray;
            int count = bookmark.Length / 2;
            List<PDFCosDictionaryContainer> containerList = new List<PDFCosDictionaryContainer>();
            List<PDFCosDictionaryContainer> upperLayerList = new List<PDFCosDictionaryContainer>();

            PDFCosArray names = new PDFCosArray();
            PDFCosDictionaryContainer container = new PDFCosDictionaryContainer(new PDFCosObject[] {
                        PDFNames.Names,
                        names
                        });

            for (int i = 0; i < count; i ++)
            {
                // A new leaf starts every max pairs. Example: five pairs with max 2 give leaves
                // holding keys 0–1, 2–3 and 4, with Limits [k0,k1], [k2,k3] and [k4,k4]. A max of
                // zero throws DivideByZeroException once i reaches 1.
                if (i != 0 && i % max == 0)
                {
                    container[PDFNames.Limits] = new PDFCosArray( new PDFCosObject[] { names[0], names[names.Length - 2]});
                    containerList.Add(container);
                    container = null;
                    if (i < count)
                    {
                        names = new PDFCosArray();
                        container = new PDFCosDictionaryContainer(new PDFCosObject[] {
                        PDFNames.Names,
                        names
                        });
                    }
                }
                names.Add(bookmark[(2 * i)]);
                names.Add(bookmark[(2 * i) + 1]);
            }

            if (container != null)
            {
                // The last leaf gets Limits only when other leaves exist; a lone leaf becomes the
                // root and keeps just Names.
                if (containerList.Count > 0)
                {
                    container[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { names[0], names[names.Length - 2] });
                }
                containerList.Add(container);
            }

           
            // Each pass builds one parent layer whose Limits take the first child's lower key and
            // the last child's upper key. Continuing the example, leaves [k0,k1], [k2,k3] and
            // [k4,k4] become parents [k0,k3] and [k4,k4], then a root [k0,k4]. The last parent
            // always gets Limits, so a root built here carries Limits too.
            while (containerList.Count > 1)
            {
                
                PDFCosArray kids = new PDFCosArray();
                container = new PDFCosDictionaryContainer(new PDFCosObject[] {
                        PDFNames.Kids,
                        kids
                        });
                
                for (int i = 0; i < containerList.Count; i++)
                {
                    // Math.Max(max, 2) makes each full parent hold at least two children, so every
                    // layer is smaller than the one below it and the loop ends even when max is 1.
                    if (i != 0 && i % Math.Max(max, 2) == 0)
                    {
                        PDFCosString minValue = (((kids[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString);
                        PDFCosString maxValue = (((kids[kids.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString);
                        container[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { minValue, maxValue });
                        upperLayerList.Add(container);
                        container = null;
                        if (i < containerList.Count)
                        {
                            kids = new PDFCosArray();

                            container = new PDFCosDictionaryContainer(new PDFCosObject[] {
                                PDFNames.Kids,
                                kids
                            });
                        }
                    }

                    kids.Add(containerList[i]);
                }

                if (container != null)
                {
                    PDFCosString minValue = (((kids[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString);
                    PDFCosString maxValue = (((kids[kids.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString);
                    container[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { minValue, maxValue });
                    upperLayerList.Add(container);
                }
                
                containerList = upperLayerList;
                upperLayerList = new List<PDFCosDictionaryContainer>();
            }

            // The single remaining node replaces the old root dictionary, and any other entries
            // that dictionary held are dropped with it.
            this.root = containerList[0];
        }
    }
}
