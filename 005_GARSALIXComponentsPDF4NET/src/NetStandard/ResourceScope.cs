/*
 * Maintains a number tree. Its root holds either a flat /Nums array of alternating integer keys
 * and values, or a /Kids array of nodes, each with a /Limits pair giving its lowest and highest
 * key. AddAddin inserts a pair, ResolvePartition removes one and OpenIcon looks one up; each uses
 * the root's /Nums when present and otherwise walks /Kids. Insertion follows FindInsertPath and
 * widens /Limits along that path. Removal and lookup use FindPath, which needs the key to lie
 * inside a node's limits.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	// Represents a number tree dictionary.
	internal class ResourceScope
	{
		private PDFCosDictionary _manager;

		#region ' ctor '

		// Create new number tree dictionary.
		internal ResourceScope()
		{
			// A new tree is a root with one leaf, which has an empty /Nums and limits [0, 0].
			// Inserting key 5 reaches that leaf through the last-kid rule in FindInsertPath, and
			// UpdateLimits raises its high limit to 5; its low limit stays 0.
			PDFCosDictionaryContainer pdfCosDictionary = new PDFCosDictionaryContainer();

			pdfCosDictionary[PDFNames.Nums] = new PDFCosArray();
			
			PDFCosArray pdfCosLimits = new PDFCosArray();
			pdfCosLimits.Add(new PDFCosNumber(0));
			pdfCosLimits.Add(new PDFCosNumber(0));
			pdfCosDictionary[PDFNames.Limits] = pdfCosLimits;

			PDFCosArray pdfCosKids = new PDFCosArray();
			pdfCosKids.Add(pdfCosDictionary);
			_manager = new PDFCosDictionaryContainer();
			_manager[PDFNames.Kids] = pdfCosKids;
		}

		// Create new number tree dictionary using specified COS dictionary.
		internal ResourceScope(PDFCosDictionary manager)
		{
			_manager = manager;
		}

		#endregion ' ctor '
		#region ' internal properties '
		internal PDFCosDictionary CloneServer
		{
			get { return _manager; }
		}
		#endregion ' internal properties '

		#region ' internal methods '

		internal void AddAddin(int index, PDFCosObject obj)
		{
			if (this._manager[PDFNames.Nums] != null)
			{
				InsertEntry(this._manager[PDFNames.Nums] as PDFCosArray, index, obj);
				return;
			}
			//node structure
			PDFCosArray kids = this._manager[PDFNames.Kids] as PDFCosArray;
			// Limits are widened before the entry is added, so every node on the path covers the
			// new key afterwards.
			List<PDFCosDictionary> path = FindInsertPath(kids, index);
			UpdateLimits(path, index);
			// The last node on the path receives the entry, and an empty /Nums is created on it
			// when it has none.
			PDFCosDictionary dynamic = path[path.Count - 1];
			PDFCosArray nums = dynamic[PDFNames.Nums] as PDFCosArray;
			if (nums == null)
			{
				nums = new PDFCosArray();
				dynamic[PDFNames.Nums] = nums;
			}
			InsertEntry(nums, index, obj);
		}

		/// <summary>
		/// Only the pair is deleted; /Limits along the path keep their values after removal.
		/// </summary>
		internal void ResolvePartition(int index)
		{
			if (this._manager[PDFNames.Nums] != null)
			{
				RemoveEntry(this._manager[PDFNames.Nums] as PDFCosArray, index);
				return;
			}
			//node structure
			PDFCosArray kids = this._manager[PDFNames.Kids] as PDFCosArray;
			List<PDFCosDictionary> path = FindPath(kids, index);
			// FindPath appends null when no kid at some level covers the key, so the path is never
			// empty, and a null last node means the key is absent.
			PDFCosDictionary dynamic = path[path.Count - 1];
			if(dynamic != null)
			{
				PDFCosArray nums = dynamic[PDFNames.Nums] as PDFCosArray;
				RemoveEntry(nums, index);
			}
		}

		internal PDFCosObject OpenIcon(int index)
		{
			PDFCosObject item = null;
			if (this._manager[PDFNames.Nums] != null)
			{
				item = FindEntry(this._manager[PDFNames.Nums] as PDFCosArray, index);
			}
			else
			{
				//node structure
				PDFCosArray kids = this._manager[PDFNames.Kids] as PDFCosArray;
				List<PDFCosDictionary> path = FindPath(kids, index);
				PDFCosDictionary dynamic = path[path.Count - 1];
				if(dynamic != null)
				{
					PDFCosArray nums = dynamic[PDFNames.Nums] as PDFCosArray;
					item = FindEntry(nums, index);
				}
			}
			return item;
		}
		#endregion ' internal methods '

		#region ' private methods '
		/// <summary>
		/// Keys sit at even positions in ascending order. The new pair goes before the first key
		/// greater than index, and an equal key is passed over, so a duplicate lands after it.
		/// Example: [1, a, 4, b] with index 3 stops at position 2 and gives [1, a, 3, obj, 4, b].
		/// </summary>
		private void InsertEntry(PDFCosArray nums, int index, PDFCosObject obj)
		{
			int my_idx = 0;
			while (my_idx < nums.Length)
			{
				if (((PDFCosNumber)nums[my_idx]).Value > index)
				{
					break;
				}
				my_idx = my_idx + 2;
			}
			nums.Insert(my_idx, new PDFCosNumber(index));
			nums.Insert(my_idx + 1, obj);

		}

		/// <summary>
		/// The value is removed before its key, so my_idx still points at the key. Only the first
		/// match is removed, and a key that is not found leaves the array unchanged.
		/// </summary>
		private void RemoveEntry(PDFCosArray nums, int index)
		{
			int my_idx = 0;
			while (my_idx < nums.Length)
			{
				if (((PDFCosNumber)nums[my_idx]).Value == index)
				{
					nums.RemoveAt(my_idx + 1);
					nums.RemoveAt(my_idx);
					return;
				}
				my_idx = my_idx + 2;
			}

		}

		/// <summary>
		/// Returns the value after the first matching key, or null when the key is not present.
		/// </summary>
		private PDFCosObject FindEntry(PDFCosArray nums, int index)
		{
			PDFCosObject obj = null;
			int my_idx = 0;
			while (my_idx < nums.Length)
			{
				if (((PDFCosNumber)nums[my_idx]).Value == index)
				{
					obj = nums[my_idx + 1];
					break;
				}
				my_idx = my_idx + 2;
			}
			return obj;
		}

		private List<PDFCosDictionary> FindInsertPath(PDFCosArray kids, int index)
		{
			List<PDFCosDictionary> lastNodes = new List<PDFCosDictionary>();
			FindInsertPath(kids, index, lastNodes);
			return lastNodes;
		}

		/// <summary>
		/// Picks the first kid whose high limit is at least index, or the last kid when index
		/// exceeds every range, then descends into that kid's /Kids. The low limit is not used, so
		/// a key below all ranges goes into the first kid. A node without /Kids ends the path.
		/// </summary>
		private void FindInsertPath(PDFCosArray kids, int index, List<PDFCosDictionary> lastNodes)
		{
			PDFCosDictionary dynamic = null;
			for (int i = 0; i < kids.Length; i++)
			{
				dynamic = null;
				PDFCosDictionary kid = kids[i] as PDFCosDictionary;
				PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
				double low = ((PDFCosNumber)limits[0]).Value;
				int high = (int)((PDFCosNumber)limits[1]).Value;
				if (index <= high)
				{
					dynamic = kid;
				}
				else if (i == kids.Length - 1)
				{
					dynamic = kid;
				}
				if (dynamic != null)
				{
					lastNodes.Add(dynamic);
					PDFCosArray moreKids = dynamic[PDFNames.Kids] as PDFCosArray;
					if (moreKids == null)
					{
						break;
					}
					FindInsertPath(moreKids, index, lastNodes);
					return;
				}
			}
		}

		/// <summary>
		/// Each node on the path is widened to include index, and limits.UpdateTemplate is set on
		/// any array that changed. With limits [2, 8] and index 10, the array becomes [2, 10].
		/// </summary>
		private void UpdateLimits(List<PDFCosDictionary> path, int index)
		{
			for (int i = 0; i < path.Count; i++)
			{
				PDFCosArray limits = path[i][PDFNames.Limits] as PDFCosArray;
				int low = (int)((PDFCosNumber)limits[0]).Value;
				int high = (int)((PDFCosNumber)limits[1]).Value;
				if (index < low)
				{
					((PDFCosNumber)limits[0]).Value = index;
					limits.UpdateTemplate = true;
				}
				if (index > high)
				{
					((PDFCosNumber)limits[1]).Value = index;
					limits.UpdateTemplate = true;
				}
			}
		}

		private List<PDFCosDictionary> FindPath(PDFCosArray kids, int index)
		{
			List<PDFCosDictionary> lastNodes = new List<PDFCosDictionary>();
			FindPath(kids, index, lastNodes);
			return lastNodes;
		}

		/// <summary>
		/// Ranges are inclusive at both ends, and the first kid whose range covers the key is
		/// followed.
		/// </summary>
		private void FindPath(PDFCosArray kids, int index, List<PDFCosDictionary> lastNodes)
		{
			bool found = false;
			for (int i = 0; i < kids.Length; i++)
			{
				PDFCosDictionary kid = kids[i] as PDFCosDictionary;
				PDFCosArray limits = kid[PDFNames.Limits] as PDFCosArray;
				int low = (int)((PDFCosNumber)limits[0]).Value;
				int high = (int)((PDFCosNumber)limits[1]).Value;

				if ((index >= low) && (index <= high))
				{
					lastNodes.Add(kid);
					PDFCosArray moreKids = kid[PDFNames.Kids] as PDFCosArray;
					if (moreKids != null)
					{
						FindPath(moreKids, index, lastNodes);
					}
					found = true;
					break;
				}
			}

			if (!found)
			{
				lastNodes.Add(null);
			}
		}
		#endregion ' private methods '
	}
}
