/*
 * Keeps a PDF number tree that maps integer keys to COS objects, held as nested dictionaries. Leaf
 * nodes hold a flat Nums array of alternating key and value entries, and inner nodes hold Kids
 * arrays whose Limits give each subtree's [min, max] key range. A root with its own Nums is
 * treated as one leaf. Otherwise inserts walk Kids with ReduceDatabase, widen Limits with
 * SearchPage and store the pair in the last node reached. Lookups and removals walk with
 * ChangeEmulator and act only if that walk ends on a node whose range holds the key.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class represents Kid and Nums array of Number Tree
    /// </summary>
    internal class SelectionStack
    {
        /// <summary>Dictionary representation of the object. </summary>
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Default constructor (initializes empty Kid and Nums array)
        /// </summary>
        internal SelectionStack()
        {
            // constructing empty node dictionary
            PDFCosDictionaryContainer emptyChildNode = new PDFCosDictionaryContainer();
            // The single starting leaf has an empty Nums array and Limits of [0, 0], and the first
            // insert widens these to cover its key: key 7 gives [0, 7] because min stays 0, while
            // key -3 gives [-3, 0].
            emptyChildNode[PDFNames.Nums] = new PDFCosArray();
            PDFCosArray emptyChildLimits = new PDFCosArray();
            emptyChildLimits.Add(new PDFCosNumber(0));
            emptyChildLimits.Add(new PDFCosNumber(0));
            emptyChildNode[PDFNames.Limits] = emptyChildLimits;

            PDFCosArray kidsArray = new PDFCosArray();
            kidsArray.Add(emptyChildNode);

            // The root gets Kids and no Nums, so every call on a tree built this way takes the
            // Kids branch rather than the flat-array branch.
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Kids] = kidsArray;
        }

        /// <summary>
        /// Constructs node based on dictionary structure
        /// </summary>
        internal SelectionStack(PDFCosDictionary dictionary)
        {
            // The dictionary is kept by reference, so each later insert or removal changes the
            // caller's dictionary in place.
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Returns the root node, the same object that CleanServer, ExtractDevice and ShowPage
        /// modify.
        /// </summary>
        internal PDFCosDictionary UnregisterPartition
        {
            get { return dictionary; }
        }

        /// <summary> Adds key-value pair to the tree</summary>
        internal void CleanServer(int key, PDFCosObject value)
        {
            // A root holding Nums is a one-leaf tree, so the pair goes straight into that array
            // and no Limits are touched.
            if (dictionary[PDFNames.Nums] != null)
            {
                RebuildSymbol(dictionary[PDFNames.Nums] as PDFCosArray, key, value);
            }
            else
            {
                PDFCosArray kids = dictionary[PDFNames.Kids] as PDFCosArray;
                // The returned list is the path from the top level down to a leaf, and its last
                // entry is where the pair will be stored.
                List<PDFCosDictionary> matchedKids = ReduceDatabase(kids, key);
                // searching last page matching key to make sure key is added 
                // in correct place
                SearchPage(matchedKids, key);
                PDFCosDictionary matchedKidDictionary = matchedKids[matchedKids.Count - 1];
                PDFCosArray numbers = matchedKidDictionary[PDFNames.Nums] as PDFCosArray;
                // A leaf reached without a Nums array gets a new empty one attached before the
                // insert.
                if (numbers == null)
                {
                    numbers = new PDFCosArray();
                    matchedKidDictionary[PDFNames.Nums] = numbers;
                }
                RebuildSymbol(numbers, key, value);
            }
        }

        /// <summary> Removes key-value pair from the tree</summary>
        internal void ExtractDevice(int key)
        {
            // As in CleanServer, a root with Nums is searched as one flat array.
            if (dictionary[PDFNames.Nums] != null)
            {
                EnablePartition(dictionary[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kids = dictionary[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> matchedKids = ChangeEmulator(kids, key);
                PDFCosDictionary matchedKidDictionary = matchedKids[matchedKids.Count - 1];
                // ChangeEmulator ends the path with null when the deepest level it visited has no
                // range holding the key, and then nothing is removed.
                if (matchedKidDictionary != null)
                {
                    PDFCosArray numbers = matchedKidDictionary[PDFNames.Nums] as PDFCosArray;
                    // Limits are left as they are after a removal, so ranges can stay wider than
                    // the keys that remain.
                    EnablePartition(numbers, key);
                }
            }
        }

        /// <summary> Searches key in the tree</summary>
        internal PDFCosObject ShowPage(int key)
        {
            // Stays null when the key is absent, either because no range holds it or because the
            // leaf's Nums has no matching key.
            PDFCosObject value = null;
            if (dictionary[PDFNames.Nums] != null)
            {
                value = TestTreeNode(dictionary[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kids = dictionary[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> matchedKids = ChangeEmulator(kids, key);
                PDFCosDictionary matchedKidDictionary = matchedKids[matchedKids.Count - 1];
                if (matchedKidDictionary != null)
                {
                    PDFCosArray numbers = matchedKidDictionary[PDFNames.Nums] as PDFCosArray;
                    value = TestTreeNode(numbers, key);
                }
            }
            return value;
        }

        /// <summary>
        /// Specifies key and value inside a given Number Array
        /// </summary>
        private void RebuildSymbol(PDFCosArray list, int key, PDFCosObject value)
        {
            // Finds the first pair whose key is larger and inserts before it, keeping Nums sorted,
            // with equal keys placed after existing ones. Example: [1,a,5,b] with key 3 stops at
            // index 2 and gives [1,a,3,v,5,b], while key 7 runs to index 4 and is appended.
            int index = 0;
            for (index = 0; index < list.Length; index += 2)
            {
                if ((list[index] as PDFCosNumber).Value > key)
                {
                    break;
                }
            }

            list.Insert(index, new PDFCosNumber(key));
            list.Insert(index + 1, value);
        }

        /// <summary>
        /// Removes key-value pair  inside a given Number Array
        /// </summary>
        private void EnablePartition(PDFCosArray nums, int key)
        {
            // Only the first pair with an equal key is removed, and a missing key leaves the array
            // unchanged.
            int index = 0;
            for (index = 0; index < nums.Length; index += 2)
            {
                if ((nums[index] as PDFCosNumber).Value == key)
                {
                    // The value at index + 1 goes first so that index still points at the key when
                    // it is removed.
                    nums.RemoveAt(index + 1);
                    nums.RemoveAt(index);
                    break;
                }
            }
        }

        /// <summary>
        /// Searches value for a given key inside a given Number Array
        /// </summary>
        private PDFCosObject TestTreeNode(PDFCosArray array, int key)
        {
            PDFCosObject value = null;
            // Keys sit at even indexes and values at odd ones, and with duplicate keys the first
            // match wins.
            for (int index = 0; index < array.Length; index += 2)
            {
                if ((array[index] as PDFCosNumber).Value == key)
                {
                    value = array[index + 1];
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Calculates list of kids whose intervals match key
        /// </summary>
        private List<PDFCosDictionary> ReduceDatabase(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> result = new List<PDFCosDictionary>();
            ReduceDatabase(kids, key, result);
            return result;
        }

        /// <summary>
        /// Calculates list of kids whose intervals match key
        /// </summary>
        private void ReduceDatabase(PDFCosArray kids, int key, List<PDFCosDictionary> result)
        {
            PDFCosDictionary matchedChildDictionary = null;

            for (int index = 0; index < kids.Length; index++)
            {
                matchedChildDictionary = null;
                PDFCosDictionary childDictionary = kids[index] as PDFCosDictionary;
                PDFCosArray limit = childDictionary[PDFNames.Limits] as PDFCosArray;
                double min = (limit[0] as PDFCosNumber).Value;
                int max = (int)(limit[1] as PDFCosNumber).Value;
                // Only the upper bound is tested. The first kid whose max is at least key is
                // chosen even when key is below its min, and a key above every max falls to the
                // last kid. With Limits [1,10] and [11,20], key 15 and key 25 both pick the second
                // kid and key 0 picks the first.
                if (key <= max)
                {
                    matchedChildDictionary = childDictionary;
                }
                else if (index == kids.Length - 1)
                {
                    matchedChildDictionary = childDictionary;
                }

                if (matchedChildDictionary != null)
                {
                    result.Add(matchedChildDictionary);
                    // make sure next level should be visited
                    PDFCosArray childKids = matchedChildDictionary[PDFNames.Kids] as PDFCosArray;
                    // A kid without Kids is a leaf and ends the walk. Otherwise the search goes
                    // one level down and the loop over this level stops.
                    if (childKids == null)
                    {
                        break;
                    }
                    else
                    {
                        ReduceDatabase(childKids, key, result);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure key is added in correct place
        /// </summary>
        private void SearchPage(List<PDFCosDictionary> tree, int key)
        {
            // Each node on the path has its Limits widened to include the key, so every range
            // still covers the keys stored beneath it, and a changed Limits array gets UpdateIcon
            // set to true. For example [11,20] with key 25 becomes [11,25].
            for (int i = 0; i < tree.Count; i++)
            {
                PDFCosArray limit = tree[i][PDFNames.Limits] as PDFCosArray;
                int min = (int)((limit[0] as PDFCosNumber).Value);
                int max = (int)((limit[1] as PDFCosNumber).Value);

                if (key < min)
                {
                    (limit[0] as PDFCosNumber).Value = key;
                    (limit).UpdateIcon = true;
                }

                if (key > max)
                {
                    (limit[1] as PDFCosNumber).Value = key;
                    (limit).UpdateIcon = true;
                }
            }
        }

        /// <summary>
        /// Calculates list of kids whose intervals include key
        /// </summary>
        private List<PDFCosDictionary> ChangeEmulator(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> result = new List<PDFCosDictionary>();
            ChangeEmulator(kids, key, result);
            return result;
        }

        /// <summary>
        /// Calculates list of kids whose intervals include key
        /// </summary>
        private void ChangeEmulator(PDFCosArray kids, int key, List<PDFCosDictionary> result)
        {
            bool found = false;
            for (int index = 0; index < kids.Length; index++)
            {
                PDFCosDictionary childDictionary = kids[index] as PDFCosDictionary;
                PDFCosArray limit = childDictionary[PDFNames.Limits] as PDFCosArray;
                int min = (int)((limit[0] as PDFCosNumber).Value);
                int max = (int)((limit[1] as PDFCosNumber).Value);
                // Unlike ReduceDatabase, a kid is chosen only when min <= key <= max, so lookups
                // never fall back to the last kid.
                if (key >= min)
                {
                    if (key <= max)
                    {
                        result.Add(childDictionary);
                        // make sure next level should be visited
                        PDFCosArray childKids = childDictionary[PDFNames.Kids] as PDFCosArray;
                        if (childKids != null)
                        {
                            ChangeEmulator(childKids, key, result);
                        }
                        found = true;
                        break;
                    }
                }
            }
            // When no kid at this level holds the key, including an empty Kids array, null is
            // added so callers see the miss in the last entry. A miss found in a deeper call adds
            // its own null, and found is already true here, so no second null is added.
            if (!found)
            {
                result.Add(null);
            }
        }
    }
}
