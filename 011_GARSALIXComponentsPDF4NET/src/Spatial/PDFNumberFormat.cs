using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Number format dictionary.
	/// </summary>
	/// <since>5.1.3.0</since>
	public class PDFNumberFormat
	{
		#region -Fields-

		PDFCosDictionary cosNumberFormat;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new number format dictionary.
		/// </summary>
		public PDFNumberFormat()
		{
			// The type entry is written once here; the wrapping constructor leaves an existing
			// dictionary untouched.
			cosNumberFormat = new PDFCosDictionaryContainer();
			// set the dictionary type.
			cosNumberFormat[PDFNames.Type] = PDFNames.NumberFormat;
		}

		/// <summary>
		/// New set of numbers format based on the given dictionary.
		/// </summary>
		/// <param name="cosNumberFormat">Dictionary to use as the number format dictionary.</param>
		internal PDFNumberFormat(PDFCosDictionary cosNumberFormat)
		{
			// Wraps the dictionary as is, so every property reads and writes the caller's
			// dictionary directly.
			this.cosNumberFormat = cosNumberFormat;
		}

		#endregion -Constructors-

		#region -Properties-

		/// <summary>
		/// Gets the internal COS dictionary.
		/// </summary>
		internal PDFCosDictionary COSObject
		{
			get { return cosNumberFormat; }
		}

		/// <summary>
		/// Gets or sets the measure unit for the numbers, which is used
		/// as the suffix of the number converted to string for
		/// display.
		/// </summary>
		/// <since>5.1.3.0</since>
		public string MeasureUnit
		{
			get { return cosNumberFormat.GetDefaultString(PDFNames.U); }
			set 
			{ 
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
				cosNumberFormat[PDFNames.U] = new PDFCosString(value); 
			}
		}

		/// <summary>
		/// Gets or sets the factor by which to divide the PDF unit
		/// dimension being measured. The product of the two factors must
		/// produce a base unit dimension, such as cm, inches, and so on.
		/// </summary>
		public double ConversionFactor
		{
			get { return cosNumberFormat.GetDefaultDouble(PDFNames.C); }
			set { cosNumberFormat[PDFNames.C] = new PDFCosNumber(value); }
		}

		/// <summary>
		/// Gets or sets a value that describes the way to display a number.
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFFractionDisplay FractionDisplay
		{
			get
			{
				PDFFractionDisplay display = PDFFractionDisplay.Decimal;
				// A missing entry reads as "D", so an absent or unrecognised name yields Decimal.
				string valueName = cosNumberFormat.GetDefaultString(PDFNames.F, @"D");
				switch(valueName)
				{
					case @"D":
						display = PDFFractionDisplay.Decimal;
						break;
					case @"F":
						display = PDFFractionDisplay.Fraction;
						break;
					case @"R":
						display = PDFFractionDisplay.Round;
						break;
					case @"T":
						display = PDFFractionDisplay.Truncate;
						break;
				}
				return display;
			}
			set
			{
				// Values outside the four known members leave any existing entry unchanged.
				switch (value)
				{
					case PDFFractionDisplay.Decimal:
						{
							cosNumberFormat[PDFNames.F] = PDFNames.D;
							break;
						}
					case PDFFractionDisplay.Fraction:
						{
							cosNumberFormat[PDFNames.F] = PDFNames.F;
							break;
						}
					case PDFFractionDisplay.Round:
						{
							cosNumberFormat[PDFNames.F] = PDFNames.R;
							break;
						}
					case PDFFractionDisplay.Truncate:
						{
							cosNumberFormat[PDFNames.F] = PDFNames.T;
							break;
						}
					default:
						{
							break;
						}
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of digits of precision the user sees when a number is converted to real-valued text.
		/// This can be between 0 and 5--inclusive--but the product of the precision and the ConversionFactor
		/// should be a multiple of 10 (0.1).
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Value must be a multiple of 10.</exception>
		/// <since>5.1.3.0</since>
		public int Precision
		{
			// Precision and Denominator share the same dictionary entry, so setting one changes
			// what the other returns; -1 means the entry is missing.
			get { return cosNumberFormat.GetDefaultInt(PDFNames.D, -1); }
			set 
			{
				// The check accepts 0, 10, 100 and negative multiples such as -20, but rejects 5
				// (5 % 10 is 5).
				if (value % 10 != 0)
				{
					throw new ArgumentOutOfRangeException(@"Value must be a multiple of 10.");
				}
				else
				{
					cosNumberFormat[PDFNames.D] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value used to approximate a real number Value as a fraction.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> cannot have value zero.</exception>
		/// <since>5.1.3.0</since>
		public int Denominator
		{
			get { return cosNumberFormat.GetDefaultInt(PDFNames.D, -1); }
			set 
			{
				// Zero is rejected; negative values pass and are stored as they are.
				if(value == 0)
				{
					throw new ArgumentOutOfRangeException(@"value cannot have value zero.");
				}
				cosNumberFormat[PDFNames.D] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets a value specifying whether to reduce the fractional value by the greatest common divisor.
		/// </summary>
		/// <since>5.1.3.0</since>
		public bool ReduceFraction
		{
			get { return cosNumberFormat.GetDefaultBoolean(PDFNames.FD); }
			// Written as the shared boolean objects rather than a new number.
			set { cosNumberFormat[PDFNames.FD] = value ? PDFCosBoolean.True : PDFCosBoolean.False; }
		}

		/// <summary>
		/// Gets or sets a value containing the characters that are presented in the string 
		/// to separate the thousands.
		/// </summary>
		/// <since>5.1.3.0</since>
		public string ThousandsSeparator
		{
			get { return cosNumberFormat.GetDefaultString(PDFNames.RT); }
			set
			{
				if (value != null)
				{
					cosNumberFormat[PDFNames.RT] = new PDFCosString(value);
				}
				else
				{
					// Assigning null clears the entry; the same pattern is used for the
					// separators, prefix and suffix.
					cosNumberFormat[PDFNames.RT] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value containing the characters that are presented in the string to 
		/// separate the whole part of the number and its decimal fraction.
		/// </summary>
		public string DecimalSeparator
		{
			get { return cosNumberFormat.GetDefaultString(PDFNames.RD); }
			set
			{
				if (value != null)
				{
					cosNumberFormat[PDFNames.RD] = new PDFCosString(value);
				}
				else
				{
					cosNumberFormat[PDFNames.RD] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the string that is presented before the number is converted to text.
		/// </summary>
		public string Prefix
		{
			get { return cosNumberFormat.GetDefaultString(PDFNames.PS); }
			set
			{
				if (value != null)
				{
					cosNumberFormat[PDFNames.PS] = new PDFCosString(value);
				}
				else
				{
					cosNumberFormat[PDFNames.PS] = null;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the string that is presented after the number is converted to text.
		/// </summary>
		/// <since>5.1.3.0</since>
		public string Suffix
		{
			get { return cosNumberFormat.GetDefaultString(PDFNames.SS); }
			set
			{
				if (value != null)
				{
					cosNumberFormat[PDFNames.SS] = new PDFCosString(value);
				}
				else
				{
					cosNumberFormat[PDFNames.SS] = null;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether add the suffix at the preffix.
		/// </summary>
		public bool DisplayMeasureUnitAsPrefix
		{
			// Only the name "P" counts as prefix; a missing entry defaults to "S", so it reads
			// false.
			get { return cosNumberFormat.GetDefaultString(PDFNames.O, @"S") == @"P"; }
			set { cosNumberFormat[PDFNames.O] = value ? PDFNames.P : PDFNames.S; }
		}

		#endregion -Properties-
	}
}
