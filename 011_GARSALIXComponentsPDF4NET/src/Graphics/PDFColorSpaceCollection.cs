using System.Collections.ObjectModel;
using System.Drawing;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///  Represents a Pdf color space collection.
	/// </summary>
	public class PDFColorSpaceCollection : ReadOnlyCollection<PDFColorSpace>
	{
		/// <summary>
		/// Initializes a new instance of a Pdf color space collection.
		/// </summary>
        ///
        /// <doc-internal/>
		internal PDFColorSpaceCollection(IList<PDFColorSpace> list) : base(list)
		{
		}
	}
}
