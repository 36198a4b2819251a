/*
 * Holds the children of a TreeListNode and keeps each child's ParentNode and TreeList links in
 * step with the collection. The TreeList link comes from the owning node's setter. Inserted or
 * replacing nodes take the parent and the link, while replaced or removed nodes lose their parent.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Components.WinForms
{
	internal class TreeListNodeCollection : Collection<TreeListNode>
	{
		private TreeListNode parentNode;

		private TreeList treeList;

		internal TreeList TreeList
		{
			set
			{
				this.treeList = value;
			}
		}

		public TreeListNodeCollection(TreeListNode parentNode)
		{
			this.parentNode = parentNode;
		}

		protected override void InsertItem(int index, TreeListNode newItem)
		{
			base.InsertItem(index, newItem);
			newItem.ParentNode = this.parentNode;
			// The new node receives whatever TreeList this collection currently holds, which may
			// be null before the owner is attached.
			newItem.TreeList = this.treeList;
		}

		protected override void SetItem(int index, TreeListNode newItem)
		{
			TreeListNode treeListNode = base.Items[index];
			treeListNode.ParentNode = null;
			base.SetItem(index, newItem);
			newItem.ParentNode = this.parentNode;
			newItem.TreeList = this.treeList;
		}

		protected override void RemoveItem(int index)
		{
			TreeListNode treeListNode = base.Items[index];
			treeListNode.ParentNode = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (TreeListNode item in base.Items)
			{
				// Clearing recurses: each child's Nodes.Clear runs this same override, so the
				// whole subtree is emptied bottom-up.
				item.Nodes.Clear();
			}
			base.ClearItems();
		}
	}
}
