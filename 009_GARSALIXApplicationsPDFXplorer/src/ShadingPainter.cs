using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The shading painter of EmulatorEventArgs.SearchLine and QueueCollection.BatchBuildToolbar
	/// (they named it Assembly, which hides System.Reflection.Assembly from the files that use it).
	/// Each entry is one case of the callers' switch on the shading type; the case base is a hidden
	/// number, so every entry paints the type that the shading's dictionary names. Each pixel of the
	/// surface is taken back through the inverse of matrix (shading space to surface) and coloured
	/// through the shading's functions and colour space: axial and radial shadings by their Coords,
	/// Domain and Extend (the entries DockingPaneSet and ViewLoader write), function-based ones by
	/// Domain and Matrix. Mesh shadings are not painted. Rows go through the surface's span writer at
	/// slot with the normal blender ActionResolver, as packed colours (alpha, red, green, blue from
	/// the top byte down, as ConditionLoader keeps them) with the given alpha (0..255).
	/// </summary>
	internal static class ShadingPainter
	{
		internal static void RebuildToolbar(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			Paint(shading, target, matrix, alpha, slot);
		}

		internal static void ToggleDialog(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			Paint(shading, target, matrix, alpha, slot);
		}

		internal static void ToggleAssistant(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			Paint(shading, target, matrix, alpha, slot);
		}

		internal static void BuildFile(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			Paint(shading, target, matrix, alpha, slot);
		}

		internal static void DeleteDomain(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			Paint(shading, target, matrix, alpha, slot);
		}

		private static double[] Numbers(PdfDictionary dictionary, GroupEditor key)
		{
			PdfArray array = dictionary[key] as PdfArray;
			return array == null ? null : array.IncreaseDomain();
		}

		private static void Paint(ServerType shading, ActivatorFactory target, AffineTransform matrix, int alpha, int slot)
		{
			PdfDictionary dictionary = shading.AttachView;
			int type = (int)dictionary.LoadDeployment(AspectSettings.parentSyncObject, 0);
			double[] coords = Numbers(dictionary, AspectSettings.dataEnabled);
			double[] domain = Numbers(dictionary, AspectSettings.colorSet);
			if (type < 1 || type > 3 || shading.IncreaseForm == null || shading.IncreaseForm.Length == 0
				|| (type > 1 && (coords == null || coords.Length < (type == 2 ? 4 : 6))))
			{
				return;
			}
			if (domain == null || domain.Length < (type == 1 ? 4 : 2))
			{
				domain = type == 1 ? new double[] { 0, 1, 0, 1 } : new double[] { 0, 1 };
			}
			PdfArray extend = dictionary[AspectSettings.namesList] as PdfArray;
			bool extendStart = extend != null && extend.JoinTextFile > 1 && extend.AttachToolbox(0);
			bool extendEnd = extend != null && extend.JoinTextFile > 1 && extend.AttachToolbox(1);

			AffineTransform toShading = new AffineTransform(matrix);
			toShading.Invert();
			double[] functionMatrix = type == 1 ? Numbers(dictionary, AspectSettings.lineList) : null;
			if (functionMatrix != null && functionMatrix.Length >= 6)
			{
				AffineTransform toDomain = new AffineTransform(functionMatrix[0], functionMatrix[1], functionMatrix[2], functionMatrix[3], functionMatrix[4], functionMatrix[5]);
				toDomain.Invert();
				toShading.Multiply(toDomain, false);
			}

			if (target.uriSet == null || target.uriSet.Length <= slot)
			{
				target.SelectResource(slot + 1);
			}
			FormLoader writer = target.PublishSolution(slot);
			writer.uriSet = new ActionResolver();
			int width = target.SaveConfig;
			int left = target.OrderTreeNode;
			int[] colors = new int[width];
			byte[] covers = new byte[width];
			double[] input = new double[type == 1 ? 2 : 1];
			byte[] rgb = new byte[3];
			int packedAlpha = Math.Max(0, Math.Min(255, alpha)) << 24;

			for (int row = target.SplitActivator; row < target.SplitActivator + target.AttachToolbox; row++)
			{
				for (int i = 0; i < width; i++)
				{
					double x, y;
					toShading.TransformPoint(left + i + 0.5, row + 0.5, out x, out y);
					bool inside;
					if (type == 1)
					{
						input[0] = x;
						input[1] = y;
						inside = x >= domain[0] && x <= domain[1] && y >= domain[2] && y <= domain[3];
					}
					else
					{
						double s;
						inside = type == 2 ? Axial(coords, x, y, extendStart, extendEnd, out s) : Radial(coords, x, y, extendStart, extendEnd, out s);
						input[0] = domain[0] + s * (domain[1] - domain[0]);
					}
					covers[i] = 0;
					if (inside)
					{
						shading.ResolvePane.SortEmulator(shading.NavigateAssembly(input), 0, rgb, 0, slot);
						colors[i] = packedAlpha | (rgb[0] << 16) | (rgb[1] << 8) | rgb[2];
						covers[i] = 255;
					}
				}
				writer.DeleteDomain(left, row, width, colors, 0, covers, 0);
			}
		}

		/// <summary>The share s (0..1) of the axis from Coords' first point to its second at x, y.</summary>
		private static bool Axial(double[] coords, double x, double y, bool extendStart, bool extendEnd, out double s)
		{
			double dx = coords[2] - coords[0];
			double dy = coords[3] - coords[1];
			double length = dx * dx + dy * dy;
			s = length == 0 ? 0 : ((x - coords[0]) * dx + (y - coords[1]) * dy) / length;
			return length != 0 && Extended(ref s, extendStart, extendEnd);
		}

		/// <summary>
		/// The largest s whose circle (centre and radius moved from Coords' first circle towards its
		/// second by s, radius not negative) passes through x, y.
		/// </summary>
		private static bool Radial(double[] coords, double x, double y, bool extendStart, bool extendEnd, out double s)
		{
			double dx = coords[3] - coords[0];
			double dy = coords[4] - coords[1];
			double dr = coords[5] - coords[2];
			double px = x - coords[0];
			double py = y - coords[1];
			double a = dx * dx + dy * dy - dr * dr;
			double b = px * dx + py * dy + coords[2] * dr;
			double c = px * px + py * py - coords[2] * coords[2];
			double[] roots;
			if (Math.Abs(a) < 1e-12)
			{
				roots = b == 0 ? new double[0] : new double[] { c / (2 * b) };
			}
			else
			{
				double discriminant = b * b - a * c;
				double root = discriminant < 0 ? 0 : Math.Sqrt(discriminant);
				roots = discriminant < 0 ? new double[0] : new double[] { Math.Max((b + root) / a, (b - root) / a), Math.Min((b + root) / a, (b - root) / a) };
			}
			foreach (double candidate in roots)
			{
				s = candidate;
				if (coords[2] + s * dr >= 0 && Extended(ref s, extendStart, extendEnd))
				{
					return true;
				}
			}
			s = 0;
			return false;
		}

		/// <summary>Keeps s inside 0..1; beyond an end it counts only where Extend extends that end.</summary>
		private static bool Extended(ref double s, bool extendStart, bool extendEnd)
		{
			if (s < 0)
			{
				s = 0;
				return extendStart;
			}
			if (s > 1)
			{
				s = 1;
				return extendEnd;
			}
			return true;
		}
	}
}
