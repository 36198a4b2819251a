using System;
using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a DeviceN color
	/// </summary>
	public class PDFDeviceNColor : PDFColor
	{
		/// <summary>
		/// Starts with a single element. The setter requires one element per colorant name, so the
		/// initial length matches only a one-colorant space.
		/// </summary>
		private double[] color;

		/// <summary>
		/// Initializes a new instance of Pdf DeviceN color with specified colorspace
		/// </summary>
		/// <param name="colorSpace">the PDF DeviceN colorspace</param>
		public PDFDeviceNColor(PDFDeviceNColorSpace colorSpace)
			:base(colorSpace)
		{
			if(colorSpace == null)
			{
				throw new ArgumentNullException("colorSpace", "The color space cannot be null");
			}
			// This is a placeholder until ColorComponents is set; Copy and CopyTo rely on the
			// field never being null.
			this.color = new double[1];
		}


		/// <summary>
		/// Gets or sets components of PDF DeviceN color 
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
				PDFDeviceNColorSpace colorSpace = ColorSpace as PDFDeviceNColorSpace;
				// The count is checked against the current colorant names, so renaming or removing
				// colorants afterwards can leave an existing colour out of step.
				if(value.Length != colorSpace.ColorantNames.Count)
				{
					throw new ArgumentOutOfRangeException("ColorComponents",
						"Array of color components has contains illegal values.");
				}
				// The array is stored by reference, so a caller who later changes it also changes
				// this colour.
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
			PDFDeviceNColor pdfColor = obj as PDFDeviceNColor;
			if(pdfColor == null)
			{
				return false;
			}
			// Colour spaces are compared with their own Equals, so two separately built but
			// identical DeviceN spaces do not make their colours equal.
			if(ColorSpace.Equals(pdfColor.ColorSpace) == false)
			{
				return false;
			}
			if(ColorComponents.Length != pdfColor.ColorComponents.Length)
			{
				return false;
			}
			bool compareResult = true;
			for(int i = 0; i < ColorComponents.Length; i++)
			{
				if(ColorComponents[i] != pdfColor.ColorComponents[i])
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
		/// <returns>A hash</returns>
		public override int GetHashCode()
		{
			// Each component is weighted by a growing power of ten, so the same values in a
			// different order usually hash differently.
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
		/// Returns a copy of the PDFColor
		/// </summary>
		/// <returns>A copy of PDFColor</returns>
		public override PDFColor Copy()
		{
			PDFDeviceNColor clone = new PDFDeviceNColor(ColorSpace as PDFDeviceNColorSpace);
			// A fresh array keeps the clone from sharing storage with this colour. It must have
			// the colorant count, or the setter throws.
			clone.ColorComponents = new double[color.Length];
			Array.Copy(this.color,clone.ColorComponents,color.Length);
			return clone;
		}

		/// <summary>
		/// Copies the color components to a double array
		/// </summary>
		/// <returns>The number of copied components</returns>
		internal override int CopyTo(double[] dest,int destOffset)
		{			
			// The caller's destination must have room for every component starting at destOffset.
			int bLength = color.Length;
			Array.Copy(this.color,0,dest,destOffset,bLength);
			return bLength;
		}
	}
}
