using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The rasterizer's cell store (QueueAttribute.nodeInitialized, DiskQueue): FormatTextFile and
	/// DisableOutline trace an outline given in subpixel units into pixel cells, each carrying the
	/// cover (height crossed) and area its edges leave; SortEmulator orders the cells by row and x,
	/// and PublishReference gives one row as a chain linked through previousLock. Cells come from
	/// the pool given to the constructor (cell x, y, cover, area as PooledRectangle' four fields).
	/// The subpixel unit is the scale the callers multiply coordinates by before handing them in.
	/// </summary>
	internal class RasterizerCellStore
	{
		private readonly AssemblySettings pool;
		private readonly List<PooledRectangle> cells = new List<PooledRectangle>();
		private readonly int shift;
		private readonly int scale;
		private readonly int mask;
		private int cellX, cellY, cover, area;
		private int lastX, lastY;

		/// <summary>Pixel bounds of the cells touched: min x, max x, min y, max y.</summary>
		internal int previousLock, urlCollection, uriSet, urlLength;

		/// <summary>True once SortEmulator ran; the next move starts a new outline.</summary>
		internal bool OpenNetwork;

		/// <summary>The sorted rows (first cell of each row from uriSet on); null while no cell is stored.</summary>
		internal PooledRectangle[] AttachView;

		internal RasterizerCellStore(AssemblySettings pool)
		{
			this.pool = pool;
			// Same fixed-point scale that QueueAttribute applies to every point.
			scale = (int)QueueHelper.ToggleAssistant(87697);
			// Cells are addressed by shift and mask, which holds only for a power-of-two scale; nothing shows the hidden value.
			while ((1 << shift) < scale)
			{
				shift++;
			}
			mask = scale - 1;
			JoinStub();
		}

		/// <summary>Drops every cell and the bounds.</summary>
		internal void JoinStub()
		{
			cells.Clear();
			AttachView = null;
			OpenNetwork = false;
			cellX = cellY = int.MaxValue;
			cover = area = 0;
			previousLock = uriSet = int.MaxValue;
			urlCollection = urlLength = int.MinValue;
		}

		internal void FormatTextFile(int x, int y)
		{
			if (OpenNetwork)
			{
				JoinStub();
			}
			SetCell(x >> shift, y >> shift);
			lastX = x;
			lastY = y;
		}

		internal void DisableOutline(int x, int y)
		{
			Line(lastX, lastY, x, y);
			lastX = x;
			lastY = y;
			OpenNetwork = false;
		}

		/// <summary>Stores the open cell and builds the rows, each ordered by x.</summary>
		internal void SortEmulator()
		{
			if (OpenNetwork)
			{
				return;
			}
			AddCell();
			OpenNetwork = true;
			if (cells.Count == 0)
			{
				return;
			}
			cells.Sort((a, b) => a.windowAvailable != b.windowAvailable ? a.windowAvailable.CompareTo(b.windowAvailable) : a.keywordsID.CompareTo(b.keywordsID));
			AttachView = new PooledRectangle[urlLength - uriSet + 1];
			for (int i = cells.Count - 1; i >= 0; i--)
			{
				PooledRectangle cell = cells[i];
				int row = cell.windowAvailable - uriSet;
				cell.previousLock = AttachView[row];
				AttachView[row] = cell;
			}
		}

		/// <summary>True when the outline left any cover (the bounds are then those of the cells touched).</summary>
		internal bool ListActivity
		{
			get { return cells.Count > 0 || (area | cover) != 0; }
		}

		/// <summary>The first cell of row y (null when the row is empty or out of range).</summary>
		internal PooledRectangle PublishReference(uint y)
		{
			long row = (long)(int)y - uriSet;
			return AttachView == null || row < 0 || row >= AttachView.Length ? null : AttachView[row];
		}

		private void AddCell()
		{
			if ((area | cover) != 0)
			{
				cells.Add(pool.SearchFile(cellX, cellY, cover, area));
			}
		}

		private void SetCell(int x, int y)
		{
			if (x != cellX || y != cellY)
			{
				AddCell();
				cellX = x;
				cellY = y;
				cover = area = 0;
				if (x < previousLock) previousLock = x;
				if (x > urlCollection) urlCollection = x;
				if (y < uriSet) uriSet = y;
				if (y > urlLength) urlLength = y;
			}
		}

		/// <summary>Walks the part of an edge that lies within pixel row ey (y1, y2 are fractions of that row).</summary>
		private void RenderRow(int ey, int x1, int y1, int x2, int y2)
		{
			int ex1 = x1 >> shift, ex2 = x2 >> shift;
			int fx1 = x1 & mask, fx2 = x2 & mask;
			if (y1 == y2)
			{
				SetCell(ex2, ey);
				return;
			}
			if (ex1 == ex2)
			{
				int d = y2 - y1;
				cover += d;
				area += (fx1 + fx2) * d;
				return;
			}
			long p = (long)(scale - fx1) * (y2 - y1);
			int first = scale, incr = 1, dx = x2 - x1;
			if (dx < 0)
			{
				p = (long)fx1 * (y2 - y1);
				first = 0;
				incr = -1;
				dx = -dx;
			}
			int delta = (int)(p / dx);
			long mod = p % dx;
			if (mod < 0)
			{
				delta--;
				mod += dx;
			}
			cover += delta;
			area += (fx1 + first) * delta;
			ex1 += incr;
			SetCell(ex1, ey);
			y1 += delta;
			if (ex1 != ex2)
			{
				p = (long)scale * (y2 - y1 + delta);
				int lift = (int)(p / dx);
				long rem = p % dx;
				if (rem < 0)
				{
					lift--;
					rem += dx;
				}
				mod -= dx;
				while (ex1 != ex2)
				{
					delta = lift;
					mod += rem;
					if (mod >= 0)
					{
						mod -= dx;
						delta++;
					}
					cover += delta;
					area += scale * delta;
					y1 += delta;
					ex1 += incr;
					SetCell(ex1, ey);
				}
			}
			delta = y2 - y1;
			cover += delta;
			area += (fx2 + scale - first) * delta;
		}

		private void Line(int x1, int y1, int x2, int y2)
		{
			int ey1 = y1 >> shift, ey2 = y2 >> shift;
			int fy1 = y1 & mask, fy2 = y2 & mask;
			SetCell(x1 >> shift, ey1);
			if (ey1 == ey2)
			{
				RenderRow(ey1, x1, fy1, x2, fy2);
				return;
			}
			long dx = (long)x2 - x1, dy = (long)y2 - y1;
			long p = (scale - fy1) * dx;
			int first = scale, incr = 1;
			if (dy < 0)
			{
				p = fy1 * dx;
				first = 0;
				incr = -1;
				dy = -dy;
			}
			long delta = p / dy, mod = p % dy;
			if (mod < 0)
			{
				delta--;
				mod += dy;
			}
			int xFrom = (int)(x1 + delta);
			RenderRow(ey1, x1, fy1, xFrom, first);
			ey1 += incr;
			SetCell(xFrom >> shift, ey1);
			if (ey1 != ey2)
			{
				p = scale * dx;
				long lift = p / dy, rem = p % dy;
				if (rem < 0)
				{
					lift--;
					rem += dy;
				}
				mod -= dy;
				while (ey1 != ey2)
				{
					delta = lift;
					mod += rem;
					if (mod >= 0)
					{
						mod -= dy;
						delta++;
					}
					int xTo = (int)(xFrom + delta);
					RenderRow(ey1, xFrom, scale - first, xTo, first);
					xFrom = xTo;
					ey1 += incr;
					SetCell(xFrom >> shift, ey1);
				}
			}
			RenderRow(ey1, xFrom, scale - first, x2, fy2);
		}
	}
}
