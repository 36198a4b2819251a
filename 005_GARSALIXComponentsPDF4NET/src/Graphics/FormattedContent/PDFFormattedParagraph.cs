/*
 * Holds one paragraph's blocks and its layout settings: alignment, line spacing mode and value,
 * spacing before and after, first-line and side indents, bullet, structure element and background.
 * PDFFormattedContent reads these settings while wrapping, and ChangeMemory supplies the
 * NetworkTree pieces that wrapping places on lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
public class PDFFormattedParagraph
{
private PDFFormattedBlockCollection paragraphBlocks;
private PDFStringHorizontalAlign horizontalAlign;
private PDFFormattedParagraphLineSpacing lineSpacingMode;
private double lineSpacing;
private double spacingBefore;
private double spacingAfter;
private double firstLineIndent;
private double leftIndentation;
private double rightIndentation;
private PDFFormattedBlock bullet;
private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement structureElement;
private PDFBrush backgroundColor;
private double backgroundBaselineOffset;
/// <summary>
/// Defaults are Left alignment and Single spacing; numeric settings start at 0 and the bullet at
/// null.
/// </summary>
public PDFFormattedParagraph()
{
paragraphBlocks = new PDFFormattedBlockCollection();
horizontalAlign = PDFStringHorizontalAlign.Left;
lineSpacingMode = PDFFormattedParagraphLineSpacing.Single;
}
public PDFFormattedParagraph(string text)
: this()
{
paragraphBlocks.Add(new PDFFormattedTextBlock(text));
}
public PDFFormattedParagraph(string text, PDFFont font)
: this()
{
paragraphBlocks.Add(new PDFFormattedTextBlock(text, font));
}
/// <summary>
/// Null entries are skipped, while a null array throws.
/// </summary>
public PDFFormattedParagraph(params PDFFormattedBlock[] blocks)
: this()
{
if (blocks == null)
{
throw new ArgumentNullException("blocks");
}
for (int i = 0; i < blocks.Length; i++)
{
if (blocks[i] != null)
{
paragraphBlocks.Add(blocks[i]);
}
}
}
/// <summary>
/// Copies the layout settings and shares the bullet and block objects with source rather than
/// cloning them. StructureElement, BackgroundColor and BackgroundBaselineOffset keep their
/// defaults.
/// </summary>
public PDFFormattedParagraph(PDFFormattedParagraph source)
: this()
{
if (source == null)
{
throw new ArgumentNullException("source");
}
horizontalAlign = source.horizontalAlign;
lineSpacingMode = source.lineSpacingMode;
lineSpacing = source.lineSpacing;
spacingBefore = source.spacingBefore;
spacingAfter = source.spacingAfter;
firstLineIndent = source.firstLineIndent;
leftIndentation = source.leftIndentation;
rightIndentation = source.rightIndentation;
bullet = source.bullet;
for (int i = 0; i < source.Blocks.Count; i++)
{
if (source.Blocks[i] != null)
{
paragraphBlocks.Add(source.Blocks[i]);
}
}
}
public PDFFormattedBlockCollection Blocks
{
get
{
return this.paragraphBlocks;
}
}
public PDFStringHorizontalAlign HorizontalAlign
{
get
{
return horizontalAlign;
}
set
{
horizontalAlign = value;
}
}
public PDFFormattedParagraphLineSpacing LineSpacingMode
{
get
{
return lineSpacingMode;
}
set
{
lineSpacingMode = value;
}
}
public double LineSpacing
{
get
{
return lineSpacing;
}
set
{
lineSpacing = value;
}
}
public double SpacingBefore
{
get
{
return spacingBefore;
}
set
{
spacingBefore = value;
}
}
public double SpacingAfter
{
get
{
return spacingAfter;
}
set
{
spacingAfter = value;
}
}
public double FirstLineIndent
{
get
{
return firstLineIndent;
}
set
{
firstLineIndent = value;
}
}
public double LeftIndentation
{
get
{
return leftIndentation;
}
set
{
leftIndentation = value;
}
}
public double RightIndentation
{
get
{
return rightIndentation;
}
set
{
rightIndentation = value;
}
}
public PDFFormattedBlock Bullet
{
get
{
return bullet;
}
// The assigned block ends with SaveEditor set to true, and a bullet that gets replaced keeps
// whatever flag it had.
set
{
if (value != null)
{
value.SaveEditor = false;
}
bullet = value;
if (bullet != null)
{
bullet.SaveEditor = true;
}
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
public PDFBrush BackgroundColor
{
get
{
return backgroundColor;
}
set
{
backgroundColor = value;
}
}
public double BackgroundBaselineOffset
{
get
{
return backgroundBaselineOffset;
}
set
{
backgroundBaselineOffset = value;
}
}
/// <summary>
/// Concatenates the block texts with no separator.
/// </summary>
public override string ToString()
{
StringBuilder ret = new StringBuilder();
for (int i = 0; i < paragraphBlocks.Count; i++)
{
ret.Append(paragraphBlocks[i].ToString());
}
return (ret.ToString());
}
/// <summary>
/// Splits every block with TestTextFile and wraps each resulting piece in its own NetworkTree. The
/// exception is a block's first piece, which joins the previous entry when neither side has a space
/// or line break at the seam. So text that runs across a block boundary, such as "Hel" followed by
/// "lo", is wrapped as one unit.
/// </summary>
internal List<GARSALIX.Components.PDF4NET.NetStandard.NetworkTree> ChangeMemory
{
get
{
List<GARSALIX.Components.PDF4NET.NetStandard.NetworkTree> lines = new List<GARSALIX.Components.PDF4NET.NetStandard.NetworkTree>();
if (paragraphBlocks.Count > 0)
{
GARSALIX.Components.PDF4NET.NetStandard.NetworkTree currentLine = null;
List<PDFFormattedTextBlock> blockLines = null;
for (int i = 0; i < paragraphBlocks.Count; i++)
{
blockLines = (paragraphBlocks[i] as PDFFormattedTextBlock).TestTextFile();
if (blockLines.Count > 0)
{
int j = 0;
if (lines.Count > 0)
{
bool prevEndsWithSpace = lines[lines.Count - 1].DisposeReference[lines[lines.Count - 1].DisposeReference.Count - 1].Text.EndsWith(" ") || lines[lines.Count - 1].DisposeReference[lines[lines.Count - 1].DisposeReference.Count - 1].Text.EndsWith("\n");
bool currentStartsWithSpace = blockLines[0].Text.StartsWith(" ") || blockLines[0].Text.StartsWith("\n") || blockLines[0].Text.StartsWith("\r");
if (!prevEndsWithSpace && !currentStartsWithSpace)
{
lines[lines.Count - 1].DisposeReference.Add(blockLines[0]);
j++;
}
}
while (j < blockLines.Count)
{
currentLine = new GARSALIX.Components.PDF4NET.NetStandard.NetworkTree();
lines.Add(currentLine);
currentLine.DisposeReference.Add(blockLines[j]);
j++;
}
}
}
}
return lines;
}
}
/// <summary>
/// True when any block has a non-null Action.
/// </summary>
internal bool UnregisterDisk
{
get
{
for (int i = 0; i < paragraphBlocks.Count; i++)
{
if (paragraphBlocks[i].Action != null)
{
return true;
}
}
return false;
}
}
}
}
