using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Point dictionary that specifies more information associated with
	/// the sample data.
	/// </summary>
	/// <since>5.1.3.0</since>
	public class PDFPointData
	{
		#region -Fields-

		PDFCosDictionary cosPointData;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new point dictionary.
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFPointData()
		{
			cosPointData = new PDFCosDictionaryContainer();
			// set the dictionary type.
			cosPointData[PDFNames.Type] = PDFNames.PtData;
			// New point data is always of subtype Cloud; wrapped dictionaries keep whatever
			// subtype they carry.
			cosPointData[PDFNames.Subtype] = PDFNames.Cloud;
		}

		/// <summary>
		/// New point dictionary based on the given dictionary.
		/// </summary>
		/// <param name="cosPointData">Dictionary to use as the point dictionary.</param>
		/// <since>5.1.3.0</since>
		internal PDFPointData(PDFCosDictionary cosPointData)
		{
			this.cosPointData = cosPointData;
		}

		#endregion -Constructors-

		#region -Properties-

		/// <summary>
		/// Gets the internal COS dictionary.
		/// </summary>
		/// <since>5.1.3.0</since>
		internal PDFCosDictionary COSObject
		{
			get { return cosPointData; }
		}
		
		/// <summary>
		/// Gets or sets a <see cref="PDFPointDataType"/> array of point data type.
		/// </summary>
		/// <exception cref="ArgumentNullException">Value cannot be null.</exception>
		public PDFPointDataType[] PointTypes
		{
			get 
			{
				PDFPointDataType[] dataTypes = null;
				
				PDFCosArray cosDataTypes = cosPointData[PDFNames.Names] as PDFCosArray;

				if (cosDataTypes != null)
				{
					// The result has one slot per name; unknown names leave that slot at the
					// enum's default value.
					dataTypes = new PDFPointDataType[cosDataTypes.Length];

					for (int i = 0; i < dataTypes.Length; i++)
					{
						string valueName = cosDataTypes.GetElementAsString(i);
						switch (valueName)
						{
							case @"LAT":
								dataTypes[i] = PDFPointDataType.Latitude;
								break;
							case @"LON":
								dataTypes[i] = PDFPointDataType.Longitude;
								break;
							case @"ALT":
								dataTypes[i] = PDFPointDataType.Altitude;
								break;
						}
					}
				}
				
				// Null, not an empty array, when the entry is missing.
				return dataTypes; 
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(@"value");
				}

				PDFCosArray dataTypes = new PDFCosArray();

				for (int i = 0; i < value.Length; i++)
				{
					// Unknown enum values are dropped, so the stored array can be shorter than the
					// input.
					switch (value[i])
					{
						case PDFPointDataType.Latitude:
							{
								dataTypes.Add(PDFNames.LAT);
								break;
							}
						case PDFPointDataType.Longitude:
							{
								dataTypes.Add(PDFNames.LON);
								break;
							}
						case PDFPointDataType.Altitude:
							{
								dataTypes.Add(PDFNames.ALT);
								break;
							}
						default:
							{
								break;
							}
					}
				}

				cosPointData[PDFNames.Names] = dataTypes;
			}
		}
		
		/// <summary>
		/// Gets or sets a 2 dimensional double array of point data.
		/// </summary>
		/// <since>5.1.3.0</since>
		/// <exception cref="ArgumentNullException">Value cannot be null.</exception>
		public double[][] ExtendedPoints
		{
			get 
			{
				double[][] points = null;
				
				PDFCosArray xpts = cosPointData[PDFNames.XPTS] as PDFCosArray;
				if (xpts != null)
				{
					points = new double[xpts.Length][];
					for (int i = 0; i < xpts.Length; i++)
					{
						PDFCosArray point = xpts[i] as PDFCosArray;
						if (point != null)
						{
							// A row that is not an array stays null in the result.
							points[i] = point.ToArray();
						}
					}
				}
				return points; 
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(@"value");
				}

				// The new array is attached before filling, and it replaces the old one even if
				// every row is null.
				PDFCosArray xpts = new PDFCosArray();
				cosPointData[PDFNames.XPTS] = xpts;

				for (int i = 0; i < value.Length; i++)
				{
					double[] point = value[i];
					// Null rows are skipped, so the stored row count can be smaller than
					// value.Length and later indices shift down.
					if (point != null)
					{
						xpts.Add(new PDFCosArray(point));
					}
				}
			}
		}

		#endregion -Properties-
	}
}
