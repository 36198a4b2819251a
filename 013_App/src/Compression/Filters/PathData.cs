namespace Compression.Filters
{
	/// <summary>
	/// A path as a linked list of steps, from Start to the last one appended.
	/// </summary>
	internal class PathData
	{
		internal PathData()
		{
		}

		internal PathData(App.Graphics.PathElement start)
		{
			this.Start = start;
			this.Last = start;
		}

		internal App.Graphics.PathElement Start { get; set; }

		internal App.Graphics.PathElement Last { get; set; }

		internal void Append(int command, params double[] points)
		{
			App.Graphics.PathElement element = new App.Graphics.PathElement { ItemCommand = command, Points = points };
			if (this.Start == null)
			{
				this.Start = element;
			}
			else
			{
				this.Last.Next = element;
			}
			this.Last = element;
		}

		internal void Transform(App.Primitives.AffineMatrix matrix)
		{
			for (App.Graphics.PathElement element = this.Start; element != null; element = element.Next)
			{
				for (int i = 0; i + 1 < element.Points.Length; i += 2)
				{
					matrix.TransformPoint(ref element.Points[i], ref element.Points[i + 1]);
				}
			}
		}
	}
}
