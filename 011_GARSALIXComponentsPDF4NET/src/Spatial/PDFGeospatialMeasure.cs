/*
 * Presents a geospatial measure dictionary as typed properties: bounds, geographic and local point
 * lists, the measurement and display coordinate systems, and three preferred display units. Most
 * properties read or write entries of the inherited cosMeasure dictionary directly. The two
 * coordinate systems are different: they are cached in fields when the measure is built from a
 * parsed dictionary, and their setters write through to the dictionary. Point lists are kept as
 * flat number arrays of pairs, and the three display units share one PDU array whose slots 0, 1
 * and 2 hold the distance, area and angular units.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Spatial
{
    /// <summary>
    /// Represents the numbers for a geospatial rectilinear measurement.
    /// </summary>
    public class PDFGeospatialMeasure : PDFMeasure
    {
        /// <summary>
        /// Cached measurement coordinate system, filled from the GCS entry when parsing or by the
        /// CoordinateSystem setter.
        /// </summary>
        private PDFCoordinateSystem coordinateSystem;

        /// <summary>
        /// Cached display coordinate system, filled from the DCS entry when parsing; it may stay
        /// null.
        /// </summary>
        private PDFCoordinateSystem displayCoordinateSystem;

        public PDFGeospatialMeasure()
        {
            // The base constructor has already created the dictionary and set its Type, so only
            // the subtype is added here.
            cosMeasure[PDFNames.Subtype] = PDFNames.GEO;
        }

        internal PDFGeospatialMeasure(PDFCosDictionary cosObject)
        {
            // The fresh dictionary made by the base constructor is replaced by the parsed one, so
            // every later property write edits the parsed dictionary.
            cosMeasure = cosObject;
            // A missing GCS entry, or one that is not a dictionary, leaves the field null. A
            // dictionary with an unrecognised Type also yields null from FromCosObject.
            PDFCosDictionary cosCoordinateSystem = cosObject[PDFNames.GCS] as PDFCosDictionary;
            if (cosCoordinateSystem != null)
            {
                coordinateSystem = PDFCoordinateSystem.FromCosObject(cosCoordinateSystem);
            }

            // The same lookup for the display coordinate system, reusing the local variable.
            cosCoordinateSystem = cosObject[PDFNames.DCS] as PDFCosDictionary;
            if (cosCoordinateSystem != null)
            {
                displayCoordinateSystem = PDFCoordinateSystem.FromCosObject(cosCoordinateSystem);
            }
        }

        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        public PDFPoint[] Bounds
        {
            get
            {
                PDFPoint[] points = null;
                // Bounds are read as a flat number array in x, y order.
                PDFCosArray cosPoints = cosMeasure[PDFNames.Bounds]
                    as PDFCosArray;
                if (cosPoints != null)
                {
                    double[] numbers = cosPoints.Search();
                    // Integer division drops an odd trailing number: five numbers give two points,
                    // built from indexes 0,1 and 2,3, and the fifth is ignored.
                    points = new PDFPoint[numbers.Length / 2];
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i] = new PDFPoint(numbers[2 * i], numbers[2 * i + 1]);
                    }
                }
                return points;
            }
            set
            {
                if (value != null)
                {
                    // Each point takes two slots, x then y. A null point leaves both slots at
                    // their default 0, so it is written as the point (0, 0) and keeps later points
                    // at their positions.
                    double[] numbers = new double[2 * value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] != null)
                        {
                            numbers[2 * i] = value[i].X;
                            numbers[2 * i + 1] = value[i].Y;
                        }
                    }
                    cosMeasure[
                        PDFNames.Bounds] = new PDFCosArray(numbers);
                }
                else
                {
                    // Assigning null stores null under the Bounds key instead of an array.
                    cosMeasure[PDFNames.Bounds] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the measurement coordinate system.
        /// </summary>
        public PDFCoordinateSystem CoordinateSystem
        {
            get
            {
                return coordinateSystem;
            }
            set
            {
                // Unlike the display coordinate system, a null measurement system is rejected.
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(22309));
                }
                coordinateSystem = value;
                // Both the cached field and the dictionary entry are updated, so the getter and
                // the stored dictionary refer to the same coordinate system.
                cosMeasure[PDFNames.GCS] = coordinateSystem.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the display coordinate system.
        /// </summary>
        public PDFCoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                return displayCoordinateSystem;
            }
            set
            {
                // Null is accepted here and stored as null under the DCS key.
                displayCoordinateSystem = value;
                if (displayCoordinateSystem != null)
                {
                    cosMeasure[PDFNames.DCS] = displayCoordinateSystem.CosDictionary;
                }
                else
                {
                    cosMeasure[PDFNames.DCS] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets a PDFPreferredDisplayUnit
        /// indicating the preferred display unit for distance measurements.
        /// </summary>
        public PDFPreferredDisplayUnit PreferredDistanceDisplayUnit
        {
            get
            {
                // Metre is returned when the PDU array is missing or empty, or when its first
                // entry matches none of the six cases.
                PDFPreferredDisplayUnit distanceDisplayUnit = PDFPreferredDisplayUnit.Metre;
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                    as PDFCosArray;
                if (displayUnits != null)
                {
                    if (displayUnits.Length > 0)
                    {
                        // Slot 0 of the shared unit array holds the distance unit.
                        string unit = displayUnits.GetElementAsString(0);
                        if (unit == TreeNodeStack.SortEmulator(22342))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.Metre;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22347))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.Kilometre;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22354))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.Foot;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22361))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.USFoot;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22372))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.Mile;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22379))
                        {
                            distanceDisplayUnit = PDFPreferredDisplayUnit.NauticalMile;
                        }
                    }
                }
                return distanceDisplayUnit;
            }
            set
            {
                // The range test depends on the enum declaring the distance units in order from
                // Metre to NauticalMile. A value outside that range throws before the array is
                // touched.
                if (value < PDFPreferredDisplayUnit.Metre || value > PDFPreferredDisplayUnit.NauticalMile)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(22386));
                }
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                    as PDFCosArray;
                // A missing array is created with defaults for all three slots (M, SQM, DEG), so
                // setting one unit leaves meaningful values in the other two.
                if (displayUnits == null)
                {
                    displayUnits = new PDFCosArray();
                    displayUnits.Add(PDFNames.M);
                    displayUnits.Add(PDFNames.SQM);
                    displayUnits.Add(PDFNames.DEG);
                    cosMeasure[PDFNames.PDU] = displayUnits;
                }
                // A shorter existing array is padded with nulls so the indexed write below stays
                // in range; for example, [KM] becomes [KM, null, null].
                while (displayUnits.Length < 3)
                {
                    displayUnits.Add(PDFCosNull.SortVector);
                }

                // Stays the null object if none of the cases below matches.
                PDFCosObject aUnit = PDFCosNull.SortVector;
                if (value == PDFPreferredDisplayUnit.Metre)
                {
                    aUnit = PDFNames.M;
                }
                else if (value == PDFPreferredDisplayUnit.Kilometre)
                {
                    aUnit = PDFNames.KM;
                }
                else if (value == PDFPreferredDisplayUnit.Foot)
                {
                    aUnit = PDFNames.FT;
                }
                else if (value == PDFPreferredDisplayUnit.USFoot)
                {
                    aUnit = PDFNames.USFT;
                }
                else if (value == PDFPreferredDisplayUnit.Mile)
                {
                    aUnit = PDFNames.MI;
                }
                else if (value == PDFPreferredDisplayUnit.NauticalMile)
                {
                    aUnit = PDFNames.NM;
                }

                // Only slot 0 is replaced; the area and angle slots keep whatever they held.
                displayUnits[0] = aUnit;
            }
        }

        /// <summary>
        /// Gets or sets a PDFPreferredDisplayUnit
        /// indicating the preferred display unit for area measurements.
        /// </summary>
        public PDFPreferredDisplayUnit PreferredAreaDisplayUnit
        {
            get
            {
                // SquareMetre is returned when the array is missing or its area entry matches none
                // of the six cases.
                PDFPreferredDisplayUnit areaDisplayUnit = PDFPreferredDisplayUnit.SquareMetre;
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                    as PDFCosArray;
                if (displayUnits != null)
                {
                    if (displayUnits.Length > 0)
                    {
                        // Slot 1 of the shared array holds the area unit.
                        string unit = displayUnits.GetElementAsString(1);
                        if (unit == TreeNodeStack.SortEmulator(22443))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.SquareMetre;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22452))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.Hectare;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22459))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.SquareKilometre;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22470))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.SquareUSFoot;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(947))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.Acre;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22481))
                        {
                            areaDisplayUnit = PDFPreferredDisplayUnit.SquareMile;
                        }
                    }
                }
                return areaDisplayUnit;
            }
            set
            {
                // The range test depends on the enum declaring the area units in order from
                // SquareMetre to SquareMile.
                if (value < PDFPreferredDisplayUnit.SquareMetre || value > PDFPreferredDisplayUnit.SquareMile)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(22492));
                }
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                                    as PDFCosArray;
                // The same default creation and padding as the distance setter, so any of the
                // three unit setters can run first on a measure without a PDU array.
                if (displayUnits == null)
                {
                    displayUnits = new PDFCosArray();
                    displayUnits.Add(PDFNames.M);
                    displayUnits.Add(PDFNames.SQM);
                    displayUnits.Add(PDFNames.DEG);
                    cosMeasure[PDFNames.PDU] = displayUnits;
                }
                while (displayUnits.Length < 3)
                {
                    displayUnits.Add(PDFCosNull.SortVector);
                }

                PDFCosObject aUnit = PDFCosNull.SortVector;
                if (value == PDFPreferredDisplayUnit.SquareMetre)
                {
                    aUnit = PDFNames.SQM;
                }
                else if (value == PDFPreferredDisplayUnit.Hectare)
                {
                    aUnit = PDFNames.HA;
                }
                else if (value == PDFPreferredDisplayUnit.SquareKilometre)
                {
                    aUnit = PDFNames.SQKM;
                }
                else if (value == PDFPreferredDisplayUnit.SquareUSFoot)
                {
                    aUnit = PDFNames.SQFT;
                }
                else if (value == PDFPreferredDisplayUnit.Acre)
                {
                    aUnit = PDFNames.A;
                }
                else if (value == PDFPreferredDisplayUnit.SquareMile)
                {
                    aUnit = PDFNames.SQMI;
                }

                // Only slot 1 is replaced; the distance and angle slots are left as they are.
                displayUnits[1] = aUnit;
            }
        }

        /// <summary>
        /// Gets or sets a PDFPreferredDisplayUnit
        /// indicating the preferred display unit for angular measurements.
        /// </summary>
        public PDFPreferredDisplayUnit PreferredAngularDisplayUnit
        {
            get
            {
                // Degree is returned when the array is missing or its angular entry matches
                // neither case.
                PDFPreferredDisplayUnit angularDisplayUnit = PDFPreferredDisplayUnit.Degree;
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                    as PDFCosArray;
                if (displayUnits != null)
                {
                    if (displayUnits.Length > 0)
                    {
                        // Slot 2 of the shared array holds the angular unit.
                        string unit = displayUnits.GetElementAsString(2);
                        if (unit == TreeNodeStack.SortEmulator(22541))
                        {
                            angularDisplayUnit = PDFPreferredDisplayUnit.Degree;
                        }
                        else if (unit == TreeNodeStack.SortEmulator(22550))
                        {
                            angularDisplayUnit = PDFPreferredDisplayUnit.Grad;
                        }
                    }
                }
                return angularDisplayUnit;
            }
            set
            {
                // Only values in the enum range from Degree to Grad are accepted.
                if (value < PDFPreferredDisplayUnit.Degree || value > PDFPreferredDisplayUnit.Grad)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(22559));
                }
                PDFCosArray displayUnits = cosMeasure[PDFNames.PDU]
                                    as PDFCosArray;
                // Defaults and padding match the other two unit setters, so slot 2 always exists
                // before the write.
                if (displayUnits == null)
                {
                    displayUnits = new PDFCosArray();
                    displayUnits.Add(PDFNames.M);
                    displayUnits.Add(PDFNames.SQM);
                    displayUnits.Add(PDFNames.DEG);
                    cosMeasure[PDFNames.PDU] = displayUnits;
                }
                while (displayUnits.Length < 3)
                {
                    displayUnits.Add(PDFCosNull.SortVector);
                }

                PDFCosObject aUnit = PDFCosNull.SortVector;
                if (value == PDFPreferredDisplayUnit.Degree)
                {
                    aUnit = PDFNames.DEG;
                }
                else if (value == PDFPreferredDisplayUnit.Grad)
                {
                    aUnit = PDFNames.GRD;
                }

                // Only slot 2 is replaced; the distance and area slots are left as they are.
                displayUnits[2] = aUnit;
            }
        }

        /// <summary>
        /// Gets or sets geographical coordinate pairs.
        /// </summary>
        public PDFPoint[] GeographicPoints
        {
            get
            {
                PDFPoint[] points = null;
                // Pairs here are stored y first, then x, which is the reverse of Bounds and
                // LocalPoints.
                PDFCosArray cosPoints = cosMeasure[PDFNames.GPTS]
                                    as PDFCosArray;
                if (cosPoints != null)
                {
                    double[] numbers = cosPoints.Search();
                    // As with Bounds, an odd trailing number is dropped by the integer division.
                    points = new PDFPoint[numbers.Length / 2];
                    for (int i = 0; i < points.Length; i++)
                    {
                        // Swaps each pair back: stored numbers [45, 10] give a point with X 10 and
                        // Y 45.
                        points[i] = new PDFPoint(numbers[2 * i + 1], numbers[2 * i]);
                    }
                }
                return points;
            }
            set
            {
                // Unlike Bounds and LocalPoints, null is rejected rather than clearing the entry.
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(22614));
                }
                // Writes Y before X, so a point with X 10 and Y 45 becomes [45, 10]. A null point
                // leaves both slots at 0.
                double[] numbers = new double[2 * value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] != null)
                    {
                        numbers[2 * i] = value[i].Y;
                        numbers[2 * i + 1] = value[i].X;
                    }
                }
                cosMeasure[
                    PDFNames.GPTS] = new PDFCosArray(numbers);
            }
        }

        /// <summary>
        /// Gets or sets the geographic coordinate pairs in the display coordinate
        /// system.
        /// </summary>
        public PDFPoint[] LocalPoints
        {
            get
            {
                PDFPoint[] points = null;
                // Local points use x, y order, like Bounds.
                PDFCosArray cosPoints = cosMeasure[PDFNames.LPTS]
                    as PDFCosArray;
                if (cosPoints != null)
                {
                    double[] numbers = cosPoints.Search();
                    // Integer division drops an odd trailing number, as in the other point
                    // getters.
                    points = new PDFPoint[numbers.Length / 2];
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i] = new PDFPoint(numbers[2 * i], numbers[2 * i + 1]);
                    }
                }
                return points;
            }
            set
            {
                // A null list stores null under the LPTS key; otherwise null points are written as
                // (0, 0).
                if (value != null)
                {
                    double[] numbers = new double[2 * value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] != null)
                        {
                            numbers[2 * i] = value[i].X;
                            numbers[2 * i + 1] = value[i].Y;
                        }
                    }
                    cosMeasure[
                        PDFNames.LPTS] = new PDFCosArray(numbers);
                }
                else
                {
                    cosMeasure[PDFNames.LPTS] = null;
                }
            }
        }
    }
}
