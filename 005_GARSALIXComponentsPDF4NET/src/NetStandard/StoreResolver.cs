/*
 * Maintains a PDF name tree of `PDFCosDictionary` nodes, where each node holds either a flat
 * `/Names` array of alternating string keys and values, or `/Kids` whose `/Limits` give the lowest
 * and highest key below them. Insert, remove and lookup first use a `/Names` array on the root if
 * there is one; otherwise they walk `/Kids` by comparing keys ordinally against `/Limits`.
 * Insertion widens the limits of every node on its path. For rebuilding, `HideActivator` flattens
 * the tree into a root `/Names` array, `UnregisterDisk` sorts that array, and `CleanProject`
 * regroups it into a new tree with a fixed fan-out. `ChangeMemory`, `UnregisterDisk` and
 * `CleanProject` all need a root `/Names` array.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
	/// <see cref="GARSALIX.Components.PDF4NET.NetStandard.StoreResolver"/> represents a name tree where keys are strings and values are arrays of name-value-pairs.
	/// </summary>
    internal class StoreResolver
	{
		/// <summary>
		/// Root node of the tree; `CleanProject` replaces it with a newly built root.
		/// </summary>
		private PDFCosDictionary activeManager;

		/// <summary>
		/// Creates a new instance of <see cref="GARSALIX.Components.PDF4NET.NetStandard.StoreResolver"/> class.
		/// </summary>
        internal StoreResolver()
		{
			// Starts as a root whose `/Kids` holds one leaf with an empty `/Names` array and
			// two-entry `/Limits`, so the first insertion descends into that leaf.
			PDFCosDictionary array = new PDFCosDictionaryContainer();
			array[PDFNames.Names] = new PDFCosArray();
			array[PDFNames.Limits] = new PDFCosArray (new PDFCosObject[]{new PDFCosString(""), new PDFCosString("")});
			
			PDFCosArray kids = new PDFCosArray();
			kids.Add(array);

			this.activeManager = new PDFCosDictionaryContainer();
			this.activeManager[PDFNames.Kids] = kids;
		}
		/// <summary>
		/// Creates a new instance of <see cref="GARSALIX.Components.PDF4NET.NetStandard.StoreResolver"/> class.
		/// </summary>
		/// <param name="activeManager"><see cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary"/> object which represents a name tree where keys are strings and values of name-value-pairs.</param>
        internal StoreResolver(PDFCosDictionary activeManager)
		{
			this.activeManager = activeManager;
		}

		/// <summary>
		/// This method returns a <see cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary"/> object.
		/// </summary>
        internal PDFCosDictionary CloneServer
		{
			get{return this.activeManager;}
		}

		/// <summary>
		/// This method add/inserts a new <see cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject"/> object into an existing name tree.
		/// </summary>
		/// <param name="activeManager">Name string to be represented in the name tree.</param>
		/// <param name="parentSyncObject"><see cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject"/> object to be add/inserted in a name tree.</param>
        internal void AddAddin(string activeManager, PDFCosObject parentSyncObject)
		{
			// A flat tree keeps all pairs on the root, so the pair is inserted there in sorted
			// position and no limits need updating.
			if (this.activeManager[PDFNames.Names] != null)
			{
				this.ClearEditor(this.activeManager[PDFNames.Names] as PDFCosArray, activeManager, parentSyncObject);
				return;
			}

			PDFCosArray kids = this.activeManager[PDFNames.Kids] as PDFCosArray;
			// Collects the chosen node at each level from top to bottom, then widens every node's
			// `/Limits` to include the new key before inserting into the deepest node.
			List<PDFCosDictionary> results = this.ConnectQueue(kids, activeManager);
			this.BuildTextFile(results, activeManager);
			PDFCosDictionary result = results[results.Count - 1];
			PDFCosArray names = result[PDFNames.Names] as PDFCosArray;

			// The deepest node may be an intermediate node with no `/Names` array; one is created
			// there to receive the pair.
			if (names == null)
			{
				names = new PDFCosArray();
				result[PDFNames.Names] = names;
			}
			this.ClearEditor(names, activeManager, parentSyncObject);
		}

		/// <summary>
		/// This method removes a name-value-pair from an existing name tree.
		/// </summary>
		/// <param name="activeManager">Name string representing the name-value-pair to be removed from a name tree.</param>
        internal void ResolvePartition(string activeManager)
		{
			if (this.activeManager[PDFNames.Names] != null)
			{
				this.UncheckForm(this.activeManager[PDFNames.Names] as PDFCosArray, activeManager);
				return;
			}

			PDFCosArray kids = this.activeManager[PDFNames.Kids] as PDFCosArray;

			// `ConnectResource` always adds at least one entry, so the last element exists; it is
			// null when some level has no kid whose limits contain the key.
			List<PDFCosDictionary> results = this.ConnectResource(kids, activeManager);
			PDFCosDictionary result = results[results.Count - 1];
			if (result != null)
			{
				PDFCosArray names = result[PDFNames.Names] as PDFCosArray;
				// A key that is absent from the leaf is ignored by `UncheckForm`.
				this.UncheckForm(names, activeManager);
			}
		}

		/// <summary>
		/// This method Gets <see cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject"/> object corresponding to the name representing it in a name tree.
		/// </summary>
		/// <param name="activeManager">Name string to look for in a name tree</param>
        internal PDFCosObject OpenIcon(string activeManager)
		{
			PDFCosObject names = null;

			// Returns null when the key is absent, including when no leaf's limits cover it.
			if (this.activeManager[PDFNames.Names] != null)
				names = this.AddProcess(this.activeManager[PDFNames.Names] as PDFCosArray, activeManager);
			else
			{
				PDFCosArray kids = this.activeManager[PDFNames.Kids] as PDFCosArray;
				List<PDFCosDictionary> results = this.ConnectResource(kids, activeManager);

				PDFCosDictionary result = results[results.Count - 1];
				if (result != null)
				{
                    PDFCosArray array = result[PDFNames.Names] as PDFCosArray;
					names = AddProcess(array, activeManager);
				}
			}
			return names;
		}

		/// <summary>
		/// This method merge two name trees.
		/// </summary>
		/// <param name="activeManager"><see cref="GARSALIX.Components.PDF4NET.NetStandard.StoreResolver"/> object value to be merged with the current name tree.</param>
        internal void ResolveDisk(StoreResolver activeManager)
		{
            // Only the two roots' flat `/Names` arrays are merged; when this tree has none, it
            // takes the other tree's array object directly, and otherwise the other pairs are
            // appended unsorted after its own.
            PDFCosArray names = this.activeManager[PDFNames.Names] as PDFCosArray;
            PDFCosArray _names = activeManager.CloneServer[PDFNames.Names] as PDFCosArray;

            if (_names != null)
            {
                if (names == null)
                    this.activeManager[PDFNames.Names] = _names;
                else
                    names.AddRange(_names);
            }
		}

        /// <summary>
        /// Keeps keys ordinally sorted by inserting the pair before the first larger key; equal
        /// keys go after existing ones. Example: inserting "b" into [a,x,c,y] stops at i=2 because
        /// "c" &gt; "b", giving [a,x,b,v,c,y].
        /// </summary>
        private void ClearEditor(PDFCosArray activeManager, string parentSyncObject, PDFCosObject currentHandler)
		{
			int i = 0;
			i = 0;
			while (i < activeManager.Length)
			{
				if (String.CompareOrdinal(((PDFCosString)activeManager[i]).Value,parentSyncObject) > 0)
					break;
				i += 2;
			}
			activeManager.Insert(i,new PDFCosString(parentSyncObject));
			activeManager.Insert(i + 1,currentHandler);
		}

		/// <summary>
		/// Removes only the first matching pair; the value at i+1 is removed before the key at i so
		/// that index i still points at the key.
		/// </summary>
		private void UncheckForm(PDFCosArray activeManager, string parentSyncObject)
		{
			int i = 0;
			for (i = 0; i < activeManager.Length;i +=2)
			{
				if (String.CompareOrdinal(((PDFCosString)activeManager[i]).Value, parentSyncObject) == 0)
				{
					activeManager.RemoveAt(i + 1);
					activeManager.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Linear scan over the keys at even indexes; the value is the entry just after the first
		/// key that matches exactly.
		/// </summary>
		private PDFCosObject AddProcess(PDFCosArray activeManager, string parentSyncObject)
		{
			PDFCosObject cosObject = null;
			int i = 0;
			i = 0;
			while (i < activeManager.Length)
			{
				if (String.CompareOrdinal(((PDFCosString)activeManager[i]).Value, parentSyncObject) == 0)
				{
					cosObject = activeManager[i + 1];
					break;
				}
				i += 2;
			}
			return cosObject;
		}

		private List<PDFCosDictionary> ConnectQueue(PDFCosArray activeManager, string parentSyncObject)
		{
			List<PDFCosDictionary> results = new List<PDFCosDictionary>();
			this.ConnectQueue(activeManager,parentSyncObject,results);
			return results;
		}

		/// <summary>
		/// At each level it picks the first kid whose upper limit is not below the key, or the last
		/// kid if none is. Example: for kids [a..c] and [e..g], key "d" picks the second kid, and
		/// key "h" also picks the second kid because it is the last.
		/// </summary>
		private void ConnectQueue(PDFCosArray activeManager, string parentSyncObject, List<PDFCosDictionary> currentHandler)
		{
			PDFCosDictionary result = null;
			for (int i = 0; i < activeManager.Length; i++)
			{
				result = null;
				PDFCosDictionary kid = activeManager[i] as PDFCosDictionary;
				PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
				string firstLimit = (limits[0] as PDFCosString).Value;
				string secondLimit = (limits[1] as PDFCosString).Value;
				if (String.CompareOrdinal(parentSyncObject, secondLimit) <= 0)
					result = kid;
				else if (i == activeManager.Length - 1)
					result = kid;

				if (result != null)
				{
					currentHandler.Add(result);
					PDFCosArray kids = result[PDFNames.Kids] as PDFCosArray;
					if (kids == null)
						break;
					this.ConnectQueue(kids, parentSyncObject, currentHandler);
					break;
				}
			}
		}

		/// <summary>
		/// Stretches each node's `/Limits` so the key falls inside them. Example: limits [e,g] with
		/// key "d" become [d,g]. `UpdateTemplate` is set on the changed array so that it is written
		/// again.
		/// </summary>
		private void BuildTextFile(List<PDFCosDictionary> activeManager, string parentSyncObject)
		{
			for (int i = 0; i < activeManager.Count; i++)
			{
				PDFCosArray limits = activeManager[i][PDFNames.Limits] as PDFCosArray;
				string firstLimit = (limits[0] as PDFCosString).Value;
				string secondLimit = (limits[1] as PDFCosString).Value;
				if (String.CompareOrdinal(parentSyncObject, firstLimit) < 0)
				{
					limits[0] = new PDFCosString(parentSyncObject);
					limits.UpdateTemplate = true;
				}

				if (String.CompareOrdinal(parentSyncObject, secondLimit) > 0)
				{
					limits[1] = new PDFCosString(parentSyncObject);
					limits.UpdateTemplate = true;
				}
			}
		}

		private List<PDFCosDictionary> ConnectResource(PDFCosArray activeManager, string parentSyncObject)
		{
			List<PDFCosDictionary> results = new List<PDFCosDictionary>();
			this.ConnectResource(activeManager,parentSyncObject,results);
			return results;
		}

		/// <summary>
		/// Unlike the insertion walk, this only follows a kid whose limits contain the key
		/// inclusively; when none does, a null is added at that level and the descent stops.
		/// </summary>
		private void ConnectResource(PDFCosArray activeManager, string parentSyncObject, List<PDFCosDictionary> currentHandler)
		{
			bool found = false;
			for (int i = 0; i < activeManager.Length; i++)
			{
				PDFCosDictionary kid = activeManager[i] as PDFCosDictionary;
				PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
				string firstLimit = (limits[0] as PDFCosString).Value;
				string secondLimit = (limits[1] as PDFCosString).Value;
				if (String.CompareOrdinal(parentSyncObject, firstLimit) >= 0 && String.CompareOrdinal(parentSyncObject, secondLimit) <= 0)
				{
					currentHandler.Add(kid);
					PDFCosArray kids = kid[PDFNames.Kids] as PDFCosArray;

					if (kids != null)
						this.ConnectResource(kids, parentSyncObject, currentHandler);
					found = true;
					break;
				}
			}
			if (found == false)
				currentHandler.Add(null);
		}

        /// <summary>
        /// Rebuilds the root's `/Names` from every pair found anywhere in the tree; the root's
        /// `/Kids` entry is left in place, but lookups now use `/Names` first.
        /// </summary>
        internal void HideActivator()
        {
            PDFCosArray names = new PDFCosArray();
            this.ResolveContext(names, this.activeManager);
            this.activeManager[PDFNames.Names] = names;
        }

        /// <summary>
        /// Visits a node's own pairs before its kids, depth first, and keeps only pairs whose key
        /// is a string and whose value is a dictionary.
        /// </summary>
        private void ResolveContext(PDFCosArray activeManager, PDFCosDictionary parentSyncObject)
        {
            PDFCosArray names = parentSyncObject[PDFNames.Names] as PDFCosArray;
            if (names != null)
            {
                int count = names.Length / 2;
                for (int i = 0; i < count; i++)
                {
                    PDFCosString sKey = names[2 * i] as PDFCosString;
                    PDFCosDictionary oValue = names[2 * i + 1] as PDFCosDictionary;
                    if (sKey != null && oValue != null)
                    {
                        activeManager.Add(sKey);
                        activeManager.Add(oValue);
                    }
                }
            }

            PDFCosArray allKids = parentSyncObject[PDFNames.Kids] as PDFCosArray;
            if (allKids != null)
            {
                for (int i = 0; i < allKids.Length; i++)
                {
                    PDFCosDictionary kid = allKids[i] as PDFCosDictionary;
                    this.ResolveContext(activeManager, kid);
                }
            }
        }

        /// <summary>
        /// The root must have a `/Names` array; returns whether it holds any pair.
        /// </summary>
        internal bool ChangeMemory()
        {
            PDFCosArray names = this.activeManager[PDFNames.Names] as PDFCosArray;
            return (names.Length > 0);
        }

		/// <summary>
		/// Bubble sort over key positions, moving each value together with its key; passes repeat
		/// until one makes no swap, which leaves the keys in ordinal order.
		/// </summary>
		internal void UnregisterDisk()
		{
			PDFCosArray names = activeManager[PDFNames.Names] as PDFCosArray;
			bool finished = false;
			while (!finished)
			{
				finished = true;
				for (int i = 2; i < names.Length; i+=2)
				{
					if (String.CompareOrdinal((names[i - 2] as PDFCosString).Value, (names[i] as PDFCosString).Value) > 0)
					{
						PDFCosObject cosObject = names[i - 2];
						names[i - 2] = names[i];
						names[i] = cosObject;

						cosObject = names[i - 1];
						names[i - 1] = names[i + 1];
						names[i + 1] = cosObject;

						finished = false;
					}
				}
			}
		}



		/// <summary>
		/// Regroups the sorted root `/Names` into leaves of at most `activeManager` pairs, then
		/// groups nodes `activeManager` at a time per level until one node remains. Example: 5
		/// pairs with `activeManager` 2 give leaves of 2, 2 and 1 pairs, then 2 nodes, then 1 root.
		/// </summary>
		internal void CleanProject(int activeManager)
		{
			// create 1st level leaves
			PDFCosArray names = this.activeManager[PDFNames.Names] as PDFCosArray;
			int itemCount = names.Length / 2;
			List<PDFCosDictionaryContainer> tempLeaves1 = new List<PDFCosDictionaryContainer>();
			List<PDFCosDictionaryContainer> tempLeaves2 = new List<PDFCosDictionaryContainer>();

			PDFCosArray cosNames = new PDFCosArray();
			PDFCosDictionaryContainer leaf = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, cosNames });

            for (int i = 0; i < itemCount; i++)
			{
				// `activeManager` must be at least 1; each multiple of it closes the current leaf
				// before the next pair is added.
				if (i != 0 && i % activeManager == 0)
				{
					// A leaf's limits are its first key and its last key, which sits at `Length -
					// 2` because values fill the odd positions.
					leaf[PDFNames.Limits] = new PDFCosArray (new PDFCosObject[]{cosNames[0], cosNames[cosNames.Length - 2]});
					tempLeaves1.Add(leaf);
					leaf = null;
					if (i < itemCount)
					{
						cosNames = new PDFCosArray();
						leaf = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Names, cosNames });
					}
				}
				
				cosNames.Add(names[2 * i]);
				cosNames.Add(names[2 * i + 1]);
			}
			// The final, partly filled leaf gets its Limits entry too, unless it is the only leaf
			// and so becomes the root, which has no Limits.
			if (leaf != null)
			{
				if (tempLeaves1.Count > 0)
					leaf[PDFNames.Limits] = new PDFCosArray (new PDFCosObject[]{cosNames[0], cosNames[cosNames.Length - 2]});
				tempLeaves1.Add(leaf);
			}

			// create #.. level leaves
			while (tempLeaves1.Count > 1)
			{
				// Each pass builds one parent level, taking each node's limits from the first
				// child's low limit and the last child's high limit.
				PDFCosArray subLeaves = new PDFCosArray();
				leaf = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Kids, subLeaves });

				for (int i = 0; i < tempLeaves1.Count; i++)
				{
					if (i != 0 && i % activeManager == 0)
					{
						PDFCosString first = ((subLeaves[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
						PDFCosString second = ((subLeaves[subLeaves.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;
						leaf[PDFNames.Limits] = new PDFCosArray (new PDFCosObject[]{first, second});
						tempLeaves2.Add(leaf);
						leaf = null;
						if (i < tempLeaves1.Count)
						{
							subLeaves = new PDFCosArray();
							leaf = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Kids, subLeaves });
						}
					}
				
					subLeaves.Add(tempLeaves1[i]);
				}
				if (leaf != null)
				{
					PDFCosString first = ((subLeaves[0] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[0] as PDFCosString;
					PDFCosString second = ((subLeaves[subLeaves.Length - 1] as PDFCosDictionary)[PDFNames.Limits] as PDFCosArray)[1] as PDFCosString;
					leaf[PDFNames.Limits] = new PDFCosArray (new PDFCosObject[]{first, second});
					tempLeaves2.Add(leaf);
				}
				tempLeaves1 = tempLeaves2;
				tempLeaves2 = new List<PDFCosDictionaryContainer>();
			}

            // The new root replaces the old root dictionary, so entries on the old root other than
            // the pairs are not carried over.
            this.activeManager = tempLeaves1[0];
		}

	}
}
