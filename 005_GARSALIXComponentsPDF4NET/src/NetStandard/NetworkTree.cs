#region

using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

#endregion

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// The class represents a tree node
	/// </summary>
	internal class NetworkTree : PDFFormattedBlock
	{
		#region Internal Data

		/// <summary>
		/// Text blocks of the node
		/// </summary>
		private List<PDFFormattedTextBlock> textBlocks;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		internal NetworkTree()
		{
			this.textBlocks = new List<PDFFormattedTextBlock>();
		}
		#endregion

		#region Internal Properties

		internal List<PDFFormattedTextBlock> DisposeReference { get { return TextBlocks; } }
		/// <summary>
		/// Returns the text blocks of the node
		/// </summary>
		internal List<PDFFormattedTextBlock> TextBlocks
		{
			get
			{
				return this.textBlocks;
			}
		}

		/// <summary>
		/// Returns the joined text of all text blocks
		/// </summary>
		internal string Title
		{
			get
			{
				string returnText = "";
				// With a single block its text is returned as is; otherwise all block texts are
				// joined with no separator, and no blocks gives "".
				if (this.textBlocks.Count == 1)
				{
					returnText = this.textBlocks[0].Text;
				}
				else
				{
					for (int i = 0; i < this.textBlocks.Count; i++)
					{
						returnText = returnText + this.textBlocks[i].Text;
					}
				}
				return returnText;
			}
		}

		/// <summary>
		/// Returns the total width of all text blocks
		/// </summary>
		internal override double DesiredWidth
		{
			get
			{
				double width = 0;
				// The total width is the plain sum of the blocks' widths, scripts included, with
				// no spacing added between blocks.
				for (int i = 0; i < this.textBlocks.Count; i++)
				{
					width += this.textBlocks[i].Width;
				}

				return width;
			}
		}

		#endregion

		/// <summary>
		/// Returns the title of the node
		/// </summary>
		/// <returns>The joined text of all text blocks</returns>
		public virtual string InlineText()
		{
			return this.Title;
		}
	}
}
