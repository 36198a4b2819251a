using System;
using System.Globalization;
using System.IO;
using System.Text;
using Annotations.Handles;
using GARSALIX.Components.EvmeLix.Graphics;

namespace PdfUtilities
{
	/// <summary>
	/// Writes content-stream operators (paths, painting, graphics state, colours, text and form
	/// XObjects) to an appearance stream. Written from its callers; angles are in degrees and turn
	/// a shape about its (x, y) corner.
	/// </summary>
	internal static class ContentOperators
	{
		private const double Kappa = 0.5522847498;

		private static void Write(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		private static string Num(double value)
		{
			return value.ToString("0.#####", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes the operands, each followed by a space, then the operator and a newline.
		/// </summary>
		private static void Op(Stream stream, string op, params double[] operands)
		{
			StringBuilder sb = new StringBuilder();
			foreach (double operand in operands)
			{
				sb.Append(Num(operand)).Append(' ');
			}
			sb.Append(op).Append('\n');
			Write(stream, sb.ToString());
		}

		private static void Rotate(double originX, double originY, double angle, ref double x, ref double y)
		{
			if (angle == 0)
			{
				return;
			}
			double radians = angle * Math.PI / 180.0;
			double dx = x - originX;
			double dy = y - originY;
			x = originX + dx * Math.Cos(radians) - dy * Math.Sin(radians);
			y = originY + dx * Math.Sin(radians) + dy * Math.Cos(radians);
		}

		/// <summary>
		/// A rectangle path: re when not turned, else a closed four-point polygon.
		/// </summary>
		internal static void AppendRectangle(Stream stream, double x, double y, double width, double height, double angle)
		{
			if (angle == 0)
			{
				Op(stream, "re", x, y, width, height);
				return;
			}
			double[] points = { x, y, x + width, y, x + width, y + height, x, y + height };
			for (int i = 0; i < points.Length; i += 2)
			{
				Rotate(x, y, angle, ref points[i], ref points[i + 1]);
			}
			AppendPolygon(stream, points);
		}

		internal static void AppendRectangle(Stream stream, double x, double y, double width, double height)
		{
			AppendRectangle(stream, x, y, width, height, 0);
		}

		internal static void AddRectangle(Stream stream, double x, double y, double width, double height, double angle)
		{
			AppendRectangle(stream, x, y, width, height, angle);
		}

		/// <summary>
		/// The crop rectangle's path (re); its callers clip to it with Clip.
		/// </summary>
		internal static void CropRect(Stream stream, double x, double y, double width, double height, double angle)
		{
			AppendRectangle(stream, x, y, width, height, angle);
		}

		/// <summary>
		/// Clips to a box given by its corners (llx, lly, urx, ury).
		/// </summary>
		internal static void WriteClipRectangle(Stream stream, double llx, double lly, double urx, double ury, double angle)
		{
			AppendRectangle(stream, llx, lly, urx - llx, ury - lly, angle);
			Clip(stream);
		}

		/// <summary>
		/// An ellipse inside the box, as four Bezier curves.
		/// </summary>
		internal static void AppendEllipse(Stream stream, double x, double y, double width, double height, double angle)
		{
			double rx = width / 2.0, ry = height / 2.0, cx = x + rx, cy = y + ry;
			double kx = rx * Kappa, ky = ry * Kappa;
			double[] p = {
				cx + rx, cy,
				cx + rx, cy + ky, cx + kx, cy + ry, cx, cy + ry,
				cx - kx, cy + ry, cx - rx, cy + ky, cx - rx, cy,
				cx - rx, cy - ky, cx - kx, cy - ry, cx, cy - ry,
				cx + kx, cy - ry, cx + rx, cy - ky, cx + rx, cy };
			for (int i = 0; i < p.Length; i += 2)
			{
				Rotate(x, y, angle, ref p[i], ref p[i + 1]);
			}
			Op(stream, "m", p[0], p[1]);
			for (int i = 2; i < p.Length; i += 6)
			{
				Op(stream, "c", p[i], p[i + 1], p[i + 2], p[i + 3], p[i + 4], p[i + 5]);
			}
			Write(stream, "h\n");
		}

		/// <summary>
		/// A rectangle with corners rounded by radius.
		/// </summary>
		internal static void AppendRoundedRectangle(Stream stream, double x, double y, double width, double height, double radius)
		{
			if (radius <= 0)
			{
				AppendRectangle(stream, x, y, width, height, 0);
				return;
			}
			radius = Math.Min(radius, Math.Min(width, height) / 2.0);
			double k = radius * Kappa;
			Op(stream, "m", x + radius, y);
			Op(stream, "l", x + width - radius, y);
			Op(stream, "c", x + width - radius + k, y, x + width, y + radius - k, x + width, y + radius);
			Op(stream, "l", x + width, y + height - radius);
			Op(stream, "c", x + width, y + height - radius + k, x + width - radius + k, y + height, x + width - radius, y + height);
			Op(stream, "l", x + radius, y + height);
			Op(stream, "c", x + radius - k, y + height, x, y + height - radius + k, x, y + height - radius);
			Op(stream, "l", x, y + radius);
			Op(stream, "c", x, y + radius - k, x + radius - k, y, x + radius, y);
			Write(stream, "h\n");
		}

		/// <summary>
		/// A closed polygon through the points x0, y0, x1, y1, ...
		/// </summary>
		internal static void AppendPolygon(Stream stream, double[] points)
		{
			if (points == null || points.Length < 2)
			{
				return;
			}
			Op(stream, "m", points[0], points[1]);
			for (int i = 2; i + 1 < points.Length; i += 2)
			{
				Op(stream, "l", points[i], points[i + 1]);
			}
			Write(stream, "h\n");
		}

		/// <summary>
		/// A curve from the current point; the last argument is unused.
		/// </summary>
		/// <summary>
		/// An operator without operands, such as q or Q.
		/// </summary>
		internal static void WriteOperator(Stream stream, string op)
		{
			Op(stream, op);
		}

		internal static void AppendCurve(Stream stream, double x1, double y1, double x2, double y2, double x3, double y3, double reserved)
		{
			Op(stream, "c", x1, y1, x2, y2, x3, y3);
		}

		internal static void MoveTo(Stream stream, double x, double y)
		{
			Op(stream, "m", x, y);
		}

		internal static void LineTo(Stream stream, double x, double y)
		{
			Op(stream, "l", x, y);
		}

		/// <summary>
		/// A line segment: m then l.
		/// </summary>
		internal static void AppendLine(Stream stream, double x1, double y1, double x2, double y2)
		{
			Op(stream, "m", x1, y1);
			Op(stream, "l", x2, y2);
		}

		internal static void Stroke(Stream stream)
		{
			Write(stream, "S\n");
		}

		internal static void Fill(Stream stream)
		{
			Write(stream, "f\n");
		}

		internal static void FillAlternate(Stream stream)
		{
			Write(stream, "f*\n");
		}

		internal static void FillAndStroke(Stream stream)
		{
			Write(stream, "B\n");
		}

		internal static void FillAndStrokeAlternate(Stream stream)
		{
			Write(stream, "B*\n");
		}

		internal static void Clip(Stream stream)
		{
			Write(stream, "W n\n");
		}

		internal static void SetLineWidth(Stream stream, double lineWidth)
		{
			Op(stream, "w", lineWidth);
		}

		internal static void SetLineCap(Stream stream, LineCap2 lineCap)
		{
			Op(stream, "J", (int)lineCap);
		}

		internal static void SetLineJoin(Stream stream, LineJoin2 lineJoin)
		{
			Op(stream, "j", (int)lineJoin);
		}

		/// <summary>
		/// The dash pattern; a null array means a solid line.
		/// </summary>
		internal static void SetDashPattern(Stream stream, double[] dashArray, double phase)
		{
			StringBuilder sb = new StringBuilder("[");
			if (dashArray != null)
			{
				for (int i = 0; i < dashArray.Length; i++)
				{
					sb.Append(i == 0 ? "" : " ").Append(Num(dashArray[i]));
				}
			}
			sb.Append("] ").Append(Num(phase)).Append(" d\n");
			Write(stream, sb.ToString());
		}

		internal static void ConcatMatrix(Stream stream, double a, double b, double c, double d, double e, double f)
		{
			Op(stream, "cm", a, b, c, d, e, f);
		}

		/// <summary>
		/// Stroking colour space (CS).
		/// </summary>
		internal static void SetStrokeColorSpace(Stream stream, PDFColor color)
		{
			Write(stream, color.GetColorSpace().Name + " CS\n");
		}

		/// <summary>
		/// Non-stroking colour space (cs).
		/// </summary>
		internal static void SetFillColorSpace(Stream stream, PDFColor color)
		{
			Write(stream, color.GetColorSpace().Name + " cs\n");
		}

		/// <summary>
		/// Stroking colour (SC).
		/// </summary>
		internal static void SetStrokeColor(Stream stream, PDFColor color)
		{
			Write(stream, color.ToStrokeOperator() + "\n");
		}

		/// <summary>
		/// Non-stroking colour (sc).
		/// </summary>
		internal static void SetFillColor(Stream stream, PDFColor color)
		{
			Write(stream, color.ToFillOperator() + "\n");
		}

		/// <summary>
		/// One text object: font, render mode, the matrix (turned by angle about x, y) and the
		/// text as the font encoded it (a whole literal or hex string token). In a y-flipped
		/// (top-down) space the matrix flips the glyphs back upright.
		/// </summary>
		internal static void WriteText(Stream stream, byte[] text, string fontName, double fontSize, int renderMode, double x, double y, double angle, bool topDown = false)
		{
			double radians = angle * Math.PI / 180.0;
			double cos = Math.Cos(radians), sin = Math.Sin(radians), up = topDown ? -1 : 1;
			StringBuilder sb = new StringBuilder("BT\n");
			sb.Append(fontName).Append(' ').Append(Num(fontSize)).Append(" Tf\n");
			sb.Append(renderMode).Append(" Tr\n");
			sb.Append(Num(cos)).Append(' ').Append(Num(sin)).Append(' ').Append(Num(-sin * up)).Append(' ').Append(Num(cos * up)).Append(' ').Append(Num(x)).Append(' ').Append(Num(y)).Append(" Tm\n");
			Write(stream, sb.ToString());
			stream.Write(text, 0, text.Length);
			Write(stream, " Tj\nET\n");
		}

		/// <summary>
		/// Draws a form XObject scaled into the box at (x, y), turned by angle and mirrored when a
		/// flip factor is -1.
		/// </summary>
		internal static void WriteXObject(Stream stream, string name, double x, double y, double width, double height, double angle, double scaleX, double scaleY, double flipX, double flipY)
		{
			double radians = angle * Math.PI / 180.0;
			double cos = Math.Cos(radians), sin = Math.Sin(radians);
			Write(stream, "q\n");
			Op(stream, "cm", cos, sin, -sin, cos, x, y);
			Op(stream, "cm", scaleX * flipX, 0, 0, scaleY * flipY, flipX < 0 ? width : 0, flipY < 0 ? height : 0);
			Write(stream, name + " Do\nQ\n");
		}
	}
}
