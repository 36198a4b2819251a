using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Components.WinForms
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	/// <summary>
	/// Summary description for TreeList.
	/// </summary>
	public class TreeList : UserControl
	{
		#region Protected fields
		/// <summary>
		/// Height of column header.
		/// </summary>
		protected int columnHeaderHeight;

		/// <summary>
		/// Height of one item row.
		/// </summary>
		protected int itemHeight;

		/// <summary>
		/// Additional indent of child nodes.
		/// </summary>
		protected int itemIndent;

		/// <summary>
		/// Indicates whether the column header is shown.
		/// </summary>
		protected bool showColumnHeader;
		#endregion

		#region Private fields
        /// <summary>
        /// Total size of control's content.
        /// </summary>
        private Size treeSize;

        /// <summary>
        /// Scrollbar size.
        /// </summary>
        private int hsbHeight, vsbWidth;

        /// <summary>
        /// Sign (+/-) width.
        /// </summary>
        private int signWidth = 8;

        /// <summary>
        /// Columns collection.
        /// </summary>
        private TreeListColumnCollection columns;

        /// <summary>
        /// Root nodes collection.
        /// </summary>
        private TreeListNodeCollection nodes;

        /// <summary>
        /// Selected node. May be null.
        /// </summary>
        private TreeListNode selectedNode;

        /// <summary>
        /// The index of resizing column
        /// </summary>
        private int resizingColumn = -1;

        /// <summary>
        /// Property on true used to reduce the number of redraws when adding or updating multiple items one after another.
		/// Use LockUpdate/UnlockUpdate to change its value.
        /// </summary>
        private bool canUpdate;

        /// <summary>
        /// Is a mouse down on column splitter
        /// </summary>
        private bool mouseDown;

		/// <summary>
		/// The current x position of mouse over column header.
		/// </summary>
		private int currentMouseX;

		#endregion

        #region Component Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeList"/> class.
		/// </summary>
		internal TreeList()
			: base()
		{
			//For UserControl
			InitializeComponent();

			//Change control style
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

			columnHeaderHeight = 16;
			itemHeight = 16;
			itemIndent = 16;

			columns = new TreeListColumnCollection(this);
			nodes = new TreeListNodeCollection(null);
			nodes.TreeList = this;
			treeSize = new Size(Width, Height);
			AutoScroll = true;
			hsbHeight = GetSystemMetrics(SM_CYHSCROLL);
			vsbWidth = GetSystemMetrics(SM_CYVSCROLL);
			canUpdate = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the height of column header used when repainting.
		/// </summary>
		internal int RuntimeColumnHeaderHeight
		{
			get
			{
				return showColumnHeader ? columnHeaderHeight : 0;
			}
		}

		/// <summary>
		/// Gets the columns collection.
		/// </summary>
		internal TreeListColumnCollection Columns
		{
			get
			{
				return columns;
			}
		}

		/// <summary>
		/// Gets the nodes collection.
		/// </summary>
		internal TreeListNodeCollection Nodes
		{
			get
			{
				return nodes;
			}
		}

		/// <summary>
		/// Sets the selected node.
		/// </summary>
		internal TreeListNode SelectedNode
		{
			set
			{
				if (selectedNode != value)
				{
					OnSelectedNodeChanging(selectedNode, value);

					TreeListNode oldNode = selectedNode;
					selectedNode = value;
					Redraw();

					OnSelectedNodeChanged(oldNode, selectedNode);
				}
			}
		}

		#endregion

		#region Event wrappers

		/// <summary>
		/// Handles repainting itself.
		/// </summary>
		/// <param name="pe"><see cref=" PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.Clear(BackColor);
			//Put the headers in the right position to handle correctly the autoscrolling
			Point point = AutoScrollPosition;
			point.Y += RuntimeColumnHeaderHeight;
			DrawTreeRows(ref point, pe.Graphics, nodes, 1);
			if (showColumnHeader)
			{
				DrawColumnHeaders(AutoScrollPosition, pe.Graphics);
			}

			base.OnPaint(pe);
		}

		/// <summary>
		/// Handles resizing. Some more work is required in the area of AutoScroll.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			UpdateDimensions();
			Redraw();
		}

		/// <summary>
		/// Handles scrolling.
		/// </summary>
		/// <param name="se">A <see cref="ScrollEventArgs"/> that contains the event data.</param>
		protected override void OnScroll(ScrollEventArgs se)
		{
			Redraw();
		}

		/// <summary>
		/// Handle the MouseClick event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Header clicks are ignored and skip base.OnMouseClick, so no MouseClick event is
			// raised for them.
			if (e.Y < RuntimeColumnHeaderHeight)//This is the column header
			{
				return;
			}
			TreeListNode node = GetNodeAtPoint(e.X, e.Y);
			if (node != null)
			{
				bool selectNode = false;
				//Expand/Collapse node
				if (node.Nodes.Count > 0)
				{
					// ColumnBounds[-1] is the first-column area that starts at the sign, stored by
					// DrawTreeRows on the last paint.
					Rectangle rect = node.ColumnBounds[-1];

					// Same sign offsets as DrawTreeRows; with itemIndent 16 and signWidth 8 the
					// box starts 4 px into the indent and 3 px below the row top.
					int signOffsetX = rect.Left + ((itemIndent - signWidth) / 2);
					int signOffsetY = rect.Top + ((itemHeight - signWidth) / 2) - 1;

					if (signOffsetX <= e.X && e.X <= signOffsetX + signWidth &&
						signOffsetY <= e.Y && e.Y <= signOffsetY + signWidth)
					{
						node.IsExpanded = !node.IsExpanded;
						// A click on the sign only toggles expansion; the flag stops it from also
						// changing the selection.
						selectNode = true;
					}
				}
				//Select this node
				if (selectNode == false)
				{
					SelectedNode = node;
				}
			}

			base.OnMouseClick(e);
		}

		/// <summary>
		/// Handle the MouseDoubleClick event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if (e.Y < RuntimeColumnHeaderHeight)//This is the column header
			{
				return;
			}
			TreeListNode node = GetNodeAtPoint(e.X, e.Y);
			if (node != null)
			{
				node.IsExpanded = !node.IsExpanded;
				SelectedNode = node;
			}

			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// Handle the MouseMove event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool contains = false;
			if (!mouseDown)
			{
				// Recomputed on every move while not dragging, so resizingColumn is the index of
				// the column whose right edge lies within 3 px of the pointer, or -1.
				resizingColumn = -1;
				if (e.Y < RuntimeColumnHeaderHeight)//This is the column header
				{
					int x = AutoScrollPosition.X;
					foreach (TreeListColumn column in columns)
					{
						resizingColumn++;
						x += column.RealWidth;
						// 3 px tolerance on either side of the column's right edge, which is
						// shifted by the horizontal scroll.
						if (Math.Abs(x - e.X) <= 3)
						{
							contains = true;
							break;
						}
					}
				}
				if (contains)
				{
					Cursor = Cursors.VSplit;
				}
				else
				{
					Cursor = Cursors.Arrow;
					resizingColumn = -1;
				}
			}
			else
			{
				// While dragging, the width changes by the distance moved since the last event, so
				// currentMouseX must be updated after each step.
				columns[resizingColumn].Width = columns[resizingColumn].RealWidth + e.X - currentMouseX;
				currentMouseX = e.X;
				UpdateDimensions();
				Redraw();
			}
		}

		/// <summary>
		/// Handle the MouseDown event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A drag starts only when the last move left the pointer over a splitter.
			if (resizingColumn != -1)
			{
				mouseDown = true;
				// Capture keeps move and up events coming while the pointer leaves the control
				// during the drag.
				Capture = true;
				currentMouseX = e.X;
			}
		}

		/// <summary>
		/// Handle the MouseUp event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (mouseDown)
			{
				// Applies the last bit of movement before the drag ends, then releases capture.
				columns[resizingColumn].Width += e.X - currentMouseX;
				currentMouseX = e.X;
				UpdateDimensions();
				Redraw();
				mouseDown = false;
				Capture = false;
			}
		}

		/// <summary>
		/// Called before the selected node changes.
		/// </summary>
		/// <param name="oldNode">The previously selected <see cref="TreeListNode"/>.</param>
		/// <param name="newNode">The newly <see cref="TreeListNode"/> selected.</param>
		protected virtual void OnSelectedNodeChanging(TreeListNode oldNode, TreeListNode newNode)
		{
		}

		/// <summary>
		/// Called after the selected node has changed.
		/// </summary>
		/// <param name="oldNode">The previously selected <see cref="TreeListNode"/>.</param>
		/// <param name="newNode">The newly <see cref="TreeListNode"/> selected.</param>
		protected virtual void OnSelectedNodeChanged(TreeListNode oldNode, TreeListNode newNode)
		{
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Locks any redrawing until the <see cref="UnlockUpdate"/> method is called.
		/// </summary>
		internal void LockUpdate()
		{
			canUpdate = false;
		}

		/// <summary>
		/// Updates dimensions and allows the <see cref="TreeList"/> to be redrawn.
		/// </summary>
		internal void UnlockUpdate()
		{
			canUpdate = true;
			UpdateDimensions();
			Redraw();
		}

		/// <summary>
		/// Forces the <see cref="TreeList"/> to invalidate its client area and immediately redraw itself and any child controls.
		/// </summary>
		internal void Redraw()
		{
			// While locked, Refresh is skipped; UnlockUpdate recomputes sizes and redraws once.
			if (canUpdate)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Gets the <see cref="TreeListNode"/> whose tag is the specified value.
		/// </summary>
		/// <param name="value">The object value to look for.</param>
		/// <param name="treeListNodeCollection">The <see cref="TreeListNodeCollection"/> to look into.</param>
		/// <returns>The corresponding <see cref="TreeListNode"/> or null.</returns>
		internal TreeListNode GetNodeForValue(object value, TreeListNodeCollection treeListNodeCollection)
		{
			TreeListNode itemnode = null;
			int i;

			for (i = 0; i < treeListNodeCollection.Count; i++)
			{
				// Tags are compared by reference, so an equal but distinct object does not match.
				// Depth-first: a node's own Tag is checked before its children.
				if (treeListNodeCollection[i].Tag == value)
				{
					return treeListNodeCollection[i];
				}
				else if (treeListNodeCollection[i].Nodes.Count > 0)
				{
					itemnode = GetNodeForValue(value, treeListNodeCollection[i].Nodes);
					if (itemnode != null)
					{
						break;
					}
				}
			}

			return itemnode;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Gets the node at specified screen coordinate (if any).
		/// </summary>
		/// <param name="x">The X coordinate.</param>
		/// <param name="y">The Y coordinate.</param>
		/// <returns>The node at specified point or null.</returns>
		protected TreeListNode GetNodeAtPoint(int x, int y)
		{
			return GetNodeAtPointRecursive(x, y, nodes);
		}
		#endregion

		#region Private methods

		static int GetSystemMetrics(int nIndex) => User32.GetSystemMetrics(nIndex);

		// System metrics indexes used to get the scroll bar sizes.
		private const int SM_CYHSCROLL = 3;
		private const int SM_CYVSCROLL = 20;

		/// <summary>
		/// Gets the node at specified point in screen coordinate (if any).
		/// </summary>
		/// <param name="x">The X coordinate.</param>
		/// <param name="y">The Y coordinate.</param>
		/// <param name="treeListNodeCollection">The collection to search TreeListNode.</param>
		/// <returns>The node at specified point or null.</returns>
		private TreeListNode GetNodeAtPointRecursive(int x, int y, TreeListNodeCollection treeListNodeCollection)
		{
			TreeListNode tln = null;
			Point p = new Point(x, y);
			int i = 0;
			for (; i < treeListNodeCollection.Count; i++)
			{
				// All bounds are emptied for rows and columns that were off screen on the last
				// paint, so only painted cells are hit-tested; children are still searched when
				// expanded.
				if (columns.Count > 0)
				{
					// Starts at -1 so the sign area counts as part of the row.
					int j = -1;
					for (; j < columns.Count; j++)
					{
						if (treeListNodeCollection[i].ColumnBounds[j].Contains(p))
						{
							return treeListNodeCollection[i];
						}
					}
				}
				if (treeListNodeCollection[i].IsExpanded)
				{
					tln = GetNodeAtPointRecursive(x, y, treeListNodeCollection[i].Nodes);
					if (tln != null)
					{
						break;
					}
				}
			}

			return tln;
		}

		/// <summary>
		/// Adjusts the width of the columns.
		/// </summary>
		private void AdjustColumnsWidth()
		{
			foreach (TreeListColumn column in columns)
			{
				// A negative Width asks the column to size itself from its content; otherwise the
				// given width is used as is.
				if (column.Width < 0)
				{
					column.ComputeRealWidth(Font, itemIndent);
				}
				else
				{
					column.RealWidth = column.Width;
				}
			}
		}

		/// <summary>
		/// Calculates content size and adjusts AutoScrollMinSize accordingly.
		/// </summary>
		internal void UpdateDimensions()
		{
			// Skipped while locked; UnlockUpdate calls it again.
			if (!canUpdate)
			{
				return;
			}
			// New width
			treeSize.Width = 0;
			AdjustColumnsWidth();
			foreach (TreeListColumn col in columns)
			{
				treeSize.Width += col.RealWidth;
			}
			// New height
			treeSize.Height = ComputeTreeHeight(nodes) + RuntimeColumnHeaderHeight;

			// The header height is taken off the client height because rows are drawn below it.
			if (treeSize.Height <= ClientRectangle.Height - RuntimeColumnHeaderHeight &&
				treeSize.Width <= ClientRectangle.Width)
			{
				AutoScrollMinSize = new Size(0, 0);
			}
			else
			{
				Size newMinScrollSize = new Size(0, 0);
				if (treeSize.Height > ClientRectangle.Height - RuntimeColumnHeaderHeight)
				{
					newMinScrollSize.Height = treeSize.Height;
					// A vertical scrollbar eats vsbWidth pixels, so width that fitted before may
					// now need horizontal scrolling too.
					if (treeSize.Width > ClientRectangle.Width - vsbWidth)
					{
						newMinScrollSize.Width = treeSize.Width + vsbWidth;
					}
				}
				else if (treeSize.Width > ClientRectangle.Width)
				{
					newMinScrollSize.Width = treeSize.Width;
					// Likewise a horizontal scrollbar takes hsbHeight pixels from the height left
					// for rows.
					if (treeSize.Height > ClientRectangle.Height - RuntimeColumnHeaderHeight - hsbHeight)
					{
						newMinScrollSize.Height = treeSize.Height + RuntimeColumnHeaderHeight + hsbHeight;
					}
				}
				AutoScrollMinSize = newMinScrollSize;
			}
		}

		/// <summary>
		/// Computes tree height.
		/// </summary>
		/// <param name="treeListNodeCollection">The collection of <see cref="TreeListNode"/>.</param>
		/// <returns>The height</returns>
		private int ComputeTreeHeight(TreeListNodeCollection treeListNodeCollection)
		{
			int height = 0;
			for(int i = 0; i < treeListNodeCollection.Count; i++)
			{
				// Each visible row is itemHeight tall; collapsed children add nothing.
				height += itemHeight;
				if (treeListNodeCollection[i].IsExpanded)
				{
					height += ComputeTreeHeight(treeListNodeCollection[i].Nodes);
				}
			}
			return height;
		}

		/// <summary>
		/// Draws the column headers.
		/// </summary>
		/// <param name="point">Current point.</param>
		/// <param name="graphics">The graphics surface to draw the headers on.</param>
		private void DrawColumnHeaders(Point point, Graphics graphics)
		{
			VisualStyleRenderer vsr = null;

			if (Application.RenderWithVisualStyles)
			{
				vsr = new VisualStyleRenderer(VisualStyleElement.Header.Item.Normal);
			}

			// Background across the whole width, plus 10 px, so space beyond the last column still
			// looks like header.
			DrawHeaderBackground(graphics, vsr, new Rectangle(0, 0, ClientRectangle.Width + 10, columnHeaderHeight));

			// Headers move with horizontal scroll only; they stay at the top when scrolling
			// vertically.
			graphics.TranslateTransform(point.X, 0);

			Rectangle rect;
			int column = 0;
			foreach(TreeListColumn col in columns)
			{
				rect = new Rectangle(column, 0, col.RealWidth, columnHeaderHeight);
				column += col.RealWidth;

				DrawHeaderBackground(graphics, vsr, rect);

				rect.Offset(point.X, 0);

				TextRenderer.DrawText(graphics, col.Caption, Font, rect, SystemColors.WindowText, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
			}
		}

		/// <summary>
		/// Draws the columns header background.
		/// </summary>
		/// <param name="graphics">The graphics surface to draw the headers on.</param>
		/// <param name="visualStyleRenderer">The visual style.</param>
		/// <param name="rect">The rect.</param>
		private void DrawHeaderBackground(Graphics graphics, VisualStyleRenderer visualStyleRenderer, Rectangle rect)
		{
			if (visualStyleRenderer != null)
			{
				visualStyleRenderer.DrawBackground(graphics, rect);
			}
			else
			{
				graphics.FillRectangle(SystemBrushes.Control, rect);
				graphics.DrawLine(SystemPens.ControlDark, rect.X, rect.Bottom - 2, rect.Right, rect.Bottom - 2);
				graphics.DrawLine(SystemPens.ControlLightLight, rect.X, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
				graphics.DrawLine(SystemPens.ControlDark, rect.Right - 2, rect.Y, rect.Right - 2, rect.Bottom - 2);
				graphics.DrawLine(SystemPens.ControlLightLight, rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom - 1);
			}
		}

		/// <summary>
		/// Draws the tree rows.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <param name="graphics">The graphics surface to draw the tree onto</param>
		/// <param name="treeListNodeCollection">The collection to draw</param>
		/// <param name="level">The item level.</param>
		private void DrawTreeRows(ref Point point, Graphics graphics, TreeListNodeCollection treeListNodeCollection, int level)
		{
			for (int i = 0; i < treeListNodeCollection.Count; i++)
			{
				//Test if the row is visible
				if (point.Y + itemHeight > 0 && point.Y < Height)
				{
					bool isHighlight = treeListNodeCollection[i] == selectedNode;
					int startPoint = 0;
					for (int j = 0; j < columns.Count; j++)
					{
						//Test if the column is visible
						if (point.X + columns[j].RealWidth + startPoint > 0 && point.X + startPoint < Width)
						{
							int start = point.X + startPoint;
							if (j == 0)//The row has sign
							{
								// The first column is indented by (level - 1) * itemIndent for the
								// sign; e.g. level 3 with indent 16 starts 32 px in.
								Rectangle rect = new Rectangle(start + ((level - 1) * itemIndent), point.Y, columns[j].RealWidth - ((level - 1) * itemIndent), itemHeight);
								// Stored for sign hit-testing in OnMouseClick and for row
								// hit-testing.
								treeListNodeCollection[i].ColumnBounds[-1] = rect;
								if (columns[j].RealWidth > (level - 1) * itemIndent)
								{
									if (isHighlight)
									{
										graphics.FillRectangle(SystemBrushes.Highlight, rect);
									}

									if (treeListNodeCollection[i].Nodes.Count > 0)
									{
										Color signColor;
										signColor = isHighlight ? SystemColors.HighlightText : ForeColor;
										int signOffsetX = start + ((level - 1) * itemIndent) + ((itemIndent - signWidth) / 2);
										int signOffsetY = point.Y + ((itemHeight - signWidth) / 2) - 1;

										DrawSign(signOffsetX, signOffsetY, graphics, signColor, !treeListNodeCollection[i].IsExpanded);
									}
								}

								// Text starts one indent after the sign area, at level *
								// itemIndent.
								Rectangle bounds = new Rectangle(start + (level * itemIndent), point.Y, columns[j].RealWidth - (level * itemIndent), itemHeight);
								if (columns[j].RealWidth > level * itemIndent)
								{
									Color textColor = isHighlight ? SystemColors.HighlightText : ForeColor;
									TextRenderer.DrawText(graphics, treeListNodeCollection[i].GetColumnText(j), Font, bounds, textColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
								}
								treeListNodeCollection[i].ColumnBounds[j] = bounds;
							}
							else//The row doesn't have sign
							{
								Rectangle bounds = new Rectangle(start, point.Y, columns[j].RealWidth, itemHeight);
								if (isHighlight)
								{
									graphics.FillRectangle(SystemBrushes.Highlight, bounds);
								}

								Color textColor = isHighlight ? SystemColors.HighlightText : ForeColor;
								TextRenderer.DrawText(graphics, treeListNodeCollection[i].GetColumnText(j), Font, bounds, textColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
								treeListNodeCollection[i].ColumnBounds[j] = bounds;
							}
						}
						else
						{
							// Off-screen columns get empty bounds so a stale rectangle cannot be
							// hit.
							treeListNodeCollection[i].ColumnBounds[j] = Rectangle.Empty;
							if (j == 0)
							{
								treeListNodeCollection[i].ColumnBounds[-1] = Rectangle.Empty;
							}
						}
						startPoint += columns[j].RealWidth;
					}
				}
				else
				{
					for (int j = -1; j < columns.Count; j++)
					{
						treeListNodeCollection[i].ColumnBounds[j] = Rectangle.Empty;
					}
				}
				// Advanced whether or not the row was drawn, keeping later rows in place.
				point.Y += itemHeight;
				//Expand the childrens
				if (treeListNodeCollection[i].IsExpanded)
				{
					DrawTreeRows(ref point, graphics, treeListNodeCollection[i].Nodes, level + 1);
				}
			}
		}

		/// <summary>
		/// Draws the sign.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="graphics">The graphics.</param>
		/// <param name="color">The color.</param>
		/// <param name="vertical">if set to true draw the vertical line.</param>
		private void DrawSign(int x, int y, Graphics graphics, Color color, bool vertical)
		{
			// Draws a square with signWidth sides, a horizontal bar 2 px in from each side, and
			// for collapsed nodes a vertical bar that turns it into a plus.
			Pen pen = new Pen(color, 1);
			graphics.DrawLine(pen, x, y, x + signWidth, y);
			graphics.DrawLine(pen, x + signWidth, y, x + signWidth, y + signWidth);
			graphics.DrawLine(pen, x + signWidth, y + signWidth, x, y + signWidth);
			graphics.DrawLine(pen, x, y + signWidth, x, y);
			graphics.DrawLine(pen, x + 2, y + (signWidth / 2), x + signWidth - 2, y + (signWidth / 2));
			if (vertical)
			{
				graphics.DrawLine(pen, x + (signWidth / 2), y + 2, x + (signWidth / 2), y + signWidth - 2);
			}
		}
		#endregion

		#region Class dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

	}
}
