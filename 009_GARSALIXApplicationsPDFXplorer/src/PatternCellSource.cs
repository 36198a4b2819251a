using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Span source of a tiling pattern (DiskQueue.GenerateView). Each device pixel is taken back
	/// into pattern space, moved into the first cell by the steps (GroupStack.AttachView/ExitProject)
	/// and read from the cell surface that EmulatorEventArgs.DisconnectBitmap rendered
	/// (GroupStack.IncreaseXmlFile). That surface maps the device bounds of the pattern box
	/// (LoadOutline, through the pattern matrix CheckBookmark and then the queue's base transform)
	/// onto its own size, as DisconnectBitmap's LoadConnection(bounds, points) does. Pixels outside
	/// the cell stay transparent; the alpha scales each pixel's alpha byte.
	/// </summary>
	internal class PatternCellSource : ConditionStack
	{
		private ComponentInfo cell;
		private AffineTransform toDevice;
		private AffineTransform toPattern;
		private double boxX, boxY, stepX, stepY, scaleX, scaleY, originX, originY, alpha;

		internal PatternCellSource(GroupStack pattern, AffineTransform device, double alpha) : base(null, null, 0)
		{
			cell = pattern.IncreaseXmlFile as ComponentInfo;
			toDevice = new AffineTransform(device);
			toDevice.Multiply(pattern.CheckBookmark);
			toPattern = new AffineTransform(toDevice);
			toPattern.Invert();
			double[] box = pattern.LoadOutline;
			boxX = Math.Min(box[0], box[2]);
			boxY = Math.Min(box[1], box[3]);
			stepX = Math.Abs(pattern.AttachView);
			stepY = Math.Abs(pattern.ExitProject);
			double[] bounds = pattern.CheckBookmark.TransformBox(boxX, boxY, Math.Max(box[0], box[2]), Math.Max(box[1], box[3]));
			bounds = device.TransformBox(bounds[0], bounds[1], bounds[2], bounds[3]);
			double[] points = toDevice.TransformBox(boxX, boxY, Math.Max(box[0], box[2]), Math.Max(box[1], box[3]));
			scaleX = bounds[2] == bounds[0] ? 1 : (points[2] - points[0]) / (bounds[2] - bounds[0]);
			scaleY = bounds[3] == bounds[1] ? 1 : (points[3] - points[1]) / (bounds[3] - bounds[1]);
			originX = bounds[0];
			originY = bounds[1];
			this.alpha = alpha;
		}

		internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			for (int i = 0; i < previousLock; i++)
			{
				double x, y;
				toPattern.TransformPoint(firstCategory + i + pathCollection, lastHandler + reasonList, out x, out y);
				if (stepX > 0)
					x = boxX + (x - boxX) - Math.Floor((x - boxX) / stepX) * stepX;
				if (stepY > 0)
					y = boxY + (y - boxY) - Math.Floor((y - boxY) / stepY) * stepY;
				toDevice.TransformPoint(x, y, out x, out y);
				int color = 0;
				if (cell != null)
				{
					int cx = (int)Math.Floor((x - originX) * scaleX) - cell.managerCache.keywordsID;
					int cy = (int)Math.Floor((y - originY) * scaleY) - cell.managerCache.windowAvailable;
					if (cx >= 0 && cy >= 0 && cx < cell.urlLength && cy < cell.firstPropStore)
					{
						color = cell.JoinTextFile[cy * cell.urlLength + cx];
						color = ((int)(((uint)color >> 24) * alpha) << 24) | (color & 0x00FFFFFF);
					}
				}
				keywordsID[windowAvailable + i] = color;
			}
		}
	}
}
