/*
 * Holds the metrics and attributes of one font for a PDF font descriptor, as plain get/set
 * properties over private fields. The constructor fills in default values that stay in place until
 * a caller overwrites them. Only Flags is computed: it packs the pitch, symbolic and style
 * settings into the bit mask used by a PDF font descriptor's Flags entry.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Fonts
{
	internal class FontDescriptor
	{
		private string fontName;

		private string fullName;

		private string familyName;

		private string weight;

		private float italicAngle;

		private bool isFixedPitch;

		private string characterSet;

		private GARSALIX.Components.PDF4NET.Graphics.Shapes.PDFRect fontBBox;

		private float underlinePosition;

		private float underlineThickness;

		private string encodingScheme;

		private float capHeight;

		private float xHeight;

		private float ascent;

		private float descent;

		private float stemH;

		private float leading;

		private float stemV;

		/// <summary>
		/// Bit mask where 1 marks bold and 2 marks italic, as read by Flags; it starts at 0, so the
		/// style is plain.
		/// </summary>
		private int styleFlags;

		private bool isSymbolic;

		private bool isEmbedded;

		private float averageWidth;

		private float maxWidth;

		private int firstChar;

		private int lastChar;

		private int[] widths;

		/// <summary>
		/// Sets string and metric defaults; styleFlags, averageWidth, maxWidth, firstChar and
		/// lastChar are left at 0, and widths stays null until Widths is assigned.
		/// </summary>
		internal FontDescriptor()
		{
			fontName = "";
			fullName = "";
			familyName = "";
			weight = "";
			italicAngle = 0f;
			isFixedPitch = false;
			characterSet = "";
			// Default bounding box that is used whenever the caller does not supply the real one.
			fontBBox = new GARSALIX.Components.PDF4NET.Graphics.Shapes.PDFRect(-50f, -200f, 1000f, 900f);
			underlinePosition = -100f;
			underlineThickness = 50f;
			encodingScheme = "FontSpecific";
			capHeight = 0f;
			xHeight = 0f;
			stemH = 0f;
			ascent = 0f;
			descent = 0f;
			leading = 0f;
			stemV = 80f;
			isSymbolic = false;
			isEmbedded = false;
		}

		public string FontName
		{
			get { return fontName; }
			set { fontName = value; }
		}

		public string FullName
		{
			get { return fullName; }
			set { fullName = value; }
		}

		public string FamilyName
		{
			get { return familyName; }
			set { familyName = value; }
		}

		public string Weight
		{
			get { return weight; }
			set { weight = value; }
		}

		public float ItalicAngle
		{
			get { return italicAngle; }
			set { italicAngle = value; }
		}

		public bool IsFixedPitch
		{
			get { return isFixedPitch; }
			set { isFixedPitch = value; }
		}

		public string CharacterSet
		{
			get { return characterSet; }
			set { characterSet = value; }
		}

		internal GARSALIX.Components.PDF4NET.Graphics.Shapes.PDFRect FontBBox
		{
			get { return fontBBox; }
			set { fontBBox = value; }
		}

		public float UnderlinePosition
		{
			get { return underlinePosition; }
			set { underlinePosition = value; }
		}

		public float UnderlineThickness
		{
			get { return underlineThickness; }
			set { underlineThickness = value; }
		}

		public string EncodingScheme
		{
			get { return encodingScheme; }
			set { encodingScheme = value; }
		}

		public float CapHeight
		{
			get { return capHeight; }
			set { capHeight = value; }
		}

		public float XHeight
		{
			get { return xHeight; }
			set { xHeight = value; }
		}

		public float Ascent
		{
			get { return ascent; }
			set { ascent = value; }
		}

		public float Descent
		{
			get { return descent; }
			set { descent = value; }
		}

		public float StemH
		{
			get { return stemH; }
			set { stemH = value; }
		}

		public float Leading
		{
			get { return leading; }
			set { leading = value; }
		}

		public float StemV
		{
			get { return stemV; }
			set { stemV = value; }
		}

		public int StyleFlags
		{
			get { return styleFlags; }
			set { styleFlags = value; }
		}

		public bool IsSymbolic
		{
			get { return isSymbolic; }
			set { isSymbolic = value; }
		}

		public bool IsEmbedded
		{
			get { return isEmbedded; }
			set { isEmbedded = value; }
		}

		/// <summary>
		/// Builds the mask on every read, so it always reflects the current field values. For
		/// example, a fixed-pitch, non-symbolic font with styleFlags 3 yields 1|32|64|262144 =
		/// 262241.
		/// </summary>
		public int Flags
		{
			get
			{
				int num = 0;
				if (isFixedPitch)
				{
					num |= 1;
				}
				// Exactly one of the Symbolic (4) and Nonsymbolic (32) bits is always set, never
				// both and never neither.
				num |= (!isSymbolic ? 32 : 4);
				// An italic style (bit 2 of styleFlags) maps to the PDF Italic bit, 64.
				if ((styleFlags & 2) != 0)
				{
					num |= 64;
				}
				// A bold style (bit 1 of styleFlags) maps to the PDF ForceBold bit, 262144.
				if ((styleFlags & 1) != 0)
				{
					num |= 262144;
				}
				return num;
			}
		}

		public float AverageWidth
		{
			get { return averageWidth; }
			set { averageWidth = value; }
		}

		public float MaxWidth
		{
			get { return maxWidth; }
			set { maxWidth = value; }
		}

		public int FirstChar
		{
			get { return firstChar; }
			set { firstChar = value; }
		}

		public int LastChar
		{
			get { return lastChar; }
			set { lastChar = value; }
		}

		/// <summary>
		/// Returns the array reference itself, so callers that change its elements change this
		/// descriptor too. It is null until set.
		/// </summary>
		public int[] Widths
		{
			get { return widths; }
			set { widths = value; }
		}
	}
}
