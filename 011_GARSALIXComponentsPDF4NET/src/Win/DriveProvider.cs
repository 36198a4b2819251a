/*
 * Keeps integer keys mapped to COS objects in a tree of dictionaries laid out like a PDF number
 * tree. Leaves hold a Nums array of alternating key and value entries, inner nodes hold Kids, and
 * each node below the root carries Limits with its lowest and highest key. When the root holds
 * Nums itself, every operation works on that single array; otherwise a path through Kids is found
 * first. Insertion walks with FindInsertPath and widens Limits along the way. Removal and lookup
 * walk with FindLookupPath, which ends the path with null when no node's range holds the key.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    class DriveProvider
    {
        /// <summary>
        /// Root of the tree; when it has a Nums entry, its Kids are ignored by every operation.
        /// </summary>
        PDFCosDictionary root;

        /// <summary>
        /// Builds a root with one kid that has an empty Nums and Limits [0, 0]. Inserting key 5
        /// then picks that kid as the last child and widens its Limits to [0, 5], and the lower
        /// bound stays 0 for any positive key.
        /// </summary>
        internal DriveProvider()
        {
            PDFCosDictionaryContainer container = new PDFCosDictionaryContainer();
            container[PDFNames.Nums] = new PDFCosArray();
            PDFCosArray array = new PDFCosArray();
            array.Add(new PDFCosNumber(0));
            array.Add(new PDFCosNumber(0));
            container[PDFNames.Limits] = array;

            PDFCosArray arrayKids = new PDFCosArray();
            arrayKids.Add(container);

            root = new PDFCosDictionaryContainer();
            root[PDFNames.Kids] = arrayKids;
        }

        /// <summary>
        /// Wraps an existing tree without checking its shape.
        /// </summary>
        internal DriveProvider(PDFCosDictionary root)
        {
            this.root = root;
        }

        /// <summary>
        /// Returns the root object itself, so later inserts and removals show through it.
        /// </summary>
        internal PDFCosDictionary CloneToolbox
        {
            get { return root; }
        }

        /// <summary>
        /// In the tree case UpdateLimits runs on the whole path before the leaf's Nums is touched,
        /// and a leaf with no Nums gets a new empty array. An existing equal key is not replaced:
        /// the new pair goes after it.
        /// </summary>
        internal void BatchBuildPath(int key, PDFCosObject obj)
        {
            if (root[PDFNames.Nums] != null)
            {
                InsertEntry(root[PDFNames.Nums] as PDFCosArray, key, obj);
            }
            else
            {
                PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> array = FindInsertPath(kids, key);
                UpdateLimits(array, key);
                PDFCosDictionary next = array[array.Count - 1];
                PDFCosArray array1 = next[PDFNames.Nums] as PDFCosArray;
                if (array1 == null)
                {
                    array1 = new PDFCosArray();
                    next[PDFNames.Nums] = array1;
                }
                InsertEntry(array1, key, obj);
            }
        }

        /// <summary>
        /// Removes the first pair with this key. When the key lies outside every range, the path
        /// ends in null and nothing changes. Limits are not narrowed afterwards.
        /// </summary>
        internal void DeployMenu(int key)
        {
            if (root[PDFNames.Nums] != null)
            {
                RemoveEntry(root[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> array = FindLookupPath(kids, key);

                PDFCosDictionary next = array[array.Count - 1];

                if (next != null)
                {
                    PDFCosArray array1 = next[PDFNames.Nums] as PDFCosArray;
                    RemoveEntry(array1, key);
                }
            }
        }

        /// <summary>
        /// Returns the value of the first pair with this key, or null when the key is outside every
        /// Limits range or absent from the leaf reached.
        /// </summary>
        internal PDFCosObject CheckPlugin(int key)
        {
            PDFCosObject array1 = null;
            if (root[PDFNames.Nums] != null)
            {
                array1 = FindEntry(root[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> array = FindLookupPath(kids, key);

                PDFCosDictionary next = array[array.Count - 1];

                if (next != null)
                {
                    PDFCosArray array2 = next[PDFNames.Nums] as PDFCosArray;
                    array1 = FindEntry(array2, key);
                }
            }
            return array1;
        }

        /// <summary>
        /// Scans the even indexes for the first key greater than the new one and inserts the pair
        /// there, keeping keys ascending. For nums [1, a, 4, b] and key 3 the scan stops at index
        /// 2, giving [1, a, 3, x, 4, b]; with no greater key, i equals Length and the pair is
        /// appended.
        /// </summary>
        void InsertEntry(PDFCosArray nums, int key, PDFCosObject value)
        {
            int i = 0;
            for (i = 0; i < nums.Length; i += 2)
            {
                if (((PDFCosNumber)(nums[i])).Value > key)
                {
                    break;
                }
            }
            nums.Insert(i, new PDFCosNumber(key));
            nums.Insert(i + 1, value);
        }

        void RemoveEntry(PDFCosArray nums, int key)
        {
            int i = 0;
            for (i = 0; i < nums.Length; i += 2)
            {
                if (((PDFCosNumber)(nums[i])).Value == key)
                {
                    // The value at i + 1 goes first so that index i still points at the key;
                    // removing the key first would shift the value onto i.
                    nums.RemoveAt(i + 1);
                    nums.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Linear scan over the key positions; returns the entry after the first equal key, or
        /// null.
        /// </summary>
        PDFCosObject FindEntry(PDFCosArray nums, int key)
        {
            PDFCosObject obj = null;
            for (int i = 0; i < nums.Length; i += 2)
            {
                if (((PDFCosNumber)nums[i]).Value == key)
                {
                    obj = nums[i + 1];
                    break;
                }
            }
            return obj;
        }

        List<PDFCosDictionary> FindInsertPath(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> list = new List<PDFCosDictionary>();
            FindInsertPath(kids, key, list);
            return list;
        }

        /// <summary>
        /// Takes the first child whose upper limit is at least the key, or the last child when the
        /// key exceeds them all. It adds that child to the path and recurses into its Kids until a
        /// node without Kids is reached. The root itself is never on the path, since only entries
        /// of Kids are visited.
        /// </summary>
        void FindInsertPath(PDFCosArray nodes, int key,
                         List<PDFCosDictionary> path)
        {
            PDFCosDictionary childToAdd = null;
            for (int i = 0; i < nodes.Length; i++)
            {
                childToAdd = null;
                PDFCosDictionary c = (PDFCosDictionary)nodes[i];
                PDFCosArray l = (PDFCosArray)c[PDFNames.Limits];
                double lowerLimit = ((PDFCosNumber)l[0]).Value;
                // Every child visited must have a two-number Limits array; the cast to int drops
                // any fraction.
                int upperLimit = (int)((PDFCosNumber)l[1]).Value;
                if (key <= upperLimit)
                {
                    childToAdd = c;
                }
                else if (i == nodes.Length - 1)
                {
                    //last child, the key goes here
                    childToAdd = c;
                }
                if (childToAdd != null)
                {
                    path.Add(childToAdd);
                    PDFCosArray kids = childToAdd[PDFNames.Kids] as PDFCosArray;
                    if (kids == null)
                    {
                        break;
                    }
                    FindInsertPath(kids, key, path);
                    break;
                }
            }
        }

        /// <summary>
        /// For each node on the path, lowers the first limit or raises the second when the key
        /// falls outside them, and sets ProcessStream on any array it changed. For example, Limits
        /// [3, 9] with key 12 become [3, 12].
        /// </summary>
        void UpdateLimits(List<PDFCosDictionary> path, int key)
        {
            for (int i = 0; i < path.Count; i++)
            {
                PDFCosArray a =
                    (PDFCosArray)(path[i][PDFNames.Limits]);
                int lowerLimit = (int)((PDFCosNumber)(a[0])).Value;
                int upperLimit = (int)((PDFCosNumber)(a[1])).Value;
                if (key < lowerLimit)
                {
                    ((PDFCosNumber)(a[0])).Value = key;
                    a.ProcessStream = true;
                }
                if (key > upperLimit)
                {
                    ((PDFCosNumber)(a[1])).Value = key;
                    a.ProcessStream = true;
                }
            }
        }

        List<PDFCosDictionary> FindLookupPath(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> list = new List<PDFCosDictionary>();
            FindLookupPath(kids, key, list);
            return list;
        }

        /// <summary>
        /// Follows the first child whose inclusive range [lower, upper] holds the key and recurses
        /// into its Kids. A level with no such child, or an empty Kids array, appends null. So for
        /// a key outside the ranges the path ends in null, even when nodes matched at higher
        /// levels.
        /// </summary>
        void FindLookupPath(PDFCosArray nodes, int key,
                         List<PDFCosDictionary> path)
        {
            bool found = false;
            for (int i = 0; i < nodes.Length; i++)
            {
                PDFCosDictionary c = (PDFCosDictionary)nodes[i];
                PDFCosArray l = (PDFCosArray)c[PDFNames.Limits];
                int lowerLimit = (int)((PDFCosNumber)l[0]).Value;
                int upperLimit = (int)((PDFCosNumber)l[1]).Value;
                if (key >= lowerLimit && key <= upperLimit) //found
                {
                    path.Add(c);
                    PDFCosArray kids = c[PDFNames.Kids] as PDFCosArray;
                    if (kids != null)
                    {
                        FindLookupPath(kids, key, path);
                    }
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                path.Add(null);
            }
        }

    }
}
