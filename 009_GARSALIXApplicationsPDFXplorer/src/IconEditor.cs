/*
 * A list of child queue items that is itself a DeploymentQueue, backed by a PdfArray and owned by
 * a ConnectionContext. Inserts and replacements update the array at the same index and give each
 * ConnectionContext item the owner as its parent. ConnectionContext.SortEmulator sets that owner
 * through FormatTextFile.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;

	public class IconEditor : System.Collections.ObjectModel.Collection<DeploymentQueue>, PcitureDesigner, DeploymentQueue
	{
		private PdfArray rootVariable;
		private ConnectionContext urlCollection;

		public IconEditor()
		{
			rootVariable = new PdfArray();
		}

		internal IconEditor(ConnectionContext keywordsID, PdfArray windowAvailable, ClientSerializer firstCategory)
		{
			urlCollection = keywordsID;
			rootVariable = windowAvailable;

			// Elements for which CopyProcess returns null, such as nested arrays, are left out of
			// the list but remain in the array.
			for (int index = 0; index < windowAvailable.JoinTextFile; index += 1)
			{
				DeploymentQueue queue = ConnectionContext.CopyProcess(keywordsID, windowAvailable[index], firstCategory);
				if (queue != null)
				{
					base.InsertItem(Count, queue);
				}
			}
		}

		internal ConnectionContext FormatTextFile
		{
			get { return urlCollection; }
			set { urlCollection = value; }
		}

		public PdfObject ExitProject
		{
			get { return rootVariable; }
		}

		protected override void InsertItem(int index, DeploymentQueue newItem)
		{
			// The check runs before base.InsertItem, so a rejected IconEditor leaves both the list
			// and the array unchanged.
			if (newItem is IconEditor)
			{
				throw new ArgumentOutOfRangeException("Nested queue stores are not allowed - ClientSerializer");
			}

			base.InsertItem(index, newItem);
			rootVariable.TestCondition(index, newItem.ExitProject);

			ConnectionContext context = newItem as ConnectionContext;
			if (context != null)
			{
				// urlCollection may still be null here, as in ConnectionContext.ExitDevice before
				// the editor is installed, and then a null parent is stored.
				context.FormatTextFile = urlCollection;
			}
		}

		protected override void SetItem(int index, DeploymentQueue newItem)
		{
			base.SetItem(index, newItem);
			rootVariable[index] = newItem.ExitProject;

			ConnectionContext context = newItem as ConnectionContext;
			if (context != null)
			{
				context.FormatTextFile = urlCollection;
			}
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			rootVariable.DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			rootVariable.SearchNode();
		}
	}
}
