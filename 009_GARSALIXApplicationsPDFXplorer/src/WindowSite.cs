/*
 * Holds a rectangle as a ResourceScope corner and a MenuTree size, with properties for each part
 * and for X, Y, width and height. DeployEditor shrinks the rectangle in place to its overlap with
 * another one. LoadOutline returns the smallest rectangle that contains two.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;

	
	/// <summary>
	/// Summary description for WindowSite.
	/// </summary>
	internal struct WindowSite
	{
		private ResourceScope anchorPoint;
		private MenuTree range;

		/// <summary>
		/// The first two arguments build the ResourceScope corner; the last two become the
		/// MenuTree's Width and Height.
		/// </summary>
		public WindowSite(int keywordID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.anchorPoint = new ResourceScope(keywordID, windowAvailable);
			this.range = new MenuTree(firstCategory, lastHandler);
		}

		public WindowSite(ResourceScope keywordID, MenuTree windowAvailable)
		{
			this.anchorPoint = keywordID;
			this.range = windowAvailable;
		}

		internal ResourceScope SearchFile
		{
			get
			{
				return anchorPoint;
			}
			set
			{
				anchorPoint = value;
			}
		}

		internal MenuTree RebuildToolbar
		{
			get
			{
				return range;
			}
			set
			{
				range = value;
			}
		}

		internal int ToggleDialog
		{
			get
			{
				return anchorPoint.X;
			}
			set
			{
				anchorPoint.X = value;
			}
		}

		internal int ToggleAssistant
		{
			get
			{
				return anchorPoint.Y;
			}
			set
			{
				anchorPoint.Y = value;
			}
		}

		internal int BuildFile
		{
			get
			{
				return range.Width;
			}
			set
			{
				// MenuTree is a struct held in a field, so this setter changes the size stored in
				// this WindowSite directly.
				range.Width = value;
			}
		}

		internal int DeleteDomain
		{
			get
			{
				return range.Height;
			}
			set
			{
				range.Height = value;
			}
		}

		//  Update this selection to the intersection of itself and the given one 
		internal void DeployEditor(WindowSite keywordID)
		{
			// The overlap takes the larger left and top edges and the smaller right and bottom
			// edges. For example, (0,0,10,10) with (5,5,10,10) gives x1=5, y1=5, x2=10, y2=10, so
			// the result is (5,5,5,5).
			int x1 = Math.Max(ToggleDialog, keywordID.ToggleDialog);
			int y1 = Math.Max(ToggleAssistant, keywordID.ToggleAssistant);
			int x2 = Math.Min(ToggleDialog + BuildFile, keywordID.ToggleDialog + keywordID.BuildFile);
			int y2 = Math.Min(ToggleAssistant + DeleteDomain, keywordID.ToggleAssistant + keywordID.DeleteDomain);

			// When the rectangles don't overlap, all four edges get the same
			// QueueHelper.SearchFile value, so width and height come out as zero. Rectangles that
			// only touch, with x1 equal to x2, pass this test and keep a zero-width result at the
			// shared edge.
			if ((x1 > x2 ? QueueHelper.SearchFile(59977) : (y1 > y2 ? 1 : 0)) != 0)
			{
				int t = QueueHelper.SearchFile(59981);
				y2 = t;
				x2 = t;
				y1 = t;
				x1 = t;
			}

			anchorPoint.X = x1;
			anchorPoint.Y = y1;
			range.Width = x2-x1;
			range.Height = y2-y1;
		}

		//  Calculates the union of the two selections 
		internal static WindowSite LoadOutline(WindowSite keywordID, WindowSite windowAvailable)
		{
			// The union is the bounding box and includes any gap. For example, (0,0,2,2) and
			// (5,5,1,1) give minX 0, minY 0, maxX 6 and maxY 6, so the result is (0,0,6,6).
			int minX = Math.Min(keywordID.ToggleDialog, windowAvailable.ToggleDialog);
			int minY = Math.Min(keywordID.ToggleAssistant, windowAvailable.ToggleAssistant);
			int maxX = Math.Max(keywordID.ToggleDialog + keywordID.BuildFile, windowAvailable.ToggleDialog + windowAvailable.BuildFile);
			int maxY = Math.Max(keywordID.ToggleAssistant + keywordID.DeleteDomain, windowAvailable.ToggleAssistant + windowAvailable.DeleteDomain);

			WindowSite sel = new WindowSite(minX, minY, maxX - minX, maxY - minY);
			return sel;
		}
	}
}
