/*
 * A collection of AssemblyEventArgs that ignores duplicate inserts and can be built from an
 * AspectStack tree and flattened back. The building constructor walks the stack much like
 * PaneConverter, with two differences. It skips a nested stack that has no prior entry. An
 * AddinCollection at index 0 redirects every later addition into that entry's AllocateQueue.
 * CopyEmulator concatenates each entry's GenerateOutline items, in entry order, into one new
 * AspectStack.
 */
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PcitureFactory : System.Collections.ObjectModel.Collection<AssemblyEventArgs>
	{
		public PcitureFactory()
		{
		}

		internal PcitureFactory(AspectStack nextValues, PDFOptionalContentGroupList keywordsToken)
		{
			PcitureFactory root = this;
			AssemblyEventArgs draft = null;
			for (int loop = 0; loop < nextValues.FindForm; loop++)
			{
				PathEditor content1 = (object)nextValues[loop] as PathEditor;
				if (content1 != null)
				{
					VectorContext OC = keywordsToken.GetOptionalContentGroupForCosObject(content1);

					if (OC != null)
					{
						draft = new AssemblyEventArgs(OC);
						root.Add(draft);
					}
				}

				AddinCollection content2 = (object)nextValues[loop] as AddinCollection;
				if (content2 != null)
				{
					draft = new AssemblyEventArgs(content2.CheckOutline);
					root.Add(draft);
					// Once the first item is an AddinCollection, root points at that entry's child
					// collection. Every later entry from this stack is then added there instead of
					// at this level.
					if (loop == 0)
					{
						root = draft.AllocateQueue;
					}
				}

				AspectStack subValues = (object)nextValues[loop] as AspectStack;
				if (subValues != null && draft != null)
				{
					draft.AllocateQueue = new PcitureFactory(subValues, keywordsToken);
				}
			}
		}

		protected override void InsertItem(int index, AssemblyEventArgs newItem)
		{
			// IndexOf uses the default equality for the item type, so adding an item already
			// present is silently dropped. Both Add and Insert pass through here, while SetItem
			// replaces an item without this test.
			if (IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
			}
		}

		protected override void SetItem(int index, AssemblyEventArgs newItem)
		{
			base.SetItem(index, newItem);
		}

		protected override void RemoveItem(int index)
		{
			// Remove from our list.
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
		}

		internal AspectStack CopyEmulator()
		{
			AspectStack result = new AspectStack();
			for (int i = 0; i < Count; i++)
			{
				// Each entry supplies its own AspectStack, and its items are appended one by one.
				// For example, entries yielding 2 and 3 items produce a 5-item result in that
				// order.
				AspectStack childValues = base[i].GenerateOutline();
				for (int j = 0; j < childValues.FindForm; j++)
				{
					result.DisposeActivity(childValues[j]);
				}
			}

			return result;
		}
	}
}
