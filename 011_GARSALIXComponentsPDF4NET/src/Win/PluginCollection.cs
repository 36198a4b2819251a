using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// represents a number tree of a pdf document
    /// </summary>
    internal class PluginCollection
    {
        /// <summary>
        /// root dictionary of the number tree
        /// </summary>
        private PDFCosDictionary cancelCache;


        /// <summary>
        /// create a new one
        /// </summary>
        internal PluginCollection()
        {
            // The leaf is created with an empty Nums array and Limits of [0 0], so the first key
            // inserted below zero widens the lower limit and a positive key widens the upper one.
            PDFCosDictionaryContainer nums = new PDFCosDictionaryContainer();
            nums[PDFNames.Nums] = new PDFCosArray();
            PDFCosArray anumLimits = new PDFCosArray();
            anumLimits.Add(new PDFCosNumber(0));
            anumLimits.Add(new PDFCosNumber(0));
            nums[PDFNames.Limits] = anumLimits;
            PDFCosArray kidsArray = new PDFCosArray();
            kidsArray.Add(nums);
            // The root holds only Kids, so the tree is always read through the intermediate path
            // even while it has a single leaf.
            cancelCache = new PDFCosDictionaryContainer();
            cancelCache[PDFNames.Kids] = kidsArray;
        }

        /// <summary>
        /// wraps an existing number tree dictionary
        /// </summary>
        /// <param name="cancelCache">root dictionary of the number tree</param>
        internal PluginCollection(PDFCosDictionary cancelCache)
        {
            this.cancelCache = cancelCache;
        }

        /// <summary>
        /// gets the root dictionary of the number tree
        /// </summary>
        internal PDFCosDictionary RemoveWindow
        {
            get
            {
                return cancelCache;
            }
        }

        /// <summary>
        /// inserts a new key/value pair into this number tree, keeping the keys in ascending order and 
        /// widening the limits of the visited nodes when needed.
        /// </summary>
        /// <param name="cancelCache">integer key</param>
        /// <param name="messageLength">object contents as value</param>
        internal void UnregisterSolution(int cancelCache, PDFCosObject messageLength)
        {
            // A root that carries Nums itself is a single-leaf tree and has no Limits to maintain,
            // so the pair goes straight into its array.
            if (this.cancelCache[PDFNames.Nums] != null)
            {
                GenerateStub(this.cancelCache[PDFNames.Nums] as PDFCosArray, cancelCache, messageLength);
            }
            else
            {
                PDFCosArray kids = this.cancelCache[PDFNames.Kids] as PDFCosArray;
                // The descent follows the first kid whose upper limit is not below the key, or the
                // last kid, so a key beyond every range always lands in the rightmost leaf.
                List<PDFCosDictionary> anNodes = NavigateTreeNode(kids, cancelCache);
                // Limits are widened on every node of the path, from the root down, so later
                // lookups by range reach the new key.
                TestIcon(anNodes, cancelCache);
                PDFCosDictionary anLeafNode = anNodes[anNodes.Count - 1];
                PDFCosArray contents = anLeafNode[PDFNames.Nums] as PDFCosArray;
                // A leaf without a Nums array gets an empty one before insertion instead of
                // failing.
                if (contents == null)
                {
                    contents = new PDFCosArray();
                    anLeafNode[PDFNames.Nums] = contents;
                }
                GenerateStub(contents, cancelCache, messageLength);
            }
        }

        /// <summary>
        /// removes the mapping for this key in this number tree if present.
        /// </summary>
        /// <param name="cancelCache">key whose mapping is to be removed</param>
        internal void ReduceGroup(int cancelCache)
        {
            if (this.cancelCache[PDFNames.Nums] != null)
            {
                HideAssistant(this.cancelCache[PDFNames.Nums] as PDFCosArray, cancelCache);
            }
            else
            {
                PDFCosArray kids = this.cancelCache[PDFNames.Kids] as PDFCosArray;
                // Removal uses the exact-range search, so a key outside every node's limits yields
                // a null last entry and nothing is removed.
                List<PDFCosDictionary> anNodes = AttachSymbol(kids, cancelCache);
                // The list is never empty, because a search that fails at any level still appends
                // null, which is what the check below relies on.
                PDFCosDictionary anLeafNode = anNodes[anNodes.Count - 1];
                if (anLeafNode != null)
                {
                    PDFCosArray contents = anLeafNode[PDFNames.Nums] as PDFCosArray;
                    HideAssistant(contents, cancelCache);
                }
            }
        }

        /// <summary>
        /// obtains the value associated with the specified key from this number tree.
        /// </summary>
        /// <param name="cancelCache">key whose associated object is to be returned</param>
        /// <returns>the value to which this number tree maps the specified key, or null if the number tree 
        /// contains no mapping for this key.</returns>
        internal PDFCosObject FindMenu(int cancelCache)
        {
            PDFCosObject cosObject = null;
            if (this.cancelCache[PDFNames.Nums] != null)
            {
                cosObject = ExtractPciture(this.cancelCache[PDFNames.Nums] as PDFCosArray, cancelCache);
            }
            else
            {
                PDFCosArray kids = this.cancelCache[PDFNames.Kids] as PDFCosArray;
                // Lookup also returns null when no node range contains the key, without scanning
                // any leaf.
                List<PDFCosDictionary> anNodes = AttachSymbol(kids, cancelCache);
                PDFCosDictionary anLeafNode = anNodes[anNodes.Count - 1];
                if (anLeafNode != null)
                {
                    PDFCosArray contents = anLeafNode[PDFNames.Nums] as PDFCosArray;
                    cosObject = ExtractPciture(contents, cancelCache);
                }
            }
            return cosObject;
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private void GenerateStub(PDFCosArray cancelCache, int messageLength, PDFCosObject versionEnabled)
        {
            int i = 0;
            // Nums alternates key and value, so only even indexes are keys; the scan stops at the
            // first key greater than the new one.
            for (i = 0; i < cancelCache.Length; i += 2)
            {
                if ((cancelCache[i] as PDFCosNumber).Value > messageLength)
                {
                    break;
                }
            }
            // Inserting before the first larger key keeps ascending order; an equal key goes after
            // the existing one, so duplicates are kept, not replaced. For keys 1, 5 and new key 3,
            // the pair goes in at index 2.
            cancelCache.Insert(i, new PDFCosNumber(messageLength));
            cancelCache.Insert(i + 1, versionEnabled);
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private void HideAssistant(PDFCosArray cancelCache, int messageLength)
        {
            int i = 0;
            for (i = 0; i < cancelCache.Length; i += 2)
            {
                if ((cancelCache[i] as PDFCosNumber).Value == messageLength)
                {
                    // The value is removed before its key so the key index stays valid; only the
                    // first matching pair is removed.
                    cancelCache.RemoveAt(i + 1);
                    cancelCache.RemoveAt(i + 0);
                    return;
                }
            }
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private PDFCosObject ExtractPciture(PDFCosArray cancelCache, int messageLength)
        {
            PDFCosObject value = null;
            // Keys are compared exactly and the first match wins, so a duplicate key inserted
            // later is never returned.
            for (int i = 0; i < cancelCache.Length; i += 2)
            {
                if ((cancelCache[i] as PDFCosNumber).Value == messageLength)
                {
                    value = cancelCache[i + 1];
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private List<PDFCosDictionary> NavigateTreeNode(PDFCosArray cancelCache, int messageLength)
        {
            List<PDFCosDictionary> anNodes = new List<PDFCosDictionary>();
            NavigateTreeNode(cancelCache, messageLength, anNodes);
            return anNodes;
        }

        /// <summary>
        ///  internal use only
        /// </summary>
        private void NavigateTreeNode(PDFCosArray cancelCache, int messageLength, List<PDFCosDictionary> versionEnabled)
        {
            PDFCosDictionary anNode = null;
            for (int i = 0; i < cancelCache.Length; i++)
            {
                anNode = null;
                PDFCosDictionary t = cancelCache[i] as PDFCosDictionary;
                PDFCosArray anLimits = t[PDFNames.Limits] as PDFCosArray;
                // Only the upper limit decides the descent; the lower limit is read but not
                // compared.
                double kMin = (anLimits[0] as PDFCosNumber).Value;
                int kMax = (int)(anLimits[1] as PDFCosNumber).Value;
                if (messageLength <= kMax)
                {
                    anNode = t;
                }
                else if (i == cancelCache.Length - 1)
                {
                    anNode = t;
                }
                if (anNode != null)
                {
                    versionEnabled.Add(anNode);
                    PDFCosArray kids = anNode[PDFNames.Kids] as PDFCosArray;
                    // A node without kids is treated as the leaf and ends the descent.
                    if (kids == null || kids.Length == 0)
                    {
                        break;
                    }
                    NavigateTreeNode(kids, messageLength, versionEnabled);
                    // Once a branch is chosen its siblings are skipped, so the path holds one node
                    // per level.
                    return;
                }
            }
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private void TestIcon(List<PDFCosDictionary> cancelCache, int messageLength)
        {
            for (int i = 0; i < cancelCache.Count; i++)
            {
                PDFCosArray limits = cancelCache[i][PDFNames.Limits] as PDFCosArray;
                int min = (int)((limits[0] as PDFCosNumber).Value);
                int max = (int)((limits[1] as PDFCosNumber).Value);
                // Both bounds are checked separately, so a key can widen the minimum, the maximum,
                // or neither.
                if (messageLength < min)
                {
                    (limits[0] as PDFCosNumber).Value = messageLength;
                    // The array is flagged after its numbers change in place.
                    limits.IncreasePackage = true;
                }
                if (messageLength > max)
                {
                    (limits[1] as PDFCosNumber).Value = messageLength;
                    limits.IncreasePackage = true;
                }
            }
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private List<PDFCosDictionary> AttachSymbol(PDFCosArray cancelCache, int messageLength)
        {
            List<PDFCosDictionary> anNodes = new List<PDFCosDictionary>();
            AttachSymbol(cancelCache, messageLength, anNodes);
            return anNodes;
        }

        /// <summary>
        /// internal use only
        /// </summary>
        private void AttachSymbol(PDFCosArray cancelCache, int messageLength, List<PDFCosDictionary> versionEnabled)
        {
            bool attached = false;
            for (int i = 0; i < cancelCache.Length; i++)
            {
                PDFCosDictionary t = cancelCache[i] as PDFCosDictionary;
                PDFCosArray anLimits = t[PDFNames.Limits] as PDFCosArray;
                int kMin = (int)(anLimits[0] as PDFCosNumber).Value;
                int kMax = (int)(anLimits[1] as PDFCosNumber).Value;
                // Both bounds are inclusive: with Limits [3 9], keys 3 and 9 match and 10 does
                // not.
                if (messageLength >= kMin && messageLength <= kMax)
                {
                    versionEnabled.Add(t);//add father node
                    PDFCosArray kids = t[PDFNames.Kids] as PDFCosArray;
                    if (kids != null)
                    {
                        AttachSymbol(kids, messageLength, versionEnabled);//call function recursion
                    }
                    attached = true;
                    break;
                }
            }
            if (!attached)
            {
                // A null entry marks that the key lies in no node range at this level.
                versionEnabled.Add(null);
            }
        }
    }
}
