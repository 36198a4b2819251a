/*
 * Represents a multi-colorant space whose colors come from running the colorant tints through a
 * tint transform and reading the result in an alternate space. The constructor reads colorant
 * names, alternate space and transform from positions 1, 2 and 3 of the definition array.
 * GetColorFromBytes scales bytes into 0 to 1 and delegates to GetColorFromComponents, which
 * chooses CMYK, RGB or Lab output from the transform's output count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Functions;
using PdfGrayColors;
using App.Primitives;
using ColorModels;
using ColorCore;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfAppearance
{
	internal class DeviceNColorSpace : ColorSpace
	{
		private PDFArray colorantNames;

		private ColorSpace alternateSpace;

		private string deviceColorSpace;

		private TransferFunction tintTransform;

		private Dictionary<double, ColorCore.ColorSpace> colorCache;

		public DeviceNColorSpace(string type) : this(type, null)
		{
		}

		public DeviceNColorSpace(string type, PDFObject definition) : base(type, definition)
		{
			this.colorCache = new Dictionary<double, ColorCore.ColorSpace>();
			PDFArray pdfarray = definition as PDFArray;
			// CMYK is the default device space, kept when no definition array or alternate space
			// is given.
			this.deviceColorSpace = "/DeviceCMYK";
			if (pdfarray == null)
			{
				return;
			}
			this.colorantNames = (pdfarray[1] as PDFArray);
			if (pdfarray.Length > 2)
			{
				PDFObject pdfobject = pdfarray[2];
				PDFArray pdfarray2 = pdfobject as PDFArray;
				if (pdfarray2 != null)
				{
					// The alternate space may be an array or a single name object; both go to
					// ColorSpace.Create with an empty type.
					this.alternateSpace = ColorSpace.Create(string.Empty, pdfarray2);
				}
				else
				{
					this.alternateSpace = ColorSpace.Create(string.Empty, pdfobject);
				}
				// The reported device space is taken from the alternate space, which decides how
				// four-output transforms are read.
				this.deviceColorSpace = this.alternateSpace.DeviceColorSpace;
				if (pdfarray.Length > 3)
				{
					this.tintTransform = TransferFunction.FromObject(pdfarray[3]);
				}
			}
		}

		internal override int ColorComponentCount
		{
			get
			{
				// With no definition array the colorant names stay null, so the count is zero.
				return this.colorantNames == null ? 0 : this.colorantNames.Length;
			}
		}

		internal ColorSpace AlternateColorSpace
		{
			get
			{
				return this.alternateSpace;
			}
		}

		public override string DeviceColorSpace
		{
			get
			{
				return this.deviceColorSpace;
			}
		}

		public override ColorCore.ColorSpace GetColorFromBytes(byte[] data)
		{
			double[] array = new double[data.Length];
			for (int i = 0; i < array.Length; i++)
			{
				// Each byte maps linearly, so 255 gives 1.0 and 128 gives about 0.502.
				array[i] = data[i] / 255f;
			}
			return this.GetColorFromComponents(array);
		}

		public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
		{
			// Black is returned if there is no transform, its input count differs from the
			// colorant count, or its outputs match no branch below.
			ColorCore.ColorSpace color = new RgbColor(0.0, 0.0, 0.0);
			if (this.tintTransform != null && this.tintTransform.InputValueCount == this.colorantNames.Length)
			{
				// Four outputs become CMYK only when the device space is CMYK or ICC-based.
				if (this.tintTransform.OutputValueCount == 4 && (this.deviceColorSpace == "/DeviceCMYK" || this.deviceColorSpace == "/ICCBased"))
				{
					double[] cmyk = this.tintTransform.Evaluate(components);
					color = new CmykColor(cmyk[0], cmyk[1], cmyk[2], cmyk[3]);
				}
				else if (this.tintTransform.OutputValueCount == 3)
				{
					double[] values = this.tintTransform.Evaluate(components);
					if (this.alternateSpace.Type == "/DeviceRGB" || this.alternateSpace.Type == "/CalRGB" || this.alternateSpace.Type == "/ICCBased")
					{
						color = new RgbColor(values[0], values[1], values[2]);
					}
					else if (this.alternateSpace.Type == "/Lab")
					{
						// Lab values are handed to the alternate space to build the color.
						color = this.alternateSpace.GetColorFromComponents(values);
					}
				}
				// The result is stored under the first tint value alone.
				this.colorCache[components[0]] = color;
			}
			return color;
		}
	}
}
