using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using Annotations.Handles;
using AnnotationAppearance;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// PDFInkAnnotation is a reference of the Ink annotation type from PDF specification.
	/// An Ink annotation represents a freehand scribble composed of one or more disjoint paths. When opened, it displays a pop - up window containing the text of the associated note.
	/// </summary>
	[Serializable()]
	public class PDFInkAnnotation : PDFMarkupAnnotation, ISerializable
	{
		PDFPointsCollection pointsCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFInkAnnotation"/> class.
		/// </summary>
		public PDFInkAnnotation()
			: base()
		{
			// set annotation subtype
			InternalDictionary.SetNameEntry("/Subtype", "/Ink");

			// The entry must exist from the start: ChildPointsCollectionChanged and the page-bound
			// DisplayPoints setter add to this array without a null check.
			InternalDictionary["/InkList"] = new PDFArray();

			// set Color with RGB red
			Color = new PDFRgbColor(255, 0, 0);

			pointsCollection = new PDFPointsCollection(this);
			pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

			annotationType = PDFAnnotationType.Ink;
			isResizable = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFInkAnnotation"/> class
		/// using a specified COS object.
		/// </summary>
		/// <param name="cosObject">A PDFCosObject instance.</param>
		internal PDFInkAnnotation(PDFCosObject cosObject) : base(cosObject)
		{
			pointsCollection = new PDFPointsCollection(this);
			PDFArray array = InternalDictionary["/InkList"] as PDFArray;
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					double[] points = (array[i] as PDFArray).ToFloatArray();
					pointsCollection.Add(points);
				}
			}

			isResizable = false;

			pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

			annotationType = PDFAnnotationType.Ink;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFInkAnnotation"/> class
		/// using a specified <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance.</param>
		protected PDFInkAnnotation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			isResizable = false;
			pointsCollection = new PDFPointsCollection(this);
			PDFArray array = InternalDictionary["/InkList"] as PDFArray;
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					double[] points = (array[i] as PDFArray).ToFloatArray();
					pointsCollection.Add(points);
				}
			}

			pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

			annotationType = PDFAnnotationType.Ink;
		}

		/// <summary>
		/// Gets the collection of the points that represent the Ink annotation.
		/// </summary>
		/// <value>The collection of the points.</value>
		public PDFPointsCollection Points
		{
			get { return pointsCollection; }
		}

		/// <summary>
		/// Returns/Sets the collection of the points that represent the displayed Ink annotation.
		/// </summary>
		/// <value>The collection of the points.</value>
		public PDFPoint[][] DisplayPoints
		{
			get
			{
				List<PDFPoint[]> displayPoints = null;

				// A stored display list wins over /InkList; it exists only while an annotation has
				// no page or is being copied between pages.
				PDFArray pdfDisplayPointsCollection = InternalDictionary["/GARSALIX:DisplayInkList"] as PDFArray;
				if (pdfDisplayPointsCollection != null)
				{
					displayPoints = new List<PDFPoint[]>();
					// read display points collection

					for (int i = 0; i < pdfDisplayPointsCollection.Length; i++)
					{
						PDFArray pdfPoints = pdfDisplayPointsCollection[i] as PDFArray;
						if (pdfPoints != null)
						{
							// Values are taken as flat x, y pairs; an odd trailing value is
							// ignored by the integer halving.
							double[] points = pdfPoints.ToDoubleArray();
							PDFPoint[] ps = new PDFPoint[points.Length / 2];

							for (int j = 0; j < points.Length / 2; j++)
							{
								ps[j] = new PDFPoint(points[2 * j], points[2 * j + 1]);
							}

							displayPoints.Add(ps);
						}
					}
				}
				else if (page != null)
				{
					// calculate display points collection

					PDFArray pdfPoints = InternalDictionary["/InkList"] as PDFArray;
					if (pdfPoints != null)
					{
						displayPoints = new List<PDFPoint[]>();
						for (int i = 0; i < pdfPoints.Length; i++)
						{
							PDFArray points = pdfPoints[i] as PDFArray;
							if (points != null)
							{
								double[] coords = points.ToDoubleArray();
								PDFPoint[] ps = new PDFPoint[coords.Length / 2];

								for (int j = 0; j < coords.Length / 2; j++)
								{
									ps[j] = new PDFPoint(coords[2 * j], coords[2 * j + 1]);
									ps[j] = page.ToDisplayPoint(ps[j]);
								}

								displayPoints.Add(ps);
							}
						}
					}
				}

				// Null means neither a display list nor a page with an /InkList is available.
				return displayPoints != null ? displayPoints.ToArray() : null;
			}
			set
			{
				// no points
				if (value == null)
				{
					pointsCollection.Clear();
					InternalDictionary["/GARSALIX:DisplayInkList"] = null;
					// A null value empties the strokes and leaves a 1 by 1 placeholder rectangle
					// at the origin.
					InternalDictionary["/Rect"] = new PDFArray(new double[] { 0, 0, 1, 1 });

					return;
				}

				// calculate rect
				double[] rect = new double[] { 999999, 999999, -999999, -999999 };

				// save points into InkList
				if (page != null)
				{
					// This array is not cleared before the loop, so it receives each stroke on top
					// of whatever entries it already holds, and it must not be null here.
					PDFArray pdfPoints = InternalDictionary["/InkList"] as PDFArray;

					// Detached so Clear and the Adds below do not echo into /InkList through
					// ChildPointsCollectionChanged; this loop writes /InkList itself.
					pointsCollection.CollectionChanged -= new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);
					pointsCollection.Clear();

					for (int i = 0; i < value.Length; i++)
					{
						PDFPoint[] ps = value[i];
						double[] points = new double[ps.Length * 2];
						for (int j = 0; j < ps.Length; j++)
						{
							PDFPoint pdfPoint = page.ToPdfPoint(ps[j]);

							points[2 * j] = pdfPoint.X;
							points[2 * j + 1] = pdfPoint.Y;

							if (pdfPoint.X < rect[0])
								rect[0] = pdfPoint.X;
							if (pdfPoint.Y < rect[1])
								rect[1] = pdfPoint.Y;
							if (pdfPoint.X > rect[2])
								rect[2] = pdfPoint.X;
							if (pdfPoint.Y > rect[3])
								rect[3] = pdfPoint.Y;
						}
						pointsCollection.Add(points);

						// Keeps /InkList in step with pointsCollection while the change handler is
						// detached.
						pdfPoints.Add(new PDFArray(points));
					}

					pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

					InternalDictionary["/Rect"] = new PDFArray(rect);
					// The display copy is dropped once page coordinates are written, so the getter
					// computes from /InkList instead of returning stale points.
					InternalDictionary["/GARSALIX:DisplayInkList"] = null;

					NotifyPropertyChanged("Points", true);
				}
				else
				{
					// save into DisplayInkList because no page available
					PDFArray pdfDisplayPoints = new PDFArray();
					// Without a page the strokes are kept only in display coordinates, and
					// /InkList is dropped until UpdateFromDisplayPoints converts them once a page
					// exists.
					InternalDictionary["/GARSALIX:DisplayInkList"] = pdfDisplayPoints;
					InternalDictionary["/InkList"] = null;

					pointsCollection.CollectionChanged -= new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);
					pointsCollection.Clear();

					for (int i = 0; i < value.Length; i++)
					{
						PDFPoint[] ps = value[i];
						double[] points = new double[ps.Length * 2];

						for (int j = 0; j < ps.Length; j++)
						{
							points[2 * j] = ps[j].X;
							points[2 * j + 1] = ps[j].Y;

							if (ps[j].X < rect[0])
								rect[0] = ps[j].X;
							if (ps[j].Y < rect[1])
								rect[1] = ps[j].Y;
							if (ps[j].X > rect[2])
								rect[2] = ps[j].X;
							if (ps[j].Y > rect[3])
								rect[3] = ps[j].Y;
						}

						pointsCollection.Add(points);

						// save DisplayPoints
						pdfDisplayPoints.Add(new PDFArray(points));
					}

					pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

					// Without a page the rectangle is stored as x, y, width, height under a
					// separate key; /Rect is left untouched. Example: points (10,20) and (40,70)
					// store 10, 20, 30, 50.
					rect[2] = rect[2] - rect[0];
					rect[3] = rect[3] - rect[1];
					InternalDictionary["/GARSALIX:DisplayRect"] = new PDFArray(rect);
				}
			}
		}

		/// <summary>
		/// Returns/Sets the border width of points that represent the Ink annotation.
		/// </summary>
		/// <value>The border width.</value>
		public double InkWidth
		{
			get 
			{
				double w = 0;
				PDFDictionary bs = InternalDictionary.GetDictionary("/BS", null);
				if (bs != null)
					w = bs.GetNumber("/W", 0);

				return w; 
			}

			set
			{
				// check
				if (value < 0)
					value = 0;

				// BS dictionary
				if (value != 0)
				{
					PDFDictionary bs = InternalDictionary.GetDictionary("/BS", null);
					if (bs == null)
					{
						bs = new PDFDictionary();
						InternalDictionary.SetDictionary("/BS", bs);
					}

					// set width
					bs.SetReal("/W", value);
				}
				else
				{
					PDFDictionary bs = InternalDictionary.GetDictionary("/BS", null);
					if (bs != null)
					{
						bs.RemoveEntry("/W");
						if (bs.Count == 0)
							InternalDictionary.RemoveEntry("/BS");
					}
				}

				// The rectangle is padded by the width on every side, so it grows or shrinks with
				// the border. Example: a stroke spanning x 10 to 40 with width 2 gives x 8 to 42.
				UpdateRect(value);
				NotifyPropertyChanged("InkWidth", true);
			}
		}

		void UpdateRect(double borderWidth)
		{
			// calculate new rect
			double[] rect = new double[] { 999999, 999999, -999999, -999999 };

			for (int i = 0; i < pointsCollection.Count; i++)
			{
				double[] points = pointsCollection[i];

				// An odd trailing number is ignored.
				for (int j = 0; j + 1 < points.Length; j += 2)
				{
					if (points[j] < rect[0])
						rect[0] = points[j];
					if (points[j + 1] < rect[1])
						rect[1] = points[j + 1];
					if (points[j] > rect[2])
						rect[2] = points[j];
					if (points[j + 1] > rect[3])
						rect[3] = points[j + 1];
				}
			}

			// need to scale because of the border width
			rect[0] = rect[0] - borderWidth;
			rect[1] = rect[1] - borderWidth;
			rect[2] = rect[2] + borderWidth;
			rect[3] = rect[3] + borderWidth;

			InternalDictionary.SetNumberArray("/Rect", rect);
		}

		void ChildPointsCollectionChanged(object sender, PDFCollectionChangedEventArgs<double[]> e)
		{
			// update Rect
			double[] rect = new double[] { 99999, 99999, -99999, -99999 };

			// Read before the loop so the padding matches the width stored in /BS, with zero when
			// no /BS or /W is present.
			double width = InkWidth;

			for (int i = 0; i < pointsCollection.Count; i++)
			{
				double[] points = pointsCollection[i];

				for (int j = 0; j < points.Length; j += 2)
				{
					// calculate min rectangle
					if (points[j] < rect[0])
						rect[0] = points[j];
					if (points[j + 1] < rect[1])
						rect[1] = points[j + 1];
					if (points[j] > rect[2])
						rect[2] = points[j];
					if (points[j + 1] > rect[3])
						rect[3] = points[j + 1];
				}
			}

			// need to scale because of the border width
			rect[0] = rect[0] - width;
			rect[1] = rect[1] - width;
			rect[2] = rect[2] + width;
			rect[3] = rect[3] + width;

			InternalDictionary.SetNumberArray("/Rect", rect);

			// update page after the points changed
			PDFArray pdfPoints = InternalDictionary["/InkList"] as PDFArray;

			// Mirrors each collection change into /InkList so the dictionary and pointsCollection
			// hold the same strokes.
			if (e.ChangeType == ChangeType.Add)
			{
				// case ADD
				PDFArray points = new PDFArray(e.NewItem);
				pdfPoints.Add(points);
			}

			if (e.ChangeType == ChangeType.Insert)
			{
				// case INSERT
				int i = pointsCollection.IndexOf(e.NewItem);
				PDFArray points = new PDFArray(e.NewItem);
				pdfPoints.Insert(i, points);
			}

			if (e.ChangeType == ChangeType.Replace)
			{
				// case REPLACE
				PDFArray points = new PDFArray(e.NewItem);
				pdfPoints.Add(points);
			}

			if (e.ChangeType == ChangeType.Clear)
			{
				// case CLEAR
				pdfPoints.Clear();
			}

			// remove DisplayInkList
			InternalDictionary["/GARSALIX:DisplayInkList"] = null;

			// update page
			NotifyPropertyChanged("Points", true);
		}

		/// <summary>
		/// Performs a transformation of the page objects of the annotation.
		/// </summary>
		/// <param name="operation">Indicates the edit operation for which the transformation is used.</param>
		/// <param name="deltaX">The X translatation factor.</param>
		/// <param name="deltaY">The Y translatation factor.</param>
		internal override void ApplyEditOperation(AnnotationEditOperation operation, double deltaX, double deltaY)
		{
			base.ApplyEditOperation(operation, deltaX, deltaY);
			// Only a translation moves the strokes; other operations leave them as they are since
			// the annotation is not resizable.
			if (operation == AnnotationEditOperation.Translate)
			{
				// remove event handler
				pointsCollection.CollectionChanged -= new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);

				// remove
				pointsCollection.Clear();

				PDFArray pdfPoints = InternalDictionary["/InkList"] as PDFArray;
				if (pdfPoints != null)
				{
					for (int i = 0; i < pdfPoints.Length; i++)
					{
						double[] points = (pdfPoints[i] as PDFArray).ToFloatArray();

						for (int j = 0; j < points.Length; j += 2)
						{
							points[j] = points[j] + deltaX;
							points[j + 1] = points[j + 1] + deltaY;
						}

						// Each stroke is written back in place, so /InkList and pointsCollection
						// end up with the same shifted arrays.
						pdfPoints[i] = new PDFArray(points);
						pointsCollection.Add(points);
					}
				}

				// reinset event handler
				pointsCollection.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);
			}
		}


		/// <summary>
		/// Disposes the resources.
		/// </summary>
		protected override void DisposeResources()
		{
			base.DisposeResources();
			// Unhooked first so Clear does not wipe /InkList through the change handler.
			pointsCollection.CollectionChanged -= new EventHandler<PDFCollectionChangedEventArgs<double[]>>(ChildPointsCollectionChanged);
			pointsCollection.Clear();
		}

		/// <summary>
		/// Creates the annotation apperance.
		/// </summary>
		internal override void CreateAppearance()
		{
			// Builds the appearance from the current dictionary, so /InkList, /Rect and /BS should
			// be up to date before this is called.
			PDFCosObject pdfcosObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(InternalDictionary, null, null);

			// annotation apperance
			appearance = new PDFAnnotationAppearance(pdfcosObject);

			PDFDictionary ap = new PDFDictionary();
			ap["/N"] = appearance.GetCosObject();

			InternalDictionary["/AP"] = ap;

			// Marks the appearance as the one built here rather than one read from the file.
			isStandardAppearance = true;
		}

		/// <summary>
		///  Implements interface <see cref="ISerializable"/>.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Prepares for copy paste operation.
		/// </summary>
		public override void PrepareForCopyPaste()
		{
			// serialize display points
			base.PrepareForCopyPaste();

			// Display coordinates let the strokes be rebuilt on a different page, whose transform
			// may not match this one.
			if (page != null)
			{
				// ComputedInkList -->DisplayInkList
				PDFArray pdfDisplayPoints = new PDFArray();

				for (int i = 0; i < pointsCollection.Count; i++)
				{
					double[] ps = pointsCollection[i];
					// Same length as the source: pairs are converted one point at a time, keeping
					// the flat x, y layout.
					double[] points = new double[ps.Length];
					for (int j = 0; j < ps.Length; j += 2)
					{
						PDFPoint pdfPoint = page.ToDisplayPoint(new PDFPoint(ps[j], ps[j + 1]));
						points[j] = pdfPoint.X;
						points[j + 1] = pdfPoint.Y;
					}

					PDFArray pdfPoints = new PDFArray(points);
					pdfDisplayPoints.Add(pdfPoints);
				}

				InternalDictionary["/GARSALIX:DisplayInkList"] = pdfDisplayPoints;
			}
		}

		/// <summary>
		/// Eventual adjustment of the control after paste operation.
		/// </summary>
		internal override void UpdateFromDisplayPoints()
		{
			base.UpdateFromDisplayPoints();
			// if DisplayInkList exists, recalculate InkList and Rect objects. Fires Points changed event
			PDFArray pdfDisplayPoints = InternalDictionary["/GARSALIX:DisplayInkList"] as PDFArray;

			// Runs only when a display list was stored and a page now exists to convert it;
			// otherwise /InkList is left alone.
			if (pdfDisplayPoints != null && page != null)
			{
				double[] rect = new double[] { 999999, 999999, -999999, -999999 };

				// The width is read before /Rect is written so the padding matches the current /BS
				// entry.
				double width = InkWidth;

				PDFArray pdfPoints = new PDFArray();
				for (int i = 0; i < pdfDisplayPoints.Length; i++)
				{
					PDFArray array = pdfDisplayPoints[i] as PDFArray;

					if (array != null)
					{
						double[] displayPoints = array.ToDoubleArray();
						double[] points = new double[displayPoints.Length];
						for (int j = 0; j < displayPoints.Length; j += 2)
						{
							PDFPoint pdfPoint = page.ToPdfPoint(new PDFPoint(displayPoints[j], displayPoints[j + 1]));
							points[j] = pdfPoint.X;
							points[j + 1] = pdfPoint.Y;

							// min rect
							if (points[j] < rect[0])
								rect[0] = points[j];
							if (points[j + 1] < rect[1])
								rect[1] = points[j + 1];
							if (points[j] > rect[2])
								rect[2] = points[j];
							if (points[j + 1] > rect[3])
								rect[3] = points[j + 1];
						}

						pdfPoints.Add(new PDFArray(points));
					}
				}

				// need to scale because of the border width
				rect[0] = rect[0] - width;
				rect[1] = rect[1] - width;
				rect[2] = rect[2] + width;
				rect[3] = rect[3] + width;

				InternalDictionary.SetNumberArray("/Rect", rect);

				// set Points
				InternalDictionary.SetArray("/InkList", pdfPoints);

				// update page
				NotifyPropertyChanged("Points", true);
			}
		}
	}
}
