/*
 * Keeps a list of VectorDictionary wrappers in step with a PdfArray. The constructor fills the
 * list from the array without writing back, and each insert, set, remove or clear override repeats
 * the change on the array.
 */
using System.Collections.ObjectModel;
namespace GARSALIX.Applications.PDFXplorer
{
	public class PackageLoader : Collection<VectorDictionary>
	{
		private PdfArray keywordsID;
		
		internal PackageLoader(PdfArray keywordsID)
		{
			this.keywordsID = keywordsID;
			// Uses elements that are already ReferenceManager directly, and otherwise tries
			// ClearDisk on the QuoteAssembly result. Elements that give neither are skipped, so
			// Count can be lower than the array length.
			for (int i = QueueHelper.SearchFile(14725); i < keywordsID.JoinTextFile; i += QueueHelper.SearchFile(14729))
			{
				PdfDictionary xynode = keywordsID[i] as ReferenceManager;
				if (xynode == null)
				{
					PdfDictionary sourceNode = keywordsID.QuoteAssembly(i) as PdfDictionary;
					if (sourceNode != null)
					{
						xynode = sourceNode.ClearDisk();
					}
				}
				if (xynode != null)
				{
					VectorDictionary vectorDictionary = VectorDictionary.ExitProject(xynode);
					// Calls base.InsertItem to avoid the override, which would write the element
					// back into the array. Whatever ExitProject returns, including null, is
					// inserted.
					base.InsertItem(Count, vectorDictionary);
				}
			}
		}
		
		protected override void InsertItem(int index, VectorDictionary newItem)
		{
			base.InsertItem(index, newItem);
			// The dictionary is added to the array at the same index only when ConnectAction
			// returns the compared value.
			if (keywordsID.ConnectAction(newItem.IncreaseXmlFile) == QueueHelper.SearchFile(14721))
			{
				keywordsID.TestCondition(index, newItem.IncreaseXmlFile);
			}
		}
		
		protected override void SetItem(int index, VectorDictionary newItem)
		{
			base.SetItem(index, newItem);
			keywordsID[index] = newItem.IncreaseXmlFile;
		}
		
		protected override void RemoveItem(int index)
		{
			// Read before removal because base.RemoveItem drops the item. A null item leaves the
			// array untouched.
			VectorDictionary removedItem = base[index];
			base.RemoveItem(index);
			if (removedItem != null)
			{
				keywordsID.ExitIcon(removedItem.IncreaseXmlFile);
			}
		}
		
		protected override void ClearItems()
		{
			base.ClearItems();
			keywordsID.SearchNode();
		}
	}
}
