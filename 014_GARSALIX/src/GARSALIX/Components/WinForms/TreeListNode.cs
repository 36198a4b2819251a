/*
 * A node of a TreeList that holds child nodes, per-column cell values and per-column bounds, plus
 * a tag and an expanded flag. Its TreeList link is pushed down to every descendant. Changing the
 * expanded state asks an attached TreeList to recompute its dimensions and redraw. Cells are keyed
 * by column index, which TreeListColumn uses to measure text.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GARSALIX.Components.WinForms
{
	public class TreeListNode
	{
		private TreeListNode parentNode;

		private TreeList treeList;

		private TreeListNodeCollection nodes;

		private Dictionary<int, object> columnData;

		private Dictionary<int, Rectangle> columnBounds;

		private object tag;

		private bool isExpanded;

		internal TreeListNode ParentNode
		{
			get
			{
				return this.parentNode;
			}
			set
			{
				this.parentNode = value;
			}
		}

		internal TreeList TreeList
		{
			set
			{
				this.treeList = value;
				// The child collection gets the link too, so nodes added later through it inherit
				// the same TreeList.
				this.nodes.TreeList = this.treeList;
				for (int i = 0; i < this.nodes.Count; i++)
				{
					// Each child's setter recurses, so assigning at one node updates its entire
					// subtree.
					this.nodes[i].TreeList = this.treeList;
				}
			}
		}

		internal TreeListNodeCollection Nodes
		{
			get
			{
				return this.nodes;
			}
		}

		internal Dictionary<int, object> ColumnData
		{
			get
			{
				return this.columnData;
			}
		}

		internal Dictionary<int, Rectangle> ColumnBounds
		{
			get
			{
				return this.columnBounds;
			}
		}

		internal object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		internal bool IsExpanded
		{
			get
			{
				return this.isExpanded;
			}
			set
			{
				// Setting the same value does nothing, which avoids needless relayout and redraw.
				if (this.isExpanded != value)
				{
					this.isExpanded = value;
					if (this.treeList != null)
					{
						// Dimensions are updated before the redraw so that the repaint uses the
						// new layout. A node without a TreeList only records the flag.
						this.treeList.UpdateDimensions();
						this.treeList.Redraw();
					}
				}
			}
		}

		internal TreeListNode()
		{
			this.nodes = new TreeListNodeCollection(this);
			this.columnData = new Dictionary<int, object>();
			this.columnBounds = new Dictionary<int, Rectangle>();
		}

		internal string GetColumnText(int columnIndex)
		{
			// The dictionary indexer throws KeyNotFoundException when the column index has no
			// entry. A stored null yields "".
			object current = this.columnData[columnIndex];
			if (current == null)
			{
				return "";
			}
			return current.ToString();
		}
	}
}
