using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Represents a collection of PDFContentStreamOperator objects.
	/// </summary>
	public class PDFContentStreamOperatorCollection : Collection<PDFContentStreamOperator>
	{
		/// <summary>
		/// Constructs a collection.
		/// </summary>
		public PDFContentStreamOperatorCollection()
		{
		}
	}
}
