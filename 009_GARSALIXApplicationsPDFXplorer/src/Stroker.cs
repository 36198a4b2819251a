using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Holds the points of the subpath that the stroker Stroker works on; QueueAttribute
	/// empties it with RebuildToolbar before each path.
	/// </summary>
	internal class OptionsManager
	{
		internal readonly List<double[]> keywordsID = new List<double[]>();

		internal void RebuildToolbar()
		{
			keywordsID.Clear();
		}
	}

	/// <summary>
	/// The stroker of QueueAttribute.DeleteEditor: turns one subpath into the outline of a line of
	/// width DeleteEditor, with the cap LoadConnection (butt, round, projecting square, in PDF's
	/// order), the join ToggleMenu (miter, round, bevel) and the miter limit CopyProcess. The
	/// outline is given as closed pieces (one per segment, join and cap), all turning the same way,
	/// so that a nonzero fill gives their union. Output points come from the PluginQueue.
	/// </summary>
	internal class Stroker : VertexGenerator
	{
		private readonly OptionsManager store;

		internal NetworkSerializer LoadConnection;
		internal ServerDesigner ToggleMenu;
		internal float CopyProcess;
		internal float DeleteEditor;

		internal Stroker(PluginQueue pool, OptionsManager store) : base(pool)
		{
			this.store = store;
		}

		/// <summary>Drops the subpath taken.</summary>
		internal void GenerateView()
		{
			RemoveAll();
		}

		protected override void Generate()
		{
			double h = DeleteEditor / 2.0;
			int n = points.Count;
			if (h <= 0 || n == 0)
			{
				return;
			}
			store.keywordsID.Clear();
			store.keywordsID.AddRange(points);
			List<double[]> p = store.keywordsID;
			if (closed && n > 2 && p[0][0] == p[n - 1][0] && p[0][1] == p[n - 1][1])
			{
				p.RemoveAt(--n);
			}
			bool ring = closed && n > 2;
			if (n == 1)
			{
				// A lone point shows only with a round or square cap.
				if (LoadConnection == NetworkSerializer.windowAvailable)
				{
					Circle(p[0][0], p[0][1], h);
				}
				else if (LoadConnection == NetworkSerializer.firstCategory)
				{
					Piece(p[0][0] - h, p[0][1] - h, p[0][0] + h, p[0][1] - h, p[0][0] + h, p[0][1] + h, p[0][0] - h, p[0][1] + h);
				}
				return;
			}
			int segments = ring ? n : n - 1;
			for (int i = 0; i < segments; i++)
			{
				double[] a = p[i], b = p[(i + 1) % n];
				double ox, oy;
				Offset(a, b, h, out ox, out oy);
				Piece(a[0] + ox, a[1] + oy, b[0] + ox, b[1] + oy, b[0] - ox, b[1] - oy, a[0] - ox, a[1] - oy);
			}
			for (int i = ring ? 0 : 1; i < (ring ? n : n - 1); i++)
			{
				Join(p[(i + n - 1) % n], p[i], p[(i + 1) % n], h);
			}
			if (!ring)
			{
				Cap(p[1], p[0], h);
				Cap(p[n - 2], p[n - 1], h);
			}
		}

		/// <summary>The offset of half the width to the left of the segment a to b.</summary>
		private static void Offset(double[] a, double[] b, double h, out double ox, out double oy)
		{
			double dx = b[0] - a[0], dy = b[1] - a[1];
			double len = Math.Sqrt(dx * dx + dy * dy);
			ox = -dy / len * h;
			oy = dx / len * h;
		}

		/// <summary>The cap at end b of the segment a to b.</summary>
		private void Cap(double[] a, double[] b, double h)
		{
			if (LoadConnection == NetworkSerializer.windowAvailable)
			{
				Circle(b[0], b[1], h);
			}
			else if (LoadConnection == NetworkSerializer.firstCategory)
			{
				double ox, oy;
				Offset(a, b, h, out ox, out oy);
				// Along the segment, past b by half the width.
				double ex = oy, ey = -ox;
				Piece(b[0] + ox, b[1] + oy, b[0] + ox + ex, b[1] + oy + ey, b[0] - ox + ex, b[1] - oy + ey, b[0] - ox, b[1] - oy);
			}
		}

		/// <summary>The join at v between the segments a to v and v to b, on the outer side of the turn.</summary>
		private void Join(double[] a, double[] v, double[] b, double h)
		{
			double o1x, o1y, o2x, o2y;
			Offset(a, v, h, out o1x, out o1y);
			Offset(v, b, h, out o2x, out o2y);
			double turn = (v[0] - a[0]) * (b[1] - v[1]) - (v[1] - a[1]) * (b[0] - v[0]);
			if (turn == 0 && o1x * o2x + o1y * o2y > 0)
			{
				return;
			}
			if (ToggleMenu == ServerDesigner.windowAvailable)
			{
				Circle(v[0], v[1], h);
				return;
			}
			if (turn > 0)
			{
				o1x = -o1x; o1y = -o1y; o2x = -o2x; o2y = -o2y;
			}
			double sx = o1x + o2x, sy = o1y + o2y, s2 = sx * sx + sy * sy;
			if (ToggleMenu == ServerDesigner.keywordsID && s2 > 0)
			{
				// The miter point lies on the bisector, where the two outer edges meet.
				double k = 2 * h * h / s2;
				if (Math.Sqrt(s2) * k <= CopyProcess * h)
				{
					Piece(v[0], v[1], v[0] + o1x, v[1] + o1y, v[0] + sx * k, v[1] + sy * k, v[0] + o2x, v[1] + o2y);
					return;
				}
			}
			Piece(v[0], v[1], v[0] + o1x, v[1] + o1y, v[0] + o2x, v[1] + o2y);
		}

		private void Circle(double cx, double cy, double r)
		{
			const int steps = 32;
			double[] c = new double[steps * 2];
			for (int i = 0; i < steps; i++)
			{
				double t = 2 * Math.PI * i / steps;
				c[2 * i] = cx + r * Math.Cos(t);
				c[2 * i + 1] = cy + r * Math.Sin(t);
			}
			Piece(c);
		}

		/// <summary>Gives one closed piece, turned so that its area is positive.</summary>
		private void Piece(params double[] c)
		{
			int n = c.Length / 2;
			double area = 0;
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n;
				area += c[2 * i] * c[2 * j + 1] - c[2 * j] * c[2 * i + 1];
			}
			if (area == 0)
			{
				return;
			}
			for (int k = 0; k < n; k++)
			{
				int i = area > 0 ? k : n - 1 - k;
				Emit(c[2 * i], c[2 * i + 1], k == 0 ? PathCommands.MoveTo : PathCommands.LineTo);
			}
			Emit(0, 0, PathCommands.Close);
		}
	}
}
