/*
 * Keeps a map from integer keys to PDF objects inside a tree of dictionaries. The root either
 * holds a flat Nums array of alternating key/value entries, or a Kids array of child dictionaries
 * that each carry a Limits [min, max] pair and either Kids or Nums of their own. FindProject
 * inserts, ToggleFunction removes and SaveConfig looks up; each uses the root's Nums when present
 * and otherwise walks Kids down to a leaf. Inserts follow GetInsertPath and widen Limits along
 * that path, while removal and lookup follow GetLookupPath, whose last entry is the leaf or null.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MethodEventArgs
    {
        private PDFCosDictionary root;

        internal MethodEventArgs()
        {
            // Builds an empty tree: a root with only Kids holding one leaf that has empty Nums and
            // Limits [0, 0], so every call goes through the Kids branch.
            PDFCosDictionaryContainer firstIndicator = new PDFCosDictionaryContainer();
            firstIndicator[PDFNames.Nums] = new PDFCosArray();
            PDFCosArray limitsArray = new PDFCosArray();
            limitsArray.Add(new PDFCosNumber(0));
            limitsArray.Add(new PDFCosNumber(0));
            firstIndicator[PDFNames.Limits] = limitsArray;
            PDFCosArray kidsArray = new PDFCosArray();
            kidsArray.Add(firstIndicator);
            root = new PDFCosDictionaryContainer();
            root[PDFNames.Kids] = kidsArray;
        }

        /// <summary>
        /// The given dictionary is used as is, so it must already have either Nums or Kids whose
        /// children carry Limits.
        /// </summary>
        internal MethodEventArgs(PDFCosDictionary root)
        {
            this.root = root;
        }

        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return root;
            }
        }

        internal void FindProject(int key, PDFCosObject value)
        {
            // A root that has Nums is treated as a single leaf, so no Limits are updated on this
            // path.
            if (this.root[PDFNames.Nums] != null)
            {
                AddToNums(this.root[PDFNames.Nums] as PDFCosArray, key, value);
            }
            else
            {
                PDFCosArray kidsArray = this.root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> dictionaries = GetInsertPath(kidsArray, key);
                UpdateLimits(dictionaries, key);

                // The last dictionary on the insert path is the leaf; Kids must hold at least one
                // dictionary, otherwise the path is empty and this index throws.
                PDFCosDictionary lastDictionary = dictionaries[dictionaries.Count - 1];
                PDFCosArray nums = lastDictionary[PDFNames.Nums] as PDFCosArray;
                // A chosen leaf without Nums gets a new empty array so the pair has somewhere to
                // go.
                if (nums == null)
                {
                    nums = new PDFCosArray();
                    lastDictionary[PDFNames.Nums] = nums;
                }
                AddToNums(nums, key, value);
            }
        }

        internal void ToggleFunction(int key)
        {
            if (this.root[PDFNames.Nums] != null)
            {
                RemoveFromNums(this.root[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kidsArray = this.root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> dictionaries = GetLookupPath(kidsArray, key);

                PDFCosDictionary lastDictionary = dictionaries[dictionaries.Count - 1];
                // Null means no node's range at the deepest level visited contained the key, so
                // there is nothing to remove.
                if (lastDictionary != null)
                {
                    PDFCosArray nums = lastDictionary[PDFNames.Nums] as PDFCosArray;
                    RemoveFromNums(nums, key);
                }
            }
        }

        internal PDFCosObject SaveConfig(int key)
        {
            PDFCosObject value = null;
            if (this.root[PDFNames.Nums] != null)
            {
                value = FindInNums(this.root[PDFNames.Nums] as PDFCosArray, key);
            }
            else
            {
                PDFCosArray kidsArray = this.root[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> dictionaries = GetLookupPath(kidsArray, key);

                // As with removal, a null leaf leaves value null, which is what callers get for a
                // missing key.
                PDFCosDictionary lastDictionary = dictionaries[dictionaries.Count - 1];
                if (lastDictionary != null)
                {
                    PDFCosArray nums = lastDictionary[PDFNames.Nums] as PDFCosArray;
                    value = FindInNums(nums, key);
                }
            }
            return value;
        }

        private void AddToNums(PDFCosArray nums, int key, PDFCosObject value)
        {
            // Scans only the even positions (the keys), stopping at the first key greater than the
            // new one, so pairs stay in ascending order. Example: keys 1, 4, 9 at indices 0, 2, 4
            // and key 4 stops at index 4, giving keys 1, 4, 4, 9; equal keys are kept and not
            // replaced.
            int index = 0;
            for (index = 0; index < nums.Length; index += 2)
            {
                if ((nums[index] as PDFCosNumber).Value > key)
                {
                    break;
                }
            }
            nums.Insert(index, new PDFCosNumber(key));
            nums.Insert(index + 1, value);
        }

        private void RemoveFromNums(PDFCosArray nums, int key)
        {
            int index = 0;
            for (index = 0; index < nums.Length; index += 2)
            {
                if ((nums[index] as PDFCosNumber).Value == key)
                {
                    // The value is removed before the key so that the key's index still points at
                    // it; only the first matching pair goes, and a missing key changes nothing.
                    nums.RemoveAt(index + 1);
                    nums.RemoveAt(index);
                    return;
                }
            }
        }

        private PDFCosObject FindInNums(PDFCosArray nums, int key)
        {
            PDFCosObject value = null;
            // Every even-position entry must be a PDFCosNumber, because the cast result is
            // dereferenced without a check.
            for (int index = 0; index < nums.Length; index += 2)
            {
                if ((nums[index] as PDFCosNumber).Value == key)
                {
                    value = nums[index + 1];
                    break;
                }
            }
            return value;
        }

        private List<PDFCosDictionary> GetInsertPath(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> dictionaries = new List<PDFCosDictionary>();
            GetInsertPath(kids, key, dictionaries);
            return dictionaries;
        }

        private void GetInsertPath(PDFCosArray kids, int key, List<PDFCosDictionary> path)
        {
            PDFCosDictionary dictionary = null;
            for (int loop = 0; loop < kids.Length; loop++)
            {
                dictionary = null;
                PDFCosDictionary tempDictionary = kids[loop] as PDFCosDictionary;
                PDFCosArray limitsArray = tempDictionary[PDFNames.Limits] as PDFCosArray;

                double limitMin = (limitsArray[0] as PDFCosNumber).Value;
                int limitMax = (int)(limitsArray[1] as PDFCosNumber).Value;

                // Picks the first child whose max is at least the key, falling back to the last
                // child for keys above every range. Example: children [0, 10] and [11, 20] take
                // key 15 in the second, and key 25 also lands in the second.
                if (key <= limitMax)
                {
                    dictionary = tempDictionary;
                }
                else if (loop == kids.Length - 1)
                {
                    dictionary = tempDictionary;
                }

                if (dictionary != null)
                {
                    path.Add(dictionary);
                    PDFCosArray kidsArray = dictionary[PDFNames.Kids] as PDFCosArray;
                    // A child with Kids is descended into and ends the search; a child without
                    // Kids is the leaf, so the loop stops.
                    if (kidsArray != null)
                    {
                        GetInsertPath(kidsArray, key, path);
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        private void UpdateLimits(List<PDFCosDictionary> path, int key)
        {
            for (int count = 0; count < path.Count; count++)
            {
                PDFCosArray limitArray = path[count][PDFNames.Limits] as PDFCosArray;
                int limitMin = (int)(limitArray[0] as PDFCosNumber).Value;
                int limitMax = (int)(limitArray[1] as PDFCosNumber).Value;

                // Widens each node's range on the path so it covers the new key; with the default
                // Limits [0, 0], inserting 5 yields [0, 5].
                if (key < limitMin)
                {
                    (limitArray[0] as PDFCosNumber).Value = key;
                    // The number is changed in place, so the Limits array is flagged as modified
                    // explicitly.
                    limitArray.EnableDockingPane = true;
                }

                if (key > limitMax)
                {
                    (limitArray[1] as PDFCosNumber).Value = key;
                    limitArray.EnableDockingPane = true;
                }
            }
        }

        private List<PDFCosDictionary> GetLookupPath(PDFCosArray kids, int key)
        {
            List<PDFCosDictionary> dictionaries = new List<PDFCosDictionary>();
            GetLookupPath(kids, key, dictionaries);
            return dictionaries;
        }

        private void GetLookupPath(PDFCosArray kids, int key, List<PDFCosDictionary> path)
        {
            bool available = false;

            for (int index = 0; index < kids.Length; index++)
            {
                PDFCosDictionary tempDictionary = kids[index] as PDFCosDictionary;
                PDFCosArray limitArray = tempDictionary[PDFNames.Limits] as PDFCosArray;
                int limitMin = (int)(limitArray[0] as PDFCosNumber).Value;
                int limitMax = (int)(limitArray[1] as PDFCosNumber).Value;
                // Unlike the insert path, the key must lie inside [min, max]; a key falling
                // between ranges, such as 15 with children [0, 10] and [20, 30], matches nothing.
                if (key >= limitMin)
                {
                    if (key <= limitMax)
                    {
                        path.Add(tempDictionary);
                        PDFCosArray kidsArray = tempDictionary[PDFNames.Kids] as PDFCosArray;
                        if (kidsArray != null)
                        {
                            GetLookupPath(kidsArray, key, path);
                        }
                        available = true;
                        break;
                    }
                }
            }

            if (available == false)
            {
                // Appending null marks a failed level, so the caller's last path entry is null
                // rather than a stale parent.
                path.Add(null);
            }
        }
    }
}
