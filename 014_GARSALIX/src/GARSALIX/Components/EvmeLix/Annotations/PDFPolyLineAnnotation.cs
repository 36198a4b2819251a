using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using AnnotationAppearance;
using ColorSpaces;
using Annotations.Handles;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// Represents the polyline annotation. The PolyLine annotation represents a set of interconnected line segments.
	/// </summary>
	/// <seealso cref="PDFPolygonAnnotation"/>
	
	/// <example>
	///   The following example illustrates how to create a polyline annotation.
	/// <code>
	///   <![CDATA[
	///   
	///   PDFPolyLineAnnotation polyLine = new PDFPolyLineAnnotation();
	///   double[] points = new double[ { 50, 50, 100, 50, 250, 250 } ];
	///   polyLine.Points = points;
	///   polyLine.Subject = "PolyLine Annotation";
	///   polyLine.Text = "This is a sample PolyLine Annotation.";
	///   
	///   ]]>
	/// </code>
	/// <code>
	///   <![CDATA[
	///   
	///   Dim polyLine as PDFPolyLineAnnotation = new PDFPolyLineAnnotation
	///   dim points as Double() = New Double() { 50, 50, 100, 50, 250, 250 }
	///   polyLine.Points = points;
	///   polyLine.Subject = "PolyLine Annotation"
	///   polyLine.Text = "This is a sample PolyLine Annotation."
	///   
	///   ]]>
	/// </code>
	/// </example>
	[Serializable]
	public class PDFPolyLineAnnotation  : PDFMarkupAnnotation, ISerializable
	{		
		#region Local Variables		
		
		private PDFAnnotationBorder pdfborder = null;

		#endregion
		
		#region PDFPolyLineAnnotation Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPolyLineAnnotation"/> class.
		/// </summary>
		public PDFPolyLineAnnotation() 
        {
            // Vertices start as an empty array so the Points getter returns an empty array rather
            // than null on a fresh annotation.
            InternalDictionary.SetNameEntry("/Subtype", "/PolyLine");
            InternalDictionary["/Vertices"] = new PDFArray();
            // Assigning through the property subscribes to the border's PropertyChanged and stores
            // its dictionary under /BS, so width changes later recompute /Rect.
            Border = new PDFAnnotationBorder();
            Color = new PDFRgbColor(255, 0, 0);
            annotationType = PDFAnnotationType.PolyLine;
            //it is not resizable by handles
            isResizable = false;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPolyLineAnnotation"/> class.
		/// </summary>
		/// <param name="dictionary">Annotation object dictionary.</param>
        internal PDFPolyLineAnnotation(PDFCosObject dictionary) : base(dictionary)
        {
            // Only an existing /BS entry produces a border here; the loaded annotation keeps a
            // null border otherwise, and no width-change handler is attached in this path.
            PDFDictionary bsDictionary = InternalDictionary.GetDictionary("/BS", null);
            if (bsDictionary != null)
            {
                pdfborder = new PDFAnnotationBorder(bsDictionary);
            }
            annotationType = PDFAnnotationType.PolyLine;
            //it is not resizable by handles
            isResizable = false;
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPolyLineAnnotation" /> class.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected PDFPolyLineAnnotation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		    PDFDictionary bsDictionary = InternalDictionary.GetDictionary("/BS", null);
		    if (bsDictionary != null)
		    {
		        pdfborder = new PDFAnnotationBorder(bsDictionary);
		    }

		    annotationType = PDFAnnotationType.PolyLine;
            //it is not resizable by handles
            isResizable = false;
        }

        /// <summary>
        /// Gets or sets the <see cref="T:double"/> array which represents 
        /// the coordinates of the vertices of the polyline.
        /// </summary>
        /// <remarks>
        /// Array length must be at least 4.
        /// </remarks>
        /// <value>The points.</value>
        /// <example>
        /// Following examples shows how to access points.
        /// <code>
        /// [VB.NET]
        /// <code>
        /// Dim linePoints As Double() = New Double() {10,10,100,100,200,200}
        /// annotation.Points = linePoints
        /// </code>
        /// </code>
        /// </example>
        public virtual double[] Points
        {
            get
            {
                double[] arr = null;
                PDFArray values = InternalDictionary["/Vertices"] as PDFArray;
                if (values != null)
                {
                    arr = values.ToDoubleArray();	
                }
                return arr;
            }
            set
            {
                // A null array is rejected, but an empty or odd-length array is stored as given;
                // an odd trailing value would make the rectangle loop read past the end.
                if (value == null)
                {
                    throw new ArgumentException("Vertices cannot be null", "Vertices");
                }
                // store in pdf
                InternalDictionary.SetNumberArray("/Vertices", value);
                // display points not valid anymore
                InternalDictionary["/GARSALIX:DisplayRect"] = null;
                // Display vertices and rectangle are cached only for the page-less state and go
                // stale whenever real vertices change, so both are dropped before the rectangle is
                // recomputed.
                InternalDictionary["/GARSALIX:DisplayVertices"] = null;
                // adjust rectangle
                UpdateRectangle();
            }
        }

        /// <summary>
        /// Gets or sets the display points.
        /// </summary>
        /// <remarks>
        /// The length of points can be 2x of vertex count.
        /// </remarks>
        /// <value>The display points.</value>
        public PDFPoint[] DisplayPoints
        {
            // With a page the display points are always derived from /Vertices; without a page
            // they come from the cached display vertices, which may be null.
            get
            {
                PDFPoint[] points = null;
                if (page != null)
                {
                    // get actual points
                    double[] values = this.Points;
                    if (values != null)
                    {
                        // Integer division drops an odd trailing coordinate, so 5 values give 2
                        // points.
                        points = new PDFPoint[values.Length / 2];
                        // convert all of them to display
                        for (int i = 0; i < points.Length; i++)
                        {
                            // convert locations
                            PDFPoint pt = page.ToDisplayPoint(new PDFPoint(values[2 * i], values[2 * i + 1]));
                            points[i] = pt;
                        }						
                    }
                }                    
                else
                {
                    PDFArray values = InternalDictionary["/GARSALIX:DisplayVertices"] as PDFArray;
                    if (values != null)
                    {
                        double[] ar = values.ToDoubleArray();
                        points = new PDFPoint[ar.Length / 2];
                        for (int i = 0; i < points.Length; i++)
                        {
                            points[i] = new PDFPoint(ar[2*i], ar[2*i + 1]);
                        }
                    }
                }
                return points;
            }
            set
            {
                // Null and empty input both throw; a single point is accepted.
                if (value != null && value.Length > 0)
                {
                    double[] values = new double[value.Length * 2];
                    // With a page the points are converted to page space and stored as real
                    // vertices, so no display cache is kept.
                    if (page != null)
                    {
                        // these points should be converted to mediabox
                        InternalDictionary["/GARSALIX:DisplayRect"] = null;
                        InternalDictionary["/GARSALIX:DisplayVertices"] = null;
                        // convert location
                        for (int i = 0; i < value.Length; i++)
                        {
                            // convert location                            
                            PDFPoint pt = page.ToPdfPoint(value[i]);
                            values[2 * i] = pt.X;
                            values[2 * i + 1] = pt.Y;                            
                        }
                        // set actual vertices
                        Points = values;
                    }
                    else
                    {
                        // find DisplayRect
                        double[] displayRect = new double[] { 999999, 999999, -999999, -999999 };
                        double offsetValue = (null == pdfborder) ? 0 : pdfborder.Width;
                        for (int i = 0; i < value.Length; i++)
                        {
                            values[2 * i] = value[i].X;
                            values[2 * i + 1] = value[i].Y;

                            // correct display rectangle
                            if (value[i].X < displayRect[0])
                            {
                                displayRect[0] = value[i].X;
                            }
                            if (value[i].Y < displayRect[1])
                            {
                                displayRect[1] = value[i].Y;
                            }
                            if (value[i].X > displayRect[2])
                            {
                                displayRect[2] = value[i].X;
                            }
                            if (value[i].Y > displayRect[3])
                            {
                                displayRect[3] = value[i].Y;
                            }
                        }
                        // update display rectangle
                        displayRect[2] -= (displayRect[0] - 4 * offsetValue);
                        displayRect[3] -= (displayRect[1] - 4 * offsetValue);
                        displayRect[0] -= 2 * offsetValue;
                        displayRect[1] -= 2 * offsetValue;
                        
                        InternalDictionary["/GARSALIX:DisplayRect"] = new PDFArray(displayRect);
                        InternalDictionary["/GARSALIX:DisplayVertices"] = new PDFArray(values);                             
                    }              
                }
                else
                {
                    throw new ArgumentException("DisplayPoints cannot be null or empty.", "DisplayPoints");
                }
                
            }
        }
		/// <summary>
		/// Gets or sets a value indicating the border of annotation. Border affects width and color of annotation.
		/// </summary>
		/// <value>A <see cref="PDFAnnotationBorder"/> value for annotation border.</value>
		/// <example>
		/// The following example illustrates how to set annotation border.
		/// <code>
		///   <![CDATA[
		///   
		///   PDFAnnotationBorder border = new PDFAnnotationBorder();
		///   border.Width = 10.0;
		///   annotation.Border = border;
		///   
		///   ]]>
		/// </code>
		/// <code>
		///   <![CDATA[
		///   
		///   Dim border As PDFAnnotationBorder = New PDFAnnotationBorder
		///   border.Width = 10.0
		///   annotation.Border = border
		///   
		///   ]]>
		/// </code>
		/// </example>
		public PDFAnnotationBorder Border
        {
			get
            {
                return pdfborder;
            }
			set
            {
                if (value != pdfborder)
                {
                    //remove old event handler
                    if (pdfborder != null)
                    {
                        pdfborder.PropertyChanged -= pdfborder_PropertyChanged;
                    }
                    //save new one
				    pdfborder = value;
                    //add event handler
                    if (pdfborder != null)
                    {
                       pdfborder.PropertyChanged += pdfborder_PropertyChanged;
                       InternalDictionary.SetDictionary("/BS", pdfborder.InternalDictionary);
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
		/// The pivot corner depends on the old rotation: upper-left for 0, upper-right for 270,
		/// lower-right for 180 and lower-left for 90. Every vertex is rotated around it by the
		/// sweep.
		/// </summary>
		protected override void AdjustAnnotationAttributesToRotation(double[] oldRectangle, double[] newRectangle, PDFRotationMode oldRotation, int sweep)
		{
			double llx = oldRectangle[0];
			double lly = oldRectangle[1];
			double urx = oldRectangle[2];
			double ury = oldRectangle[3];

			double newx = llx;
			double newy = ury;

			switch (oldRotation)
			{
				case PDFRotationMode.Rotate0Degrees:
					newx = llx;
					newy = ury;
					break;
				case PDFRotationMode.Rotate270Degrees:
					newx = urx;
					newy = ury;
					break;
				case PDFRotationMode.Rotate180Degrees:
					newx = urx;
					newy = lly;
					break;
				case PDFRotationMode.Rotate90Degrees:
					newx = llx;
					newy = lly;
					break;
			}

			PDFArray p = this.InternalDictionary["/Vertices"] as PDFArray;
			if (p != null)
			{
				double[] pointvalues = p.ToDoubleArray();

				for (int i = 0; i < pointvalues.Length; i+=2)
				{
					// Coordinates are narrowed to float for RotatePoint, so very large or very
					// precise values lose precision.
					PDFPoint pt = RotatePoint(newx, newy, (float)pointvalues[i], (float)pointvalues[i+1], sweep);

					pointvalues[i] = pt.X;
					pointvalues[i+1] = pt.Y;
                }

				// Storing through Points rather than the raw dictionary also recomputes /Rect and
				// clears the display cache.
				this.Points = pointvalues;
			}
		}

		internal override void ApplyEditOperation(AnnotationEditOperation adjustment, double adjustX, double adjustY)
		{
			base.ApplyEditOperation(adjustment, adjustX, adjustY);

			// Only a translate moves the vertices; other edit operations change the rectangle
			// alone, which fits the annotation not being resizable by handles.
			if (adjustment == AnnotationEditOperation.Translate)
			{				
				PDFArray points = InternalDictionary["/Vertices"] as PDFArray;
				if (points != null)
				{
					double[] pointArray = points.ToDoubleArray();
					for (int i = 0; i < pointArray.Length; i+=2)
					{
						pointArray[i] = pointArray[i] + adjustX;
						pointArray[i+1] = pointArray[i+1] + adjustY;
					}
					// The vertices are written straight to the dictionary so the rectangle just
					// adjusted by the base is not recomputed from them.
					InternalDictionary["/Vertices"] = new PDFArray(pointArray);
				}					
			}
		}

        internal override void CreateAppearance()
        {
            //create a stream object
            PDFCosObject apStrObj = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(InternalDictionary, null, null);
            //create an annotation appearance object
            appearance = new PDFAnnotationAppearance(apStrObj);
            //create appearance dictionary
            PDFDictionary apDict = new PDFDictionary();
            // The appearance builder works from the dictionary, so vertices and border must
            // already be stored before this is called.
            apDict["/N"] = appearance.GetCosObject();
            //set appearance
            InternalDictionary["/AP"] = apDict;
            //adjust flag
            isStandardAppearance = true;
        }

		/// <summary>
		/// The rectangle pad here is one border width on each side, unlike the cached display
		/// rectangle, which uses twice the width.
		/// </summary>
		private void pdfborder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Width")
            {
                double[] rr = new double[] { 999999, 999999, -999999, -999999 };
                double w = pdfborder.Width;
                // This assumes Points is not null, which holds while /Vertices is an array.
                double[] points = this.Points;
                for (int j = 0; j < points.Length; j += 2)
                {
                    if (points[j] < rr[0])
                    {
                        rr[0] = points[j];
                    }
                    if (points[j + 1] < rr[1])
                    {
                        rr[1] = points[j + 1];
                    }
                    if (points[j] > rr[2])
                    {
                        rr[2] = points[j];
                    }
                    if (points[j + 1] > rr[3])
                    {
                        rr[3] = points[j + 1];
                    }
                }
                rr[0] -= w;
                rr[1] -= w;
                rr[2] += w;
                rr[3] += w;
                InternalDictionary.SetNumberArray("/Rect", rr);
            }

            NotifyPropertyChanged("Border", true);
        }

        private void UpdateRectangle()
        {
            double[] rr = new double[] { 999999, 999999, -999999, -999999 };
            // With no border the rectangle is the tight bounding box of the vertices; with width
            // 2, vertices from (10,10) to (50,30) give /Rect 8,8,52,32.
            double w = (null == pdfborder) ? 0 : pdfborder.Width;
            double[] points = this.Points;
            // With an empty vertex array the sentinels remain and /Rect becomes 1000001, 1000001,
            // -1000001, -1000001.
            for (int j = 0; j < points.Length; j += 2)
            {
                if (points[j] < rr[0])
                {
                    rr[0] = points[j];
                }
                if (points[j + 1] < rr[1])
                {
                    rr[1] = points[j + 1];
                }
                if (points[j] > rr[2])
                {
                    rr[2] = points[j];
                }
                if (points[j + 1] > rr[3])
                {
                    rr[3] = points[j + 1];
                }
            }

            rr[0] -= w;
            rr[1] -= w;
            rr[2] += w;
            rr[3] += w;
            InternalDictionary.SetNumberArray("/Rect", rr);

            NotifyPropertyChanged("Points", true);
        }

        /// <summary>
        /// When overridden in a derived class, sets the 
        /// <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with
        /// information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized 
        /// object data about the exception being thrown.
        /// </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> 
        /// that contains contextual information about the source or destination.
        /// </param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The page-space display points are saved into the dictionary before the copy, so a paste
        /// onto another page can rebuild the vertices for that page in CopyPasteFinalize.
        /// </summary>
        public override void PrepareForCopyPaste()
        {
            //Prepare for copy paste must do this too
            base.PrepareForCopyPaste();

            if (this.page != null)
            {
                PDFPoint[] p = DisplayPoints;
                double[] values = new double[p.Length * 2];
                for (int i = 0; i < p.Length; i++)
                {
                    values[2 * i] = p[i].X;
                    values[2 * i + 1] = p[i].Y;
                }
                InternalDictionary["/GARSALIX:DisplayVertices"] = new PDFArray(values);
            }
        }

        internal override void CopyPasteFinalize()
        {
            base.CopyPasteFinalize();

            PDFArray disVertices = InternalDictionary["/GARSALIX:DisplayVertices"] as PDFArray;
            // Without a page the cached display vertices are left as they are and are read back by
            // the DisplayPoints getter.
            if (disVertices != null && this.page != null)
            {
                double[] values = disVertices.ToDoubleArray();
                PDFPoint[] points = new PDFPoint[values.Length/2];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new PDFPoint();
                    points[i].X = values[2 * i];
                    points[i].Y = values[2 * i + 1];
                }
                // Assigning with a page set converts to real page coordinates, stores the vertices
                // and clears the cache.
                this.DisplayPoints = points;
            }
        }
        #endregion
    }
}
