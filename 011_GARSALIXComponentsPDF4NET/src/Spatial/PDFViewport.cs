using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Viewport dictionary.
	/// </summary>
	/// <since>5.1.3.0</since>
	public class PDFViewport
	{
		#region -Fields-

		PDFCosDictionary cosViewport;

		PDFStandardRectangle bounds;
		PDFMeasure measure;
		PDFPointData pointData;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new viewport dictionary.
		/// </summary>
		/// <since>5.1.3.0</since>
		public PDFViewport()
		{
			cosViewport = new PDFCosDictionaryContainer();
			
			// set the dictionary type.
			cosViewport[PDFNames.Type] = PDFNames.Viewport;

			//By default, set the bounds to (0, 0, 0, 0).
			Bounds = new PDFStandardRectangle(0, 0, 0, 0);
		}

		/// <summary>
		/// New viewport dictionary based on the given dictionary.
		/// </summary>
		/// <param name="cosViewport">Dictionary to use as the viewport dictionary.</param>
		/// <since>5.1.3.0</since>
		internal PDFViewport(PDFCosDictionary cosViewport)
		{
			this.cosViewport = cosViewport;

			//Load the BBox, Measure and PtData properties.
			//BBox.
			PDFCosArray bbox = cosViewport[PDFNames.BBox] as PDFCosArray;
			if(bbox != null)
			{
				// The rectangle adopts the existing array rather than copying it.
				bounds = new PDFStandardRectangle();
				bounds.COSObject = bbox;
			}
			//Measure.
			PDFCosDictionary cosMeasure = cosViewport[PDFNames.Measure] as PDFCosDictionary;
			if(cosMeasure != null)
			{
				// The concrete measure type is chosen by the factory from the dictionary.
				measure = PDFMeasure.FromCosDictionary(cosMeasure);
			}
			//PtData.
			PDFCosDictionary cosPtData = cosViewport[PDFNames.PtData] as PDFCosDictionary;
			if(cosPtData != null)
			{
				pointData = new PDFPointData(cosPtData);
			}
		}

		#endregion -Constructors-

		#region -Properties-

		/// <summary>
		/// Gets the internal COS dictionary.
		/// </summary>
		/// <since>5.1.3.0</since>
		internal PDFCosDictionary COSObject
		{
			get { return cosViewport; }
		}

		/// <summary>
		/// Gets a <see cref="PDFStandardRectangle"/> describing the bounding rectangle of the viewport
		/// in the default user space.
		/// </summary>
		/// <exception cref="ArgumentNullException">Value cannot be null.</exception>
		public PDFStandardRectangle Bounds
		{
			get { return bounds; }
			set 
			{
				if(value == null)
				{
					throw new ArgumentNullException(@"value");
				}
				bounds = value;
				// The rectangle's array is stored by reference, so later changes to the rectangle
				// show in the dictionary.
				cosViewport[PDFNames.BBox] = bounds.COSObject; 
			}
		}

		/// <summary>
		/// Gets or sets the viewport name.
		/// </summary>
		public string Name
		{
			get { return cosViewport.GetDefaultString(PDFNames.Name); }
			set 
			{
				if (value != null)
				{
					cosViewport[PDFNames.Name] = new PDFCosString(value);
				}
				else
				{
					cosViewport[PDFNames.Name] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the measure dictionary.
		/// </summary>
		public PDFMeasure Measure
		{
			get { return measure; }
			set 
			{ 
				// The cached object and the dictionary entry are updated together so that the
				// getter and the saved document agree.
				measure = value;
				
				if (measure != null)
				{
					cosViewport[PDFNames.Measure] = measure.COSObject;
				}
				else
				{
					cosViewport[PDFNames.Measure] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the point data.
		/// </summary>
		public PDFPointData PointData
		{
			get { return pointData; }
			set 
			{ 
				pointData = value; 
      
        if (pointData != null)
        {
          cosViewport[PDFNames.PtData] = pointData.COSObject;
        }
        else
        {
          cosViewport[PDFNames.PtData] = null;
        }
			}
		}

		#endregion -Properties-
	}
}
