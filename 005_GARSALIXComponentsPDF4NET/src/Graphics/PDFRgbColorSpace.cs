using System;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a RGB type of color space in a PDF document. 
	/// </summary>
	public class PDFRgbColorSpace : PDFColorSpace
	{
		/// <summary>
		/// Constructs a PDFRgbColorSpace instance.
		/// </summary>
		public PDFRgbColorSpace() : base(Core.PDFNames.DeviceRGB)
		{
			// The type is set after the base constructor runs. Code in the base class therefore
			// sees the default type until this line executes.
			type = PDFColorSpaceType.Rgb;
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
			// Every RGB colour space is equal to every other one, because the space has no
			// parameters. Each PDFRgbColor creates its own instance, and this equality lets those
			// instances compare as the same space.
			return obj is PDFRgbColorSpace;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			// All instances compare equal, yet the base hash is used here. Whether equal instances
			// hash alike therefore depends on the base implementation.
			return base.GetHashCode();
		}

		//---------Internal Properties---------    

		internal override string FindTreeNode
		{
			get
			{
				// The name is written with its leading slash, in the form it takes inside a PDF
				// content stream.
				return "/DeviceRGB";
			}
		}

		//---------Public Properties---------    
        
		/// <summary>
		/// Returns the number of color components in this color space.
		/// </summary>
		public override int ColorComponentCount
		{
			get
			{
				return 3;
			}
		}

		internal override PDFColorSpaceType ChangeMemory
		{
			get
			{
				return PDFColorSpaceType.Rgb;
			}
		}
        
		/// <summary>
		/// Converts the color from this color space to RGB.
		/// </summary>
		/// <param name="color">The color value array.</param>
		/// <param name="colorOffset">The start offset of color value in the color value array.</param>
		/// <param name="rgb">Stores the converted RGB values that ranged [0 - 255] in this array.</param>
		/// <param name="rgbOffset">The start offset of storing RGB values in the RGB array.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{			
			// Components above 1 are clamped, and the caller's color array is changed in place.
			// After this call the caller sees 1 in any slot that held a larger value.
			if (color[colorOffset] > 1)
				color[colorOffset] = 1;

			if (color[colorOffset + 1] > 1)
				color[colorOffset + 1] = 1;

			if (color[colorOffset + 2] > 1)
				color[colorOffset + 2] = 1;

			// Adding 0.5 before the byte cast rounds to the nearest value instead of truncating.
			// Example: 0.5 * 255 = 127.5, plus 0.5 gives 128.
			rgb[rgbOffset] = (byte)(color[colorOffset] * 255 + 0.5);
			rgb[rgbOffset + 1] = (byte)(color[colorOffset + 1] * 255 + 0.5);
			rgb[rgbOffset + 2] = (byte)(color[colorOffset + 2] * 255 + 0.5);
		}

		/// <summary>
		/// Components are passed through unchanged and are not clamped, because the values are
		/// already RGB in the 0 to 1 scale.
		/// </summary>
		internal override void UnregisterDisk(double[] array, int offSet, double[] rgb, int rgbOffSet)
		{
			rgb[rgbOffSet] = array[offSet];
			rgb[rgbOffSet + 1] = array[offSet + 1];
			rgb[rgbOffSet + 2] = array[offSet + 2];
		}

		internal override PDFColor CleanProject(double[] floats)
		{
			// Input that is null or does not have exactly three values yields black instead of
			// throwing.
			if (floats == null || floats.Length != 3)
				return new PDFRgbColor();

			// Uses the same round-to-nearest scaling as ConvertToRgb. Example: 1.0 gives 255 and
			// 0.2 gives 51.
			return new PDFRgbColor((byte)(255 * floats[0] + 0.5), (byte)(255 * floats[1] + 0.5), (byte)(255 * floats[2] + 0.5));
		}
	}
}
