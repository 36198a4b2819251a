using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// Represents a CalRgb prepresentation of color
	/// </summary>
	public class PDFCalRgbColor : PDFColor
	{
		private double m_red;
		private double m_green;
		private double m_blue;

		/// <summary>
		/// The channels start at 0 and only the property setters check ranges; the values written
		/// by BuildForm come straight from the fields.
		/// </summary>
		public PDFCalRgbColor(PDFCalRgbColorSpace colorSpace) : base(colorSpace)
		{	
		}

		/// <summary>
		/// Gets or sets the red value
		/// </summary>
		/// <remarks>
		/// The valid range for this property is [0,1], where a value of 0 means no amount of 
		/// red and a value of 1 means maximum amount of red
		/// </remarks>
		public double Red
		{
			get
			{
				return m_red;
			}
			set
			{
				// Values outside [0,1] are rejected before the field changes, so a failed set
				// leaves the old value in place.
				if((value < 0) || (value > 1))
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33461), TreeNodeStack.SortEmulator(33468));
				}
				m_red = value;
			}
		}
		/// <summary>
		/// Gets or sets the green value
		/// </summary>
		/// <remarks>
		/// The valid range for this property is [0,1], where a value of 0 means no amount of 
		/// green and a value of 1 means maximum amount of green
		/// </remarks>
		public double Green
		{
			get
			{
				return m_green;
			}
			set
			{
				if((value < 0) || (value > 1))
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33555), TreeNodeStack.SortEmulator(33566));
				}
				m_green = value;
			}
		}
		/// <summary>
		/// Gets or sets the blue value
		/// </summary>
		/// <remarks>
		/// The valid range for this property is [0,1], where a value of 0 means no amount of 
		/// blue and a value of 1 means maximum amount of blue
		/// </remarks>
		public double Blue
		{
			get
			{
				return m_blue;
			}
			set
			{
				if((value < 0) || (value > 1))
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33657), TreeNodeStack.SortEmulator(33666));
				}
				m_blue = value;
			}
		}

		/// <summary>
		/// Determine if two calRgb representation of color are equal
		/// </summary>
		public override bool Equals(object obj)
		{
			PDFCalRgbColor color = obj as PDFCalRgbColor;
			if (color == null)
				return false;

			// Two colours are equal only if their colour spaces are also equal, not just their
			// channel values.
			if (!this.ColorSpace.Equals(color.ColorSpace))
				return false;
			
			return color.Red == Red && color.Green == Green && color.Blue == Blue;
		}

		/// <summary>
		/// Compute the hash code based on the equals algorithm
		/// </summary>
		public override int GetHashCode()
		{
			// Weights the channels to combine them into one number; equal colours always get equal
			// hash codes, though different colours may collide.
			return (m_red*100 + m_green*10 + m_blue).GetHashCode();
		}


		/// <summary>
		/// Create a copy instance
		/// </summary>
		public override PDFColor Copy()
		{
            return new PDFCalRgbColor(this.ColorSpace as PDFCalRgbColorSpace) { Red = Red, Green = Green, Blue = Blue };
		}


        /// <summary>
        /// Writes red, green and blue at offset..offset+2 and returns the number of values written.
        /// </summary>
        internal override int BuildForm(double[] values, int offset)
		{
			values[offset] = m_red;
			values[offset+1] = m_green;
			values[offset+2] = m_blue;

			return 3;
		}
	}
}
