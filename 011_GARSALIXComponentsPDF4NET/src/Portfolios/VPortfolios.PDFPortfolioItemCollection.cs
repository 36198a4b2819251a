/*
 * Holds the portfolio's items in a .NET collection and in a flat COS array of alternating name
 * string and file specification, so item i sits at array positions 2i and 2i+1. On load, the
 * constructor flattens the EmbeddedFiles name tree, reached through the Names dictionary, into
 * that array and wraps each pair. Every insert, replace, remove and clear is applied to both
 * stores. BeforeWriting converts each name and then sorts the items by ordinal order of their
 * names.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
	/// <summary>
	/// Represents the items in a portfolio.
	/// </summary>
	public class PDFPortfolioItemCollection : System.Collections.ObjectModel.Collection<PDFPortfolioItem>
	{
		//the names array holding the items of this collection
		PDFCosArray _itemsArray;
		//---------------------------------------------------------------------
		internal PDFPortfolioItemCollection(PDFCosDictionary collection)
		{
			//search for EmbeddedFiles array
			PDFCosDictionary names = collection[PDFNames.Names] as PDFCosDictionary;
			// A missing Names or EmbeddedFiles entry leaves _itemsArray null, so an empty array is
			// created next.
			if (names != null)
			{
				PDFCosDictionary embeddedFiles = names[PDFNames.EmbeddedFiles] as PDFCosDictionary;
				if (embeddedFiles != null)
				{
					_itemsArray = FlattenNameTree(embeddedFiles);
				}
			}

			//if no items have been found, create new
			if (_itemsArray == null)
				_itemsArray = new PDFCosArray();

			//add items in array to collection
			for (int i = 0; i < _itemsArray.Length; i += 2)
			{
				// Pairs are read two at a time, for example array position 4 becomes item index 2;
				// the base insert avoids adding the pair to the array a second time.
				PDFPortfolioItem item = new PDFPortfolioItem(_itemsArray[i + 1] as PDFCosDictionary);
				item.CosString = _itemsArray[i] as PDFCosString;
				base.InsertItem(i / 2, item);
			}
		}
		//---------------------------------------------------------------------
		//Only for internal use.
		internal PDFCosArray ItemsArray
		{
			get { return _itemsArray; }
		}
		//---------------------------------------------------------------------
		//This method flatens a name tree and returns the results as array
		//of file specifications.
		PDFCosArray FlattenNameTree(PDFCosDictionary nameTree)
		{
			PDFCosArray flatTree = new PDFCosArray();

			this.FlattenHelper(flatTree, nameTree);

			return flatTree;
		}
		//---------------------------------------------------------------------
		void FlattenHelper(PDFCosArray flatTree, PDFCosDictionary nameTree)
		{
			// Nodes are tracked by reference, so a node reached twice is read once and a cycle in
			// Kids cannot loop forever.
			List<PDFCosDictionary> visited = new List<PDFCosDictionary>();
			Stack<PDFCosDictionary> pending = new Stack<PDFCosDictionary>();
			pending.Push(nameTree);

			while (pending.Count > 0)
			{
				PDFCosDictionary node = pending.Pop();
				if (node != null)
				{
					if (IsVisited(visited, node))
						continue;
					visited.Add(node);
				}

				PDFCosArray names = node[PDFNames.Names] as PDFCosArray;

				if (names != null)
				{
					for (int i = 0; i < names.Length; i += 2)
					{
						PDFCosString key = names[i] as PDFCosString;
						PDFCosDictionary val = names[i + 1] as PDFCosDictionary;

						// Pairs whose value is not a dictionary are dropped and never become
						// items.
						if (val != null)
						{
							flatTree.Add(key);
							flatTree.Add(val);
						}
					}
				}

				PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
				if (kids != null)
				{
					// Kids are pushed last to first so they pop in array order, keeping the tree's
					// left-to-right name order in the flat array.
					for (int i = kids.Length - 1; i >= 0; i--)
					{
						PDFCosDictionary child = kids[i] as PDFCosDictionary;
						pending.Push(child);
					}
				}
			}
		}
		//---------------------------------------------------------------------
		private static bool IsVisited(List<PDFCosDictionary> visited, PDFCosDictionary node)
		{
			for (int i = 0; i < visited.Count; i++)
			{
				if (object.ReferenceEquals(visited[i], node))
					return true;
			}
			return false;
		}
		//---------------------------------------------------------------------
		protected override void InsertItem(int index, PDFPortfolioItem newItem)
		{
			// An item already in the collection is ignored without error.
			if (this.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);

				if (string.IsNullOrEmpty(newItem.CosString.Value))
					newItem.CosString.Value = DateTime.Now.Ticks.ToString() + this.Count.ToString();

				// The item's own string and dictionary objects go into the array, so later renames
				// change the array in place.
				_itemsArray.Insert(index * 2, newItem.CosString);
				_itemsArray.Insert(index * 2 + 1, newItem.FileStreamSpec.CosDictionary);
			}
		}
		//---------------------------------------------------------------------
		protected override void SetItem(int index, PDFPortfolioItem newItem)
		{
			base.SetItem(index, newItem);

			_itemsArray[index * 2] = newItem.CosString;
			_itemsArray[index * 2 + 1] = newItem.FileStreamSpec.CosDictionary;
		}
		//---------------------------------------------------------------------
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);

			// Removes the higher position first, so 2i still points at the name; for index 1,
			// position 3 is removed, then position 2.
			_itemsArray.RemoveAt(index * 2 + 1);
			_itemsArray.RemoveAt(index * 2);
		}
		//---------------------------------------------------------------------
		protected override void ClearItems()
		{
			// Only the array is emptied here; the item wrappers themselves are left unchanged.
			_itemsArray.Clear();

			base.ClearItems();
		}
		//---------------------------------------------------------------------
		internal void BeforeWriting()
		{
			NameConverter fm = NameConverter.Default;

			// convert the names and sort the items by CosString
			for (int i = 0; i < this.Count; i++)
			{
				this[i].CosString.Value = fm.ConvertName(fm.PrepareName(this[i].CosString.Value));
			}

			bool swapped = false;

			// Bubble sort that repeats passes until one pass makes no swap; each swap runs
			// SetItem, so the array pairs move with the items.
			while (!swapped)
			{
				swapped = true;

				for (int i = 0; i < this.Count - 1; i++)
				{
					int cmp = String.CompareOrdinal(this[i].CosString.Value, this[i + 1].CosString.Value);
					if (cmp > 0)
					{
						PDFPortfolioItem temp = this[i];
						this[i] = this[i + 1];
						this[i + 1] = temp;
						swapped = false;
					}
				}
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets the first portfolio item with the specified name.
		/// </summary>
		/// <param name="name">The name to search for.</param>
		public PDFPortfolioItem this[string name]
		{
			get
			{
				PDFPortfolioItem item = null;
				// Linear search for an exact match on the stored key, which BeforeWriting may have
				// converted; returns null when no item matches.
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].CosString.Value == name)
					{
						item = this[i];
						break;
					}
				}

				return item;
			}
		}
	}
}
