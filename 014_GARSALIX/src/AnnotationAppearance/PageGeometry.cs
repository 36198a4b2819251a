/*
 * Converts between on-screen pixel positions and PDF page coordinates, and builds the matching
 * GDI+ transforms from zoom, resolution and the page's /Rotate value. The crop box, media box,
 * rotation and resources are looked up on the page dictionary and, when absent there, on its chain
 * of /Parent dictionaries. PrepareGraphicsForPage is the drawing entry point: it applies offset
 * and zoom, then SetPageTransform reads the crop box and rotation and prepends the flip and
 * rotation built by PrependPageTransform. Boxes are four-number arrays ordered left, bottom,
 * right, top.
 */
using System;
using App.Pdf.PageMerging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using PdfUtilities;

namespace AnnotationAppearance
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	internal class PageGeometry
	{
		/// <summary>
		/// Maps a pixel inside displayRect to PDF user space. The point is first made relative to
		/// the rectangle corner that the rotation puts at the box origin, then scaled by 72 /
		/// resolution / zoom and offset by the box's lower-left corner. Example, rotation 0,
		/// resolution 96, zoom 1, rect left 10, top 20, height 1056: display (106, 120) gives x =
		/// 96 and y = 956, so the result is PDF (72 + box[0], 717 + box[1]).
		/// </summary>
		internal static PDFPoint DisplayToPdfPoint(PDFPoint point, DisplayRectangle displayRect, double resolution, double zoom, int rotation, double[] box)
		{
			PDFPoint result = new PDFPoint(0.0, 0.0);
			double x = 0.0;
			double y = 0.0;
			// Only 0, 90/-270, 180/-180 and 270/-90 are handled; any other value leaves x and y at
			// 0.
			if (rotation == 0)
			{
				x = point.X - (double)displayRect.Left;
				// Display y grows downward while PDF y grows upward, so y is measured up from the
				// rectangle's bottom edge.
				y = (double)displayRect.Top + displayRect.Height - point.Y;
			}
			if (rotation == 90 || rotation == -270)
			{
				x = point.Y - (double)displayRect.Top;
				y = point.X - (double)displayRect.Left;
			}
			if (rotation == 180 || rotation == -180)
			{
				x = (double)displayRect.Left + displayRect.Width - point.X;
				y = point.Y - (double)displayRect.Top;
			}
			if (rotation == -90 || rotation == 270)
			{
				x = (double)displayRect.Top + displayRect.Height - point.Y;
				y = (double)displayRect.Left + displayRect.Width - point.X;
			}
			// At 72 points per inch, pixels divided by resolution give inches, and dividing by
			// zoom undoes the magnification.
			result.X = x * 72.0 / resolution / zoom + box[0];
			result.Y = y * 72.0 / resolution / zoom + box[1];
			return result;
		}

		/// <summary>
		/// Maps a PDF point back to pixels. It measures from the box width and height, not the
		/// rectangle's, so a round trip with DisplayToPdfPoint agrees when the rectangle is the box
		/// scaled by zoom * resolution / 72. Coordinates are taken relative to box[0] and box[1],
		/// flipped or swapped for the rotation, scaled to pixels, then shifted by the rectangle's
		/// top-left corner.
		/// </summary>
		internal static PDFPoint PdfToDisplayPoint(PDFPoint point, DisplayRectangle displayRect, double resolution, double zoom, int rotation, double[] box)
		{
			PDFPoint result = new PDFPoint(0.0, 0.0);
			double x = 0.0;
			double y = 0.0;
			double boxWidth = box[2] - box[0];
			double boxHeight = box[3] - box[1];
			if (rotation == 0)
			{
				x = zoom * (point.X - box[0]) * resolution / 72.0;
				y = zoom * (boxHeight - (point.Y - box[1])) * resolution / 72.0;
			}
			if (rotation == 90 || rotation == -270)
			{
				x = zoom * (point.Y - box[1]) * resolution / 72.0;
				y = zoom * (point.X - box[0]) * resolution / 72.0;
			}
			if (rotation == 180 || rotation == -180)
			{
				x = zoom * (boxWidth - point.X + box[0]) * resolution / 72.0;
				y = zoom * (point.Y - box[1]) * resolution / 72.0;
			}
			if (rotation == -90 || rotation == 270)
			{
				x = zoom * (boxHeight - point.Y + box[1]) * resolution / 72.0;
				y = zoom * (boxWidth - point.X + box[0]) * resolution / 72.0;
			}
			x += (double)displayRect.Left;
			y += (double)displayRect.Top;
			// Adding 0.5 before the int cast rounds non-negative values to the nearest pixel, so
			// the returned point holds whole numbers.
			result.X = (int)(x + 0.5);
			result.Y = (int)(y + 0.5);
			return result;
		}

		/// <summary>
		/// Converts a zoomed pixel length to points; for example, 96 pixels at zoom 2 and
		/// resolution 96 gives 72 * 48 / 96 = 36.
		/// </summary>
		internal static double ScaleToPoints(double value, double zoom, double resolution)
		{
			return 72.0 * (value / zoom) / resolution;
		}

		/// <summary>
		/// Turns a rectangle given from the top-left of the unrotated view into a PDF box [left,
		/// bottom, right, top] offset by the box origin. For 90 and 270 the width and height swap
		/// axes. Example, rotation 0, box [0, 0, 612, 792], x 100, y 50, width 200, height 30:
		/// bottom = 792 - 50 - 30 = 712, giving [100, 712, 300, 742].
		/// </summary>
		internal static double[] GetRotatedBounds(double x, double y, double width, double height, double[] box, int rotation)
		{
			double left = 0.0;
			double bottom = 0.0;
			double right = 0.0;
			double top = 0.0;
			double boxLeft = box[0];
			double boxBottom = box[1];
			double boxRight = box[2];
			double boxTop = box[3];
			double boxHeight = boxTop - boxBottom;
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
		/// Finds the nearest dictionary, starting at the page and following /Parent, that has a
		/// /CropBox or a /MediaBox. The first level holding either key wins, so a page's own
		/// /MediaBox takes precedence over a /CropBox on an ancestor. The result has its corners
		/// ordered and is then clipped to the box from GetMediaBox.
		/// </summary>
		internal static double[] GetCropBox(PDFDictionary page)
		{
			double[] mediaBox = PageGeometry.GetMediaBox(page);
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
				page = page.GetDictionary("/Parent", null);
			}
			double[] cropBox = null;
			if (boxArray != null)
			{
				cropBox = boxArray.GetRectangle().ToArray();
			}
			// Corners may be stored in either order; swapping makes [0] <= [2] and [1] <= [3],
			// which the clipping below relies on.
			if (cropBox[0] > cropBox[2])
			{
				double swap = cropBox[0];
				cropBox[0] = cropBox[2];
				cropBox[2] = swap;
			}
			if (cropBox[1] > cropBox[3])
			{
				double swap2 = cropBox[1];
				cropBox[1] = cropBox[3];
				cropBox[3] = swap2;
			}
			// Example: crop [-10, 0, 700, 800] with media [0, 0, 612, 792] becomes [0, 0, 612,
			// 792].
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
		/// Uses the same inherited lookup as GetCropBox, but for /MediaBox only, and orders the
		/// corners the same way.
		/// </summary>
		internal static double[] GetMediaBox(PDFDictionary page)
		{
			PDFArray boxArray = null;
			while (page != null)
			{
				boxArray = (page["/MediaBox"] as PDFArray);
				if (boxArray != null)
				{
					break;
				}
				page = page.GetDictionary("/Parent", null);
			}
			double[] mediaBox = null;
			if (boxArray != null)
			{
				mediaBox = boxArray.GetRectangle().ToArray();
			}
			if (mediaBox[0] > mediaBox[2])
			{
				double swap = mediaBox[0];
				mediaBox[0] = mediaBox[2];
				mediaBox[2] = swap;
			}
			if (mediaBox[1] > mediaBox[3])
			{
				double swap2 = mediaBox[1];
				mediaBox[1] = mediaBox[3];
				mediaBox[3] = swap2;
			}
			return mediaBox;
		}

		/// <summary>
		/// Returns the first /Rotate found on the page or its ancestors, truncated to an int, or 0
		/// when none is present. The value is not normalised, so the methods here compare it
		/// against both its positive and negative forms.
		/// </summary>
		internal static int GetRotation(PDFDictionary page)
		{
			int result = 0;
			PDFNumber rotate = null;
			while (page != null)
			{
				rotate = (page["/Rotate"] as PDFNumber);
				if (rotate != null)
				{
					break;
				}
				page = page.GetDictionary("/Parent", null);
			}
			if (rotate != null)
			{
				result = (int)rotate.Value;
			}
			return result;
		}

		/// <summary>
		/// Decodes the page's /Contents, either a single stream or an array of streams, through
		/// FilterHelpers.ApplyFilters using each stream's /Filter name, and concatenates the
		/// results. With no /Contents the result is an empty array.
		/// </summary>
		internal static byte[] GetPageContentBytes(PDFDictionary page)
		{
			byte[] result = null;
			MemoryStream memoryStream = new MemoryStream();
			PDFCosObject contentStream = page["/Contents"] as PDFCosObject;
			if (contentStream != null)
			{
				result = FilterHelpers.ApplyFilters(contentStream.Stream, contentStream.Dictionary.GetText("/Filter", ""));
				if (result != null)
				{
					memoryStream.Write(result, 0, result.Length);
				}
			}
			else
			{
				PDFArray contentArray = page["/Contents"] as PDFArray;
				if (contentArray != null)
				{
					for (int i = 0; i < contentArray.Length; i++)
					{
						contentStream = (contentArray[i] as PDFCosObject);
						if (contentStream.Stream != null)
						{
							byte[] data = contentStream.Stream;
							string filter = contentStream.Dictionary.GetText("/Filter", "");
							result = FilterHelpers.ApplyFilters(data, filter);
							if (result != null)
							{
								memoryStream.Write(result, 0, result.Length);
								// A space separates consecutive parts, so a token ending one
								// stream cannot run into the first token of the next.
								memoryStream.WriteByte(32);
							}
						}
					}
				}
			}
			result = memoryStream.ToArray();
			memoryStream.Close();
			memoryStream = null;
			return result;
		}

		/// <summary>
		/// Follows the same sequence of steps as PrependPageTransform, applied to a PDFMatrix
		/// through its Translate, Multiply and Rotate methods.
		/// </summary>
		internal static void ApplyRotationToMatrix(double left, double bottom, double right, double top, int rotation, PDFMatrix matrix)
		{
			if (rotation == 0)
			{
				matrix.Translate((float)(-(float)left), (float)top);
			}
			PDFMatrix flip = new PDFMatrix(1.0, 0.0, 0.0, -1.0, 0.0, 0.0);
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

		/// <summary>
		/// Applies the page's crop box and rotation to graphics; a fixed 612 by 792 box is used
		/// when GetCropBox gives null.
		/// </summary>
		internal static void SetPageTransform(PDFDictionary page, Graphics graphics)
		{
			double[] box = PageGeometry.GetCropBox(page);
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
			int rotation = PageGeometry.GetRotation(page);
			PageGeometry.SetGraphicsTransform(box[0], box[1], box[2], box[3], rotation, graphics);
		}

		internal static void SetGraphicsTransform(double left, double bottom, double right, double top, int rotation, Graphics graphics)
		{
			// Graphics.Transform returns a copy, so the matrix is changed locally and then
			// assigned back; without the assignment the change would have no effect.
			Matrix transform = graphics.Transform;
			PageGeometry.PrependPageTransform(left, bottom, right, top, rotation, transform);
			graphics.Transform = transform;
		}

		/// <summary>
		/// Builds the PDF-to-device mapping by prepending steps, so the step prepended last acts on
		/// a point first. For rotation 0 a point is flipped and then moved by (-left, top): with
		/// left 0 and top 792, PDF (100, 700) lands at (100, 92) from the top-left. For 90 a point
		/// is rotated by -90 degrees, translated and flipped, ending at (y - bottom, x - left),
		/// which matches the swap in DisplayToPdfPoint.
		/// </summary>
		internal static void PrependPageTransform(double left, double bottom, double right, double top, int rotation, Matrix matrix)
		{
			if (rotation == 0)
			{
				// Matrix.Translate without an order argument also prepends, so this translate acts
				// after the flip added next.
				matrix.Translate((float)(-(float)left), (float)top);
			}
			Matrix flip = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			matrix.Multiply(flip, MatrixOrder.Prepend);
			if (rotation == 90 || rotation == -270)
			{
				matrix.Translate((float)(-(float)bottom), (float)left, MatrixOrder.Prepend);
				matrix.Rotate(-90f, MatrixOrder.Prepend);
			}
			if (rotation == 180 || rotation == -180)
			{
				matrix.Translate((float)right, (float)bottom, MatrixOrder.Prepend);
				matrix.Rotate(180f, MatrixOrder.Prepend);
			}
			if (rotation == 270 || rotation == -90)
			{
				matrix.Translate((float)top, (float)(-(float)right), MatrixOrder.Prepend);
				matrix.Rotate(90f, MatrixOrder.Prepend);
			}
		}

		/// <summary>
		/// Units become points, the pixel offset is converted to points with the device DPI, and
		/// the offset, the zoom and the page transform are prepended in that order. As a result a
		/// PDF point is mapped by the page transform first, then zoomed, then offset.
		/// </summary>
		internal static void PrepareGraphicsForPage(Graphics graphics, Point offset, double zoomPercent, PDFDictionary page)
		{
			graphics.PageUnit = GraphicsUnit.Point;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			double offsetX = offset.X;
			double offsetY = offset.Y;
			if (offsetX != 0.0 || offsetY != 0.0)
			{
				// Example: an offset of 96 pixels at 96 DPI becomes 72 points.
				offsetX = offsetX * 72.0 / graphics.DpiX;
				offsetY = offsetY * 72.0 / graphics.DpiY;
				graphics.TranslateTransform((float)offsetX, (float)offsetY, MatrixOrder.Prepend);
			}
			// zoomPercent is a percentage, so 150 scales by 1.5.
			graphics.ScaleTransform((float)zoomPercent / 100f, (float)zoomPercent / 100f, MatrixOrder.Prepend);
			PageGeometry.SetPageTransform(page, graphics);
		}

		/// <summary>
		/// Merges the page's /Resources with those of each ancestor, nearest first. Because
		/// MergeResources keeps the first entry for a name, a name defined on the page hides the
		/// same name higher up. The result is a new dictionary holding only the categories
		/// ResourceMerger handles.
		/// </summary>
		internal static PDFDictionary GetInheritedResources(PDFDictionary page)
		{
			PDFDictionary resources = page.GetDictionary("/Resources", null);
			for (PDFDictionary parent = page.GetDictionary("/Parent", null); parent != null; parent = parent.GetDictionary("/Parent", null))
			{
				PDFDictionary parentResources = parent.GetDictionary("/Resources", null);
				resources = ResourceMerger.MergeResources(resources, parentResources);
			}
			return resources;
		}
	}
}
