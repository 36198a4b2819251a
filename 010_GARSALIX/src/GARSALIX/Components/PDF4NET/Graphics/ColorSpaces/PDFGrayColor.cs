using System;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
	/// <summary>
	/// Represents a color in the device gray color space.
	/// </summary>
	public class PDFGrayColor : PDFExtendedColor
	{
		private double m_g;


		/// <summary>
		/// Initializes a new instance of the <see cref="PDFGrayColor"/> class.
		/// </summary>
		public PDFGrayColor() : base( new PDFDeviceColorSpace( PDFDeviceColorSpaceType.Gray ) )
		{
			m_g = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFGrayColor"/> class.
		/// </summary>
		/// <param name="g">A double that represents the mono'chromatic channel's value; a value between [0.0, 1.0].</param>
		public PDFGrayColor( double g ) : this()
		{
			m_g = g;
		}
		

		/// <summary>
		/// Gets or sets the value of the gray color channel; a value between [0.0, 1.0].
		/// </summary>
		/// <value>The value of the gray color channel; a value between [0.0, 1.0].</value>
		public double G
		{
			get { return m_g; }
			set 
			{
				// The range is enforced only by this setter. The constructor stores g without
				// checking it.
				if ( value < 0 || value > 1 )
				{
					throw new ArgumentOutOfRangeException( "G", (object)value, "Value must be between 0 and 1" );
				}
				m_g = value; 
			}
		}


		/// <summary>
		/// Returns a string that represents the gray color.
		/// </summary>
		/// <returns>The value of the gray color channel; a value between [0.0, 1.0].</returns>
		public override string ToString()
		{
			// Up to six decimals with trailing zeros dropped, for example 0.5 gives "0.5" and 1/3
			// gives "0.333333".
			return string.Format( "{0:0.######}", m_g );
		}
		public override bool Equals( object obj )
		{
			PDFGrayColor color = obj as PDFGrayColor;
 
			if ( color == null )
			{
				return false;
			}
 
			// The comparison is exact on doubles, so values that differ only after the sixth
			// decimal are unequal even though they print alike.
			return ( color.m_g == this.m_g );
		}
		/// <summary>
		/// Serves as the system's default hash function.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			return m_g.GetHashCode();
		}

		
		internal override string InternalFill()
		{
			return ToString() + " sc";
		}
		internal override string InternalStroke()
		{
			return ToString() + " SC";
		}
	}
}
