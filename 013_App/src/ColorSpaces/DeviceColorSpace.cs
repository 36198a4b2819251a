/*
 * Maps a device color space name to its component count and turns numeric component arrays into
 * RGB, CMYK or gray color objects. The constructor normalizes the name once, so the string
 * comparisons in both members depend on that trimmed, canonical form.
 */
using System;
using Imaging.Tiff;
using PdfAppearance;
using PdfGrayColors;
using App.Primitives;
using ColorModels;
using ColorCore;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace ColorSpaces
{
	internal class DeviceColorSpace : PdfAppearance.ColorSpace
	{
		public DeviceColorSpace(string type) : this(type, null)
		{
		}

		public DeviceColorSpace(string type, PDFObject definition) : base(type, definition)
		{
			this.name = type.Trim();
			// "/G" is the abbreviated gray name; rewriting it here lets ColorComponentCount and
			// GetColorFromComponents match it as "/DeviceGray".
			if (this.name == "/G")
			{
				this.name = "/DeviceGray";
			}
		}

		internal override int ColorComponentCount
		{
			get
			{
				string text = this.name;
				if (text != null)
				{
					if (text == "/DeviceRGB")
					{
						return 3;
					}
					if (text == "/DeviceCMYK")
					{
						return 4;
					}
					if (text == "/DeviceGray")
					{
						return 1;
					}
				}
				// Any unrecognized or null name counts as one component.
				return 1;
			}
		}

		public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
		{
			ColorCore.ColorSpace color = null;
			int count = components.Length;
			if (this.name == "/DeviceRGB" && count >= 3)
			{
				// The last components are taken, so with five values for RGB, indices 2, 3 and 4
				// are used.
				color = new RgbColor(components[count - 3], components[count - 2], components[count - 1]);
			}
			if (this.name == "/DeviceCMYK" && count >= 4)
			{
				color = new CmykColor(components[count - 4], components[count - 3], components[count - 2], components[count - 1]);
			}
			if (this.name == "/DeviceGray" && count >= 1)
			{
				color = new GrayColor(components[count - 1]);
			}
			if (color == null)
			{
				// Black RGB is returned when the name is unrecognized or too few components are
				// supplied.
				color = new RgbColor(0.0, 0.0, 0.0);
			}
			return color;
		}
	}
}
