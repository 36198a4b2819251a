using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a Icc color
	/// </summary>
	public class PDFIccColor : PDFColor
	{
		/// <summary>
		/// Stays null until ColorComponents is set, so Equals, GetHashCode, CopyTo and Copy throw
		/// if it is never assigned.
		/// </summary>
		double[] color;

		/// <summary>
		/// Initializes a new instance of Icc color with specified colorspace.
		/// </summary>
		/// <param name="colorSpace">The Icc colorspace.</param>
		public PDFIccColor(PDFIccColorSpace colorSpace)
			:base(colorSpace)
		{
			if(colorSpace == null)
			{
				throw new ArgumentNullException("colorSpace", "The color space cannot be null");
			}
		}

		/// <summary>
		/// Gets or sets components of Icc color.
		/// </summary>
		public double[] ColorComponents
		{
			get{return color;}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("ColorComponents",
						@"The Color components cannot be null, use Array.Empty");
				}
				//Check for illegal argument		
				PDFIccColorSpace colorSpace = ColorSpace as PDFIccColorSpace;
				// The length must equal the colour space's component count. The array is kept by
				// reference.
				if(value.Length != colorSpace.ColorComponents)
				{
					throw new ArgumentOutOfRangeException("ColorComponents",
						"Array of color components has contains illegal values.");
				}
				this.color = value;
			}
		}


		/// <summary>
		/// Determines whether the specified Object is equivalent to the current Object.
		/// </summary>
		/// <param name="obj">The Object to compare with the current Object.</param>
		/// <returns>true if the specified Object is equivalent to the current Object; otherwise,false.</returns>
		public override bool Equals(object obj)
		{
			PDFIccColor pdfColor = obj as PDFIccColor;
			if(pdfColor == null)
			{
				return false;
			}
			if(ColorSpace.Equals(pdfColor.ColorSpace) == false)
			{
				return false;
			}
			// This compares this colour's array with the other's, so both must have their
			// components set.
			if(color.Length != pdfColor.ColorComponents.Length)
			{
				return false;
			}
			bool compareResult = true;
			for(int i = 0; i <color.Length; i++)
			{
				if(color[i] != pdfColor.ColorComponents[i])
				{
					compareResult = false;
					break;
				}
			}	
			return compareResult;
		}

		/// <summary>
		/// This interface is supported by the GetHashcode method and the Hashtable type. 
		/// Two objects that are equal return hash codes that are equal
		/// </summary>
		/// <returns>A hash code</returns>
		public override int GetHashCode()
		{
			int mul = 1;
			double sum = 0;
			for(int i = 0; i < color.Length; i++)
			{
				//Not very fast, but it works for now.
				sum += color[i]*mul;
				mul *= 10;
			}
			return sum.GetHashCode();
		}		

		/// <summary>
		/// Copies the color components to a double array
		/// </summary>
		/// <returns>The number of copied components</returns>
		internal override int CopyTo(double[] dest,int destOffset)
		{			
			int bLength = color.Length;
			Array.Copy(this.color,0,dest,destOffset,bLength);
			return bLength;
		}


		/// <summary>
		/// Returns a copy of the PDFColor
		/// </summary>
		/// <returns>A copy of PDFColor</returns>
		public override PDFColor Copy()
		{
			PDFIccColor clone = new PDFIccColor(ColorSpace as PDFIccColorSpace);
			// A new array of the same length passes the setter's length check, as long as the
			// colour space's component count has not changed.
			clone.ColorComponents = new double[color.Length];
			Array.Copy(this.color,clone.ColorComponents,color.Length);
			return clone;
		}
	}
}
