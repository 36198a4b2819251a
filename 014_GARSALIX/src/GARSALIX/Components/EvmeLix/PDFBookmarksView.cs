using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSALIX.Components.WinForms;

namespace GARSALIX.Components.EvmeLix
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	/// <summary>
	/// Shows the document's bookmarks as a tree; clicking one raises BookmarkClick and runs the
	/// bookmark's action in PageView.
	/// </summary>
	public class PDFBookmarksView : TreeList
	{
		private PDFDocument document;

		[Category("PDF")]
		[Description("Fired when a bookmark is clicked.")]
		public event EventHandler<BookmarkClickEventArgs> BookmarkClick;

		public PDFBookmarksView()
		{
			// A width of -1 sizes the column from its text (0 would give it no room).
			TreeListColumn column = new TreeListColumn(this) { Width = -1 };
			this.Columns.Add(column);
		}

		[Category("PDF")]
		[DefaultValue(null)]
		[Description("The page view in which bookmark actions are run.")]
		public PDFPageView PageView { get; set; }

		[Category("PDF")]
		[DefaultValue(null)]
		[Description("The document whose bookmarks are displayed")]
		public PDFDocument Document
		{
			get { return this.document; }
			set
			{
				if (this.document != value)
				{
					if (this.document != null)
					{
						this.document.BookmarkViews.Remove(this);
					}
					this.ClearNodes();
					this.document = value;
					if (this.document != null)
					{
						if (!this.document.BookmarkViews.Contains(this))
						{
							this.document.BookmarkViews.Add(this);
						}
						this.AddBookmarkNodes(this.Nodes, this.document.Bookmarks);
					}
				}
			}
		}

		/// <summary>
		/// Holds back (true) or resumes (false) repainting while the tree is rebuilt.
		/// </summary>
		internal void SetUpdateLock(bool lockUpdate)
		{
			if (lockUpdate)
			{
				this.LockUpdate();
			}
			else
			{
				this.UnlockUpdate();
			}
		}

		/// <summary>
		/// Adds one node per bookmark, with the child bookmarks below it.
		/// </summary>
		internal void AddBookmarkNodes(TreeListNodeCollection nodes, PDFBookmarkCollection bookmarks)
		{
			if (bookmarks == null)
			{
				return;
			}
			for (int i = 0; i < bookmarks.Count; i++)
			{
				TreeListNode node = new TreeListNode();
				node.ColumnData[0] = bookmarks[i].Title;
				node.Tag = bookmarks[i];
				nodes.Add(node);
				this.AddBookmarkNodes(node.Nodes, bookmarks[i].Bookmarks);
				node.IsExpanded = bookmarks[i].Expanded;
			}
			this.UpdateDimensions();
			this.Redraw();
		}

		internal void ClearNodes()
		{
			this.Nodes.Clear();
			this.Redraw();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			TreeListNode node = this.GetNodeAtPoint(e.X, e.Y);
			PDFBookmark bookmark = node == null ? null : node.Tag as PDFBookmark;
			if (bookmark != null)
			{
				if (this.BookmarkClick != null)
				{
					this.BookmarkClick(this, new BookmarkClickEventArgs(bookmark, e.Button, new Point(e.X, e.Y)));
				}
				if (this.PageView != null)
				{
					bookmark.Execute(this.PageView);
				}
			}
		}
	}
}
