namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an color value in a <see cref="PDFSeparationColorSpace">PDFSeparationColorSpace</see> instance. 
	/// </summary>
	public class PDFSeparationColor : PDFColor
	{
		//---------Members---------

		private double tint = 1;

		//---------Constructors---------    

		/// <summary>
		/// Constructs a PDFSeparationColor instance from a <see cref="PDFSeparationColorSpace"/> instance.
		/// </summary>
		/// <param name="colorSpace">The associated PDFSeparationColorSpace instance.</param>
		public PDFSeparationColor(PDFSeparationColorSpace colorSpace) : base(colorSpace)
		{
		}

		//---------Public Properties---------    
      

		/// <summary>
		/// Gets or sets the tint value.
		/// </summary>
		public double Tint
		{
			get
			{
				return tint;
			}
			set
			{
				// The value is clamped to the range 0 to 1. Example: 1.4 is stored as 1 and -0.2
				// as 0. NaN passes through, because both comparisons are false for NaN.
				tint = value;
				if (tint < 0)
					tint = 0;
				if (tint > 1)
					tint = 1;
			}
		}
   
		//---------Public methods---------    

		/// <summary>
		/// Determines whether the specified Object is equal to this instance.
		/// </summary>
		/// <param name="obj">The Object to compare with this instance.</param>
		/// <returns>True if the specified Object is equal to this instance; otherwise, false.
		///</returns>
		public override bool Equals(object obj)
		{
			PDFSeparationColor color = obj as PDFSeparationColor;
			if (color == null)
				return false;

			// The colour spaces are compared by reference. Two separation colours with the same
			// tint in different but identical spaces are not equal.
			if (ColorSpace != color.ColorSpace)
				return false;

			return color.Tint == Tint;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			// Only the tint is hashed. This stays consistent with Equals, which requires the tint
			// to match.
			return tint.GetHashCode();
		}

		internal override int IncreaseDirectory(double[] array, int offSet)
		{
			// A separation colour has a single component, the tint, so this writes one slot and
			// returns 1.
			array[offSet] = tint;
			return 1;
		}

		/// <summary>
		/// Creates a copy of this color.
		/// </summary>
		/// <returns>Returns a copy of this color.</returns>
		public override PDFColor Copy()
		{
			// The copy shares this colour's space instance, so the copy and the original still
			// compare equal under the reference test in Equals.
			PDFSeparationColor color = new PDFSeparationColor(ColorSpace as PDFSeparationColorSpace);
			// Assigning through the Tint property runs the clamp again. The value is already
			// clamped, so it does not change.
			color.Tint = Tint;
			return color;
		}
	}
}
