using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces{
  /// <summary>
  /// Base class for all PDF color spaces.
  /// </summary>
	public abstract class PDFBaseColorSpace: PDFObject{

    /// <summary>
    /// The ColorSpace unique ID.
    /// </summary>
    protected string uniqueID = "CS_" + PDFObject.csh();

		/// <summary>
		/// PDF base color space constructor.
		/// </summary>
		public PDFBaseColorSpace(){
		}

    /// <summary>
    /// Gets the ColorSpace unique ID.
    /// </summary>
    internal string UniqueID
    {
      // Each instance gets its own "CS_" prefixed ID when constructed, before the constructor body
      // runs.
      get { return uniqueID; }
    }
	}
}
