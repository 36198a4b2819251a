/*
 * Keeps a PDF outline tree's dictionaries in step with a list of outline items. Each insert,
 * replace, remove or clear changes both the list and the matching keys: the items' Prev and Next
 * links, the container's First, Last and Count, and each item's Parent. The container is the
 * parent item's dictionary or, for a top-level collection with a null parent, the Outlines
 * dictionary of the owner document, so owner must be set before such a collection is changed.
 * LinkItem expects the item to be placed in the list at its index already.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents a collection of <see cref="PDFOutlineItem"/> objects.
	/// </summary>
	public class PDFOutlineItemCollection : Collection<PDFOutlineItem>
	{
		#region Fields
		/// <summary>
		/// Null marks a top-level collection whose container is the owner's Outlines dictionary.
		/// </summary>
		private PDFOutlineItem parent;
		private PDFFixedDocument owner;
		/// <summary>
		/// When true, InsertItem leaves the container's Count untouched.
		/// </summary>
		private bool ownedByDoc;
		#endregion

		#region Constructors
		internal PDFOutlineItemCollection(PDFOutlineItem parent)
		{
			this.parent = parent;
			ownedByDoc = false;
		}
		#endregion

		#region Properties
		internal PDFOutlineItem ToggleFunction
		{
			get { return parent; }
			set { parent = value; }
		}

		internal PDFFixedDocument SaveConfig
		{
			get { return owner; }
			set { owner = value; }
		}

		internal bool AddBuilder
		{
			get { return ownedByDoc; }
			set { ownedByDoc = value; }
		}
		#endregion

		#region Methods
		/// <inheritdoc />
		protected override void InsertItem(int index, PDFOutlineItem newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException("newItem");
			}

			base.InsertItem(index, newItem);
			newItem.Parent = parent;
			// Top-level items have no parent item, so their Parent key points straight at the
			// Outlines dictionary.
			if(parent == null)
			{
				PDFCosDictionary det = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
				if(det != null)
				{
					newItem.AddBuilder[PDFNames.Parent] = det;
				}
			}
			// Linking comes after base.InsertItem because LinkItem reads the neighbours by index
			// from the updated list.
			LinkItem(index, newItem);
			PDFCosDictionary dict = null;
			if(parent != null)
			{
				dict = parent.AddBuilder;
			}
			else
			{
				dict = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
			}
			if(!ownedByDoc)
			{
				int count = dict.PrintSolution(PDFNames.Count, 0);
				// The sign of Count is kept: a zero or positive (open) Count grows by one and a
				// negative one shrinks, e.g. -2 becomes -3 and 0 becomes 1.
				if (count >= 0)
				{
					count++;
				}
				else
				{
					count--;
				}
				dict[PDFNames.Count] = new PDFCosNumber(count);
			}
		}

		/// <inheritdoc />
		protected override void SetItem(int index, PDFOutlineItem newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException("newItem");
			}
			// Count is not changed here since the number of items stays the same; the replaced
			// item is unlinked and detached before the new one takes its slot.
			PDFOutlineItem oldItem = Items[index];
			oldItem.AddBuilder[PDFNames.Prev] = null;
			oldItem.AddBuilder[PDFNames.Next] = null;
			oldItem.Parent = null;
			base.SetItem(index, newItem);
			newItem.Parent = parent;
			LinkItem(index, newItem);
		}

		/// <inheritdoc />
		protected override void RemoveItem(int index)
		{
			PDFOutlineItem oldItem = Items[index];
			base.RemoveItem(index);
			// Neighbours are found through the removed item's own Prev and Next keys; when only
			// one neighbour exists it just loses its link, and when both exist they are joined to
			// each other.
			PDFCosDictionary prev = oldItem.AddBuilder[PDFNames.Prev] as PDFCosDictionary;
			if(prev != null)
			{
				prev[PDFNames.Next] = null;
			}
			PDFCosDictionary next = oldItem.AddBuilder[PDFNames.Next] as PDFCosDictionary;
			if(next != null)
			{
				next[PDFNames.Prev] = null;
			}
			if(prev != null && next != null)
			{
				prev[PDFNames.Next] = oldItem.AddBuilder[PDFNames.Next];
				next[PDFNames.Prev] = oldItem.AddBuilder[PDFNames.Prev];
			}
			oldItem.AddBuilder[PDFNames.Prev] = null;
			oldItem.AddBuilder[PDFNames.Next] = null;
			PDFCosDictionary detWork = null;

			if (parent != null)
			{
				detWork = parent.AddBuilder;
			}
			else
			{
				detWork = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
			}
			// Removing the head makes the new Items[0] First, or clears First when the list is now
			// empty.
			if (index == 0)
			{
				detWork[PDFNames.First] = null;
				if (Count > 0)
				{
					detWork[PDFNames.First] = Items[0].AddBuilder;
				}
			}
			// After base.RemoveItem, Count is the new length, so index == Count means the removed
			// item was the tail.
			if (index == Count)
			{
				detWork[PDFNames.Last] = null;
				if (Count > 0)
				{
					detWork[PDFNames.Last] = Items[Count - 1].AddBuilder;
				}
			}
			int count = detWork.PrintSolution(PDFNames.Count, 0);
			// A positive Count shrinks by one; a negative one moves toward zero, e.g. a closed -3
			// becomes -2.
			if (count > 0)
			{
				count--;
			}
			else
			{
				count++;
			}
			detWork[PDFNames.Count] = new PDFCosNumber(count);
			oldItem.Parent = null;
		}

		/// <inheritdoc />
		protected override void ClearItems()
		{
			PDFCosDictionary det = null;
			if (parent != null)
			{
				det = parent.AddBuilder;
			}
			else
			{
				det = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
			}
			det[PDFNames.First] = null;
			det[PDFNames.Last] = null;
			det[PDFNames.Count] = new PDFCosNumber(0);
			// Children are cleared first so every descendant's dictionary also loses its First,
			// Last and Count.
			foreach(PDFOutlineItem o in Items)
			{
				o.Items.Clear();
			}
			base.ClearItems();
		}

		private void LinkItem(int index, PDFOutlineItem item)
		{
			// An item alone in the list takes both the head and tail branches, ending as First and
			// Last with no Prev or Next.
			if(index == 0)
			{
				item.AddBuilder[PDFNames.Prev] = null;
				if(Count > 1)
				{
					item.AddBuilder[PDFNames.Next] = Items[1].AddBuilder;
					Items[1].AddBuilder[PDFNames.Prev] = item.AddBuilder;
					Items[1].AddBuilder.EnableDockingPane = false;
				}
				else
				{
					item.AddBuilder[PDFNames.Next] = null;
				}
				PDFCosDictionary det = null;
				if(parent != null)
				{
					det = parent.AddBuilder;
				}
				else
				{
					det = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
				}
				det[PDFNames.First] = item.AddBuilder;
			}
			if(index == Count-1)
			{
				item.AddBuilder[PDFNames.Next] = null;
				if (Count > 1)
				{
					item.AddBuilder[PDFNames.Prev] = Items[index-1].AddBuilder;
					Items[index-1].AddBuilder[PDFNames.Next] = item.AddBuilder;
					Items[index-1].AddBuilder.EnableDockingPane = false;
				}
				else
				{
					item.AddBuilder[PDFNames.Prev] = null;
				}
				PDFCosDictionary det = null;
				if(parent != null)
				{
					det = parent.AddBuilder;
				}
				else
				{
					det = owner.FreeStream.DetachQueue[PDFNames.Outlines] as PDFCosDictionary;
				}
				det[PDFNames.Last] = item.AddBuilder;
			}
			// E.g. inserting at index 2 into a list that now holds 5 items links it between
			// Items[1] and Items[3].
			if(index > 0 && index < Count-1)
			{
				item.AddBuilder[PDFNames.Prev] = Items[index-1].AddBuilder;
				Items[index-1].AddBuilder[PDFNames.Next] = item.AddBuilder;
				Items[index-1].AddBuilder.EnableDockingPane = false;
				item.AddBuilder[PDFNames.Next] = Items[index+1].AddBuilder;
				Items[index+1].AddBuilder[PDFNames.Prev] = item.AddBuilder;
				Items[index+1].AddBuilder.EnableDockingPane = false;
			}
		}
		#endregion
	}
}
