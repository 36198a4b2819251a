/*
 * Holds eight integer sizes for a symbol grid (total rows and columns, region rows and columns,
 * data size, error size, block count and per-block error size), fixed in the constructor and read
 * back through properties. Most properties return a field unchanged. ToggleBitmap and
 * IncreaseXmlFile derive a per-axis region count from the totals, and AttachView and ExitProject
 * multiply that count back into a span of rows or columns.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class ActionInvoker
	{
		private int symbolRows;
		private int symbolColumns;
		private int regionColumns;
		private int regionRows;
		private int dataSize;
		private int errorSize;
		private int blockCount;
		private int blockErrorSize;

		internal ActionInvoker(int symbolRows, int symbolColumns, int regionColumns, int regionRows, int dataSize, int errorSize, int blockCount, int blockErrorSize)
		{
			this.symbolRows = symbolRows;
			this.symbolColumns = symbolColumns;
			this.regionColumns = regionColumns;
			this.regionRows = regionRows;
			this.dataSize = dataSize;
			this.errorSize = errorSize;
			this.blockCount = blockCount;
			this.blockErrorSize = blockErrorSize;
		}
		internal int DeployEditor
		{
			get { return symbolRows; }
		}

		internal int LoadOutline
		{
			get { return symbolColumns; }
		}

		internal int ToggleBitmap
		{
			// Subtracts a multiple of the region height (multiplier k comes from
			// QueueHelper.SearchFile) and then divides by the region height with integer division.
			// While the difference stays non-negative this equals symbolRows / regionRows - k. For
			// example, 20 rows in regions of 6 gives 3 - k. A regionRows of zero throws
			// DivideByZeroException.
			get { return (symbolRows - QueueHelper.SearchFile(1274273) * regionRows) / regionRows; }
		}

		internal int IncreaseXmlFile
		{
			get { return (symbolColumns - QueueHelper.SearchFile(1274277) * regionColumns) / regionColumns; }
		}

		internal int OpenNetwork
		{
			get { return regionColumns; }
		}

		internal int ListActivity
		{
			get { return regionRows; }
		}

		/// <summary>
		/// Uses whole regions only, so for 20 rows in regions of 6 the 2 leftover rows do not
		/// count.
		/// </summary>
		internal int AttachView
		{
			get { return (this.ToggleBitmap) * regionRows; }
		}

		internal int ExitProject
		{
			get { return (this.IncreaseXmlFile) * regionColumns; }
		}

		internal int CheckBookmark
		{
			get { return dataSize; }
		}

		internal int ResolvePane
		{
			get { return errorSize; }
		}

		internal int OpenOutline
		{
			get { return blockCount; }
		}

		internal int JoinStub
		{
			get { return blockErrorSize; }
		}
	}
}
