/*
 * Geospatial measure dictionary, the GEO subtype of PDFMeasure, whose properties read and write
 * entries of the inherited cosMeasure dictionary. Point arrays for bounds, geographic points and
 * local points are stored as flat number arrays with two values per point. The three preferred
 * display units share one three-slot array. The two coordinate systems are kept both as typed
 * wrapper fields and as their dictionaries inside the measure, so the setters update both, and the
 * internal constructor rebuilds the wrappers from a loaded dictionary.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using System;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public class PDFGeospatialMeasure : PDFMeasure
	{
		/// <summary>
		/// Typed wrapper for the GCS entry; the getter returns this field and does not read the
		/// dictionary again.
		/// </summary>
		private PDFCoordinateSystem coordinateSystem;

		private PDFCoordinateSystem displayCoordinateSystem;

		public PDFPoint[] Bounds
		{
			get
			{
				PDFPoint[] array = null;
				// A missing or non-array entry yields null, not an empty array. Values are taken
				// in pairs, so an odd count drops the last number: five numbers give two points.
				if (cosMeasure[PDFNames.Bounds] is PDFCosArray pDFCosArray)
				{
					double[] array2 = pDFCosArray.AllocateBuilder();
					array = new PDFPoint[array2.Length / 2];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = new PDFPoint(array2[2 * i], array2[2 * i + 1]);
					}
				}
				return array;
			}
			set
			{
				// Null removes the entry. A null element inside the array is written as the pair
				// 0, 0 because the new double array starts zeroed.
				if (value != null)
				{
					double[] array = new double[2 * value.Length];
					for (int i = 0; i < value.Length; i++)
					{
						if (value[i] != null)
						{
							array[2 * i] = value[i].X;
							array[2 * i + 1] = value[i].Y;
						}
					}
					cosMeasure[PDFNames.Bounds] = new PDFCosArray(array);
				}
				else
				{
					cosMeasure[PDFNames.Bounds] = null;
				}
			}
		}

		public PDFCoordinateSystem CoordinateSystem
		{
			get
			{
				return coordinateSystem;
			}
			set
			{
				// Unlike DisplayCoordinateSystem, this entry cannot be cleared; null is rejected
				// before either the field or the dictionary changes.
				if (value == null)
				{
					throw new ArgumentNullException("CoordinateSystem");
				}
				coordinateSystem = value;
				// The coordinate system's own dictionary object, taken from GenerateContext, is
				// placed in the measure under GCS.
				cosMeasure[PDFNames.GCS] = coordinateSystem.GenerateContext;
			}
		}

		public PDFCoordinateSystem DisplayCoordinateSystem
		{
			get
			{
				return displayCoordinateSystem;
			}
			set
			{
				displayCoordinateSystem = value;
				// Null clears both the field and the DCS entry.
				if (displayCoordinateSystem != null)
				{
					cosMeasure[PDFNames.DCS] = displayCoordinateSystem.GenerateContext;
				}
				else
				{
					cosMeasure[PDFNames.DCS] = null;
				}
			}
		}

		public PDFPreferredDisplayUnit PreferredDistanceDisplayUnit
		{
			get
			{
				// Metre is returned when PDU is absent, is empty, or holds an unrecognised name in
				// slot 0.
				PDFPreferredDisplayUnit result = PDFPreferredDisplayUnit.Metre;
				if (cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray && pDFCosArray.Length > 0)
				{
					switch (pDFCosArray.GetElementAsString(0))
					{
						case "/M":
							result = PDFPreferredDisplayUnit.Metre;
							break;
						case "/KM":
							result = PDFPreferredDisplayUnit.Kilometre;
							break;
						case "/FT":
							result = PDFPreferredDisplayUnit.Foot;
							break;
						case "/USFT":
							result = PDFPreferredDisplayUnit.USFoot;
							break;
						case "/MI":
							result = PDFPreferredDisplayUnit.Mile;
							break;
						case "/NM":
							result = PDFPreferredDisplayUnit.NauticalMile;
							break;
					}
				}
				return result;
			}
			set
			{
				// The range check relies on the distance units occupying the enum values from
				// Metre to NauticalMile, so area and angular units are rejected here.
				if (value < PDFPreferredDisplayUnit.Metre || value > PDFPreferredDisplayUnit.NauticalMile)
				{
					throw new ArgumentOutOfRangeException("PreferredDistanceDisplayUnit");
				}
				// A missing PDU array is created with the default triple M, SQM, DEG, so the other
				// two slots hold valid units rather than nulls.
				if (!(cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray))
				{
					pDFCosArray = new PDFCosArray();
					pDFCosArray.Add(PDFNames.M);
					pDFCosArray.Add(PDFNames.SQM);
					pDFCosArray.Add(PDFNames.DEG);
					cosMeasure[PDFNames.PDU] = pDFCosArray;
				}
				// A shorter existing array is padded with null objects to three entries so the
				// indexed writes below stay in range. For example, [/KM] becomes [/KM, null, null]
				// before slot 0 is written.
				while (pDFCosArray.Length < 3)
				{
					pDFCosArray.Add(PDFCosNull.AttachPane);
				}
				PDFCosObject value2 = PDFCosNull.AttachPane;
				if (value == PDFPreferredDisplayUnit.Metre)
				{
					value2 = PDFNames.M;
				}
				else if (value == PDFPreferredDisplayUnit.Kilometre)
				{
					value2 = PDFNames.KM;
				}
				else if (value == PDFPreferredDisplayUnit.Foot)
				{
					value2 = PDFNames.FT;
				}
				else if (value == PDFPreferredDisplayUnit.USFoot)
				{
					value2 = PDFNames.USFT;
				}
				else if (value == PDFPreferredDisplayUnit.Mile)
				{
					value2 = PDFNames.MI;
				}
				else if (value == PDFPreferredDisplayUnit.NauticalMile)
				{
					value2 = PDFNames.NM;
				}
				// Only slot 0 changes; the area and angular units in slots 1 and 2 are kept.
				pDFCosArray[0] = value2;
			}
		}

		public PDFPreferredDisplayUnit PreferredAreaDisplayUnit
		{
			get
			{
				// Slot 1 holds the area unit, and SquareMetre is the fallback for an absent array
				// or an unrecognised name.
				PDFPreferredDisplayUnit result = PDFPreferredDisplayUnit.SquareMetre;
				if (cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray && pDFCosArray.Length > 0)
				{
					switch (pDFCosArray.GetElementAsString(1))
					{
						case "/SQM":
							result = PDFPreferredDisplayUnit.SquareMetre;
							break;
						case "/HA":
							result = PDFPreferredDisplayUnit.Hectare;
							break;
						case "/SQKM":
							result = PDFPreferredDisplayUnit.SquareKilometre;
							break;
						case "/SQFT":
							result = PDFPreferredDisplayUnit.SquareUSFoot;
							break;
						case "/A":
							result = PDFPreferredDisplayUnit.Acre;
							break;
						case "/SQMI":
							result = PDFPreferredDisplayUnit.SquareMile;
							break;
					}
				}
				return result;
			}
			set
			{
				// Only values from SquareMetre to SquareMile in enum order pass. The array
				// creation and padding below mirror the distance setter.
				if (value < PDFPreferredDisplayUnit.SquareMetre || value > PDFPreferredDisplayUnit.SquareMile)
				{
					throw new ArgumentOutOfRangeException("PreferredAreaDisplayUnit");
				}
				if (!(cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray))
				{
					pDFCosArray = new PDFCosArray();
					pDFCosArray.Add(PDFNames.M);
					pDFCosArray.Add(PDFNames.SQM);
					pDFCosArray.Add(PDFNames.DEG);
					cosMeasure[PDFNames.PDU] = pDFCosArray;
				}
				while (pDFCosArray.Length < 3)
				{
					pDFCosArray.Add(PDFCosNull.AttachPane);
				}
				PDFCosObject value2 = PDFCosNull.AttachPane;
				if (value == PDFPreferredDisplayUnit.SquareMetre)
				{
					value2 = PDFNames.SQM;
				}
				else if (value == PDFPreferredDisplayUnit.Hectare)
				{
					value2 = PDFNames.HA;
				}
				else if (value == PDFPreferredDisplayUnit.SquareKilometre)
				{
					value2 = PDFNames.SQKM;
				}
				else if (value == PDFPreferredDisplayUnit.SquareUSFoot)
				{
					value2 = PDFNames.SQFT;
				}
				else if (value == PDFPreferredDisplayUnit.Acre)
				{
					value2 = PDFNames.A;
				}
				else if (value == PDFPreferredDisplayUnit.SquareMile)
				{
					value2 = PDFNames.SQMI;
				}
				// Writes slot 1 only, leaving the distance and angular units unchanged.
				pDFCosArray[1] = value2;
			}
		}

		public PDFPreferredDisplayUnit PreferredAngularDisplayUnit
		{
			get
			{
				// Slot 2 holds the angular unit; only /DEG and /GRD are recognised, and Degree is
				// the fallback.
				PDFPreferredDisplayUnit result = PDFPreferredDisplayUnit.Degree;
				if (cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray && pDFCosArray.Length > 0)
				{
					switch (pDFCosArray.GetElementAsString(2))
					{
						case "/DEG":
							result = PDFPreferredDisplayUnit.Degree;
							break;
						case "/GRD":
							result = PDFPreferredDisplayUnit.Grad;
							break;
					}
				}
				return result;
			}
			set
			{
				if (value < PDFPreferredDisplayUnit.Degree || value > PDFPreferredDisplayUnit.Grad)
				{
					throw new ArgumentOutOfRangeException("PreferredAngularDisplayUnit");
				}
				if (!(cosMeasure[PDFNames.PDU] is PDFCosArray pDFCosArray))
				{
					pDFCosArray = new PDFCosArray();
					pDFCosArray.Add(PDFNames.M);
					pDFCosArray.Add(PDFNames.SQM);
					pDFCosArray.Add(PDFNames.DEG);
					cosMeasure[PDFNames.PDU] = pDFCosArray;
				}
				while (pDFCosArray.Length < 3)
				{
					pDFCosArray.Add(PDFCosNull.AttachPane);
				}
				PDFCosObject value2 = PDFCosNull.AttachPane;
				if (value == PDFPreferredDisplayUnit.Degree)
				{
					value2 = PDFNames.DEG;
				}
				else if (value == PDFPreferredDisplayUnit.Grad)
				{
					value2 = PDFNames.GRD;
				}
				// Writes slot 2 only, leaving the distance and area units unchanged.
				pDFCosArray[2] = value2;
			}
		}

		public PDFPoint[] GeographicPoints
		{
			get
			{
				PDFPoint[] array = null;
				if (cosMeasure[PDFNames.GPTS] is PDFCosArray pDFCosArray)
				{
					double[] array2 = pDFCosArray.AllocateBuilder();
					array = new PDFPoint[array2.Length / 2];
					for (int i = 0; i < array.Length; i++)
					{
						// Stored pairs are in Y, X order, so the first number of each pair becomes
						// the point's Y and the second its X. For example, the stored array [45,
						// 10] reads back as X = 10, Y = 45.
						array[i] = new PDFPoint(array2[2 * i + 1], array2[2 * i]);
					}
				}
				return array;
			}
			set
			{
				// Null is rejected rather than removing GPTS, unlike Bounds and LocalPoints.
				if (value == null)
				{
					throw new ArgumentNullException("GeographicPoints");
				}
				double[] array = new double[2 * value.Length];
				for (int i = 0; i < value.Length; i++)
				{
					if (value[i] != null)
					{
						// Each point is written Y first, the reverse of the getter's read, so a
						// round trip restores the original X and Y.
						array[2 * i] = value[i].Y;
						array[2 * i + 1] = value[i].X;
					}
				}
				cosMeasure[PDFNames.GPTS] = new PDFCosArray(array);
			}
		}

		public PDFPoint[] LocalPoints
		{
			get
			{
				PDFPoint[] array = null;
				if (cosMeasure[PDFNames.LPTS] is PDFCosArray pDFCosArray)
				{
					double[] array2 = pDFCosArray.AllocateBuilder();
					array = new PDFPoint[array2.Length / 2];
					for (int i = 0; i < array.Length; i++)
					{
						// Local points keep X, Y order, the same layout as Bounds.
						array[i] = new PDFPoint(array2[2 * i], array2[2 * i + 1]);
					}
				}
				return array;
			}
			set
			{
				if (value != null)
				{
					double[] array = new double[2 * value.Length];
					for (int i = 0; i < value.Length; i++)
					{
						if (value[i] != null)
						{
							array[2 * i] = value[i].X;
							array[2 * i + 1] = value[i].Y;
						}
					}
					cosMeasure[PDFNames.LPTS] = new PDFCosArray(array);
				}
				else
				{
					cosMeasure[PDFNames.LPTS] = null;
				}
			}
		}

		public PDFGeospatialMeasure()
		{
			// The base constructor has already created the dictionary with Type Measure. This adds
			// the GEO subtype that ConnectQueue checks on load.
			cosMeasure[PDFNames.Subtype] = PDFNames.GEO;
		}

		internal PDFGeospatialMeasure(PDFCosDictionary dictionary)
		{
			// The loaded dictionary replaces the fresh one made by the base constructor, so every
			// property reads the document's entries.
			cosMeasure = dictionary;
			if (dictionary[PDFNames.GCS] is PDFCosDictionary gcsDictionary)
			{
				// CloneServer returns null for an unknown type name, so a wrapper field can stay
				// null even when the entry exists.
				coordinateSystem = PDFCoordinateSystem.CloneServer(gcsDictionary);
			}
			if (dictionary[PDFNames.DCS] is PDFCosDictionary dcsDictionary)
			{
				displayCoordinateSystem = PDFCoordinateSystem.CloneServer(dcsDictionary);
			}
		}
	}
}
