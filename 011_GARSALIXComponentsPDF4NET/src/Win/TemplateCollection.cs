/*
 * Stores a sorted, string-keyed map as PDF dictionaries. The root holds either a flat Names array
 * of alternating key and value entries, or a Kids array of nodes whose Limits bound the keys
 * beneath them. Insert, remove and lookup each check the root's Names first; otherwise they walk
 * down the Kids by Limits to one leaf and work on its Names array. RebuildDeployment needs a root
 * Names array in sorted order, which EnableForm and then ClearTreeNode produce. Keys are compared
 * ordinally throughout.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// This class represents a name tree dictionary.
	/// </summary>
	#region TemplateCollection
	internal class TemplateCollection
	{
		#region Variables
		/// <summary>
		/// Root node; RebuildDeployment replaces it with a newly built dictionary.
		/// </summary>
		PDFCosDictionary treeRoot;
		#endregion

		#region Constructors
		/// <summary>
		/// Builds a root with Kids holding one leaf with empty Names and Limits of two empty
		/// strings. For example, inserting "b" falls to that last kid because "b" sorts after "",
		/// and ExtendLimits then raises its max to "b" while the min stays "".
		/// </summary>
		internal TemplateCollection()
		{
			PDFCosDictionaryContainer nodeContainer = new PDFCosDictionaryContainer();
			nodeContainer[PDFNames.Names] = new PDFCosArray();
			nodeContainer[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { new PDFCosString(""), new PDFCosString("") });
			PDFCosArray kidArray = new PDFCosArray();
			kidArray.Add(nodeContainer);
			treeRoot = new PDFCosDictionaryContainer();
			treeRoot[PDFNames.Kids] = kidArray;
		}
		/// <summary>
		/// Uses the given dictionary directly, so every later change is made to it.
		/// </summary>
		internal TemplateCollection(PDFCosDictionary treeRoot)
		{
			this.treeRoot = treeRoot;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the current root, which differs after RebuildDeployment; references taken
		/// earlier keep pointing at the old root.
		/// </summary>
		internal PDFCosDictionary ToggleFile
		{
			get { return treeRoot; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Inserts a key and value pair in key order. An existing key is not replaced: inserting it
		/// again adds a second pair after the first.
		/// </summary>
		internal void FreePciture(string name, PDFCosObject value)
		{
			// A root Names array takes precedence even when Kids also exists, as it does after
			// EnableForm.
			if (treeRoot[PDFNames.Names] != null)
			{
				InsertInNamesArray(treeRoot[PDFNames.Names] as PDFCosArray, name, value);
				return;
			}

			PDFCosArray kidArray = treeRoot[PDFNames.Kids] as PDFCosArray;
			List<PDFCosDictionary> searchRow = FindInsertionPath(kidArray, name);
			// Widens the Limits of every node on the path before the pair is added, so each
			// ancestor still covers the new key.
			ExtendLimits(searchRow, name);
			PDFCosDictionary grid = searchRow[searchRow.Count - 1];
			PDFCosArray sampleCollection = grid[PDFNames.Names] as PDFCosArray;
			if (sampleCollection == null)
			{
				sampleCollection = new PDFCosArray();
				grid[PDFNames.Names] = sampleCollection;
			}

			InsertInNamesArray(sampleCollection, name, value);
		}

		/// <summary>
		/// Removes the first pair with this key. A name that is not present leaves the tree
		/// unchanged.
		/// </summary>
		internal void UncheckAssembly(string name)
		{
			if (treeRoot[PDFNames.Names] != null)
			{
				RemoveFromNamesArray(treeRoot[PDFNames.Names] as PDFCosArray, name);
				return;
			}

			PDFCosArray kidArray = treeRoot[PDFNames.Kids] as PDFCosArray;
			List<PDFCosDictionary> searchRow = FindContainingPath(kidArray, name);
			PDFCosDictionary grid = searchRow[searchRow.Count - 1];
			// A null last entry means no node at some level had Limits containing the name.
			if (grid != null)
			{
				PDFCosArray sampleCollection = grid[PDFNames.Names] as PDFCosArray;
				RemoveFromNamesArray(sampleCollection, name);
			}
		}

		/// <summary>
		/// Returns the value of the first pair with this key, or null if no leaf covers it or it is
		/// absent.
		/// </summary>
		internal PDFCosObject HideAssistant(string name)
		{
			PDFCosObject url = null;
			if (treeRoot[PDFNames.Names] != null)
			{
				url = GetFromNamesArray(treeRoot[PDFNames.Names] as PDFCosArray, name);
			}
			else
			{
				PDFCosArray kidArray = treeRoot[PDFNames.Kids] as PDFCosArray;
				List<PDFCosDictionary> searchRow = FindContainingPath(kidArray, name);

				PDFCosDictionary grid = searchRow[searchRow.Count - 1];
				if (grid != null)
				{
					PDFCosArray sampleCollection = grid[PDFNames.Names] as PDFCosArray;
					url = GetFromNamesArray(sampleCollection, name);
				}
			}
			return url;
		}

		/// <summary>
		/// Appends the other tree's root pairs without sorting them. If this root has Kids and no
		/// Names array, each pair is inserted into the tree; if it has neither, the other's array
		/// object itself is shared.
		/// </summary>
		internal void ConnectAssistant(TemplateCollection other)
		{
			PDFCosArray jsArray = treeRoot[PDFNames.Names] as PDFCosArray;
			PDFCosArray jsArray2 = other.ToggleFile[PDFNames.Names] as PDFCosArray;
			if (jsArray2 != null)
			{
				if (jsArray == null && treeRoot[PDFNames.Kids] != null)
				{
					for (int i = 0; i + 1 < jsArray2.Length; i += 2)
						FreePciture((jsArray2[i] as PDFCosString).Value, jsArray2[i + 1]);
				}
				else if (jsArray == null)
					treeRoot[PDFNames.Names] = jsArray2;
				else
					jsArray.AddRange(jsArray2);
			}
		}

		#region insert to dictionary
		/// <summary>
		/// Inserts before the first key that sorts after name. With ["a",x,"c",y] and "b", the scan
		/// stops at index 2 and gives a,b,c; equal keys stay ahead of the new pair.
		/// </summary>
		private void InsertInNamesArray(PDFCosArray namesArray, string name, PDFCosObject value)
		{
			int index = 0;
			for (index = 0; index < namesArray.Length; index += 2)
			{
				if (string.CompareOrdinal((namesArray[index] as PDFCosString).Value, name) > 0)
					break;
			}

			namesArray.Insert(index, new PDFCosString(name));
			namesArray.Insert(index + 1, value);
		}
		#endregion

		#region remove from dictionary
		private void RemoveFromNamesArray(PDFCosArray namesArray, string name)
		{
			int index = 0;
			for (index = 0; index < namesArray.Length; index += 2)
			{
				if (string.CompareOrdinal((namesArray[index] as PDFCosString).Value, name) == 0)
				{
					// The value goes first so that the key is still at index; removing the key
					// first would shift the value down into index.
					namesArray.RemoveAt(index + 1);
					namesArray.RemoveAt(index);
					break;
				}
			}
		}
		#endregion

		#region get from dictionary
		private PDFCosObject GetFromNamesArray(PDFCosArray namesArray, string name)
		{
			PDFCosObject url = null;
			for (int index = 0; index < namesArray.Length; index += 2)
			{
				if (string.CompareOrdinal((namesArray[index] as PDFCosString).Value, name) == 0)
				{
					url = namesArray[index + 1];
					break;
				}
			}
			return url;
		}
		#endregion

		#region search for leaf to insert into
		/// <summary>
		/// Returns the chain of nodes from the top-level kid down to the chosen leaf.
		/// </summary>
		private List<PDFCosDictionary> FindInsertionPath(PDFCosArray kids, string name)
		{
			List<PDFCosDictionary> path = new List<PDFCosDictionary>();
			FindInsertionPath(kids, name, path);
			return path;
		}
		private void FindInsertionPath(PDFCosArray kids, string name, List<PDFCosDictionary> path)
		{
			PDFCosDictionary node = null;
			for (int index = 0; index < kids.Length; ++index)
			{
				node = null;
				PDFCosDictionary nodeDictionary = kids[index] as PDFCosDictionary;
				PDFCosArray nodeLimits = nodeDictionary[PDFNames.Limits] as PDFCosArray;
				string min = (nodeLimits[0] as PDFCosString).Value;
				string max = (nodeLimits[1] as PDFCosString).Value;
				// Takes the first kid whose max is not below name; a name above every max goes to
				// the last kid, whose Limits ExtendLimits then stretches.
				if (string.CompareOrdinal(name, max) <= 0)
				{
					node = nodeDictionary;
				}
				else if (index == kids.Length - 1)
				{
					node = nodeDictionary;
				}
				if (node != null)
				{
					path.Add(node);
					PDFCosArray kidArray = node[PDFNames.Kids] as PDFCosArray;
					if (kidArray == null)
						break;
					// Only one child is followed, so the path has exactly one node per level.
					FindInsertionPath(kidArray, name, path);
					return;
				}
			}
		}
		#endregion

		#region change limits on the way down
		private void ExtendLimits(List<PDFCosDictionary> path, string name)
		{
			for (int index = 0; index < path.Count; ++index)
			{
				PDFCosArray nodeLimits = path[index][PDFNames.Limits] as PDFCosArray;
				string min = (nodeLimits[0] as PDFCosString).Value;
				string max = (nodeLimits[1] as PDFCosString).Value;
				if (string.CompareOrdinal(name, min) < 0)
				{
					nodeLimits[0] = new PDFCosString(name);
					// SaveReference is set only on a Limits array whose bounds have changed.
					nodeLimits.SaveReference = true;
				}

				if (string.CompareOrdinal(name, max) > 0)
				{
					nodeLimits[1] = new PDFCosString(name);
					nodeLimits.SaveReference = true;
				}
			}
		}
		#endregion

		#region search for leaf containing the name
		private List<PDFCosDictionary> FindContainingPath(PDFCosArray kids, string name)
		{
			List<PDFCosDictionary> path = new List<PDFCosDictionary>();
			FindContainingPath(kids, name, path);
			return path;
		}
		/// <summary>
		/// Follows the first kid whose inclusive Limits hold name. A level with no such kid appends
		/// null, so the returned list is never empty.
		/// </summary>
		private void FindContainingPath(PDFCosArray kids, string name, List<PDFCosDictionary> path)
		{
			bool found = false;
			for (int index = 0; index < kids.Length; ++index)
			{
				PDFCosDictionary nodeDictionary = kids[index] as PDFCosDictionary;
				PDFCosArray nodeLimits = nodeDictionary[PDFNames.Limits] as PDFCosArray;
				string min = (nodeLimits[0] as PDFCosString).Value;
				string max = (nodeLimits[1] as PDFCosString).Value;
				if (string.CompareOrdinal(name, min) >= 0)
				{
					if (string.CompareOrdinal(name, max) <= 0)
					{
						path.Add(nodeDictionary);
						PDFCosArray kidArray = nodeDictionary[PDFNames.Kids] as PDFCosArray;
						if (kidArray != null)
						{
							FindContainingPath(kidArray, name, path);
						}
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				path.Add(null);
			}
		}
		#endregion

		/// <summary>
		/// Flattens every valid pair in the tree into a new Names array on the root. Kids stays in
		/// place, but later operations see Names first.
		/// </summary>
		internal void EnableForm()
		{
			PDFCosArray newArray = new PDFCosArray();
			CollectNames(newArray, treeRoot);
			treeRoot[PDFNames.Names] = newArray;
		}

		/// <summary>
		/// Depth-first: a node's own pairs come before those of its kids, in kid order, so the
		/// result is not necessarily sorted.
		/// </summary>
		private void CollectNames(PDFCosArray target, PDFCosDictionary node)
		{
			PDFCosArray namesArray = node[PDFNames.Names] as PDFCosArray;
			if (namesArray != null)
			{
				int count = namesArray.Length / 2;
				PDFCosString name = null;
				PDFCosDictionary dictionaryObject = null;
				for (int index = 0; index < count; ++index)
				{
					name = namesArray[2 * index] as PDFCosString;
					dictionaryObject = namesArray[2 * index + 1] as PDFCosDictionary;
					// Pairs whose key is not a string or whose value is not a dictionary are
					// dropped.
					if (name != null && dictionaryObject != null)
					{
						target.Add(name);
						target.Add(dictionaryObject);
					}
				}
			}
			PDFCosArray kidsArray = node[PDFNames.Kids] as PDFCosArray;
			if (kidsArray != null)
			{
				for (int index = 0; index < kidsArray.Length; index++)
				{
					PDFCosDictionary dictionaryObject = kidsArray[index] as PDFCosDictionary;
					CollectNames(target, dictionaryObject);
				}
			}
		}

		/// <summary>
		/// True when the root Names array has any entries; the root must have Names.
		/// </summary>
		internal bool SearchRegistry()
		{
			return (treeRoot[PDFNames.Names] as PDFCosArray).Length > 0;
		}

		/// <summary>
		/// Bubble-sorts the root's pairs by key, moving each key together with its value, and
		/// repeats passes until one makes no swap.
		/// </summary>
		internal void ClearTreeNode()
		{
			PDFCosArray namesArray = treeRoot[PDFNames.Names] as PDFCosArray;
			bool sorted = false;
			while (!sorted)
			{
				sorted = true;
				for (int i = 2; i < namesArray.Length; i += 2)
				{
					if (string.CompareOrdinal((namesArray[i - 2] as PDFCosString).Value, (namesArray[i] as PDFCosString).Value) > 0)
					{
						PDFCosObject tempPair = namesArray[i - 2];
						namesArray[i - 2] = namesArray[i];
						namesArray[i] = tempPair;

						tempPair = namesArray[i - 1];
						namesArray[i - 1] = namesArray[i + 1];
						namesArray[i + 1] = tempPair;
						sorted = false;
					}
				}
			}
		}

		/// <summary>
		/// Splits the sorted root pairs into leaves of nodeSize pairs, then groups nodes nodeSize
		/// at a time into parent levels until one node remains as the new root.
		/// </summary>
		internal void RebuildDeployment(int nodeSize)
		{
			PDFCosArray namesArray = treeRoot[PDFNames.Names] as PDFCosArray;
			int count = namesArray.Length / 2;
			List<PDFCosDictionaryContainer> oldNodes = new List<PDFCosDictionaryContainer>();
			List<PDFCosDictionaryContainer> newNodes = new List<PDFCosDictionaryContainer>();
			PDFCosArray newNamesArray = new PDFCosArray();
			PDFCosDictionaryContainer newNode = new PDFCosDictionaryContainer(
				new PDFCosObject[] { PDFNames.Names, newNamesArray });
			for (int index = 0; index < count; ++index)
			{
				// Closes the current leaf every nodeSize pairs. With 5 pairs and nodeSize 2,
				// leaves hold pairs 0–1, 2–3 and 4.
				if (index != 0 && index % nodeSize == 0)
				{
					// Limits reuse the leaf's first and last key objects.
					newNode[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { newNamesArray[0], newNamesArray[newNamesArray.Length - 2] });
					oldNodes.Add(newNode);
					newNode = null;
					if (index < count)
					{
						newNamesArray = new PDFCosArray();
						newNode = new PDFCosDictionaryContainer(new PDFCosObject[]{PDFNames.Names, newNamesArray});
					}
				}

				newNamesArray.Add(namesArray[2 * index]);
				newNamesArray.Add(namesArray[2 * index + 1]);
			}

			if (newNode != null)
			{
				// A lone leaf gets no Limits, because it becomes the root itself. With zero pairs,
				// the root is a leaf with an empty Names array.
				if (oldNodes.Count > 0)
					newNode[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { newNamesArray[0], newNamesArray[newNamesArray.Length - 2] });
				oldNodes.Add(newNode);
			}

			// Each pass reduces the count of nodes by about a factor of nodeSize. Three leaves
			// with nodeSize 2 become two parents, then one root.
			while (oldNodes.Count > 1)
			{
				PDFCosArray newKidsArray = new PDFCosArray();
				newNode = new PDFCosDictionaryContainer(
					new PDFCosObject[] { PDFNames.Kids, newKidsArray });
				for (int index = 0; index < oldNodes.Count; ++index)
				{
					if (index != 0 && index % nodeSize == 0)
					{
						// A parent's min is its first kid's min and its max is its last kid's max,
						// which holds because the kids are in key order.
						PDFCosString min = ((newKidsArray[0] as PDFCosDictionary)[PDFNames.Limits]
							as PDFCosArray)[0] as PDFCosString;
						PDFCosString max = ((newKidsArray[newKidsArray.Length - 1] as PDFCosDictionary)[PDFNames.
							Limits]
							as PDFCosArray)[1] as PDFCosString;
						newNode[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { min, max });
						newNodes.Add(newNode);
						newNode = null;
						if (index < oldNodes.Count)
						{
							newKidsArray = new PDFCosArray();
							newNode = new PDFCosDictionaryContainer(new PDFCosObject[] { PDFNames.Kids, newKidsArray });
						}
					}

					newKidsArray.Add(oldNodes[index]);
				}

				if (newNode != null)
				{
					PDFCosString min = ((newKidsArray[0] as PDFCosDictionary)[PDFNames.Limits]
						as PDFCosArray)[0] as PDFCosString;
					PDFCosString max = ((newKidsArray[newKidsArray.Length - 1] as PDFCosDictionary)[PDFNames.Limits]
						as PDFCosArray)[1] as PDFCosString;
					newNode[PDFNames.Limits] = new PDFCosArray(new PDFCosObject[] { min, max });
					newNodes.Add(newNode);
				}

				oldNodes = newNodes;
				newNodes = new List<PDFCosDictionaryContainer>();
			}

			// The top node of the last level replaces the root; in the multi-level case it keeps
			// its own Limits.
			treeRoot = oldNodes[0];
		}
		#endregion
	}
	#endregion
}
