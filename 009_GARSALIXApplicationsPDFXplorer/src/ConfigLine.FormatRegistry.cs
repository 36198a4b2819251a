/*
 * Builds the display content for a SelectionToken from the owner's extents, the rows in
 * ExitTextFile.SearchNode and a text item taken from nextUrl or SearchMemory. It sizes a new
 * LineEditor and stores the generated PDF dictionary and array entries on parentMapping and
 * BuildAssistant. It then writes highlight bars and one text block per visible row into the
 * UnregisterActivator target. The steps must run in order, because every PaneSerializer call
 * appends to that same target and later rows are placed by offsets from the row before.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class SelectionToken
	{
		/// <summary>
		/// Returns with nothing built when SelectFile.ListActivity is set.
		/// </summary>
		internal override void FormatRegistry(bool keywordsID)
		{
			if(base.SelectFile.ListActivity) return;

			DomainDesigner processInfo = base.SelectFile;
			int clickRiver = base.ClearFile;

			double originX = processInfo.DeployEditor;
			double originY = processInfo.LoadOutline;

			// Swaps width and height for some ClearFile values, so every later calculation uses
			// the swapped extents; which values trigger the swap depends on the
			// QueueHelper.SearchFile constants.
			if (clickRiver == QueueHelper.SearchFile(20869) || clickRiver == QueueHelper.SearchFile(20873) || clickRiver == QueueHelper.SearchFile(20877)
				? QueueHelper.SearchFile(20885) != 0
				: clickRiver == QueueHelper.SearchFile(20881))
			{
				double t = originX;
				originX = originY;
				originY = t;
			}

			// The LineEditor is sized from the possibly swapped extents and initialised with
			// BuildFile before RemovePage produces the array stored on parentMapping.
			this.RemoveFile = new LineEditor(originX, originY);
			this.RemoveFile.InsertActivity.BuildFile();

			PdfArray currentDisposition = this.RemovePage();

			this.parentMapping.GenerateView[AspectSettings.lineList] = currentDisposition;
			this.EnableSelection(this.parentMapping);

			// contactToken holds the insets used throughout. The rectangle passed to
			// ReplaceFunction is the extent minus two entries on each axis: a width of 100 with
			// insets 2 and 2 leaves 96.
			double[] contactToken = LoadDeployment(this.parentMapping, QueueHelper.SearchFile(20889) != 0);
			ClientHelper.ReplaceFunction(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, contactToken[QueueHelper.SearchFile(20893)], 
				contactToken[QueueHelper.SearchFile(20897)], originX - contactToken[QueueHelper.SearchFile(20901)] - contactToken[QueueHelper.SearchFile(20905)], originY - contactToken[QueueHelper.SearchFile(20909)] - contactToken[QueueHelper.SearchFile(20913)], QueueHelper.ToggleAssistant(20917));
			ClientHelper.BuildDevice(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator);

			// Everything below needs SearchMemory, so without it output stops after the
			// ReplaceFunction and BuildDevice step.
			if(this.SearchMemory == null) return;

			// Reuses an existing dictionary under versionPosition or creates one, but the inner
			// addressInstance dictionary is always replaced, so only SearchMemory's entry remains
			// there.
			PdfDictionary pageQueue = this.BuildAssistant[AspectSettings.versionPosition] as PdfDictionary;
			if (pageQueue == null)
			{
				pageQueue = new PdfDictionary();
				this.BuildAssistant[AspectSettings.versionPosition] = pageQueue;
			}

			PdfDictionary bForm = new PdfDictionary();
			pageQueue[AspectSettings.addressInstance] = bForm;

			bForm[this.SearchMemory.IncreaseDomain] = this.SearchMemory.TestNetwork;


			// The CheckServer string is wrapped in a SolutionService and stored under
			// containerList, replacing any earlier value.
			String insertCore = this.CheckServer(this.SearchMemory,  null, this.CloseDisk);

			
			this.BuildAssistant[AspectSettings.containerList] = new SolutionService( insertCore);



			// currentItem is nextUrl when that is set; otherwise it is SearchMemory, which may be
			// swapped for RegisterConfig's result below.
			OptionsTree currentItem = this.nextUrl;
			if (currentItem == null)
			{
				currentItem = this.SearchMemory;
				MemoryLoader memoryLoader = currentItem as MemoryLoader;
				if (memoryLoader == null
					? QueueHelper.SearchFile(20929) != 0
					: (memoryLoader is DeviceManager) == (QueueHelper.SearchFile(20925) != 0))
				{
					// Scans the row text for a character above a threshold. On the first hit it
					// takes RegisterConfig's result and sets k to the row count, so both loops
					// stop.
					for (int k = QueueHelper.SearchFile(20933); k < this.ExitTextFile.SearchNode.Count; k += QueueHelper.SearchFile(20949))
					{
						String cnode = this.ExitTextFile.SearchNode[k].RebuildToolbar;
						for (int j = QueueHelper.SearchFile(20937); j < cnode.Length; j += QueueHelper.SearchFile(20945))
						{
							if (cnode[j] > QueueHelper.SearchFile(20941))
							{
								currentItem = memoryLoader.RegisterConfig();
								k = this.ExitTextFile.SearchNode.Count;
								break;
							}
						}
					}
				}
			}




			PdfDictionary workQueue = this.parentMapping.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
			if (workQueue == null)
			{
				workQueue = new PdfDictionary();
				this.parentMapping.GenerateView[AspectSettings.captionHeader] = workQueue;
			}

			// Unlike BuildAssistant's inner dictionary, an existing addressInstance dictionary
			// here is kept and only gains currentItem's entry.
			var aForm = workQueue[AspectSettings.addressInstance] as PdfDictionary;
			if (aForm == null)
			{
				aForm = new PdfDictionary();
				workQueue[AspectSettings.addressInstance] = aForm;
			}

			aForm[currentItem.IncreaseDomain] = currentItem.TestNetwork;

			// Five fixed names are stored as an array under versionList, replacing any earlier
			// array.
			PdfArray iconLoader = new PdfArray();

			iconLoader.CheckDeployment(AspectSettings.nextGenerator);
			iconLoader.CheckDeployment(AspectSettings.sessionInitialized);
			iconLoader.CheckDeployment(AspectSettings.versionCache);
			iconLoader.CheckDeployment(AspectSettings.currentLog);
			iconLoader.CheckDeployment(AspectSettings.currentUrl);

			workQueue[AspectSettings.versionList] = iconLoader;

			double branchFactory = QueueHelper.ToggleAssistant(20953);
			// stepY is the row pitch: SaveConnection scaled by branchFactory.
			double stepY = this.SearchMemory.SaveConnection * branchFactory;
			// hForm is the first row's vertical offset, clamped to a constant when it falls below
			// a threshold.
			double hForm = originY - contactToken[QueueHelper.SearchFile(20961)] - this.SearchMemory.SaveConnection ;
			if(hForm < QueueHelper.ToggleAssistant(20965)) hForm = QueueHelper.ToggleAssistant(20973);

			// Whole rows that fit between the two vertical insets. For example, originY 100 with
			// insets summing to 4 and stepY 12 gives 96 / 12 = 8 rows.
			int rowsXIncrease = (int)((originY - contactToken[QueueHelper.SearchFile(20981)] - contactToken[QueueHelper.SearchFile(20985)]) / stepY);

			int rowIndex = QueueHelper.SearchFile(20989);
			int countIteration = this.ExitTextFile.SearchNode.Count - QueueHelper.SearchFile(20993);

			// When fewer rows fit than exist, the window is cut. It is either shifted so that
			// QuoteAssembly ends it, with rowIndex set to QuoteAssembly minus the fitting rows
			// plus a constant, or it ends at the fitting row count.
			if (rowsXIncrease < this.ExitTextFile.SearchNode.Count)
			{
				if (this.ExitTextFile.QuoteAssembly == QueueHelper.SearchFile(20997)
					? QueueHelper.SearchFile(21005) != 0
					: (this.ExitTextFile.QuoteAssembly < rowsXIncrease) == (QueueHelper.SearchFile(21001) != 0))
				{
					countIteration = this.ExitTextFile.QuoteAssembly;
					rowIndex = countIteration - rowsXIncrease + QueueHelper.SearchFile(21009);
				}
				else
				{
					countIteration = rowsXIncrease - QueueHelper.SearchFile(21013);
				}
			}

			PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(31481));

			int[] isUserinfo = this.ExitTextFile.OrderTreeNode;
			// Rows to highlight come from OrderTreeNode or, when this condition holds, a
			// one-element array holding QuoteAssembly.
			if (isUserinfo != null
				? QueueHelper.SearchFile(21025) != 0
				: (this.ExitTextFile.QuoteAssembly == QueueHelper.SearchFile(21017)) == (QueueHelper.SearchFile(21021) != 0))
			{
				isUserinfo = new int[QueueHelper.SearchFile(21029)];
				isUserinfo[QueueHelper.SearchFile(21033)] = this.ExitTextFile.QuoteAssembly;
			}

			if (isUserinfo != null)
			{
				for (var k = QueueHelper.SearchFile(21037); k < isUserinfo.Length; k += QueueHelper.SearchFile(21073))
				{
					// Each highlight is placed from its position relative to the first visible
					// row. For example, insertY 80, stepY 12 and index 2 give previousOffset 56,
					// which is passed with originX and stepY.
					int index = isUserinfo[k] - rowIndex;

					double insertY = originY - (contactToken[QueueHelper.SearchFile(21041)] * QueueHelper.ToggleAssistant(21045)) - stepY;
					double previousOffset = insertY - index * stepY;
					var loadOrder = new PathLoader( new ConditionContext( (byte)QueueHelper.SearchFile(21053), (byte)QueueHelper.SearchFile(21057), (byte)QueueHelper.SearchFile(21061)));
					this.parentMapping.InsertActivity.ExitProject(loadOrder, QueueHelper.ToggleAssistant(21065), previousOffset, originX, stepY);
				}
			}

			// Operator strings from LineManager.ExtractControl bracket the text output, with
			// currentItem's CheckServer string written between them.
			PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(31498  ));

			string insert = this.CheckServer(currentItem, null, this.CloseDisk);
			PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, insert);

			PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28747));

			double uf = hForm;
			// isX, the first row's horizontal offset, never drops below the constant floor.
			double isX = Math.Max(contactToken[QueueHelper.SearchFile(21077)] * QueueHelper.ToggleAssistant(21081), QueueHelper.ToggleAssistant(21089));

			// Walks the visible rows starting at rowIndex, bounded by countIteration from the
			// window logic above.
			for (int k = rowIndex; (k > countIteration) == (QueueHelper.SearchFile(21137) != 0); k += QueueHelper.SearchFile(21133))
			{
				// Builds a drawable for the row's text using currentItem and
				// firstPropStore.LoadConnection.
				ResourceLoader iItem = ResourceLoader.AttachView(this.ExitTextFile.SearchNode[k].RebuildToolbar,  currentItem, this.firstPropStore.LoadConnection);
				double[] moveOffset = new double[QueueHelper.SearchFile(21097)];
				moveOffset[QueueHelper.SearchFile(21101)] = isX;
				moveOffset[QueueHelper.SearchFile(21105)] = uf;
				PaneSerializer.RebuildToolbar(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, moveOffset);
				PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28750));
				bool success =
					iItem.LoadOutline(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator,
						this.parentMapping.InsertActivity.DeployEditor, this.parentMapping.InsertActivity.LoadOutline, QueueHelper.ToggleAssistant(21109));

				if (success)
				{
					// We adjust max width by last width
					double lastWidth = iItem.DeleteDomain();
					// Moving back by the drawn width returns to the row's starting x, so the next
					// move only has to carry the vertical step.
					double[] backOffset = new double[QueueHelper.SearchFile(21117)];
					backOffset[QueueHelper.SearchFile(21121)] = -lastWidth;
					PaneSerializer.RebuildToolbar(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, backOffset);

					PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28750));
				}

				// After the first row the offsets become relative: x resets to a constant and y
				// moves down by SaveConnection times branchFactory, which equals stepY.
				isX = QueueHelper.ToggleAssistant(21125);
				uf = -this.SearchMemory.SaveConnection * branchFactory;
			}

			PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28757));
			// Closes the text output with a final operator string, then calls DeleteDomain on
			// InsertActivity.
			this.parentMapping.InsertActivity.DeleteDomain();

		}
	}
}
