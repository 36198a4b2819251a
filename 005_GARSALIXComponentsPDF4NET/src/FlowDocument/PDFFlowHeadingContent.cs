/*
 * Represents a heading in a flow document: text content with a level from 1 to 8, optional
 * automatic numbering, and links to its parent heading and to the page it lands on. The internal
 * properties expose the numbering array, number prefix, destination name, parent and page to the
 * document code that builds outlines and contents pages. ReduceIcon places the heading and its
 * text blocks into the tagged structure tree.
 */
using System;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;


namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowHeadingContent : PDFFlowTextContent
	{
		private int level;

		private bool autoNumber;

		private int[] numbering;

		private string headingText;

		private PDFFlowHeadingContent parentHeading;

		private PDFPage headingPage;

		/// <summary>
		/// New headings start at level 1 with numbering off and an empty numbering array.
		/// </summary>
		public PDFFlowHeadingContent(PDFFormattedContent content) : base(content)
		{
			this.level = 1;
			this.autoNumber = false;
			this.numbering = new int[0];
		}

		/// <summary>
		/// Builds new formatted content from the source's content and copies the other fields. The
		/// numbering array is shared by reference, so changing its entries affects both headings.
		/// </summary>
		internal PDFFlowHeadingContent(PDFFlowHeadingContent source) : base(new PDFFormattedContent(source.ShowPath))
		{
			this.level = source.level;
			this.autoNumber = source.autoNumber;
			this.numbering = source.numbering;
			base.DestinationName = source.DestinationName;
			this.headingText = source.headingText;
			this.parentHeading = source.parentHeading;
			this.headingPage = source.headingPage;
		}

		public int Level
		{
			get
			{
				return this.level;
			}
			set
			{
				// Only levels 1 to 8 are accepted; anything else throws and keeps the previous
				// level.
				if (value < 1 || value > 8)
				{
					throw new ArgumentOutOfRangeException("Level");
				}
				this.level = value;
			}
		}

		public bool AutoNumber
		{
			get
			{
				return this.autoNumber;
			}
			set
			{
				this.autoNumber = value;
			}
		}

		// Numbering, destination and text under the names PDFFlowDocument uses.
		internal int[] ContentHierarchy { get { return JoinDockingPane; } set { JoinDockingPane = value; } }
		internal string HierarchyText { get { return ExtractIcon; } }
		internal string HeadingDestinationName { get { return AllocateBuilder; } set { AllocateBuilder = value; } }
		internal PDFFlowHeadingContent Parent { get { return UncheckAddin; } set { UncheckAddin = value; } }
		internal PDFPage DestinationPage { get { return DetachResource; } set { DetachResource = value; } }
		internal PDFFormattedContent HeadingText { get { return FormattedContent; } }
		internal PDFFormattedContent ShowPath { get { return FormattedContent; } }
		internal int[] JoinDockingPane
		{
			get
			{
				return this.numbering;
			}
			set
			{
				this.numbering = value;
			}
		}

		/// <summary>
		/// Builds the number prefix from the first Level entries of the numbering array, each
		/// followed by a dot. For example, level 3 with numbering {2, 1, 4} gives "2.1.4.". With
		/// AutoNumber off it returns an empty string. With AutoNumber on, the array must hold at
		/// least Level entries or the indexing throws.
		/// </summary>
		internal string ExtractIcon
		{
			get
			{
				string text = "";
				if (this.autoNumber)
				{
					for (int i = 0; i < this.level; i++)
					{
						text = text + this.numbering[i].ToString() + ".";
					}
				}
				return text;
			}
		}

		internal string AllocateBuilder
		{
			get
			{
				return this.headingText;
			}
			set
			{
				this.headingText = value;
			}
		}

		internal PDFFlowHeadingContent UncheckAddin
		{
			get
			{
				return this.parentHeading;
			}
			set
			{
				this.parentHeading = value;
			}
		}

		internal PDFPage DetachResource
		{
			get
			{
				return this.headingPage;
			}
			set
			{
				this.headingPage = value;
			}
		}

		/// <summary>
		/// Uses a structure element named "H" plus the level (level 2 gives "H2") unless one is
		/// already set, and appends it to parentElement. A paragraph that carries its own element
		/// is appended whole. For the other paragraphs, each block without an element gets "Link"
		/// when it has an action or "Span" otherwise, and every block is appended under the
		/// heading.
		/// </summary>
		internal override void ReduceIcon(GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement parentElement)
		{
			if (base.structureElement == null)
			{
				base.structureElement = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement("H" + this.level.ToString());
			}
			parentElement.AppendChild(base.structureElement);
			for (int i = 0; i < base.formattedContent.Paragraphs.Count; i++)
			{
				if (base.formattedContent.Paragraphs[i].StructureElement == null)
				{
					PDFFormattedBlockCollection blocks = base.formattedContent.Paragraphs[i].Blocks;
					for (int j = 0; j < blocks.Count; j++)
					{
						if (blocks[j].StructureElement == null)
						{
							if (blocks[j].Action == null)
							{
								blocks[j].StructureElement = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement("Span");
							}
							else
							{
								blocks[j].StructureElement = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement("Link");
							}
						}
						base.structureElement.AppendChild(blocks[j].StructureElement);
					}
				}
				else
				{
					base.structureElement.AppendChild(base.formattedContent.Paragraphs[i].StructureElement);
				}
			}
		}
	}
}
