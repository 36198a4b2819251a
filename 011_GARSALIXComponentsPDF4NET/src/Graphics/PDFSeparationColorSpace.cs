using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Single-ink colour space stored as a PDF array: index 1 is the colorant name, index 2 the
	/// alternate colour space and index 3 the tint transform. Properties write straight into those
	/// slots, so the array and the fields stay in step.
	/// </summary>
	public class PDFSeparationColorSpace : PDFColorSpace
	{
		private PDFFunction tintTransform;
		private PDFColorSpace alternateColorSpace;
		private Dictionary<double, byte[]> rgbCache;

		/// <summary>
		/// Initializes a new instance of the PDFSeparationColorSpace class.
		/// </summary>
		internal PDFSeparationColorSpace(PDFCosArray colorSpaceArray)
			: base(colorSpaceArray)
		{
			PDFCosObject alternateColorSpaceObj = this.DisposeMemory.HideNetwork(2);
			this.alternateColorSpace = PDFColorSpace.CreateFromCosColorSpace(alternateColorSpaceObj);

			PDFCosDictionary functionDictionary = this.DisposeMemory[3] as PDFCosDictionary;
			if (functionDictionary != null)
			{
				this.tintTransform = PDFFunction.CreateFromCosFunction(functionDictionary);
			}

			this.type = PDFColorSpaceType.Separation;

			this.strokeOperator = TreeNodeStack.SortEmulator(34602);
			this.fillOperator = TreeNodeStack.SortEmulator(34609);

			this.rgbCache = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// Initializes a new instance of the PDFSeparationColorSpace class.
		/// </summary>
		public PDFSeparationColorSpace()
			: base(new PDFCosArray())
		{
			// The four entries must be added in this order so that indexes 1 to 3 match the slots
			// the properties read and write.
			this.DisposeMemory.Add(PDFNames.Separation);
			this.DisposeMemory.Add(PDFNames.All);
			this.alternateColorSpace = new PDFCmykColorSpace();
			this.DisposeMemory.Add(this.alternateColorSpace.ReplaceBuilder);

			// By default, tint is mapped onto four CMYK outputs, each in the range 0 to 1, to
			// match the CMYK alternate added above.
			this.tintTransform = new PDFPostScriptFunction();
			this.tintTransform.Domain = new double[] { 0, 1 };
			this.tintTransform.Range = new double[] { 0, 1, 0, 1, 0, 1, 0, 1 };
			((PDFPostScriptFunction)this.tintTransform).PostScript = ViewManager.FormatActivity.DetachQueue(TreeNodeStack.SortEmulator(67895));
			this.DisposeMemory.Add(this.tintTransform.CleanMemory);

			this.type = PDFColorSpaceType.Separation;

			this.strokeOperator = TreeNodeStack.SortEmulator(34602);
			this.fillOperator = TreeNodeStack.SortEmulator(34609);

			this.rgbCache = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// Gets the underlying PDFCosArray object.
		/// </summary>
		internal PDFCosArray DisposeMemory
		{
			get { return this.ReplaceBuilder as PDFCosArray; }
		}

		/// <summary>
		/// Gets or sets the tint transform function that converts it to an alternate colour space.
		/// A PDFSeparationColorSpace can have only one component, tint.
		/// </summary>
		public PDFFunction TintTransform
		{
			get { return this.tintTransform; }

			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("TintTransform", TreeNodeStack.SortEmulator(34437));
				}

				this.tintTransform = value;
				// Slot 3 must hold the function's PDF object, not only the field, or the written
				// file would keep the old transform.
				this.DisposeMemory[3] = this.tintTransform.CleanMemory;
			}
		}

		/// <summary>
		/// Gets the colorant string for this color space such as "Cyan", "Magenta", "Yellow", "Black" for DeviceN color space type.
		/// </summary>
		public string Colorant
		{
			// Gets colorant from the second entry (it is a name)
			get { return ReferenceSettings.CleanMemory(this.DisposeMemory.GetElementAsString(1).Substring(1)); }

			set
			{
				// An empty name would produce a bare "/" entry, so it is rejected the same way as
				// null.
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException("Colorant", TreeNodeStack.SortEmulator(67828));
				}

				this.DisposeMemory[1] = new PDFCosName("/" + ReferenceSettings.AddBuilder(value));
			}
		}

		/// <summary>
		/// Gets or sets the alternative colour space in which the tint transform function converts to.
		/// </summary>
		public PDFColorSpace AlternateColorSpace
		{
			get { return this.alternateColorSpace; }

			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("AlternateColorSpace", TreeNodeStack.SortEmulator(34533));
				}

				this.alternateColorSpace = value;
				this.DisposeMemory[2] = this.alternateColorSpace.ReplaceBuilder;
			}
		}

		/// <summary>
		/// Gets the number of color components in the current color space.
		/// </summary>
		public override int ColorComponentCount
		{
			get { return 1; }
		}

		internal override PDFColorSpaceType HideReference
		{
			// Reports the alternate space's kind, because every conversion goes through the
			// alternate space.
			get { return this.alternateColorSpace.HideReference; }
		}

		/// <summary>
		/// Converts colors to RGB color space.
		/// </summary>
		/// <param name="color">Color component values in a normalized[0,1] range.</param>
		/// <param name="colorOffset">The first element in the color array to convert.</param>
		/// <param name="rgb">Destination array of converted color values in a normalized [0,1] range.</param>
		/// <param name="rgbOffset">The first element in the rgb array to receive the converted value.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// The cache is keyed only on the tint in color[0] and ignores colorOffset, so a tint
			// value always maps to the RGB bytes it first produced, even after TintTransform or
			// AlternateColorSpace change.
			if (this.rgbCache.ContainsKey(color[0]))
			{
			    byte[] rgbValue = this.rgbCache[color[0]];
				rgb[rgbOffset] = rgbValue[0];
				rgb[rgbOffset + 1] = rgbValue[1];
				rgb[rgbOffset + 2] = rgbValue[2];
				return;
			}

			byte[] rgb2 = new byte[3];
			double[] alternateValues = this.tintTransform.Calculate(color);
            // The alternate space writes into the caller's buffer first, and the three bytes are
            // then copied out, because rgb is reused by the caller and cannot be stored as the
            // cached value itself.
            this.alternateColorSpace.ConvertToRgb(alternateValues, 0, rgb, rgbOffset);
			
            rgb2[0] = rgb[rgbOffset];
			rgb2[1] = rgb[rgbOffset + 1];
			rgb2[2] = rgb[rgbOffset + 2];

	        // The indexer assignment overwrites rather than adds, so repeated tints never throw on
	        // a duplicate key. The cache has no size limit and grows with each distinct tint.
	        this.rgbCache[color[0]] = rgb2;
		}

		internal override void DetachQueue(double[] color, int colorOffset, double[] cmyk, int cmykOffset)
		{
			double[] alternateValues;
            // CMYK conversion is not cached, unlike RGB, so the tint transform runs on every call.
            alternateValues = this.tintTransform.Calculate(color);
			this.alternateColorSpace.DetachQueue(alternateValues, 0, cmyk, cmykOffset);
		}

		internal override PDFColor DeleteToolbar(double[] color)
		{
			PDFSeparationColor returnColor = new PDFSeparationColor(this);
			returnColor.Tint = color[0];
			return returnColor;
		}
	}
}
