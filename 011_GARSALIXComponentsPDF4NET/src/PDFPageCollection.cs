/*
 * Keeps a list of PDFPage objects in step with the document's page tree, which is the Pages
 * dictionary whose Kids array and Count entries it edits as pages are inserted, replaced, removed
 * or cleared. The constructor fills the list from the loaded file through base.InsertItem, so the
 * tree is left as read. Inserting a page attaches it to the document and merges its form fields
 * and optional content groups into the document-level collections. Removing a page detaches it,
 * unlinks it from the tree while lowering its ancestors' counts, and clears outline destinations
 * that point at it.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFPageCollection : Collection<PDFPage>
	{
		private PDFFixedDocument document;

		private PDFCosDictionaryContainer pagesDictionary;

		internal PDFPageCollection(PDFFixedDocument document, bool extendedMode, bool firstPageFlag, bool secondPageFlag)
		{
			this.document = document;
			this.pagesDictionary = document.FreeStream.DetachQueue[PDFNames.Pages] as PDFCosDictionaryContainer;
			// num starts as a page count read from the Pages dictionary and is replaced by the
			// ExtractDrive count whenever SearchAssembly exists.
			int num = this.pagesDictionary.PrintSolution(TreeNodeStack.SortEmulator(19), 0);
			PDFCosArray pDFCosArray = this.pagesDictionary[PDFNames.Kids] as PDFCosArray;
			// A Pages dictionary without Kids gets an empty Kids array and a Count of 0, so later
			// inserts always have an array to edit.
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				this.pagesDictionary[PDFNames.Kids] = pDFCosArray;
				this.pagesDictionary[PDFNames.Count] = new PDFCosNumber(0.0);
			}
			if (document.FreeStream.SearchAssembly != null)
			{
				num = document.FreeStream.SearchAssembly.ExtractDrive.Count;
			}
			for (int i = 0; i < num; i++)
			{
				PDFPage pDFPage = new PDFPage(document.FreeStream.SearchAssembly.ExtractDrive[i], (!extendedMode) ? 0 : 3, firstPageFlag, secondPageFlag);
				pDFPage.Document = document;
				pDFPage.ContentStreamContainer.EnableDockingPane = false;
				// Calling base.InsertItem bypasses the override below. Loaded pages are therefore
				// not added again to the Kids they come from, and the Document set above does not
				// make the override throw.
				base.InsertItem(i, pDFPage);
			}
		}

		protected override void InsertItem(int index, PDFPage newItem)
		{
			// A page that is already attached is rejected. RemoveItem sets Document to null, so a
			// removed page can be inserted again.
			if (newItem.Document != null)
			{
				throw new InvalidOperationException(TreeNodeStack.SortEmulator(13730));
			}
			PDFCosArray pDFCosArray = this.pagesDictionary[PDFNames.Kids] as PDFCosArray;
			// The check only covers direct kids of the root. A page whose dictionary is already
			// there is ignored, so inserting it twice adds it once.
			if (pDFCosArray.IndexOf(newItem.ContentStreamContainer) == -1)
			{
				base.InsertItem(index, newItem);
				// When the root Kids array is empty, the page goes directly under the root and
				// Count becomes 1. Otherwise InsertIntoPageTree places it next to a neighbouring
				// page, which may sit in a nested Pages node.
				if (pDFCosArray.Length == 0)
				{
					pDFCosArray.Insert(index, newItem.ContentStreamContainer);
					newItem.ContentStreamContainer[PDFNames.Parent] = this.pagesDictionary;
					this.pagesDictionary[PDFNames.Count] = new PDFCosNumber((double)pDFCosArray.Length);
				}
				else
				{
					this.InsertIntoPageTree(index, newItem.CosDictionary);
				}
				newItem.Document = this.document;
				// The existing field is looked up by name before AddBuilder runs. When a field
				// with that name already existed, CleanMemory and EditPath are called on the
				// page's field list with that existing field at position i.
				for (int i = 0; i < newItem.Fields.Count; i++)
				{
					PDFField fieldNode = this.document.Form.Fields[newItem.Fields[i].Name];
					this.document.Form.Fields.AddBuilder(newItem.Fields[i]);
					if (fieldNode != null)
					{
						newItem.Fields.CleanMemory(newItem.Fields[i]);
						newItem.Fields.EditPath(i, fieldNode);
					}
				}
				// The document's optional content properties are created the first time a page
				// brings groups. Each group is matched by its SaveConfig object: unknown groups
				// are added, and known ones replace the page's entry with the document's instance.
				if (newItem.OptionalContentGroups.Count > 0)
				{
					if (this.document.OptionalContentProperties == null)
					{
						this.document.OptionalContentProperties = new PDFOptionalContentProperties();
					}
					for (int j = 0; j < newItem.OptionalContentGroups.Count; j++)
					{
						PDFOptionalContentGroup optionalContentGroupForCosObject = this.document.OptionalContentProperties.ReduceFunction.GetOptionalContentGroupForCosObject(newItem.OptionalContentGroups[j].SaveConfig);
						if (optionalContentGroupForCosObject == null)
						{
							this.document.OptionalContentProperties.ReduceFunction.Add(newItem.OptionalContentGroups[j]);
						}
						else
						{
							// FindProject is set to true only around the replacement and is reset
							// right after it, so the two assignments must stay paired.
							newItem.OptionalContentGroups.FindProject = true;
							newItem.OptionalContentGroups[j] = optionalContentGroupForCosObject;
							newItem.OptionalContentGroups.FindProject = false;
						}
					}
				}
			}
		}

		protected override void SetItem(int index, PDFPage newItem)
		{
			if (newItem.Document != null)
			{
				throw new InvalidOperationException(TreeNodeStack.SortEmulator(13730));
			}
			// The index is used directly as a position in the root Kids array. This expects the
			// page at that index to be a direct kid of the root.
			base.SetItem(index, newItem);
			PDFCosArray pDFCosArray = this.pagesDictionary[PDFNames.Kids] as PDFCosArray;
			pDFCosArray[index] = newItem.ContentStreamContainer;
			newItem.ContentStreamContainer[PDFNames.Parent] = this.pagesDictionary;
			this.pagesDictionary[PDFNames.Count] = new PDFCosNumber((double)pDFCosArray.Length);
			newItem.Document = this.document;
		}

		protected override void RemoveItem(int index)
		{
			// A page whose Canvas is null cannot be removed, and an exception is thrown instead.
			if (base[index].Canvas == null)
			{
				throw new InvalidOperationException(TreeNodeStack.SortEmulator(13801));
			}
			base[index].Fields.Clear();
			base[index].Document = null;
			// The page is captured before base.RemoveItem runs, because after that base[index]
			// refers to the following page.
			PDFPage page = base[index];
			base.RemoveItem(index);
			this.RemoveFromPageTree(page);
			this.ClearOutlineDestinations(this.document.Outline, page);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			(this.pagesDictionary[PDFNames.Kids] as PDFCosArray).Clear();
			this.pagesDictionary[PDFNames.Count] = new PDFCosNumber(0.0);
		}

		/// <summary>
		/// Searches by reference identity of each page's ContentStreamContainer and returns -1 when
		/// no page matches.
		/// </summary>
		internal int FindProject(PDFCosDictionary dictionary)
		{
			for (int i = 0; i < base.Count; i++)
			{
				if ((object)base[i].ContentStreamContainer == (object)dictionary)
				{
					return i;
				}
			}
			return -1;
		}

		public PDFPage Add()
		{
			// base.Add goes through the InsertItem override, so the blank page is attached to the
			// document and to the page tree.
			PDFPage pDFPage = new PDFPage();
			base.Add(pDFPage);
			return pDFPage;
		}

		/// <summary>
		/// The new page is already in the list when this runs. The anchor is the previous page with
		/// offset +1, or, at index 0, the page now at index 1 with offset -1. Example: a previous
		/// page at Kids position 2 puts the new page at 3; an anchor at position 0 changes the
		/// offset to 0, so the new page goes first.
		/// </summary>
		private void InsertIntoPageTree(int index, PDFCosDictionary pageDictionary)
		{
			PDFPage pDFPage;
			int num;
			if (index > 0)
			{
				pDFPage = base[index - 1];
				num = 1;
			}
			else
			{
				pDFPage = base[index + 1];
				num = -1;
			}
			PDFCosDictionary pDFCosDictionary = pDFPage.CosDictionary[PDFNames.Parent] as PDFCosDictionary;
			if (pDFCosDictionary != null)
			{
				PDFCosArray pDFCosArray = pDFCosDictionary[PDFNames.Kids] as PDFCosArray;
				if (pDFCosArray != null)
				{
					int num2 = pDFCosArray.IndexOf(pDFPage.CosDictionary);
					if (num2 == 0 && num == -1)
					{
						num = 0;
					}
					pDFCosArray.Insert(num2 + num, pageDictionary);
					pageDictionary[PDFNames.Parent] = pDFCosDictionary;
				}
				// The Count of the parent and of every ancestor up to the root rises by one.
				while (pDFCosDictionary != null)
				{
					PDFCosNumber pDFCosNumber = pDFCosDictionary[PDFNames.Count] as PDFCosNumber;
					if (pDFCosNumber != null)
					{
						pDFCosDictionary[PDFNames.Count] = new PDFCosNumber(pDFCosNumber.Value + 1.0);
					}
					pDFCosDictionary = (pDFCosDictionary[PDFNames.Parent] as PDFCosDictionary);
				}
			}
		}

		/// <summary>
		/// Walks upward from the page's parent and lowers each Count by one. At each level the
		/// current child is removed from Kids. A node whose Count reaches 0 becomes the child
		/// removed at the next level. Example: a page alone in node A (Count 1) under a root with
		/// Count 5 leaves A at 0 and the root at 4, and A is removed from the root's Kids.
		/// </summary>
		private void RemoveFromPageTree(PDFPage page)
		{
			PDFCosDictionary pDFCosDictionary = null;
			PDFCosDictionary pDFCosDictionary2 = page.CosDictionary;
			PDFCosDictionary pDFCosDictionary3 = pDFCosDictionary2[PDFNames.Parent] as PDFCosDictionary;
			while (pDFCosDictionary3 != null)
			{
				pDFCosDictionary = null;
				PDFCosNumber pDFCosNumber = pDFCosDictionary3[PDFNames.Count] as PDFCosNumber;
				if (pDFCosNumber != null)
				{
					double value = pDFCosNumber.Value - 1.0;
					pDFCosDictionary3[PDFNames.Count] = new PDFCosNumber(value);
					pDFCosDictionary = ((value == 0.0) ? pDFCosDictionary3 : null);
				}
				PDFCosArray pDFCosArray = pDFCosDictionary3[PDFNames.Kids] as PDFCosArray;
				if (pDFCosArray != null && pDFCosDictionary2 != null)
				{
					pDFCosArray.Remove(pDFCosDictionary2);
					pDFCosDictionary2[PDFNames.Parent] = null;
				}
				pDFCosDictionary2 = pDFCosDictionary;
				pDFCosDictionary3 = (pDFCosDictionary3[PDFNames.Parent] as PDFCosDictionary);
			}
		}

		/// <summary>
		/// Recurses through every outline level. A GoTo action's destination is checked instead of
		/// the item's own Destination, and a matching page reference is set to null.
		/// </summary>
		private void ClearOutlineDestinations(PDFOutlineItemCollection items, PDFPage page)
		{
			for (int i = 0; i < items.Count; i++)
			{
				PDFPageDirectDestination pDFPageDirectDestination = null;
				PDFGoToAction pDFGoToAction = items[i].Action as PDFGoToAction;
				if (pDFGoToAction != null)
				{
					pDFPageDirectDestination = (pDFGoToAction.Destination as PDFPageDirectDestination);
				}
				else
				{
					pDFPageDirectDestination = (items[i].Destination as PDFPageDirectDestination);
				}
				if (pDFPageDirectDestination != null && pDFPageDirectDestination.Page == page)
				{
					pDFPageDirectDestination.Page = null;
				}
				this.ClearOutlineDestinations(items[i].Items, page);
			}
		}
	}
}
