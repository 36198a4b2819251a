using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents the standard layout attribute.
	/// </summary>
	public class PDFStandardLayoutAttribute : PDFStructureElementAttribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFStandardLayoutAttribute() : base()
		{
			PDFCosDictionary cos = this.CosDictionary;
			// The owner name marks these attributes as belonging to the Layout set, and it is
			// written as soon as the object is built.
			cos[PDFNames.O] = PDFNames.Layout;
		}

		/// <summary>
		///  A (Optional) String identifying the geometric relationship between the element’s content rectangle and
		/// the flow of text and graphic elements in the enclosing reference area or parent element. Valid values are:
		/// Block - Block elements lie side by side across the enclosing reference area in the block-progression direction.
		/// Inline - Inline elements lie side by side within a line of text or within a list label* in the inline-progression direction.
		/// Before - In horizontal writing mode*, the element’s content rectangle is disjoint* from all preceding content*.
		/// After - In horizontal writing mode, the element’s content rectangle is disjoint* from all following content*.
		/// Warichu - The element belongs to a warichu construct.
		/// Lynch - The element belongs to a Lynch construct.
		/// </summary>
		public PDFStandardLayoutPlacement Placement
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.Placement, "");
				// The stored name is converted to the enum, falling back to Block when the key is
				// missing. The setter writes the enum member name with a leading slash, so enum
				// names have to match the PDF names exactly.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutPlacement>(stPlace, PDFStandardLayoutPlacement.Block);
			}
			set
			{
				this.CosDictionary[PDFNames.Placement] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Writing directions within the content rectangles of this element.
		/// </summary>
		public PDFStandardLayoutWritingMode WritingMode
		{
			get
			{
				// A missing or unknown writing mode reads as left-to-right, top-to-bottom.
				PDFStandardLayoutWritingMode mode = PDFStandardLayoutWritingMode.LeftToRightTopToBottom;
				String wrt = this.CosDictionary.GetKeyValueAsString(PDFNames.WritingMode, "");
				switch (wrt)
				{
					case "/LrTb":
						mode = PDFStandardLayoutWritingMode.LeftToRightTopToBottom;
						break;
					case "/RlTb":
						mode = PDFStandardLayoutWritingMode.RightToLeftTopToBottom;
						break;
					case "/TbRl":
						mode = PDFStandardLayoutWritingMode.TopToBottomRightToLeft;
						break;
					case "/TbLr":
						mode = PDFStandardLayoutWritingMode.TopToBottomLeftToRight;
						break;
					case "/LrBt":
						mode = PDFStandardLayoutWritingMode.LeftToRightBottomToTop;
						break;
					case "/RlBt":
						mode = PDFStandardLayoutWritingMode.RightToLeftBottomToTop;
						break;
					case "/BtRl":
						mode = PDFStandardLayoutWritingMode.BottomToTopRightToLeft;
						break;
					case "/BtLr":
						mode = PDFStandardLayoutWritingMode.BottomToTopLeftToRight;
						break;
				}
				return mode;
			}
			set
			{
				// The setter starts from the same default as the getter, so a value with no
				// matching case is written as /LrTb.
				String wrt = "/LrTb";
				switch (value)
				{
					case PDFStandardLayoutWritingMode.LeftToRightTopToBottom:
						wrt = "/LrTb";
						break;
					case PDFStandardLayoutWritingMode.RightToLeftTopToBottom:
						wrt = "/RlTb";
						break;
					case PDFStandardLayoutWritingMode.TopToBottomRightToLeft:
						wrt = "/TbRl";
						break;
					case PDFStandardLayoutWritingMode.TopToBottomLeftToRight:
						wrt = "/TbLr";
						break;
					case PDFStandardLayoutWritingMode.LeftToRightBottomToTop:
						wrt = "/LrBt";
						break;
					case PDFStandardLayoutWritingMode.RightToLeftBottomToTop:
						wrt = "/RlBt";
						break;
					case PDFStandardLayoutWritingMode.BottomToTopRightToLeft:
						wrt = "/BtRl";
						break;
					case PDFStandardLayoutWritingMode.BottomToTopLeftToRight:
						wrt = "/BtLr";
						break;
				}
				this.CosDictionary[PDFNames.WritingMode] = new PDFCosName(wrt);
			}
		}


		/// <summary>
		/// A (Optional) Background colour of element.
		/// </summary>
		public PDFRgbColor BackgroundColor
		{
			get
			{
				PDFRgbColor color = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.BackgroundColor];
				PDFCosArray array = obj as PDFCosArray;

				// Only a three-entry array is read as a colour; a missing key, a non-array value
				// or an array of any other length all give null.
				if (array != null && array.Length == 3)
				{
					double[] value = array.AllocateBuilder();
					// Components are assumed to lie in 0..1 and are scaled to 0..255 with 0.5
					// added so the byte cast rounds instead of truncating; for example 0.5 becomes
					// 128 and 1.0 becomes 255. A value outside 0..1 falls outside the byte range
					// before the cast.
					color = new PDFRgbColor(
						(byte)((255.0 * value[0]) + 0.5), 
						(byte)((255.0 * value[1]) + 0.5), 
						(byte)((255.0 * value[2]) + 0.5));
				}
				return color;
			}
			set
			{
				// Assigning null stores null under the key, so a null colour clears the entry
				// rather than writing an empty array.
				this.CosDictionary[PDFNames.BackgroundColor] = value != null ? new PDFCosArray(value.InsertQueue) : null;
			}
		}

		/// <summary>
		/// A (Optional) Border colour of element.
		/// </summary>
		public PDFRgbColor BorderColor
		{
			get
			{
				PDFRgbColor color = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.BorderColor];
				PDFCosArray array = obj as PDFCosArray;

				if (array != null && array.Length == 3)
				{
					double[] value = array.AllocateBuilder();
					color = new PDFRgbColor(
						(byte)((255.0 * value[0]) + 0.5), 
						(byte)((255.0 * value[1]) + 0.5), 
						(byte)((255.0 * value[2]) + 0.5));
				}
				return color;
			}
			set
			{
				this.CosDictionary[PDFNames.BorderColor] = value != null ? new PDFCosArray(value.InsertQueue) : null;
			}
		}

		/// <summary>
		/// A (Optional) Border style of element. Border does not include padding.
		/// </summary>
		public PDFStandardLayoutBorderStyle BorderStyle
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.BorderStyle, "");
				// A missing or unreadable border style reads as None.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutBorderStyle>(stPlace, PDFStandardLayoutBorderStyle.None);
			}
			set
			{
				this.CosDictionary[PDFNames.BorderStyle] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Border thickness in points of all four sides of element.
		/// </summary>
		public double BorderThickness
		{
			get
			{
				// A missing or non-numeric thickness reads as 0.
				double thick = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.BorderThickness];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				this.CosDictionary[PDFNames.BorderThickness] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Padding of all four sides of element.
		/// </summary>
		public double Padding
		{
			get
			{
				double thick = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.Padding];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				this.CosDictionary[PDFNames.Padding] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Text colour of element.
		/// </summary>
		public PDFRgbColor Color
		{
			get
			{
				PDFRgbColor color = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.Color];
				PDFCosArray array = obj as PDFCosArray;

				if (array != null && array.Length == 3)
				{
					double[] value = array.AllocateBuilder();
					color = new PDFRgbColor(
						(byte)((255.0 * value[0]) + 0.5), 
						(byte)((255.0 * value[1]) + 0.5), 
						(byte)((255.0 * value[2]) + 0.5));
				}
				return color;
			}
			set
			{
				this.CosDictionary[PDFNames.Color] = value != null ? new PDFCosArray(value.InsertQueue) : null;
			}
		}

		/// <summary>
		/// A (Optional) Spacing in points before this element.
		/// </summary>
		public double SpaceBefore
		{
			get
			{
				double thickness = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.SpaceBefore];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thickness = num.Value;
				}
				return thickness;
			}
			set
			{
				this.CosDictionary[PDFNames.SpaceBefore] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Spacing in points after this element.
		/// </summary>
		public double SpaceAfter
		{
			get
			{
				double thickness = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.SpaceAfter];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thickness = num.Value;
				}
				return thickness;
			}
			set
			{
				this.CosDictionary[PDFNames.SpaceAfter] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Indentation in points from the left of the content rectangle where text starts.
		/// </summary>
		public double StartIndent
		{
			get
			{
				double indent = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.StartIndent];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					indent = num.Value;
				}
				return indent;
			}
			set
			{
				this.CosDictionary[PDFNames.StartIndent] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Indentation in points from the right of the content rectangle where text starts.
		/// </summary>
		public double EndIndent
		{
			get
			{
				double indent = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.EndIndent];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					indent = num.Value;
				}
				return indent;
			}
			set
			{
				this.CosDictionary[PDFNames.EndIndent] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Value in points added to StartIndent to produce the starting position of the first line in the content rectangle.
		/// </summary>
		public double TextIndent
		{
			get
			{
				double indent = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.TextIndent];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					indent = num.Value;
				}
				return indent;
			}
			set
			{
				this.CosDictionary[PDFNames.TextIndent] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
		/// A (Optional) Alignment of element’s contents along the inline axis within their allocated space
		/// </summary>
		public PDFStandardLayoutTextAlign TextAlign
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.TextAlign, "");
				// A missing or unreadable alignment reads as Start.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutTextAlign>(stPlace, PDFStandardLayoutTextAlign.Start);
			}
			set
			{
				this.CosDictionary[PDFNames.TextAlign] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Bounding box of an element with Placement of Lynch, Warichu and Ruby.
		/// </summary>
		public PDFStandardRectangle BoundingBox
		{
			get
			{
				PDFStandardRectangle rctA = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.BBox];
				PDFCosArray array = obj as PDFCosArray;

				// Only a four-entry array is read as a rectangle; anything else gives null.
				if (array != null && array.Length == 4)
				{
					double[] dValue = array.AllocateBuilder();
					rctA = new PDFStandardRectangle(array.AllocateBuilder());
				}
				return rctA;
			}
			set
			{
				// Assigning null stores null under the key and so clears the bounding box.
				this.CosDictionary[PDFNames.BBox] = value != null ? value.CloneServer : null;
			}
		}

		/// <summary>
		/// A (Optional) The entire width in points of element’s content rectangle, before applying SpaceBefore, SpaceAfter,
		/// BorderThickness, and Padding. If Auto, set as -1.0
		/// </summary>
		public double Width
		{
			get
			{
				double thick = -1.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.Width];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				// Any negative width is written as the name Auto. The getter returns -1 for
				// anything that is not a number, so Auto and a missing entry both read back as -1.
				if (value < 0)
				{
					this.CosDictionary[PDFNames.Width] = new PDFCosName("/Auto");
				}
				else
				{
					this.CosDictionary[PDFNames.Width] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// A (Optional) The entire height in points of element’s content rectangle, before applying SpaceBefore, SpaceAfter,
		/// BorderThickness, and Padding. If Auto, set as -1.0
		/// </summary>
		public double Height
		{
			get
			{
				double thick = -1.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.Height];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				// Any negative height is written as the name Auto, and like a missing entry it
				// reads back as -1.
				if (value < 0)
				{
					this.CosDictionary[PDFNames.Height] = new PDFCosName("/Auto");
				}
				else
				{
					this.CosDictionary[PDFNames.Height] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// A (Optional) Alignment of element’s content rectangle in the block progression direction with respect to its parent
		/// content rectangle
		/// </summary>
		public PDFStandardLayoutBlockAlign BlockAlign
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.BlockAlign, "");
				// A missing or unreadable block alignment reads as Before.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutBlockAlign>(stPlace, PDFStandardLayoutBlockAlign.Before);
			}
			set
			{
				this.CosDictionary[PDFNames.BlockAlign] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Alignment of element’s content rectangle in the inline progression direction with respect to its parent
		/// content rectangle.
		/// </summary>
		public PDFStandardLayoutInlineAlign InlineAlign
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.InlineAlign, "");
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutInlineAlign>(stPlace, PDFStandardLayoutInlineAlign.Start);
			}
			set
			{
				this.CosDictionary[PDFNames.InlineAlign] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Border style of an element that represents a cell of table. Border does not include padding.
		/// Also, applies to Background colour.
		/// </summary>
		public PDFStandardLayoutBorderStyle TableCellBorderStyle
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.TBorderStyle, "");
				// This uses the table-cell key rather than the general border style key, and a
				// missing entry reads as None.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutBorderStyle>(stPlace, PDFStandardLayoutBorderStyle.None);
			}
			set
			{
				this.CosDictionary[PDFNames.TBorderStyle] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Padding of all four sides of an element that represents a cell of table.
		/// </summary>
		public double TableCellPadding
		{
			get
			{
				double thick = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.TPadding];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				this.CosDictionary[PDFNames.TPadding] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Shift in points of the baseline of increased or decreased glyphs* in the text runs* contained
		/// in the element.
		/// </summary>
		public double BaselineShift
		{
			get
			{
				double indent = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.BaselineShift];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					indent = num.Value;
				}
				return indent;
			}
			set
			{
				this.CosDictionary[PDFNames.BaselineShift] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Height in points from the baseline of one line to the baseline of the next line in the content
		/// rectangle.
		/// </summary>
		public double LineHeight
		{
			get
			{
				// Both Normal and Auto are names rather than numbers, so either one, like a
				// missing entry, reads back as -1; a value set as Normal is therefore not told
				// apart from Auto when read.
				double thick = -1.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.LineHeight];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thick = num.Value;
				}
				return thick;
			}
			set
			{
				// Setting uses three bands: -2 or less writes the name Normal, above -2 up to 0
				// writes Auto, and anything positive is stored as a number. For example -2 gives
				// Normal, -1 and 0 give Auto, and 12 gives 12.
				if (value <= -2)
				{
					this.CosDictionary[PDFNames.LineHeight] = new PDFCosName("/Normal");
				}
				else if (value <= 0)
				{
					this.CosDictionary[PDFNames.LineHeight] = new PDFCosName("/Auto");
				}
				else
				{
					this.CosDictionary[PDFNames.LineHeight] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// A (Optional) Text position as it applied to dimension fitting of text runs constrained by TextAlign = “Justify”.
		/// </summary>
		public PDFStandardLayoutTextPosition TextPosition
		{
			get
			{
				// A missing or unknown name reads as Normal. The stored names are the short forms
				// Sub and Sup, not the enum member names, which is why this property maps each
				// value by hand instead of using the enum name.
				PDFStandardLayoutTextPosition position = PDFStandardLayoutTextPosition.Normal;
				String align = this.CosDictionary.GetKeyValueAsString(PDFNames.TextPosition, "");
				switch (align)
				{
					case "/Normal":
						position = PDFStandardLayoutTextPosition.Normal;
						break;
					case "/Sub":
						position = PDFStandardLayoutTextPosition.Subscript;
						break;
					case "/Sup":
						position = PDFStandardLayoutTextPosition.Superscript;
						break;
				}
				return position;
			}
			set
			{
				// A value with no matching case is written as /Normal, the same default the getter
				// uses.
				String align = "/Normal";
				switch (value)
				{
					case PDFStandardLayoutTextPosition.Normal:
						align = "/Normal";
						break;
					case PDFStandardLayoutTextPosition.Subscript:
						align = "/Sub";
						break;
					case PDFStandardLayoutTextPosition.Superscript:
						align = "/Sup";
						break;
				}
				this.CosDictionary[PDFNames.TextPosition] = new PDFCosName(align);
			}
		}
		
		/// <summary>
		/// A (Optional) Color of text decoration strokes. This attribute applies to both underline and strike-through text
		/// decorations.
		/// </summary>
		public PDFRgbColor TextDecorationColor
		{
			get
			{
				PDFRgbColor color = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.TextDecorationColor];
				PDFCosArray array = obj as PDFCosArray;

				if (array != null && array.Length == 3)
				{
					double[] value = array.AllocateBuilder();
					color = new PDFRgbColor
						(
						(byte)((255.0 * value[0]) + 0.5),
						(byte)((255.0 * value[1]) + 0.5),
						(byte)((255.0 * value[2]) + 0.5)
						);
				}
				return color;
			}
			set
			{
				this.CosDictionary[PDFNames.TextDecorationColor] = value != null ? new PDFCosArray(value.InsertQueue) : null;
			}
		}

		/// <summary>
		/// A (Optional) Thickness, in points, of text decoration. This attribute applies
		/// to both underline and strike-through text decorations.
		/// </summary>
		public double TextDecorationThickness
		{
			get
			{
				double thickness = 0.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.TextDecorationThickness];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					thickness = num.Value;
				}
				return thickness;
			}
			set
			{
				// A negative thickness is clamped to 0 before it is stored, so no negative value
				// is ever written by this setter.
				if (value < 0)
				{
					value = 0.0;
				}
				this.CosDictionary[PDFNames.TextDecorationThickness] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Text decoration type.
		/// </summary>
		public PDFStandardLayoutTextDecorationType TextDecorationType
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.TextDecorationType, "");
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutTextDecorationType>(stPlace, PDFStandardLayoutTextDecorationType.None);
			}
			set
			{
				this.CosDictionary[PDFNames.TextDecorationType] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Ruby Alignment of an element representing ruby text (Placement = “Ruby”). This element
		/// corresponds to the &lt;rt&gt; element in CJK or &lt;included-annotation-text&gt; in JIS X 4051 writing systems.
		/// Ignored for elements with RubyPosition = “Inline”.
		/// </summary>
		public PDFStandardLayoutRubyAlign RubyAlign
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.RubyAlign, "");
				// A missing or unreadable ruby alignment reads as Distribute.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutRubyAlign>(stPlace, PDFStandardLayoutRubyAlign.Distribute);
			}
			set
			{
				this.CosDictionary[PDFNames.RubyAlign] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Ruby position of an element representing ruby text.
		/// This element corresponds to the &lt;rt&gt; element in CJK or &lt;included-annotation-text&gt; in JIS X 4051 writing systems.
		/// </summary>
		public PDFStandardLayoutRubyPosition RubyPosition
		{
			get 
			{ 
				String stPlace = this.CosDictionary.GetKeyValueAsString(PDFNames.RubyPosition, "");
				// A missing or unreadable ruby position reads as Before.
				return DirectoryLoader.BuildTextFile<PDFStandardLayoutRubyPosition>(stPlace, PDFStandardLayoutRubyPosition.Before);
			}
			set
			{
				this.CosDictionary[PDFNames.RubyPosition] = new PDFCosName("/" + value.ToString());
			}
		}

		/// <summary>
		/// A (Optional) Clockwise rotation of the glyphs in each character in a run of vertical text*. Value may be
		/// 0, 90, 180, 270, -1 (Auto).
		/// </summary>
		public int GlyphOrientationVertical
		{
			get
			{
				int align = -1;
				PDFCosObject obj = this.CosDictionary[PDFNames.GlyphOrientationVertical];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					// A stored fraction is truncated toward zero by the int cast, so 90.7 reads as
					// 90.
					align = (int)num.Value;
				}
				return align;
			}
			set
			{
				// Any negative value is written as the name Auto, which reads back as -1. Zero and
				// positive values are stored as numbers without checking that they are 0, 90, 180
				// or 270.
				if (value < 0)
				{
					this.CosDictionary[PDFNames.GlyphOrientationVertical] = new PDFCosName("/Auto");
				}
				else
				{
					this.CosDictionary[PDFNames.GlyphOrientationVertical] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// A (Optional) Number of columns in the content rectangle of the element. If more than one, then columns
		/// with equal width will be distributed across the allocated horizontal space.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				int align = 1;
				PDFCosObject obj = this.CosDictionary[PDFNames.ColumnCount];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					// The int cast truncates a fractional count, so 2.9 reads as 2.
					align = (int)num.Value;
				}
				return align;
			}
			set
			{
				// A count below 1 removes the entry, and the getter then falls back to 1, so 0 and
				// negative counts read back as one column.
				this.CosDictionary[PDFNames.ColumnCount] = value >= 1 ? new PDFCosNumber(value) : null;
			}
		}

		/// <summary>
		/// A (Optional) The space in points between adjacent columns.
		/// </summary>
		public double ColumnGap
		{
			get
			{
				// A missing or non-numeric gap reads as 1.0.
				double gap = 1.0;
				PDFCosObject obj = this.CosDictionary[PDFNames.ColumnGap];
				PDFCosNumber num = obj as PDFCosNumber;
				if (num != null)
				{
					gap = num.Value;
				}
				return gap;
			}
			set
			{
				this.CosDictionary[PDFNames.ColumnGap] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// A (Optional) Array of widths for columns. A single width is stored as a number, several widths as an array.
		/// </summary>
		public double[] ColumnWidths
		{
			get
			{
				double[] values = null;
				PDFCosObject obj = this.CosDictionary[PDFNames.ColumnWidths];
				PDFCosNumber num = obj as PDFCosNumber;

				// One width is stored as a bare number and several as an array, so both forms are
				// read and a single number comes back as a one-element array. Any other kind of
				// value gives null.
				if (num != null)
				{
					values = new double[]{ num.Value };
				}
				else
				{
					PDFCosArray array = this.CosDictionary[PDFNames.ColumnWidths] as PDFCosArray;
					if (array != null)
					{
						values = array.AllocateBuilder();
					}
				}
				return values;
			}
			set
			{
				// Null and an empty array both remove the entry, so either one reads back as null.
				if (value == null || value.Length == 0)
				{
					this.CosDictionary[PDFNames.ColumnWidths] = null;
				}
				else
				{
					// A single width is written as a number rather than a one-element array,
					// matching the two forms the getter reads.
					if (value.Length == 1)
					{
						this.CosDictionary[PDFNames.ColumnWidths] = new PDFCosNumber(value[0]);
					}
					else
					{
						this.CosDictionary[PDFNames.ColumnWidths] = new PDFCosArray(value);
					}
				}
			}
		}
	}
}
