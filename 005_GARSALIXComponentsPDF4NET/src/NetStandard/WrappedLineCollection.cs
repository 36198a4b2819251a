/*
 * Ordered list of wrapped lines. GenerateContext sums their AddProcess values without the spacing
 * rules that PDFFormattedContent.Height applies.
 */
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
internal class WrappedLineCollection : Collection<WrappedLine>
{
internal WrappedLineCollection()
{
}
internal double GenerateContext
{
get
{
double Result = 0;
for (int i = 0; i < Count; i++)
{
Result += this[i].AddProcess;
}
return (Result);
}
}
}
}
