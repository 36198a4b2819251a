/*
 * Collection of paragraphs whose Add overloads build a paragraph from text or blocks, append it
 * and return it for further setup. Its constructor is internal, so instances are created only
 * inside the assembly.
 */
using System;
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
public class PDFFormattedParagraphCollection : Collection<PDFFormattedParagraph>
{
internal PDFFormattedParagraphCollection()
{
}
public PDFFormattedParagraph Add(string content)
{
if (content == null)
{
throw new ArgumentNullException("content");
}
PDFFormattedParagraph ret = new PDFFormattedParagraph(content);
Add(ret);
return (ret);
}
public PDFFormattedParagraph Add(params PDFFormattedBlock[] blocks)
{
if (blocks == null)
{
throw new ArgumentNullException("blocks");
}
PDFFormattedParagraph ret = new PDFFormattedParagraph(blocks);
Add(ret);
return (ret);
}
}
}
