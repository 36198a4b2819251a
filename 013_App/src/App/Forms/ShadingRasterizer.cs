namespace App.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using App.Primitives;
	using App.Streams;
	using CMapCodespace;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using App.Functions;

	/// <summary>
	/// Paints a shading (types 1 to 5) into an ARGB pixel buffer for GdiPageRenderer, written from
	/// its calls: matrix maps shading space to the buffer's pixels, alpha is the fill alpha.
	/// Pixels the shading does not cover keep what the buffer held (the background, if any).
	/// </summary>
	internal static class ShadingRasterizer
	{
		/// <summary>Type 1: function-based, F(x, y) over /Domain, placed by /Matrix.</summary>
		internal static void PaintFunctionBased(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha)
		{
			double[] domain = ReadArray(shading.CosShading, "/Domain", new double[] { 0, 1, 0, 1 });
			AffineMatrix toDomain = new AffineMatrix(matrix);
			double[] m = ReadArray(shading.CosShading, "/Matrix", null);
			if (m != null && m.Length == 6)
			{
				toDomain.Multiply(new AffineMatrix(m[0], m[1], m[2], m[3], m[4], m[5]));
			}
			toDomain.Invert();
			List<TransferFunction> functions = ReadFunctions(shading.CosShading);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					PdfPoint p = toDomain.TransformPoint(x + 0.5, y + 0.5);
					if (p.X >= domain[0] && p.X <= domain[1] && p.Y >= domain[2] && p.Y <= domain[3])
					{
						pixels[y * width + x] = ToArgb(shading, Evaluate(functions, new double[] { p.X, p.Y }), alpha);
					}
				}
			}
		}

		/// <summary>Type 2: axial, t along /Coords [x0 y0 x1 y1], /Extend past the ends.</summary>
		internal static void PaintAxial(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha)
		{
			double[] c = ReadArray(shading.CosShading, "/Coords", new double[4]);
			PaintParametric(shading, pixels, width, height, matrix, alpha, (px, py) =>
			{
				double dx = c[2] - c[0], dy = c[3] - c[1];
				double length = dx * dx + dy * dy;
				return length == 0 ? double.NaN : ((px - c[0]) * dx + (py - c[1]) * dy) / length;
			});
		}

		/// <summary>Type 3: radial, between the circles of /Coords [x0 y0 r0 x1 y1 r1]; the larger s wins.</summary>
		internal static void PaintRadial(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha)
		{
			double[] c = ReadArray(shading.CosShading, "/Coords", new double[6]);
			bool[] extend = ReadExtend(shading.CosShading);
			PaintParametric(shading, pixels, width, height, matrix, alpha, (px, py) =>
			{
				double cdx = c[3] - c[0], cdy = c[4] - c[1], dr = c[5] - c[2];
				double pdx = px - c[0], pdy = py - c[1];
				double a = cdx * cdx + cdy * cdy - dr * dr;
				double b = pdx * cdx + pdy * cdy + c[2] * dr;
				double cc = pdx * pdx + pdy * pdy - c[2] * c[2];
				double[] roots;
				if (Math.Abs(a) < 1e-9)
				{
					roots = b == 0 ? new double[0] : new double[] { cc / (2 * b) };
				}
				else
				{
					double disc = b * b - a * cc;
					if (disc < 0)
					{
						return double.NaN;
					}
					double root = Math.Sqrt(disc);
					roots = new double[] { Math.Max((b + root) / a, (b - root) / a), Math.Min((b + root) / a, (b - root) / a) };
				}
				foreach (double s in roots)
				{
					if (c[2] + s * dr >= 0 && (s >= 0 || extend[0]) && (s <= 1 || extend[1]))
					{
						return s;
					}
				}
				return double.NaN;
			});
		}

		/// <summary>Type 4: free-form Gouraud-shaded triangle mesh.</summary>
		internal static void PaintFreeFormMesh(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha)
		{
			PaintMesh(shading, pixels, width, height, matrix, alpha, 0);
		}

		/// <summary>Type 5: lattice-form Gouraud-shaded triangle mesh.</summary>
		internal static void PaintLatticeFormMesh(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha)
		{
			PaintMesh(shading, pixels, width, height, matrix, alpha, shading.CosShading.GetInt("/VerticesPerRow", 2));
		}

		private static void PaintParametric(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha, Func<double, double, double> parameter)
		{
			double[] domain = ReadArray(shading.CosShading, "/Domain", new double[] { 0, 1 });
			bool[] extend = ReadExtend(shading.CosShading);
			List<TransferFunction> functions = ReadFunctions(shading.CosShading);
			int[] samples = new int[1024];
			for (int i = 0; i < samples.Length; i++)
			{
				double t = domain[0] + (domain[1] - domain[0]) * i / (samples.Length - 1);
				samples[i] = ToArgb(shading, Evaluate(functions, new double[] { t }), alpha);
			}
			AffineMatrix inverse = new AffineMatrix(matrix);
			inverse.Invert();
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					PdfPoint p = inverse.TransformPoint(x + 0.5, y + 0.5);
					double s = parameter(p.X, p.Y);
					if (double.IsNaN(s) || (s < 0 && !extend[0]) || (s > 1 && !extend[1]))
					{
						continue;
					}
					s = Math.Min(1, Math.Max(0, s));
					pixels[y * width + x] = samples[(int)(s * (samples.Length - 1) + 0.5)];
				}
			}
		}

		private static void PaintMesh(ShadingData shading, int[] pixels, int width, int height, AffineMatrix matrix, int alpha, int verticesPerRow)
		{
			PDFDictionary dictionary = shading.CosShading;
			PDFCosObject stream = dictionary as PDFCosObject;
			if (stream == null)
			{
				return;
			}
			byte[] data = stream.DecodedStream;
			List<TransferFunction> functions = ReadFunctions(dictionary);
			int bitsPerCoordinate = dictionary.GetInt("/BitsPerCoordinate", 16);
			int bitsPerComponent = dictionary.GetInt("/BitsPerComponent", 8);
			int bitsPerFlag = dictionary.GetInt("/BitsPerFlag", 8);
			double[] decode = ReadArray(dictionary, "/Decode", new double[0]);
			int components = (decode.Length - 4) / 2;
			if (data == null || components < 1)
			{
				return;
			}
			long bit = 0;
			Func<int, long> read = count =>
			{
				long value = 0;
				for (int i = 0; i < count; i++, bit++)
				{
					value = (value << 1) | (long)((data[bit >> 3] >> (7 - (int)(bit & 7))) & 1);
				}
				return value;
			};
			int vertexBits = 2 * bitsPerCoordinate + components * bitsPerComponent + (verticesPerRow == 0 ? bitsPerFlag : 0);
			List<double[]> vertices = new List<double[]>();
			List<int[]> triangles = new List<int[]>();
			List<int> pending = new List<int>();
			while (bit + vertexBits <= (long)data.Length * 8)
			{
				int flag = verticesPerRow == 0 ? (int)read(bitsPerFlag) : 0;
				double[] vertex = new double[2 + components];
				for (int i = 0; i < vertex.Length; i++)
				{
					int bits = i < 2 ? bitsPerCoordinate : bitsPerComponent;
					double max = Math.Pow(2, bits) - 1;
					vertex[i] = decode[2 * i] + read(bits) * (decode[2 * i + 1] - decode[2 * i]) / max;
				}
				PdfPoint p = matrix.TransformPoint(vertex[0], vertex[1]);
				vertex[0] = p.X;
				vertex[1] = p.Y;
				int index = vertices.Count;
				vertices.Add(vertex);
				if (verticesPerRow == 0)
				{
					bit = (bit + 7) & ~7L;
					// Flag 0 starts a triangle of this vertex and the next two; flags 1 and 2 join
					// this vertex to an edge (b c or a c) of the last triangle.
					if (pending.Count == 0 && flag != 0 && triangles.Count > 0)
					{
						int[] last = triangles[triangles.Count - 1];
						pending.Add(flag == 1 ? last[1] : last[0]);
						pending.Add(last[2]);
					}
					pending.Add(index);
					if (pending.Count == 3)
					{
						triangles.Add(pending.ToArray());
						pending.Clear();
					}
				}
			}
			if (verticesPerRow > 1)
			{
				for (int row = 0; (row + 2) * verticesPerRow <= vertices.Count; row++)
				{
					for (int col = 0; col + 1 < verticesPerRow; col++)
					{
						int a = row * verticesPerRow + col;
						triangles.Add(new int[] { a, a + 1, a + verticesPerRow });
						triangles.Add(new int[] { a + 1, a + verticesPerRow, a + verticesPerRow + 1 });
					}
				}
			}
			foreach (int[] triangle in triangles)
			{
				FillTriangle(shading, functions, pixels, width, height, alpha, vertices[triangle[0]], vertices[triangle[1]], vertices[triangle[2]]);
			}
		}

		private static void FillTriangle(ShadingData shading, List<TransferFunction> functions, int[] pixels, int width, int height, int alpha, double[] a, double[] b, double[] c)
		{
			double area = (b[0] - a[0]) * (c[1] - a[1]) - (c[0] - a[0]) * (b[1] - a[1]);
			if (area == 0)
			{
				return;
			}
			int minX = Math.Max(0, (int)Math.Floor(Math.Min(a[0], Math.Min(b[0], c[0]))));
			int maxX = Math.Min(width - 1, (int)Math.Ceiling(Math.Max(a[0], Math.Max(b[0], c[0]))));
			int minY = Math.Max(0, (int)Math.Floor(Math.Min(a[1], Math.Min(b[1], c[1]))));
			int maxY = Math.Min(height - 1, (int)Math.Ceiling(Math.Max(a[1], Math.Max(b[1], c[1]))));
			double[] values = new double[a.Length - 2];
			for (int y = minY; y <= maxY; y++)
			{
				for (int x = minX; x <= maxX; x++)
				{
					double px = x + 0.5, py = y + 0.5;
					double wa = ((b[0] - px) * (c[1] - py) - (c[0] - px) * (b[1] - py)) / area;
					double wb = ((c[0] - px) * (a[1] - py) - (a[0] - px) * (c[1] - py)) / area;
					double wc = 1 - wa - wb;
					if (wa < 0 || wb < 0 || wc < 0)
					{
						continue;
					}
					for (int i = 0; i < values.Length; i++)
					{
						values[i] = wa * a[i + 2] + wb * b[i + 2] + wc * c[i + 2];
					}
					pixels[y * width + x] = ToArgb(shading, functions.Count > 0 ? Evaluate(functions, values) : values, alpha);
				}
			}
		}

		private static int ToArgb(ShadingData shading, double[] components, int alpha)
		{
			Color color = shading.ColorSpace.GetColorFromComponents(components).FullColor();
			return (alpha << 24) | (color.R << 16) | (color.G << 8) | color.B;
		}

		/// <summary>One function of n outputs, or n functions of one output each.</summary>
		private static double[] Evaluate(List<TransferFunction> functions, double[] input)
		{
			if (functions.Count == 1)
			{
				return functions[0].Evaluate(input);
			}
			double[] output = new double[functions.Count];
			for (int i = 0; i < output.Length; i++)
			{
				output[i] = functions[i].Evaluate(input)[0];
			}
			return output;
		}

		private static List<TransferFunction> ReadFunctions(PDFDictionary dictionary)
		{
			List<TransferFunction> functions = new List<TransferFunction>();
			PDFObject entry = dictionary["/Function"];
			PDFArray array = entry as PDFArray;
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					functions.Add(TransferFunction.FromObject(array[i]));
				}
			}
			else if (entry != null)
			{
				functions.Add(TransferFunction.FromObject(entry));
			}
			functions.RemoveAll(f => f == null);
			return functions;
		}

		private static double[] ReadArray(PDFDictionary dictionary, string key, double[] defaultValue)
		{
			PDFArray array = dictionary.GetArray(key, null);
			return array == null ? defaultValue : array.ToDoubleArray();
		}

		private static bool[] ReadExtend(PDFDictionary dictionary)
		{
			PDFArray array = dictionary.GetArray("/Extend", null);
			return array == null || array.Length < 2 ? new bool[2] : new bool[] { array.GetBool(0), array.GetBool(1) };
		}
	}
}
