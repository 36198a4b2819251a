/*
 * Turns PDF colour space entries into objects that map colour components to RgbColor, CmykColor or
 * GrayColor values. ColorSpace.Create reads a name or an array and picks a subclass, and falls
 * back to DeviceRGB. The Indexed, Separation, DeviceN and Pattern spaces call Create again on
 * their nested base or alternate entry, so one conversion can chain through several spaces.
 * Callers pass raw bytes to ConvertBytes, which scales them to 0..1, or pass doubles to
 * ConvertComponents, which each subclass overrides. Input a subclass can't use often yields black
 * RGB instead of an exception.
 */
using System;
using App.Pdf.PageMerging;
using PdfColor = ColorCore.ColorSpace;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace AnnotationAppearance
{
	/// <summary>
	/// Base of every colour space here: it keeps the name it was created under and the raw PDF
	/// entry, and converts any components to black unless a subclass overrides the conversion.
	/// </summary>
	internal abstract class ColorSpace
	{
		/// <summary>
		/// Raw PDF entry (a name or an array) that subclass constructors parse.
		/// </summary>
		protected GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject;

		protected string typeName;

		/// <summary>
		/// Type always returns the constructor name, such as "/Indexed", while TypeName may be
		/// overridden to report the space a subclass resolves to; IndexedColorSpace relies on both.
		/// </summary>
		public string Type
		{
			get
			{
				return typeName;
			}
		}

		public ColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
		{
			this.typeName = typeName;
			this.pdfObject = pdfObject;
		}

		/// <summary>
		/// Subclasses that delegate to another space override this, for example to report an ICC
		/// profile's alternate device space.
		/// </summary>
		public virtual string TypeName
		{
			get
			{
				return typeName;
			}
		}

		/// <summary>
		/// Checked in order: an explicit device name wins, then a bare PDFName object becomes a
		/// device space under its own value, then an array is dispatched on its first name. Nested
		/// spaces pass an empty name, so only pdfObject decides for them. A null object, an empty
		/// array or an unknown first name all end as DeviceRGB; for example [/I /DeviceRGB 1
		/// &lt;...&gt;] becomes an IndexedColorSpace stored under "/Indexed".
		/// </summary>
		public static ColorSpace Create(string name, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
		{
			ColorSpace result = null;
			// "/G" is accepted here as a short form alongside the three full device names.
			if (name == "/DeviceRGB" || name == "/DeviceCMYK" || name == "/DeviceGray" || name == "/G")
			{
				result = new DeviceColorSpace(name, pdfObject);
				return result;
			}
			if (pdfObject != null)
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFName pDFName = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFName;
				if (pDFName != null)
				{
					result = new DeviceColorSpace(pDFName.Value, pdfObject);
					return result;
				}
				GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
				if (pDFArray != null && pDFArray.Length > 0)
				{
					pDFName = (pDFArray[0] as GARSALIX.Components.PDFEngine.PDFObjects.PDFName);
					if (pDFName != null)
					{
						// The names compared are all different, so at most one branch assigns; the
						// short forms "/G" and "/I" map to the same classes as their full names.
						if (pDFName.Value == "/DeviceRGB" || pDFName.Value == "/DeviceCMYK" || pDFName.Value == "/DeviceGray" || pDFName.Value == "/G")
						{
							result = new DeviceColorSpace(pDFName.Value, pdfObject);
						}
						if (pDFName.Value == "/ICCBased")
						{
							result = new IccBasedColorSpace("/ICCBased", pdfObject);
						}
						if (pDFName.Value == "/Indexed" || pDFName.Value == "/I")
						{
							result = new IndexedColorSpace("/Indexed", pdfObject);
						}
						if (pDFName.Value == "/Separation")
						{
							result = new SeparationColorSpace("/Separation", pdfObject);
						}
						if (pDFName.Value == "/Lab")
						{
							result = new LabColorSpace("/Lab", pdfObject);
						}
						if (pDFName.Value == "/CalGray")
						{
							result = new CalGrayColorSpace("/CalGray", pdfObject);
						}
						if (pDFName.Value == "/CalRGB")
						{
							result = new CalRgbColorSpace("/CalRGB", pdfObject);
						}
						if (pDFName.Value == "/DeviceN")
						{
							result = new DeviceNColorSpace("/DeviceN", pdfObject);
						}
						if (pDFName.Value == "/Pattern")
						{
							result = new PatternColorSpace("/Pattern", pdfObject);
						}
					}
				}
			}
			// Any case not matched above is treated as plain RGB.
			if (result == null)
			{
				result = new DeviceColorSpace("/DeviceRGB", pdfObject);
			}
			return result;
		}

		/// <summary>
		/// Each byte is divided by 255, so 0 gives 0, 128 gives about 0.502 and 255 gives 1.
		/// IndexedColorSpace overrides this because its bytes are palette indices, not intensities.
		/// </summary>
		public virtual PdfColor ConvertBytes(byte[] bytes)
		{
			double[] array = new double[bytes.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = bytes[i] / 255f;
			}
			return ConvertComponents(array);
		}

		/// <summary>
		/// Default conversion: always black.
		/// </summary>
		public virtual PdfColor ConvertComponents(double[] components)
		{
			return new RgbColor(0.0, 0.0, 0.0);
		}
	}

	/// <summary>
	/// ICC profile data is not read; colours are interpreted in the alternate device space named by
	/// or derived from the stream dictionary.
	/// </summary>
	internal class IccBasedColorSpace : ColorSpace
	{
		private string alternateName;

		public IccBasedColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			// Precondition: pdfObject is an array whose entry 1 is a stream object; anything else
			// throws on the dictionary reads below.
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject pDFCosObject = pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
			// The channel count /N defaults to 3 when absent.
			int num = pDFCosObject.Dictionary.GetInt("/N", 3);
			alternateName = pDFCosObject.Dictionary.GetText("/Alternate", "");
			// Without an /Alternate entry the space is chosen from /N: 1 gives DeviceGray, 4 gives
			// DeviceCMYK, and 3 or any other count gives DeviceRGB.
			if (alternateName.Length == 0)
			{
				switch (num)
				{
				case 1:
					alternateName = "/DeviceGray";
					break;
				default:
					alternateName = "/DeviceRGB";
					break;
				case 3:
					alternateName = "/DeviceRGB";
					break;
				case 4:
					alternateName = "/DeviceCMYK";
					break;
				}
			}
		}

		/// <summary>
		/// Derived from alternateName, not from /N, so an explicit alternate other than the three
		/// device spaces counts as 3.
		/// </summary>
		public int ComponentCount
		{
			get
			{
				int num = 3;
				if (alternateName == "/DeviceCMYK")
				{
					num = 4;
				}
				else if (alternateName == "/DeviceGray")
				{
					num = 1;
				}
				return num;
			}
		}

		/// <summary>
		/// Reporting the alternate lets IndexedColorSpace treat an ICC base like the matching
		/// device space.
		/// </summary>
		public override string TypeName
		{
			get
			{
				return alternateName;
			}
		}

		/// <summary>
		/// The component count must match the alternate exactly (3 for RGB, 4 for CMYK, 1 for
		/// gray); any mismatch or other alternate returns black.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			PdfColor result = null;
			if (alternateName == "/DeviceRGB" && components.Length == 3)
			{
				result = new RgbColor(components[0], components[1], components[2]);
			}
			if (alternateName == "/DeviceCMYK" && components.Length == 4)
			{
				result = new CmykColor(components[0], components[1], components[2], components[3]);
			}
			if (alternateName == "/DeviceGray" && components.Length == 1)
			{
				result = new GrayColor(components[0]);
			}
			if (result == null)
			{
				result = new RgbColor(0.0, 0.0, 0.0);
			}
			return result;
		}
	}

	/// <summary>
	/// Palette space: each index selects an entry of packed component bytes in the base space.
	/// </summary>
	internal class IndexedColorSpace : ColorSpace
	{
		/// <summary>
		/// Resolved through Create, so it may itself be ICCBased, DeviceN or Separation.
		/// </summary>
		private ColorSpace baseColorSpace;

		/// <summary>
		/// Largest valid index, clamped to 0..255, so the palette has highValue + 1 entries.
		/// </summary>
		private int highValue;

		/// <summary>
		/// Filled from a PDF string or a decoded stream; stays null if entry 3 is neither, and
		/// LookupByte then returns 0 for every position.
		/// </summary>
		private byte[] lookupTable;

		public IndexedColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			// Precondition: an array with entries 1 to 3, entry 2 being a number.
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			baseColorSpace = ColorSpace.Create("", pDFArray[1]);
			highValue = (int)(pDFArray[2] as GARSALIX.Components.PDFEngine.PDFObjects.PDFNumber).Value;
			if (highValue > 255)
			{
				highValue = 255;
			}
			else if (highValue < 0)
			{
				highValue = 0;
			}
			GARSALIX.Components.PDFEngine.PDFObjects.PDFString pDFString = pDFArray[3] as GARSALIX.Components.PDFEngine.PDFObjects.PDFString;
			if (pDFString != null)
			{
				lookupTable = pDFString.BinaryValue;
			}
			else
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject pDFCosObject = pDFArray[3] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
				if (pDFCosObject != null)
				{
					string filter = pDFCosObject.Dictionary.GetText("/Filter", "");
					// Stream data is decoded with the filters named by /Filter before use.
					lookupTable = FilterHelpers.ApplyFilters(pDFCosObject.Stream, filter);
				}
			}
		}

		public int HighValue
		{
			get
			{
				return highValue;
			}
		}

		public override string TypeName
		{
			get
			{
				// Reports the base space's resolved name, since palette entries are colours of
				// that space.
				return baseColorSpace.TypeName;
			}
		}

		/// <summary>
		/// Positions outside the table give 0 instead of throwing, so a short table gives zero
		/// components for its missing tail entries.
		/// </summary>
		private byte LookupByte(int position)
		{
			if (lookupTable != null && position >= 0 && position < lookupTable.Length)
			{
				return lookupTable[position];
			}
			return 0;
		}

		/// <summary>
		/// Builds the whole palette by passing each index 0..highValue as a single component
		/// through ConvertComponents and taking FullColor of each result.
		/// </summary>
		public Color[] ToColors()
		{
			Color[] array = new Color[highValue + 1];
			double[] components = new double[1];
			for (int i = 0; i < array.Length; i++)
			{
				components[0] = i;
				array[i] = ConvertComponents(components).FullColor();
			}
			return array;
		}

		/// <summary>
		/// Unlike the base class, bytes stay raw: byte 7 selects palette entry 7, not 7/255.
		/// </summary>
		public override PdfColor ConvertBytes(byte[] bytes)
		{
			double[] array = new double[bytes.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = bytes[i];
			}
			return ConvertComponents(array);
		}

		/// <summary>
		/// Only components[0] is used, truncated to int; an index outside 0..highValue is replaced
		/// by 0. The bytes per entry depend on the base: the DeviceN colorant count, 3 for RGB or
		/// CalRGB, 4 for CMYK, and 1 for gray or Separation. Any other base, or empty components,
		/// gives black.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			PdfColor result = null;
			if (components.Length > 0)
			{
				int index = (int)components[0];
				if (index > highValue || index < 0)
				{
					index = 0;
				}
				// Type is the base's creation name; an ICC base is replaced by its alternate, so
				// an ICC base with /N 3 follows the RGB path below.
				string text = baseColorSpace.Type;
				if (index <= highValue)
				{
					if (text == "/ICCBased")
					{
						IccBasedColorSpace iccColorSpace = baseColorSpace as IccBasedColorSpace;
						text = iccColorSpace.TypeName;
					}
					if (text == "/DeviceN")
					{
						DeviceNColorSpace deviceNColorSpace = baseColorSpace as DeviceNColorSpace;
						// Example: two colorants and index 3 give offset 6; bytes 6 and 7 are
						// divided by 255 and passed through the DeviceN tint transform.
						int offset = index * deviceNColorSpace.ComponentCount;
						double[] array = new double[deviceNColorSpace.ComponentCount];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = LookupByte(offset + i) / 255.0;
						}
						result = baseColorSpace.ConvertComponents(array);
					}
					if (text == "/DeviceRGB" || text == "/CalRGB")
					{
						// Example: index 2 gives offset 6, so bytes 6, 7 and 8 are red, green and
						// blue.
						int offset = index * 3;
						byte red = LookupByte(offset);
						byte green = LookupByte(offset + 1);
						byte blue = LookupByte(offset + 2);
						result = new RgbColor(red / 255f, green / 255f, blue / 255f);
					}
					if (text == "/DeviceCMYK")
					{
						int offset = index * 4;
						byte cyan = LookupByte(offset);
						byte magenta = LookupByte(offset + 1);
						byte yellow = LookupByte(offset + 2);
						byte black = LookupByte(offset + 3);
						result = new CmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
					}
					if (text == "/DeviceGray")
					{
						// One byte per entry, so the index itself is the offset.
						byte gray = LookupByte(index);
						result = new GrayColor(gray / 255f);
					}
					if (text == "/Separation")
					{
						// The tint byte is scaled to 0..1 and then mapped through the Separation
						// space's own tint transform.
						byte tint = LookupByte(index);
						double[] tintComponents = new double[1]
						{
							tint / 255.0
						};
						result = baseColorSpace.ConvertComponents(tintComponents);
					}
				}
			}
			if (result == null)
			{
				result = new RgbColor(0.0, 0.0, 0.0);
			}
			return result;
		}
	}

	/// <summary>
	/// Single-colorant space: one tint value is mapped by the tint transform into the alternate
	/// space.
	/// </summary>
	internal class SeparationColorSpace : ColorSpace
	{
		private string colorantName;

		private ColorSpace alternateColorSpace;

		private PdfFunctions.PdfFunction tintTransform;

		/// <summary>
		/// Keyed by the tint value; only successful conversions are stored, so a tint that yields
		/// black is evaluated again on every call.
		/// </summary>
		private Dictionary<double, PdfColor> cache = new Dictionary<double, PdfColor>();

		public SeparationColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			// Precondition: entry 1 must be a name, or this line throws.
			colorantName = (pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFName).Value;
			// Defaults used when the array is short: a CMYK alternate and no tint transform, in
			// which case ConvertComponents returns black.
			alternateColorSpace = new DeviceColorSpace("/DeviceCMYK");
			if (pDFArray.Length > 2)
			{
				alternateColorSpace = ColorSpace.Create("", pDFArray[2]);
				if (pDFArray.Length > 3)
				{
					tintTransform = PdfFunctions.PdfFunction.CreateFunction(pDFArray[3]);
				}
			}
		}

		public override string TypeName
		{
			get
			{
				return alternateColorSpace.TypeName;
			}
		}

		/// <summary>
		/// components[0] is the tint and must exist. The transform must take one input, and its
		/// output count selects the colour kind, which the alternate must fit: 4 gives CMYK, 3
		/// gives RGB or a Lab conversion, and 1 gives gray. An ICCBased alternate is accepted with
		/// any of the three counts. Other combinations return uncached black.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			PdfColor result = new RgbColor(0.0, 0.0, 0.0);
			bool flag = false;
			if (cache.ContainsKey(components[0]))
			{
				result = cache[components[0]];
			}
			else if (tintTransform != null && tintTransform.GetDomainCount() == 1)
			{
				if (tintTransform.GetRangeCount() == 4)
				{
					double[] array = tintTransform.Evaluate(components);
					if (alternateColorSpace.Type == "/DeviceCMYK" || alternateColorSpace.Type == "/ICCBased")
					{
						result = new CmykColor(array[0], array[1], array[2], array[3]);
						flag = true;
					}
				}
				else if (tintTransform.GetRangeCount() == 3)
				{
					double[] array2 = tintTransform.Evaluate(components);
					if (alternateColorSpace.Type == "/DeviceRGB" || alternateColorSpace.Type == "/CalRGB" || alternateColorSpace.Type == "/ICCBased")
					{
						// Only the upper bound is clamped here; for example 1.3 becomes 1.0.
						array2[0] = ((array2[0] > 1.0) ? 1.0 : array2[0]);
						array2[1] = ((array2[1] > 1.0) ? 1.0 : array2[1]);
						array2[2] = ((array2[2] > 1.0) ? 1.0 : array2[2]);
						result = new RgbColor(array2[0], array2[1], array2[2]);
						flag = true;
					}
					else if (alternateColorSpace.Type == "/Lab")
					{
						result = alternateColorSpace.ConvertComponents(array2);
						flag = true;
					}
				}
				else if (tintTransform.GetRangeCount() == 1)
				{
					double[] array3 = tintTransform.Evaluate(components);
					if (alternateColorSpace.Type == "/DeviceGray" || alternateColorSpace.Type == "/ICCBased")
					{
						result = new GrayColor(array3[0]);
						flag = true;
					}
				}
				// Stored only when one of the matching branches produced a colour.
				if (flag)
				{
					cache[components[0]] = result;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Color space based on the Lab color space
	/// </summary>
	internal class LabColorSpace : ColorSpace
	{
		/// <summary>
		/// XYZ of the reference white; each reconstructed X, Y and Z is scaled by it and clamped to
		/// it.
		/// </summary>
		private double[] whitePoint;

		private double[] blackPoint;

		/// <summary>
		/// Four values: minimum and maximum of a*, then of b*; L* has no range here.
		/// </summary>
		private double[] range;

		/// <summary>
		/// Always "/DeviceRGB", because conversion always produces an RgbColor.
		/// </summary>
		private string alternateName;

		public LabColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			alternateName = "/DeviceRGB";
			// The parameter dictionary may be direct or the dictionary of a stream object; missing
			// entries keep the defaults set below.
			if (pDFArray.Length > 1)
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary pDFDictionary = pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary;
				if (pDFDictionary == null)
				{
					GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject pDFCosObject = pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
					if (pDFCosObject != null)
					{
						pDFDictionary = pDFCosObject.Dictionary;
					}
				}
				if (pDFDictionary != null)
				{
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray2 = pDFDictionary["/WhitePoint"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray2 != null)
					{
						whitePoint = pDFArray2.ToDoubleArray();
					}
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray3 = pDFDictionary["/BlackPoint"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray3 != null)
					{
						blackPoint = pDFArray3.ToDoubleArray();
					}
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray4 = pDFDictionary["/Range"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray4 != null)
					{
						range = pDFArray4.ToDoubleArray();
					}
				}
			}
			// Defaults for entries the dictionary did not supply.
			if (whitePoint == null)
			{
				whitePoint = new double[3]
				{
					0.9505000114440918,
					1.0,
					1.0889999866485596
				};
			}
			if (blackPoint == null)
			{
				blackPoint = new double[3];
			}
			if (range == null)
			{
				range = new double[4]
				{
					-100.0,
					100.0,
					-100.0,
					100.0
				};
			}
		}

		public double[] RangeValues
		{
			get
			{
				return range;
			}
		}

		public override string TypeName
		{
			get
			{
				return alternateName;
			}
		}

		/// <summary>
		/// Needs exactly three components (L*, a*, b*), else black. a* and b* are clamped into
		/// range in place, so the caller's array changes. The CIE Lab inverse then rebuilds X, Y
		/// and Z, a matrix turns them into linear RGB, and the sRGB transfer curve and a 0..1 clamp
		/// finish the result.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			PdfColor result = new RgbColor(0.0, 0.0, 0.0);
			if (components != null && components.Length == 3)
			{
				if (components[1] < range[0])
				{
					components[1] = range[0];
				}
				if (components[1] > range[1])
				{
					components[1] = range[1];
				}
				if (components[2] < range[2])
				{
					components[2] = range[2];
				}
				if (components[2] > range[3])
				{
					components[2] = range[3];
				}
				double delta = 6.0 / 29.0;
				// Example: L* = 100 with a* = b* = 0 gives fy = fx = fz = 1, so X, Y and Z equal
				// the white point, and with the default white point each channel comes out near 1.
				// L* = 0 gives fy = 4/29, below delta, so Y is 0.
				double fy = (components[0] + 16.0) / 116.0;
				double fx = fy + components[1] / 500.0;
				double fz = fy - components[2] / 200.0;
				double x = (fx > delta) ? (whitePoint[0] * (fx * fx * fx)) : ((fx - 4.0 / 29.0) * 3.0 * (delta * delta) * whitePoint[0]);
				if (x < 0.0)
				{
					x = 0.0;
				}
				else if (x > whitePoint[0])
				{
					x = whitePoint[0];
				}
				double y = (fy > delta) ? (whitePoint[1] * (fy * fy * fy)) : ((fy - 4.0 / 29.0) * 3.0 * (delta * delta) * whitePoint[1]);
				// fy of exactly 1 (L* = 100) sets Y straight to the white value.
				if (fy == 1.0)
				{
					y = whitePoint[1];
				}
				if (y < 0.0)
				{
					y = 0.0;
				}
				else if (y > whitePoint[1])
				{
					y = whitePoint[1];
				}
				double z = (fz > delta) ? (whitePoint[2] * (fz * fz * fz)) : ((fz - 4.0 / 29.0) * 3.0 * (delta * delta) * whitePoint[2]);
				if (z < 0.0)
				{
					z = 0.0;
				}
				else if (z > whitePoint[2])
				{
					z = whitePoint[2];
				}
				// XYZ to linear RGB; each row gives one channel.
				double[] array = new double[3]
				{
					x * 3.240479 - y * 1.53715 - z * 0.498535,
					-x * 0.969256 + y * 1.875992 + z * 0.041556,
					x * 0.055648 - y * 0.204043 + z * 1.057311
				};
				for (int i = 0; i < 3; i++)
				{
					// sRGB transfer: values at or below 0.0031308 are scaled by 12.92, larger ones
					// raised to 1/2.4; the result is then clamped to 0..1.
					array[i] = ((array[i] <= 0.0031308) ? (12.92 * array[i]) : (1.055 * Math.Pow(array[i], 0.4166666666666667) - 0.055));
					array[i] = ((array[i] > 1.0) ? 1.0 : ((array[i] < 0.0) ? 0.0 : array[i]));
				}
				result = new RgbColor((float)array[0], (float)array[1], (float)array[2]);
				return result;
			}
			return result;
		}
	}

	/// <summary>
	/// Single-channel calibrated gray, converted through XYZ to RGB.
	/// </summary>
	internal class CalGrayColorSpace : ColorSpace
	{
		private double[] whitePoint;

		private double[] blackPoint;

		/// <summary>
		/// Used as the exponent on the gray value; 1 means no change.
		/// </summary>
		private double gamma = 1.0;

		private string alternateName;

		public CalGrayColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			alternateName = "/DeviceRGB";
			if (pDFArray.Length > 1)
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary pDFDictionary = pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary;
				if (pDFDictionary == null)
				{
					GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject pDFCosObject = pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
					if (pDFCosObject != null)
					{
						pDFDictionary = pDFCosObject.Dictionary;
					}
				}
				if (pDFDictionary != null)
				{
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray2 = pDFDictionary["/WhitePoint"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray2 != null)
					{
						whitePoint = pDFArray2.ToDoubleArray();
					}
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray3 = pDFDictionary["/BlackPoint"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray3 != null)
					{
						blackPoint = pDFArray3.ToDoubleArray();
					}
					gamma = pDFDictionary.GetReal("/Gamma", 1.0);
				}
			}
			if (whitePoint == null)
			{
				whitePoint = new double[3]
				{
					0.9505000114440918,
					1.0,
					1.0889999866485596
				};
			}
			if (blackPoint == null)
			{
				blackPoint = new double[3];
			}
		}

		public override string TypeName
		{
			get
			{
				return alternateName;
			}
		}

		/// <summary>
		/// Needs exactly one component, else black. X, Y and Z are the white point times A^gamma,
		/// followed by the same XYZ matrix and sRGB curve as LabColorSpace. Example: A = 0.5, gamma
		/// 1, default white point gives about 0.5 linear per channel, about 0.735 after the curve.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			PdfColor result = new RgbColor(0.0, 0.0, 0.0);
			if (components != null && components.Length == 1)
			{
				double x = whitePoint[0] * Math.Pow(components[0], gamma);
				double y = whitePoint[1] * Math.Pow(components[0], gamma);
				double z = whitePoint[2] * Math.Pow(components[0], gamma);
				double[] array = new double[3]
				{
					x * 3.241 - y * 1.5374 - z * 0.4986,
					-x * 0.9692 + y * 1.876 + z * 0.0416,
					x * 0.0556 - y * 0.204 + z * 1.057
				};
				for (int i = 0; i < 3; i++)
				{
					array[i] = ((array[i] <= 0.0031308) ? (12.92 * array[i]) : (1.055 * Math.Pow(array[i], 0.4166666666666667) - 0.055));
					array[i] = ((array[i] > 1.0) ? 1.0 : ((array[i] < 0.0) ? 0.0 : array[i]));
				}
				result = new RgbColor((float)array[0], (float)array[1], (float)array[2]);
				return result;
			}
			return result;
		}
	}
}

