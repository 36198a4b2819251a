/*
 * Lays out paragraphs of formatted blocks as wrapped lines for a given width, then measures those
 * lines or splits them into pages. BuildTextFile turns each paragraph's NetworkTree pieces into
 * WrappedLine objects and caches them in wrappedLines, with the width in wrapWidth. Wrap, Height,
 * ParagraphHeights and SplitByBox all read that cache, and the height readers throw until a width
 * has been set. SplitByBox moves the lines that fit a height into a new content and leaves the
 * rest cached, so repeated calls with one width page through the text.
 */
using System;
using System.Collections.Generic;
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
public class PDFFormattedContent
{
private PDFFormattedParagraphCollection paragraphs;
private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement structureElement;
/// <summary>
/// Cache of the last wrap. It is null until the first BuildTextFile and is shortened in place by
/// SplitByBox.
/// </summary>
private GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection wrappedLines;
/// <summary>
/// Width of the cached wrap. -1 means no wrap is valid, which makes Height and ParagraphHeights
/// throw and makes the next Wrap rebuild.
/// </summary>
private double wrapWidth;
/// <summary>
/// Set only on content returned from SplitByBox, and read through UncheckForm.
/// </summary>
private bool isSplitContent;
public PDFFormattedContent()
{
paragraphs = new PDFFormattedParagraphCollection();
wrapWidth = -1;
}
public PDFFormattedContent(string text)
: this()
{
if (text == null)
{
throw new ArgumentNullException("text");
}
paragraphs.Add(new PDFFormattedParagraph(text));
}
/// <summary>
/// Builds new paragraph objects through the paragraph copy constructor. The wrap cache and
/// StructureElement are not carried over, so the copy must be wrapped before it is measured.
/// </summary>
public PDFFormattedContent(PDFFormattedContent source)
{
paragraphs = new PDFFormattedParagraphCollection();
for (int i = 0; i < source.paragraphs.Count; i++)
{
paragraphs.Add(new PDFFormattedParagraph(source.paragraphs[i]));
}
wrapWidth = -1;
}
public PDFFormattedParagraphCollection Paragraphs
{
get
{
return this.paragraphs;
}
}
public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement StructureElement
{
get
{
return structureElement;
}
set
{
structureElement = value;
}
}
/// <summary>
/// Sums the cached lines. A paragraph's first line adds SpacingBefore plus its AddProcess, other
/// lines add by LineSpacingMode, and a paragraph's last line adds SpacingAfter. Example: two lines
/// of AddProcess 10 in one paragraph, with Multiple and LineSpacing 1.5, give 10 + 15 = 25.
/// </summary>
public double Height
{
get
{
if (wrapWidth < 0.0)
{
throw new InvalidOperationException("The Height property can be read after the Wrap method has been called with a specific width.");
}
double ret = 0.0;
for (int i = 0; i < wrappedLines.Count; i++)
{
if (wrappedLines[i].HideActivator)
{
ret += wrappedLines[i].ChangeMemory.SpacingBefore;
}
if (i == 0 || wrappedLines[i].HideActivator)
{
ret += wrappedLines[i].AddProcess;
}
else
{
switch (wrappedLines[i].ChangeMemory.LineSpacingMode)
{
case PDFFormattedParagraphLineSpacing.Single:
ret += wrappedLines[i].AddProcess;
break;
case PDFFormattedParagraphLineSpacing.Exact:
// Exact ignores the blocks' heights and uses LineSpacing as the whole line height.
ret += wrappedLines[i].ChangeMemory.LineSpacing;
break;
case PDFFormattedParagraphLineSpacing.Multiple:
ret += (wrappedLines[i].AddProcess * wrappedLines[i].ChangeMemory.LineSpacing);
break;
}
}
if (wrappedLines[i].ResolveContext)
{
ret += wrappedLines[i].ChangeMemory.SpacingAfter;
}
}
return ret;
}
}
/// <summary>
/// Same sum as Height, bucketed per paragraph; the index advances on every first line, so the array
/// holds at least as many entries as there are first lines, even when the paragraph list is empty.
/// </summary>
public double[] ParagraphHeights
{
get
{
if (wrapWidth < 0)
{
throw new InvalidOperationException("The ParagraphHeights property can be read after the Wrap method has been called with a specific width.");
}
int startCount = 0;
for (int i = 0; i < wrappedLines.Count; i++)
{
if (wrappedLines[i].HideActivator || i == 0)
{
startCount++;
}
}
// When fewer first lines are cached than there are paragraphs, as after SplitByBox, the trailing
// entries stay 0.
double[] heights = new double[Math.Max(paragraphs.Count, startCount)];
int paragraphIndex = -1;
for (int i = 0; i < wrappedLines.Count; i++)
{
if (wrappedLines[i].HideActivator || i == 0)
{
paragraphIndex++;
heights[paragraphIndex] += wrappedLines[i].ChangeMemory.SpacingBefore;
}
if (wrappedLines[i].HideActivator || i == 0)
{
heights[paragraphIndex] += wrappedLines[i].AddProcess;
}
else
{
switch (wrappedLines[i].ChangeMemory.LineSpacingMode)
{
case PDFFormattedParagraphLineSpacing.Single:
heights[paragraphIndex] += wrappedLines[i].AddProcess;
break;
case PDFFormattedParagraphLineSpacing.Exact:
heights[paragraphIndex] += wrappedLines[i].ChangeMemory.LineSpacing;
break;
case PDFFormattedParagraphLineSpacing.Multiple:
heights[paragraphIndex] += (wrappedLines[i].AddProcess * wrappedLines[i].ChangeMemory.LineSpacing);
break;
}
}
if (wrappedLines[i].ResolveContext)
{
heights[paragraphIndex] += wrappedLines[i].ChangeMemory.SpacingAfter;
}
}
return heights;
}
}
/// <summary>
/// Exposes the cached lines to other layout code. It is null before the first wrap.
/// </summary>
internal GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection ResolveDisk
{
get
{
return wrappedLines;
}
}
internal double ClearEditor
{
get
{
return wrapWidth;
}
}
internal bool UncheckForm
{
get
{
return this.isSplitContent;
}
}
public PDFFormattedContent SplitByBox(double width, double height)
{
return SplitByBox(width, height, false);
}
/// <summary>
/// Wraps at width, reusing the cache when the width matches, then moves the leading lines that
/// ConnectResource says fit in height into a new content. The moved lines leave the cache while
/// wrapWidth stays, so the next call with the same width continues where this one stopped. It
/// returns null once no lines remain, and a content with no lines when even the first remaining
/// line is taller than height.
/// </summary>
public PDFFormattedContent SplitByBox(double width, double height, bool updateParagraphs)
{
wrappedLines = BuildTextFile(width);
if (wrappedLines.Count == 0)
{
return (null);
}
GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection linesForThePage = new GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection();
int count = ConnectResource(height);
for (int i = 0; i < count; i++)
{
// Always removes index 0, so lines leave in their original order.
linesForThePage.Add(wrappedLines[0]);
wrappedLines.RemoveAt(0);
}
if (updateParagraphs)
{
// Rewrites paragraphs to match what remains, so a later wrap at another width starts from the
// unconsumed text rather than the whole content.
ConnectQueue();
}
PDFFormattedContent content = new PDFFormattedContent();
// The new content takes the lines at this width, so its Height works without wrapping again. Its
// Paragraphs collection stays empty, and its lines still point at this content's paragraphs.
content.AddProcess(linesForThePage, width);
content.isSplitContent = true;
return content;
}
/// <summary>
/// Does nothing when the content is already wrapped at this width. After editing paragraphs, call
/// ClearWordWrapState first, or a same-width Wrap keeps the old lines.
/// </summary>
public void Wrap(double width)
{
if (wrapWidth == width)
{
return;
}
wrappedLines = BuildTextFile(width);
}
public void ClearWordWrapState()
{
wrapWidth = -1;
if (wrappedLines != null)
{
wrappedLines.Clear();
}
}
/// <summary>
/// Adopts lines that are already wrapped, without wrapping again. SplitByBox uses it so the piece
/// reports heights at the original width.
/// </summary>
internal void AddProcess(GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection lines, double wrappedWidth)
{
wrappedLines = lines;
wrapWidth = wrappedWidth;
}
/// <summary>
/// Makes paragraphs mirror the lines still cached after SplitByBox removed some. Leading paragraphs
/// are dropped until one matches the first remaining line's paragraph. If that line starts its
/// paragraph nothing more is done; otherwise the remaining lines of that paragraph are rebuilt into
/// a new paragraph that replaces it.
/// </summary>
private void ConnectQueue()
{
if (wrappedLines.Count == 0)
{
// No lines left means every paragraph was consumed.
paragraphs.Clear();
return;
}
while (paragraphs.Count > 0)
{
if (paragraphs[0] == wrappedLines[0].ChangeMemory)
{
break;
}
paragraphs.RemoveAt(0);
}
if (wrappedLines[0].HideActivator)
{
return;
}
PDFFormattedParagraph paragraph = new PDFFormattedParagraph();
PDFFormattedParagraph firstLineParagraph = wrappedLines[0].ChangeMemory;
for (int i = 0; i < wrappedLines.Count; i++)
{
if (wrappedLines[i].ChangeMemory != firstLineParagraph)
{
break;
}
// Points the remaining lines at the replacement paragraph, so later heights and passes use it.
wrappedLines[i].ChangeMemory = paragraph;
for (int j = 0; j < wrappedLines[i].UncheckForm.Count; j++)
{
paragraph.Blocks.Add(wrappedLines[i].UncheckForm[j]);
PDFFormattedTextBlock textBlock = wrappedLines[i].UncheckForm[j] as PDFFormattedTextBlock;
if (textBlock != null)
{
// A trailing space stops the paragraph's ChangeMemory from joining this block with the next
// block's first piece when it rebuilds pieces.
if (!textBlock.Text.EndsWith(" "))
{
textBlock.Text = textBlock.Text + " ";
}
if (j == wrappedLines[i].UncheckForm.Count - 1)
{
// Keeps the explicit line break that ended this wrapped line.
if (wrappedLines[i].ConnectResource)
{
textBlock.Text = textBlock.Text + "\r\n";
}
}
}
}
}
// The remainder starts mid-paragraph, so first-line indent, bullet and SpacingBefore are dropped
// while the other layout settings are kept.
paragraph.FirstLineIndent = 0;
paragraph.Bullet = null;
paragraph.SpacingBefore = 0;
paragraph.LineSpacing = firstLineParagraph.LineSpacing;
paragraph.LineSpacingMode = firstLineParagraph.LineSpacingMode;
paragraph.SpacingAfter = firstLineParagraph.SpacingAfter;
paragraph.LeftIndentation = firstLineParagraph.LeftIndentation;
paragraph.RightIndentation = firstLineParagraph.RightIndentation;
paragraph.HorizontalAlign = firstLineParagraph.HorizontalAlign;
paragraph.StructureElement = firstLineParagraph.StructureElement;
if (firstLineParagraph.Bullet != null)
{
// Continuation lines were placed at LeftIndentation plus the bullet width, and the bullet's
// ChangeMemory was set to that width during wrapping, so this keeps the same left edge without a
// bullet.
paragraph.LeftIndentation += firstLineParagraph.Bullet.ChangeMemory;
}
// Replaces the matching original paragraph, which the loop above left at index 0 if it was found.
if (paragraphs.Count > 0)
{
paragraphs.RemoveAt(0);
}
paragraphs.Insert(0, paragraph);
}
/// <summary>
/// Rebuilds the cached lines for width in two passes. The first places each paragraph's NetworkTree
/// pieces on lines. The second merges and trims blocks, sets each line's x offset and sets each
/// block's ChangeMemory width.
/// </summary>
internal GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection BuildTextFile(double width)
{
// Width 0 reuses the current wrap width, or falls back to 999999. For example, after a wrap at
// 200, a call with 0 returns the cached lines unchanged.
if (width == 0)
{
if (wrapWidth > 0)
{
width = wrapWidth;
}
else
{
width = 999999;
}
}
// The same width returns the cache as it is, including the fact that SplitByBox has already taken
// lines out.
if (wrapWidth == width)
{
return wrappedLines;
}
wrapWidth = width;
int i;
double available = width;
double lineWidth = available;
wrappedLines = new GARSALIX.Components.PDF4NET.NetStandard.WrappedLineCollection();
bool blockIsStart = true;
List<GARSALIX.Components.PDF4NET.NetStandard.NetworkTree> lines = null;
GARSALIX.Components.PDF4NET.NetStandard.NetworkTree currentLine = null;
PDFStringLayoutOptions currentLayoutOptions = new PDFStringLayoutOptions();
for (int paragraphIndex = 0; paragraphIndex < this.paragraphs.Count; paragraphIndex++)
{
wrappedLines.Add(new GARSALIX.Components.PDF4NET.NetStandard.WrappedLine());
wrappedLines[wrappedLines.Count - 1].ChangeMemory = this.paragraphs[paragraphIndex];
wrappedLines[wrappedLines.Count - 1].HideActivator = true;
// The indents are subtracted here and the bullet's ResolveContext just below. The bullet itself
// becomes the first block of the first line.
available = width - this.paragraphs[paragraphIndex].LeftIndentation - this.paragraphs[paragraphIndex].RightIndentation;
if (this.paragraphs[paragraphIndex].Bullet != null)
{
available -= this.paragraphs[paragraphIndex].Bullet.ResolveContext;
wrappedLines[wrappedLines.Count - 1].UncheckForm.Add(this.paragraphs[paragraphIndex].Bullet);
}
lineWidth = available;
// A positive FirstLineIndent narrows only the first line, and a negative one narrows only the
// later lines. With available 100, an indent of 10 gives 90 then 100, and -10 gives 100 then 90.
if (this.paragraphs[paragraphIndex].FirstLineIndent >= 0.0)
{
lineWidth -= this.paragraphs[paragraphIndex].FirstLineIndent;
}
wrappedLines[wrappedLines.Count - 1].CleanProject = lineWidth;
blockIsStart = true;
currentLayoutOptions.HorizontalAlign = this.paragraphs[paragraphIndex].HorizontalAlign;
lines = this.paragraphs[paragraphIndex].ChangeMemory;
// An empty paragraph still yields one line holding a single space, marked both first and last, so
// it takes up height.
if (lines.Count == 0)
{
wrappedLines[wrappedLines.Count - 1].UncheckForm.Add(new PDFFormattedTextBlock(" "));
wrappedLines[wrappedLines.Count - 1].ResolveContext = true;
continue;
}
bool paragraphEndLineBreak = false;
for (i = 0; i < lines.Count; i++)
{
currentLine = lines[i];
// A piece starts a new line when it is wider than the space left, except for a paragraph's first
// piece, or when the previous piece ended with a newline. A piece wider than a whole line
// therefore still goes on a line and overflows it.
if ((currentLine.ResolveContext > lineWidth && i > 0) || paragraphEndLineBreak)
{
wrappedLines.Add(new GARSALIX.Components.PDF4NET.NetStandard.WrappedLine());
wrappedLines[wrappedLines.Count - 1].ChangeMemory = this.paragraphs[paragraphIndex];
lineWidth = available;
if (this.paragraphs[paragraphIndex].FirstLineIndent < 0.0)
{
lineWidth += this.paragraphs[paragraphIndex].FirstLineIndent;
}
wrappedLines[wrappedLines.Count - 1].CleanProject = lineWidth;
}
PDFFormattedTextBlock firstBlock = currentLine.DisposeReference[0];
PDFFormattedTextBlock lastBlock = currentLine.DisposeReference[currentLine.DisposeReference.Count - 1];
// Read before trimming, so a trailing newline still marks the break.
paragraphEndLineBreak = lastBlock.Text.EndsWith("\n");
if (i == lines.Count - 1)
{
// Whitespace is trimmed in place only at the paragraph's outer ends: the end of its last piece
// here and the start of its first piece below.
lastBlock.Text = lastBlock.Text.TrimEnd(new char[] { '\r', '\n', ' ', '\t' });
}
if (blockIsStart)
{
firstBlock.Text = firstBlock.Text.TrimStart(new char[] { '\r', '\n', ' ', '\t' });
}
lineWidth -= currentLine.ResolveContext;
blockIsStart = false;
GARSALIX.Components.PDF4NET.NetStandard.WrappedLine currentWrappedLine = wrappedLines[wrappedLines.Count - 1];
currentWrappedLine.ChangeMemory = this.paragraphs[paragraphIndex];
for (int j = 0; j < currentLine.DisposeReference.Count; j++)
{
currentWrappedLine.UncheckForm.Add(currentLine.DisposeReference[j]);
}
// Overwritten for each piece, so it reflects the line's last piece.
currentWrappedLine.ConnectResource = paragraphEndLineBreak;
}
// The paragraph's final line is the one that adds SpacingAfter in the height sums.
wrappedLines[wrappedLines.Count - 1].ResolveContext = true;
}
PDFFormattedBlockCollection blocks = null;
for (i = 0; i < wrappedLines.Count; i++)
{
wrappedLines[i].IncreaseDirectory();
wrappedLines[i].InsertQueue();
// The offset is computed after IncreaseDirectory and InsertQueue, so alignment measures the
// merged, trimmed blocks.
wrappedLines[i].UnregisterDisk = GARSALIX.Components.PDF4NET.NetStandard.WrappedLine.FindTreeNode(wrappedLines[i], width);
lineWidth = wrappedLines[i].CleanProject;
blocks = wrappedLines[i].UncheckForm;
((PDFFormattedTextBlock)blocks[blocks.Count - 1]).Text = ((PDFFormattedTextBlock)blocks[blocks.Count - 1]).Text.TrimEnd(new char[] { '\r', '\n', ' ', '\t' });
// Blocks whose UnregisterDisk is true share the line's leftover width in proportion to their
// ResolveContext, and the others keep their own width. Example: with CleanProject 100 and fixed
// blocks of 50, alignable blocks of 10 and 30 get 12.5 and 37.5.
bool[] alignBlock = new bool[blocks.Count];
double widthToAlign = 0;
int startBulletManually = 0;
// A bullet on a first line is left out, because its width was already taken out of CleanProject.
// Its ChangeMemory is set to its own width here.
if (wrappedLines[i].HideActivator)
{
if (wrappedLines[i].ChangeMemory.Bullet != null)
{
startBulletManually = 1;
wrappedLines[i].UncheckForm[0].ChangeMemory = wrappedLines[i].UncheckForm[0].ResolveContext;
}
}
for (int j = startBulletManually; j < blocks.Count; j++)
{
alignBlock[j] = blocks[j].UnregisterDisk;
if (!alignBlock[j])
{
lineWidth -= blocks[j].ResolveContext;
}
else
{
widthToAlign += blocks[j].ResolveContext;
}
}
for (int j = startBulletManually; j < blocks.Count; j++)
{
if (alignBlock[j])
{
blocks[j].ChangeMemory = lineWidth * (blocks[j].ResolveContext / widthToAlign);
}
else
{
blocks[j].ChangeMemory = blocks[j].ResolveContext;
}
}
}
return wrappedLines;
}
internal int ConnectResource(double height)
{
double currentHeight = 0;
return ConnectResource(height, out currentHeight);
}
/// <summary>
/// Counts the leading cached lines whose running height stays within height, using the same
/// per-line rules as Height. SpacingAfter is added only after the fit test, so it never stops a
/// paragraph's own last line from fitting but counts against the next line. Example: height 30 with
/// lines of 12 fits 12 and 24 but not 36, returning 2 with currentHeight 24.
/// </summary>
internal int ConnectResource(double height, out double currentHeight)
{
int i;
int fittingLinesCount = 0;
currentHeight = 0;
double lineHeight = 0.0;
double totalHeight = 0;
for (i = 0; i < wrappedLines.Count; i++)
{
lineHeight = 0.0;
if (wrappedLines[i].HideActivator)
{
lineHeight += wrappedLines[i].ChangeMemory.SpacingBefore;
}
if (i == 0 || wrappedLines[i].HideActivator)
{
lineHeight += wrappedLines[i].AddProcess;
}
else
{
switch (wrappedLines[i].ChangeMemory.LineSpacingMode)
{
case PDFFormattedParagraphLineSpacing.Single:
lineHeight += wrappedLines[i].AddProcess;
break;
case PDFFormattedParagraphLineSpacing.Exact:
lineHeight += wrappedLines[i].ChangeMemory.LineSpacing;
break;
case PDFFormattedParagraphLineSpacing.Multiple:
lineHeight += (wrappedLines[i].AddProcess * wrappedLines[i].ChangeMemory.LineSpacing);
break;
}
}
if (totalHeight + lineHeight <= height)
{
currentHeight = totalHeight + lineHeight;
fittingLinesCount++;
}
else
{
break;
}
if (wrappedLines[i].ResolveContext)
{
lineHeight += wrappedLines[i].ChangeMemory.SpacingAfter;
}
totalHeight += lineHeight;
}
return (fittingLinesCount);
}
/// <summary>
/// Joins paragraph texts with "\r\n". Content from SplitByBox has no paragraphs and returns an
/// empty string.
/// </summary>
public override string ToString()
{
string ret = "";
for (int i = 0; i < paragraphs.Count; i++)
{
if (i > 0)
{
ret += "\r\n";
}
ret += paragraphs[i].ToString();
}
return ret;
}
}
}
namespace GARSALIX.Components.PDF4NET.NetStandard
{
/// <summary>
/// One wrapped output line: the blocks placed on it, the paragraph it came from, and the flags and
/// positions BuildTextFile assigns.
/// </summary>
internal class WrappedLine
{
private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection blocks;
private bool endsWithLineBreak;
private bool isFirstLine;
private bool isLastLine;
private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph paragraph;
private double xOffset;
private double availableWidth;
internal WrappedLine()
{
blocks = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection();
}
internal GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection UncheckForm
{
get
{
return blocks;
}
}
/// <summary>
/// The largest ConnectResource among the blocks, or 0 when there are none. Height, ParagraphHeights
/// and ConnectResource use it as the base line height.
/// </summary>
internal double AddProcess
{
get
{
double maxLineHeight = 0;
for (int i = 0; i < blocks.Count; i++)
{
maxLineHeight = Math.Max(maxLineHeight, blocks[i].ConnectResource);
}
return maxLineHeight;
}
}
/// <summary>
/// The largest HideActivator among the blocks, or 0 when there are none.
/// </summary>
internal double ConnectQueue
{
get
{
double maxDescent = 0;
for (int i = 0; i < blocks.Count; i++)
{
maxDescent = Math.Max(maxDescent, blocks[i].HideActivator);
}
return maxDescent;
}
}
/// <summary>
/// The sum of the blocks' ResolveContext. FindTreeNode uses it as the line's width for alignment.
/// </summary>
internal double BuildTextFile
{
get
{
double width = 0;
for (int i = 0; i < blocks.Count; i++)
{
width += blocks[i].ResolveContext;
}
return width;
}
}
/// <summary>
/// True when the line's last piece ended with a newline. ConnectQueue turns it back into "\r\n".
/// </summary>
internal bool ConnectResource
{
get
{
return this.endsWithLineBreak;
}
set
{
endsWithLineBreak = value;
}
}
/// <summary>
/// True on the first line BuildTextFile creates for each paragraph. It gates SpacingBefore and the
/// first-line indent rules.
/// </summary>
internal bool HideActivator
{
get
{
return this.isFirstLine;
}
set
{
isFirstLine = value;
}
}
/// <summary>
/// True on a paragraph's last line. It gates SpacingAfter.
/// </summary>
internal bool ResolveContext
{
get
{
return this.isLastLine;
}
set
{
isLastLine = value;
}
}
internal GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph ChangeMemory
{
get
{
return this.paragraph;
}
set
{
paragraph = value;
}
}
internal double UnregisterDisk
{
get
{
return this.xOffset;
}
set
{
xOffset = value;
}
}
/// <summary>
/// The width left for text on this line after indents and bullet. It is set while wrapping and
/// reused for block alignment.
/// </summary>
internal double CleanProject
{
get
{
return this.availableWidth;
}
set
{
availableWidth = value;
}
}
/// <summary>
/// Computes the line's x offset from the left indentation, plus the bullet width on later lines
/// where the bullet is not one of the line's blocks, plus the first-line indent rules and the
/// alignment shift. Example: width 200, indents 10 and 10, no bullet, line width 80 and Center give
/// 10 + (180 - 80) / 2 = 60.
/// </summary>
internal static double FindTreeNode(WrappedLine line, double wrappedLineWidth)
{
double bulletWidth;
if (line.ChangeMemory.Bullet == null || line.HideActivator)
{
bulletWidth = 0;
}
else
{
bulletWidth = line.ChangeMemory.Bullet.ResolveContext;
}
double remainingSpaceInLine = wrappedLineWidth - line.ChangeMemory.LeftIndentation - line.ChangeMemory.RightIndentation - bulletWidth;
double xOffset = line.ChangeMemory.LeftIndentation + bulletWidth;
if (line.HideActivator)
{
if (line.ChangeMemory.FirstLineIndent >= 0)
{
xOffset += line.ChangeMemory.FirstLineIndent;
}
}
// A negative FirstLineIndent shifts later lines right by its size, matching the narrower width
// BuildTextFile gave them.
if (!line.HideActivator)
{
if (line.ChangeMemory.FirstLineIndent < 0)
{
xOffset -= line.ChangeMemory.FirstLineIndent;
}
}
if (line.ChangeMemory.HorizontalAlign == GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Center)
{
xOffset += (remainingSpaceInLine - line.BuildTextFile) / 2;
}
else if (line.ChangeMemory.HorizontalAlign == GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Right)
{
xOffset += remainingSpaceInLine - line.BuildTextFile;
}
return xOffset;
}
/// <summary>
/// Merges runs of adjacent blocks. While CleanProject on the current block accepts the next one,
/// FindTreeNode folds the next block in and it is removed, and the same block is then tested
/// against the block that moved up. For example, A, B, C that all merge collapse into A.
/// </summary>
internal void IncreaseDirectory()
{
int previousBlockPosition = 0;
int currentBlockPosition = 1;
while (currentBlockPosition < blocks.Count)
{
if (blocks[previousBlockPosition].CleanProject(blocks[currentBlockPosition]))
{
blocks[previousBlockPosition].FindTreeNode(blocks[currentBlockPosition]);
blocks.RemoveAt(currentBlockPosition);
}
else
{
previousBlockPosition++;
currentBlockPosition = previousBlockPosition + 1;
}
}
}
/// <summary>
/// Trims trailing whitespace from the line, scanning from the end. Whitespace-only text blocks are
/// removed, except at index 0 so the line keeps a block, and non-text blocks are passed over. The
/// scan stops at the first text block with content.
/// </summary>
internal void InsertQueue()
{
for (int i = blocks.Count - 1; i >= 0; i--)
{
GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock block = blocks[i] as GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock;
if (block != null)
{
string trimmedText = block.Text.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
if (trimmedText == "")
{
if (i > 0)
{
blocks.RemoveAt(i);
}
}
else
{
block.Text = trimmedText;
break;
}
}
}
}
}
}
