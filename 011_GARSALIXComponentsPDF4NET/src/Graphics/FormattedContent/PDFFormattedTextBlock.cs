using System.Collections.Generic;
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
	/// <summary>Represents a single portion of text with a uniform font and color.  </summary>
	public class PDFFormattedTextBlock : PDFFormattedBlock
	{
		private double layoutOffset;

		protected string text;

		private PDFFont font;

		private PDFBrush textColor;

		private PDFBrush backgroundColor;

		private double backgroundBaselineOffset;

		private List<PDFFormattedTextBlock> superscript;

		private List<PDFFormattedTextBlock> subscript;

		/// <summary>Initializes a new instance of the PDFFormattedTextBlock class with an empty string.</summary>
		public PDFFormattedTextBlock()
			: this("") { }

		/// <summary>Initializes a new instance of the PDFFormattedTextBlock class that consists of an optional string of text.</summary>
		/// <param name="text">An optional string of text to display in the block.</param>
		public PDFFormattedTextBlock(string text)
		{
			// A null string is stored as empty so Length and Replace calls elsewhere need no null
			// check.
			this.text = text != null ? text : "";
			font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10.0);
			textColor = new PDFBrush(PDFRgbColor.Black);
			superscript = new List<PDFFormattedTextBlock>();
			subscript = new List<PDFFormattedTextBlock>();
		}

		/// <summary>Initializes a new instance of the PDFFormattedTextBlock class that consist of a string of text and a font.</summary>
		/// <param name="text">An optional string of text to display in the block.</param>
		/// <param name="font">The font to use when displaying this block.</param>
		public PDFFormattedTextBlock(string text, PDFFont font)
		{
			this.text = text != null ? text : "";
			// This field is not null-checked here, unlike the Font setter, which is why the
			// measuring members below guard against a null font.
			this.font = font;
			textColor = new PDFBrush(PDFRgbColor.Black);
			superscript = new List<PDFFormattedTextBlock>();
			subscript = new List<PDFFormattedTextBlock>();
		}

		internal PDFFormattedTextBlock(PDFFormattedTextBlock source)
		{
			// The script lists are copied into new lists, so adding to or clearing the copy's
			// lists leaves the source's lists untouched.
			text = source.Text;
			font = source.Font;
			textColor = source.TextColor;
			backgroundColor = source.BackgroundColor;
			backgroundBaselineOffset = source.backgroundBaselineOffset;
			action = source.Action;
			StructureElement = source.StructureElement;
			superscript = new List<PDFFormattedTextBlock>();
			superscript.AddRange(source.Superscript);
			subscript = new List<PDFFormattedTextBlock>();
			subscript.AddRange(source.Subscript);
		}

		internal override double CleanProcess
		{
			get { return font == null ? 0 : font.ReplaceBuilder; }
		}

		internal override double InsertDisk
		{
			get { return font == null ? 0 : font.PrintAssistant; }
		}

		internal override double TestPartition
		{
			get
			{
				double num = 0;
				if (font != null)
				{
					if (text != null)
						num = font.ShowTextFile(text);
				}
				// Superscripts and subscripts both follow the text, so only the wider of the two
				// adds to the width. For example, text 40 wide with superscripts 12 and subscripts
				// 8 gives 52.
				num += System.Math.Max(SplitWindow, ReplaceBuilder);
				return num;
			}
		}

		internal double SplitWindow
		{
			get
			{
				double num = 0;
				for (int i = 0; i < superscript.Count; i++)
				{
					num += superscript[i].TestPartition;
				}
				return num;
			}
		}

		internal double PrintAssistant
		{
			get
			{
				double num = 0;
				for (int i = 0; i < superscript.Count; i++)
				{
					num = System.Math.Max(superscript[i].InsertDisk, num);
				}
				// The offset is raised by 65% of the tallest superscript's InsertDisk. For
				// example, 10 and 6 give 10 - 3.9 = 6.1. With no superscripts it equals
				// InsertDisk.
				return InsertDisk - 0.65 * num;
			}
		}

		internal double ReplaceBuilder
		{
			get
			{
				double num = 0;
				for (int i = 0; i < subscript.Count; i++)
				{
					num += subscript[i].TestPartition;
				}
				return num;
			}
		}

		internal double DisableQueue
		{
			get
			{
				double num = 0;
				for (int i = 0; i < subscript.Count; i++)
				{
					num = System.Math.Max(subscript[i].InsertDisk, num);
				}
				// This is 30% of the tallest subscript's InsertDisk, negated. For example, 6 gives
				// -1.8, and it is 0 when there are no subscripts.
				return -0.3 * num;
			}
		}

		internal override double HideReference
		{
			get { return layoutOffset; }
			set { layoutOffset = value; }
		}

		internal override bool DetachQueue
		{
			get
			{
				// Only a literal space counts. Tabs become spaces only in the copies that
				// ReplaceStub makes.
				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == ' ')
						return true;
				}
				return false;
			}
		}

		/// <summary>Returns or sets the text within this block.</summary>
		public string Text
		{
			get { return text; }
			set { text = value != null ? value : ""; }
		}

		/// <summary>Returns or sets the font used when displaying this block.</summary>
		public PDFFont Font
		{
			get { return font; }
			set
			{
				if (value == null)
					throw new System.ArgumentNullException(@"font");
				font = value;
			}
		}

		/// <summary>Gets or sets the text color used.</summary>
		public PDFBrush TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		/// <summary>Gets or sets the background color for the block.</summary>
		public PDFBrush BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		public double BackgroundBaselineOffset
		{
			get { return backgroundBaselineOffset; }
			set { backgroundBaselineOffset = value; }
		}

		/// <summary>Returns a list of blocks that will be displayed as superscript relative to the current block; this property returns an empty list if there are no superscript blocks.</summary>
		public List<PDFFormattedTextBlock> Superscript
		{
			get { return superscript; }
		}

		/// <summary>Returns a list of blocks that will be displayed as subscript relative to the current block; this property returns an empty list if there are no subscript blocks.</summary>
		public List<PDFFormattedTextBlock> Subscript
		{
			get { return subscript; }
		}

		/// <summary>Returns a string that represents the formatted block's text.</summary>
		public override string ToString()
		{
			return text;
		}

		internal virtual PDFFormattedTextBlock SearchAssembly(int startIndex, int length)
		{
			// The copy drops its scripts so a fragment never repeats the scripts of the whole
			// block.
			PDFFormattedTextBlock oThisBlock = new PDFFormattedTextBlock(this);
			oThisBlock.Text = this.Text.Substring(startIndex, length);
			oThisBlock.Superscript.Clear();
			oThisBlock.Subscript.Clear();
			return oThisBlock;
		}

		internal List<PDFFormattedTextBlock> ReplaceStub()
		{
			List<PDFFormattedTextBlock> pieces = new List<PDFFormattedTextBlock>();
			PDFFormattedTextBlock piece = null;
			int start = 0;
			int end = -1;
			// Carriage returns are removed and tabs become single spaces, so only space and line
			// feed separate pieces.
			string normalizedText = text.Replace("\r", "");
			normalizedText = normalizedText.Replace("\t", " ");
			// This is a script-free copy of the whole block; every piece is cut from it.
			PDFFormattedTextBlock template = SearchAssembly(0, this.Text.Length);
			template.Text = normalizedText;
			char[] separators = new char[] { ' ', '\n' };
			// The loop ends when a step sets end equal to start, which happens only in the branch
			// that finds no more separators. Each piece keeps its trailing spaces, or the single
			// line feed after them. For example, "a  b\nc" gives "a  ", "b\n" and "c". Empty
			// pieces are dropped, so empty text returns an empty list.
			while (start != end)
			{
				end = normalizedText.IndexOfAny(separators, start);
				if (end == -1)
				{
					piece = template.SearchAssembly(start, normalizedText.Length - start);
					end = start;
				}
				else
				{
					while (end < normalizedText.Length && normalizedText[end] == ' ')
						end++;
					// The index steps back onto the last space unless a line feed follows the
					// spaces, in which case the line feed joins the piece.
					if (end >= normalizedText.Length || normalizedText[end] != '\n')
						end--;
					piece = template.SearchAssembly(start, end - start + 1);
					start = end + 1;
				}
				if (piece.Text.Length > 0) pieces.Add(piece);
			}
			if (pieces.Count > 0)
			{
				// Scripts sit after the end of the text, so they belong to the last piece only.
				pieces[pieces.Count - 1].Superscript.AddRange(superscript);
				pieces[pieces.Count - 1].Subscript.AddRange(subscript);
			}
			return pieces;
		}

		internal override bool DeleteToolbar(PDFFormattedBlock block)
		{
			bool flag = false;
			PDFFormattedTextBlock other = block as PDFFormattedTextBlock;
			if (other != null)
			{
				// Font, brushes and action are compared by reference, so equal but separate
				// objects do not merge.
				flag = (font == other.Font && textColor == other.TextColor && backgroundColor == other.BackgroundColor && action == other.Action);
				// A block with scripts never merges, because appended text would come after its
				// scripts.
				flag = flag && superscript.Count == 0 && subscript.Count == 0 && other.superscript.Count == 0 && other.subscript.Count == 0;
			}
			// A StreamSite argument never merges, even if it passed the checks above.
			if (block is GARSALIX.Components.PDF4NET.Win.StreamSite)
				flag = false;
			return flag;
		}

		internal override void OrderNetwork(PDFFormattedBlock block)
		{
			PDFFormattedTextBlock newBlock = block as PDFFormattedTextBlock;
			if (newBlock != null)
			{
				// This is meant to follow a true DeleteToolbar, so both script lists are empty and
				// adding them changes nothing.
				text += newBlock.Text;
				superscript.AddRange(newBlock.superscript);
				subscript.AddRange(newBlock.subscript);
			}
		}
	}
}