namespace AnnotationAppearance
{
	/// <summary>
	/// [/CalRGB dict]: drawn as DeviceRGB (the components are taken as sRGB values).
	/// </summary>
	internal class CalRgbColorSpace : ColorSpace
	{
		public CalRgbColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
		}

		/// <summary>
		/// Fewer than three components give black and extras are ignored; each channel is clamped
		/// to 0..1, so 1.2 becomes 1 and -0.1 becomes 0.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			if (components == null || components.Length < 3)
			{
				return new RgbColor(0.0, 0.0, 0.0);
			}
			return new RgbColor(Math.Min(1.0, Math.Max(0.0, components[0])), Math.Min(1.0, Math.Max(0.0, components[1])), Math.Min(1.0, Math.Max(0.0, components[2])));
		}
	}

	/// <summary>
	/// [/DeviceN names alternate tintTransform ...]: the tint transform maps the components to the
	/// alternate space.
	/// </summary>
	internal class DeviceNColorSpace : ColorSpace
	{
		private ColorSpace alternateColorSpace;

		private PdfFunctions.PdfFunction tintTransform;

		private int componentCount;

		public DeviceNColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray names = pDFArray != null && pDFArray.Length > 1 ? pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray : null;
			// One component per colorant name, or 1 when the names array is missing;
			// IndexedColorSpace uses this as the byte count per palette entry.
			componentCount = names != null ? names.Length : 1;
			alternateColorSpace = new DeviceColorSpace("/DeviceCMYK");
			// Alternate and transform are read only when the array has at least four entries;
			// otherwise the transform stays null and conversion gives black.
			if (pDFArray != null && pDFArray.Length > 3)
			{
				alternateColorSpace = ColorSpace.Create("", pDFArray[2]);
				tintTransform = PdfFunctions.PdfFunction.CreateFunction(pDFArray[3]);
			}
		}

		public int ComponentCount
		{
			get { return componentCount; }
		}

		public override string TypeName
		{
			get { return alternateColorSpace.TypeName; }
		}

		/// <summary>
		/// The function's outputs go straight to the alternate's conversion, so their count must
		/// suit that space.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			if (tintTransform == null || components == null)
			{
				return new RgbColor(0.0, 0.0, 0.0);
			}
			return alternateColorSpace.ConvertComponents(tintTransform.Evaluate(components));
		}
	}

	/// <summary>
	/// [/Pattern base]: colours set in it are patterns; components given with a pattern are in the
	/// base space (DeviceRGB when none is named).
	/// </summary>
	internal class PatternColorSpace : ColorSpace
	{
		private ColorSpace baseColorSpace;

		public PatternColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
			: base(typeName, pdfObject)
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pdfObject as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
			// The base comes from entry 1 when present, otherwise DeviceRGB; conversions and
			// TypeName are delegated to it.
			baseColorSpace = pDFArray != null && pDFArray.Length > 1 ? ColorSpace.Create("", pDFArray[1]) : new DeviceColorSpace("/DeviceRGB");
		}

		public override string TypeName
		{
			get { return baseColorSpace.TypeName; }
		}

		public override PdfColor ConvertComponents(double[] components)
		{
			return baseColorSpace.ConvertComponents(components);
		}
	}
}
