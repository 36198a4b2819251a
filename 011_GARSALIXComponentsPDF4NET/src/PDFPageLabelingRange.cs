/*
 * Describes one page-label range. The label start number, prefix and numbering style live in a
 * PDFCosDictionary, while the document page number where the range begins is held only in a field
 * and not in the dictionary. The public constructor writes the defaults: page 0, start 1, an empty
 * prefix and Arabic numbering. Wrapping an existing dictionary leaves the page number at 0 until
 * it is set.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFPageLabelingRange
	{
		private PDFCosDictionary dictionary;
		private int documentPageNumber;
		public PDFPageLabelingRange()
		{
			this.dictionary = new PDFCosDictionary();
			this.DocumentPageNumber = 0;
			this.LabelPageNumber = 1;
			this.Prefix = "";
			this.PageLabelNumberStyle = PDFPageLabelNumberStyle.Arabic;
		}
		internal PDFPageLabelingRange(PDFCosDictionary dictionary)
		{
			this.dictionary = dictionary;
		}
		internal PDFCosDictionary FindProject
		{
			get
			{
				return this.dictionary;
			}
			set
			{
				this.dictionary = value;
			}
		}
		public int DocumentPageNumber
		{
			get
			{
				return this.documentPageNumber;
			}
			set
			{
				this.documentPageNumber = value;
			}
		}
		public int LabelPageNumber
		{
			get
			{
				// A missing start entry reads as 1. The setter stores the value as a PDFCosNumber
				// built from a double.
				return this.dictionary.PrintSolution(TreeNodeStack.SortEmulator(920), 1);
			}
			set
			{
				this.dictionary[PDFNames.St] = new PDFCosNumber((double)value);
			}
		}
		public string Prefix
		{
			get
			{
				// A missing prefix reads as an empty string, and setting "" still writes an empty
				// P entry.
				return this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(927), "");
			}
			set
			{
				this.dictionary[PDFNames.P] = new PDFCosString(value);
			}
		}
		public PDFPageLabelNumberStyle PageLabelNumberStyle
		{
			get
			{
				// A missing entry, or one matching none of the five names, reads as None.
				PDFPageLabelNumberStyle result = PDFPageLabelNumberStyle.None;
				string text = this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(603), "");
				if (text == TreeNodeStack.SortEmulator(932))
				{
					result = PDFPageLabelNumberStyle.Arabic;
				}
				else
				{
					if (text == TreeNodeStack.SortEmulator(937))
					{
						result = PDFPageLabelNumberStyle.UppercaseRoman;
					}
					else
					{
						if (text == TreeNodeStack.SortEmulator(942))
						{
							result = PDFPageLabelNumberStyle.LowercaseRoman;
						}
						else
						{
							if (text == TreeNodeStack.SortEmulator(947))
							{
								result = PDFPageLabelNumberStyle.UppercaseLetter;
							}
							else
							{
								if (text == TreeNodeStack.SortEmulator(952))
								{
									result = PDFPageLabelNumberStyle.LowercaseLetter;
								}
							}
						}
					}
				}
				return result;
			}
			set
			{
				// None, or any unlisted value, leaves str empty, so S is written as an empty name
				// rather than removed.
				string str = "";
				switch (value)
				{
				case PDFPageLabelNumberStyle.Arabic:
					str = TreeNodeStack.SortEmulator(932);
					break;
				case PDFPageLabelNumberStyle.UppercaseRoman:
					str = TreeNodeStack.SortEmulator(937);
					break;
				case PDFPageLabelNumberStyle.LowercaseRoman:
					str = TreeNodeStack.SortEmulator(942);
					break;
				case PDFPageLabelNumberStyle.UppercaseLetter:
					str = TreeNodeStack.SortEmulator(947);
					break;
				case PDFPageLabelNumberStyle.LowercaseLetter:
					str = TreeNodeStack.SortEmulator(952);
					break;
				}
				this.dictionary[PDFNames.S] = new PDFCosName(str);
			}
		}
	}
}
