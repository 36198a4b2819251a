/*
 * Models a PDF Ink annotation: freehand strokes stored as an InkList of coordinate arrays, with a
 * stroke color and a pen width. The Points setter converts the given points with
 * ClientManager.SortEmulator against the page, then fits Rect around them. Points, InkColor and
 * InkWidth all rebuild the appearance stream through PublishEmulator whenever they change.
 * PublishEmulator reads Rect, Rotation, Opacity and the InkList back out of the dictionary, so it
 * must run after those entries are set. The getters fall back to defaults or null when entries are
 * missing.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Class represents to PDF Ink annotation.
	/// </summary>
	public class PDFInkAnnotation : PDFMarkupAnnotation
	{
		//
		// Implementing public members

		/// <summary>
		/// Initializes a new PDFInkAnnotation instance.
		/// </summary>
		public PDFInkAnnotation()
		{
			// A new annotation gets an empty ink list, a placeholder Rect of [0 0 1 1] and red
			// color [1 0 0], which InkColor reads back as RGB 255,0,0.
			this.Dictionary[PDFNames.Subtype] = PDFNames.Ink;
			this.Dictionary[PDFNames.InkList] = new PDFCosArray();
			this.Dictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0.0, 0.0, 1.0, 1.0 });
			this.Dictionary[PDFNames.C] = new PDFCosArray(new double[] { 1.0, 0.0, 0.0 });

			this.annotationType = PDFAnnotationType.Ink;
		}

		/// <summary>
		/// Wraps an existing dictionary without adding defaults, so any of InkList, C or BS may be
		/// absent.
		/// </summary>
		internal PDFInkAnnotation(PDFCosDictionary dictionary) : 
			base(dictionary)
		{
			this.annotationType = PDFAnnotationType.Ink;
		}


		/// <summary>
		/// Gets or set a list of points representing the ink in the annotation.
		/// </summary>
		/// <remarks>
		/// To change this property value the Page property must not be null.
		/// </remarks>
		public PDFPoint[][] Points
		{
			get
			{
				// Returns null when InkList is missing or empty; a non-array entry leaves that
				// stroke null in the result.
				PDFPoint[][] points = null;
				PDFCosArray inkList = this.Dictionary[PDFNames.InkList] as PDFCosArray;
				if (inkList != null)
				{
					if (inkList.Length > 0)
					{
						points = new PDFPoint[inkList.Length][];
						for (int i = 0; i < points.Length; i++)
						{
							PDFCosArray list = inkList[i] as PDFCosArray;
							if (list != null)
							{
								// Integer division drops an odd trailing number: five numbers give
								// two points.
								points[i] = new PDFPoint[list.Length / 2];
								for (int j = 0; j < points[i].Length; j++)
								{
									double x = list.GetElementAsNumber(2 * j + 0);
									double y = list.GetElementAsNumber(2 * j + 1);
									// With a page attached, each stored pair is passed through
									// ClientManager.ShowPane with that page; without one, the raw
									// numbers are returned.
									if (this.Page != null)
										points[i][j] = ClientManager.ShowPane(new PDFPoint(x, y), this.Page);
									else
										points[i][j] = new PDFPoint(x, y);
								}
							}
						}
					}
				}
				return points;
			}
			set
			{
				// The page is required because every point is converted with
				// ClientManager.SortEmulator against it.
				if (this.Page == null)
					throw new ArgumentException(TreeNodeStack.SortEmulator(577780));
				if (value == null)
				{
					// Clearing the ink removes InkList and returns before PublishEmulator, so the
					// old appearance and Rect stay as they were.
					this.Dictionary[PDFNames.InkList] = null;
				}
				else
				{
					// These sentinels only work while converted coordinates stay within ±999999.
					double minX = 999999;
					double minY = 999999;
					double maxX = -999999;
					double maxY = -999999;
					bool hasPoints = false;
					PDFCosArray list = new PDFCosArray();
					this.Dictionary[PDFNames.InkList] = list;
					for (int i = 0; i < value.Length; i++)
					{
						// Null or empty strokes are skipped, but a stroke whose points are all
						// null still adds an empty array.
						if (value[i] != null)
							if (value[i].Length != 0)
							{
								PDFCosArray pointArray = new PDFCosArray();
								for (int j = 0; j < value[i].Length; j++)
								{
									if (value[i][j] != null)
									{
										PDFPoint point = ClientManager.SortEmulator(value[i][j], this.Page);
										pointArray.Add(new PDFCosNumber(point.X));
										pointArray.Add(new PDFCosNumber(point.Y));
										if (point.X < minX)
											minX = point.X;
										if (point.X > maxX)
											maxX = point.X;
										if (point.Y < minY)
											minY = point.Y;
										if (point.Y > maxY)
											maxY = point.Y;
										hasPoints = true;
									}
								}
								list.Add(pointArray);
							}
					}
					// Rect is padded by 25 on every side: points (100,200) and (150,260) give [75
					// 175 175 285]. With no points, the old Rect is kept.
					if (hasPoints)
						this.Dictionary[PDFNames.Rect] = new PDFCosArray(new double[] { minX - 25, minY - 25, maxX + 25, maxY + 25 });
					this.PublishEmulator();
				}
			}
		}

		/// <summary>
		/// Gets or sets color for stroking the annotation’s ink (pen color).
		/// </summary>
		/// <remarks>
		/// If this property returns null there is no ink color.
		/// </remarks>
		public PDFColor InkColor
		{
			get
			{
				PDFColor color = null;
				PDFCosArray colorArray = this.Dictionary[PDFNames.C] as PDFCosArray;
				if (colorArray != null)
				{
					double[] colors = colorArray.Search();
					switch (colors.Length)
					{
						case 1:
							color = new PDFGrayColor(colors[0]);
							break;
						case 3:
							// Each component is scaled to 0–255 and rounded: 0.5 becomes 128.
							// Arrays whose length is not 1, 3 or 4 give null.
							color = new PDFRgbColor((byte)(255 * colors[0] + 0.5), (byte)(255 * colors[1] + 0.5), (byte)(255 * colors[2] + 0.5));
							break;
						case 4:
							color = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
							break;
					}
				}
				return color;
			}
			set
			{
				if (value != null)
				{
					// Only Gray, RGB and CMYK colors are accepted; any other color space throws
					// before the dictionary is touched.
					if (value.ColorSpace.Type != PDFColorSpaceType.Gray)
						if (value.ColorSpace.Type != PDFColorSpaceType.Rgb)
							if (value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
								throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(577928), TreeNodeStack.SortEmulator(577945));
					double[] colors = value.FormatActivity;
					this.Dictionary[PDFNames.C] = new PDFCosArray(colors);
				}
				else
					this.Dictionary[PDFNames.C] = null;
				this.PublishEmulator();
			}
		}

		/// <summary>
		/// Gets or sets width in points, of the line representing the ink annotation. (pen width).
		/// </summary>
		/// <remarks>
		/// Default value is 1.0
		/// </remarks>
		public double InkWidth
		{
			get
			{
				// When the BS dictionary or its width entry is absent, the width is 1.0.
				double value = 1.0;
				PDFCosDictionary dictionary = this.Dictionary[PDFNames.BS] as PDFCosDictionary;
				if (dictionary != null)
					value = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(13111), 1.0);
				return value;
			}
			set
			{
				if (value < 0.0)
					throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(94841));
				// An unchanged width is a no-op and does not regenerate the appearance.
				if (value != this.InkWidth)
				{
					PDFCosDictionary dictionary = this.Dictionary[PDFNames.BS] as PDFCosDictionary;
					if (dictionary == null)
					{
						dictionary = new PDFCosDictionary();
						this.Dictionary[PDFNames.BS] = dictionary;
						// A new BS dictionary is given an S entry before the width is stored.
						dictionary[PDFNames.S] = PDFNames.S;
					}
					dictionary[PDFNames.W] = new PDFCosNumber(value);
					this.PublishEmulator();
				}
			}
		}

		public override PDFDisplayRectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
			set
			{
				// Rect is derived from the ink points, so setting the display rectangle directly
				// is rejected.
				throw new InvalidOperationException(TreeNodeStack.SortEmulator(578016));
			}
		}

		//
		// Implementing internal members

		/// <summary>
		/// It affects to real rectangle.
		/// </summary>
		internal void ToggleDirectory()
		{
			// Computes the bounding box of the stored ink with the same sentinels and padding as
			// the Points setter.
			double minX = 999999;
			double minY = 999999;
			double maxX = -999999;
			double maxY = -999999;
			bool hasPoints = false;
			PDFCosArray list = this.Dictionary[PDFNames.InkList] as PDFCosArray;
			if (list != null)
			{
				if (list.Length > 0)
				{
					for (int i = 0; i < list.Length; i++)
					{
						PDFCosArray pointArray = list[i] as PDFCosArray;
						if (pointArray != null)
						{
							for (int j = 0; j < pointArray.Length; j += 2)
							{
								double x = pointArray.GetElementAsNumber(j + 0);
								double y = pointArray.GetElementAsNumber(j + 1);
								if (x < minX)
									minX = x;
								if (x > maxX)
									maxX = x;
								if (y < minY)
									minY = y;
								if (y > maxY)
									maxY = y;
								hasPoints = true;
							}
						}
					}
				}
			}
			PDFStandardRectangle stdRectangle = this.RebuildPartition;
			// Rect is replaced only when the lowest or highest corner falls outside the current
			// rectangle, so a rectangle that already covers the ink is never shrunk.
			if (hasPoints && (!stdRectangle.IsPointInRectangle(minX, minY) || !stdRectangle.IsPointInRectangle(maxX, maxY)))
				this.Dictionary[PDFNames.Rect] = new PDFCosArray(new double[] { minX - 25, minY - 25, maxX + 25, maxY + 25 });
		}

		internal override void PublishEmulator()
		{
			// Builds a Form XObject that becomes the annotation's normal appearance.
			PDFCosStream form = new PDFCosStream();
			form[PDFNames.Type] = PDFNames.XObject;
			form[PDFNames.Subtype] = PDFNames.Form;
			form[PDFNames.FormType] = new PDFCosNumber(1.0);
			PDFCosArray procSet = new PDFCosArray();
			procSet.Add(PDFNames.PDF);
			PDFCosDictionary resources = new PDFCosDictionary();
			resources[PDFNames.ProcSet] = procSet;
			string code = "";
			// An ExtGState with both stroke and fill alpha is added only for opacity in [0, 1).
			// Its code string is written before any drawing.
			if (this.Opacity < 1.0)
			{
				if (this.Opacity >= 0.0)
				{
					PDFCosDictionaryContainer gsDictionary = new PDFCosDictionaryContainer();
					gsDictionary[PDFNames.Type] = PDFNames.ExtGState;
					gsDictionary[PDFNames.CA] = new PDFCosNumber(this.Opacity);
					gsDictionary[PDFNames.ca] = new PDFCosNumber(this.Opacity);
					PDFCosDictionary container = new PDFCosDictionary();
					container[TreeNodeStack.SortEmulator(568072)] = gsDictionary;
					resources[PDFNames.ExtGState] = container;
					code = TreeNodeStack.SortEmulator(578204);
				}
			}
			form[PDFNames.Resources] = resources;
			form.InternalStream = new PDFBlockStream();
			ToolboxService.SortEmulator(form.InternalStream, code);
			PDFStandardRectangle rectangle = this.RebuildPartition;
			double width = rectangle.Width;
			double height = rectangle.Height;
			int rotation = this.Rotation;
			// For quarter turns, width and height are swapped, and a scale is written so the
			// drawing fits the rotated box. For example, a 200×100 rectangle gives width 100,
			// height 200, and the numbers [0.5 0 0 2].
			if ((rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270))
			{
				width = rectangle.Height;
				height = rectangle.Width;
				double width2 = rectangle.Width / width;
				double height2 = rectangle.Height / height;
				ToolboxService.FindProject(form.InternalStream, new double[] { height2, 0, 0, width2 });
				ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(569756));
			}
			double[] bbox = new double[] { 0.0, 0.0, width, height };
			form[PDFNames.BBox] = new PDFCosArray(bbox);
			// The form Matrix comes from PageHelper.FindProject using the box and the rotation.
			double[] matrix = PageHelper.FindProject(bbox, rotation);
			form[PDFNames.Matrix] = new PDFCosArray(matrix);
			double penWidth = this.InkWidth;
			// Nothing is stroked when there is no color or the width is zero; the form then holds
			// only the setup code.
			if (this.InkColor != null && penWidth > 0.0)
			{
				// The color is encoded into doubleBuffer, and its component count is passed to
				// ToolboxService.ShowPane.
				int drawID = this.InkColor.BuildForm(doubleBuffer, 0);
				ToolboxService.ShowPane(form.InternalStream, doubleBuffer, 0, drawID, true);
				ToolboxService.FindProject(form.InternalStream, new double[] { penWidth });
				ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(24817));
				ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(578229));
				PDFCosArray list = this.Dictionary[PDFNames.InkList] as PDFCosArray;
				if (list != null)
				{
					for (int i = 0; i < list.Length; i++)
					{
						PDFCosArray pointArray = list[i] as PDFCosArray;
						if (pointArray != null)
						{
							if (pointArray.Length > 0)
							{
								double[] numbers = pointArray.Search();
								if (numbers.Length > 1)
								{
									// Coordinates are shifted by the rectangle's lower-left
									// corner, so a point at (100,200) in Rect [75 175 …] is drawn
									// at (25,25).
									double x = numbers[0] - rectangle.LLX;
									double y = numbers[1] - rectangle.LLY;
									ToolboxService.FindProject(form.InternalStream, new double[] { x, y });
									// The first pair is followed by one operator string, and each
									// later pair by another.
									ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(24988));
								}
								// The loop steps by 2 from index 2; an odd trailing number is
								// ignored.
								for (int j = 2; j + 1 < numbers.Length; j += 2)
								{
									double x = numbers[j + 0] - rectangle.LLX;
									double y = numbers[j + 1] - rectangle.LLY;
									ToolboxService.FindProject(form.InternalStream, new double[] { x, y });
									ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(24993));
								}
								// The closing operator is written only when a stroke has at least
								// two points (four numbers).
								if (numbers.Length > 3)
									ToolboxService.SortEmulator(form.InternalStream, TreeNodeStack.SortEmulator(24940));
							}
						}
					}
				}
			}
			// The content is compressed by Filter.UncheckAspect, and Filter is set to FlateDecode
			// to match.
			form.InternalStream = Filter.UncheckAspect(form.InternalStream);
			form[PDFNames.Filter] = PDFNames.FlateDecode;
			PDFCosDictionary ap = new PDFCosDictionary();
			// The form is stored as AP's N entry and also cached in appearance.
			ap[PDFNames.N] = form;
			this.Dictionary[PDFNames.AP] = ap;
			this.appearance = new PDFAnnotationAppearance(form);
		}
	}
}
