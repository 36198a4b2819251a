/*
 * Mirrors a PdfObject's text into a tree-list node: the constructor hooks the object's Changed
 * event, each change rewrites one node value, and Dispose passes through ToggleDialog, which can
 * detach the handler.
 */
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class FunctionEditor : IDisposable
	{
		private PdfObject loader;
		private TreeListNode node;
		private string caption;
		private bool disposed;
		internal FunctionEditor(PdfObject loader, TreeListNode node, string caption)
		{
			this.loader = loader;
			this.loader.Changed += new EventHandler<EventArgs>(ToggleAssistant);
			this.node = node;
			this.caption = caption;
		}
		/// <summary>
		/// Builds caption + separator + prefix + object text + suffix. Prefix and suffix stay empty
		/// unless the object's Kind matches the looked-up kind, so for other kinds only the
		/// caption, separator and text appear.
		/// </summary>
		private void ToggleAssistant(object sender, EventArgs e)
		{
			string prefix = "";
			string suffix = "";
			if(this.loader.Kind == (SymbolEditor)QueueHelper.SearchFile(2671503))
				{
				prefix = LineManager.ExtractControl(370314);
				suffix = LineManager.ExtractControl(350156);
			}
			this.node.SetValue((object)QueueHelper.SearchFile(2671507), caption + LineManager.ExtractControl(1317) + 
				prefix + this.loader.ToString() + suffix);
		}
		protected virtual void ToggleDialog(bool disposing)
		{
			if(disposed == (QueueHelper.SearchFile(2671535) != 0))
				{
				if(disposing)
					{
					// A new delegate removes the earlier one because delegate equality compares
					// target and method.
					this.loader.Changed -= new EventHandler<EventArgs>(ToggleAssistant);
				}
				disposed = QueueHelper.SearchFile(2671539) != 0;
			}
		}
		public void Dispose()
		{
			ToggleDialog(QueueHelper.SearchFile(2671543) != 0);
			GC.SuppressFinalize(this);
		}
	}
}
