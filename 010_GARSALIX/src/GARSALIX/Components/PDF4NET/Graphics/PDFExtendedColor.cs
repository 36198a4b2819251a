using GARSALIX.Components.PDF4NET.Util;
using GARSALIX.Components.PDF4NET.Graphics.Image;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

namespace GARSALIX.Components.PDF4NET.Graphics {
  /// <summary>
  /// A class repersents a generic colored color.
  /// </summary>
  public class PDFExtendedColor: PDFColor
  {
    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="colorSpace"><see cref="PDFBaseColorSpace"/></param>
    public PDFExtendedColor(PDFBaseColorSpace colorSpace){
      // The colour space is stored as given, with no null check, so a null argument leaves the
      // colour with no colour space until the property is set.
      this.colorSpace =  colorSpace;
    }

    #region Properties

    /// <summary>
    /// The color space instance.
    /// </summary>
    protected PDFBaseColorSpace colorSpace;

    /// <summary>
    /// Gets or sets the color space instance.
    /// </summary>
    internal PDFBaseColorSpace ColorSpace
    {
      get { return colorSpace; }
      // Replacing the colour space changes only this colour; the shared instance itself is not
      // copied or altered.
      set { colorSpace = value; }
    }
    #endregion
    
  }
}
