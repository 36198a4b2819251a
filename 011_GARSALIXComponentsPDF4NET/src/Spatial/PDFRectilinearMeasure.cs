using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Rectilinear measurement dictionary.
	/// </summary>
	/// <since>5.1.3.0</since>
	public class PDFRectilinearMeasure : PDFMeasure
	{
		#region -Fields-

		PDFNumberFormatCollection xFormats;
		PDFNumberFormatCollection yFormats;
		PDFNumberFormatCollection distanceFormats;
		PDFNumberFormatCollection areaFormats;
		PDFNumberFormatCollection angleFormats;
		PDFNumberFormatCollection slopeFormats;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new rectilinear measurement dictionary.
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFRectilinearMeasure()
		{
      // Only the subtype is set here; any type entry comes from the base constructor.
      cosMeasure[PDFNames.Subtype] = PDFNames.RL;
		}

		/// <summary>
		/// New rectilinear measurement dictionary based on the given dictionary.
		/// </summary>
		/// <param name="cosMeasure">Dictionary to use as the rectilinear measure dictionary.</param>
		internal PDFRectilinearMeasure(PDFCosDictionary cosMeasure)
		{
      // Each format array the dictionary holds gets its collection; a missing one leaves its
      // getter null.
      this.cosMeasure = cosMeasure;
      PDFCosArray cosFormats = cosMeasure[PDFNames.X] as PDFCosArray;
      if (cosFormats != null) xFormats = new PDFNumberFormatCollection(cosFormats);
      cosFormats = cosMeasure[PDFNames.Y] as PDFCosArray;
      if (cosFormats != null) yFormats = new PDFNumberFormatCollection(cosFormats);
      cosFormats = cosMeasure[PDFNames.D] as PDFCosArray;
      if (cosFormats != null) distanceFormats = new PDFNumberFormatCollection(cosFormats);
      cosFormats = cosMeasure[PDFNames.A] as PDFCosArray;
      if (cosFormats != null) areaFormats = new PDFNumberFormatCollection(cosFormats);
      cosFormats = cosMeasure[PDFNames.T] as PDFCosArray;
      if (cosFormats != null) angleFormats = new PDFNumberFormatCollection(cosFormats);
      cosFormats = cosMeasure[PDFNames.S] as PDFCosArray;
      if (cosFormats != null) slopeFormats = new PDFNumberFormatCollection(cosFormats);
		}

		#endregion -Constructors-
		
		#region -Properties-
		
		/// <summary>
		/// Gets a value indicating the measurement units and the ratio used for graphics space
		/// to text space.
		/// </summary>
		/// <exception cref="ArgumentNullException">value is null</exception>
		public string ScaleRatio 
    {
			get { return cosMeasure.GetDefaultString(PDFNames.R); }
			set 
			{ 
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
				cosMeasure[PDFNames.R] = new PDFCosString(value); 
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing one or more number format
		/// dictionaries representing the X-axis.
		/// </summary>
		/// <exception cref="ArgumentNullException">value is null</exception>
		/// <since>5.1.3.0</since>
		public PDFNumberFormatCollection X 
    {
			get { return xFormats; }
			set 
			{
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
        xFormats = value;
        // The collection's array is stored by reference, so later additions to the collection
        // appear in the dictionary.
        cosMeasure[PDFNames.X] = xFormats.COSObject;
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing zero or more number format
		/// dictionaries representing the Y-axis.
		/// </summary>
		/// <since>5.1.3.0</since>
    public PDFNumberFormatCollection Y
    {
			get { return yFormats; }
			set 
			{ 
				yFormats = value; 
				
				// Y, Angle and Slope accept null and remove their entry; X, Distance and Area
				// reject null.
				if(yFormats != null)
        {
				  cosMeasure[PDFNames.Y] = yFormats.COSObject;
        }
        else
        {
          cosMeasure[PDFNames.Y] = null;
        }
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing zero or more number format
		/// dictionaries representing the key distance.
		/// </summary>
		/// <since>5.1.3.0</since>
    /// <exception cref="ArgumentNullException">value is null.</exception>
    public PDFNumberFormatCollection Distance
    {
			get { return distanceFormats; }
			set
			{ 
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
        distanceFormats = value;
				// Distance is stored under the name D.
				cosMeasure[PDFNames.D] = distanceFormats.COSObject;
			}
		}

		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing zero or more number format
		/// dictionaries representing the geometric area.
		/// </summary>
		/// <since>5.1.3.0</since>
    /// <exception cref="ArgumentNullException">value is null.</exception>
    public PDFNumberFormatCollection Area
		{
			get { return areaFormats; }
			set 
			{ 
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
        areaFormats = value;
        // Area is stored under the name A.
        cosMeasure[PDFNames.A] = areaFormats.COSObject;
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing zero or more number format
		/// dictionaries representing the angles.
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFNumberFormatCollection Angle
		{
			get { return angleFormats; }
			set 
			{ 
				angleFormats = value; 
				if(angleFormats != null)
        {
				  // Angle is stored under the name T.
				  cosMeasure[PDFNames.T] = angleFormats.COSObject;
        }
        else
        {
          cosMeasure[PDFNames.T] = null;
        }
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFNumberFormat"/> array containing zero or more number format
		/// dictionaries representing the slope of the line .
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFNumberFormatCollection Slope
		{
			get { return slopeFormats; }
			set 
			{ 
        slopeFormats = value; 
				if(slopeFormats != null)
        {
								  // Slope is stored under the name S.
								  cosMeasure[PDFNames.S] = slopeFormats.COSObject;
        }
        else
        {
          cosMeasure[PDFNames.S] = null;
        }
			}
		}
		
		/// <summary>
		/// Gets a <see cref="PDFPoint"/> specifying the origin point in PDF graphics space
		/// of the rectangular plot coordinate system.
		/// </summary>
		public PDFPoint Origin
		{
			get 
			{
				PDFPoint origin = null;
				// Origin is read only; arrays of any length other than 2 give null.
				PDFCosArray cosOrigin = cosMeasure[PDFNames.O] as PDFCosArray;

				if (cosOrigin != null)
				{
					double[] coords = cosOrigin.ToArray();

					if (coords.Length == 2)
					{
						origin = new PDFPoint(coords[0], coords[1]);
					}
				}

				return origin;
			}
		}

		/// <summary>
		/// Gets or sets the logarithm base for conversions to and from the longitude-latitude-height coordinate
		/// system  to the derived projected rectilinear coordinate system. (See Guidelines for Using the
		/// Extension for Geospatial, "Converting Between a Projected Coordinate System and Geographic
		/// Coordinates" for more information.)
		/// </summary>
		public double CXY
		{
			// Reads 0 when the entry is missing.
			get { return cosMeasure.GetDefaultDouble(PDFNames.CXY, 0); }
			set { cosMeasure[PDFNames.CXY] = new PDFCosNumber(value); }
		}

		#endregion -Properties-
	}
}
