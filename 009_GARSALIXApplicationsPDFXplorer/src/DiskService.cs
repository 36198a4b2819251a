/*
 * Keeps typed lists in step with arrays stored in a document dictionary: DiskService mirrors each
 * DialogConverter into an AspectStack under ConfigDictionary.childWindow, and SolutionConverter
 * mirrors each TreeNodeEventArgs into two adjacent slots under ConfigDictionary.handlerID.
 * Constructors rebuild the list from the stored array, and the insert, set, remove and clear
 * overrides edit the array at matching positions. FunctionInfo draws a marker per token and
 * hit-tests points against those markers.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

#nullable disable

namespace GARSALIX.Applications.PDFXplorer
{
	public class DiskService : Collection<DialogConverter>
	{
		private FormDictionary doc;

		internal DiskService(
			FormDictionary doc, SolutionConverter parent)
		{
			this.doc = doc;

			// Creating and storing the stack when absent lets a document without this entry load
			// as an empty list.
			AspectStack parents = doc.UncheckView[ConfigDictionary.childWindow] as AspectStack;
			if (parents == null)
			{
				parents = new();
				doc.UncheckView[ConfigDictionary.childWindow] = parents;
			}

			int j = 0;
			// Entries that are not AddinStack are skipped; j counts only the wrapped ones, so the
			// list is filled without gaps.
			for (int i = 0; i < parents.FindForm; i += 1)
			{
				if (parents[i] is AddinStack parent1)
				{
					DialogConverter ancestor =
						new(parent1, parent);
					// base.InsertItem is called directly so loading does not write the entries
					// back into the stack they came from.
					base.InsertItem(j, ancestor);
					j += 1;
				}
			}
		}

		protected override void InsertItem(
			int index,
			DialogConverter newItem)
		{
			// An item already in the list is ignored, so adding the same DialogConverter twice
			// leaves both the list and the stack unchanged.
			if (IndexOf(newItem) == -1)
			{
				AspectStack parents = doc.UncheckView[ConfigDictionary.childWindow] as AspectStack;
				if (parents == null)
				{
					parents = new();
					doc.UncheckView[ConfigDictionary.childWindow] = parents;
				}

				base.InsertItem(index, newItem);
				// The item is stored at the same index in the stack as it took in the list, so
				// positions keep lining up.
				parents.Show(index, newItem.DisposeTreeNode);
			}
		}

		protected override void SetItem(
			int index,
			DialogConverter newItem)
		{
			DialogConverter oldItem = Items[index];

			base.SetItem(index, newItem);
			AspectStack parents = doc.UncheckView[ConfigDictionary.childWindow] as AspectStack;
			if (parents == null)
			{
				parents = new();
				doc.UncheckView[ConfigDictionary.childWindow] = parents;
			}

			parents[index] = newItem.DisposeTreeNode;
		}

		protected override void RemoveItem(int index)
		{
			DialogConverter oldItem = Items[index];

			base.RemoveItem(index);
			AspectStack parents = doc.UncheckView[ConfigDictionary.childWindow] as AspectStack;
			parents.UpdateDirectory(index);
		}

		protected override void ClearItems()
		{
			// The entry is dropped rather than emptied; the null check in InsertItem and SetItem
			// recreates it on the next write.
			doc.UncheckView[ConfigDictionary.childWindow] = null;
			base.ClearItems();
		}
	}

	public class SolutionConverter : Collection<TreeNodeEventArgs>
	{
		private AddinStack doc;

		internal SolutionConverter()
		{
			doc = new PathEditor();
			doc[ConfigDictionary.handlerID] = new AspectStack();
		}

		internal SolutionConverter(AddinStack doc)
		{
			this.doc = doc;

			AspectStack rels = doc[ConfigDictionary.handlerID] as AspectStack;
			if (rels == null)
			{
				rels = new();
				doc[ConfigDictionary.handlerID] = rels;
			}

			int j = 0;
			// Slots are read in pairs, an AddinCollection id followed by an AddinStack; with
			// FindForm 5 the loop reads slots 0 to 3 and ignores slot 4, and a pair of other types
			// is skipped.
			for (int i = 0; i < rels.FindForm / 2; i += 1)
			{
				if (rels[2 * i] is AddinCollection id)
				{
					if (rels[2 * i + 1] is AddinStack tag)
					{
						TreeNodeEventArgs binding = new(id.CheckOutline, tag);
						base.InsertItem(j++, binding);
					}
				}
			}
		}

		internal AddinStack ShowBuilder => doc;

		protected override void InsertItem(
			int index,
			TreeNodeEventArgs newItem)
		{
			AspectStack rels = doc[ConfigDictionary.handlerID] as AspectStack;
			// An item whose target is already in the stack is not added, keeping each target once.
			// Index 1 writes the id at slot 2 and the target at slot 3.
			if (rels.QuoteForm(
				newItem.ShowBuilder.DisposeTreeNode) == -1)
			{
				rels.Show(2 * index, new AddinCollection(
					newItem.DisposeTreeNode));
				rels.Show(2 * index + 1, newItem.ShowBuilder.DisposeTreeNode);

				base.InsertItem(index, newItem);
			}
		}

		protected override void SetItem(
			int index,
			TreeNodeEventArgs newItem)
		{
			AspectStack rels = doc[ConfigDictionary.handlerID] as AspectStack;
			if (rels.QuoteForm(newItem.ShowBuilder.DisposeTreeNode) == -1)
			{
				rels[2 * index] = new AddinCollection(
					newItem.DisposeTreeNode);
				rels[2 * index + 1] = newItem.ShowBuilder.DisposeTreeNode;

				base.SetItem(index, newItem);
			}
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);

			AspectStack rels = doc[ConfigDictionary.handlerID] as AspectStack;

			// The odd slot goes first, so the even slot's index still points at the same entry for
			// the second call.
			rels.UpdateDirectory(2 * index + 1);
			rels.UpdateDirectory(2 * index);
		}

		protected override void ClearItems()
		{
			AspectStack rels = doc[ConfigDictionary.handlerID] as AspectStack;
			rels.ClosePage();

			base.ClearItems();
		}
	}

	internal class FunctionInfo : BitmapService
	{
		private ToolboxConverter[] tokens;

		internal FunctionInfo(
			ToolboxConverter token)
		{
			tokens = [token];
		}

		internal FunctionInfo(
			ToolboxConverter[] tokens)
		{
			this.tokens = tokens;
		}

		internal override void DisposeTreeNode(
			Graphics graphics, Point location)
		{
			if (tokens != null)
				for (int i = 0; i < tokens.Length; i += 1)
				{
					float dx = (float)(tokens[i].DisposeTreeNode * DetachView / AspectSettings.AllocateQueue(2426612));
					float dy = (float)(tokens[i].UncheckView * DetachView / AspectSettings.AllocateQueue(2426620));
					graphics.FillRectangle(Brushes.Red,
						location.X + dx - (AspectSettings.DetachView(2426628)), location.Y + dy - (AspectSettings.DetachView(2426632)),
						AspectSettings.DetachView(2426636), AspectSettings.DetachView(2426640));
				}
		}

		internal override string UncheckView(
			Point location, Point lastLocation,
			MenuItemScope addressPosition)
		{
			string letter = null;

			// Tokens are tested from last to first, so where markers overlap the one drawn last
			// wins; with no hit or no tokens the result is null.
			if (tokens != null)
				for (int i = tokens.Length - 1; i >= 0; i -= 1)
				{
					float dx = (float)(tokens[i].DisposeTreeNode * DetachView / AspectSettings.AllocateQueue(2426652));
					float dy = (float)(tokens[i].UncheckView * DetachView / AspectSettings.AllocateQueue(2426660));

					if (location.X >= lastLocation.X + dx - (AspectSettings.DetachView(2426668)) &&
						location.X <= lastLocation.X + dx + (AspectSettings.DetachView(2426672)) &&
						location.Y >= lastLocation.Y + dy - (AspectSettings.DetachView(2426676)) &&
						location.Y <= lastLocation.Y + dy + (AspectSettings.DetachView(2426680)))
					{
						ToolboxConverter newValues = addressPosition.EditReference(tokens[i]);
						letter = String.Format(TextFileSerializer.ShowBuilder(586086),
							newValues.DisposeTreeNode, newValues.UncheckView,
							tokens[i].DisposeTreeNode, tokens[i].UncheckView);
						break;
					}
				}

			return letter;
		}
	}
}
