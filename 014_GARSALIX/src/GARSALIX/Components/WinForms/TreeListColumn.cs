/*
 * Describes one column of a TreeList: its caption, its requested width and a computed real width.
 * ComputeRealWidth looks up the column's position in its TreeList. It then walks the visible node
 * tree and keeps the widest measured cell text, so the column's TreeList must already be set.
 * TreeListColumnCollection assigns that link on insert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Components.WinForms
{
	internal class TreeListColumn
	{
		private TreeList treeList;

		private string caption;

		private int width;

		private int realWidth;

		internal TreeList TreeList
		{
			set
			{
				this.treeList = value;
			}
		}

		public string Caption
		{
			get
			{
				return this.caption;
			}
		}

		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		internal int RealWidth
		{
			get
			{
				return this.realWidth;
			}
			set
			{
				this.realWidth = value;
			}
		}

		public TreeListColumn()
		{
			this.caption = "";
			// A width of -1 is the default for a column created without a TreeList.
			this.width = -1;
		}

		public TreeListColumn(TreeList treeList)
		{
			this.treeList = treeList;
		}

		internal int ComputeRealWidth(Font font, int indentWidth)
		{
			int i = this.treeList.Columns.IndexOf(this);
			// The result starts at 20 pixels, so an empty column or one with short text never
			// comes out narrower.
			this.realWidth = 20;
			this.ComputeRealWidthRecusive(font, i, this.treeList.Nodes, 1, indentWidth);
			return this.realWidth;
		}

		private void ComputeRealWidthRecusive(Font font, int columnIndex, TreeListNodeCollection nodes, int level, int indentWidth)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				string columnText = nodes[i].GetColumnText(columnIndex);
				int num = TextRenderer.MeasureText(columnText, font).Width;
				if (columnIndex == 0)
				{
					// Only the first column adds indentation. For example, at level 2 with
					// indentWidth 16 and text 50 pixels wide, the cell counts as 82.
					num += level * indentWidth;
				}
				if (num > this.realWidth)
				{
					this.realWidth = num;
				}
				// Collapsed subtrees are skipped, so hidden children never widen the column.
				if (nodes[i].IsExpanded)
				{
					this.ComputeRealWidthRecusive(font, columnIndex, nodes[i].Nodes, level + 1, indentWidth);
				}
			}
		}
	}
}
