/*
 * Converts points and rectangles between PDF user space and device pixels or GDI+ coordinates for
 * pages with a /Rotate of 0, 90, 180 or 270, negative forms included, and reads the page
 * attributes these conversions need. Lengths are scaled by zoom times resolution/72, measured from
 * the crop box origin, offset by the viewport, and have their axes swapped for quarter turns. The
 * Get* readers walk the /Parent chain, so inherited /MediaBox, /CropBox, /Rotate, /UserUnit and
 * /Resources are found. PrepareGraphicsForPage stacks an offset, a zoom and then ApplyPageRotation
 * onto a Graphics.
 */
using App.Primitives;
using CMapCodespace;
using ColorCore;
using Fonts.Parsing;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace App.Pdf.PageMerging
{
	internal class PageTransforms
	{
		/// <summary>
		/// Sends the box's lower-left corner through ToPdfPoint and its sides through ToPixels. At
		/// rotation 0 that corner is the rectangle's bottom-left in y-down device space, so the top
		/// is origin.Y - height. Quarter turns swap width and height, and each rotation anchors the
		/// rectangle at a different corner.
		/// </summary>
		internal static LayoutRect ToDeviceRectangle(PageBox box, LayoutRect viewport, double resolution, double zoom, int rotation, double[] cropBox)
		{
			PdfPoint origin = PageTransforms.ToPdfPoint(new PdfPoint(box.Left, box.Bottom), viewport, resolution, zoom, rotation, cropBox);
			int width = PageTransforms.ToPixels(box.Width, resolution, zoom);
			int height = PageTransforms.ToPixels(box.Height, resolution, zoom);
			LayoutRect result = new LayoutRect(origin.X, origin.Y - height, width, height);
			if (rotation == 90 || rotation == -270)
			{
				result = new LayoutRect(origin.X, origin.Y, height, width);
			}
			if (rotation == 180 || rotation == -180)
			{
				result = new LayoutRect(origin.X - width, origin.Y, width, height);
			}
			if (rotation == -90 || rotation == 270)
			{
				result = new LayoutRect(origin.X - height, origin.Y - width, height, width);
			}
			return result;
		}

		/// <summary>
		/// Sends the rectangle's Left/Top corner through ToDevicePoint and its sides through
		/// ToPoints, then builds the box from two opposite corners. At rotation 0 the height
		/// extends below origin.Y, and quarter turns swap which side becomes the width.
		/// </summary>
		internal static PageBox ToPdfRectangle(LayoutRect rectangle, LayoutRect viewport, double resolution, double zoom, int rotation, double[] cropBox)
		{
			PdfPoint origin = PageTransforms.ToDevicePoint(new PdfPoint(rectangle.Left, rectangle.Top), viewport, resolution, zoom, rotation, cropBox);
			double width = PageTransforms.ToPoints(rectangle.Width, resolution, zoom);
			double height = PageTransforms.ToPoints(rectangle.Height, resolution, zoom);
			PageBox result = new PageBox(origin.X, origin.Y - height, origin.X + width, origin.Y);
			if (rotation == 90 || rotation == -270)
			{
				result = new PageBox(origin.X, origin.Y, origin.X + height, origin.Y + width);
			}
			if (rotation == 180 || rotation == -180)
			{
				result = new PageBox(origin.X - width, origin.Y, origin.X, origin.Y + height);
			}
			if (rotation == -90 || rotation == 270)
			{
				result = new PageBox(origin.X - height, origin.Y - width, origin.X, origin.Y);
			}
			return result;
		}

		/// <summary>
		/// Subtracts the viewport offset (at rotation 0, y is measured up from the viewport
		/// bottom), swaps axes for quarter turns, divides by resolution/72 and zoom, and adds the
		/// crop origin. Example at rotation 0, 144 dpi, zoom 1, viewport (0,0,1224,1584), crop
		/// origin (0,0): device (144, 1584) gives (72, 0). Any other rotation leaves x and y at
		/// zero, so the result is the crop origin.
		/// </summary>
		internal static PdfPoint ToDevicePoint(PdfPoint point, LayoutRect viewport, double resolution, double zoom, int rotation, double[] cropBox)
		{
			PdfPoint result = new PdfPoint(0.0, 0.0);
			double x = 0.0;
			double y = 0.0;
			if (rotation == 0)
			{
				x = point.X - viewport.Left;
				y = viewport.Top + viewport.Height - point.Y;
			}
			if (rotation == 90 || rotation == -270)
			{
				x = point.Y - viewport.Top;
				y = point.X - viewport.Left;
			}
			if (rotation == 180 || rotation == -180)
			{
				x = viewport.Left + viewport.Width - point.X;
				y = point.Y - viewport.Top;
			}
			if (rotation == -90 || rotation == 270)
			{
				x = viewport.Top + viewport.Height - point.Y;
				y = viewport.Left + viewport.Width - point.X;
			}
			result.X = x * 72.0 / resolution / zoom + cropBox[0];
			result.Y = y * 72.0 / resolution / zoom + cropBox[1];
			return result;
		}

		/// <summary>
		/// Measures from the crop origin, flips y against the crop height at rotation 0 because PDF
		/// y grows upward, swaps axes for quarter turns, scales, adds the viewport offset and
		/// rounds. Example at rotation 0, crop [0,0,612,792], 96 dpi, zoom 1, viewport at (0,0):
		/// (72, 792) gives (96, 0). Any other rotation gives the viewport origin.
		/// </summary>
		internal static PdfPoint ToPdfPoint(PdfPoint point, LayoutRect viewport, double resolution, double zoom, int rotation, double[] cropBox)
		{
			PdfPoint result = new PdfPoint(0.0, 0.0);
			double x = 0.0;
			double y = 0.0;
			double cropWidth = cropBox[2] - cropBox[0];
			double cropHeight = cropBox[3] - cropBox[1];
			if (rotation == 0)
			{
				x = zoom * (point.X - cropBox[0]) * resolution / 72.0;
				y = zoom * (cropHeight - (point.Y - cropBox[1])) * resolution / 72.0;
			}
			if (rotation == 90 || rotation == -270)
			{
				x = zoom * (point.Y - cropBox[1]) * resolution / 72.0;
				y = zoom * (point.X - cropBox[0]) * resolution / 72.0;
			}
			if (rotation == 180 || rotation == -180)
			{
				x = zoom * (cropWidth - point.X + cropBox[0]) * resolution / 72.0;
				y = zoom * (point.Y - cropBox[1]) * resolution / 72.0;
			}
			if (rotation == -90 || rotation == 270)
			{
				x = zoom * (cropHeight - point.Y + cropBox[1]) * resolution / 72.0;
				y = zoom * (cropWidth - point.X + cropBox[0]) * resolution / 72.0;
			}
			x += viewport.Left;
			y += viewport.Top;
			// Adding 0.5 and truncating keeps whole pixels even though PdfPoint holds doubles.
			result.X = (int)(x + 0.5);
			result.Y = (int)(y + 0.5);
			return result;
		}

		/// <summary>
		/// Example: 612 points at 96 dpi and zoom 1 gives 816 pixels. Adding 0.5 before the cast
		/// rounds non-negative values half-up.
		/// </summary>
		internal static int ToPixels(double value, double resolution, double zoom)
		{
			value = zoom * value * resolution / 72.0;
			return (int)(value + 0.5);
		}

		/// <summary>
		/// Undoes the ToPixels scaling without rounding, so 816 pixels at 96 dpi and zoom 1 gives
		/// 612 points.
		/// </summary>
		internal static double ToPoints(double value, double resolution, double zoom)
		{
			value = 72.0 * (value / resolution) / zoom;
			return value;
		}

		/// <summary>
		/// Turns x, y, width and height, measured y-down from the top-left of the rotated box, into
		/// a PDF [left, bottom, right, top] array in the box's space. Quarter turns swap width and
		/// height. Example at rotation 0 with box [0,0,612,792]: x 10, y 20, width 100, height 50
		/// gives [10, 722, 110, 772]. Any other rotation gives a zero-size rectangle at the box
		/// origin.
		/// </summary>
		internal static double[] RotateBox(double x, double y, double width, double height, double[] box, int rotation)
		{
			double left = 0.0;
			double bottom = 0.0;
			double right = 0.0;
			double top = 0.0;
			double boxLeft = box[0];
			double boxBottom = box[1];
			double boxRight = box[2];
			double boxHeight = box[3] - boxBottom;
			double boxWidth = boxRight - boxLeft;
			if (rotation == 0)
			{
				left = x;
				bottom = boxHeight - y - height;
				right = left + width;
				top = bottom + height;
			}
			if (rotation == 90 || rotation == -270)
			{
				left = y;
				bottom = x;
				right = left + height;
				top = bottom + width;
			}
			if (rotation == 180 || rotation == -180)
			{
				left = boxWidth - (x + width);
				bottom = y;
				right = left + width;
				top = bottom + height;
			}
			if (rotation == 270 || rotation == -90)
			{
				left = boxWidth - (y + height);
				bottom = boxHeight - (x + width);
				right = left + height;
				top = bottom + width;
			}
			return new double[]
			{
				left + boxLeft,
				bottom + boxBottom,
				right + boxLeft,
				top + boxBottom
			};
		}

		/// <summary>
		/// Rewrites the point in place, relative to the given edges, in a y-down frame. Negative
		/// angles act as their positive equivalents: -90 as 270, -180 as 180 and -270 as 90.
		/// Example at rotation 0 with left 0 and top 792: (72, 700) becomes (72, 92). Any other
		/// angle gives (0, 0).
		/// </summary>
		internal static void RotatePoint(PdfPoint point, double left, double bottom, double right, double top, int rotation)
		{
			double x = 0.0;
			double y = 0.0;
			int angle = rotation;
			if (angle <= -90)
			{
				if (angle != -270)
				{
					if (angle != -180)
					{
						if (angle == -90)
						{
							x = top - point.Y;
							y = right - point.X;
						}
					}
					else
					{
						x = right - point.X;
						y = point.Y - bottom;
					}
				}
				else
				{
					x = point.Y - bottom;
					y = point.X - left;
				}
			}
			else
			{
				switch (angle)
				{
				case 0:
					x = point.X - left;
					y = top - point.Y;
					break;
				case 90:
					x = point.Y - bottom;
					y = point.X - left;
					break;
				default:
					if (angle != 180)
					{
						if (angle == 270)
						{
							x = top - point.Y;
							y = right - point.X;
						}
					}
					else
					{
						x = right - point.X;
						y = point.Y - bottom;
					}
					break;
				}
			}
			point.X = x;
			point.Y = y;
		}

		/// <summary>
		/// At each level of the /Parent chain this takes /CropBox, or else /MediaBox, so a page's
		/// own /MediaBox wins over a parent's /CropBox. Corners are then ordered and clipped to
		/// GetPageMediaBox. Example with media box [0,0,612,792]: [700,800,-10,0] is ordered to
		/// [-10,0,700,800] and clipped to [0,0,612,792].
		/// </summary>
		internal static double[] GetPageCropBox(PDFDictionary page)
		{
			double[] mediaBox = PageTransforms.GetPageMediaBox(page);
			PDFArray boxArray = null;
			while (page != null)
			{
				boxArray = (page["/CropBox"] as PDFArray);
				if (boxArray == null)
				{
					boxArray = (page["/MediaBox"] as PDFArray);
				}
				if (boxArray != null)
				{
					break;
				}
				PDFDictionary parent = page.GetDictionary("/Parent", null);
				// A dictionary that names itself as its parent would otherwise keep this loop
				// running forever.
				if (parent == page)
				{
					break;
				}
				page = parent;
			}
			double[] cropBox = null;
			if (boxArray != null)
			{
				cropBox = boxArray.GetRectangle().ToArray();
			}
			if (cropBox[0] > cropBox[2])
			{
				double swapX = cropBox[0];
				cropBox[0] = cropBox[2];
				cropBox[2] = swapX;
			}
			if (cropBox[1] > cropBox[3])
			{
				double swapY = cropBox[1];
				cropBox[1] = cropBox[3];
				cropBox[3] = swapY;
			}
			if (cropBox[0] < mediaBox[0])
			{
				cropBox[0] = mediaBox[0];
			}
			if (cropBox[1] < mediaBox[1])
			{
				cropBox[1] = mediaBox[1];
			}
			if (cropBox[2] > mediaBox[2])
			{
				cropBox[2] = mediaBox[2];
			}
			if (cropBox[3] > mediaBox[3])
			{
				cropBox[3] = mediaBox[3];
			}
			return cropBox;
		}

		/// <summary>
		/// Walks the parent chain the same way for /MediaBox alone, orders the corners so [0] &lt;=
		/// [2] and [1] &lt;= [3], and does no clipping.
		/// </summary>
		internal static double[] GetPageMediaBox(PDFDictionary page)
		{
			PDFArray boxArray = null;
			while (page != null)
			{
				boxArray = (page["/MediaBox"] as PDFArray);
				if (boxArray != null)
				{
					break;
				}
				PDFDictionary parent = page.GetDictionary("/Parent", null);
				if (parent == page)
				{
					break;
				}
				page = parent;
			}
			double[] mediaBox = null;
			if (boxArray != null)
			{
				mediaBox = boxArray.GetRectangle().ToArray();
			}
			if (mediaBox[0] > mediaBox[2])
			{
				double swapX = mediaBox[0];
				mediaBox[0] = mediaBox[2];
				mediaBox[2] = swapX;
			}
			if (mediaBox[1] > mediaBox[3])
			{
				double swapY = mediaBox[1];
				mediaBox[1] = mediaBox[3];
				mediaBox[3] = swapY;
			}
			return mediaBox;
		}

		/// <summary>
		/// The value is truncated to int and not normalised, so 450 or -90 reach callers as they
		/// are. A missing /Rotate gives 0.
		/// </summary>
		internal static int GetPageRotation(PDFDictionary page)
		{
			int result = 0;
			PDFNumber rotateNumber = null;
			while (page != null)
			{
				rotateNumber = (page["/Rotate"] as PDFNumber);
				if (rotateNumber != null)
				{
					break;
				}
				PDFDictionary parent = page.GetDictionary("/Parent", null);
				if (parent == page)
				{
					break;
				}
				page = parent;
			}
			if (rotateNumber != null)
			{
				result = (int)rotateNumber.Value;
			}
			return result;
		}

		/// <summary>
		/// A missing, zero or negative /UserUnit all give 1.0.
		/// </summary>
		internal static double GetUserUnit(PDFDictionary page)
		{
			double userUnit = 0.0;
			PDFNumber userUnitNumber = null;
			while (page != null)
			{
				userUnitNumber = (page["/UserUnit"] as PDFNumber);
				if (userUnitNumber != null)
				{
					break;
				}
				PDFDictionary parent = page.GetDictionary("/Parent", null);
				if (parent == page)
				{
					break;
				}
				page = parent;
			}
			if (userUnitNumber != null)
			{
				userUnit = userUnitNumber.Value;
			}
			if (userUnit <= 0.0)
			{
				userUnit = 1.0;
			}
			return userUnit;
		}

		/// <summary>
		/// A single /Contents stream uses its DecodedStream. For an array, each stream is decoded
		/// through FilterHelpers.ApplyFilters with its /Filter text and followed by a space byte,
		/// so tokens at a stream boundary stay separate. Without either kind of /Contents the
		/// result is an empty array.
		/// </summary>
		internal static byte[] GetPageContents(PdfDocument document, PDFDictionary page)
		{
			byte[] data = null;
			MemoryStream contentStream = new MemoryStream();
			PDFCosObject contentObject = document.GetResolvedValue(page, "/Contents", null) as PDFCosObject;
			if (contentObject != null)
			{
				data = contentObject.DecodedStream;
				if (data != null)
				{
					contentStream.Write(data, 0, data.Length);
				}
			}
			else
			{
				PDFArray contentArray = document.GetResolvedValue(page, "/Contents", null) as PDFArray;
				if (contentArray != null)
				{
					for (int i = 0; i < contentArray.Length; i++)
					{
						contentObject = (document.GetResolvedItem(contentArray, i, null) as PDFCosObject);
						if (contentObject.Stream != null)
						{
							byte[] stream = contentObject.Stream;
							string filter = contentObject.Dictionary.GetText("/Filter", "");
							data = FilterHelpers.ApplyFilters(stream, filter);
							if (data != null)
							{
								contentStream.Write(data, 0, data.Length);
								contentStream.WriteByte(32);
							}
						}
					}
				}
			}
			data = contentStream.ToArray();
			contentStream.Close();
			contentStream = null;
			return data;
		}

		/// <summary>
		/// Runs the same translate, y-flip and rotate steps as AppendRotation on an AffineMatrix,
		/// but does not reduce rotations of 360 or more.
		/// </summary>
		internal static void ApplyRotationToTransform(double left, double bottom, double right, double top, int rotation, AffineMatrix matrix)
		{
			if (rotation == 0)
			{
				matrix.Translate((float)(-left), (float)top);
			}
			AffineMatrix flip = new AffineMatrix(1.0, 0.0, 0.0, -1.0, 0.0, 0.0);
			matrix.Multiply(flip);
			if (rotation == 90 || rotation == -270)
			{
				matrix.Translate(-bottom, left);
				matrix.Rotate(-90.0);
			}
			if (rotation == 180 || rotation == -180)
			{
				matrix.Translate(right, bottom);
				matrix.Rotate(180.0);
			}
			if (rotation == 270 || rotation == -90)
			{
				matrix.Translate(top, -right);
				matrix.Rotate(90.0);
			}
		}

		internal static void ApplyPageRotation(PDFDictionary page, System.Drawing.Graphics graphics)
		{
			double[] box = PageTransforms.GetPageCropBox(page);
			if (box == null)
			{
				box = new double[]
				{
					0.0,
					0.0,
					612.0,
					792.0
				};
			}
			int rotation = PageTransforms.GetPageRotation(page);
			PageTransforms.ApplyRotation(box[0], box[1], box[2], box[3], rotation, graphics);
		}

		internal static void ApplyRotation(double left, double bottom, double right, double top, int rotation, System.Drawing.Graphics graphics)
		{
			// Graphics.Transform returns a copy, so the changed matrix has to be assigned back
			// before it affects drawing.
			Matrix transform = graphics.Transform;
			PageTransforms.AppendRotation(left, bottom, right, top, rotation, transform);
			graphics.Transform = transform;
		}

		/// <summary>
		/// Every step is prepended, so a point meets the last-added step first: the rotation, then
		/// the translation, then the flip that negates y, then the matrix's prior contents. Example
		/// at rotation 0 with left 0 and top 792: (0, 792) flips to (0, -792) and is translated to
		/// (0, 0).
		/// </summary>
		internal static void AppendRotation(double left, double bottom, double right, double top, int rotation, Matrix matrix)
		{
			// Example: 450 becomes 90. Negative values are not changed here and are matched by the
			// -90, -180 and -270 cases instead.
			while (rotation >= 360)
			{
				rotation -= 360;
			}
			if (rotation == 0)
			{
				matrix.Translate((float)(-left), (float)top);
			}
			Matrix flip = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			matrix.Multiply(flip, MatrixOrder.Prepend);
			if (rotation == 90 || rotation == -270)
			{
				matrix.Translate((float)(-bottom), (float)left, MatrixOrder.Prepend);
				matrix.Rotate(-90f, MatrixOrder.Prepend);
			}
			if (rotation == 180 || rotation == -180)
			{
				matrix.Translate((float)right, (float)bottom, MatrixOrder.Prepend);
				matrix.Rotate(180f, MatrixOrder.Prepend);
			}
			if (rotation == 270 || rotation == -90)
			{
				matrix.Translate((float)top, (float)(-right), MatrixOrder.Prepend);
				matrix.Rotate(90f, MatrixOrder.Prepend);
			}
		}

		/// <summary>
		/// The offset is in device pixels and is converted with the Graphics DPI, so 96 pixels at
		/// 96 dpi becomes 72 points. Zoom here is a percentage, so 150 scales by 1.5. Since each
		/// step is prepended, drawing coordinates go through the rotation first, then the zoom,
		/// then the offset.
		/// </summary>
		internal static void PrepareGraphicsForPage(System.Drawing.Graphics graphics, Point offset, double zoom, PDFDictionary page)
		{
			graphics.PageUnit = GraphicsUnit.Point;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			double offsetX = offset.X;
			double offsetY = offset.Y;
			if (offsetX != 0.0 || offsetY != 0.0)
			{
				offsetX = offsetX * 72.0 / (double)graphics.DpiX;
				offsetY = offsetY * 72.0 / (double)graphics.DpiY;
				graphics.TranslateTransform((float)offsetX, (float)offsetY, MatrixOrder.Prepend);
			}
			graphics.ScaleTransform((float)zoom / 100f, (float)zoom / 100f, MatrixOrder.Prepend);
			PageTransforms.ApplyPageRotation(page, graphics);
		}

		/// <summary>
		/// Anchors the result at a corner of the source and swaps width and height for quarter
		/// turns. Example from 0 to 90 with [10, 20, 110, 70]: width 100 and height 50 give [10,
		/// 70, 60, 170]. If no target branch matches, the input array itself is returned. Any other
		/// source rotation, negatives included, gives a new array of zeros.
		/// </summary>
		internal static double[] RotateRectangle(double[] rectangle, int fromRotation, int toRotation)
		{
			double[] result = new double[4];
			double left = rectangle[0];
			double bottom = rectangle[1];
			double right = rectangle[2];
			double top = rectangle[3];
			double width = right - left;
			double height = top - bottom;
			switch (fromRotation)
			{
			case 0:
				if (toRotation == 90 || toRotation == -270)
				{
					result[0] = left;
					result[1] = top;
					result[2] = result[0] + height;
					result[3] = result[1] + width;
				}
				else if (toRotation == 180 || toRotation == -180)
				{
					result[0] = left - width;
					result[1] = top;
					result[2] = left;
					result[3] = result[1] + height;
				}
				else if (toRotation == 270 || toRotation == -90)
				{
					result[0] = left - height;
					result[1] = top - width;
					result[2] = left;
					result[3] = top;
				}
				else
				{
					result = rectangle;
				}
				break;
			case 90:
				if (toRotation == 90 || toRotation == -270)
				{
					result[0] = left - height;
					result[1] = bottom;
					result[2] = left;
					result[3] = bottom + width;
				}
				else if (toRotation == 180 || toRotation == -180)
				{
					result[0] = left - width;
					result[1] = bottom - height;
					result[2] = left;
					result[3] = bottom;
				}
				else if (toRotation == 270 || toRotation == -90)
				{
					result[0] = left;
					result[1] = bottom - width;
					result[2] = left + height;
					result[3] = bottom;
				}
				else
				{
					result = rectangle;
				}
				break;
			case 180:
				if (toRotation == 90 || toRotation == -270)
				{
					result[0] = right - height;
					result[1] = bottom - width;
					result[2] = right;
					result[3] = bottom;
				}
				else if (toRotation == 180 || toRotation == -180)
				{
					result[0] = right;
					result[1] = bottom - height;
					result[2] = right + width;
					result[3] = bottom;
				}
				else if (toRotation == 270 || toRotation == -90)
				{
					result[0] = right;
					result[1] = bottom;
					result[2] = right + height;
					result[3] = bottom + width;
				}
				else
				{
					result = rectangle;
				}
				break;
			case 270:
				if (toRotation == 90 || toRotation == -270)
				{
					result[0] = right;
					result[1] = top - width;
					result[2] = right + height;
					result[3] = top;
				}
				else if (toRotation == 180 || toRotation == -180)
				{
					result[0] = right;
					result[1] = top;
					result[2] = right + width;
					result[3] = top + height;
				}
				else if (toRotation == 270 || toRotation == -90)
				{
					result[0] = right - height;
					result[1] = top;
					result[2] = right;
					result[3] = top + width;
				}
				else
				{
					result = rectangle;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Values are resolved through the document. Because MergeResources keeps the first
		/// dictionary's version of a category whole, the nearest level that defines a category wins
		/// outright.
		/// </summary>
		internal static PDFDictionary GetInheritedResources(PdfDocument document, PDFDictionary page)
		{
			PDFDictionary resources = document.GetResolvedValue(page, "/Resources", null) as PDFDictionary;
			PDFDictionary parent = document.GetResolvedValue(page, "/Parent", null) as PDFDictionary;
			while (parent != null)
			{
				PDFDictionary parentResources = document.GetResolvedValue(parent, "/Resources", null) as PDFDictionary;
				resources = ResourceMerger.MergeResources(resources, parentResources);
				PDFDictionary grandParent = document.GetResolvedValue(parent, "/Parent", null) as PDFDictionary;
				if (grandParent == parent)
				{
					break;
				}
				parent = grandParent;
			}
			return resources;
		}
	}
}
