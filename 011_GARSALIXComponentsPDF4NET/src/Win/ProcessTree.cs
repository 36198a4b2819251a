/*
 * A formatted block made of a list of text blocks. Its text is their texts joined in order, empty
 * when there are none, and ToString returns that text. OpenPane is the sum of each block's
 * OpenPane.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ProcessTree : PDFFormattedBlock
	{
		private List<PDFFormattedTextBlock> textBlocks;

		internal ProcessTree()
		{
			textBlocks = new List<PDFFormattedTextBlock>();
		}

		internal List<PDFFormattedTextBlock> ReduceMenu
		{
			get
			{
				return textBlocks;
			}
		}
		internal string UncheckBuilder
		{
			get
			{
				string text = "";
				if (textBlocks.Count == 1)
				{
					text = textBlocks[0].Text;
				}
				else
				{
					for (int i = 0; i < textBlocks.Count; i++)
					{
						text += textBlocks[i].Text;
					}
				}
				return text;
			}
		}
		public override string ToString()
		{
			return UncheckBuilder;
		}
		internal override double OpenPane
		{
			get
			{
				double ret = 0;
				for (int i = 0; i < textBlocks.Count; i++)
				{
					ret += textBlocks[i].OpenPane;
				}
				return ret;
			}
		}
	}
}
