using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A cubic Bézier curve cut into straight pieces for ImageAttribute: the start point, two
	/// control points and the end point are given, the pieces are short enough that the chord
	/// departs from the curve by no more than the tolerance. DeployEditor rewinds, ToggleBitmap
	/// gives the next point with its command: a move for the start, lines after it, then the end
	/// command (PathCommands). The points are taken from the curve pool. Written from its
	/// caller, ImageAttribute.DisableOutline.
	/// </summary>
	internal class CurveFlattener
	{
		private readonly List<DeploymentLayout> points = new List<DeploymentLayout>();
		private int read;

		internal CurveFlattener(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double tolerance, PluginQueue pool)
		{
			// The largest second difference of the control polygon bounds the distance between
			// the curve and its chords; the number of pieces grows with its square root.
			double dd = 0.75 * Math.Max(Math.Sqrt(Square(x1 - 2 * x2 + x3) + Square(y1 - 2 * y2 + y3)),
				Math.Sqrt(Square(x2 - 2 * x3 + x4) + Square(y2 - 2 * y3 + y4)));
			int count = tolerance > 0 ? (int)Math.Ceiling(Math.Sqrt(dd / tolerance)) : 32;
			count = Math.Max(1, Math.Min(count, 1000));
			for (int i = 0; i <= count; i++)
			{
				double t = (double)i / count, s = 1 - t;
				double x = s * s * s * x1 + 3 * s * s * t * x2 + 3 * s * t * t * x3 + t * t * t * x4;
				double y = s * s * s * y1 + 3 * s * s * t * y2 + 3 * s * t * t * y3 + t * t * t * y4;
				int command = i == 0 ? PathCommands.MoveTo : PathCommands.LineTo;
				points.Add(pool != null ? pool.SearchFile(x, y, command) : new DeploymentLayout(x, y, command));
			}
		}

		private static double Square(double value)
		{
			return value * value;
		}

		internal void DeployEditor()
		{
			read = 0;
		}

		internal int ToggleBitmap(ref double x, ref double y, ref int flags)
		{
			if (read >= points.Count)
				return PathCommands.Stop;
			DeploymentLayout point = points[read++];
			x = point.keywordsID;
			y = point.windowAvailable;
			return point.firstCategory;
		}
	}
}
