/*
 * Keeps a list of JavaScript blocks and a flat COS array of name and dictionary pairs in step, so
 * list item i sits at array slots 2i and 2i+1. The constructor flattens the catalog's
 * Names/JavaScript name tree into that array and wraps each pair in a block. The insert, set,
 * remove and clear overrides then mirror every list change into the array. Sorting and name lookup
 * work on the list, and the array follows through SetItem.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Java Script collection.
	/// </summary>
	public class PDFJavaScriptBlockCollection : System.Collections.ObjectModel.Collection<PDFJavaScriptBlock>
	{
		private PDFCosArray nameArray;

		internal PDFJavaScriptBlockCollection(PDFCosDictionary catalog)
		{
            PDFCosDictionary namesDictionary = catalog[PDFNames.Names] as PDFCosDictionary;
			if (namesDictionary != null)
			{
				PDFCosDictionary javaScriptTree = namesDictionary[PDFNames.JavaScript] as PDFCosDictionary;
				if (javaScriptTree != null)
				{
					// This runs only when both the Names entry and its JavaScript entry are
					// dictionaries; otherwise an empty array is used.
					this.nameArray = FlattenNameTree(javaScriptTree);
				}
			}
			if (this.nameArray == null)
			{
				this.nameArray = new PDFCosArray();
			}
			for (int i = 0; i < this.nameArray.Length; i += 2)
			{
				// The block builds its own action dictionary from the source's JS entry, so the
				// next step replaces the stored value with the block's dictionary.
				PDFJavaScriptBlock block = new PDFJavaScriptBlock(this.nameArray[i + 1] as PDFCosDictionary);
				block.ResolvePartition = this.nameArray[i] as PDFCosString;
				this.nameArray[i + 1] = block.AddAddin;
				// base.InsertItem is called here because the override would insert the pair into
				// nameArray a second time.
				base.InsertItem(i / 2, block);
			}
		}

        /// <summary>
        /// Gets the flat array of names and JavaScript actions.
        /// </summary>
        /// <value>The flat array of names and JavaScript actions.</value>
		internal PDFCosArray CloneServer
		{
			get { return this.nameArray; }
		}

        private PDFCosArray FlattenNameTree(PDFCosDictionary root)
		{
			PDFCosArray result = new PDFCosArray();
			this.CollectNames(result, root);
			return result;
		}

        private void CollectNames(PDFCosArray result, PDFCosDictionary node)
		{
			// The traversal is iterative and depth-first, and the reference-based visited list
			// stops cycles or shared nodes from adding pairs twice.
			Stack<PDFCosDictionary> pending = new Stack<PDFCosDictionary>();
			List<PDFCosDictionary> visited = new List<PDFCosDictionary>();
			pending.Push(node);
			while (pending.Count > 0)
			{
				PDFCosDictionary current = pending.Pop();
				if ((current == null) || visited.Exists(v => object.ReferenceEquals(v, current)))
				{
					continue;
				}
				visited.Add(current);

				PDFCosArray names = current[PDFNames.Names] as PDFCosArray;
				if (names != null)
				{
					// A trailing unpaired element is ignored; for example, a length of 5 gives 2
					// pairs.
					int pairCount = names.Length / 2;
					for (int i = 0; i < pairCount; i++)
					{
						PDFCosString key = names[2 * i] as PDFCosString;
						PDFCosDictionary value = names[2 * i + 1] as PDFCosDictionary;
						// A pair is dropped unless its key is a string and its value is a
						// dictionary, so the result keeps an even length.
						if ((key != null) && (value != null))
						{
							result.Add(key);
							result.Add(value);
						}
					}
				}
				PDFCosArray kids = current[PDFNames.Kids] as PDFCosArray;
				if (kids != null)
				{
					// Kids are pushed in reverse so the first kid is popped first; for Kids [A,
					// B], B is pushed, then A, and A is processed before B.
					for (int j = kids.Length - 1; j >= 0; j--)
					{
						PDFCosDictionary kid = kids[j] as PDFCosDictionary;
						if (kid != null)
						{
							pending.Push(kid);
						}
					}
				}
			}
		}

		protected override void InsertItem(int index, PDFJavaScriptBlock newItem)
		{
			// A block that is already in the list is ignored without an error.
			if (this.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				if (string.IsNullOrEmpty(newItem.Name))
				{
					// Unnamed blocks get a generated key from the current ticks plus the count,
					// which also becomes the block's own name object.
					newItem.ResolvePartition = new PDFCosString(DateTime.Now.Ticks.ToString() + this.Count.ToString());
					this.nameArray.Insert(index * 2, newItem.ResolvePartition);
				}
				else
				{
					this.nameArray.Insert(index * 2, newItem.ResolvePartition);
				}
				// The dictionary always follows its key, at slot 2*index+1.
				this.nameArray.Insert(index * 2 + 1, newItem.AddAddin);
			}
		}

		protected override void SetItem(int index, PDFJavaScriptBlock newItem)
		{
			base.SetItem(index, newItem);
			// Both slots are overwritten in place, with no check for duplicates.
			this.nameArray[index * 2] = newItem.ResolvePartition;
			this.nameArray[index * 2 + 1] = newItem.AddAddin;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The value slot is removed first so that 2*index still points at the key.
			this.nameArray.RemoveAt(index * 2 + 1);
			this.nameArray.RemoveAt(index * 2);
		}

		protected override void ClearItems()
		{
			this.nameArray.Clear();
			base.ClearItems();
		}

		internal void OpenIcon()
		{
			// Bubble sort by name in ordinal order; each swap goes through SetItem, which also
			// rewrites the pair in the flat list.
			bool sorted = false;
			while (!sorted)
			{
				sorted = true;
				for (int i = 0; i < this.Count - 1; i++)
				{
					// Passes repeat until one makes no swap; for [c, a, b], the first pass gives
					// [a, b, c] and the second pass ends the loop.
					if (String.CompareOrdinal(this[i].Name, this[i + 1].Name) > 0)
					{
						PDFJavaScriptBlock temp = this[i];
						this[i] = this[i + 1];
						this[i + 1] = temp;
						sorted = false;
					}
				}
			}
		}

        /// <summary>
        /// Adds the specified java script.
        /// </summary>
        /// <param name="javaScript">The Java Script.</param>
		public void Add(string javaScript)
		{
			PDFJavaScriptBlock block = new PDFJavaScriptBlock();
			block.SourceCode = javaScript;
			// Collection.Add calls InsertItem at the end of the list, so the pair is appended to
			// nameArray.
			this.Add(block);
		}

        /// <summary>
        /// Gets the <see cref="PDFJavaScriptBlock"/> with the specified name.
        /// </summary>
        /// <value></value>
		public PDFJavaScriptBlock this[string name]
		{
			get
			{
				PDFJavaScriptBlock block = null;
				// This is a linear, case-sensitive search in which the first match wins, and null
				// is returned when nothing matches.
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].Name == name)
					{
						block = this[i];
						break;
					}
				}
				return block;
			}
		}


	}
}
