using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a pdf gray color.
	/// </summary>
	public class PDFGrayColor : PDFColor
	{
		private double g;

		/// <summary>
		/// Creats a black gray color.
		/// </summary>
		public PDFGrayColor() : base(new PDFGrayColorSpace())
		{
			// Zero gray is black.
			this.g = 0;
		}

		/// <summary>
		/// Initializes a new instance of gray color with specified color component.
		/// </summary>
		/// <param name="g">The gray component of the color.</param>
		public PDFGrayColor(double g):this()
		{
			// The constructor assigns the field directly and skips the 0 to 1 check that the G
			// setter enforces.
			this.g = g;
		}

		/// <summary>
		/// Gets or sets gray component value of the gray color
		/// </summary>
		public double G
		{
			get{return g;}
			set
			{
				if(value < 0.0 || value > 1.0)
				{
					throw new ArgumentOutOfRangeException("G", 
						"The gray color component must be between 0.0 and 1.0");
				}
				g = value;
			}
		}
		/// <summary>
		/// Checks whether the same as another gray color.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>Gets whether gray object equal to the current object.</returns>
		public override bool Equals(object obj)
		{
			PDFGrayColor pdfColor = obj as PDFGrayColor;
			if(pdfColor == null)
			{
				return false;
			}
			// Only the gray value is compared; the colour space is not part of equality.
			return pdfColor.g == g;
		}

		/// <summary>
		/// This interface is supported by the GetHashcode method and the Hashtable type. 
		/// Two objects that are equal return hash codes that are equal.
		/// </summary>
		/// <returns>A gray color hash code.</returns>
		public override int GetHashCode()
		{
			return g.GetHashCode();
		}

		/// <summary>
		/// Returns a copy of the gray PDFColor.
		/// </summary>
		/// <returns>PDFColor A copy of PDFColor.</returns>
		public override PDFColor Copy()
		{
			return new PDFGrayColor(g);
		}

		/// <summary>
		/// Converts to double array
		/// </summary>
        /// <param name="dest">The destination array.</param>
        /// <param name="destOffset">Destination array offset.</param>
        /// <returns>The length of the destination buffer.</returns>
		internal override int CopyTo(double[] dest,int destOffset)
		{
			dest[destOffset] = g;
			// A gray colour always fills exactly one slot.
			return 1;
		}

	}
}
