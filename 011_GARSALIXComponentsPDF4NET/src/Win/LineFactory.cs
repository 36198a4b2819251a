/*
 * Groups text blocks in one list. Its text is their concatenation in list order and its EnableForm
 * is the sum of theirs, so an empty list yields "" and 0.0.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class LineFactory : PDFFormattedBlock
	{
		private List<PDFFormattedTextBlock> nameCount;

		internal List<PDFFormattedTextBlock> ReduceVector
		{
			get
			{
				return nameCount;
			}
		}

		internal string CleanVector
		{
			get
			{
				string text = "";
				// A single item's text is returned as it is; with more items, each text is
				// appended in turn.
				if (nameCount.Count == 1)
				{
					text = nameCount[0].Text;
				}
				else
				{
					int i = 0;
					while (i < nameCount.Count)
					{
						text += nameCount[i].Text;
						int next = i + 1;
						i = next;
					}
				}
				return text;
			}
		}

		internal override double EnableForm
		{
			get
			{
				double total = 0.0;
				int i = 0;
				while (i < nameCount.Count)
				{
					total += nameCount[i].EnableForm;
					int next = i + 1;
					i = next;
				}
				return total;
			}
		}

		internal LineFactory()
		{
			// The list is created once here and exposed through ReduceVector, so callers fill the
			// block by adding to this same list.
			nameCount = new List<PDFFormattedTextBlock>();
		}

		public override string ToString()
		{
			return CleanVector;
		}
	}
}
