/*
 * Exposes a folder's subfolders as a .NET collection while keeping the PDF's linked form in step:
 * the parent's Child entry points at the first folder, and each folder's Next entry points at the
 * one after it. The constructor walks that chain to load the list. Each insert, replace or remove
 * updates the base list first, then repairs the Child and Next links around the changed position.
 * Clearing also clears every subfolder's own collection, one level at a time.
 */
using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
	/// <summary>
	/// Represents a collection of portfolio folders.
	/// </summary>
	public class PDFPortfolioFolderCollection : System.Collections.ObjectModel.Collection<PDFPortfolioFolder>
	{
		/// <summary>
		/// The folder whose Child chain this collection mirrors; every link change is made relative
		/// to its dictionary.
		/// </summary>
		PDFPortfolioFolder _parent;

		//the portfolio this collection belongs to
		PDFPortfolio _manager;
		//---------------------------------------------------------------------
		internal PDFPortfolioFolderCollection(PDFPortfolioFolder parent)
		{
			_parent = parent;

			int i = 0;
			PDFCosDictionary child = _parent.CosDictionary[PDFNames.Child] as PDFCosDictionary;

			while (child != null)
			{
				PDFPortfolioFolder newFolder = new PDFPortfolioFolder(child);
				// Calls the base method directly so that loading does not run LinkItem and rewrite
				// the chain it is reading.
				base.InsertItem(i, newFolder);
				i++;

				child = child[PDFNames.Next] as PDFCosDictionary;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets the parent folder that owns this collection.
		/// </summary>
		public PDFPortfolioFolder Parent
		{
			get { return _parent; }
		}
		//---------------------------------------------------------------------
		//Only for internal use.
		internal PDFPortfolio Portfolio
		{
			get { return _manager; }
			set { _manager = value; }
		}
		//---------------------------------------------------------------------
		protected override void InsertItem(int index, PDFPortfolioFolder newItem)
		{
			if (newItem == null)
				throw new ArgumentNullException("newItem");

			base.InsertItem(index, newItem);

			newItem.Parent = _parent;

			LinkItem(index, newItem);
		}
		//---------------------------------------------------------------------
		protected override void SetItem(int index, PDFPortfolioFolder newItem)
		{
			if (newItem == null)
				throw new ArgumentNullException("newItem");

			// Detaches the old folder first, cutting the link into it from its previous sibling
			// and its own Next link, so LinkItem can attach the new folder in the same slot.
			PDFPortfolioFolder old = this.Items[index];
			PDFCosDictionary node = FindPreviousSibling(old.CosDictionary);
			if (node != null)
				node[PDFNames.Next] = null;

			old.CosDictionary[PDFNames.Next] = null;

			old.Parent = null;

			base.SetItem(index, newItem);

			newItem.Parent = _parent;

			LinkItem(index, newItem);
		}
		//---------------------------------------------------------------------
		protected override void RemoveItem(int index)
		{
			PDFPortfolioFolder old = this.Items[index];

			// FindPreviousSibling walks the COS chain, not the list, so it still finds the removed
			// folder after the base removal.
			base.RemoveItem(index);

			PDFCosDictionary node = FindPreviousSibling(old.CosDictionary);
			if (node != null)
				node[PDFNames.Next] = null;

			// Bridges the gap, for example removing B from A->B->C leaves A.Next pointing at C and
			// B with no Next.
			PDFCosDictionary next = old.CosDictionary[PDFNames.Next] as PDFCosDictionary;
			if (node != null && next != null)
				node[PDFNames.Next] = next;

			old.CosDictionary[PDFNames.Next] = null;

			// When the first folder goes, Child is moved to the new first folder, or left empty
			// when none remain.
			if (index == 0)
			{
				_parent.CosDictionary[PDFNames.Child] = null;
				if (this.Count > 0)
				{
					_parent.CosDictionary[PDFNames.Child] = this.Items[0].CosDictionary;
				}
			}

			old.Parent = null;
		}
		//---------------------------------------------------------------------
		protected override void ClearItems()
		{
			_parent.CosDictionary[PDFNames.Child] = null;

			foreach (var item in this.Items)
				item.Folders.Clear();

			base.ClearItems();
		}
		//---------------------------------------------------------------------
		private void LinkItem(int index, PDFPortfolioFolder newItem)
		{
			// Runs after the base list already holds the new item, so Count and the neighbours'
			// indices include it.
			if (index == 0)
			{
				if (this.Count > 1)
				{
					// The folder that was first is now at index 1 and becomes the new folder's
					// Next.
					newItem.CosDictionary[PDFNames.Next] = this.Items[1].CosDictionary;
				}

				_parent.CosDictionary[PDFNames.Child] = newItem.CosDictionary;
			}
			else
			if (index == this.Count - 1)
			{
				newItem.CosDictionary[PDFNames.Next] = null;
				if (this.Count > 1)
				{
					this.Items[index - 1].CosDictionary[PDFNames.Next] = newItem.CosDictionary;
				}
			}
			else
			{
				// Middle insert, for example X at index 1 in [A,B]: the list becomes [A,X,B],
				// A.Next is set to X and X.Next to B.
				this.Items[index - 1].CosDictionary[PDFNames.Next] = newItem.CosDictionary;
				newItem.CosDictionary[PDFNames.Next] = this.Items[index + 1].CosDictionary;
			}
		}
		//---------------------------------------------------------------------
		private PDFCosDictionary FindPreviousSibling(PDFCosDictionary child)
		{
			// Returns null when the child is first in the chain or is not found in it.
			PDFCosDictionary cp = null;
			PDFCosDictionary sibling = _parent.CosDictionary[PDFNames.Child] as PDFCosDictionary;
			while (sibling != null && !object.ReferenceEquals(sibling, child))
			{
				cp = sibling;
				sibling = sibling[PDFNames.Next] as PDFCosDictionary;
			}

			return cp;
		}
	}
}
