/*
 * Keeps a PDF polyline annotation's dictionary (reached through FindFunction) in step with its
 * typed properties. Vertices are stored as a flat /Vertices number array, with a /Rect that pads
 * their bounds, while line color, interior color and width live in /C, /IC and /BS. Most setters
 * end by calling ProcessStub, which rebuilds the whole /AP normal appearance stream from the
 * current dictionary. The page must be set before Points can be assigned.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Represents a Polyline annotation.
	/// </summary>
	public class PDFPolylineAnnotation : PDFMarkupAnnotation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPolylineAnnotation"/> class.
		/// </summary>
		public PDFPolylineAnnotation()
		{
			// Defaults are a placeholder 1x1 /Rect and an RGB line color of 1 0 0. ProcessStub
			// then builds an initial appearance even though there are no vertices yet.
			FindFunction[PDFNames.Subtype] = PDFNames.PolyLine;
			FindFunction[PDFNames.Rect] = new PDFCosArray(new double[]{0, 0, 1, 1});
			FindFunction[PDFNames.C] = new PDFCosArray(new double[] {1, 0, 0});
			annotationType = PDFAnnotationType.Polyline;
			ProcessStub();
		}

		/// <summary>
		/// A loaded dictionary keeps its existing /AP, because this constructor does not call
		/// ProcessStub.
		/// </summary>
		internal PDFPolylineAnnotation(PDFCosDictionary annotationDictionary): base(annotationDictionary)
		{
			annotationType = PDFAnnotationType.Polyline;
		}

		/// <summary>
		/// Gets or sets the polyline's vertices' coordinates. This property must not be null when setting it.
		/// The PDF page must be set before this property can be set to a non-null value.
		/// </summary>
		public PDFPoint[] Points
		{
			get 
			{
				PDFPoint[] points = null;
				PDFCosArray vertices = FindFunction[PDFNames.Vertices] as PDFCosArray;
				if(vertices != null)
				{
					if(vertices.Length > 0)
					{
						// Numbers are read in x,y pairs, so an odd count drops the last one; for
						// example, 5 numbers give 2 points. A missing or empty array returns null.
						points = new PDFPoint[vertices.Length/2];
						for(int i = 0; i < points.Length; i++)
						{
							double x = vertices.GetElementAsNumber(2*i);
							double y = vertices.GetElementAsNumber(2*i + 1);
							// With a page, each stored pair goes through
							// NodeHelper.GenerateContext before it is returned; without one, the
							// raw numbers are returned.
							if(Page != null)
							{
								points[i] = NodeHelper.GenerateContext(new PDFPoint(x, y), Page);
							}
							else
							{
								points[i] = new PDFPoint(x, y);
							}
						}
					}
				}
				return points;
			}
			set 
			{
				// The page check comes first, so even clearing the vertices with null needs a
				// page.
				if(Page == null)
				{
					throw new ArgumentException("You must add the annotation to a page before setting the Points property.");
				}
				if(value == null)
				{
					// Clearing removes /Vertices only; /Rect and the appearance are left as they
					// were.
					FindFunction[PDFNames.Vertices] = null;
				}
				else
				{
					// These start values are replaced by the first non-null point's coordinates.
					double minX = 999999;
					double minY = 999999;
					double maxX = -999999;
					double maxY = -999999;
					bool hasNonNullVertex = false;
					PDFCosArray vertices = new PDFCosArray();
					// The array is attached before it is filled, and null entries are skipped, so
					// it holds x,y pairs for non-null points only.
					FindFunction[PDFNames.Vertices] = vertices;
					for(int i = 0; i < value.Length; i++)
					{
						if(value[i] != null)
						{
							// Each point goes through NodeHelper.CloneServer with the page before
							// its coordinates are stored and used for the bounds.
							PDFPoint point = NodeHelper.CloneServer(value[i], Page);
							vertices.Add(new PDFCosNumber(point.X));
							vertices.Add(new PDFCosNumber(point.Y));
							if(point.X < minX)
							{
								minX = point.X;
							}
							if(point.X > maxX)
							{
								maxX = point.X;
							}
							if(point.Y < minY)
							{
								minY = point.Y;
							}
							if(point.Y > maxY)
							{
								maxY = point.Y;
							}				
							hasNonNullVertex = true;
						}
					}
					if(hasNonNullVertex)
					{
						// The bounds are padded by 25 on every side; for example, points (100,200)
						// and (300,250) give /Rect [75 175 325 275]. If every entry is null, the
						// old /Rect stays.
						FindFunction[PDFNames.Rect] = new PDFCosArray(new double[]{minX - 25, minY - 25, maxX + 25, maxY + 25});
					}
					ProcessStub();
				}
			}
		}

		/// <summary>
		/// Overrides the base PDFAnnotation class's DisplayRectangle property.
		/// This property cannot be set.
		/// </summary>
		public override PDFDisplayRectangle DisplayRectangle 
		{
			get => base.DisplayRectangle;
			// The rectangle is derived from the vertices in the Points setter, so direct
			// assignment is refused.
			set => throw new InvalidOperationException("DisplayRectangle property cannot be set for polyline / polygon annotations, use the Points property instead.");
		}

		/// <summary>
		/// Gets or sets the interior color. The color must be a Gray, a RGB, or a CMYK color.
		/// </summary>
		public PDFColor InteriorColor
		{
			get 
			{
				PDFColor color = null;
				PDFCosArray cArr = FindFunction[PDFNames.IC] as PDFCosArray;
				if(cArr != null)
				{
					double[] colors = cArr.AllocateBuilder();
					// The number of components picks the color type: 1 is gray, 3 is RGB and 4 is
					// CMYK. Any other count yields null.
					switch(colors.Length)
					{
						case 1:
							color = new PDFGrayColor(colors[0]);
							break;
						case 3:
							// RGB components are scaled to bytes with rounding; for example, 0.5
							// gives 128 and 1.0 gives 255.
							color = new PDFRgbColor((byte)(colors[0]*255+0.5), 
								(byte)(colors[1]*255+0.5), (byte)(colors[2]*255+0.5));
							break;
						case 4:
							color = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
							break;
						default: break;
					}
				}
				return color;
			}
			set
			{
				// The getter builds a new object on each call, so this check skips work only when
				// both the current and new values are null.
				if(!object.ReferenceEquals(InteriorColor, value))
				{
					if(value != null)
					{
                        if(value.ColorSpace.Type != PDFColorSpaceType.Gray)
						{
                            if(value.ColorSpace.Type != PDFColorSpaceType.Rgb)
							{
                                if(value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
								{
									throw new ArgumentOutOfRangeException("InteriorColor", "InteriorColor must be Gray, RGB or CMYK.");
								}
							}
						}
						// The color's InsertQueue components are stored as the /IC array, and the
						// getter maps them back by their count.
						double[] colors = value.InsertQueue;
						FindFunction[PDFNames.IC] = new PDFCosArray(colors);
					}
					else
					{
						FindFunction[PDFNames.IC] = null;
					}
					ProcessStub();
				}
			}
		}

		/// <summary>
		/// Gets or sets the line color. The color must be a Gray, a RGB, or a CMYK color.
		/// </summary>
		public PDFColor LineColor
		{
			get 
			{
				PDFColor color = null;
				PDFCosArray cArr = FindFunction[PDFNames.C] as PDFCosArray;
				if(cArr != null)
				{
					double[] colors = cArr.AllocateBuilder();
					switch(colors.Length)
					{
						case 1:
							color = new PDFGrayColor(colors[0]);
							break;
						case 3:
							color = new PDFRgbColor((byte)(colors[0]*255+0.5), 
								(byte)(colors[1]*255+0.5), (byte)(colors[2]*255+0.5));
							break;
						case 4:
							color = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
							break;
						default: break;
					}
				}
				return color;
			}
			set
			{
				// Unlike InteriorColor, there is no change check here, so every assignment
				// rebuilds the appearance.
				if(value != null)
				{
                    if(value.ColorSpace.Type != PDFColorSpaceType.Gray)
					{
                        if(value.ColorSpace.Type != PDFColorSpaceType.Rgb)
						{
                            if(value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
							{
								throw new ArgumentOutOfRangeException("LineColor", "LineColor must be Gray, RGB or CMYK.");
							}
						}
					}
					double[] colors = value.InsertQueue;
					FindFunction[PDFNames.C] = new PDFCosArray(colors);
				}
				else
				{
					FindFunction[PDFNames.C] = null;
				}
				ProcessStub();
			}
		}

		/// <summary>
		/// Gets or sets the width of the line.
		/// </summary>
		public double LineWidth
		{
			get 
			{
				// The width is 1 when there is no /BS dictionary, or when /W is absent from it.
				double w = 1;
				PDFCosDictionary dictionary = FindFunction[PDFNames.BS] as PDFCosDictionary;
				if(dictionary != null)
				{
					w = dictionary.ProcessStub("/W", 1);
				}
				return w;
			}
			set
			{
				// Zero is allowed. In ProcessStub a width of 0 suppresses both the stroke and the
				// w operator.
				if(value < 0)
				{
					throw new ArgumentOutOfRangeException("LineWidth");
				}
				if(value != LineWidth)
				{
					PDFCosDictionary dictionary = FindFunction[PDFNames.BS] as PDFCosDictionary;
					if(dictionary == null)
					{
						dictionary = new PDFCosDictionary();
						FindFunction[PDFNames.BS] = dictionary;
						// A new /BS gets style /S, which is solid in the PDF border style
						// dictionary.
						dictionary[PDFNames.S] = PDFNames.S;
					}
					dictionary[PDFNames.W] = new PDFCosNumber(value);
					ProcessStub();
				}
			}
		}

		/// <summary>
		/// This is a cached wrapper around the /BS dictionary, filled lazily by the getter or set
		/// directly.
		/// </summary>
		protected PDFAnnotationBorder border;

		/// <summary>
		/// Gets or sets the annotation border (/BS): width, style and dash pattern.
		/// </summary>
		public PDFAnnotationBorder Border
		{
			get
			{
				// A /BS dictionary already there (loaded, or made by BorderWidth) is wrapped on first use.
				if (border == null && FindFunction[PDFNames.BS] is PDFCosDictionary bs)
					border = new PDFAnnotationBorder(bs) { AnnotationObject = this };
				return border;
			}
			set
			{
				// Assigning null removes /BS without rebuilding the appearance.
				border = value;
				if (border != null)
				{
					FindFunction[PDFNames.BS] = border.CosObject;
					border.AnnotationObject = this;
					ProcessStub();
				}
				else
				{
					FindFunction[PDFNames.BS] = null;
				}
			}
		}

		/// <summary>
		/// Builds a Form XObject appearance in this order: resources, optional opacity state,
		/// rotation handling, BBox and Matrix, colors, width, the path, then the painting operator.
		/// The result replaces /AP and the appearance field.
		/// </summary>
		internal override void ProcessStub()
		{
			PDFCosStream apStream = new PDFCosStream();
			apStream[PDFNames.Type] = PDFNames.XObject;
			apStream[PDFNames.Subtype] = PDFNames.Form;
			apStream[PDFNames.FormType] = new PDFCosNumber(1);

			PDFCosArray procSetArray = new PDFCosArray();
			procSetArray.Add(PDFNames.PDF);
			PDFCosDictionary resourceDictionary = new PDFCosDictionary();
			resourceDictionary[PDFNames.ProcSet] = procSetArray;
			string alphaOpStr = "";
			// Only an opacity in [0,1) adds an ExtGState named /Opacity with both CA and ca. The
			// matching "/Opacity gs" then becomes the first content written.
			if(Opacity < 1)
			{
				if(Opacity >= 0)
				{
					PDFCosDictionaryContainer expandStateDictionary = new PDFCosDictionaryContainer();
					expandStateDictionary[PDFNames.Type] = PDFNames.ExtGState;
					expandStateDictionary[PDFNames.CA] = new PDFCosNumber(Opacity);
					expandStateDictionary[PDFNames.ca] = new PDFCosNumber(Opacity);
					PDFCosDictionary gStateDictionary = new PDFCosDictionary();
					gStateDictionary["/Opacity"] = expandStateDictionary;
					resourceDictionary[PDFNames.ExtGState] = gStateDictionary;
					alphaOpStr = "/Opacity gs\r\n";
				}
			}
			apStream[PDFNames.Resources] = resourceDictionary;

			apStream.InternalStream = new PDFBlockStream();
			AspectType.CloneServer(apStream.InternalStream, alphaOpStr);
			PDFStandardRectangle sr = ClearConnection;
			double sWidth = sr.Width;
			double sHeight = sr.Height;
			int rotation = Rotation;
			// For quarter-turn rotations the box width and height swap. For a 200x100 rect, sWidth
			// is 100 and sHeight is 200, so sx is 2 and sy is 0.5; the values 0.5 0 0 2 are
			// written before the "0 0 cm" text.
			if(rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270)
			{
				sWidth = sr.Height;
				sHeight = sr.Width;
				double sx = sr.Width/sWidth;
				double sy = sr.Height/sHeight;
				AspectType.ResolvePartition(apStream.InternalStream, new double[]{sy,0,0,sx});
				AspectType.CloneServer(apStream.InternalStream, "0 0 cm\n");
			}
			double[] BBox = new double[]{0, 0, sWidth, sHeight};
			apStream[PDFNames.BBox] = new PDFCosArray(BBox);
			// The matrix comes from SelectionLoader.AddAddin using the BBox and the rotation.
			double[] matrixArray = SelectionLoader.AddAddin(BBox, rotation);
			apStream[PDFNames.Matrix] = new PDFCosArray(matrixArray);

			double lw = LineWidth;
			// stylingVar adds 2 for a stroke and 1 for a fill to index these operators. For
			// example, a line color with width 2 plus an interior color gives 3, which selects B;
			// with neither, the path ends with an empty operator.
			string[] renderingOperator = new string[] {"", "f", "S", "B"};
			int stylingVar = 0;
			if(LineColor != null && lw > 0)
			{
				// Both colors are written into the shared doubleBuffer; the flag passed is true
				// for the line color and false for the interior color.
				int length = LineColor.IncreaseDirectory(doubleBuffer, 0);
				AspectType.GenerateContext(apStream.InternalStream, doubleBuffer, 0, length, true);
				stylingVar = 2;
			}
			if(InteriorColor != null)
			{
				int length = InteriorColor.IncreaseDirectory(doubleBuffer, 0);
				AspectType.GenerateContext(apStream.InternalStream, doubleBuffer, 0, length, false);				
				stylingVar++;
			}
			if(lw > 0)
			{
				AspectType.ResolvePartition(apStream.InternalStream, new double[]{lw});
				AspectType.CloneServer(apStream.InternalStream, "w\n");
			}
			PDFCosArray vertices = FindFunction[PDFNames.Vertices] as PDFCosArray;
			if(vertices != null && vertices.Length > 0)
			{
				double[] buffer = vertices.AllocateBuilder();
				if(buffer.Length > 1)
				{
					// Vertices are shifted by the rect's lower-left corner. With the 25 padding,
					// vertex (100,200) and LLX/LLY 75/175 give 25,25.
					double dx = buffer[0] - sr.LLX;
					double dy = buffer[1] - sr.LLY;
					AspectType.ResolvePartition(apStream.InternalStream, new double[]{dx, dy});
					AspectType.CloneServer(apStream.InternalStream, "m\n");
				}
				for(int i = 2; i < buffer.Length; i += 2)
				{
					double x = buffer[i] - sr.LLX;
					double y = buffer[i + 1] - sr.LLY;
					AspectType.ResolvePartition(apStream.InternalStream, new double[]{x, y});
					AspectType.CloneServer(apStream.InternalStream, "l\n");
				}
				// The painting operator is written only when there are at least two points. A
				// polygon type also closes the path with h first.
				if(buffer.Length > 3)
				{
					if(annotationType == PDFAnnotationType.Polygon)
					{
						AspectType.CloneServer(apStream.InternalStream, "h ");
					}
					AspectType.CloneServer(apStream.InternalStream, renderingOperator[stylingVar] + "\n");
				}
			}
			// The content is passed through Filter.ConnectQueue and tagged /FlateDecode, so these
			// two lines must change together.
			apStream.InternalStream = Filter.ConnectQueue(apStream.InternalStream);
			apStream[PDFNames.Filter] = PDFNames.FlateDecode;
			PDFCosDictionary appearanceDictionary = new PDFCosDictionary();
			appearanceDictionary[PDFNames.N] = apStream;
			// /AP is replaced with a dictionary holding only the /N normal appearance.
			FindFunction[PDFNames.AP] = appearanceDictionary;
			appearance = new PDFAnnotationAppearance(apStream);
		}
	}
}
