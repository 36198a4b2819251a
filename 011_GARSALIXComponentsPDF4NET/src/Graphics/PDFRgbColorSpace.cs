using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The DeviceRGB color space
	/// </summary>
	public class PDFRgbColorSpace : PDFColorSpace
	{
		/// <summary>
		/// Creates DeviceRGB color space.
		/// </summary>
		public PDFRgbColorSpace()
			: base(PDFNames.DeviceRGB)
		{
			type = PDFColorSpaceType.Rgb;
		}

		/// <summary>
		/// Tests if the specified <see cref="System.Object"/> is a <see cref="PDFRgbColorSpace"/> equal to  
		/// the current <see cref="PDFRgbColorSpace"/>. 
		/// Returns true for all instances of <see cref="PDFRgbColorSpace"/>, otherwise false.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to test.</param>
		public override bool Equals(object obj)
		{
			// Every DeviceRGB instance is interchangeable, so equality depends only on the type.
			return obj is PDFRgbColorSpace;
		}

		/// <summary>
		/// Serves as a hash function for a <see cref="PDFRgbColorSpace"/>. A hash function is a function that 
		/// returns the hash code of an object.
		/// </summary>
		/// <returns>A hash code for the current <see cref="PDFRgbColorSpace"/></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region PDFColorSpace Members

        internal override string OrderNetwork
        {
           get { return TreeNodeStack.SortEmulator(14029); }
        }

        /// <summary>
        /// Gets the number of components that defines the color space of a color.
        /// </summary>
        public override int ColorComponentCount
        {
            get { return 3; }
        }

        internal override PDFColorSpaceType HideReference { get { return PDFColorSpaceType.Rgb; } }

		/// <summary>
		/// Converts a color of this color space (<see cref="PDFRgbColorSpace"/>) to an
		/// RGB value (from 0 to 255 each component).
		/// This method is rarely used because it is called automatically by other 
		/// classes that need to process this kind of color.
		/// </summary>
		/// <param name="color">A sequence of double numbers that defines a color in 
		/// this color space.</param>
		/// <param name="colorOffset">The offset of the color component in this array.</param>
		/// <param name="rgb">The array that will contain the RGB color.</param>
		/// <param name="rgbOffset">The offset of the color component in the array that 
		/// will contain the RGB color components.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// Clamps each component above 1 to 1 in place, so the caller's color array is
			// modified. Reads three slots from colorOffset, and the rgb array needs three slots
			// from rgbOffset.
			if (color[colorOffset] > 1)
			{
				color[colorOffset] = 1;
			}
			if (color[colorOffset + 1] > 1)
			{
				color[colorOffset + 1] = 1;
			}
			if (color[colorOffset + 2] > 1)
			{
				color[colorOffset + 2] = 1;
			}
			// Rounds half up: 0.5 * 255 + 0.5 = 128.0, giving byte 128. Only values above 1 are
			// clamped, so a negative component is cast to byte from a negative double and is not
			// forced to 0.
			rgb[rgbOffset] = (byte)((color[colorOffset] * 255) + 0.5);
			rgb[rgbOffset + 1] = (byte)((color[colorOffset + 1] * 255) + 0.5);
			rgb[rgbOffset + 2] = (byte)((color[colorOffset + 2] * 255) + 0.5);
		}

		internal override void DetachQueue(double[] source, int sourceOffset, double[] destination, int destinationOffset)
		{
			// Copies exactly three components; both arrays need three slots from their offsets.
			destination[destinationOffset] = source[sourceOffset];
			destination[destinationOffset + 1] = source[sourceOffset + 1];
			destination[destinationOffset + 2] = source[sourceOffset + 2];
		}

		internal override PDFColor DeleteToolbar(double[] components)
		{
			// A null array or one without exactly three components yields a default PDFRgbColor
			// instead of throwing.
			if (components == null || components.Length != 3)
			{
				return new PDFRgbColor();
			}
			// Uses the same round-half-up as ConvertToRgb but without clamping, so a component
			// above 1 is cast straight to byte.
			return new PDFRgbColor((byte)((255 * components[0]) + 0.5), (byte)((255 * components[1]) + 0.5), (byte)((255 * components[2]) + 0.5));
		}

		#endregion PDFColorSpace Members
	}
}
