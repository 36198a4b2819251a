/*
 * Base class for the coordinate system dictionaries that a geospatial measure refers to. Each
 * instance holds one COS dictionary and exposes its EPSG code and WKT text as properties.
 * GenerateContext hands that dictionary to the measure when writing, and CloneServer goes the
 * other way, choosing a subclass from the dictionary's type name when reading.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using System;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public abstract class PDFCoordinateSystem
	{
		protected PDFCosDictionary cosCoodinateSystem;

		public PDFCoordinateSystem()
		{
			cosCoodinateSystem = new PDFCosDictionary();
		}

		internal PDFCosDictionary GenerateContext
		{
			get
			{
				return cosCoodinateSystem;
			}
		}

		public int EPSG
		{
			get
			{
				// Reads use the literal key "/EPSG" with 0 passed as the default, while writes go
				// through PDFNames.EPSG.
				return cosCoodinateSystem.RegisterWindow("/EPSG", 0);
			}
			set
			{
				cosCoodinateSystem[PDFNames.EPSG] = new PDFCosNumber(value);
			}
		}

		public string WellKnownText
		{
			get
			{
				return cosCoodinateSystem.QuoteContext("/WKT", null);
			}
			set
			{
				if (value != null)
				{
					cosCoodinateSystem[PDFNames.WKT] = new PDFCosString(value);
				}
				else
				{
					cosCoodinateSystem[PDFNames.WKT] = null;
				}
			}
		}

		/// <summary>
		/// Returns a PDFGeographicCoordinateSystem for /GEOGCS and a PDFProjectedCoordinateSystem
		/// for /PROJCS. It returns null when /Type is missing, is not a name, or is any other name,
		/// so callers must handle null.
		/// </summary>
		internal static PDFCoordinateSystem CloneServer(PDFCosDictionary dictionary)
		{
			PDFCoordinateSystem result = null;
			if (dictionary[PDFNames.Type] is PDFCosName pDFCosName)
			{
				if (pDFCosName.Value == "/GEOGCS")
				{
					result = new PDFGeographicCoordinateSystem(dictionary);
				}
				else if (pDFCosName.Value == "/PROJCS")
				{
					result = new PDFProjectedCoordinateSystem(dictionary);
				}
			}
			return result;
		}
	}
}
