/*
 * Builds the drawing for a list pane. CheckOutline sizes a page from the ViewMenuItem, passes an
 * inset rectangle to AspectTable, and registers the LoadAddin font in both the node and table
 * resources. It then fills bars behind the highlighted rows and writes each visible item's text
 * with that font. The range of items shown is worked out from the available height and the line
 * step, and it can shift so that it ends at the selected index. DetachBookmark exposes
 * DeployWindow as the ConfigEventArgs that supplies the items, the selected index and the
 * highlighted rows.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ToolbarDesigner : PaneManager
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolbarDesigner" /> class.
		/// </summary>
		public ToolbarDesigner()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolbarDesigner" /> class.
		/// </summary>
		internal ToolbarDesigner(AddinStack nextValues)
			:
			base(nextValues)
		{
		}

		internal ConfigEventArgs DetachBookmark
		{
			get { return this.DeployWindow as ConfigEventArgs; }
		}

		internal override void CheckOutline(bool nextValues)
		{
			// Returns without drawing when the ViewMenuItem's ReduceGroup flag is set.
			if(this.ViewMenuItem.ReduceGroup)
			{
				return;
			}
			ToolboxTree lSolution = this.ViewMenuItem;
			int orientation = this.HideDockingPane;
			double width = lSolution.UnregisterPage;
			double height = lSolution.LoadMenu;
			// For some HideDockingPane values, width and height are exchanged, and every later
			// calculation uses the exchanged pair.
			if((((orientation == AspectSettings.DisposeTreeNode(20661)) || (orientation == AspectSettings.DisposeTreeNode(20665)) || (orientation == AspectSettings.DisposeTreeNode(20669))) ? AspectSettings.DisposeTreeNode(20677) : (orientation == AspectSettings.DisposeTreeNode(20673) ? 1 : 0)) != 0)
			{
				double temp = width;
				width = height;
				height = temp;
			}
			this.PublishCommand = new PaneInfo(width, height);
			this.PublishCommand.ViewWindow.DetachView();
			AspectStack tagManager = this.OpenDatabase();
			this.fontCache.PublishOutline[ConfigDictionary.userDataList] = tagManager;
			this.DeleteBookmark(this.fontCache);
			// ReplaceAssembly returns the offsets used throughout. Two of them give the
			// rectangle's origin and the others are subtracted from the size, so a width of 200
			// with offsets of 10 and 10 gives a rectangle 180 wide.
			double[] columnTableWidth = this.ReplaceAssembly(this.fontCache, AspectSettings.DisposeTreeNode(20681) != 0);
			AspectTable.EnableMemory(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, columnTableWidth[AspectSettings.DisposeTreeNode(20685)], columnTableWidth[AspectSettings.DisposeTreeNode(20689)], width - columnTableWidth[AspectSettings.DisposeTreeNode(20693)] - columnTableWidth[AspectSettings.DisposeTreeNode(20697)], height - columnTableWidth[AspectSettings.DisposeTreeNode(20701)] - columnTableWidth[AspectSettings.DisposeTreeNode(20705)], AspectSettings.AllocateQueue(20709));
			AspectTable.ClearPciture(this.fontCache.ViewWindow.UnregisterPage.ResolveAction);
			// Without a LoadAddin font only the steps above run, and no text is written.
			if(this.LoadAddin == null)
			{
				return;
			}
			AddinStack fonts = this.PrintProject[ConfigDictionary.optionsID] as AddinStack;
			if(fonts == null)
			{
				fonts = new AddinStack();
				this.PrintProject[ConfigDictionary.optionsID] = fonts;
			}
			// On every call a new font dictionary replaces any earlier one under this key, while
			// the table's copy below is reused if it already exists.
			AddinStack font = new AddinStack();
			fonts[ConfigDictionary.containerInitialized] = font;
			font[this.LoadAddin.LoadView] = this.LoadAddin.UpdateDirectory;
			string fontName = this.FreeWindow(this.LoadAddin, null, this.UncheckDevice);
			this.PrintProject[ConfigDictionary.previousKeywords] = new AddinCollection(fontName);
			AddinStack tableFonts = this.fontCache.PublishOutline[ConfigDictionary.idCollection] as AddinStack;
			if(tableFonts == null)
			{
				tableFonts = new AddinStack();
				this.fontCache.PublishOutline[ConfigDictionary.idCollection] = tableFonts;
			}
			AddinStack tableFont = tableFonts[ConfigDictionary.containerInitialized] as AddinStack;
			if(tableFont == null)
			{
				tableFont = new AddinStack();
				tableFonts[ConfigDictionary.containerInitialized] = tableFont;
			}
			tableFont[this.LoadAddin.LoadView] = this.LoadAddin.UpdateDirectory;
			// A list of five ConfigDictionary names is stored with the table resources.
			AspectStack tableColumns = new AspectStack();
			tableColumns.DisposeActivity(ConfigDictionary.parentFilter);
			tableColumns.DisposeActivity(ConfigDictionary.wrapperCount);
			tableColumns.DisposeActivity(ConfigDictionary.valuesEnabled);
			tableColumns.DisposeActivity(ConfigDictionary.lineAvailable);
			tableColumns.DisposeActivity(ConfigDictionary.activeLock);
			tableFonts[ConfigDictionary.colorAvailable] = tableColumns;
			double cellSize = AspectSettings.AllocateQueue(20717);
			// colWidth is the line step used for every row: the font size DisposePage times a
			// fixed factor. rowHeight is clamped to a minimum.
			double colWidth = this.LoadAddin.DisposePage * cellSize;
			double rowHeight = height - columnTableWidth[AspectSettings.DisposeTreeNode(20725)] - this.LoadAddin.DisposePage;
			if(rowHeight < AspectSettings.AllocateQueue(20729))
			{
				rowHeight = AspectSettings.AllocateQueue(20737);
			}
			// Counts the whole rows that fit, truncating any remainder. A height of 100 with
			// offsets of 10 and 10 and a step of 12 gives 80 / 12, which is 6 rows.
			int visibleRowCount = (int)((height - columnTableWidth[AspectSettings.DisposeTreeNode(20745)] - columnTableWidth[AspectSettings.DisposeTreeNode(20749)]) / colWidth);
			int startRow = AspectSettings.DisposeTreeNode(20753);
			int endRow = this.DetachBookmark.ClosePage.Count - AspectSettings.DisposeTreeNode(20757);
			// When there are more items than rows, the range either ends at the selected index and
			// starts visibleRowCount rows earlier, or keeps the first screenful.
			if(visibleRowCount < this.DetachBookmark.ClosePage.Count)
			{
				if(((this.DetachBookmark.DisposePage == AspectSettings.DisposeTreeNode(20761)) ? AspectSettings.DisposeTreeNode(20769) : ((this.DetachBookmark.DisposePage < visibleRowCount ? 1 : 0) == AspectSettings.DisposeTreeNode(20765) ? 1 : 0)) != 0)
				{
					endRow = this.DetachBookmark.DisposePage;
					startRow = endRow - visibleRowCount + AspectSettings.DisposeTreeNode(20773);
				}
				else
				{
					endRow = visibleRowCount - AspectSettings.DisposeTreeNode(20777);
				}
			}
			ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(31265));
			int[] outlineRow = this.DetachBookmark.DisposeSolution;
			// When no highlight list is given, a one-element list holding the selected index may
			// be used instead.
			if(((outlineRow != null) ? AspectSettings.DisposeTreeNode(20789) : ((this.DetachBookmark.DisposePage == AspectSettings.DisposeTreeNode(20781) ? 1 : 0) == AspectSettings.DisposeTreeNode(20785) ? 1 : 0)) != 0)
			{
				outlineRow = new int[AspectSettings.DisposeTreeNode(20793)];
				outlineRow[AspectSettings.DisposeTreeNode(20797)] = this.DetachBookmark.DisposePage;
			}
			if(outlineRow != null)
			{
				for(int r = AspectSettings.DisposeTreeNode(20801); r < outlineRow.Length; r += AspectSettings.DisposeTreeNode(20837))
				{
					// The row index is taken relative to startRow so the bar lines up with the
					// shown range. With a height of 100, a scaled offset of 10 and a step of 12,
					// row 0's bar is at 78 and row 2's bar is at 54.
					int rowIndex = outlineRow[r] - startRow;
					double rowX = height - columnTableWidth[AspectSettings.DisposeTreeNode(20805)] * AspectSettings.AllocateQueue(20809) - colWidth;
					double rowY = rowX - rowIndex * colWidth;
					// Each bar is a filled rectangle across the full width and one step tall, in
					// the color made from the three bytes.
					ImageConverter blackColor = new ImageConverter(new LineTree((byte)AspectSettings.DisposeTreeNode(20817), (byte)AspectSettings.DisposeTreeNode(20821), (byte)AspectSettings.DisposeTreeNode(20825)));
					this.fontCache.ViewWindow.SplitProject(blackColor, AspectSettings.AllocateQueue(20829), rowY, width, colWidth);
				}
			}
			ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(31282));
			string tableHead = this.FreeWindow(this.LoadAddin, null, this.UncheckDevice);
			ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, tableHead);
			ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(28517));
			double X = rowHeight;
			double Y = Math.Max(columnTableWidth[AspectSettings.DisposeTreeNode(20841)] * AspectSettings.AllocateQueue(20845), AspectSettings.AllocateQueue(20853));
			// The first row is placed with the pair computed above. After that, the pair becomes a
			// fixed value and the negated line step, which moves each following row by one step.
			for(int i = startRow; (i > endRow ? 1 : 0) == AspectSettings.DisposeTreeNode(20893); i += AspectSettings.DisposeTreeNode(20889))
			{
				double[] position = new double[AspectSettings.DisposeTreeNode(20861)];
				position[AspectSettings.DisposeTreeNode(20865)] = Y;
				position[AspectSettings.DisposeTreeNode(20869)] = X;
				ClientInvoker.DisposeTreeNode(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, position);
				ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(28520));
				// LoadAddin converts each item's UncheckView text to bytes, which are written
				// straight into the content stream.
				byte[] bodyData = this.LoadAddin.CloseBuilder(this.DetachBookmark.ClosePage[i].UncheckView, AspectSettings.DisposeTreeNode(20873) != 0);
				this.fontCache.ViewWindow.UnregisterPage.ResolveAction.Write(bodyData, AspectSettings.DisposeTreeNode(20877), bodyData.Length);
				ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(28527));
				Y = AspectSettings.AllocateQueue(20881);
				X = -this.LoadAddin.DisposePage * cellSize;
			}
			ClientInvoker.ShowBuilder(this.fontCache.ViewWindow.UnregisterPage.ResolveAction, TextFileSerializer.ShowBuilder(28536));
			// Finishes the view window after the last string has been written.
			this.fontCache.ViewWindow.AllocateQueue();
		}
	}
}
