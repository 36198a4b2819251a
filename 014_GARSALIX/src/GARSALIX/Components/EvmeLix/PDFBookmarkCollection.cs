/*
 * Keeps a bookmark's child list and the PDF outline entries in step. Each insert, replace or
 * remove sets the child's Parent, which writes /Parent and passes the Document down. It then
 * rewires the /Prev and /Next links between siblings and the owner's /First and /Last entries.
 * CollectionChanged tells internal listeners about each change.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Provides methods for manipulating a collection of PDF bookmarks.
	/// </summary>
	public class PDFBookmarkCollection :
		PDFCollection<PDFBookmark, PDFBookmark>
	{
		/// <summary>
		/// The owning bookmark becomes this.parent, whose dictionary gets the /First and /Last
		/// entries.
		/// </summary>
		internal PDFBookmarkCollection(PDFBookmark parent)
			: base(parent)
		{

		}

		/// <summary>
		/// Raised after insert, replace and clear; for a remove it fires before the sibling links
		/// are repaired.
		/// </summary>
		internal event EventHandler<PDFCollectionChangedEventArgs<PDFBookmark>> CollectionChanged;

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void InsertItem(int index, PDFBookmark newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException("bookmark", "Bookmark cannot be null");
			}

			// The base insert must come first so chapterNextPrevProcess can find the new item's
			// neighbours by index.
			base.InsertItem(index, newItem);

			// The Parent setter takes the item out of its previous parent's or document's list
			// before attaching it here.
			newItem.Parent = this.parent;
			chapterNextPrevProcess(index, newItem);

			if (this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFBookmark>(ChangeType.Insert, null, newItem));
			}
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void SetItem(int index, PDFBookmark newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException("bookmark", "Bookmark cannot be null");
			}

			PDFBookmark oldItem = this[index];

			// The old item's own links are cleared here; its neighbours' links to it are
			// overwritten when the new item is linked.
			oldItem.GetCosObject().Dictionary.RemoveEntry("/Prev");
			oldItem.GetCosObject().Dictionary.RemoveEntry("/Next");

			base.SetItem(index, newItem);
			// Parent = null removes the /Parent entry and sets Document to null for the outgoing
			// item.
			oldItem.Parent = null;

			newItem.Parent = this.parent;
			chapterNextPrevProcess(index, newItem);

			if (this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFBookmark>(ChangeType.Replace, oldItem, newItem));
			}
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void RemoveItem(int index)
		{
			PDFBookmark oldItem = this.Items[index];

			base.RemoveItem(index);

			if (this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFBookmark>(ChangeType.Remove, oldItem, null));
			}

			// The removed item's /Prev and /Next still point at its neighbours, so they are read
			// before its entries are cleared.
			PDFDictionary prevItem = oldItem.GetCosObject().Dictionary.GetDictionary("/Prev", null);
			if (prevItem != null)
			{
				prevItem.RemoveEntry("/Next");
			}

			PDFDictionary nextItem = oldItem.GetCosObject().Dictionary.GetDictionary("/Next", null);
			if (nextItem != null)
			{
				nextItem.RemoveEntry("/Prev");
			}

			// Removing B from A, B, C first strips A's /Next and C's /Prev, then points A's /Next
			// at C and C's /Prev at A.
			if (prevItem != null && nextItem != null)
			{
				prevItem["/Next"] = oldItem.GetCosObject().Dictionary["/Next"];
				nextItem["/Prev"] = oldItem.GetCosObject().Dictionary["/Prev"];
			}

			oldItem.GetCosObject().Dictionary.RemoveEntry("/Prev");
			oldItem.GetCosObject().Dictionary.RemoveEntry("/Next");

			if (index == 0 && this.parent != null)
			{
				this.parent.GetCosObject().Dictionary.RemoveEntry("/First");

				if (this.Count > 0)
				{
					this.parent.GetCosObject().Dictionary["/First"] = this[0].GetCosObject();
				}
			}

			// Count has already dropped, so index == Count means the last item was removed:
			// removing index 2 of 3 leaves Count 2.
			if (index == this.Count && this.parent != null)
			{
				this.parent.GetCosObject().Dictionary.RemoveEntry("/Last");

				if (this.Count > 0)
				{
					this.parent.GetCosObject().Dictionary["/Last"] = this[this.Count - 1].GetCosObject();
				}
			}

			// The item is already out of this list, so the setter mainly clears /Parent and
			// Document.
			oldItem.Parent = null;
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void ClearItems()
		{
			// Each child's subtree is cleared recursively, but SetParentBookmark only resets the
			// field and leaves /Parent and Document as they are.
			foreach (PDFBookmark item in this.Items)
			{
				item.Bookmarks.Clear();
				item.SetParentBookmark(null);
			}

			base.ClearItems();

			if (this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFBookmark>(ChangeType.Clear, null, null));
			}
		}

		/// <summary>
		/// Expects the item already at index. A lone item (index 0, Count 1) passes both edge
		/// branches, so it gets no /Prev or /Next and becomes both /First and /Last.
		/// </summary>
		private void chapterNextPrevProcess(int index, PDFBookmark newItem)
		{
			if (index == 0)
			{
				newItem.GetCosObject().Dictionary.RemoveEntry("/Prev");
				if (this.Count > 1)
				{
					newItem.GetCosObject().Dictionary["/Next"] = this[1].GetCosObject();
					this[1].GetCosObject().Dictionary["/Prev"] = newItem.GetCosObject();
				}
				else
				{
					newItem.GetCosObject().Dictionary.RemoveEntry("/Next");
				}
				if (this.parent != null)
				{
					this.parent.GetCosObject().Dictionary["/First"] = newItem.GetCosObject();
				}
			}

			if (index == this.Count - 1)
			{
				newItem.GetCosObject().Dictionary.RemoveEntry("/Next");
				if (this.Count > 1)
				{
					newItem.GetCosObject().Dictionary["/Prev"] = this[index - 1].GetCosObject();
					this[index - 1].GetCosObject().Dictionary["/Next"] = newItem.GetCosObject();
				}
				else
				{
					newItem.GetCosObject().Dictionary.RemoveEntry("/Prev");
				}

				if (this.parent != null)
				{
					this.parent.GetCosObject().Dictionary["/Last"] = newItem.GetCosObject();
				}
			}

			// For example, inserting at index 1 of three links the item both ways to the items at
			// 0 and 2.
			if (index > 0 && index < this.Count - 1)
			{
				newItem.GetCosObject().Dictionary["/Prev"] = this[index - 1].GetCosObject();
				this[index - 1].GetCosObject().Dictionary["/Next"] = newItem.GetCosObject();
				newItem.GetCosObject().Dictionary["/Next"] = this[index + 1].GetCosObject();
				this[index + 1].GetCosObject().Dictionary["/Prev"] = newItem.GetCosObject();
			}
		}
	}
}
