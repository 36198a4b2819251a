/*
 * Holds one line of formatted blocks together with its paragraph and flags, and derives the line's
 * measures from those blocks. ConnectDisk and NavigateProject take the largest per-block values,
 * and ClonePackage sums the blocks' EnableForm. Change places the line horizontally inside a given
 * width. ExtractContext merges adjacent blocks that accept each other, and RebuildProcess trims
 * trailing whitespace from the end of the line.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class SolutionStack
	{
		private PDFFormattedBlockCollection stackArray;

		private bool dataToken;

		private bool hideTable;

		private bool nameEditor;

		private PDFFormattedParagraph booleanSpan;

		private double rebuildCache;

		private double searchCommand;

		internal PDFFormattedBlockCollection TestDeployment
		{
			get
			{
				return stackArray;
			}
		}

		internal double ConnectDisk
		{
			get
			{
				double maximum = 0.0;
				int i = 0;
				while (i < stackArray.Count)
				{
					maximum = Math.Max(maximum, stackArray[i].ClonePackage);
					int next = i + 1;
					i = next;
				}
				return maximum;
			}
		}

		internal double NavigateProject
		{
			get
			{
				double maximum = 0.0;
				int i = 0;
				while (i < stackArray.Count)
				{
					maximum = Math.Max(maximum, stackArray[i].InsertPackage);
					int next = i + 1;
					i = next;
				}
				return maximum;
			}
		}

		internal double ClonePackage
		{
			get
			{
				double total = 0.0;
				int i = 0;
				while (i < stackArray.Count)
				{
					total += stackArray[i].EnableForm;
					int next = i + 1;
					i = next;
				}
				return total;
			}
		}

		internal bool InsertPackage
		{
			get
			{
				return dataToken;
			}
			set
			{
				dataToken = value;
			}
		}

		internal bool EnableForm
		{
			get
			{
				return hideTable;
			}
			set
			{
				hideTable = value;
			}
		}

		internal bool ClearSymbol
		{
			get
			{
				return nameEditor;
			}
			set
			{
				nameEditor = value;
			}
		}

		internal PDFFormattedParagraph SearchRegistry
		{
			get
			{
				return booleanSpan;
			}
			set
			{
				booleanSpan = value;
			}
		}

		internal double ClearTreeNode
		{
			get
			{
				return rebuildCache;
			}
			set
			{
				rebuildCache = value;
			}
		}

		internal double RebuildDeployment
		{
			get
			{
				return searchCommand;
			}
			set
			{
				searchCommand = value;
			}
		}

		internal SolutionStack()
		{
			stackArray = new PDFFormattedBlockCollection();
		}

		internal static double Change(SolutionStack stack, double rect_width)
		{
			// The bullet takes up width only when the paragraph has one and EnableForm is false.
			double bulletWidth = (stack.SearchRegistry.Bullet != null && !stack.EnableForm) ? stack.SearchRegistry.Bullet.EnableForm : 0.0;
			double availableWidth = rect_width - stack.SearchRegistry.LeftIndentation - stack.SearchRegistry.RightIndentation - bulletWidth;
			double x = stack.SearchRegistry.LeftIndentation + bulletWidth;
			// A non-negative FirstLineIndent moves x only when EnableForm is set. A negative one
			// moves x right by its magnitude only when EnableForm is clear.
			if (stack.EnableForm && stack.SearchRegistry.FirstLineIndent >= 0.0)
			{
				x += stack.SearchRegistry.FirstLineIndent;
			}
			if (!stack.EnableForm && stack.SearchRegistry.FirstLineIndent < 0.0)
			{
				x -= stack.SearchRegistry.FirstLineIndent;
			}
			if (stack.SearchRegistry.HorizontalAlign == PDFStringHorizontalAlign.Center)
			{
				// For example, a width of 500 with indents 20 and 30, no bullet and a ClonePackage
				// of 300 gives 450 available and x = 20 + 75 = 95. Right alignment would give 170,
				// and Left keeps x at 20.
				x += (availableWidth - stack.ClonePackage) / 2.0;
			}
			else if (stack.SearchRegistry.HorizontalAlign == PDFStringHorizontalAlign.Right)
			{
				x = x + availableWidth - stack.ClonePackage;
			}
			return x;
		}

		internal void ExtractContext()
		{
			int i = 0;
			int following = 1;
			while (true)
			{
				if (following >= stackArray.Count)
				{
					break;
				}
				// After a merge the next block is removed and i stays put, so the merged block is
				// tested against its new neighbour. With fewer than two blocks the list is left
				// unchanged.
				if (stackArray[i].ClearTreeNode(stackArray[following]))
				{
					stackArray[i].RebuildDeployment(stackArray[following]);
					stackArray.RemoveAt(following);
					continue;
				}
				int next = i + 1;
				i = next;
				following = next + 1;
			}
		}

		internal void RebuildProcess()
		{
			for (int index = stackArray.Count - 1; index >= 0; index--)
			{
				PDFFormattedTextBlock pDFFormattedTextBlock = stackArray[index] as PDFFormattedTextBlock;
				if (pDFFormattedTextBlock != null)
				{
					string text = pDFFormattedTextBlock.Text.TrimEnd(new char[4]
					{
						' ',
						'\r',
						'\n',
						'\t'
					});
					// Blank text blocks are removed from the end, but the block at index 0 is kept
					// and left unchanged. Blocks that are not text are skipped without stopping
					// the walk.
					if (text == "")
					{
						if (index > 0)
						{
							stackArray.RemoveAt(index);
						}
					}
					else
					{
						// The last non-blank text block gets its trimmed text and the walk ends
						// there, so whitespace earlier in the line is untouched.
						pDFFormattedTextBlock.Text = text;
						return;
					}
				}
			}
		}
	}
}
