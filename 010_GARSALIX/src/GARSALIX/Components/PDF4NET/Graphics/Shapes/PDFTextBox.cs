using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Globalization;
using System.Collections;

using GARSALIX.Components.PDF4NET.Graphics.Fonts;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// Text shape that wraps its text inside a rectangular box.
	/// </summary>
	public class PDFTextBox: PDFText 
	{

		#region Protected members
		/// <summary>
		/// Text formatting options
		/// </summary>
		protected PDFTextFormatOptions textFormatOptions;
		#endregion

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="text">Text to draw</param>
		/// <param name="font">The font to use when drawing</param>
		/// <param name="pen">The pen used to draw the text</param>
		/// <param name="brush">The brush to use when filling the text</param>
		/// <param name="left">Left x-coordinate of the textBox</param>
		/// <param name="top">Top y-coordinate of the textBox</param>
		/// <param name="width">Width of the textbox</param>
		/// <param name="height">Height of the textbox</param>
		/// <param name="textFormatOptions">Text formatting options</param>
		public PDFTextBox(string text,PDFFont font,PDFPen pen,PDFBrush brush,float left,float top,float width,float height,PDFTextFormatOptions textFormatOptions):base(text,font,pen,brush,left,top,0,TextAlign.TopLeft)
		{
			Width=width;
			Height=height;
			// A null options object is replaced with defaults so the property accessors never
			// dereference null.
			this.textFormatOptions=textFormatOptions==null?new PDFTextFormatOptions():textFormatOptions;
		}

		public PDFTextBox()
		{
			textFormatOptions =new PDFTextFormatOptions();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="text">Text to draw</param>
		/// <param name="font">The font to use when drawing</param>
		/// <param name="pen">The pen used to draw the text</param>
		/// <param name="brush">The brush to use when filling the text</param>
		/// <param name="left">Left x-coordinate of the textBox</param>
		/// <param name="top">Top y-coordinate of the textBox</param>
		/// <param name="width">Width of the textbox</param>
		/// <param name="height">Height of the textbox</param>
		/// <param name="orientation">Orientation for the text box</param>
		/// <param name="align">Text align</param>
		/// <param name="clip">Whether the text fits the width of textbox</param>
		/// <param name="lineSpacing">Space between lines</param>
		public PDFTextBox(string text,PDFFont font,PDFPen pen,PDFBrush brush,float left,float top,float width,float height,float orientation,TextAlign align,bool clip,float lineSpacing):base(text,font,pen,brush,left,top,orientation,align)
		{
			Width=width;
			Height=height;
			textFormatOptions = new PDFTextFormatOptions();
			this.ClipText = clip;
			LineSpacing = lineSpacing;
			Orientation = orientation;
			Align = align;
		}
		
		/// <summary>
		/// Left x-coordinate of the textBox 
		/// </summary>
		public float Left
		{
			get{return pointsList[0].X;}
			set
			{
				// With a canvas the allowed order depends on the X axis direction (Place1 of 1 or
				// -1); without one, Left must simply not exceed Right.
				if(ownerCanvas!=null)
				{
					//Left can not be greater than Right when using LeftToRight direction for X axis.
					if(ownerCanvas.Place1 == 1 && value > pointsList[1].X) {
						throw new ArgumentException("Left can not be greater than Right when using LeftToRight direction for X axis.","Left");
					}
					//  Left can not be less than Right when using RightToLeft direction for X axis.
					if(ownerCanvas.Place1 == -1 && value < pointsList[1].X) {
						throw new ArgumentException("Left can not be less than Right when using RightToLeft direction for X axis.","Left");
					}
				}
				else
				{
					if(value>Right){
						// Left can not be greater than Right.
						throw new ArgumentException("Left can not be greater than Right.","Left");
					}
				}
				pointsList[0].X = value;
			}
		}

		/// <summary>
		/// Top y-coordinate of the textBox
		/// </summary>
		public float Top
		{
			get{return pointsList[0].Y;}
			set
			{
				if(ownerCanvas!=null)
				{
					// Top can not be greater than Bottom when using TopToBottom direction for Y axis.
					if(ownerCanvas.Place2 == -1 && value > pointsList[1].Y) {
						throw new ArgumentException("Top can not be greater than Bottom when using TopToBottom direction for Y axis.","Top");
					}
					// Top can not be less than Bottom when using BottomToTop direction for Y axis.
					if(ownerCanvas.Place2 == 1 && value < pointsList[1].Y) {
						throw new ArgumentException("Top can not be less than Bottom when using BottomToTop direction for Y axis.","Top");
					}
				}
				else
				{
					if(value>Bottom){
						// Top can not be greater than Bottom.
						throw new ArgumentException("Top can not be greater than Bottom.","Top");
					}
				}
				pointsList[0].Y = value;
			}
		}

		/// <summary>
		/// Right x-coordinate of the textBox
		/// </summary>
		public float Right
		{
			get{return pointsList[1].X;}
			set
			{
				if(ownerCanvas!=null)
				{
					// Right can not be less than Left when using LeftToRight direction for X axis.
					if(ownerCanvas.Place1 == 1 && value < pointsList[0].X) {
						throw new ArgumentException("Right can not be less than Left when using LeftToRight direction for X axis.","Right");
					}
					// Right can not be greater than Left when using RightToLeft direction for X axis.
					if(ownerCanvas.Place1 == -1 && value > pointsList[0].X) {
						throw new ArgumentException("Right can not be greater than Left when using RightToLeft direction for X axis.","Right");
					}
				}
				else
				{
					if (value<Left){
						// Right can not be less than Left.
						throw new ArgumentException("Right can not be less than Left.","Right");					
					}
				}
				pointsList[1].X = value;
			}
		}
				
		/// <summary>
		/// Bottom y-coordinate of the textBox
		/// </summary>
		public float Bottom
		{
			get{return pointsList[1].Y;}
			set
			{
				if(ownerCanvas!=null)
				{
					// Bottom can not be less than Top when using TopToBottom direction for Y axis.
					if(ownerCanvas.Place2 == -1 && value < pointsList[0].Y) {
						throw new ArgumentException("Bottom can not be less than Top when using TopToBottom direction for Y axis.","Bottom");
					}
					// Bottom can not be greater than Top when using BottomToTop direction for Y axis.
					if(ownerCanvas.Place2 == 1 && value > pointsList[0].Y) {
						throw new ArgumentException("Bottom can not be greater than Top when using BottomToTop direction for Y axis.","Bottom");
					}
				}
				else
				{
					if (value<Top){
						// Bottom can not be less than Top.
						throw new ArgumentException("Bottom can not be less than Top.","Bottom");					
					}
				}
				pointsList[1].Y=value;
			}
		}
				
		/// <summary>
		/// Width of the textbox
		/// </summary>
		public float Width
		{
			get{
				if(ownerCanvas!=null)
				{
					// Place1 is the X axis sign, so the width stays positive when the axis runs
					// right to left.
					return ownerCanvas.Place1*(Right-Left);
				}
				else{
					return Right-Left;
				}
			}
			set
			{
				if(value<0){
					throw new ArgumentException("Width can not be less than 0.","Width");
				}
				if(ownerCanvas!=null)
				{
					Right = Left + ownerCanvas.Place1 * value;							
				}
				else
				{					
					Right=Left+value;
				}
			}
		}
				
		/// <summary>
		/// Height of the textbox
		/// </summary>
		public float Height
		{
			get{
				if(ownerCanvas!=null)
				{		
					// Place2 has the opposite sign from the Y axis direction, hence the minus, so
					// a top-to-bottom axis gives a positive height.
					return -ownerCanvas.Place2*(Bottom-Top);
				}
				else{
					return Bottom-Top;
				}
			}
			set
			{
				if(value<0){
					throw new ArgumentException("Height can not be less than 0.","Height");
				}
				if(ownerCanvas != null)
				{
					// Bottom is placed along the Y axis direction; negative sizes are rejected
					// above.
					Bottom = Top - ownerCanvas.Place2 * value;					
				}
				else
				{					
					Bottom=Top+value;
				}
			}
		}

		/// <summary>
		/// Retrieves the actual height required by the text.
		/// </summary>
		public float RequiredHeight
		{
			get
			{
				float lineHeight = LineSpacing + this.font.GetAscentPDFUnit();
				int arrayLength =0;
				this.PrepareStringArray(ref arrayLength);
				// n lines need n ascents plus n-1 gaps, hence one LineSpacing is subtracted.
				// Example: 3 lines, ascent 10, spacing 2 gives 3*12-2 = 34.
				return arrayLength * lineHeight - LineSpacing;
			}
		}

		/// <summary>
		/// Width of last string in text array in single page
		/// </summary>
		public float LastLineWidth
		{
			get
			{
				int arrayLength = 0;
				ArrayList strArray = PrepareStringArray(ref arrayLength);

				if(textAlign == TextAlign.TopJustified || 
					textAlign == TextAlign.MiddleJustified || 
					textAlign == TextAlign.BottomJustified)
				{
					// A justified line fills the whole width unless it ends a paragraph, so only a
					// text ending in CR gets its last line measured.
					if(this.Text.EndsWith("\r")) 
					{
						StringElement str = (StringElement)strArray[strArray.Count-1];
						return this.font.MeasureString(str.text);
					}				
					else
					{
						return this.Width;
					}
				}
				else
				{
					StringElement str = (StringElement)strArray[strArray.Count-1];
					return this.font.MeasureString(str.text);
				}			
			}
		}
		#region Shapes Attributes

		/// <summary>
		/// Whether the text fits the width of textbox, it will wrap the text into multiple lines, if text length is greater than the width of textbox and ClipText is false.
		/// </summary>
		public bool ClipText
		{
			get{return textFormatOptions.ClipText==GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipNone?false:true;}
			set
			{
				if(value)
				{
					textFormatOptions.ClipText = GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipGlyphs;
				}
				else
				{
					textFormatOptions.ClipText = GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipNone;
				}
			}
		}

		/// <summary>
		/// Space in PDFUnit between lines
		/// </summary>
		public float LineSpacing
		{
			get{return textFormatOptions.LineSpacing;}
			set{textFormatOptions.LineSpacing = value;}
		}
		
		/// <summary>
		/// Orientation (in degree) for the text box
		/// </summary>
		public float Orientation
		{
			get{return textFormatOptions.Orientation;}
			set{textFormatOptions.Orientation = value;}
		}

		/// <summary>
		/// Text align.You can choose multiple alignment methods to get desired style.
		/// </summary>
		public TextAlign Align
		{
			get{return textFormatOptions.Align;}
			set{textFormatOptions.Align = value;}
		}

		/// <summary>
		/// Text formatting options
		/// </summary>
		public PDFTextFormatOptions TextFormatOptions
		{
			get
			{
				return textFormatOptions;
			}
			set
			{
				textFormatOptions = value;
			}
		}

		#endregion Shapes Attributes

		#region Miscellaneous

		/// <summary>
		/// Returns that count of characters from input string (starting from index 0), which count of character in that string fits in width and height specified.
		/// </summary>
		/// <param name="textToFit">Input string.</param>
		/// <param name="displayFont">Font for rendering input string.</param>
		/// <param name="width">Width in PDFUnit of rendering box.</param>
		/// <param name="height">Height in PDFUnit of rendering box.</param>
		/// <param name="lineSpacing">Space between lines in PDFUnit.</param>
		/// <param name="firstLineIndent">Indent of the first line in PDFUnit.</param>
		/// <returns>Count of character in string fits in width and height specified.</returns>
		public static int FitText(string textToFit,PDFFont displayFont,float width,float height,float lineSpacing,float firstLineIndent) 
		{
			return FitText(textToFit,displayFont,width,height,lineSpacing,firstLineIndent,false);
		}

		/// <summary>
		/// Returns that count of characters from input string (starting from index 0), which count of character in that string fits in width and height specified.
		/// </summary>
		/// <param name="textToFit">Input string.</param>
		/// <param name="displayFont">Font for rendering input string.</param>
		/// <param name="width">Width in PDFUnit of rendering box.</param>
		/// <param name="height">Height in PDFUnit of rendering box.</param>
		/// <param name="lineSpacing">Space between lines in PDFUnit.</param>
		/// <param name="firstLineIndent">Indent of the first line in PDFUnit.</param>
		/// <param name="keepWhiteSpaces">Whether keep white space at the beginning of text.</param>
		/// <returns>Count of character in string fits in width and height specified.</returns>
		public static int FitText(string textToFit,PDFFont displayFont,float width,float height,float lineSpacing,float firstLineIndent, bool keepWhiteSpaces) 
		{
			return FitText(textToFit,displayFont,width,height,lineSpacing,firstLineIndent,keepWhiteSpaces,false);
		}

		/// <summary>
		/// Returns that count of characters from input string (starting from index 0), which count of character in that string fits in width and height specified.
		/// </summary>
		/// <param name="textToFit">Input string.</param>
		/// <param name="displayFont">Font for rendering input string.</param>
		/// <param name="width">Width in PDFUnit of rendering box.</param>
		/// <param name="height">Height in PDFUnit of rendering box.</param>
		/// <param name="lineSpacing">Space between lines in PDFUnit.</param>
		/// <param name="firstLineIndent">Indent of the first line in PDFUnit.</param>
		/// <param name="keepWhiteSpaces">Whether keep white space at the beginning of text.</param>
		/// <param name="breakLongWords">Whether break the word without space</param>
		/// <returns>Count of character in string fits in width and height specified.</returns>
		public static int FitText(string textToFit,PDFFont displayFont,float width,float height,float lineSpacing,float firstLineIndent, bool keepWhiteSpaces ,bool breakLongWords) 
		{
			float lineHeight = lineSpacing + displayFont.GetAscentPDFUnit();
			PDFTextFormatOptions textFormat = new PDFTextFormatOptions();
			textFormat.LineSpacing = lineSpacing;
			textFormat.FirstLineIndent = firstLineIndent;
			textFormat.KeepWhiteSpaces = keepWhiteSpaces;
			textFormat.BreakLongWords = breakLongWords;
			PDFTextBox textBox = new PDFTextBox(textToFit, displayFont, null, null, 0, 0, width, height,textFormat);
			int arrayLength =0;
			ArrayList strArray = textBox.PrepareStringArray(ref arrayLength);
			// Whole lines that fit the height. Example: height 50, ascent 10, spacing 2 gives
			// (int)(50/12) = 4 lines.
			int lineCount =(int)(height/lineHeight);		
			// When every wrapped line fits, the whole string fits, so no index search is needed.
			if(lineCount >= arrayLength)
			{
				return textToFit.Length;
			}
			int index = 0;
			string prepared = textToFit.Replace("\t","    ").Replace("\r\n","\r").Replace("\n","\r");
			for(int i = 0 ; i < lineCount ; i++)
			{
				StringElement str = (StringElement)strArray[i] ;
				string s= str.text;
				// Each line is located in the text prepared as for wrapping, after the previous
				// match; wrapping replaced tabs and line endings, so the offset is mapped back to
				// the source at the end.
				index = prepared.IndexOf(s.Trim(new char[]{'\r','\n'}),index);
				// The end index advances by the wrapped line's length including its CR, so the
				// result is a character count, not a line count.
				index += s.Length ;				
			}
			return ToSourceLength(textToFit, index);

		}

		/// <summary>
		/// Maps a length in the prepared text (tabs as four spaces, line endings as CR) to a length in the source text.
		/// </summary>
		private static int ToSourceLength(string source, int preparedLength)
		{
			int i = 0;
			int n = 0;
			while(i < source.Length && n < preparedLength)
			{
				n += source[i] == '\t' ? 4 : 1;
				if(source[i] == '\r' && i + 1 < source.Length && source[i + 1] == '\n')
				{
					i++;
				}
				i++;
			}
			return i;
		}

		/// <summary>
		/// Calculates the length of string that can be displayed with the given font and size in the text box.
		/// </summary>
		/// <param name="textToFit">String to draw or extract</param>
		/// <param name="usedFont">The font to use when drawing</param>
		/// <param name="availableWidth">Maximum width in PDF doc unit</param>
		/// <param name="isLineStart">Whether special handling is needed because it is the start of a paragraph</param>
		/// <returns>Number of characters in a text which fits in the given rectangle space.</returns>			
		protected virtual int GetFittedTextLength(string textToFit, PDFFont usedFont, float availableWidth, bool isLineStart)
		{
			const char whiteSpace = (char)0x0020;
			const char endOfPara = (char)0x000D;
			int wordBreak;
			int charactersDisplayed = 0;
			int wordLength;
			int textLength = 0;
			float currentWidth = 0;
			float wordWidth;
			char[] trimChars = new char[]{whiteSpace};
			char[] wordBreakChars = new char[]{whiteSpace,endOfPara};
			bool needBreak = false;
			bool firstWord = true;
                     
			string pText;
			string word;
			// Leading spaces are kept only when KeepWhiteSpaces is set and the alignment value is
			// below the justified range; otherwise they are stripped and their count added back to
			// the result so callers still consume them.
			if(textFormatOptions.KeepWhiteSpaces && textFormatOptions.Align < (TextAlign.TopJustified|TextAlign.TopLeft))
			{
				pText=textToFit;
			}
			else
			{
                pText = textToFit.TrimStart(trimChars);
                textLength = textToFit.Length - pText.Length;
            }
			if(usedFont is CJKFont)
			{
				// CJK text is measured per character, since it can break between characters
				// instead of only at spaces.
				return textLength + GetFittedCJKTextLength(pText,(CJKFont)usedFont,availableWidth);
			}
			do
			{
				wordBreak = pText.IndexOfAny(wordBreakChars);
                
				if(wordBreak>=0)
				{
					// A leading space or CR is taken as a one-character token that never forces a
					// break, so trailing spaces may overhang the box width.
					if(wordBreak == 0)//First symbol is white space or carriage return
					{
						wordLength = 1;
						needBreak = false;
					}
					else
					{
						wordLength = wordBreak;
						needBreak = true;
					}
					word = pText.Substring(0,wordLength);
					pText = pText.Substring(wordLength);
				}
				else
				{
					word = pText;
					wordLength = word.Length;
					pText = "";
					needBreak = true;
				}
				wordWidth = this.Font.MeasurePDFUnitString(word);
                     
				// The first word is always accepted even when wider than the line, so every call
				// makes progress and wrapping cannot loop on zero-length lines.
				if(needBreak && currentWidth + wordWidth > availableWidth && !firstWord)
					break;
                     
				currentWidth += wordWidth;
				charactersDisplayed += wordLength;

				if(needBreak)
				{
					if(firstWord)
					{
						firstWord = false;
						// With BreakLongWords an overlong first word is cut at the last character
						// that fits; without it the whole word overflows the line.
						if(wordWidth > availableWidth && textFormatOptions.BreakLongWords)
						{
							//The word size is larger then the width of textbox and it did exceed one line
							//Need to break the word
							float currentWordWidth = 0;
							float charWidth = 0;
							charactersDisplayed = 0;
							charactersDisplayed =0;
							while(charactersDisplayed < word.Length)
							{
								charWidth = this.Font.MeasurePDFUnitString( word.Substring(charactersDisplayed,1));
								if(currentWordWidth + charWidth > availableWidth)
									break;
								currentWordWidth += charWidth;
								charactersDisplayed++;
							}
							break;//exit do loop
						}
					}
				}

				// A CR token ends the line after being counted, so the CR stays in the line text
				// and marks the paragraph end.
				if(word != "" && word[0] ==  endOfPara)
				{
					break;
				}

			}while(pText != "");

			// textLength holds the stripped leading spaces, so the returned count covers them as
			// well.
			return charactersDisplayed + textLength;

		}

		
		/// <summary>
		/// Calculates the length of string that can be displayed with the given font in the rectangle.
		/// </summary>
		/// <param name="textToFit">String to draw or extract</param>
		/// <param name="usedFont">The font to use when drawing</param>
		/// <param name="availableWidth">Maximum width in PDF doc unit</param>
		/// <returns>Number of characters of a text that will fit in the given space</returns>
		protected virtual int GetFittedCJKTextLength(string textToFit, CJKFont usedFont, float availableWidth)
		{
			int subStringLength = textToFit.Length;
			int i = 0;
			int breakingCharIndex = 0;
			int spaceCharIndex = 0;
			int breakIndex = -1;
			float currentWidth = 0;
			float charWidth;
			int charactersDisplayed =0;
			char[] trimChars = new char[]{' ','\r'};

			while(i < subStringLength)
			{
				// Generic, Japanese and Korean characters are treated as break opportunities, so
				// the line can be cut right after them.
				NetworkScriptType scriptType = NetworkScriptInfo.GetUnicodeScript(textToFit[i].ToString());
				if(scriptType == NetworkScriptType.Generic || scriptType == NetworkScriptType.Japanese || scriptType == NetworkScriptType.Korean)
				{
					breakingCharIndex = i;
				}
				if(textToFit[i] == ' ')
				{
					spaceCharIndex = i;
				}
				if(textToFit[i] == '\r')
				{
					breakIndex = i;
					break;
				}
				// Glyph widths are in thousandths of the font size. Example: width 500 at size 12
				// gives 500*12/1000 = 6 units.
				charWidth = usedFont.GetWidth((int)textToFit[i]) * usedFont.Size / 1000;
				if(currentWidth + charWidth > availableWidth)
				{
					break;
				}
				currentWidth = currentWidth + charWidth;
				i++;
			}

			// The loop stopped on a CR, so the CR is included in the line to mark the paragraph
			// end.
			if(breakIndex == i)
			{
				charactersDisplayed = breakIndex + 1;
			}
			else if(breakingCharIndex == i  || i == subStringLength)
			{
				charactersDisplayed = i;
			}
			else if(breakingCharIndex == 0)
			{
				if(spaceCharIndex == 0)
				{
					int breakPos = textToFit.IndexOfAny(trimChars,spaceCharIndex);
					if (breakPos == -1) 
					{
						charactersDisplayed = textToFit.Length;
					}
					else
					{
						charactersDisplayed = breakPos+1;
					}
				}
				else
				{
					charactersDisplayed = spaceCharIndex+1;
				}
			}
			else
			{
				// Otherwise cut just after the last breakable character that fitted.
				charactersDisplayed = breakingCharIndex + 1;
			}

			return charactersDisplayed;
		}

		#endregion Miscellaneous

		#region PDFLib Generation
		
		
		/// <summary>
		/// Convert multilines text string into string array (one string represents one line). 
		/// </summary>
		/// <param name="arrayLength">Array length is returned.</param>
		/// <returns> Multilines text after being converted to string array.</returns>
		internal virtual ArrayList PrepareStringArray(ref int arrayLength)
		{
			int i = 0;
			int textLength = 0;
			float boxWidth;
			bool isLineStart = true;
			StringBuilder str = new StringBuilder(this.Text);
			// Tabs become four spaces and every CRLF or lone LF becomes CR, so the wrapper only
			// has to recognise CR as a paragraph break.
			str.Replace("\t","    ");
			str.Replace("\r\n","\r");
			str.Replace("\n","\r");
			string line= str.ToString(); //Replace code point 0x000A(LF line feed) with code point 0x000D(CR Carriage Return)
			ArrayList strArray = new ArrayList(16);
			strArray.Add(new StringElement());

			while(true)
			{
				StringElement strElement= (StringElement)strArray[i];
				if(ownerCanvas!=null)
				{
					boxWidth =( isLineStart?ownerCanvas.UnitConverter.ToPDFUnitX(this.Width - textFormatOptions.FirstLineIndent) : ownerCanvas.UnitConverter.ToPDFUnitX(this.Width));	
				}
				else
				{
					boxWidth =( isLineStart ? this.Width - textFormatOptions.FirstLineIndent : this.Width);									
				}
				// The extra 0.01 absorbs float rounding so a line that measures exactly the box
				// width still fits; isLineStart is passed as false, so indent is applied only
				// through boxWidth here.
				textLength = GetFittedTextLength(line,this.font,boxWidth+0.01f, false);				
				// A zero-length fit ends wrapping; the element already added for this line stays
				// empty but is still counted by arrayLength.
				if(textLength == 0)
					break;
				isLineStart = false;
				strElement.text = line.Substring(0,textLength);
				int realLength = strElement.text.Length;
				// textLength is non-zero here, so the substring has at least one character and
				// indexing the last one is in range.
				char lastChar = strElement.text[realLength-1];
				// A line ending in CR closes a paragraph, so the next line starts a new paragraph
				// and gets the first-line indent again.
				if(lastChar == 0x000D)
				{
					strElement.isLineEnd = true;
					isLineStart = true;
				}
				if(textLength == line.Length)
					break;
				line=line.Substring(textLength);
				i++;
				strArray.Add(new StringElement());
			}

			// i is the index of the last element added, so the count is i+1; there is always at
			// least one element, even for empty text.
			arrayLength = i+1;
			return strArray;
		}

		/// <summary>
		/// Does actual drawing without knowledge of the start/end page.
		/// </summary>
		/// <param name="stream">Stream to which shape contents will be written.</param>
		/// <param name="fontIndex">index of font in array of page resources(if no used font in the page, it should be set as -1)</param>
		internal override void DoWriteContentSegment(Stream stream, ref int fontIndex)
		{
			// Only a basic canvas registers the font here, so it appears in the page resources
			// before the text refers to it by name.
			if(ownerCanvas.GetType() == typeof(PDFBasicCanvas) &&(ownerCanvas.Fonts[this.Font.BaseFont.BaseFont] == null))
			{
				ownerCanvas.Fonts[this.Font.BaseFont.BaseFont] = this.Font.BaseFont;//add it to array 				
			}
			int fontindex = -1;
			base.DoWriteContentSegment( stream,ref fontindex);

			// Width and Height can be negative under a reversed axis direction; they are reset to
			// their magnitudes before layout and clipping use them.
			Width = Math.Abs(Width);
			Height = Math.Abs(Height);
            
			string textRenderingMode = getTextRenderingMode();
			float rotatedTopPadding=0;
			int arrayLength =0;
			ArrayList strArray = this.PrepareStringArray(ref arrayLength);						
			float wordSpacing = 0;
			PDFPen tempPen=null;
			PDFBrush tempBrush=null;
			string tempFont = this.Font.BaseFont.BaseFont;
			float lineHeight =ownerCanvas.UnitConverter.ToPDFUnitY(LineSpacing) + font.GetAscentPDFUnit();	
			// topAdjust is the distance from the box top to the first baseline offset, line height
			// less the descent.
			float topAdjust =lineHeight-font.GetDescentPDFUnit();
			float ajustFirstLine = 0;
			float adjustedHeight = arrayLength*lineHeight;			
			float descentHeight = font.GetDescentPDFUnit();
			float leftInTextLine = 0;
			float topInTextLine = 0;
			StringBuilder begin=new StringBuilder(1024);

			#region Clipping
			// Glyph clipping wraps the output in a saved graphics state with a clip path; the pen
			// and brush are copied so they can be put back once that state is restored.
			if(textFormatOptions.ClipText ==GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipGlyphs)
			{
				tempPen = new PDFPen(ownerCanvas.Pen);
				tempBrush = new PDFBrush(ownerCanvas.Brush);
				string clipBox = GetClipBox(topAdjust);
				begin.Append(clipBox);
			}
			#endregion Clipping

			#region Align Process
			if((this.Align & TextAlign.Top) == TextAlign.Top ){
				topInTextLine = lineHeight;
			}
			if((this.Align & TextAlign.Middle) == TextAlign.Middle){
				topInTextLine = (ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)-adjustedHeight)/2 + lineHeight;
			}
			if((this.Align & TextAlign.Bottom) == TextAlign.Bottom ){ 
				topInTextLine = ownerCanvas.UnitConverter.ToPDFUnitX(this.Height) - adjustedHeight + lineHeight;
			}
			#endregion

			#region Prepare rotation parameters
			float rotatedLeft, rotatedTop;
			// Degrees to radians; [cos sin -sin cos] in Tm rotates the text space by Orientation.
			float rotate = (float)(this.Orientation * Math.PI/180.0f);
			float sinR = (float)Math.Sin(rotate);
			float cosR = (float)Math.Cos(rotate);
			float m = cosR,b = sinR,c = -sinR,d = cosR;
			#endregion Rotate Parameters
            
			bool isGlyphStream =false;
			if(font is CJKFont) 
			{
				isGlyphStream = true;
			}	

			topInTextLine -= topAdjust;
			begin.AppendFormat("q BT\n{0}\n/{1} {2} Tf\n",textRenderingMode,this.Font.BaseFont.BaseFont,font.Size);	
			// The starting point is the box corner moved by the first line offset rotated into the
			// text direction, with Place1 and Place2 applying the canvas axis directions.
			rotatedLeft=ownerCanvas.UnitConverter.ToPDFUnitX(this.Left)-ownerCanvas.Place1*(m*leftInTextLine-topInTextLine*sinR);
			rotatedTop=ownerCanvas.UnitConverter.ToPDFUnitY(this.Top)-ownerCanvas.Place2*(topInTextLine*cosR+leftInTextLine*sinR)+rotatedTopPadding;
			begin.AppendFormat("{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} Tm\n",m ,b, c, d ,ownerCanvas.Place1*(rotatedLeft),ownerCanvas.Place2 * (rotatedTop));
			float offsetX = 0,offsetY = 0,offsetNewParaX = 0;
			for(int i = 0; i < arrayLength ;i++)
			{	
				if( i > 0)
				{
					// After the first line each Td moves down one line height; the first Td has no
					// vertical move because Tm already placed the first baseline.
					offsetNewParaX = -lineHeight;
				}
				StringElement strElement = (StringElement)strArray[i];
				if(textFormatOptions.ClipText ==GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipWords)
				{
					if((this.Align & TextAlign.Top) == TextAlign.Top )
					{ 
						offsetY+= lineHeight;
						if(i == 0)
						{
							offsetY -= topAdjust;
						}
					}
					if((this.Align & TextAlign.Middle)== TextAlign.Middle)
					{
						// With word clipping and middle or bottom alignment, lines that would
						// start above the box top are skipped; the Td still runs so later lines
						// stay in position.
						if((topInTextLine-descentHeight) >= 0)
						{
							offsetY += lineHeight;
						}
						else
						{
							topInTextLine += lineHeight;
							if(i>0)
							{
								begin.AppendFormat("0 {0:0.####} Td\n",offsetNewParaX);
							}
							continue;
						}
					}
					if((this.Align & TextAlign.Bottom) == TextAlign.Bottom)
					{
						if((topInTextLine-descentHeight)< 0)
						{
							topInTextLine += lineHeight;
							if(i > 0)
							{
								begin.AppendFormat("0 {0:0.####} Td\n",offsetNewParaX);
							}
							continue;
						}
					}
					// With word clipping, lines whose accumulated offset passes the box height are
					// dropped rather than clipped.
					if(offsetY > ownerCanvas.UnitConverter.ToPDFUnitY(this.Height))
					{
						break;
					}
				}
				if(!textFormatOptions.KeepWhiteSpaces)
				{
					strElement.text=strElement.text.Trim();
				}
				else
				{
					strElement.text=strElement.text.Trim(new char[]{'\r','\n'});
				}
				// The first line and every line after a paragraph end get the first-line indent.
				if(i == 0 || ( (StringElement)strArray[i-1]).isLineEnd)
				{
					ajustFirstLine = ownerCanvas.UnitConverter.ToPDFUnitX(textFormatOptions.FirstLineIndent);
				}
				else
				{
					ajustFirstLine = 0;
				}
				string mypdfString = strElement.text;
				string spaceString = " ";
                
				if(font is TrueTypeFont){
					TrueTypeFont ttf = (TrueTypeFont)font;
					isGlyphStream = ttf.UnicodeRenderMode;
					if(isGlyphStream)
					{ 
						mypdfString = ttf.GetGlyphStream(mypdfString);
						spaceString = ttf.GetGlyphStream(spaceString);
					}
				}
				if((this.Align & TextAlign.Left) == TextAlign.Left)
				{
					// leftInTextLine is a negative x offset: Td uses offsetX minus it, and offsetX
					// keeps the previous value because Td moves are relative.
					leftInTextLine = - ajustFirstLine;
				}
				if((this.Align & TextAlign.Center) == TextAlign.Center)
				{
					leftInTextLine = Font.MeasurePDFUnitString(strElement.text)/2 - ownerCanvas.UnitConverter.ToPDFUnitX(Width)/2;
				}
				if((this.Align & TextAlign.Right) == TextAlign.Right)
				{
					leftInTextLine = Font.MeasurePDFUnitString(strElement.text) - ownerCanvas.UnitConverter.ToPDFUnitX(Width);
				}
				mypdfString = encodeStringUnicode(mypdfString,isGlyphStream,false);

				if(!(font is CJKFont))
				{
					int spaceNum = strElement.CountWhiteSpace();
					if(isGlyphStream)
					{
						spaceString = encodeStringUnicode(spaceString,isGlyphStream);
						if(((this.Align & TextAlign.Justified) == TextAlign.Justified) && !(spaceNum==0) && (!strElement.isLineEnd))
						{
							float textWidth = Font.MeasurePDFUnitString(strElement.text);
							// In glyph streams Tw does not affect spaces, so the spacing is given
							// as a TJ kerning value in thousandths of the font size, negative to
							// widen the gap.
							wordSpacing = (ownerCanvas.UnitConverter.ToPDFUnitX(Width-ajustFirstLine) - textWidth) /spaceNum * 1000 / font.Size;
							string spacingString = ">-"+wordSpacing.ToString("0.0000", CultureInfo.InvariantCulture)+"<";
							StringBuilder sb = new StringBuilder(mypdfString);
							int insertedCount = 0;
							int StringOffset = 0;
							int foundCount = 0;
							while((foundCount = mypdfString.IndexOf(spaceString,StringOffset ))!= -1)
							{
								StringOffset = foundCount + spaceString.Length;
								// Glyph streams are hex with four digits per glyph, so only
								// matches on a glyph boundary are real spaces.
								if(foundCount%4 ==0)
								{
									// Each insert moves later positions right by the length
									// inserted so far, which is added to the found offset.
									sb.Insert(foundCount + insertedCount*spacingString.Length, spacingString);
									insertedCount++;
								}
							}
							mypdfString=sb.ToString();
						}
					}
					else if(((this.Align & TextAlign.Justified) == TextAlign.Justified) && !(spaceNum==0))
					{
						// The last line of a paragraph is not stretched.
						if(strElement.isLineEnd)
						{
							wordSpacing = 0;
						}
						else
						{
							wordSpacing = (ownerCanvas.UnitConverter.ToPDFUnitX(Width-ajustFirstLine)-Font.MeasurePDFUnitString(strElement.text))/spaceNum;
						}
						// Tw stays in effect for following lines, so it is set again for every
						// justified line and reset to 0 after ET.
						begin.AppendFormat("{0:0.####} Tw\n",wordSpacing);
					}
				}
				begin.AppendFormat("{0:0.####} {1:0.####} Td\n[<{2}>] TJ\n",offsetX-leftInTextLine,offsetNewParaX,mypdfString);
				offsetX = leftInTextLine;
				topInTextLine+= lineHeight;
			}
			begin.Append("ET Q\n");
			writeStringToStream(stream,begin.ToString());
			
			#region Align Process
			// The decoration pass recomputes the vertical start without the line offset, because
			// its loop adds one lineHeight before drawing each line.
			if((this.Align & TextAlign.Top)== TextAlign.Top){
				topInTextLine=0;
			}
			if((this.Align & TextAlign.Middle)==TextAlign.Middle){				
				topInTextLine=(ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)-adjustedHeight)/2;
			}
			if((this.Align & TextAlign.Bottom)==TextAlign.Bottom){
				topInTextLine=ownerCanvas.UnitConverter.ToPDFUnitX(this.Height)-adjustedHeight;
			}
			#endregion
            
			if(Font.Underline||Font.Strikethrough||Font.Overline) 
			{
				if(Brush!=null)
				{
					// The rule thickness comes from glyph widths; if i and m are equally wide the
					// font is taken as fixed-pitch and a thinner rule is used.
					float theWidth=Font.MeasureString("i");
					float theHeight=Font.MeasureString("m");
					float w=theWidth/3;
					if(theWidth==theHeight)
					{
						w=theWidth/10;
					}
					Pen= new PDFPen(Brush.Color, w);
					this.InitDrawSubPath(stream);
					offsetY = 0;
					for(int i = 0; i < arrayLength ;i++)
					{
						StringElement strElement = (StringElement)strArray[i];
						topInTextLine+= lineHeight;
						if( i == 0)
						{
							topInTextLine -= topAdjust;
						}

						if(textFormatOptions.ClipText ==GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipWords)
						{
							if((this.Align & TextAlign.Top )== TextAlign.Top && (topInTextLine-descentHeight) >= 0)
							{ 
								offsetY+= lineHeight;
							}
							if((this.Align & TextAlign.Middle) == TextAlign.Middle)
							{
								if((topInTextLine-descentHeight) >= 0)
								{
									offsetY+= lineHeight;
								}
								else
								{
									continue;
								}
							}
							if((this.Align & TextAlign.Bottom) == TextAlign.Bottom && (topInTextLine-descentHeight) < 0)
							{
								continue;
							}
							if(offsetY > ownerCanvas.UnitConverter.ToPDFUnitY(this.Height))
							{
								break;
							}
						}
						if(!textFormatOptions.KeepWhiteSpaces)
						{
							strElement.text=strElement.text.Trim();
						}
						else
						{
							strElement.text=strElement.text.Trim(new char[]{'\r','\n'});
						}
						if(i == 0 || ( (StringElement)strArray[i-1]).isLineEnd)
						{
							ajustFirstLine = ownerCanvas.UnitConverter.ToPDFUnitX(textFormatOptions.FirstLineIndent);
						}
						else
						{
							ajustFirstLine = 0;
						}
						if((this.Align & TextAlign.Left) == TextAlign.Left)
						{
							leftInTextLine = - ajustFirstLine;
						}
						if((this.Align & TextAlign.Center )== TextAlign.Center)
						{
							leftInTextLine = Font.MeasurePDFUnitString(strElement.text)/2 - ownerCanvas.UnitConverter.ToPDFUnitX(Width)/2;
						}
						if((this.Align & TextAlign.Right) == TextAlign.Right)
						{
							leftInTextLine = Font.MeasurePDFUnitString(strElement.text) - ownerCanvas.UnitConverter.ToPDFUnitX(Width);
						}
						rotatedLeft=ownerCanvas.UnitConverter.ToPDFUnitX(this.Left)-ownerCanvas.Place1*(m*leftInTextLine-topInTextLine*sinR);
						rotatedTop=ownerCanvas.UnitConverter.ToPDFUnitY(this.Top)-ownerCanvas.Place2*(topInTextLine*cosR+leftInTextLine*sinR)+rotatedTopPadding;

						float pathLength=0;
						// When word spacing was applied the rule spans the full box width, since
						// justified lines fill it.
						bool spacedLine = !(font is CJKFont) && ((this.Align & TextAlign.Justified) == TextAlign.Justified) && strElement.CountWhiteSpace() != 0 && !strElement.isLineEnd;
						if(!spacedLine)
						{
							pathLength=Font.MeasurePDFUnitString(strElement.text);
						}
						else
						{
							pathLength=ownerCanvas.UnitConverter.ToPDFUnitX(Width);
						}
						float x1=0;
						float y1=0;
						float x2=0;
						float y2=0;
						StringBuilder newpath=new StringBuilder(64);
						if(this.Font.Underline)
						{
							float offsetUnderline = this.Font.Size*0.14f;
							x1=rotatedLeft+ownerCanvas.Place1*offsetUnderline*sinR;
							y1=rotatedTop -ownerCanvas.Place2*offsetUnderline*cosR;
							x2=x1+ownerCanvas.Place1*pathLength*cosR;
							y2=y1+ownerCanvas.Place2*pathLength*sinR;
							newpath.AppendFormat("{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S\n",ownerCanvas.Place1*x1,ownerCanvas.Place2*y1,ownerCanvas.Place1*x2,ownerCanvas.Place2*y2);
						}
						if(this.Font.Strikethrough)
						{
							float offsetStrikethrough =Font.GetDescentPDFUnit()/3;
							x1=rotatedLeft-ownerCanvas.Place1*offsetStrikethrough*sinR;
							y1=rotatedTop +ownerCanvas.Place2*offsetStrikethrough*cosR;
							x2=x1+ownerCanvas.Place1*pathLength*cosR;
							y2=y1+ownerCanvas.Place2*pathLength*sinR;
							newpath.AppendFormat("{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S\n",ownerCanvas.Place1*x1,ownerCanvas.Place2*y1,ownerCanvas.Place1*x2,ownerCanvas.Place2*y2);
						}
						if(this.Font.Overline)
						{
							float offsetOverline =Font.GetDescentPDFUnit()+0.7f;
							x1=rotatedLeft-ownerCanvas.Place1*offsetOverline*sinR;
							y1=rotatedTop +ownerCanvas.Place2*offsetOverline*cosR;
							x2=x1+ownerCanvas.Place1*pathLength*cosR;
							y2=y1+ownerCanvas.Place2*pathLength*sinR;
							newpath.AppendFormat("{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S\n",ownerCanvas.Place1*x1,ownerCanvas.Place2*y1,ownerCanvas.Place1*x2,ownerCanvas.Place2*y2);
						}

						writeStringToStream(stream,newpath.ToString());
					}
				}
			}
			#region Clipping
			if(textFormatOptions.ClipText ==GARSALIX.Components.PDF4NET.Graphics.Shapes.ClipText.ClipGlyphs)
			{
				// Restores the state saved by the clip box 'q' so the clip does not affect later
				// shapes, then clears the cached colours so they are written again.
				writeStringToStream(stream,"Q\r");
				ownerCanvas.Pen=tempPen;
				ownerCanvas.Brush=tempBrush;
				ownerCanvas.CurrentPenColor = "";
				ownerCanvas.CurrentBrushColor = "";
			}
			#endregion
			// Tw persists beyond this shape, so it is reset after non-glyph justified text.
			if(((this.Align & TextAlign.Justified) == TextAlign.Justified)&&!isGlyphStream)
			{
				writeStringToStream(stream, "0 Tw\n");
			}
		}

		/// <summary>
		/// Additional method, helps to write Clip region of textbox to stream.
		/// </summary>
		/// <param name="topAdjust">Height between Top of textbox and top of first text</param>
		/// <returns>String representation of the clip path</returns>
		protected string GetClipBox(float topAdjust)
		{
			float left , top, bottomLeftX, bottomLeftY, bottomRightX, bottomRightY, topRightX, topRightY;
			float r1 = (float)Math.Cos(this.Orientation * Math.PI/180.0);
			float r2 = (float)Math.Sin(this.Orientation * Math.PI/180.0);
			// For top alignment the clip starts topAdjust above the box top, rotated along with
			// the text, and is that much taller, so the first line's ascent is not cut.
			if((this.Align & TextAlign.Top) == TextAlign.Top){
				left = ownerCanvas.Place1 * ownerCanvas.UnitConverter.ToPDFUnitX(this.Left)-topAdjust*r2; 
				top = ownerCanvas.Place2 * ownerCanvas.UnitConverter.ToPDFUnitY(this.Top)+topAdjust*r1;
				bottomLeftX = left + (ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)+topAdjust)*r2;
				bottomLeftY = top - (ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)+topAdjust)*r1;
				bottomRightX = bottomLeftX + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r1; 
				bottomRightY = bottomLeftY + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r2;
				topRightX = left + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r1; 
				topRightY = top + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r2;
			}else
			{
				left = ownerCanvas.Place1 * ownerCanvas.UnitConverter.ToPDFUnitX(this.Left);
				top = ownerCanvas.Place2 * ownerCanvas.UnitConverter.ToPDFUnitY(this.Top); 
				bottomLeftX = left + ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)*r2;
				bottomLeftY = top - ownerCanvas.UnitConverter.ToPDFUnitY(this.Height)*r1; 
				bottomRightX = bottomLeftX + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r1; 
				bottomRightY = bottomLeftY + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r2;
				topRightX = left + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r1; 
				topRightY = top + ownerCanvas.UnitConverter.ToPDFUnitX(this.Width)*r2;

			}
			StringBuilder begin=new StringBuilder(64);
			// Closed four-corner path, then W n sets it as the clip without painting; the opening
			// q is closed by the 'Q' written after drawing.
			begin.AppendFormat("q\n{0:0.####} {1:0.####} m\n{2:0.####} {3:0.####} l\n{4:0.####} {5:0.####} l\n{6:0.####} {7:0.####} l\nh\nW\nn\n",left,top,bottomLeftX,bottomLeftY,bottomRightX,bottomRightY,topRightX,topRightY);
			return begin.ToString();
		}
		#endregion PDFLib Generation
	}
}
