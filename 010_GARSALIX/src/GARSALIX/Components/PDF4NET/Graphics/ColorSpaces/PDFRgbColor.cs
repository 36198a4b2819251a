namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
	/// <summary>
	/// Represents RGB color
	/// </summary>
	public class PDFRgbColor : PDFExtendedColor
	{
		/// <summary>
		/// Each component is stored as 0–255 and scaled to 0–1 only when written.
		/// </summary>
		byte r;
		byte g;
		byte b;

        /// <summary>
        /// Represents RGB color initialized with black.
        /// </summary>
        public PDFRgbColor()
            : base(new PDFDeviceColorSpace(PDFDeviceColorSpaceType.Rgb))
        {
        }

        /// <summary>
        /// Represents RGB color initialized with the RGB values specified.
        /// </summary>
        /// <param name="r">The red value of the color.</param>
        /// <param name="g">The green value of the color.</param>
        /// <param name="b">The blue value of the color.</param>
        public PDFRgbColor(byte r, byte g, byte b)
            : this()
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
        /// <summary>
        /// Gets and sets the red component value of this Color structure.
        /// </summary>
		public byte R
		{
			get
			{
				return r;
			}
			set
			{
				r = value;
			}
		}
        /// <summary>
        /// Gets and sets the green component value of this Color structure.
        /// </summary>
		public byte G
		{
			get
			{
				return g;
			}
			set
			{
				g = value;
			}
		}
        /// <summary>
        /// Gets and sets the blue component value of this Color structure.
        /// </summary>
        public byte B
        {
            get
            {
                return b;
            }
            set
            {
                b = value;
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>The red, green and blue values scaled to the 0..1 range.</returns>
        public override string ToString()
        {
            // Each component is divided by 255 and written with at most six decimals. For example,
            // 255 0 128 becomes "1 0 0.501961".
            return string.Format("{0:0.######} {1:0.######} {2:0.######}",
                (double)r / 255, (double)g / 255, (double)b / 255);
        }

        public override bool Equals(object obj)
        {
            PDFRgbColor color = obj as PDFRgbColor;
            if (color == null)
            {
                return false;
            }

            // Colors with equal components are equal, whatever other state the base class holds.
            return color.R == r && color.G == g && color.B == b;
        }

        public override int GetHashCode()
        {
            return ((r << 16 + g << 8 + b).GetHashCode());
        }
        /// <summary>
        /// SC sets the stroking color in the current color space. The base constructor always sets
        /// that space to DeviceRGB.
        /// </summary>
        internal override string PdfStrokeOperation()
        {
            return ToString() + " SC";
        }

        /// <summary>
        /// sc is the non-stroking, or fill, counterpart of SC.
        /// </summary>
        internal override string PdfFillOperation()
        {
            return ToString() + " sc";
        }
	}
}
