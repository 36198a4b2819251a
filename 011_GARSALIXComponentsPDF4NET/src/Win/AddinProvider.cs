/*
 * Holds one line of formatted blocks and works out its measures and starting position.
 * NavigateTreeNode and TestIcon take maxima over the blocks, and AttachSymbol sums their
 * SaveBitmap values. NavigateNode combines that sum with the paragraph in CleanToolbox to find the
 * line's starting x. CopyProject merges neighbouring blocks and ReduceAspect trims trailing
 * whitespace, and both change ExtractPciture in place.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AddinProvider
	{
		private PDFFormattedBlockCollection cancelCache;
		private Boolean messageLength;
		private Boolean versionEnabled;
		private Boolean optionsHeader;
		private PDFFormattedParagraph childName;
		private Double parentCaption;
		private Double pathList;

		internal AddinProvider()
		{
			cancelCache = new PDFFormattedBlockCollection();
		}

		internal PDFFormattedBlockCollection ExtractPciture
		{
			get { return cancelCache; }
		}

		internal Double NavigateTreeNode
		{
			get
			{
				Double maxHeight = 0;
				for (Int32 i = 0; i < cancelCache.Count; i++)
				{
					// The fold starts at 0, so an empty collection gives 0 and negative block
					// values never win.
					maxHeight = Math.Max(maxHeight, cancelCache[i].AttachSymbol);
				}
				return maxHeight;
			}
		}

		internal Double TestIcon
		{
			get
			{
				Double all = 0;
				for (Int32 i = 0; i < cancelCache.Count; i++)
				{
					all = Math.Max(all, cancelCache[i].DisposeMemory);
				}
				return all;
			}
		}

		internal Double AttachSymbol
		{
			get
			{
				Double totalWidth = 0;
				for (Int32 i = 0; i < cancelCache.Count; i++)
				{
					totalWidth += cancelCache[i].SaveBitmap;
				}
				return totalWidth;
			}
		}

		internal Boolean DisposeMemory
		{
			get { return messageLength; }
			set { messageLength = value; }
		}

		internal Boolean SaveBitmap
		{
			get { return versionEnabled; }
			set { versionEnabled = value; }
		}

		internal Boolean HideDevice
		{
			get { return optionsHeader; }
			set { optionsHeader = value; }
		}

		internal PDFFormattedParagraph CleanToolbox
		{
			get { return childName; }
			set { childName = value; }
		}

		internal Double NavigatePartition
		{
			get { return parentCaption; }
			set { parentCaption = value; }
		}

		internal Double CloseDeployment
		{
			get { return pathList; }
			set { pathList = value; }
		}

		internal static Double NavigateNode(AddinProvider cancelCache, Double messageLength)
		{
			// Space for a bullet is reserved only when the paragraph has a bullet and SaveBitmap
			// is false; CleanToolbox must be set. Example: width 500, indents 20 and 10, bullet
			// 15, summed blocks 200, centred, no first-line indent. Available width is 455 and x
			// starts at 35, then (455 - 200) / 2 = 127.5 is added, giving 162.5. Right-aligned,
			// the result is 35 + 455 - 200 = 290.
			Double bulletLeft = cancelCache.CleanToolbox.Bullet != null && !cancelCache.SaveBitmap ? cancelCache.CleanToolbox.Bullet.SaveBitmap : 0;
			Double availableWidth = messageLength - cancelCache.CleanToolbox.LeftIndentation - cancelCache.CleanToolbox.RightIndentation - bulletLeft;

			Double x = cancelCache.CleanToolbox.LeftIndentation + bulletLeft;

			// With SaveBitmap set, only a positive FirstLineIndent shifts x. With it clear, a
			// negative FirstLineIndent is subtracted, which moves x right by its size.
			if (cancelCache.SaveBitmap)
			{
				if (cancelCache.CleanToolbox.FirstLineIndent >= 0)
				{
					x += cancelCache.CleanToolbox.FirstLineIndent;
				}
			}

			if (!cancelCache.SaveBitmap && cancelCache.CleanToolbox.FirstLineIndent < 0)
			{
				x -= cancelCache.CleanToolbox.FirstLineIndent;
			}

			if (cancelCache.CleanToolbox.HorizontalAlign == PDFStringHorizontalAlign.Center)
			{
				x += (availableWidth - cancelCache.AttachSymbol) / 2;
			}
			else if (cancelCache.CleanToolbox.HorizontalAlign == PDFStringHorizontalAlign.Right)
			{
				x = x + availableWidth - cancelCache.AttachSymbol;
			}

			return x;
		}

		internal void CopyProject()
		{
			Int32 i = 0;
			// j does not advance on a merge: when block i absorbs block j and j is removed, the
			// next block slides into index j. Blocks A, B, C, where A takes B but not C, end as
			// A+B, C.
			for (Int32 j = 1; j < cancelCache.Count; )
			{
				if (cancelCache[i].NavigatePartition(cancelCache[j]))
				{
					cancelCache[i].CloseDeployment(cancelCache[j]);
					cancelCache.RemoveAt(j);
				}
				else
				{
					i++;
					j = i + 1;
				}
			}
		}

		internal void ReduceAspect()
		{
			// Walks back from the end and skips non-text blocks. Whitespace-only text blocks are
			// removed unless they sit at index 0, and the first block with other text is trimmed
			// and ends the walk.
			for (Int32 i = cancelCache.Count - 1; i >= 0; i--)
			{
				PDFFormattedTextBlock ftb = cancelCache[i] as PDFFormattedTextBlock;
				if (ftb != null)
				{
					String t = ftb.Text.TrimEnd(new Char[] { ' ', '\r', '\n', '\t' });
					if (t == "")
					{
						if (i > 0) cancelCache.RemoveAt(i);
					}
					else
					{
						ftb.Text = t;
						return;
					}
				}
			}
		}

	}
}
