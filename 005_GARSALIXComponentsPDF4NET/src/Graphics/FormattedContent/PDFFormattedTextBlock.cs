#region

using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.NetStandard;

#endregion

namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
	/// <summary>
	/// Class, which implements single text block with same format,
	/// that can be added to formatted text item.
	/// </summary>
	public class PDFFormattedTextBlock : PDFFormattedBlock
	{
		/// <summary>
		/// Character spacing
		/// </summary>
		private double charSpacing;

		/// <summary>
		/// Block text
		/// </summary>
		protected string text;

		/// <summary>
		/// Block font
		/// </summary>
		private PDFFont font;

		/// <summary>
		/// Block text color
		/// </summary>
		private PDFBrush textColor;

		/// <summary>
		/// Block background color
		/// </summary>
		private PDFBrush backgroundColor;

		/// <summary>
		/// Background baseline offset
		/// </summary>
		private double baselineOffset;

		/// <summary>
		/// Superscript blocks
		/// </summary>
		private List<PDFFormattedTextBlock> superScript;

		/// <summary>
		/// Subscript blocks
		/// </summary>
		private List<PDFFormattedTextBlock> subScript;

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public PDFFormattedTextBlock()
			: this("")
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text string</param>
		public PDFFormattedTextBlock(string text)
		{
			// A null text is stored as an empty string, so Width, the splitting code and
			// ContainsSingleSpaceOrTab can read the text without null checks.
			this.text = (text == null) ? "" : text;
			// New blocks default to Helvetica 10 in black, with no background colour.
			this.font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			this.textColor = new PDFBrush(PDFRgbColor.Black);
			this.superScript = new List<PDFFormattedTextBlock>();
			this.subScript = new List<PDFFormattedTextBlock>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text string</param>
		/// <param name="font">Text font</param>
		public PDFFormattedTextBlock(string text, PDFFont font)
		{
			this.text = (text == null) ? "" : text;
			// Unlike the Font setter, this constructor stores a null font as given; Width, Height
			// and UnclippedWidth return 0 for the text part in that case.
			this.font = font;
			this.textColor = new PDFBrush(PDFRgbColor.Black);
			this.superScript = new List<PDFFormattedTextBlock>();
			this.subScript = new List<PDFFormattedTextBlock>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="block">Base rich text block</param>
		internal PDFFormattedTextBlock(PDFFormattedTextBlock block)
		{
			this.text = block.Text;
			this.font = block.Font;
			this.textColor = block.TextColor;
			this.backgroundColor = block.BackgroundColor;
			this.baselineOffset = block.baselineOffset;
			this.action = block.Action;
			this.StructureElement = block.StructureElement;
			// New lists keep Clear on the copy from emptying the source block's lists; the script
			// blocks inside are the same instances.
			this.superScript = new List<PDFFormattedTextBlock>();
			this.superScript.AddRange(block.Superscript);
			this.subScript = new List<PDFFormattedTextBlock>();
			this.subScript.AddRange(block.Subscript);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Property, which returns width of the block unclipped object
		/// </summary>
		override internal double PositionX
		{
			get
			{
				if (this.font == null)
					return 0;

				// This is the font's advance width, not the measured width of this text.
				return this.font.DisableLine;
			}
		}

		/// <summary>
		/// Property, which returns height of the rich text block block
		/// </summary>
		override internal double DesiredHeight
		{
			get
			{
				if (this.font == null)
					return 0;

				return this.font.Height;
			}
		}

		/// <summary>
		/// Property, which returns width of the rich text block block
		/// </summary>
		override internal double DesiredWidth
		{
			get
			{
				double width = 0;

				if (this.font != null)
				{
					if (this.text != null)
					{
						width = this.font.GetStringWidth(this.text);
					}
				}


				// Only the wider of the subscript and superscript runs is added, because both sit
				// after the text at the same x. Example: text 40, superscripts 12, subscripts 8
				// gives 52.
				width += Math.Max(this.WidthOfSubscript, this.WidthOfSuperscript);
				return width;
			}
		}

		internal double Width { get { return DesiredWidth; } }
		internal double Height { get { return DesiredHeight; } }
		internal double RemoveCondition { get { return WidthOfSuperscript; } }
		internal double RegisterMethod { get { return WidthOfSubscript; } }
		internal double SplitSymbol { get { return HeightOfSuperscript; } }
		internal double DisposeVector { get { return HeightOfSubscript; } }
		/// <summary>
		/// Property, which returns width of block component
		/// </summary>
		internal double WidthOfSuperscript
		{
			get
			{
				double widthSuperScript = 0;
				for (int i = 0; i < this.superScript.Count; i++)
				{
					widthSuperScript += this.superScript[i].Width;
				}

				return widthSuperScript;
			}
		}

		/// <summary>
		/// Property, which returns the superscript height of the 
		/// rich text block block
		/// </summary>
		internal double HeightOfSuperscript
		{
			get
			{
				double height = 0;
				for (int i = 0; i < this.superScript.Count; i++)
				{
					height = Math.Max(this.superScript[i].Height, height);
				}

				// Superscript offset from the block's height, using 65% of the tallest
				// superscript. Example: Height 10, tallest superscript 6 gives 10 - 3.9 = 6.1.
				// With no superscripts this equals Height.
				return this.Height - 0.65 * height;
			}
		}

		/// <summary>
		/// Property, which returns width of the subscript component
		/// </summary>
		internal double WidthOfSubscript
		{
			get
			{
				double width = 0;
				for (int i = 0; i < this.subScript.Count; i++)
				{
					width += this.subScript[i].Width;
				}
				return width;
			}
		}

		/// <summary>
		/// Property, which returns the subscript height of the 
		/// rich text component
		/// </summary>
		internal double HeightOfSubscript
		{
			get
			{
				double height = 0;
				for (int i = 0; i < this.subScript.Count; i++)
				{
					height = Math.Max(this.subScript[i].Height, height);
				}
				// Subscripts drop below the baseline by 30% of the tallest subscript. Example:
				// height 6 gives -1.8. With no subscripts this is 0.
				return -0.3 * height;
			}
		}

		/// <summary>
		/// Property, which returns or sets the character spacing
		/// </summary>
		internal override double PositionY
		{
			get
			{
				return this.charSpacing;
			}

			set
			{
				this.charSpacing = value;
			}
		}

		/// <summary>
		/// Property, which tells whether the text contains a space
		/// </summary>
		internal override bool IsInstanceOfType
		{
			get
			{
				for (int i = 0; i < this.text.Length; i++)
				{
					if (this.text[i] == ' ')
					{
						return true;
					}
				}

				return false;

			}
		}

		/// <summary>
		/// Property, which returns or sets block Text
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = (value == null)
					? ""
					: value;
			}
		}
		
		/// <summary>
		/// Property, which returns or sets block Font
		/// </summary>
		public PDFFont Font
		{
			get
			{
				return this.font;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("Font");

				this.font = value;
			}
		}

		/// <summary>
		/// Property, which returns or sets block text color
		/// </summary>
		public PDFBrush TextColor
		{
			get
			{
				return this.textColor;
			}
			set
			{
				this.textColor = value;
			}
		}

		/// <summary>
		/// Property, which returns or sets block background color
		/// </summary>
		public PDFBrush BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}

			set
			{
				this.backgroundColor = value;
			}
		}

		/// <summary>
		/// Property, which returns or sets block baseline
		/// </summary>
		public double BackgroundBaselineOffset
		{
			get
			{
				return this.baselineOffset;
			}
			set
			{
				this.baselineOffset = value;
			}
		}

		/// <summary>
		/// Property, which returns the superscript blocks
		/// </summary>
		public List<PDFFormattedTextBlock> Superscript
		{
			get
			{
				return this.superScript;
			}
		}

		/// <summary>
		/// Property, which returns the subscript blocks
		/// </summary>
		public List<PDFFormattedTextBlock> Subscript
		{
			get
			{
				return this.subScript;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Function converts an instance of this class to a string representation
		/// </summary>
		/// <returns>String representation of the object</returns>
		public override string ToString()
		{
			return this.text;
		}

		/// <summary>
		/// Function creates a block with the same format holding a part of the text
		/// </summary>
		/// <param name="index">Text block start index</param>
		/// <param name="length">Text block length</param>
		/// <returns>Returns the new block without superscripts and subscripts</returns>
		internal virtual PDFFormattedTextBlock IncreaseDirectory(int index, int length)
		{
			// Substring throws ArgumentOutOfRangeException if index and length do not fit inside
			// the text.
			var result =
				new PDFFormattedTextBlock(this)
				{
					Text = this.Text.Substring(index, length)
				};
			// The piece keeps the format but none of the scripts; TestTextFile reattaches them to
			// the last piece only.
			result.Superscript.Clear();
			result.Subscript.Clear();
			return result;
		}

		/// <summary>
		/// Function splits block object
		/// </summary>
		/// <returns>Returns list of splitted blocks
		/// </returns>
		internal List<PDFFormattedTextBlock> TestTextFile()
		{
			List<PDFFormattedTextBlock> lines = new List<PDFFormattedTextBlock>();

			PDFFormattedTextBlock resultLO = null;
			int index = 0;
			int currMax = -1;

			// Removing '\r' turns CRLF into a single '\n', and tabs become spaces, so ' ' and '\n'
			// are the only delimiters left.
			string text = this.text.Replace("\r", "");
			text = text.Replace("\t", " ");

			// This working copy has its scripts cleared, so the pieces cut from it never carry
			// scripts.
			PDFFormattedTextBlock lastChars = IncreaseDirectory(0, this.Text.Length);
			lastChars.Text = text;

			char[] delimiters = {' ', '\n'};

			// Each piece is a word with its trailing spaces, or ends with and includes a '\n'.
			// Example: "ab  cd\nef" gives "ab  ", "cd\n", "ef".
			while (index != currMax)
			{
				currMax = text.IndexOfAny(delimiters, index);

				// With no delimiter left, the rest of the text forms the final piece; setting
				// currMax to index ends the loop.
				if (currMax == -1)
				{
					resultLO = lastChars.IncreaseDirectory(index, text.Length - index);
					currMax = index;
				}
				else
				{
					// Runs of spaces stay attached to the preceding word.
					while (currMax < text.Length && text[currMax] == ' ')
						currMax++;

					// The piece includes a newline that directly follows the spaces; otherwise it
					// stops before the next word.
					if (!(currMax < text.Length && text[currMax] == '\n'))
						currMax--;

					resultLO = lastChars.IncreaseDirectory(index, currMax - index + 1);

					index = currMax + 1;
				}

				// Empty pieces are skipped. They occur when the text is empty or ends with a
				// delimiter; IndexOfAny at the end index returns -1.
				if (resultLO.Text.Length > 0)
					lines.Add(resultLO);
			}

			// Scripts go onto the last piece so they still follow the final word. For empty text
			// the list is empty and the scripts are dropped.
			if (lines.Count > 0)
			{
				lines[lines.Count - 1].Superscript.AddRange(this.superScript);
				lines[lines.Count - 1].Subscript.AddRange(this.subScript);
			}

			return lines;
		}

		/// <summary>
		/// Function checks whether a block has the same format and can be merged with this one
		/// </summary>
		/// <param name="obj">Block to check</param>
		/// <returns>True, if the block can be merged</returns>
		internal override bool Restore(PDFFormattedBlock obj)
		{
			bool inCommon = false;
			PDFFormattedTextBlock block = obj as PDFFormattedTextBlock;
			if (block != null)
			{
				// Font, brushes and action are compared by reference, so equal-looking but
				// distinct instances do not merge.
				inCommon = ((this.font == block.Font) && (this.textColor == block.TextColor) &&
							(this.backgroundColor == block.BackgroundColor) &&
							(this.action == block.Action));
				// Blocks with scripts never merge, because merging would move their scripts after
				// the combined text.
				inCommon = inCommon && (this.superScript.Count == 0) && (this.subScript.Count == 0) &&
						   (block.superScript.Count == 0 && block.subScript.Count == 0);
			}


			// A BookmarkSite is never merged, even when it is also a text block.
			if (obj is BookmarkSite)
			{
				inCommon = false;
			}

			return inCommon;
		}

		/// <summary>
		/// Function appends the text, superscripts and subscripts of a block to this one
		/// </summary>
		/// <param name="obj">Block to merge</param>
		internal override void CalculateDimensions(PDFFormattedBlock obj)
		{
			PDFFormattedTextBlock block = obj as PDFFormattedTextBlock;
			if (block != null)
			{
				// The merged block keeps this block's format; only the text of the other block is
				// taken.
				this.text = this.text + block.Text;

				this.superScript.AddRange(block.superScript);
				this.subScript.AddRange(block.subScript);
			}
		}

		#endregion
	}

}
