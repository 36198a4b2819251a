using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfAppearance
{
	/// <summary>
	/// Base of the PDF colour spaces: maps a colour-space name or definition to its class and turns
	/// component values into a colour value (ColorCore.ColorSpace).
	/// </summary>
	internal abstract class ColorSpace
	{
		protected string name;

		protected PDFObject definition;

		protected ColorSpace(string name, PDFObject definition)
		{
			this.name = name;
			this.definition = definition;
		}

		/// <summary>
		/// The colour-space family name, e.g. "/ICCBased".
		/// </summary>
		public string Type
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// The device family the colour values are given in.
		/// </summary>
		public virtual string DeviceColorSpace
		{
			get { return this.name; }
		}

		internal virtual int ColorComponentCount
		{
			get { return 1; }
		}

		/// <summary>
		/// Scales 8-bit samples into 0..1 before the double overload.
		/// </summary>
		public virtual ColorCore.ColorSpace GetColorFromBytes(byte[] data)
		{
			double[] values = new double[data.Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = data[i] / 255.0;
			}
			return this.GetColorFromComponents(values);
		}

		/// <summary>
		/// The base ignores its input and gives black; subclasses override it.
		/// </summary>
		public virtual ColorCore.ColorSpace GetColorFromComponents(double[] components)
		{
			return new App.Primitives.RgbColor(0.0, 0.0, 0.0);
		}

		public static ColorSpace FromPdfObject(string name, PDFObject definition)
		{
			return ColorSpace.Create(name, definition);
		}

		/// <summary>
		/// A plain device name wins over the object; otherwise the object is a bare name or an array
		/// whose first element names the family. Anything else gives DeviceRGB, never null.
		/// </summary>
		public static ColorSpace Create(string name, PDFObject definition)
		{
			if (name == "/DeviceRGB" || name == "/DeviceCMYK" || name == "/DeviceGray" || name == "/G")
			{
				return new ColorSpaces.DeviceColorSpace(name, definition);
			}
			PDFName family = definition as PDFName;
			if (family != null)
			{
				return new ColorSpaces.DeviceColorSpace(family.Value, definition);
			}
			PDFArray array = definition as PDFArray;
			if (array != null && array.Length > 0)
			{
				family = array[0] as PDFName;
				if (family != null)
				{
					switch (family.Value)
					{
						case "/DeviceRGB":
						case "/DeviceCMYK":
						case "/DeviceGray":
						case "/G":
							return new ColorSpaces.DeviceColorSpace(family.Value, definition);
						case "/ICCBased":
							return new ColorSpaces.IccBasedColorSpace("/ICCBased", definition);
						case "/Indexed":
						case "/I":
							return new ColorSpaces.IndexedColorSpace("/Indexed", definition);
						case "/Separation":
							return new ColorSpaces.SeparationColorSpace("/Separation", definition);
						case "/Lab":
							return new ColorSpaces.LabColorSpace("/Lab", definition);
						case "/CalGray":
							return new ColorSpaces.CalGrayColorSpace("/CalGray", definition);
						case "/CalRGB":
							return new ColorSpaces.CalRgbColorSpace("/CalRGB", definition);
						case "/DeviceN":
							return new DeviceNColorSpace("/DeviceN", definition);
						case "/Pattern":
							return new PatternColorSpace("/Pattern", definition);
					}
				}
			}
			return new ColorSpaces.DeviceColorSpace("/DeviceRGB", definition);
		}
	}
}
