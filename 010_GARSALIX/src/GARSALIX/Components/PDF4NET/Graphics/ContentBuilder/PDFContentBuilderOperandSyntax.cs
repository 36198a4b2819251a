/*
 * Produces text fragments of PDF content-stream operators: the f, S and B painting operators,
 * color space and color selection, line width and cap, and path building for lines, curves,
 * rectangles, rounded rectangles, ellipses, arcs and pie slices. Every builder method is static,
 * keeps no state and returns a new StringBuilder, or a string for the painting operators, which
 * the caller joins with other fragments. Numbers are written with at most three or four decimals
 * using the current culture's formatting. Arc and Pie get their Bezier segments from PDFArc and
 * only serialize them.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;


namespace GARSALIX.Components.PDF4NET.Graphics.ContentBuilder

{
	/// <summary>
	/// Only static members are used; the internal constructor creates an instance with no state.
	/// </summary>
	internal class PDFContentBuilderOperandSyntax
	{
		internal PDFContentBuilderOperandSyntax()
		{
		}

		/// <summary>
		/// The fill, stroke and fill-then-stroke painting operators end a path built by the shape
		/// methods below, and they take no operands.
		/// </summary>
		internal static System.String FillOperator()
		{
			return "f";
		}

		internal static System.String StrokeOperator()
		{
			return "S";
		}
		internal static System.String FillStrokeOperator()
		{
			return "B";
		}

		/// <summary>
		/// Writes the device color space name followed by CS for stroking or cs for nonstroking. A
		/// value the switch does not match leaves only the operator, with its leading space.
		/// </summary>
		internal static System.Text.StringBuilder ColorSpaceOperator(GARSALIX.Components.PDF4NET.ColorSpace colorSpace, bool stroke)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			String sFill = stroke ? " CS" : " cs";

			switch (colorSpace)
			{
				case GARSALIX.Components.PDF4NET.ColorSpace.RGB:
					sb.Append("/DeviceRGB");
					break;
				case GARSALIX.Components.PDF4NET.ColorSpace.CMYK:
					sb.Append("/DeviceCMYK");
					break;
				case GARSALIX.Components.PDF4NET.ColorSpace.Grayscale:
					sb.Append("/DeviceGray");
					break;
			}
			sb.Append(sFill);
			return sb;
		}

		/// <summary>
		/// Writes the operand numbers for the chosen color space followed by SC or sc. The
		/// colorSpace argument, not the color, decides which components are written.
		/// </summary>
		internal static System.Text.StringBuilder ColorOperator(GARSALIX.Components.PDF4NET.Graphics.PDFBaseColor baseColor,
								    GARSALIX.Components.PDF4NET.ColorSpace colorSpace, bool stroke)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			String sFill = stroke ? " SC" : " sc";
			PDFColor color = baseColor as PDFColor;
			if (color != null)
			{
				switch (colorSpace)
				{
					case GARSALIX.Components.PDF4NET.ColorSpace.RGB:
						// RGB components are scaled from 0..255 to 0..1, so R=128 gives 0.50196,
						// printed as 0.502. CMYK and gray values are printed as stored, and gray
						// uses the G component.
						sb.AppendFormat("{0:0.###} {1:0.###} {2:0.###}", color.R / 255f, color.G / 255f, color.B / 255f);
						break;
					case GARSALIX.Components.PDF4NET.ColorSpace.CMYK:
						sb.AppendFormat("{0:0.###} {1:0.###} {2:0.###} {3:0.###}",
								   color.C, color.M, color.Y, color.K);
						break;
					case GARSALIX.Components.PDF4NET.ColorSpace.Grayscale:
						sb.AppendFormat("{0:0.###}", color.G);
						break;
				}
				sb.Append(sFill);
			}
			else
			{
				// Any color that is not a PDFColor is handled as a PDFExtendedColor, which
				// supplies its own complete operator text: the first method for stroking and the
				// second for filling.
				PDFExtendedColor colorEx = baseColor as PDFExtendedColor;
				sb.Append(stroke ? colorEx.pdf4net_symbol00001() : colorEx.pdf4net_symbol00002());
			}


			return sb;
		}

		/// <summary>
		/// Uses the same component scaling as ColorOperator, but wraps the values in brackets as a
		/// PDF array and writes no operator, for places where a color is a value rather than a
		/// command.
		/// </summary>
		internal static System.Text.StringBuilder ColorArray(GARSALIX.Components.PDF4NET.Graphics.PDFColor color, GARSALIX.Components.PDF4NET.ColorSpace colorSpace)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			switch (colorSpace)
			{
				case GARSALIX.Components.PDF4NET.ColorSpace.RGB:
					sb.AppendFormat("[{0:0.###} {1:0.###} {2:0.###}]", color.R / 255f, color.G / 255f, color.B / 255f);
					break;
				case GARSALIX.Components.PDF4NET.ColorSpace.CMYK:
					sb.AppendFormat("[{0:0.###} {1:0.###} {2:0.###} {3:0.###}]",
							  color.C, color.M, color.Y, color.K);
					break;
				case GARSALIX.Components.PDF4NET.ColorSpace.Grayscale:
					sb.AppendFormat("[{0:0.###}]", color.G);
					break;
			}


			return sb;
		}



		/// <summary>
		/// Three decimals at most, so 0.75 gives "0.75 w" and 1.23456 gives "1.235 w".
		/// </summary>
		internal static System.Text.StringBuilder LineWidth(float width)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.AppendFormat("{0:0.###} w", width);
			return sb;
		}

		//0: butt end; 1: round end; 2: projecting square end
		internal static System.Text.StringBuilder LineCap(int lineCap)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0} J", lineCap);
			return sb;
		}

		/// <summary>
		/// Emits the re operator, which appends a closed rectangle subpath with x,y as one corner
		/// and width and height measured from it.
		/// </summary>
		internal static System.Text.StringBuilder Rectangle(float x, float y, float width, float height)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:0.###} {1:0.###} {2:0.###} {3:0.###} re", x, y, width, height);
			return sb;
		}

		/// <summary>
		/// Each corner uses the y operator with the corner point as its single control point, so
		/// the curve bends toward the corner. Half of cornerWidth and half of cornerHeight are cut
		/// from the straight edges on either side of that corner.
		/// </summary>
		internal static System.Text.StringBuilder RoundRectangle(float x, float y, float width, float height, float cornerWidth, float cornerHeight)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Example: x=0, y=0, width=100, height=50, cornerWidth=20, cornerHeight=10 starts at
			// (10,0), runs to (90,0), curves via (100,0) to (100,5), then runs up to (100,45). The
			// last curve ends back at (10,0).
			sb.AppendFormat("{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l\n", (x + cornerWidth / 2), y, (x + width - cornerWidth / 2), y);
			sb.AppendFormat("{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n", (x + width), y, (x + width), (y + cornerHeight / 2));
			sb.AppendFormat("{0:0.####} {1:0.####} l\n", (x + width), (y + height - cornerHeight / 2));
			sb.AppendFormat("{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n", (x + width), (y + height), (x + width - cornerWidth / 2), (y + height));
			sb.AppendFormat("{0:0.####} {1:0.####} l\n", (x + cornerWidth / 2), (y + height));
			sb.AppendFormat("{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n", x, (y + height), x, (y + height - cornerHeight / 2));
			sb.AppendFormat("{0:0.####} {1:0.####} l\n", x, (y + cornerHeight / 2));
			sb.AppendFormat("{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n", x, y, (x + cornerWidth / 2), y);


			return sb;

		}

		/// <summary>
		/// MoveTo starts a new subpath; LineTo and CurveTo extend the current one, so a point must
		/// already be set before they are used.
		/// </summary>
		internal static System.Text.StringBuilder MoveTo(float x, float y)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:0.###} {1:0.###} m", x, y);
			return sb;
		}

		internal static System.Text.StringBuilder LineTo(float x, float y)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:0.###} {1:0.###} l", x, y);
			return sb;
		}


		internal static System.Text.StringBuilder Line(float x1, float y1, float x2, float y2)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:0.###} {1:0.###} m {2:0.###} {3:0.###} l", x1, y1, x2, y2);
			return sb;
		}

		internal static System.Text.StringBuilder CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:0.###} {1:0.###} {2:0.###} {3:0.###} {4:0.###} {5:0.###} c",
						 x1, y1, x2, y2, x3, y3);
			return sb;
		}


		/// <summary>
		/// Approximates the ellipse with four cubic Bezier quarters, starting and ending at the
		/// rightmost point. The centre is placed at y - height/2, so y acts as the top edge: x=0,
		/// y=100, width=40, height=20 gives centre (20,90), radii 20 and 10, and a start point of
		/// (40,90).
		/// </summary>
		internal static System.Text.StringBuilder Ellipse(float x, float y, float width, float height)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(64);
			// The usual constant for placing the control points of a cubic Bezier that
			// approximates a quarter circle, scaled here by each radius.
			float	kappa = 0.5523f;
			float cx = x + width / 2;
			float cy = y - height / 2;
			float rx = width / 2;
			float ry = height / 2;
			sb.AppendFormat("{0:0.000} {1:0.000} m\n", cx + rx, cy);
			sb.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", cx + rx, cy + ry * kappa, cx + rx * kappa,
						 cy + ry, cx, cy + ry);
			sb.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", cx - rx * kappa, cy + ry, cx - rx, cy + ry * kappa,
						 cx - rx, cy);
			sb.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", cx - rx, cy - ry * kappa, cx - rx * kappa,
						 cy - ry, cx, cy - ry);
			sb.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", cx + rx * kappa, cy - ry, cx + rx, cy - ry * kappa,
						 cx + rx, cy);

			return sb;
		}

		internal static System.Text.StringBuilder Arc(float x, float y, float width, float height, float startAngle,
												     float sweepAngle)
		{
			// Converts an elliptical arc in the box x,y,width,height into a path. PDFArc receives
			// the two corners and the negated angles and returns a list of float[8] segments; an
			// empty list yields an empty builder.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
		
			//1. Calculate the array of Bezier 
			System.Collections.ArrayList arr = PDFArc.pdf4net_symbol00001(x, y, x + width, y + height, -startAngle, -sweepAngle);
			if (arr.Count == 0)
			{
				return sb;
			}
			// Only the first segment's start point, elements 0 and 1, opens the path with m. Each
			// segment then supplies its two control points and end point, elements 2 to 7, to a c
			// operator, because it starts where the previous one ended.
			float[] points = (float[])arr[0];
			sb.AppendFormat("{0:0.####} {1:0.####} m\r", points[0], points[1]);


			for (int i = 0; i < arr.Count; i++)
			{
				points = (float[])arr[i];

				sb.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n",
							 points[2], points[3], points[4], points[5], points[6], points[7]);
			}


			return sb;

		}


		internal static System.Text.StringBuilder Pie(float x, float y, float width, float height, float startAngle,
												     float sweepAngle)
		{
			// Works like Arc, but first moves to the centre of the box, computed as in Ellipse,
			// and draws a line to the arc's start. Filling the path then gives a slice bounded by
			// two radii.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
	
			//1. Calculate the array of Bezier 
			System.Collections.ArrayList arr = PDFArc.pdf4net_symbol00001(x, y, x + width, y + height, -startAngle, -sweepAngle);
			if (arr.Count == 0)
			{
				return sb;
			}
			sb.AppendFormat("{0:0.###} {1:0.###} m\r", 	x + width / 2, y - height / 2);
			float[] points = (float[])arr[0];
			sb.AppendFormat("{0:0.###} {1:0.###} l\r", 	points[0], points[1]);


			for (int i = 0; i < arr.Count; i++)
			{
				points = (float[])arr[i];

				sb.AppendFormat("{0:0.###} {1:0.###} {2:0.###} {3:0.###} {4:0.###} {5:0.###} c\n",
							 points[2], points[3], points[4], points[5], points[6], points[7]);
			}


			return sb;

		}



	}
}
