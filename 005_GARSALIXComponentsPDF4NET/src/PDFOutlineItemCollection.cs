using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents the collection of child outlines of an outline.
	/// </summary>
	public class PDFOutlineItemCollection : Collection<PDFOutlineItem>
	{
		/// <summary>
		/// The outline item that is the parent of all the items in the collection.
		/// </summary>
		PDFOutlineItem parent;

		/// <summary>
		/// The document that owns the collection.
		/// </summary>
		PDFFixedDocument document;

		/// <summary>
		/// Indicates that the handler will update the Count entry.
		/// </summary>
		bool handleCountRetrieval;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutlineItemCollection"/> class.
		/// </summary>
		internal PDFOutlineItemCollection(PDFOutlineItem parent)
		{
			this.parent = parent;
			this.handleCountRetrieval = false;
		}

		#region Private properties

		/// <summary>
		/// Gets or Sets the root outline item in the collection.
		/// </summary>
		internal PDFOutlineItem ParentItem
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		internal PDFFixedDocument OpenIcon { get { return Document; } set { Document = value; } }
		internal bool ResolveDisk { get { return HandleCountRetrieval; } set { HandleCountRetrieval = value; } }
		internal PDFOutlineItem ResolvePartition { get { return ParentItem; } }
		/// <summary>
		/// Gets or Sets the document to which this collection belongs.
		/// </summary>
		internal PDFFixedDocument Document
		{
			get
			{
				return this.document;
			}
			set
			{
				this.document = value;
			}
		}

		/// <summary>
		/// Gets or Sets if the Count entry is updated by the handler instead of the collection.
		/// </summary>
		internal bool HandleCountRetrieval
		{
			get
			{
				return this.handleCountRetrieval;
			}
			set
			{
				this.handleCountRetrieval = value;
			}
		}

		#endregion Private properties

		#region Overrides

		/// <summary>
		/// Inserts an element into the <see cref="PDFOutlineItemCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newItem">The object to insert.</param>
		protected override void InsertItem(int index, PDFOutlineItem newItem)
		{
			if(newItem == null)
			{
				throw new ArgumentNullException("outline");
			}

			// The item is added to the managed list first, so Count and Items already include it
			// when the sibling links and the /Count entry are updated below.
			base.InsertItem(index, newItem);

			newItem.Parent = this.parent;

			// A null parent marks the top level. Those items point their /Parent at the document's
			// /Outlines dictionary instead of at an outline item.
			if(this.parent == null)
			{
				PDFCosDictionary cosDictionary = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
					PDFCosDictionary;

				if(cosDictionary != null) 
				{
					newItem.CosDictionary[PDFNames.Parent] = cosDictionary;
				}
			}

			this.UpdateItemLinks(index, newItem);

			PDFCosDictionary cosDict = null;
			if(this.parent != null)
			{
				cosDict = this.parent.CosDictionary;
			}
			else
			{
				cosDict = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
					PDFCosDictionary;
			}

			// Update count
			if(!this.handleCountRetrieval)
			{
				// The sign of /Count is kept as it is and only its size grows. A positive count
				// (3) becomes 4 and a negative one (-3) becomes -4. A missing count (0) becomes
				// 1.
				int count = cosDict.GetInteger("/Count", 0);

				if(count >= 0)
				{
					count++;
				}
				else
				{
					count--;
				}

				cosDict[PDFNames.Count] = new PDFCosNumber(count);
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFOutlineItem newItem)
		{
			if(newItem == null)
			{
				throw new ArgumentNullException("outline");
			}

			// The replaced item's sibling links and parent are cleared before the new item takes
			// its slot, so the old dictionary keeps no links into this list.
			PDFOutlineItem item = this.Items[index];
			item.CosDictionary[PDFNames.Prev] = null;
			item.CosDictionary[PDFNames.Next] = null;
			item.Parent = null;

			base.SetItem(index, newItem);

			newItem.Parent = this.parent;

			// SetItem leaves /Count unchanged, because the number of children stays the same.
			this.UpdateItemLinks(index, newItem);
		}

		/// <summary>
		/// Removes the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			PDFOutlineItem item = this.Items[index];

			base.RemoveItem(index);

			// Prev and Next are read from the removed item's own dictionary. The list has already
			// shrunk, so this is the only place the old neighbours can still be found.
			PDFCosDictionary previous = item.CosDictionary[PDFNames.Prev] as PDFCosDictionary;

			if(previous != null)
			{
				previous[PDFNames.Next] = null;
			}

			PDFCosDictionary next = item.CosDictionary[PDFNames.Next] as PDFCosDictionary;
			if(next != null)
			{
				next[PDFNames.Prev] = null;
			}

			// The two neighbours are joined only when the item sat between them. If it was first
			// or last, the remaining end keeps a null link.
			if(previous != null && next != null)
			{
				previous[PDFNames.Next] = item.CosDictionary[PDFNames.Next];
				next[PDFNames.Prev] = item.CosDictionary[PDFNames.Prev];
			}

			item.CosDictionary[PDFNames.Prev] = null;
			item.CosDictionary[PDFNames.Next] = null;

			PDFCosDictionary cosDict = null;
			if(this.parent != null)
			{
				cosDict = this.parent.CosDictionary;
			}
			else
			{
				cosDict = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
					PDFCosDictionary;
			}

			// Check the first
			if(index == 0)
			{
				cosDict[PDFNames.First] = null;

				if(this.Count > 0)
				{
					cosDict[PDFNames.First] = this.Items[0].CosDictionary;
				}
			}

			// Check the last
			if(index == this.Count)
			{
				cosDict[PDFNames.Last] = null;

				if(this.Count > 0)
				{
					cosDict[PDFNames.Last] = this.Items[this.Count - 1].CosDictionary;
				}
			}

			int count = cosDict.GetInteger("/Count", 0);
			// /Count moves toward zero while keeping its sign, the reverse of the change made in
			// InsertItem. For example, 4 becomes 3 and -4 becomes -3. A count of 0 becomes 1.
			if(count > 0)
			{
				count--;
			}
			else
			{
				count++;
			}
			cosDict[PDFNames.Count] = new PDFCosNumber(count);

			item.Parent = null;
		}

		/// <summary>
		/// Removes all elements from the <see cref="PDFOutlineItemCollection"/>.
		/// </summary>
		protected override void ClearItems()
		{
			PDFCosDictionary cosDict = null;

			if(this.parent != null)
			{
				cosDict = this.parent.CosDictionary;
			}
			else
			{
				cosDict = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
					PDFCosDictionary;
			}

			cosDict[PDFNames.First] = null;
			cosDict[PDFNames.Last] = null;
			cosDict[PDFNames.Count] = new PDFCosNumber(0);

			// Each child's subtree is cleared recursively before this list is emptied.
			foreach(PDFOutlineItem item in this.Items)
			{
				item.Items.Clear();
			}

			base.ClearItems();
		}

		#endregion Overrides

		#region Helper functions

		/// <summary>
		/// Links the item at the specified index with its siblings and the parent.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		void UpdateItemLinks(int index, PDFOutlineItem item)
		{
			// Check indexes and parents
			if(index == 0)
			{
				item.CosDictionary[PDFNames.Prev] = null;

				if(this.Count > 1)
				{
					item.CosDictionary[PDFNames.Next] = this.Items[1].CosDictionary;
					this.Items[1].CosDictionary[PDFNames.Prev] = item.CosDictionary;
					// AutoUpdate is turned off on a neighbour whose links were rewritten here.
					// What that flag controls is defined in PDFCosDictionary.
					this.Items[1].CosDictionary.AutoUpdate = false;
				}
				else
				{
					item.CosDictionary[PDFNames.Next] = null;
				}

				PDFCosDictionary cosDict = null;

				if(this.parent != null)
				{
					cosDict = this.parent.CosDictionary;
				}
				else
				{
					cosDict = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
						PDFCosDictionary;
				}

				cosDict[PDFNames.First] = item.CosDictionary;
			}

			// This check is not tied to the index == 0 branch. With a single item both branches
			// run, and the item ends up as both /First and /Last with null links.
			if(index == this.Count - 1)
			{
				item.CosDictionary[PDFNames.Next] = null;

				if(this.Count > 1)
				{
					item.CosDictionary[PDFNames.Prev] = this.Items[index - 1].CosDictionary;
					this.Items[index - 1].CosDictionary[PDFNames.Next] = item.CosDictionary;
					this.Items[index - 1].CosDictionary.AutoUpdate = false;
				}
				else
				{
					item.CosDictionary[PDFNames.Prev] = null;
				}

				PDFCosDictionary cosDict = null;

				if(this.parent != null)
				{
					cosDict = this.parent.CosDictionary;
				}
				else
				{
					cosDict = this.document.Interpreter.Dictionary[PDFNames.Outlines] as
						PDFCosDictionary;
				}

				cosDict[PDFNames.Last] = item.CosDictionary;
			}

			if(index > 0)
			{
				// A middle item is linked on both sides. The first-item and last-item cases are
				// handled by the branches above.
				if(index < this.Count - 1)
				{
					item.CosDictionary[PDFNames.Prev] = this.Items[index - 1].CosDictionary;
					this.Items[index - 1].CosDictionary[PDFNames.Next] = item.CosDictionary;
					this.Items[index - 1].CosDictionary.AutoUpdate = false;
					item.CosDictionary[PDFNames.Next] = this.Items[index + 1].CosDictionary;
					this.Items[index + 1].CosDictionary[PDFNames.Prev] = item.CosDictionary;
					this.Items[index + 1].CosDictionary.AutoUpdate = false;
				}
			}
		}
		#endregion Helper functions
	}
}
