namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
	/// <summary>
	/// A Separation colorspace allows you to specify just one value per color axis, where that value is called a ‘tint’. 0.0 means no tint - white. 
	/// 1.0 means full tint – black. A color with only one component is called a ‘spot color’.
	/// </summary>
	public class PDFSeparationColor : PDFExtendedColor
	{
		// Tint Value.
		private double tint=1.0d;
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFSeparationColor"/> using supplied parameters.
		/// </summary>
		/// <param name="colorSpace">ColorSpace object which the PDFColor belongs to.</param>
		public PDFSeparationColor(PDFSeparationColorSpace colorSpace) : base(colorSpace)
		{
			
		}

		#endregion Constructors 

		#region Properties

		/// <summary>
		/// Gets or sets the tinit of this PDFSeparataionColor
		/// </summary>
		/// <value>
		/// A double
		/// </value>
		public double Tint
		{
			get
			{
				return tint;
			}
			set
			{
				// Out-of-range values are clamped rather than rejected, so a value of 1.5 is
				// stored as 1.0 and a value of -0.2 is stored as 0.0.
				tint = value;
				if(tint < 0.0d)
				{
					tint = 0.0d;
				}
				if (tint> 1.0d)
				{
					tint = 1.0d;
				}
			}
		}
		#endregion Properties

		#region Methods

		internal override string pdf4net_symbol00001()
		{
			// The tint is written with at most six decimal places and no trailing zeros, so 0.25
			// is written as "0.25 SCN", the stroking colour operator.
			return string.Format("{0:0.######} SCN", tint);
		}

		internal override string pdf4net_symbol00002()
		{
			// This method writes the same tint as above, but with the lowercase "scn" operator,
			// which sets the nonstroking (fill) colour.
			return string.Format("{0:0.######} scn", tint);
		}

		#endregion Methods
	}
}
