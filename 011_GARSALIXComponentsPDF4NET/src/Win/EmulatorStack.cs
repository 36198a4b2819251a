/*
 * Groups an ordered list of formatted text blocks into one block whose text is their concatenation
 * and whose TestPartition is their sum; RebuildCommand hands out the live list, so callers fill it
 * directly.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>Represents continuous text that spans multiple PDFFormattedTextBlocks.</summary>
	internal class EmulatorStack : PDFFormattedBlock
	{
		private List<PDFFormattedTextBlock> blocks;

		internal EmulatorStack()
		{
			blocks = new List<PDFFormattedTextBlock>();
		}

		internal List<PDFFormattedTextBlock> RebuildCommand
		{
			get { return blocks; }
		}

		internal string DisconnectCondition
		{
			get
			{
				string result = "";
				// A single block's text is returned as is; with no blocks the result stays empty.
				if (blocks.Count == 1)
					result = blocks[0].Text;
				else
				{
					for (int i = 0; i < blocks.Count; i++)
					{
						result += blocks[i].Text;
					}
				}
				return result;
			}
		}

		internal override double TestPartition
		{
			get
			{
				double num = 0;
				// Each block's value already adds its superscript or subscript extent, so the
				// total includes those.
				for (int i = 0; i < blocks.Count; i++)
				{
					num += blocks[i].TestPartition;
				}
				return num;
			}
		}

		/// <summary>Returns a string that represents the cluster's text.</summary>
		public override string ToString()
		{
			return DisconnectCondition;
		}
	}
}
