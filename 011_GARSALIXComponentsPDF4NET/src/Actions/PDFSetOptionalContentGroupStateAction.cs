/*
 * Builds a SetOCGState action whose State array holds state names followed by optional content
 * groups. AddState appends a name built from a fixed prefix plus one of three accepted state
 * strings. AddOptionalContentGroup appends a group's SaveConfig object, but only once the array
 * has at least one entry, so AddState must be called before the first group is added.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Actions
{
	public class PDFSetOptionalContentGroupStateAction : PDFAction
	{
		public PDFSetOptionalContentGroupStateAction()
		{
			base.CosAction[PDFNames.S] = PDFNames.SetOCGState;
			// Both add methods also recreate this array if it is missing, for example in a wrapped
			// dictionary that has no State entry.
			base.CosAction[PDFNames.State] = new PDFCosArray();
		}
		internal PDFSetOptionalContentGroupStateAction(PDFCosDictionary action) : base(action)
		{
		}
		public void AddState(string state)
		{
			// Any other text, including null, throws before the State array is read or created.
			if (state != TreeNodeStack.SortEmulator(598445) && state != TreeNodeStack.SortEmulator(598450) && state != TreeNodeStack.SortEmulator(598457))
			{
				throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(598470));
			}
			PDFCosArray pDFCosArray = base.CosAction[PDFNames.State] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				base.CosAction[PDFNames.State] = pDFCosArray;
			}
			pDFCosArray.Add(PDFNames.GetMatchingName(TreeNodeStack.SortEmulator(177) + state));
		}
		public void AddOptionalContentGroup(PDFOptionalContentGroup ocg)
		{
			if (ocg == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(598587));
			}
			PDFCosArray pDFCosArray = base.CosAction[PDFNames.State] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				base.CosAction[PDFNames.State] = pDFCosArray;
			}
			// On an empty array, such as a fresh action with no state added yet, the group is
			// refused rather than appended.
			if (pDFCosArray.Length == 0)
			{
				throw new InvalidOperationException(TreeNodeStack.SortEmulator(598594));
			}
			pDFCosArray.Add(ocg.SaveConfig);
		}
	}
}
