using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a separation PDF color space.
	/// </summary>
	/// <seealso cref="PDFSeparationColor" />
	public class PDFSeparationColorSpace : PDFColorSpace
	{
		//---------Members---------

		private PDFFunction function;
		private PDFColorSpace alternateSpace;
		private Dictionary<double, byte[]> cache;

		//---------Constructors---------    

		/// <summary>
		/// Constructs a PDFSeparationColorSpace instance with COS array.
		/// </summary>
		/// <param name="array">The COS array that defines the color space.</param>
		internal PDFSeparationColorSpace(PDFCosArray array) : base(array)
		{
			// Element 2 of the separation array holds the alternate space. The element is resolved
			// first because it may be an indirect reference.
			PDFCosObject alternateObj = Array.GetResolvedElement(2);
			alternateSpace = CreateFromCosColorSpace(alternateObj);

			// Element 3 holds the tint transform. If it is not a dictionary, no function is
			// created, and function stays null.
			PDFCosDictionary functionDic = Array.GetResolvedElement(3) as PDFCosDictionary;
			if (functionDic != null)
				function = PDFFunction.CreateFromCosFunction(functionDic);

			type = PDFColorSpaceType.Separation;
			strokeOperator = "SCN";
			fillOperator = "scn";

			// The cache maps a tint value to the RGB bytes it converts to. It starts empty for
			// every instance.
			cache = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// Constructs a PDFSeparationColorSpace instance.
		/// </summary>
		public PDFSeparationColorSpace() : base(new PDFCosArray())
		{
			// Builds the array in the order [/Separation, colorant, alternate space, tint
			// transform]. The indexers used by Colorant, AlternateColorSpace and TintTransform
			// depend on this order.
			Array.Add(PDFNames.Separation);
			Array.Add(PDFNames.All);
			alternateSpace = new PDFCmykColorSpace();
			Array.Add(alternateSpace.CosObject);

			// The default transform copies the tint into all four CMYK components. Example: tint
			// 0.3 becomes (0.3, 0.3, 0.3, 0.3).
			function = new PDFPostScriptFunction();
			function.Domain = new double[] { 0, 1 };
			// Four output pairs, each 0 to 1, one pair for each component of the CMYK alternate
			// space.
			function.Range = new double[] { 0, 1, 0, 1, 0, 1, 0, 1 };
			(function as PDFPostScriptFunction).PostScript = System.Text.Encoding.ASCII.GetBytes("{dup dup dup}");
			Array.Add(function.CosObject);

			type = PDFColorSpaceType.Separation;
			strokeOperator = "SCN";
			fillOperator = "scn";

			cache = new Dictionary<double, byte[]>();
		}

		//---------Internal Properties---------        

		internal PDFCosArray Array
		{
			get
			{
				return CosObject as PDFCosArray;
			}
		}

		//---------Public Properties---------        
        

		/// <summary>
		/// Gets or sets the tint function.
		/// </summary>
		public PDFFunction TintTransform
		{
			get
			{
				return function;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("TintTransform", "TintTransform cannot be null");
				function = value;
				// Keeps the stored PDF array in step with the field, so the written document uses
				// the new function.
				Array[3] = function.CosObject;
			}
		}
        
		/// <summary>
		/// Gets or sets the colorant of this color space, a color type of the color space.
		/// </summary>
		public string Colorant
		{
			get
			{
				// The stored name begins with "/". The slash is removed before the name is
				// decoded.
				return PDFNameEncoder.Decode(Array.GetElementAsString(1).Substring(1));
			}
			set
			{
				if (value == null || value.Length == 0)
					throw new ArgumentNullException("Colorant", "Colorant cannot be null or empty.");
				// The name is encoded and prefixed with "/" so that it is a valid PDF name object.
				// Empty names are rejected above.
				Array[1] = new PDFCosName("/" + PDFNameEncoder.Encode(value));
			}
		}

		/// <summary>
		/// Gets or sets the alternative color space for this color space.
		/// </summary>
		public PDFColorSpace AlternateColorSpace
		{
			get
			{
				return alternateSpace;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("AlternateColorSpace", "AlternateColorSpace cannot be null");
				alternateSpace = value;
				// Keeps array element 2 in step with the field. Changing the alternate space does
				// not clear the RGB cache.
				Array[2] = alternateSpace.CosObject;
			}
		}

		/// <summary>
		/// Gets a single color component to represent the separation color.
		/// </summary>
		public override int ColorComponentCount
		{
			get
			{
				return 1;
			}
		}

		internal override PDFColorSpaceType ChangeMemory
		{
			get
			{
				// The process type comes from the alternate space, because that is the space the
				// tint is rendered through.
				return alternateSpace.ChangeMemory;
			}
		}
        
		/// <summary>
		/// Converts the separation color to RGB values with a specified color value.
		/// </summary>
		/// <param name="color">The color value array.</param>
		/// <param name="colorOffset">The offset value that mark the start index of color values in the value array.</param>
		/// <param name="rgb">Stores the RGB values ranged [0 - 255].</param>
		/// <param name="rgbOffset">The offset value that mark the start index of storing RGB values in the RGB array.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			byte[] temp;
			// A tint that was converted before is served from the cache. The tint transform and
			// the alternate space conversion are then skipped.
			if (cache.ContainsKey(color[colorOffset]))
			{
				temp = cache[color[colorOffset]];
				rgb[rgbOffset] = temp[0];
				rgb[rgbOffset + 1] = temp[1];
				rgb[rgbOffset + 2] = temp[2];
				return;
			}
			temp = new byte[3];
			double[] docs = function.Calculate(new double[] { color[colorOffset] });
			// The function's output is in the alternate space's components, so the alternate space
			// converts it to RGB bytes.
			alternateSpace.ConvertToRgb(docs, 0, rgb, rgbOffset);
			temp[0] = rgb[rgbOffset];
			temp[1] = rgb[rgbOffset + 1];
			temp[2] = rgb[rgbOffset + 2];
			// The bytes are stored as a separate array. Later writes to the caller's rgb buffer
			// therefore do not change the cached value.
			cache[color[colorOffset]] = temp;
		}

		internal override void UnregisterDisk(double[] array, int offSet, double[] rgb, int rgbOffset)
		{
			// This double-valued path always calls the function and does not use the byte cache.
			double[] temp = function.Calculate(array);
			alternateSpace.UnregisterDisk(temp, 0, rgb, rgbOffset);
		}

		internal override PDFColor CleanProject(double[] floats)
		{
			// The value passes through the Tint setter, so values outside 0 to 1 are clamped.
			return new PDFSeparationColor(this){Tint = floats[0]};
		}
	}
}
