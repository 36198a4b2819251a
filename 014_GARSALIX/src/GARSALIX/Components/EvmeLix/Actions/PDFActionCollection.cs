/*
 * Builds the follow-up list of an owning action from the owner's /Next array, turning each entry
 * into a typed action through PDFAction.Create; insert, set and remove pass straight to the base
 * collection, while clearing also empties each child's own follow-ups.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;
	using System.Collections.Generic;

	public class PDFActionCollection : PDFCollection<PDFAction, PDFAction>
	{
		internal PDFActionCollection(PDFAction owner)
			: base(owner)
		{
			PDFArray nextArray = owner.GetDictionary().GetArray("/Next", null);
			if (nextArray != null)
			{
				for (int i = 0; i < nextArray.Length; i++)
				{
					PDFDictionary actionDictionary = nextArray.GetObject(i) as PDFDictionary;
					// An entry may be an inline dictionary or an indirect object holding one;
					// anything else, such as a number, is skipped.
					if (actionDictionary == null)
					{
						PDFCosObject cosObject = nextArray.GetObject(i) as PDFCosObject;
						if (cosObject != null)
						{
							actionDictionary = cosObject.Dictionary;
						}
					}
					if (actionDictionary != null)
					{
						PDFAction item = PDFAction.Create(actionDictionary);
						// Appends, so a skipped entry before it cannot push the index past Count.
						base.InsertItem(Count, item);
					}
				}
			}
		}

		protected override void InsertItem(int index, PDFAction newItem)
		{
			base.InsertItem(index, newItem);
		}

		protected override void SetItem(int index, PDFAction newItem)
		{
			base.SetItem(index, newItem);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			// Clearing cascades down the chain, because each child's Actions list is emptied
			// before this list is cleared.
			foreach (PDFAction action in Items)
			{
				action.Actions.Clear();
			}
			base.ClearItems();
		}
	}
}
