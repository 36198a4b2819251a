/*
 * Keeps a closed polygon annotation in its PDF dictionary: the vertices live in /Vertices, the
 * hatch settings under GARSALIX-prefixed keys, the interior color in /PIC and the border style in
 * /BS. Setting Points rewrites /Vertices, drops any cached display-space data and recomputes /Rect
 * as the vertex bounding box padded by twice the border width. DisplayPoints goes through the
 * page's coordinate conversion when a page is attached. Without a page it stores display-space
 * vertices and a padded rectangle under GARSALIX:DisplayVertices and DisplayRect.
 * PrepareForCopyPaste and RestoreDisplayPoints use that storage to carry positions across a copy,
 * and a border PropertyChanged handler rebuilds /Rect when the width changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Runtime.Serialization;
using AnnotationAppearance;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// Represents a closed polygon with arbitrary size and number of sides.
	/// </summary>
	[Serializable]
	public class PDFPolygonAnnotation : PDFMarkupAnnotation, ISerializable
	{
		/// <summary>
		/// Border wrapper whose PropertyChanged event is wired to Borders_PropertyChanged; the
		/// Border setter keeps that subscription and the /BS entry in step with this field.
		/// </summary>
		private PDFAnnotationBorder borders;

		/// <summary>
		/// Constructor for a new polygon annotation.
		/// </summary>
		public PDFPolygonAnnotation()
		{
            // /Vertices starts as an empty array, so Points returns a zero-length array rather
            // than null until vertices are set.
            InternalDictionary.SetNameEntry("/Subtype", "/Polygon");
            InternalDictionary["/Vertices"] = new PDFArray();

            // set the default properties
            Border = new PDFAnnotationBorder();
            Color = new PDFRgbColor(255, 0, 0);
            annotationType = PDFAnnotationType.Polygon;
            isResizable = false;
		}

		/// <summary>
		/// Internal constructor for a new polygon annotation.
		/// </summary>
		/// <param name="obj">PDF primitive object.</param>
		internal PDFPolygonAnnotation(PDFCosObject obj)
			: base(obj)
		{
			// A loaded annotation rebuilds its border wrapper from an existing /BS dictionary;
			// when /BS is absent, borders stays null and the rectangle code uses a border width of
			// 0.
			PDFDictionary borderStyleDict = InternalDictionary.GetDictionary("/BS", null);
			if (borderStyleDict != null)
			{
				borders = new PDFAnnotationBorder(borderStyleDict);
				borders.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Borders_PropertyChanged);
			}
            annotationType = PDFAnnotationType.Polygon;
            isResizable = false;
		}

        /// <summary>
        /// Constructor required by the ISerializable interface.
        /// </summary>
        /// <param name="info">SerializationInfo object.</param>
        /// <param name="context">StreamingContext object.</param>
        protected PDFPolygonAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            annotationType = PDFAnnotationType.Polygon;
            // The base class restores the dictionary first, so the border wrapper can be rebuilt
            // from /BS exactly as in the loading constructor.
            PDFDictionary borderStyleDict = InternalDictionary.GetDictionary("/BS", null);
            if (borderStyleDict != null)
            {
                borders = new PDFAnnotationBorder(borderStyleDict);
                borders.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Borders_PropertyChanged);
            }
            isResizable = false;
        }

        /// <summary>
        /// Hatch type property.
        /// </summary>
        public PDFHatchType HatchType
        {
            get
            {
                PDFHatchType hatchType = PDFHatchType.None;
                // The value is stored as a name with a leading slash; an empty string means no
                // hatch was ever set.
                string sHatchType = InternalDictionary.GetText("/GARSALIX:HatchType", "");
                if (sHatchType.Length > 0)
                {
                    sHatchType = sHatchType.Substring(1); // remove "/"
                    try
                    {
                        // The parse ignores case, and text that matches no member is swallowed so
                        // the getter falls back to None.
                        hatchType = (PDFHatchType)Enum.Parse(typeof(PDFHatchType), sHatchType, true);
                    }
                    catch
                    {
                    }
                }
                return hatchType;
            }
            set
            {
                // The value is compared with the current parsed value, so a repeated assignment
                // neither writes nor raises a notification.
                if (value != HatchType)
                {
                    InternalDictionary.SetNameEntry("/GARSALIX:HatchType", "/" + value.ToString());
                    NotifyPropertyChanged("HatchType", true);
                }
            }
        }

        /// <summary>
        /// Hatch Color property.
        /// </summary>
        public PDFRgbColor HatchColor
        {
            get
            {
                PDFArray colorValues = InternalDictionary["/GARSALIX:HatchColor"] as PDFArray;
                // The as cast yields null when the stored array maps to a color that is not RGB.
                return PDFDeviceColor.FromPdfArray(colorValues) as PDFRgbColor;
            }
            set
            {
                if (HatchColor != value)
                {
					if (value != null) {
						// Components are scaled from 0–255 down to 0–1, so R 255 becomes 1.0 and
						// 128 becomes about 0.502.
						double[] colorValue = new double[3];
						colorValue[0] = (value.R / 255F);
						colorValue[1] = (value.G / 255F);
						colorValue[2] = (value.B / 255F);
						InternalDictionary.SetNumberArray("/GARSALIX:HatchColor", colorValue);
					}
					else
					{
						// Assigning null clears the entry instead of writing an array.
						InternalDictionary.RemoveEntry("/GARSALIX:HatchColor");
					}
                    NotifyPropertyChanged("HatchColor", true);
                }
            }
        }

        /// <summary>
        /// Hatch Width property.
        /// </summary>
        public double HatchWidth
        {
            get
            {
                return InternalDictionary.GetNumber("/GARSALIX:HatchWidth", 0);
            }
            set
            {
                // Negative widths are clamped to 0. Unlike the other setters, this one writes and
                // notifies on every assignment, even when the value is unchanged.
                if (value < 0) value = 0; // Negative values are not allowed!
                InternalDictionary.SetReal("/GARSALIX:HatchWidth", value);
                NotifyPropertyChanged("HatchWidth", true);
            }
        }

        /// <summary>
        /// Polygon vertices property.
        /// </summary>
        public double[] Points
        {
            get
            {
                // Null when /Vertices is missing or is not an array. UpdatePageRectangle, the
                // PDFRectangle setter and Borders_PropertyChanged index into the result directly,
                // so they need /Vertices to be present.
                double[] points = null;
                PDFArray vertices = InternalDictionary["/Vertices"] as PDFArray;
                if (vertices != null)
                {
                    // The result is a flat list of coordinate pairs: x0, y0, x1, y1 and so on.
                    points = vertices.ToDoubleArray();
                }
                return points;
            }
            set
            {
                if (null == value)
                {
                    throw new ArgumentException("Vertices cannot be null", "Vertices");
                }
                InternalDictionary.SetNumberArray("/Vertices", value);
                // The display-space cache only describes positions set while no page was attached.
                // Once page-space vertices are written it is dropped, so DisplayPoints and
                // RestoreDisplayPoints cannot fall back on stale values.
                InternalDictionary["/GARSALIX:DisplayRect"] = null; // No need for this anymore!
                InternalDictionary["/GARSALIX:DisplayVertices"] = null;
                // This recomputes /Rect from the new vertices and raises the "Points"
                // notification.
                UpdatePageRectangle();
            }
        }

        /// <summary>
        /// Display polygon vertices property.
        /// This property allow read and write the annotation vertices in UIPagePoint.
        /// </summary>
        public PDFPoint[] DisplayPoints
        {
            get
            {
                PDFPoint[] displayPoints = null;
                // With a page attached, display points are derived on every read from the stored
                // page-space vertices through page.ToDisplayPoint.
                if (page != null)
                {
                    double[] docPoints = Points;
                    if (docPoints != null)
                    {
                        // The integer division drops a trailing lone coordinate, so 7 numbers give
                        // 3 points.
                        displayPoints = new PDFPoint[docPoints.Length / 2];
                        for (int i = 0; i < displayPoints.Length; i++)
                        {
                            PDFPoint docPoint = page.ToDisplayPoint(new PDFPoint(docPoints[2 * i], docPoints[2 * i + 1]));
                            displayPoints[i] = docPoint;
                        }
                    }
                }
                else
                {
                    // Without a page, only the cached display vertices are available; the result
                    // is null if none were saved.
                    PDFArray pdfPoints = InternalDictionary["/GARSALIX:DisplayVertices"] as PDFArray;
                    if (pdfPoints != null)
                    {
                        double[] values = pdfPoints.ToDoubleArray();
                        displayPoints = new PDFPoint[values.Length / 2];
                        for (int i = 0; i < displayPoints.Length; i++)
                        {
                            displayPoints[i] = new PDFPoint(values[2 * i], values[2 * i + 1]);
                        }
                    }
                }
                return displayPoints;
            }
            set
            {
                if (value != null && value.Length > 0)
                {
                    double[] vertices = new double[value.Length * 2];

                    if (page != null)
                    {
                        InternalDictionary["/GARSALIX:DisplayRect"] = null; // No need for this anymore!
                        InternalDictionary["/GARSALIX:DisplayVertices"] = null; // No need for this anymore!
                        for (int i = 0; i < value.Length; i++)
                        {
                            PDFPoint docPoint = page.ToPdfPoint(value[i]);
                            vertices[2 * i] = docPoint.X;
                            vertices[2 * i + 1] = docPoint.Y;
                        }
                        // This goes through the Points setter, so /Rect is recomputed and the
                        // "Points" notification is raised.
                        Points = vertices;
                    }
                    else
                    {
                        // Sentinel extremes, so the first vertex replaces them as minimum and
                        // maximum.
                        double[] rect = new double[] { 999999, 999999, -999999, -999999 };
                        double borderWidth = (borders != null) ? borders.Width : 0;
                        //update rectangle
                        for (int i = 0; i < value.Length; i++)
                        {
                            vertices[2 * i] = value[i].X;
                            vertices[2 * i + 1] = value[i].Y;
                            if (value[i].X < rect[0])
                            {
                                rect[0] = value[i].X;
                            }
                            if (value[i].Y < rect[1])
                            {
                                rect[1] = value[i].Y;
                            }
                            if (value[i].X > rect[2])
                            {
                                rect[2] = value[i].X;
                            }
                            if (value[i].Y > rect[3])
                            {
                                rect[3] = value[i].Y;
                            }
                        }

                        // Here the array becomes x, y, width, height. The width is taken before
                        // rect[0] is shifted, because it needs the raw minimum. For example, xs
                        // from 10 to 50 with border 1 give width 50-10+4=44 and x 10-2=8, which
                        // spans 8 to 52.
                        rect[2] = rect[2] - rect[0] + 4 * borderWidth;
                        rect[3] = rect[3] - rect[1] + 4 * borderWidth;
                        rect[0] = rect[0] - 2 * borderWidth;
                        rect[1] = rect[1] - 2 * borderWidth;

                        // Unlike /Rect, which holds corners, this cached rectangle holds origin
                        // and size.
                        InternalDictionary["/GARSALIX:DisplayRect"] = new PDFArray(rect);
                        InternalDictionary["/GARSALIX:DisplayVertices"] = new PDFArray(vertices);
                    }
                }
                else
                {
                    // Unlike Points, this setter also rejects an empty array.
                    throw new ArgumentException("DisplayPoints cannot be null or empty.", "DisplayPoints");
                }
            }
        }

        /// <summary>
        /// Mapping of the boundaries of this annotation item (page space).
        /// </summary>
        public override PDFRectangle PDFRectangle
        {
            get
            {
                return base.PDFRectangle;
            }
            set
            {
                if (null == value)
                {
                    throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
                }
                // The old rectangle is read before /Rect is overwritten, because the vertices are
                // scaled relative to it.
                PDFRectangle oldRect = this.PDFRectangle;
                value.ReOrder();
                InternalDictionary["/Rect"] = value.RawRectArray;
                InternalDictionary["/GARSALIX:DisplayRect"] = null; // No need for this anymore!

                // update polygon points
                double[] points = Points;
                for (int i = 0; i < points.Length; i += 2)
                {
                    // Each vertex maps proportionally from the old box to the new one: with old x
                    // 0..100 and new x 50..250, a vertex at x 25 becomes 50+200*25/100=100.
                    points[i] = value.LLX + value.Width * (points[i] - oldRect.LLX) / oldRect.Width;
                    points[i + 1] = value.LLY + value.Height * (points[i + 1] - oldRect.LLY) / oldRect.Height;
                }
                // The vertices are written directly, not through Points, so the /Rect just
                // assigned is kept rather than recomputed from the vertices and padded.
                InternalDictionary.SetNumberArray("/Vertices", points);
                
                // force property changed notification
                NotifyPropertyChanged("PDFRectangle");
            }
        }

        /// <summary>
        /// Border property.
        /// </summary>
        public PDFAnnotationBorder Border
        {
            get
            {
                return borders;
            }
            set
            {
                if (value != borders)
                {
                    // Removing a freshly created delegate for the same target and method detaches
                    // the earlier subscription, because delegates compare equal by target and
                    // method.
                    if (borders != null)
                    {
                        // Remove old border handle!
                        borders.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Borders_PropertyChanged);
                    }
                    borders = value;
                    if (borders != null)
                    {
                        borders.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Borders_PropertyChanged);
                        // The new border's dictionary is written as /BS; a null border removes the
                        // entry instead.
                        InternalDictionary.SetDictionary("/BS", borders.InternalDictionary);
                    }
                    else
                    {
                        InternalDictionary.RemoveEntry("/BS");
                    }
                    NotifyPropertyChanged("Border");
                }
            }
        }

		/// <summary>
		/// Polygon's Interior Color property.
		/// </summary>
		public PDFRgbColor PolygonInteriorColor
		{
			get
			{
				PDFArray colorValues = InternalDictionary["/PIC"] as PDFArray;
				return PDFDeviceColor.FromPdfArray(colorValues) as PDFRgbColor;
			}
			set
			{
				if (PolygonInteriorColor != value)
				{
					if (value != null)
					{
						double[] colorValue = new double[3];
						colorValue[0] = (value.R / 255F);
						colorValue[1] = (value.G / 255F);
						colorValue[2] = (value.B / 255F);
						InternalDictionary.SetNumberArray("/PIC", colorValue);
					}
					else
					{
						InternalDictionary.RemoveEntry("/PIC");
					}
					NotifyPropertyChanged("PolygonInteriorColor", true);
				}
			}
		}

        internal override void CreateAppearance()
        {
            // The normal appearance is built from the current dictionary, wrapped, and stored as
            // /AP /N.
            PDFCosObject normalApDict = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(InternalDictionary, null, null);
            appearance = new PDFAnnotationAppearance(normalApDict);
            PDFDictionary apDict = new PDFDictionary();
            apDict["/N"] = appearance.GetCosObject();
            InternalDictionary["/AP"] = apDict;
            isStandardAppearance = true;
        }

        /// <summary>
        /// Method to handle border changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">PropertyChangedEventArgs object.</param>
        private void Borders_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only width changes move the rectangle, but any border change still raises the
            // "Border" notification below.
            if (e.PropertyName == "Width")
            {
                // update the rectangle
                double[] rect = new double[4] { 999999, 999999, -999999, -999999 };
                double borderWidth = borders.Width;
                double[] docVertices = Points;
                //update rectangle
                for (int i = 0; i < docVertices.Length; i += 2)
                {
                    if (docVertices[i] < rect[0])
                    {
                        rect[0] = docVertices[i];
                    }
                    if (docVertices[i + 1] < rect[1])
                    {
                        rect[1] = docVertices[i + 1];
                    }
                    if (docVertices[i] > rect[2])
                    {
                        rect[2] = docVertices[i];
                    }
                    if (docVertices[i + 1] > rect[3])
                    {
                        rect[3] = docVertices[i + 1];
                    }
                }
                // This pads by one border width on each side, while UpdatePageRectangle pads by
                // two. With vertices x 10..50 and width 2, this gives 8..52, while setting Points
                // gives 6..54.
                rect[0] = rect[0] - borderWidth;
                rect[1] = rect[1] - borderWidth;
                rect[2] = rect[2] + borderWidth;
                rect[3] = rect[3] + borderWidth;
                InternalDictionary.SetNumberArray("/Rect", rect);
            }

            NotifyPropertyChanged("Border", true);
        }

        private void UpdatePageRectangle()
		{
            // Sentinel extremes, replaced by the first vertex.
            double[] rect = new double[] { 999999, 999999, -999999, -999999 };
			double borderWidth = (borders != null) ? borders.Width : 0;
			//update rectangle
            double[] docVertices = Points;
			for (int i = 0; i < docVertices.Length; i += 2)
			{
                if (docVertices[i] < rect[0])
                {
                    rect[0] = docVertices[i];
                }
                if (docVertices[i + 1] < rect[1])
                {
                    rect[1] = docVertices[i + 1];
                }
                if (docVertices[i] > rect[2])
                {
                    rect[2] = docVertices[i];
                }
                if (docVertices[i + 1] > rect[3])
                {
                    rect[3] = docVertices[i + 1];
                }
			}
			
			// For example, vertices x 10..50 with border 1.5 give a /Rect x range of 7 to 53.
			rect[0] = rect[0] - 2 * borderWidth;
			rect[1] = rect[1] - 2 * borderWidth;
			rect[2] = rect[2] + 2 * borderWidth;
			rect[3] = rect[3] + 2 * borderWidth;
            InternalDictionary.SetNumberArray("/Rect", rect);

			// The "Points" notification is raised here, so every assignment through the Points
			// setter announces it.
			NotifyPropertyChanged("Points", true);
		}

        protected override void AdjustAnnotationAttributesToRotation(double[] oldRectangle, double[] newRectangle, PDFRotationMode oldRotation, int sweep)
        {
            // The pivot corner depends on the previous rotation: (x0, y1) by default, (x1, y1) for
            // 270 degrees, (x1, y0) for 180 and (x0, y0) for 90.
            double x0 = oldRectangle[0], y0 = oldRectangle[1], x1 = oldRectangle[2], y1 = oldRectangle[3];
            double centerX = x0, centerY = y1; // default is Rotate0Degrees
            switch (oldRotation)
            {
                case PDFRotationMode.Rotate270Degrees:
                    centerX = x1;
                    centerY = y1;
                    break;
                case PDFRotationMode.Rotate180Degrees:
                    centerX = x1;
                    centerY = y0;
                    break;
                case PDFRotationMode.Rotate90Degrees:
                    centerX = x0;
                    centerY = y0;
                    break;
            }

            PDFArray pdfArrayPoints = InternalDictionary["/Vertices"] as PDFArray;
            if (pdfArrayPoints != null)
            {
                double[] points = pdfArrayPoints.ToDoubleArray();
                for (int i = 0; i < points.Length; i += 2)
                {
                    // Coordinates are cast to float before rotation, so the rotated vertices carry
                    // only single precision.
                    PDFPoint rotated = RotatePoint(centerX, centerY, (float)points[i], (float)points[i + 1], sweep);
                    points[i] = rotated.X;
                    points[i + 1] = rotated.Y;
                }
                // Assigning through Points makes /Rect follow the rotated vertices.
                Points = points;
            }
        }

        internal override void ApplyEditOperation(AnnotationEditOperation op, double x, double y)
		{
			// The base class handles the generic edit; for Translate, every vertex is also shifted
			// by (x, y), and other operations leave the vertices untouched.
			base.ApplyEditOperation(op, x, y);
			if (op == AnnotationEditOperation.Translate)
			{
				PDFArray pdfArrayPoints = InternalDictionary["/Vertices"] as PDFArray;
				if (pdfArrayPoints != null)
				{
					double[] points = pdfArrayPoints.ToDoubleArray();
					for (int i = 0; i < points.Length; i += 2)
					{
						points[i] = points[i] + x;
						points[i + 1] = points[i + 1] + y;
					}
					// The new array is assigned directly, bypassing Points, so /Rect is not
					// recomputed and the display caches are kept here.
					InternalDictionary["/Vertices"] = new PDFArray(points);
				}
			}
		}

		/// <summary>
		/// Method required by the ISerializable interface.
		/// </summary>
		/// <param name="info">SerializationInfo object.</param>
		/// <param name="context">StreamingContext object.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// No state is added beyond what the base class serializes.
			base.GetObjectData(info, context);
		}

        /// <summary>
        /// Prepares the object for proper copy/paste (save coordinates).
        /// </summary>
        public override void PrepareForCopyPaste()
        {
            base.PrepareForCopyPaste();
            if (page != null)
            {
                // With a page attached, this converts the stored vertices to display space, and it
                // needs /Vertices to exist because the length is read.
                PDFPoint[] displayPoints = DisplayPoints;
                double[] vertices = new double[displayPoints.Length * 2];
                for (int i = 0; i < displayPoints.Length; i++)
                {
                    vertices[2 * i] = displayPoints[i].X;
                    vertices[2 * i + 1] = displayPoints[i].Y;
                }
                // Display-space vertices are saved so that a paste can rebuild the polygon from
                // them through RestoreDisplayPoints.
                InternalDictionary["/GARSALIX:DisplayVertices"] = new PDFArray(vertices);
            }
        }

		/// <summary>
		/// Restores the display coordinates during the copy/paste process.
		/// </summary>
		internal override void RestoreDisplayPoints()
		{
			base.RestoreDisplayPoints();
			PDFArray displayVertices = InternalDictionary["/GARSALIX:DisplayVertices"] as PDFArray;
			// The restore happens only with a page attached; the DisplayPoints setter then
			// converts each point to page space and writes through Points, which also drops this
			// cache.
			if (displayVertices != null && page != null)
			{
				double[] values = displayVertices.ToDoubleArray();
                PDFPoint[] displayPoints = new PDFPoint[values.Length / 2];
				for (int i = 0; i < displayPoints.Length; i++)
				{
                    displayPoints[i] = new PDFPoint();
					displayPoints[i].X = values[2 * i];
					displayPoints[i].Y = values[2 * i + 1];
				}
				DisplayPoints = displayPoints;
			}
		}

    }
}
