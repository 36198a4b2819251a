/*
 * Number format dictionary wrapper in which each property reads or writes one key of
 * cosNumberFormat, and each getter supplies its own fallback. A new instance creates a dictionary
 * typed NumberFormat, while the internal constructor adopts a loaded one. CloneServer hands the
 * dictionary out so a collection can place it in its array.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public class PDFNumberFormat
	{
		private PDFCosDictionary cosNumberFormat;

		public string MeasureUnit
		{
			get
			{
				return cosNumberFormat.QuoteContext("/U", null);
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("MeasureUnit");
				}
				// Null is rejected, so the unit entry can be replaced but not removed.
				cosNumberFormat[PDFNames.U] = new PDFCosString(value);
			}
		}

		public double ConversionFactor
		{
			get
			{
				// 0.0 is the fallback passed for a missing /C entry.
				return cosNumberFormat.ProcessStub("/C", 0.0);
			}
			set
			{
				cosNumberFormat[PDFNames.C] = new PDFCosNumber(value);
			}
		}

		public PDFFractionDisplay FractionDisplay
		{
			get
			{
				PDFFractionDisplay result = PDFFractionDisplay.Decimal;
				// QuoteContext is given "/D" as its fallback. Any value other than /F, /R or /T,
				// including /D itself, maps to Decimal.
				switch (cosNumberFormat.QuoteContext("/F", "/D"))
				{
					case "/F":
						result = PDFFractionDisplay.Fraction;
						break;
					case "/R":
						result = PDFFractionDisplay.Round;
						break;
					case "/T":
						result = PDFFractionDisplay.Truncate;
						break;
				}
				return result;
			}
			set
			{
				// An enum value outside these four cases leaves /F unchanged rather than throwing.
				switch (value)
				{
					case PDFFractionDisplay.Decimal:
						cosNumberFormat[PDFNames.F] = PDFNames.D;
						break;
					case PDFFractionDisplay.Fraction:
						cosNumberFormat[PDFNames.F] = PDFNames.F;
						break;
					case PDFFractionDisplay.Round:
						cosNumberFormat[PDFNames.F] = PDFNames.R;
						break;
					case PDFFractionDisplay.Truncate:
						cosNumberFormat[PDFNames.F] = PDFNames.T;
						break;
				}
			}
		}

		public int Precision
		{
			get
			{
				// Precision and Denominator share the /D key, so setting one overwrites the other;
				// -1 is the fallback when /D is absent.
				return cosNumberFormat.RegisterWindow("/D", -1);
			}
			set
			{
				// Only multiples of ten pass, such as 10 or 100. 0 passes too because 0 % 10 is 0,
				// while 5 or 15 throw.
				if (value % 10 != 0)
				{
					throw new ArgumentOutOfRangeException("Precision");
				}
				cosNumberFormat[PDFNames.D] = new PDFCosNumber(value);
			}
		}

		public int Denominator
		{
			get
			{
				return cosNumberFormat.RegisterWindow("/D", -1);
			}
			set
			{
				// Only zero is rejected; negative denominators are written as given.
				if (value == 0)
				{
					throw new ArgumentOutOfRangeException("Denominator");
				}
				cosNumberFormat[PDFNames.D] = new PDFCosNumber(value);
			}
		}

		public bool ReduceFraction
		{
			get
			{
				return cosNumberFormat.DisposePartition("/FD", false);
			}
			set
			{
				// Stored as a PDF boolean, with false as the fallback when /FD is absent.
				cosNumberFormat[PDFNames.FD] = ((!value) ? PDFCosBoolean.False : PDFCosBoolean.True);
			}
		}

		public string ThousandsSeparator
		{
			get
			{
				return cosNumberFormat.QuoteContext("/RT", null);
			}
			set
			{
				// Null clears the entry; DecimalSeparator, Prefix and Suffix follow the same
				// pattern.
				if (value != null)
				{
					cosNumberFormat[PDFNames.RT] = new PDFCosString(value);
				}
				else
				{
					cosNumberFormat[PDFNames.RT] = null;
				}
			}
		}

		public string DecimalSeparator
		{
			get
			{
				return cosNumberFormat.QuoteContext("/RD", null);
			}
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

		public string Prefix
		{
			get
			{
				return cosNumberFormat.QuoteContext("/PS", null);
			}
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

		public string Suffix
		{
			get
			{
				return cosNumberFormat.QuoteContext("/SS", null);
			}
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

		public bool DisplayMeasureUnitAsPrefix
		{
			get
			{
				// True only when /O is /P; with "/S" passed as the fallback, a missing entry reads
				// as false.
				return cosNumberFormat.QuoteContext("/O", "/S") == "/P";
			}
			set
			{
				cosNumberFormat[PDFNames.O] = ((!value) ? PDFNames.S : PDFNames.P);
			}
		}

		public PDFNumberFormat()
		{
			cosNumberFormat = new PDFCosDictionaryContainer();
			cosNumberFormat[PDFNames.Type] = PDFNames.NumberFormat;
		}

		internal PDFNumberFormat(PDFCosDictionary dictionary)
		{
			cosNumberFormat = dictionary;
		}

		internal PDFCosDictionary CloneServer
		{
			get
			{
				return cosNumberFormat;
			}
		}
	}
}
