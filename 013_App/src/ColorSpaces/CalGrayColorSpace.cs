/*
 * Reads a one-component calibrated gray color space from the dictionary at index 1 of a PDF array,
 * taken directly or through a COS object, and turns a gray component into an RGB color with three
 * equal channels. The constructor gives missing white and black points defaults, so neither field
 * is null once it returns.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using CMapCodespace;
using App.Primitives;

namespace ColorSpaces
{
	internal class CalGrayColorSpace : PdfAppearance.ColorSpace
	{
		private double[] whitePoint;

		private double[] blackPoint;

		private double gamma;

		private string deviceColorSpace;

		public CalGrayColorSpace(string name) : this(name, null)
		{
		}

		public CalGrayColorSpace(string name, PDFObject pdfObject) : base(name, pdfObject)
		{
			PDFArray array = pdfObject as PDFArray;
			// The reported device space is always /DeviceRGB, whatever the parsed array holds.
			this.deviceColorSpace = "/DeviceRGB";
			if (array != null && array.Length > 1)
			{
				PDFDictionary dictionary = array[1] as PDFDictionary;
				if (dictionary == null)
				{
					PDFCosObject cosObject = array[1] as PDFCosObject;
					if (cosObject != null)
					{
						dictionary = cosObject.Dictionary;
					}
				}
				if (dictionary != null)
				{
					PDFArray whitePointArray = dictionary["/WhitePoint"] as PDFArray;
					if (whitePointArray != null)
					{
						this.whitePoint = whitePointArray.ToDoubleArray();
					}
					PDFArray blackPointArray = dictionary["/BlackPoint"] as PDFArray;
					if (blackPointArray != null)
					{
						this.blackPoint = blackPointArray.ToDoubleArray();
					}
					// Gamma is read as an integer through GetInt, with 1 given as the default.
					this.gamma = dictionary.GetInt("/Gamma", 1);
				}
			}
			if (this.whitePoint == null)
			{
				this.whitePoint = new double[]
				{
					0.9505000114440918,
					1.0,
					1.0889999866485596
				};
			}
			if (this.blackPoint == null)
			{
				// A zero-filled three-element array stands in when no black point is given.
				this.blackPoint = new double[3];
			}
		}

		public override string DeviceColorSpace
		{
			get
			{
				return this.deviceColorSpace;
			}
		}

		internal override int ColorComponentCount
		{
			get
			{
				return 1;
			}
		}

		public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
		{
			// Only the first component is used and copied to all three channels, so 0.4 yields RGB
			// (0.4, 0.4, 0.4); an empty array throws an index exception.
			return new RgbColor(components[0], components[0], components[0]);
		}
	}
}
