using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Text
{
	/// <summary>
	/// Represents a collection of <see cref="PDFTextLine">PDFTextLine</see> objects returned by a wrap
	/// operation (which is also called as a synonym for word wrap).
	/// </summary>
	/// <remarks>This is a read-only Collection.</remarks>
	public class PDFTextLineCollection : ReadOnlyCollection<PDFTextLine>
	{
		/// <summary>
		/// The list is wrapped, not copied, so changes to it stay visible through this collection.
		/// </summary>
		internal PDFTextLineCollection(IList<PDFTextLine> lines) : base(lines)
		{
		}
	}
}
