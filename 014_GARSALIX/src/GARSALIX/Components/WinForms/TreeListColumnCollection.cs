/*
 * Keeps a TreeList's columns and sets each member's back-reference to the owning TreeList.
 * Replaced and removed columns have the reference set to null, which ComputeRealWidth depends on.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Components.WinForms
{
	internal class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private TreeList treeList;

		public TreeListColumnCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		protected override void InsertItem(int index, TreeListColumn newItem)
		{
			base.InsertItem(index, newItem);
			newItem.TreeList = this.treeList;
		}

		protected override void SetItem(int index, TreeListColumn newItem)
		{
			TreeListColumn treeListColumn = base.Items[index];
			// The old column is detached before the base replace, while it is still reachable at
			// index.
			treeListColumn.TreeList = null;
			base.SetItem(index, newItem);
			newItem.TreeList = this.treeList;
		}

		protected override void RemoveItem(int index)
		{
			TreeListColumn treeListColumn = base.Items[index];
			treeListColumn.TreeList = null;
			base.RemoveItem(index);
		}
	}
}
