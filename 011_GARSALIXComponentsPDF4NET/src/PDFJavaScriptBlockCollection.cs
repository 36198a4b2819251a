/*
 * Presents the catalog's Names/JavaScript name tree as a flat list of JavaScript blocks. It keeps
 * a PDFCosArray of alternating name and action entries in step with the list, so block i sits at
 * positions 2i and 2i+1. The constructor flattens the tree into that array and builds one block
 * per pair. The insert, replace, remove and clear overrides apply each change to the array at
 * those positions.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFJavaScriptBlockCollection : Collection<PDFJavaScriptBlock>
	{
		private PDFCosArray names;
		internal PDFJavaScriptBlockCollection(PDFCosDictionary catalog)
		{
			PDFCosDictionary pDFCosDictionary = catalog[PDFNames.Names] as PDFCosDictionary;
			if (pDFCosDictionary != null)
			{
				PDFCosDictionary pDFCosDictionary2 = pDFCosDictionary[PDFNames.JavaScript] as PDFCosDictionary;
				if (pDFCosDictionary2 != null)
				{
					this.names = this.FlattenNameTree(pDFCosDictionary2);
				}
			}
			if (this.names == null)
			{
				this.names = new PDFCosArray();
			}
			int i = 0;
			while (i < this.names.Length)
			{
				// Pairs come from CollectNames, which adds only a string key followed by a
				// dictionary, so both casts succeed. Calling base.InsertItem bypasses the override
				// below, so the pair already in names is not added a second time.
				PDFJavaScriptBlock item = new PDFJavaScriptBlock(this.names[i + 1] as PDFCosDictionary)
				{
					ToggleFunction = (this.names[i] as PDFCosString)
				};
				base.InsertItem(i / 2, item);
				i += 2;
			}
		}
		internal PDFCosArray SortEmulator
		{
			get
			{
				return this.names;
			}
		}
		private PDFCosArray FlattenNameTree(PDFCosDictionary root)
		{
			PDFCosArray pDFCosArray = new PDFCosArray();
			this.CollectNames(pDFCosArray, root);
			return pDFCosArray;
		}
		private void CollectNames(PDFCosArray result, PDFCosDictionary node)
		{
			// Walks the tree depth-first with an explicit stack. A node already visited, checked
			// by reference, is skipped, so a node reached twice is read once. Names is read as
			// pairs using integer division, so a 5-element array yields 2 pairs and the last
			// element is ignored. A pair is dropped if its key is not a string or its value is not
			// a dictionary.
			List<PDFCosDictionary> visited = new List<PDFCosDictionary>();
			Stack<PDFCosDictionary> pending = new Stack<PDFCosDictionary>();
			pending.Push(node);
			while (pending.Count > 0)
			{
				PDFCosDictionary current = pending.Pop();
				if (current == null || visited.Exists(delegate(PDFCosDictionary seen) { return object.ReferenceEquals(seen, current); }))
				{
					continue;
				}
				visited.Add(current);
				PDFCosArray pDFCosArray = current[PDFNames.Names] as PDFCosArray;
				if (pDFCosArray != null)
				{
					int num = pDFCosArray.Length / 2;
					for (int i = 0; i < num; i++)
					{
						PDFCosString key = pDFCosArray[2 * i] as PDFCosString;
						PDFCosDictionary value = pDFCosArray[2 * i + 1] as PDFCosDictionary;
						if (key != null && value != null)
						{
							result.Add(key);
							result.Add(value);
						}
					}
				}
				PDFCosArray kids = current[PDFNames.Kids] as PDFCosArray;
				if (kids != null)
				{
					// Kids are pushed from last to first, so they pop in their original order and
					// the leaves are collected left to right.
					int j = kids.Length - 1;
					while (j >= 0)
					{
						PDFCosDictionary kid = kids[j] as PDFCosDictionary;
						if (kid != null)
						{
							pending.Push(kid);
						}
						j--;
					}
				}
			}
		}
		protected override void InsertItem(int index, PDFJavaScriptBlock newItem)
		{
			// An item already in the list is ignored without error.
			if (base.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				if (string.IsNullOrEmpty(newItem.Name))
				{
					// An unnamed block gets a name built from the current tick count followed by
					// the new item count.
					newItem.ToggleFunction = new PDFCosString(DateTime.Now.Ticks.ToString() + base.Count.ToString());
				}
				this.names.Insert(index * 2, newItem.ToggleFunction);
				this.names.Insert(index * 2 + 1, newItem.FindProject);
			}
		}
		protected override void SetItem(int index, PDFJavaScriptBlock newItem)
		{
			base.SetItem(index, newItem);
			this.names[index * 2] = newItem.ToggleFunction;
			this.names[index * 2 + 1] = newItem.FindProject;
		}
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The value at 2i+1 is removed first so that 2i still points at its key.
			this.names.RemoveAt(index * 2 + 1);
			this.names.RemoveAt(index * 2);
		}
		protected override void ClearItems()
		{
			this.names.Clear();
			base.ClearItems();
		}
		/// <summary>
		/// Sorts the blocks by Name with string.CompareTo, swapping neighbours until a full pass
		/// makes no swap. Each assignment goes through SetItem, which moves the matching pair in
		/// names.
		/// </summary>
		internal void SaveConfig()
		{
			bool flag = false;
			while (!flag)
			{
				flag = true;
				int i = 0;
				while (i < base.Count - 1)
				{
					if (base[i].Name.CompareTo(base[i + 1].Name) > 0)
					{
						PDFJavaScriptBlock value = base[i];
						base[i] = base[i + 1];
						base[i + 1] = value;
						flag = false;
					}
					i++;
				}
			}
		}
		public void Add(string javaScript)
		{
			PDFJavaScriptBlock item = new PDFJavaScriptBlock();
			item.SourceCode = javaScript;
			base.Add(item);
		}
		/// <summary>
		/// Searches linearly for the first block whose name is equal by ==, and returns null if
		/// none matches.
		/// </summary>
		public PDFJavaScriptBlock this[string name]
		{
			get
			{
				PDFJavaScriptBlock result = null;
				for (int i = 0; i < base.Count; i++)
				{
					if (base[i].Name == name)
					{
						result = base[i];
						break;
					}
				}
				return result;
			}
		}
	}
}
