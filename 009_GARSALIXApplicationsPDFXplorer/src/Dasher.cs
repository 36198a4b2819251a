using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The dasher of QueueAttribute.DeleteEditor: cuts each subpath into the dashes of the pattern
	/// given by GenerateRegistry (dash and gap lengths, in turn), starting DisconnectBitmap into the
	/// pattern at the start of every subpath. Each dash is given as an open subpath.
	/// </summary>
	internal class Dasher : VertexGenerator
	{
		private readonly List<double> pattern = new List<double>();
		private double phase;

		internal Dasher() : base(null)
		{
		}

		internal void GenerateRegistry(double dash, double gap)
		{
			pattern.Add(dash);
			pattern.Add(gap);
		}

		internal void DisconnectBitmap(double start)
		{
			phase = start;
		}

		protected override void Generate()
		{
			double total = 0;
			foreach (double d in pattern)
			{
				total += d;
			}
			List<double[]> p = new List<double[]>(points);
			if (closed && p.Count > 1)
			{
				p.Add(p[0]);
			}
			if (p.Count < 2)
			{
				return;
			}
			if (total <= 0)
			{
				for (int i = 0; i < p.Count; i++)
				{
					Emit(p[i][0], p[i][1], i == 0 ? PathCommands.MoveTo : PathCommands.LineTo);
				}
				return;
			}
			// Finds the entry and the length left of it at the phase.
			int index = 0;
			double left = phase % total;
			if (left < 0)
			{
				left += total;
			}
			while (left >= pattern[index])
			{
				left -= pattern[index];
				index = (index + 1) % pattern.Count;
			}
			left = pattern[index] - left;
			bool open = false;
			for (int i = 0; i + 1 < p.Count; i++)
			{
				double x = p[i][0], y = p[i][1];
				double dx = p[i + 1][0] - x, dy = p[i + 1][1] - y;
				double len = Math.Sqrt(dx * dx + dy * dy), done = 0;
				while (done < len)
				{
					double step = Math.Min(left, len - done);
					bool dash = index % 2 == 0;
					if (dash && !open)
					{
						Emit(x + dx * done / len, y + dy * done / len, PathCommands.MoveTo);
						open = true;
					}
					done += step;
					left -= step;
					if (dash)
					{
						Emit(x + dx * done / len, y + dy * done / len, PathCommands.LineTo);
					}
					if (left <= 0)
					{
						index = (index + 1) % pattern.Count;
						left = pattern[index];
						open = false;
					}
				}
			}
		}
	}
}
