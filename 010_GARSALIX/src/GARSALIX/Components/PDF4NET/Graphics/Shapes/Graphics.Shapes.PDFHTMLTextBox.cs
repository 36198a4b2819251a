using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Optimization;
using GARSALIX.Components.PDF4NET.Graphics.BlendImageFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
    /// <summary>
    /// PDFHTMLTextBox is used to add HTML-formatted text to PDF pages in various fonts, sizes and styles.
    /// </summary>
    public class PDFHTMLTextBox : PDFTextBox
    {
        private int startDisplayFrom;
        private Hashtable fontsCollection = new Hashtable();

        /// <summary>
        /// Initializes a new instance of the PDFHTMLTextBox class.
        /// </summary>
        public PDFHTMLTextBox() : base()
        {
            this.startDisplayFrom = 0;
        }

        /// <summary>
        /// Initializes a new instance of the PDFHTMLTextBox class with the HTML-formatted text to be displayed, 
        /// font, pen and brush to be used for rendering, left, top, width and height for the text box to be drawn 
        /// on the page and text formatting wrapping/overflow rules to be used (optional).
        /// </summary>
        /// <param name="text">HTML-formatted text to be displayed.</param>
        /// <param name="font">Font for the text.</param>
        /// <param name="pen">Pen to be used for rendering.</param>
        /// <param name="brush">Brush to be used for rendering.</param>
        /// <param name="left">Distance from the left edge of the page to the left edge of the text box for this text. Measured in default points units of 1/72 inch.</param>
        /// <param name="top">Distance from the top edge of the page to the top edge of the text box for this text. Measured in default points units of 1/72 inch.</param>
        /// <param name="width">Text box's width. Measured in default points units of 1/72 inch.</param>
        /// <param name="height">Text box's height to be filled with text when aligned to the top. Measured in default points units of 1/72 inch.</param>
        /// <param name="textFormatOptions">Text formatting wrapping/overflow rules.</param>
        /// <param name="startDisplayFrom">Parameter to allow iteration through the provided text from the first character to the last on available
        ///     text page boxes.</param>
        public PDFHTMLTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width,
                              float height, PDFTextFormatOptions textFormatOptions, int startDisplayFrom)
            : base(text, font, pen, brush, left, top, width, height, textFormatOptions)
        {
            this.startDisplayFrom = startDisplayFrom;
        }

        /// <summary>
        /// Calculates the space required to fit the text into a single text box with its supplied width.
        /// </summary>
        /// <value>The space required to fit the text into a single text box with its supplied width.</value>
        public float RequiredHeight
        {
            // Uses the same per-line height as DrawText, LineSpacing plus the line's largest font
            // size, for every wrapped line. FitText counts cap heights instead, so the two can
            // differ.
            get
            {
                int count = 0;
                float fixedHeight = 0;
                ArrayList lines = this.GetTextLines(ref count);
                for (int i = 0; i < count; i++)
                {
                    PDF4NETTextLine line = (PDF4NETTextLine)lines[i];
                    fixedHeight += (LineSpacing + GraphicUtility.GetMaxFontSize(line.TextLine));
                }
                return fixedHeight;
            }
        }

        /// <summary>
        /// Gets or sets the position of the starting character to be displayed.
        /// </summary>
        /// <value>The position of the starting character to be displayed.</value>
        public int StartDisplayFrom
        {
            get
            {
                return startDisplayFrom;
            }
            set
            {
                startDisplayFrom = value;
            }
        }

        /// <summary>
        /// Gets or sets a hashtable containing all the fonts which will be used inside of the HTML-formatted text.
        /// </summary>
        /// <value>A hashtable containing all the fonts which will be used inside of the HTML-formatted text.</value>
        public Hashtable FontsCollection
        {
            get
            {
                return fontsCollection;
            }
            // Null is replaced by an empty table, so the collection is never null.
            set
            {
                fontsCollection = value;
                if (fontsCollection == null)
                {
                    fontsCollection = new Hashtable();
                }
            }
        }

        /// <summary>
        /// Gets the width of the last line of text in this text box.
        /// </summary>
        /// <value>The width of the last line of text in this text box.</value>
        public float LastLineWidth
        {
            get
            {
                int count = 0;
                ArrayList lines = GetTextLines(ref count);
                // Justified lines are stretched to the full Width, except a final line closed by a
                // trailing <br/>, which keeps its natural width.
                if ((textAlign != TextAlign.TopJustified) && (textAlign != TextAlign.MiddleJustified) &&
                    (textAlign != TextAlign.BottomJustified))
                {
                    PDF4NETTextLine line = (PDF4NETTextLine)lines[lines.Count - 1];
                    return line.LineWidth;
                }
                if (Regex.IsMatch(Text.Trim(), @"<br/>$", RegexOptions.IgnoreCase))
                {
                    PDF4NETTextLine line = (PDF4NETTextLine)lines[lines.Count - 1];
                    return line.LineWidth;
                }
                return Width;
            }
        }

        /// <summary>
        /// Resolves every font the markup refers to, using FontsCollection for named fonts.
        /// </summary>
        internal PDFFont[] DetectFonts()
        {
            PDFHTMLText htmlText = new PDFHTMLText(Text, Font, Pen, Brush, 0, 0, 0, TextAlign.TopLeft);
            htmlText.FontsCollection = fontsCollection;
            return htmlText.GenerateFinalFontsCollecton();
        }

        /// <summary>
        /// Finds the first open or close tag of one kind at or after startIndex. An open match must
        /// be followed by a space or '&gt;', so "&lt;b" does not match "&lt;br". Returns null when
        /// neither tag is found, or when the nearer open tag is self-closing ("/&gt;"), and a null
        /// return ends the scan in GetTagsList.
        /// </summary>
        private PDFTagInfo GetNearestTagInfo(string text, int startIndex, string openTag, string closeTag)
        {
            int first_substr_index = -1, second_substr_index = -1;
            PDFTagInfo obj = null;
            first_substr_index = text.IndexOf(openTag, startIndex);
            if (first_substr_index != -1)
            {
                if ((((first_substr_index + openTag.Length) < text.Length) &&
                     (text[(first_substr_index + openTag.Length)] != ' ')) &&
                    (text[(first_substr_index + openTag.Length)] != '>'))
                {
                    do
                    {
                        first_substr_index = text.IndexOf(openTag, first_substr_index + openTag.Length);
                        if (((first_substr_index != -1) && ((first_substr_index + openTag.Length) < text.Length)) &&
                            ((text[(first_substr_index + openTag.Length)] == ' ') ||
                             (text[(first_substr_index + openTag.Length)] == '>')))
                        {
                            break;
                        }
                    } while (first_substr_index != -1);
                }
            }
            second_substr_index = text.IndexOf(closeTag, startIndex);
            if ((first_substr_index == -1) && (second_substr_index == -1))
            {
                return null;
            }
            else
            {
                if (first_substr_index == -1)
                {
                    obj = new PDFTagInfo();
                    obj.Tag = closeTag;
                    obj.Position = second_substr_index;
                }
                else
                {
                    if (second_substr_index == -1)
                    {
                        int last_gt_index = text.IndexOf(">", first_substr_index);
                        if (text[last_gt_index - 1] != '/')
                        {
                            obj = new PDFTagInfo();
                            obj.Tag = text.Substring(first_substr_index, last_gt_index - first_substr_index + 1);
                            obj.Position = first_substr_index;
                        }
                        return obj;
                    }
                    else
                    {
                        if (first_substr_index < second_substr_index)
                        {
                            int last_gt_index = text.IndexOf(">", first_substr_index);
                            if (text[last_gt_index - 1] != '/')
                            {
                                obj = new PDFTagInfo();
                                obj.Tag = text.Substring(first_substr_index, last_gt_index - first_substr_index + 1);
                                obj.Position = first_substr_index;
                            }
                            return obj;
                        }
                        else
                        {
                            obj = new PDFTagInfo();
                            obj.Tag = closeTag;
                            obj.Position = second_substr_index;
                        }
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Works like a stack. An open tag is pushed, and a close tag pops a matching open tag on
        /// top. A close tag with no open tag on top is kept, so the result is the tags left
        /// unbalanced in text.
        /// </summary>
        private ArrayList GetTagsList(string text, string tagName)
        {
            string open_tag = "<" + tagName;
            string close_tag = "</" + tagName;
            ArrayList tags_list = new ArrayList();
            PDFTagInfo tag_info = GetNearestTagInfo(text, 0, open_tag, close_tag);
            while (tag_info != null)
            {
                if (tag_info.Tag.StartsWith(open_tag))
                {
                    tags_list.Add(tag_info);
                }
                if (tag_info.Tag.StartsWith(close_tag))
                {
                    if (tags_list.Count > 0)
                    {
                        PDFTagInfo last_tag_info = (PDFTagInfo)tags_list[tags_list.Count - 1];
                        if (last_tag_info.Tag.StartsWith(open_tag))
                        {
                            tags_list.Remove(last_tag_info);
                        }
                        else
                        {
                            tags_list.Add(tag_info);
                        }
                    }
                    else
                    {
                        tags_list.Add(tag_info);
                    }
                }
                tag_info = GetNearestTagInfo(text, tag_info.Position + tag_info.Tag.Length, open_tag, close_tag);
            }
            return tags_list;
        }

        /// <summary>
        /// Collects the formatting tags opened before StartDisplayFrom and not yet closed, so that
        /// the next box starts in the same style. Returns null for the first box.
        /// </summary>
        internal PDFTagInfo[] GetUnclosedTags()
        {
            if (startDisplayFrom == 0)
            {
                return null;
            }
            ArrayList unclosed_tags_list = new ArrayList();
            string tmp_text = Text.Substring(0, StartDisplayFrom);
            foreach (string item in new string[] {"font", "b", "i", "u", "o", "st", "sup", "sub"})
            {
                ArrayList tags_list = GetTagsList(tmp_text, item);
                unclosed_tags_list.AddRange(tags_list);
            }
            return (PDFTagInfo[])unclosed_tags_list.ToArray(typeof (PDFTagInfo));
        }

        /// <summary>
        /// Prefixes the visible part with the still-open tags, so the fragments carry the styles
        /// that were active at the cut.
        /// </summary>
        internal string GetDisplayedText()
        {
            string text_to_fit = Text.Substring(StartDisplayFrom);
            PDFTagInfo[] tags = GetUnclosedTags();
            if (tags != null)
            {
                Array.Sort(tags);
                // The tags are prepended in reverse order, so the first tag after sorting ends up
                // outermost.
                for (int i = tags.Length - 1; i >= 0; i--)
                {
                    text_to_fit = (tags[i].Tag + text_to_fit);
                }
            }
            return text_to_fit;
        }

        /// <summary>
        /// Returns how many characters of textToFit fit in availableWidth, counting leading
        /// whitespace. A negative result means not even the first word fits, and its magnitude is
        /// the length of that word plus its leading spaces.
        /// </summary>
        protected override int GetFittedTextLength(string textToFit, PDFFont usedFont, float availableWidth,
                                                   bool isLineStart)
        {
            int delimiterPos;
            int wordLength = 0;
            int textLength = 0;
            int spacePartLength = 0;
            float lineWidth = 0;
            float wordWidth;
            char[] delimiters = new char[] {' ', '\n', '\r'};

            string subStrToMeasure, nextPart;
            bool isDelimiter = false;
            bool isFirst = true;

            nextPart = textToFit.TrimStart();

            // Leading whitespace is always part of the result. It only takes up width when this is
            // not the start of a line, because line starts are trimmed when drawn.
            spacePartLength = textToFit.Length - nextPart.Length;
            if (!isLineStart)
            {
                lineWidth += spacePartLength * GraphicUtility.GetStringWidth(usedFont, " ");
            }

            // CJK text can break between characters, so it is measured one character at a time.
            if (usedFont is CJKFont)
            {
                return GetFittedCJKTextLength(textToFit, (CJKFont)usedFont, availableWidth);
            }

            do
            {
                //Test one substring part from the beginning of textToFit,
                //from the first delimiter.

                delimiterPos = nextPart.IndexOfAny(delimiters);

                if (delimiterPos >= 0)
                {
                    // A delimiter at the front is taken as a one-character piece, and isDelimiter
                    // is false for it. Such a piece is accepted without the width check, so a
                    // single space or line end never breaks the loop.
                    if (delimiterPos == 0)
                    {
                        wordLength = 1;
                        isDelimiter = false;
                    }
                    else
                    {
                        wordLength = delimiterPos;
                        isDelimiter = true;
                    }
                    subStrToMeasure = nextPart.Substring(0, wordLength);
                    nextPart = nextPart.Substring(wordLength);
                }
                else
                {
                    subStrToMeasure = nextPart;
                    wordLength = subStrToMeasure.Length;
                    nextPart = "";
                    isDelimiter = true;
                }

                //Meause word width on line.
                wordWidth = GraphicUtility.GetStringWidth(usedFont, subStrToMeasure);

                // Only whole words are checked against the width. If the first word fails, the
                // caller must decide whether to force a break, so the negative length is returned.
                if (isDelimiter && lineWidth + wordWidth > availableWidth)
                {
                    if (isFirst)
                    {
                        // For example, "  longword" at a line start returns -(0 + 8 + 2) = -10.
                        return -(textLength + wordLength + spacePartLength);
                    }
                    break;
                }

                //It's not a delimiter or it fits available text width.
                lineWidth += wordWidth;
                textLength += wordLength;

                if (isDelimiter)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                }
            } while (nextPart != "");

            return textLength + spacePartLength;
        }

        /// <summary>
        /// Walks characters until the width runs out, then backs up to a break point. Characters
        /// above 256 can break anywhere, and ASCII text breaks after the last space. A negative
        /// result means no break point exists before the overflow.
        /// </summary>
        protected override int GetFittedCJKTextLength(string textToFit, CJKFont usedFont, float availableWidth)
        {
            int textLength = textToFit.Length;
            int ind = 0;
            int curWordBoundaryIndex = 0;
            int prevWordBoundaryIndex = 0;
            float charWidth;
            float lineWidth = 0;
            int resIndex = 0;
            char[] delimeters = new char[] {' '};
            int breakIndex;

            while (ind < textLength)
            {
                //look backwards if we found high unicode char
                if (textToFit[ind] > 256)
                {
                    curWordBoundaryIndex = ind;
                }
                if (textToFit[ind] == ' ')
                {
                    prevWordBoundaryIndex = ind;
                }

                // Glyph widths are in thousandths of the font size. For example, a width of 500 at
                // size 12 is 6 points.
                charWidth = usedFont.GetCharWidth(textToFit[ind])*usedFont.Size/1000f;

                if (lineWidth + charWidth > availableWidth)
                {
                    break;
                }

                lineWidth += charWidth;
                ind++;
            }

            // The result is the overflow index when everything fits or when the overflow falls on
            // a wide character.
            if (curWordBoundaryIndex == ind || ind == textLength)
            {
                resIndex = ind;
            }
            else
            {
                if (curWordBoundaryIndex == 0)
                {
                    if (prevWordBoundaryIndex == 0)
                    {
                        breakIndex = textToFit.IndexOfAny(delimeters, prevWordBoundaryIndex);
                        if (breakIndex == -1)
                        {
                            // There is no space and no wide character, so the whole string is
                            // reported as one word that does not fit.
                            resIndex = -(textToFit.Length);
                        }
                        else
                        {
                            // The magnitude includes the first space, so the caller can cut the
                            // word together with the space after it.
                            resIndex = -(breakIndex + 1);
                        }
                    }
                    else
                    {
                        resIndex = prevWordBoundaryIndex + 1;
                    }
                }
                else
                {
                    // The text breaks after whichever boundary, space or wide character, came
                    // later.
                    if (prevWordBoundaryIndex > curWordBoundaryIndex)
                    {
                        resIndex = prevWordBoundaryIndex + 1;
                    }
                    else
                    {
                        resIndex = curWordBoundaryIndex + 1;
                    }
                }
            }

            return resIndex;
        }

        /// <summary>
        /// Splits the displayed text into lines of fragments that fit the box width. Fragments in
        /// the fragment list are shortened in place as their text moves onto lines. There is always
        /// at least one line, even an empty one.
        /// </summary>
        internal override ArrayList GetTextLines(ref int count)
        {
            string text_to_fit = GetDisplayedText();
            PDFHTMLText tmpHtmlText = new PDFHTMLText(text_to_fit, Font, Pen, Brush, 0, 0, 0, TextAlign.TopLeft);
            tmpHtmlText.FontsCollection = fontsCollection;

            ArrayList fragments = tmpHtmlText.GenerateFragments();
            PDFHTMLFragment fragment;
            int nFragmentIndex = 0, textPosition = 0;
            // Widths are in PDF units once a canvas is attached. Without a canvas, Width is used
            // as given, which is how the static FitText methods run.
            float lineWidth = (ownerCanvas == null) ? Width : ownerCanvas.ScaleInfo.ToPDFUnitX(Width);
            // The first line, and each line after an explicit break, loses the first-line indent
            // from its width.
            float remainedLineWidth = (ownerCanvas == null)
                                          ? Width - textFormatOptions.FirstLineIndent
                                          : ownerCanvas.ScaleInfo.ToPDFUnitX(Width - textFormatOptions.FirstLineIndent);

            ArrayList lines = new ArrayList(32);
            lines.Add(new PDF4NETTextLine());

            bool firstPart = true;

            while (true)
            {
                fragment = (PDFHTMLFragment)fragments[nFragmentIndex];
                // A line-break fragment ends the current line, and the next line starts indented
                // again. No empty line is added after a break that comes last.
                if (fragment.IsLineBreak)
                {
                    PDF4NETTextLine last = (PDF4NETTextLine)lines[lines.Count - 1];
                    last.IsLineBreaker = true;
                    last.TextLine.Add(fragment);

                    nFragmentIndex++;
                    if (nFragmentIndex == fragments.Count)
                    {
                        break;
                    }
                    lines.Add(new PDF4NETTextLine());
                    remainedLineWidth = (ownerCanvas == null)
                                            ? Width - textFormatOptions.FirstLineIndent
                                            : ownerCanvas.ScaleInfo.ToPDFUnitX(Width - textFormatOptions.FirstLineIndent);
                    firstPart = true;
                    continue;
                }
                textPosition = GetFittedTextLength(fragment.Text, fragment.Font, remainedLineWidth, firstPart);

                //Entier fragment is copied if it's possible
                if (textPosition == fragment.Text.Length)
                {
                    PDFHTMLFragment copyFragment = new PDFHTMLFragment(fragment);
                    copyFragment.Text = fragment.Text.Substring(0, textPosition);
                    copyFragment.Width = GraphicUtility.GetStringWidth(copyFragment.Font, copyFragment.Text);
                    ;

                    fragment.Text = fragment.Text.Substring(textPosition);

                    nFragmentIndex++;
                    remainedLineWidth -= copyFragment.Width;
                    firstPart = false;

                    PDF4NETTextLine last = (PDF4NETTextLine)lines[lines.Count - 1];
                    last.TextLine.Add(copyFragment);

                    if (nFragmentIndex == fragments.Count)
                    {
                        break;
                    }
                    continue;
                }

                //Current fragment needs to be broken to fit and new line is started.
                if (textPosition <= 0)
                {
                    //Redundant strings checking.
                    if (remainedLineWidth == lineWidth)
                    { 
                        //This fragment cannot be split, it's too long. We cut maximum available part and move the rest to the next line.      
                        
                        //Not fitted part of the fragment's text.
                        string notFittedText = fragment.Text.Substring(0, -textPosition);

                        //This fragment cannot be split, it's too long. We cut maximum available part and move the rest to the next line.
                        if (textFormatOptions.BreakLongWords && notFittedText.Length > 1)
                        {
                            float textWidth = 0;
                            float prevWidth = 0;
                            textPosition = 0;

                            //calculate fitted text length
                            for (textPosition = 0; textPosition < notFittedText.Length; textPosition++)
                            { 
                                prevWidth = GraphicUtility.GetStringWidth(fragment.Font, notFittedText.Substring(textPosition,1));

                                // At least one character is always kept, so each pass makes
                                // progress even when a single glyph is wider than the line.
                                if (textWidth + prevWidth > remainedLineWidth && textPosition > 0)
                                {
                                    break; // all previous characters of the text is fitted
                                }
                                textWidth += prevWidth; // the character is fitted
                            }
                       
                            textPosition = -textPosition;
                        }
                        
                        PDFHTMLFragment newFragment = new PDFHTMLFragment(fragment);
                        newFragment.Text = fragment.Text.Substring(0, -textPosition);
                        newFragment.Width = GraphicUtility.GetStringWidth(newFragment.Font, newFragment.Text);

                        fragment.Text = fragment.Text.Substring(-textPosition);

                        remainedLineWidth -= newFragment.Width;
                        firstPart = false;

                        PDF4NETTextLine last = (PDF4NETTextLine)lines[lines.Count - 1];
                        last.TextLine.Add(newFragment);

                    }
                    else
                    { // cannot break text, start a new line
                        // The word does not fit after what is already on the line. The fragment is
                        // left unchanged and retried on a fresh line that has no indent.
                        lines.Add(new PDF4NETTextLine());
                        remainedLineWidth = (ownerCanvas == null) ? Width : ownerCanvas.ScaleInfo.ToPDFUnitX(Width);
                        firstPart = true;
                    }
                }
                else
                {
                    //Copy fitted text part from fragment to the new one.
                    PDFHTMLFragment newFragment = new PDFHTMLFragment(fragment);
                    newFragment.Text = fragment.Text.Substring(0, textPosition);
                    newFragment.Width = GraphicUtility.GetStringWidth(newFragment.Font, newFragment.Text);
                    ;

                    fragment.Text = fragment.Text.Substring(textPosition);

                    PDF4NETTextLine last = (PDF4NETTextLine)lines[lines.Count - 1];
                    last.TextLine.Add(newFragment);

                    lines.Add(new PDF4NETTextLine());
                    remainedLineWidth = (ownerCanvas == null) ? Width : ownerCanvas.ScaleInfo.ToPDFUnitX(Width);
                    firstPart = true;
                }
            }
            count = lines.Count;

            return lines;
        }

        /// <summary>
        /// Writes one BT/ET block for each fragment, with a rotation matrix built from Orientation.
        /// Lines are placed downward from Top by each line's height, LineSpacing plus its largest
        /// font size.
        /// </summary>
        internal override void DrawText(Stream stream, ref int objectIndex)
        {
            // Negative sizes are treated as their absolute values.
            Width = Math.Abs(Width);
            Height = Math.Abs(Height);

            float xMax = ownerCanvas.ScaleInfo.ToPDFUnitX(Width);
            float yMax = ownerCanvas.ScaleInfo.ToPDFUnitY(Height);

            float firstLineIndent = ownerCanvas.ScaleInfo.ToPDFUnitY(textFormatOptions.FirstLineIndent);
            string _fontStyle;
            float jc = 0, y1 = 0, x = 0, x1 = 0, yOffset = 0;

            int textLineCount = 0;
            ArrayList lines = GetTextLines(ref textLineCount);

            float totalHeight = 0;
            string fines = "";
            PDFPen savedPen = null;
            PDFBrush savedBrush = null;

            // Subtracting this from the first line's height leaves yOffset equal to its cap
            // height. The first baseline then sits one cap height below the top instead of a full
            // line height.
            float fitHeight = LineSpacing +
                              GraphicUtility.GetMaxFontSize(((PDF4NETTextLine)lines[0]).TextLine) -
                              ((PDF4NETTextLine)lines[0]).CapHeight;

            StringBuilder sb = new StringBuilder(1024);
            string cids;

            // The clip path opens a graphics state that is closed by the "Q" written after all
            // lines. The current pen and brush are saved here so they can be restored there.
            if (textFormatOptions.ClipText == ClipText.ClipGlyphs)
            {
                savedPen = new PDFPen(ownerCanvas.ScaleInfo);
                savedBrush = new PDFBrush(ownerCanvas.ScaleInfo);
                cids = GetClipBox(fitHeight);
                sb.Append(cids);
            }

            // Computer offset angle
            float angle = (float)(Orientation * Math.PI / 180);
            float sin = (float)Math.Sin(angle);
            float cos = (float)Math.Cos(angle);

            for (int i = 0; i < textLineCount; i++)
            {
                PDF4NETTextLine line = (PDF4NETTextLine)lines[i];
                totalHeight += (LineSpacing + GraphicUtility.GetMaxFontSize(line.TextLine));
            }

            // Vertical position is set from the total height of all lines. With middle or bottom
            // alignment, text taller than the box starts above the top.
            if ((Align & TextAlign.TopAligned) == TextAlign.TopAligned)
            {
                yOffset = 0;
            }
            if ((Align & TextAlign.MiddleAligned) == TextAlign.MiddleAligned)
            {
                yOffset = (yMax - totalHeight)/2;
            }
            if ((Align & TextAlign.BottomAligned) == TextAlign.BottomAligned)
            {
                yOffset = yMax - totalHeight;
            }

            float lineHeight = 0, capHeight = 0, fittedHeight = 0;
            for (int i = 0; i < textLineCount; i++)
            {
                PDF4NETTextLine line = (PDF4NETTextLine)lines[i];
                capHeight = line.CapHeight;
                lineHeight = LineSpacing + GraphicUtility.GetMaxFontSize(line.TextLine);
                yOffset += lineHeight;
                if (i == 0)
                {
                    yOffset -= fitHeight;
                }
                // With ClipWords, lines that start above the box are skipped and drawing stops
                // once the fitted height goes past the box height.
                if (textFormatOptions.ClipText == ClipText.ClipWords)
                {
                    if ((Align & TextAlign.TopAligned) == TextAlign.TopAligned && yOffset - capHeight >= 0)
                    {
                        fittedHeight += lineHeight;
                    }
                    if ((Align & TextAlign.MiddleAligned) == TextAlign.MiddleAligned)
                    {
                        if (yOffset - capHeight >= 0)
                        {
                            fittedHeight += lineHeight;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    if ((Align & TextAlign.BottomAligned) == TextAlign.BottomAligned && yOffset - capHeight < 0)
                    {
                        continue;
                    }
                    if (fittedHeight > yMax)
                    {
                        break;
                    }
                }
                #region Compute and reset line buffers

                char[] trimChars;
                // KeepWhiteSpaces keeps spaces only for alignments that are not justified.
                // Justified lines always lose edge spaces, so the word spacing fills the true gap.
                if (textFormatOptions.KeepWhiteSpaces && textFormatOptions.Align < TextAlign.TopJustified)
                {
                    trimChars = new char[] {'\r', '\n'};
                }
                else
                {
                    trimChars = new char[] {'\r', '\n', ' ', '\t'};
                }
                line.TrimStart(trimChars);
                line.TrimEnd(trimChars);
                // The indent applies to the first line and to each line after an explicit break,
                // which matches how GetTextLines shortened those lines.
                if (i == 0 || ((PDF4NETTextLine)lines[i - 1]).IsLineBreaker)
                {
                    firstLineIndent = ownerCanvas.ScaleInfo.ToPDFUnitX(textFormatOptions.FirstLineIndent);
                }
                else
                {
                    firstLineIndent = 0;
                }
                #endregion
                #region X offset

                if ((Align & (TextAlign.LeftAligned)) == (TextAlign.LeftAligned))
                {
                    x1 = -firstLineIndent;
                }
                if ((Align & TextAlign.HorCenterAligned) == TextAlign.HorCenterAligned)
                {
                    x1 = line.LineWidth/2 - xMax/2;
                }
                if ((Align & TextAlign.RightAligned) == TextAlign.RightAligned)
                {
                    x1 = line.LineWidth - xMax;
                }
                #endregion
                #region Word spacing

                int wordCount = line.WordCount;
                // Justified lines spread the free width over the word gaps using the PDF word
                // spacing operator. For example, xMax 200, a width of 170 and 6 words give 5 Tw.
                // The last line of a paragraph gets 0 Tw.
                if (((Align & TextAlign.RightLeftAligned) == TextAlign.RightLeftAligned) && wordCount != 0)
                {
                    if (line.IsLineBreaker==false)
                    {
                        jc = (xMax - firstLineIndent - line.LineWidth)/wordCount;
                        fines = string.Format("{0:0.0000} Tw", jc);
                    }
                    else
                    {
                        jc = 0;
                        fines = "0 Tw";
                    }
                }

                float currentX = 0, currentY = 0;
                #endregion

                for (int j = 0; j < line.TextLine.Count; j++) // draw lines
                {
                    PDFHTMLFragment fragment = (PDFHTMLFragment)line.TextLine[j];
                    bool isCJK = false;
                    string text_to_fit = fragment.Text;
                    string cjk_space = " ";
                    if (fragment.Font is CJKFont)
                    {
                        isCJK = true;
                    }
                    if (fragment.Font is TrueTypeFont)
                    {
                        TrueTypeFont tf = (TrueTypeFont)fragment.Font;
                        isCJK = tf.IsCJK;
                        if (isCJK)
                        {
                            text_to_fit = tf.EncodeCID(text_to_fit);
                            cjk_space = tf.EncodeCID(cjk_space);
                        }
                    }
                    text_to_fit = encodeStringUnicode(text_to_fit, isCJK, false);

                    float width = GraphicUtility.GetStringWidth(fragment.Font, fragment.Text);
                    // For CJK text, Tw does not act on two-byte codes, so each encoded space is
                    // replaced by a negative TJ adjustment in thousandths of the font size. The
                    // text is read in groups of four hex digits, one glyph each.
                    if (isCJK)
                    {
                        cjk_space = encodeStringUnicode(cjk_space, isCJK);

                        wordCount = fragment.Text.Length;
                        float wordWidth = GraphicUtility.GetStringWidth(fragment.Font, " ");
                        if (((Align & TextAlign.RightLeftAligned) == TextAlign.RightLeftAligned) && wordCount != 0 && line.IsLineBreaker==false)
                        {
                            float singleCharWidth = GraphicUtility.GetStringWidth(fragment.Font, fragment.Text);
                            width = (xMax - firstLineIndent)*singleCharWidth/line.LineWidth;

                            jc = (width - singleCharWidth + wordCount*wordWidth)/wordCount*1000f/fragment.Font.Size;
                            string jcs = ">-" + jc.ToString("0.####", CultureInfo.InvariantCulture) + "<";
                            int idx = 0;
                            StringBuilder sbs = new StringBuilder();
                            while (idx < text_to_fit.Length)
                            {
                                string subsSrt = text_to_fit.Substring(idx, 4);
                                sbs.Append((subsSrt == cjk_space) ? jcs : subsSrt);
                                idx += 4;
                            }
                            text_to_fit = sbs.ToString();
                        }
                    }

                    Pen = fragment.Pen;
                    Brush = fragment.Brush;
                    Font = fragment.Font;

                    float offset = 0;
                    // Superscript is raised by the size of the text before it minus the size
                    // divided by PDFHTMLText.SuperSubScriptDivider. At the start of a line the
                    // line font is used instead. Subscript drops by a quarter of its own size.
                    if (fragment.IsSuperscript)
                    {
                        if (j > 0)
                        {
                            PDFHTMLFragment prevFragment = (PDFHTMLFragment)line.TextLine[j - 1];
                            offset = prevFragment.Font.Size - prevFragment.Font.Size / PDFHTMLText.SuperSubScriptDivider;
                        }
                        else
                        {
                            offset = line.Font.Size - line.Font.Size / PDFHTMLText.SuperSubScriptDivider;
                        }
                    }
                    if (fragment.IsSubscript)
                    {
                        offset = -fragment.Font.Size / 4f;
                    }
                    _fontStyle = getTextRenderingMode();
                    #region Render text to stream 
                    writeGraphicsStateToStream(stream);
                    if (text_to_fit!=null && text_to_fit.Length>0)
                    {
                        sb.AppendFormat("q BT\n{0}\n{1}\n/{2} {3} Tf\n", _fontStyle, isCJK ? "" : fines, fragment.Font.FontMetricInfo.FontCode, fragment.Font.Size);
                        // The position is rotated by the same angle as the text matrix, so rotated
                        // lines still step along the rotated vertical.
                        y1 = ownerCanvas.ScaleInfo.ToPDFUnitY(Top) + ownerCanvas.ScaleY*(currentY + offset) -   ownerCanvas.ScaleY * (x1 * sin + yOffset * cos);
                        x = ownerCanvas.ScaleInfo.ToPDFUnitX(Left) + ownerCanvas.ScaleX*currentX - ownerCanvas.ScaleX*(x1*cos - yOffset*sin);
                        sb.AppendFormat("{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} Tm\r[<{6}>] TJ\r",
                                    cos, sin, -sin, cos, (ownerCanvas.ScaleX * x), (ownerCanvas.ScaleY * y1), text_to_fit);
                        sb.Append("ET Q\r");
                    }                     

                    writeStringToStream(stream, sb.ToString());
                    sb.Remove(0, sb.Length);
                    #endregion
                    // The advance includes the justification spacing for each character. The next
                    // fragment and the decoration lines both use it.
                    float deltaXOffset, deltaYOffset;
                    if (isCJK)
                    {
                        deltaXOffset = width*cos;
                        deltaYOffset = width*sin;
                    }
                    else
                    {
                        deltaXOffset = (GraphicUtility.GetStringWidth(fragment.Font, fragment.Text) +
                                        fragment.Text.Length*jc)*cos;
                        deltaYOffset = (GraphicUtility.GetStringWidth(fragment.Font, fragment.Text) +
                                        fragment.Text.Length*jc)*sin;
                    }
                    currentX += deltaXOffset;
                    currentY += deltaYOffset;

                    //web-links support (only for regular text)

                    if ((orientation == 0) && ownerCanvas is PDFCanvas && fragment.WebLink.Trim() != "")
                    {
                        PDFCanvas cnvs = (PDFCanvas)ownerCanvas;
                        cnvs.DrawAreaWebLink(fragment.WebLink, x, y1 - fragment.Font.Size, fragment.Font, fragment.Font.Size, null);
                    }
                    #region Decorations: underline, strikeout and overline
                    if (fragment.Font.Underline || fragment.Font.Strikethrough || fragment.Font.Overline)
                    {
                        Pen = new PDFPen(fragment.Font.Color, 0.5f);
                        writeGraphicsStateToStream(stream);
                        StringBuilder strBuf = new StringBuilder(64);
                        if (fragment.Font.Underline)
                        {
                            // The underline is drawn 0.7 points below the baseline, strikeout at a
                            // third of the font size above it, and overline 0.7 points above the
                            // font size. Each line runs the fragment's advance.
                            float yOffsetAbovebaseline = 0.7F; // points
                            float barX1 = x + ownerCanvas.ScaleX*yOffsetAbovebaseline*sin;
                            float barY1 = y1 - ownerCanvas.ScaleY*yOffsetAbovebaseline*cos;
                            float barX2 = barX1 + ownerCanvas.ScaleX*deltaXOffset;
                            float barY2 = barY1 + ownerCanvas.ScaleY*deltaYOffset;
                            strBuf.AppendFormat("{0:0.####} {1:0.####} m\n{2:0.####} {3:0.####} l\nS\n",
                                                ownerCanvas.ScaleX * barX1, ownerCanvas.ScaleY * barY1,
                                                ownerCanvas.ScaleX * barX2, ownerCanvas.ScaleY * barY2);
                        }
                        if (fragment.Font.Strikethrough)
                        {
                            float yOffsetAbovebaseline = GraphicUtility.GetMaxFontSize(fragment.Font)/3.0F; // points
                            float barX1 = x - ownerCanvas.ScaleX*yOffsetAbovebaseline*sin;
                            float barY1 = y1 + ownerCanvas.ScaleY*yOffsetAbovebaseline*cos;
                            float barX2 = barX1 + ownerCanvas.ScaleX*deltaXOffset;
                            float barY2 = barY1 + ownerCanvas.ScaleY*deltaYOffset;
                            strBuf.AppendFormat("{0:0.####} {1:0.####} m\n{2:0.####} {3:0.####} l\nS\n",
                                                ownerCanvas.ScaleX * barX1, ownerCanvas.ScaleY * barY1,
                                                ownerCanvas.ScaleX * barX2, ownerCanvas.ScaleY * barY2);
                        }
                        if (fragment.Font.Overline)
                        {
                            float yOffsetAbovebaseline = GraphicUtility.GetMaxFontSize(fragment.Font) + 0.7F; // points
                            float barX1 = x - ownerCanvas.ScaleX*yOffsetAbovebaseline*sin;
                            float barY1 = y1 + ownerCanvas.ScaleY*yOffsetAbovebaseline*cos;
                            float barX2 = barX1 + ownerCanvas.ScaleX*deltaXOffset;
                            float barY2 = barY1 + ownerCanvas.ScaleY*deltaYOffset;
                            strBuf.AppendFormat("{0:0.####} {1:0.####} m\n{2:0.####} {3:0.####} l\nS\n",
                                                ownerCanvas.ScaleX * barX1, ownerCanvas.ScaleY * barY1,
                                                ownerCanvas.ScaleX * barX2, ownerCanvas.ScaleY * barY2);
                        }
                        Pen = fragment.Pen; // restore pen status for subsequent text
                        writeStringToStream(stream, strBuf.ToString());
                    }
                    #endregion
                }
            }
            // This closes the clip state opened before the loop and restores the canvas pen, brush
            // and masks that the clip changed.
            if (textFormatOptions.ClipText == ClipText.ClipGlyphs)
            {
                writeStringToStream(stream, "Q\r");
                ownerCanvas.Pen = savedPen;
                ownerCanvas.Brush = savedBrush;
                ownerCanvas.ClippingImageMask = "";
                ownerCanvas.ClippingImageMaskBlendFunction = "";
            }
            // Word spacing stays in effect after ET, so it is reset here to keep later content
            // from inheriting it.
            if (((Align & TextAlign.RightLeftAligned) == TextAlign.RightLeftAligned))
            {
                writeStringToStream(stream, "0 Tw\n");
            }
        }

        /// <summary>
        /// Calculates the portion of the text which can fit into a single text box with its supplied width and height. 
        /// This function may be used to split the text into pieces which fit the page; use in a loop to proceed through an arbitrary amount of text.
        /// </summary>
        /// <param name="textToFit">Text to be fitted into the text box.</param>
        /// <param name="displayFont">Font to be used for the text.</param>
        /// <param name="width">Text box's width. Measured in default points units of 1/72 inch.</param>
        /// <param name="height">Text box's height. Measured in default points units of 1/72 inch.</param>
        /// <param name="lineSpacing">The spacing between multiple lines of text. Measured in default points units of 1/72 inch.</param>
        /// <param name="startDisplayFrom">Parameter to allow iteration through the provided text from the first character to the last on available
        ///     text page boxes.</param>
        /// <param name="breakLongWords">Specifies whether to break the words which do not fit into available space.</param>
        /// <param name="externalFonts">A hashtable containing all the fonts which will be used inside of the HTML-formatted text.</param>
        /// <returns></returns>
        public static int FitText(string textToFit, PDFFont displayFont, float width, float height, float lineSpacing,
                                  int startDisplayFrom, bool breakLongWords, Hashtable externalFonts)
        {
            PDFTextFormatOptions options = new PDFTextFormatOptions();
            options.BreakLongWords = breakLongWords;
            options.LineSpacing = lineSpacing;

            PDFHTMLTextBox htmlTextBox = new PDFHTMLTextBox(textToFit, displayFont, null, null, 0, 0, width, height,
                                                            options, startDisplayFrom);
            htmlTextBox.FontsCollection = externalFonts;
            return htmlTextBox.FitText();
        }

        /// <summary>
        /// Calculates the portion of the text which can fit into a single text box with its supplied width and height. 
        /// This function may be used to split the text into pieces which fit the page; use in a loop to proceed through an arbitrary amount of text.
        /// This static method fits any HTML tags (e.g. &lt;/sup&gt;) might used in the text to fit.
        /// </summary>
        /// <param name="textToFit">Text to be fitted into the text box.</param>
        /// <param name="displayFont">Font to be used for the text.</param>
        /// <param name="width">Text box's width. Measured in default points units of 1/72 inch.</param>
        /// <param name="height">Text box's height. Measured in default points units of 1/72 inch.</param>
        /// <param name="lineSpacing">The spacing between multiple lines of text. Measured in default points units of 1/72 inch.</param>
        /// <param name="startDisplayFrom">Parameter to allow iteration through the provided text from the first character to the last on available
        ///     text page boxes.</param>
        /// <param name="breakLongWords">Specifies whether to break the words which do not fit into available space.</param>
        /// <returns></returns>
        public static int FitText(string textToFit, PDFFont displayFont, float width, float height, float lineSpacing,
                                  int startDisplayFrom, bool breakLongWords)
        {
            PDFTextFormatOptions options = new PDFTextFormatOptions();
            options.BreakLongWords = breakLongWords;
            options.LineSpacing = lineSpacing;

            PDFHTMLTextBox htmlTextBox = new PDFHTMLTextBox(textToFit, displayFont, null, null, 0, 0, width, height,
                                                            options, startDisplayFrom);
            return htmlTextBox.FitText();
        }

        /// <summary>
        /// Calculates the portion of the text which can fit into a single text box with its supplied width and height. 
        /// This function may be used to split the text into pieces which fit the page; use in a loop to proceed through an arbitrary amount of text.
        /// This static method fits any HTML tags (e.g. &lt;/sup&gt;) might used in the text to fit.
        /// </summary>
        /// <param name="textToFit">Text to be fitted into the text box.</param>
        /// <param name="displayFont">Font to be used for the text.</param>
        /// <param name="width">Text box's width. Measured in default points units of 1/72 inch.</param>
        /// <param name="height">Text box's height. Measured in default points units of 1/72 inch.</param>
        /// <param name="lineSpacing">The spacing between multiple lines of text. Measured in default points units of 1/72 inch.</param>
        /// <param name="startDisplayFrom">Parameter to allow iteration through the provided text from the first character to the last on available
        ///     text page boxes.</param>
        /// <returns></returns>
        public static int FitText(string textToFit, PDFFont displayFont, float width, float height, float lineSpacing,
                                  int startDisplayFrom)
        {
            PDFTextFormatOptions options = new PDFTextFormatOptions();
            options.LineSpacing = lineSpacing;

            PDFHTMLTextBox htmlTextBox = new PDFHTMLTextBox(textToFit, displayFont, null, null, 0, 0, width, height,
                                                            options, startDisplayFrom);
            return htmlTextBox.FitText();
        }

        /// <summary>
        /// Calculate the portion of the text which can fit into a single text area with its supplied width and height. 
        /// This function may be used inside a loop to split HTML-formatted text into pieces which fit the page.
        /// </summary>
        /// <returns>The number of characters which shall be available on the next loop iteration from the starting position of this one to
        /// be fit into other text boxes.</returns>
        public int FitText()
        {
            float requiredHeight = 0;
            int count = 0;

            ArrayList lines = GetTextLines(ref count);
            int i;
            // Each line adds its cap height, and every line after the first also adds LineSpacing.
            // The loop runs one line past the first overflow.
            for (i = 0; (i < count) && (requiredHeight <= Height); i++)
            {
                PDF4NETTextLine line = (PDF4NETTextLine)lines[i];
                requiredHeight += line.CapHeight;
                if (i > 0)
                {
                    requiredHeight += LineSpacing;
                }
            }
            // The line that pushed the total over Height does not fit, so it is taken back. For
            // example, cap heights of 10 with spacing 2 and Height 30 give 10, 22, 34, so two
            // lines fit.
            if (requiredHeight > Height)
            {
                i--;
            }
            string text = Text;
            // Every line fits, so the rest of Text from StartDisplayFrom is consumed.
            if (i >= count)
            {
                return (text.Length - startDisplayFrom);
            }
            int t = startDisplayFrom;
            // Fragments hold only visible text. Each one is found again in Text from the running
            // position, so the tags between fragments are counted as well.
            for (int h = 0; h < i; h++)
            {
                PDF4NETTextLine line = (PDF4NETTextLine)lines[h];
                for (int j = 0; j < line.TextLine.Count; j++)
                {
                    PDFHTMLFragment fragment = (PDFHTMLFragment)line.TextLine[j];
                    // The fragment text may have been unescaped, so if the plain search fails, the
                    // escaped form is tried next.
                    int fPos = text.IndexOf(fragment.Text, t);
                    if (fPos == -1)
                    {
                        string r3 = Regex.Escape(fragment.Text);
                        fPos = text.IndexOf(r3, t);
                    }
                    t = fPos + fragment.Text.Length;
                }
            }
            return t - startDisplayFrom;
        }
    }
}
