/*
 * Maintains a PDF name tree, a map from string keys to PDF objects held in a root dictionary that
 * stores either a flat Names array of alternating key/value entries or a Kids array of child
 * nodes, each child carrying Limits with its smallest and largest key. Insert, remove and lookup
 * first check whether the root itself has Names; otherwise they walk down Kids by comparing the
 * key to each node's Limits with ordinal string comparison. Insertion widens the Limits of every
 * node on its path before placing the pair in key order in a leaf. TestPartition flattens a tree
 * into the root's Names, DeleteToolbar sorts that flat array in place, and OrderNetwork splits the
 * root's Names into a balanced tree; OrderNetwork takes each node's Limits from the first and last
 * keys it receives, so they are correct only when that array is already sorted.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ControlConverter
    {

        /// <summary>
        /// Root node of the tree; OrderNetwork replaces it with a newly built root, so SortEmulator
        /// returns whichever root is current.
        /// </summary>
        private PDFCosDictionary lastHandler;

        /// <summary>
        /// Starts an empty tree whose root has Kids holding one leaf with an empty Names array and
        /// placeholder Limits, so FindProject always has a leaf to descend to.
        /// </summary>
        internal ControlConverter()
        {
            PDFCosDictionaryContainer child = new PDFCosDictionaryContainer();
            child[PDFNames.Names] = new PDFCosArray();
            child[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { new PDFCosString(""), new PDFCosString("") });
            PDFCosArray kidsArray = new PDFCosArray();
            kidsArray.Add(child);
            lastHandler = new PDFCosDictionaryContainer();
            lastHandler[PDFNames.Kids] = kidsArray;
        }

        internal ControlConverter(PDFCosDictionary lastHandler)
        {
            this.lastHandler = lastHandler;
        }

        internal PDFCosDictionary SortEmulator
        {
            get { return lastHandler; }
        }

        /// <summary>
        /// Inserts a key/value pair; the root's Names is used directly when present, otherwise the
        /// Kids path chosen by UncheckAspect is widened by CleanProcess and the pair goes into the
        /// deepest node on it.
        /// </summary>
        internal void FindProject(string lastHandler, PDFCosObject managerMap)
        {
            if (this.lastHandler[PDFNames.Names] != null)
            {
                CleanMemory(this.lastHandler[PDFNames.Names] as PDFCosArray, lastHandler, managerMap);
            }
            else
            {
                PDFCosArray kidsArray = this.lastHandler[PDFNames.Kids] as PDFCosArray;
                // The path never includes the root itself, only nodes under its Kids, so the root
                // is never given Limits here.
                List<PDFCosDictionary> dictionaryStack = this.UncheckAspect(kidsArray, lastHandler);
                this.CleanProcess(dictionaryStack, lastHandler);
                PDFCosDictionary newCurrentDictionary = dictionaryStack[dictionaryStack.Count - 1];

                PDFCosArray namesArray = newCurrentDictionary[PDFNames.Names] as PDFCosArray;
                // The chosen deepest node may be an intermediate node without Names; one is
                // created on it rather than descending further.
                if (namesArray == null)
                {
                    namesArray = new PDFCosArray();
                    newCurrentDictionary[PDFNames.Names] = namesArray;

                }
                CleanMemory(namesArray, lastHandler, managerMap);
            }
        }

        /// <summary>
        /// Removes the first pair whose key matches exactly; when InsertDisk finds no node covering
        /// the key, the last path entry is null and nothing is removed.
        /// </summary>
        internal void ToggleFunction(string lastHandler)
        {
            if (this.lastHandler[PDFNames.Names] != null)
            {
                ReduceFunction(this.lastHandler[PDFNames.Names] as PDFCosArray, lastHandler);
            }
            else
            {
                PDFCosArray kidsArray = this.lastHandler[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> dictionaryStack = InsertDisk(kidsArray, lastHandler);

                PDFCosDictionary newCurrentDictionary = dictionaryStack[dictionaryStack.Count - 1];
                if (newCurrentDictionary != null)
                {
                    PDFCosArray namesArray = newCurrentDictionary[PDFNames.Names] as PDFCosArray;
                    ReduceFunction(namesArray, lastHandler);
                }
            }
        }

        /// <summary>
        /// Returns the value stored for the key, or null when no node's Limits cover it or no pair
        /// in the covering leaf has that exact key.
        /// </summary>
        internal PDFCosObject SaveConfig(string lastHandler)
        {
            PDFCosObject obj = null;

            if (this.lastHandler[PDFNames.Names] != null)
            {
                obj = EditPath(this.lastHandler[PDFNames.Names] as PDFCosArray, lastHandler);
            }
            else
            {
                PDFCosArray kidsArray = this.lastHandler[PDFNames.Kids] as PDFCosArray;
                List<PDFCosDictionary> dictionaryStack = InsertDisk(kidsArray, lastHandler);

                PDFCosDictionary newCurrentDictionary = dictionaryStack[dictionaryStack.Count - 1];
                if (newCurrentDictionary != null)
                {
                    PDFCosArray namesArray = newCurrentDictionary[PDFNames.Names] as PDFCosArray;
                    obj = EditPath(namesArray, lastHandler);
                }
            }

            return obj;
        }

        /// <summary>
        /// Merges only the other tree's root-level Names into this root; the other tree's Kids are
        /// ignored. When this root has no Names, the other array object itself is attached, so both
        /// converters then share it.
        /// </summary>
        internal void AddBuilder(ControlConverter lastHandler)
        {
            PDFCosArray currentNamesArray = this.lastHandler[PDFNames.Names] as PDFCosArray;
            PDFCosArray otherNamesArray = lastHandler.SortEmulator[PDFNames.Names] as PDFCosArray;
            if (otherNamesArray != null)
            {
                if (currentNamesArray == null)
                    this.lastHandler[PDFNames.Names] = otherNamesArray;
                else
                    currentNamesArray.AddRange(otherNamesArray);
            }
        }

        /// <summary>
        /// Keeps the array sorted: the scan stops at the first key ordinally greater than the new
        /// one and inserts the pair in front of it. Example: keys b, d and new key c stop at index
        /// 2, giving b, value, c, value, d, value. Equal keys are passed over, so a duplicate lands
        /// after existing ones, and a key greater than all is appended.
        /// </summary>
        private void CleanMemory(PDFCosArray lastHandler, String managerMap, PDFCosObject messageCount)
        {
            int i = 0;

            for (i = 0; i < lastHandler.Length; i += 2)
            {
                if (string.CompareOrdinal((lastHandler[i] as PDFCosString).Value, managerMap) > 0)
                    break;
            }

            lastHandler.Insert(i, new PDFCosString(managerMap));
            lastHandler.Insert(i + 1, messageCount);
        }

        private void ReduceFunction(PDFCosArray lastHandler, String managerMap)
        {
            int i = 0;

            for (i = 0; i < lastHandler.Length; i += 2)
            {
                if (string.CompareOrdinal((lastHandler[i] as PDFCosString).Value, managerMap) == 0)
                {
                    // The value at i + 1 is removed before the key so that index i still points at
                    // the key.
                    lastHandler.RemoveAt(i + 1);
                    lastHandler.RemoveAt(i);
                    break;
                }
            }
        }

        private PDFCosObject EditPath(PDFCosArray lastHandler, String managerMap)
        {
            PDFCosObject obj = null;
            for (int i = 0; i < lastHandler.Length; i += 2)
            {
                if (string.CompareOrdinal((lastHandler[i] as PDFCosString).Value, managerMap) == 0)
                {
                    obj = lastHandler[i + 1];
                    break;
                }
            }
            return obj;
        }

        /// <summary>
        /// Builds the insertion path from the given Kids array down to the deepest node chosen.
        /// </summary>
        private List<PDFCosDictionary> UncheckAspect(PDFCosArray lastHandler, String managerMap)
        {
            List<PDFCosDictionary> dictionaryStack = new List<PDFCosDictionary>();
            UncheckAspect(lastHandler, managerMap, dictionaryStack);
            return dictionaryStack;
        }

        /// <summary>
        /// At each level the first child whose end limit is ordinally at or above the key is
        /// chosen, falling back to the last child when the key is beyond all of them; only one
        /// child per level is added before descending into its Kids. Example: children with limits
        /// a–c and d–f take key e into the second child and key z also into the second, as the last
        /// one.
        /// </summary>
        private void UncheckAspect(PDFCosArray lastHandler, String managerMap, List<PDFCosDictionary> messageCount)
        {
            PDFCosDictionary currentDictionary = null;
            int start = 0;
            for (int i = 0; i < lastHandler.Length; i++)
            {
                currentDictionary = null;
                PDFCosDictionary child = lastHandler[i] as PDFCosDictionary;
                PDFCosArray limitsArray = child[PDFNames.Limits] as PDFCosArray;
                String startValue = (limitsArray[0] as PDFCosString).Value;
                String endValue = (limitsArray[1] as PDFCosString).Value;

                if (string.CompareOrdinal(managerMap, endValue) <= 0)
                {
                    currentDictionary = child;
                }
                else if (i == lastHandler.Length - 1)
                {
                    currentDictionary = child;
                }

                if (currentDictionary != null)
                {
                    messageCount.Add(currentDictionary);
                    PDFCosArray kidsArray = currentDictionary[PDFNames.Kids] as PDFCosArray;
                    if (kidsArray == null)
                        break;

                    UncheckAspect(kidsArray, managerMap, messageCount);
                    break;
                }
            }
        }

        /// <summary>
        /// Widens the Limits of every node on the insertion path so they still cover the new key;
        /// each changed Limits array also has EnableDockingPane set.
        /// </summary>
        private void CleanProcess(List<PDFCosDictionary> lastHandler, String managerMap)
        {
            for (int i = 0; i < lastHandler.Count; i++)
            {
                PDFCosArray limitsArray = lastHandler[i][PDFNames.Limits] as PDFCosArray;
                String startValue = (limitsArray[0] as PDFCosString).Value;
                String endValue = (limitsArray[1] as PDFCosString).Value;

                if (string.CompareOrdinal(managerMap, startValue) < 0)
                {
                    limitsArray[0] = new PDFCosString(managerMap);
                    limitsArray.EnableDockingPane = true;
                }
                if (string.CompareOrdinal(managerMap, endValue) > 0)
                {
                    limitsArray[1] = new PDFCosString(managerMap);
                    limitsArray.EnableDockingPane = true;
                }
            }
        }

        /// <summary>
        /// Builds the lookup path; unlike insertion, a child is chosen only when its Limits contain
        /// the key, and a null entry marks the level where none did.
        /// </summary>
        private List<PDFCosDictionary> InsertDisk(PDFCosArray lastHandler, String managerMap)
        {
            List<PDFCosDictionary> dictionaryStack = new List<PDFCosDictionary>();
            InsertDisk(lastHandler, managerMap, dictionaryStack);
            return dictionaryStack;
        }

        private void InsertDisk(PDFCosArray lastHandler, String managerMap, List<PDFCosDictionary> messageCount)
        {
            bool find = false;
            for (int i = 0; i < lastHandler.Length; i++)
            {
                PDFCosDictionary child = lastHandler[i] as PDFCosDictionary;
                PDFCosArray limitsArray = child[PDFNames.Limits] as PDFCosArray;
                String startValue = (limitsArray[0] as PDFCosString).Value;
                String endValue = (limitsArray[1] as PDFCosString).Value;
                // Both bounds are inclusive, so a key equal to either limit is found in that
                // child.
                if (string.CompareOrdinal(managerMap, startValue) >= 0)
                {
                    if (string.CompareOrdinal(managerMap, endValue) <= 0)
                    {
                        messageCount.Add(child);

                        PDFCosArray kidsArray = child[PDFNames.Kids] as PDFCosArray;
                        if (kidsArray != null)
                            InsertDisk(kidsArray, managerMap, messageCount);

                        find = true;
                        break;
                    }
                }
            }

            // A null is appended only at the level where no child matched, so callers need check
            // only the last entry to know the search failed.
            if (!find)
            {
                messageCount.Add(null);
            }
        }

        /// <summary>
        /// Flattens the whole tree into a new array, depth first, and sets it as the root's Names;
        /// from then on FindProject, ToggleFunction and SaveConfig use that flat array because they
        /// check for root Names first.
        /// </summary>
        internal void TestPartition()
        {
            PDFCosArray child = new PDFCosArray();
            HideReference(child, lastHandler);

            lastHandler[PDFNames.Names] = child;
        }

        /// <summary>
        /// Appends each node's own pairs before visiting its Kids in order; a pair is copied only
        /// when its key is a string and its value is a dictionary, so pairs with other value types
        /// are dropped.
        /// </summary>
        private void HideReference(PDFCosArray lastHandler, PDFCosDictionary managerMap)
        {
            PDFCosArray namesArray = managerMap[PDFNames.Names] as PDFCosArray;
            if (namesArray != null)
            {
                int len = namesArray.Length / 2;

                for (int i = 0; i < len; i++)
                {
                    PDFCosString strObj = namesArray[2 * i] as PDFCosString;
                    PDFCosDictionary dicObj = namesArray[2 * i + 1] as PDFCosDictionary;

                    if (strObj != null && dicObj != null)
                    {
                        lastHandler.Add(strObj);
                        lastHandler.Add(dicObj);
                    }
                }
            }

            PDFCosArray kidsArray = managerMap[PDFNames.Kids] as PDFCosArray;
            if (kidsArray != null)
            {
                for (int i = 0; i < kidsArray.Length; i++)
                {
                    PDFCosDictionary dicObj = kidsArray[i] as PDFCosDictionary;
                    HideReference(lastHandler, dicObj);
                }
            }
        }

        /// <summary>
        /// True when the root's Names holds at least one pair; the root must have a Names array for
        /// this to be evaluated.
        /// </summary>
        internal Boolean DetachQueue()
        {
            return (lastHandler[PDFNames.Names] as PDFCosArray).Length > 0;
        }

        /// <summary>
        /// Bubble sort of the root's Names by key, moving each key together with its value; passes
        /// repeat until one makes no swap. Only strictly greater keys are swapped, so pairs with
        /// equal keys keep their relative order.
        /// </summary>
        internal void DeleteToolbar()
        {
            PDFCosArray namesArray = lastHandler[PDFNames.Names] as PDFCosArray;
            Boolean over = false;
            while (!over)
            {
                over = true;
                for (int i = 2; i < namesArray.Length; i += 2)
                {
                    if (string.CompareOrdinal((namesArray[i - 2] as PDFCosString).Value, (namesArray[i] as PDFCosString).Value) > 0)
                    {
                        PDFCosObject temp = namesArray[i - 2];
                        namesArray[i - 2] = namesArray[i];
                        namesArray[i] = temp;
                        temp = namesArray[i - 1];
                        namesArray[i - 1] = namesArray[i + 1];
                        namesArray[i + 1] = temp;
                        over = false;
                    }
                }
            }



        }

        /// <summary>
        /// Splits the root's Names into leaves of at most the given number of pairs, then
        /// repeatedly groups nodes that many at a time under new Kids nodes until one node is left,
        /// which becomes the root. Example: 5 pairs with size 2 give leaves of 2, 2 and 1 pairs,
        /// then two nodes holding 2 and 1 leaves, then a root over those two. A size of zero or
        /// less makes the modulo test throw or misbehave, so it must be positive.
        /// </summary>
        internal void OrderNetwork(int lastHandler)
        {
            PDFCosArray namesArray = this.lastHandler[PDFNames.Names] as PDFCosArray;
            int len = namesArray.Length / 2;
            List<PDFCosDictionaryContainer> messageCount = new List<PDFCosDictionaryContainer>();
            List<PDFCosDictionaryContainer> managerMap = new List<PDFCosDictionaryContainer>();

            PDFCosArray last = new PDFCosArray();
            PDFCosDictionaryContainer dic = new PDFCosDictionaryContainer(
                new PDFCosObject[]{ PDFNames.Names,
                last});
            int i;
            for (i = 0; i < len; i++)
            {
                // Each time size pairs have been gathered, the current leaf is closed with Limits
                // from its first and last key and a new leaf is started.
                if (i != 0 && i % lastHandler == 0)
                {
                    dic[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { last[0], last[last.Length - 2] });
                    messageCount.Add(dic);
                    dic = null;

                    if (i < len)
                    {
                        last = new PDFCosArray();
                        dic = new PDFCosDictionaryContainer(
                            new PDFCosObject[]{ PDFNames.Names,
                                last});
                    }
                }

                last.Add(namesArray[2 * i]);
                last.Add(namesArray[2 * i + 1]);
            }

            // With a single leaf no Limits are set, since that leaf becomes the root; with an
            // empty Names array the root becomes a leaf with no pairs.
            if (dic != null)
            {
                if (messageCount.Count > 0)
                {
                    dic[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { last[0], last[last.Length - 2] });
                }
                messageCount.Add(dic);
            }

            // Each pass builds one level above the last; a parent's Limits take the start of its
            // first child and the end of its last child.
            while (messageCount.Count > 1)
            {
                PDFCosArray kids = new PDFCosArray();
                dic = new PDFCosDictionaryContainer(
                    new PDFCosObject[]{ PDFNames.Kids,
                    kids});
                int next;
                for (next = 0; next < messageCount.Count; next++)
                {
                    if (next != 0 && next % lastHandler == 0)
                    {
                        PDFCosString dataStr = ((kids[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
                        PDFCosString dataEnd = ((kids[kids.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;
                        dic[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { dataStr, dataEnd });
                        managerMap.Add(dic);
                        dic = null;

                        if (next < messageCount.Count)
                        {
                            kids = new PDFCosArray();
                            dic = new PDFCosDictionaryContainer(
                                new PDFCosObject[]{ PDFNames.Kids,
                                kids});
                        }
                    }

                    kids.Add(messageCount[next]);
                }

                if (dic != null)
                {
                    PDFCosString dataStr = ((kids[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
                    PDFCosString dataEnd = ((kids[kids.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;
                    dic[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { dataStr, dataEnd });
                    managerMap.Add(dic);
                }

                messageCount = managerMap;
                managerMap = new List<PDFCosDictionaryContainer>();
            }
            // Replacing the field discards the old root, so later calls and SortEmulator see the
            // rebuilt tree.
            this.lastHandler = messageCount[0];

        }
    }


}
