/*
 * Holds font metrics in AFM terms, filled either by AfmParser from an AFM file or by
 * TrueTypeFontParser from a binary font. The constructor gives every value a default, so fields
 * that were never set still yield usable numbers. The Flags property folds pitch, encoding, italic
 * angle, name and weight into one bit mask. Callers fill the character widths directly through
 * GetCharWidths.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;

namespace FontParsing
{
	internal class Type1FontMetrics
	{
		private string fontName;

		private string fullName;

		private string familyName;

		private string weight;

		private double italicAngle;

		private bool isFixedPitch;

		private string characterSet;

		private double[] fontBBox;

		private double underlinePosition;

		private double underlineThickness;

		private string encodingScheme;

		private double capHeight;

		private double xHeight;

		private double ascender;

		private double descender;

		private double stdHW;

		private double stdVW;

		/// <summary>
		/// Keyed by character code; AFM input can add the key -1.
		/// </summary>
		private Dictionary<int, double> charWidths;

		private double spaceWidth;

		private double maxWidth;

		private int firstChar;

		private int lastChar;

		internal string FontName
		{
			get
			{
				return this.fontName;
			}
		}

		/// <summary>
		/// Write-only; AfmParser sets it from the CharacterSet line.
		/// </summary>
		internal string CharacterSet
		{
			set
			{
				this.characterSet = value;
			}
		}

		/// <summary>
		/// Builds a bit mask from five tests. Fixed pitch adds 1. An encoding other than
		/// AdobeStandardEncoding or StandardEncoding adds 4, and a standard one adds 32. A negative
		/// italic angle adds 64, a name containing 'Caps' or ending in 'SC' adds 131072, and weight
		/// exactly 'Bold' adds 262144. For example, a fixed-pitch Bold font with
		/// AdobeStandardEncoding and angle -12 gives 1 + 32 + 64 + 262144 = 262241.
		/// </summary>
		internal int Flags
		{
			get
			{
				int flags = 0;
				if (this.GetIsFixedPitch())
				{
					flags |= 1;
				}
				// The default encoding, FontSpecific, counts as non-standard, so a freshly built
				// object gets 4.
				bool nonStandardEncoding = !(this.GetEncodingScheme() == "AdobeStandardEncoding") && !(this.GetEncodingScheme() == "StandardEncoding");
				if (nonStandardEncoding)
				{
					flags |= 4;
				}
				else
				{
					flags |= 32;
				}
				if (this.GetItalicAngle() < 0.0)
				{
					flags |= 64;
				}
				// FontName must not be null here; its starting value is an empty string, which
				// matches neither test.
				bool smallCaps = this.FontName.IndexOf("Caps") >= 0 || this.FontName.EndsWith("SC");
				if (smallCaps)
				{
					flags |= 131072;
				}
				if (this.GetWeight() == "Bold")
				{
					flags |= 262144;
				}
				return flags;
			}
		}

		/// <summary>
		/// The defaults hold until a parser overrides them. The box starts as {-50, -200, 1000,
		/// 900}, and spaceWidth, maxWidth, firstChar and lastChar stay 0 until set.
		/// </summary>
		internal Type1FontMetrics()
		{
			this.fontName = "";
			this.fullName = "";
			this.familyName = "";
			this.weight = "";
			this.italicAngle = 0.0;
			this.isFixedPitch = false;
			this.characterSet = "";
			this.fontBBox = new double[]
			{
				-50.0,
				-200.0,
				1000.0,
				900.0
			};
			this.underlinePosition = -100.0;
			this.underlineThickness = 50.0;
			this.encodingScheme = "FontSpecific";
			this.capHeight = 700.0;
			this.xHeight = 480.0;
			this.ascender = 800.0;
			this.descender = -200.0;
			this.stdHW = 0.0;
			this.stdVW = 80.0;
			this.charWidths = new Dictionary<int, double>();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFontName(string value)
		{
			this.fontName = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFullName(string value)
		{
			this.fullName = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFamilyName(string value)
		{
			this.familyName = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string GetWeight()
		{
			return this.weight;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetWeight(string value)
		{
			this.weight = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double GetItalicAngle()
		{
			return this.italicAngle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetItalicAngle(double value)
		{
			this.italicAngle = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool GetIsFixedPitch()
		{
			return this.isFixedPitch;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetIsFixedPitch(bool value)
		{
			this.isFixedPitch = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double[] GetFontBBox()
		{
			return this.fontBBox;
		}

		/// <summary>
		/// Stores the caller's array reference, so later changes to that array show through
		/// GetFontBBox.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFontBBox(double[] value)
		{
			this.fontBBox = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetUnderlinePosition(double value)
		{
			this.underlinePosition = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetUnderlineThickness(double value)
		{
			this.underlineThickness = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal string GetEncodingScheme()
		{
			return this.encodingScheme;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetEncodingScheme(string value)
		{
			this.encodingScheme = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double GetCapHeight()
		{
			return this.capHeight;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetCapHeight(double value)
		{
			this.capHeight = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetXHeight(double value)
		{
			this.xHeight = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double GetAscender()
		{
			return this.ascender;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetAscender(double value)
		{
			this.ascender = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double GetDescender()
		{
			return this.descender;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetDescender(double value)
		{
			this.descender = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStdHW(double value)
		{
			this.stdHW = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStdVW(double value)
		{
			this.stdVW = value;
		}

		/// <summary>
		/// Returns the live dictionary rather than a copy, so writes through it change this object.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Dictionary<int, double> GetCharWidths()
		{
			return this.charWidths;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal double GetSpaceWidth()
		{
			return this.spaceWidth;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetSpaceWidth(double value)
		{
			this.spaceWidth = value;
		}

		/// <summary>
		/// AfmParser passes the largest width among entries whose code is not -1.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetMaxWidth(double value)
		{
			this.maxWidth = value;
		}

		/// <summary>
		/// AfmParser passes the smallest code it saw, or 999 when there was none;
		/// TrueTypeFontParser passes the header's FirstChar byte.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFirstChar(int value)
		{
			this.firstChar = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetLastChar(int value)
		{
			this.lastChar = value;
		}
	}
}
