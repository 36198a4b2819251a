using System;
using System.ComponentModel;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.WinForms;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Lists the annotations of the document page by page; clicking one raises AnnotationClick.
	/// </summary>
	public class PDFAnnotationsView : TreeList
	{
		private PDFDocument document;

		[Category("PDF")]
		[Description("Fired when an annotation is clicked.")]
		public event EventHandler<AnnotationClickEventArgs> AnnotationClick;

		public PDFAnnotationsView()
		{
			// A width of -1 sizes the column from its text (0 would give it no room).
			TreeListColumn column = new TreeListColumn(this) { Width = -1 };
			this.Columns.Add(column);
		}

		[Category("PDF")]
		[DefaultValue(null)]
		[Description("The document for which the annotations are displayed")]
		public PDFDocument Document
		{
			get { return this.document; }
			set
			{
				if (this.document != value)
				{
					if (this.document != null)
					{
						this.document.AnnotationViews.Remove(this);
					}
					this.ClearNodes();
					this.document = value;
					if (this.document != null)
					{
						if (!this.document.AnnotationViews.Contains(this))
						{
							this.document.AnnotationViews.Add(this);
						}
						this.AddAnnotationNodes(this.Nodes, this.document.Pages);
					}
				}
			}
		}

		/// <summary>
		/// One node per page that has annotations, with a child node per annotation.
		/// </summary>
		internal void AddAnnotationNodes(TreeListNodeCollection nodes, PDFPageCollection pages)
		{
			nodes.Clear();
			for (int i = 0; i < pages.Count; i++)
			{
				if (pages[i].Annotations.Count == 0)
				{
					continue;
				}
				TreeListNode pageNode = new TreeListNode();
				pageNode.ColumnData[0] = "Page " + (i + 1);
				pageNode.Tag = pages[i];
				nodes.Add(pageNode);
				for (int j = 0; j < pages[i].Annotations.Count; j++)
				{
					PDFAnnotation annotation = pages[i].Annotations[j];
					TreeListNode node = new TreeListNode();
					node.ColumnData[0] = annotation.Type + (string.IsNullOrEmpty(annotation.Contents) ? "" : ": " + annotation.Contents);
					node.Tag = annotation;
					pageNode.Nodes.Add(node);
				}
				pageNode.IsExpanded = true;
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
			PDFAnnotation annotation = node == null ? null : node.Tag as PDFAnnotation;
			if (annotation != null && this.AnnotationClick != null)
			{
				this.AnnotationClick(this, new AnnotationClickEventArgs(annotation, e.Button));
			}
		}
	}
}
