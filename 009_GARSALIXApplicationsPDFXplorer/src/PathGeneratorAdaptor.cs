using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A vertex generator (the stroker Stroker, the dasher Dasher): it takes one
	/// subpath at a time through RemoveAll/AddVertex and gives the points it makes from it through
	/// the vertex-source members.
	/// </summary>
	internal abstract class VertexGenerator : VertexSource
	{
		private readonly List<DeploymentLayout> output = new List<DeploymentLayout>();
		private readonly PluginQueue pool;
		private int read;

		protected VertexGenerator(PluginQueue pool)
		{
			this.pool = pool;
		}

		/// <summary>The subpath taken: its points and whether it was closed.</summary>
		protected readonly List<double[]> points = new List<double[]>();
		protected bool closed;

		internal virtual void RemoveAll()
		{
			points.Clear();
			output.Clear();
			closed = false;
		}

		internal void AddVertex(double x, double y, int command)
		{
			if (PathCommands.SortEmulator(command))
			{
				closed = true;
			}
			else if (PathCommands.ListActivity(command))
			{
				// Repeated points add nothing to an outline.
				double[] last = points.Count > 0 ? points[points.Count - 1] : null;
				if (last == null || last[0] != x || last[1] != y)
				{
					points.Add(new[] { x, y });
				}
			}
		}

		/// <summary>Makes the output points of the subpath taken.</summary>
		protected abstract void Generate();

		protected void Emit(double x, double y, int command)
		{
			output.Add(pool != null ? pool.SearchFile(x, y, command) : new DeploymentLayout(x, y, command));
		}

		internal override void ToggleBitmap(int pathId)
		{
			output.Clear();
			Generate();
			read = 0;
		}

		internal override int IncreaseXmlFile(ref double x, ref double y)
		{
			if (read >= output.Count)
			{
				return PathCommands.Stop;
			}
			DeploymentLayout v = output[read++];
			x = v.keywordsID;
			y = v.windowAvailable;
			return v.firstCategory;
		}
	}

	/// <summary>
	/// Runs a source path through a generator one subpath at a time (QueueAttribute.DeleteEditor:
	/// the path through the dasher, then through the stroker).
	/// </summary>
	internal class PathGeneratorAdaptor : VertexSource
	{
		private VertexSource source;
		private VertexGenerator generator;
		private bool generating;
		private int lastCommand;
		private double startX, startY;

		internal void OpenNetwork(VertexSource source, VertexGenerator generator)
		{
			this.source = source;
			this.generator = generator;
		}

		internal override void ToggleBitmap(int pathId)
		{
			source.ToggleBitmap(pathId);
			generating = false;
			lastCommand = source.IncreaseXmlFile(ref startX, ref startY);
		}

		internal override int IncreaseXmlFile(ref double x, ref double y)
		{
			while (true)
			{
				if (generating)
				{
					int command = generator.IncreaseXmlFile(ref x, ref y);
					if (!PathCommands.ExitProject(command))
					{
						return command;
					}
					generating = false;
				}
				if (PathCommands.ExitProject(lastCommand))
				{
					return lastCommand;
				}
				// Takes the points up to the next move (which starts the next subpath) or the end.
				generator.RemoveAll();
				generator.AddVertex(startX, startY, PathCommands.MoveTo);
				while (true)
				{
					lastCommand = source.IncreaseXmlFile(ref x, ref y);
					if (PathCommands.CheckBookmark(lastCommand))
					{
						startX = x;
						startY = y;
						break;
					}
					if (PathCommands.ExitProject(lastCommand))
					{
						break;
					}
					generator.AddVertex(x, y, lastCommand);
				}
				generator.ToggleBitmap(0);
				generating = true;
			}
		}
	}
}
