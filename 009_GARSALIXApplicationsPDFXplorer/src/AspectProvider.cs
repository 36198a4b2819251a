/*
 * Provides AspectProvider, a ConnectionToken subclass that rewrites BookmarkStack entries
 * according to the kind reported by a DatabaseEditor's RebuildMethod. SortToolbar picks the
 * action. Two kinds only set the uriDisposed entry, and a ViewSettings kind may swap its
 * ResolveGroup for a new PathProvider while keeping its bytes. Any other kind is rebuilt by
 * CheckMenuItem, which rescales the decoded components through RebuildMethod.SaveClient into a
 * DiskContext and wraps it in a new BookmarkStack. The two editor lists each start with one
 * ComponentManager, and idInstance starts empty.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System.Collections.Generic;
	using System.IO;

	#endregion

	public class AspectProvider : ConnectionToken
	{
		#region Members

		private List<DatabaseEditor>		wrapperSet;
		private List<DatabaseEditor>		colorInitialized;
		private	Dictionary<ActionLayout, Dictionary<ConditionCollection, DatabaseEditor>>
									idInstance;

		private bool						currentCategory;

		#endregion

		//============================
		// Constructor: AspectProvider()
		//============================
		public AspectProvider()
		{
			// Each list is seeded with one ComponentManager, so neither is empty after
			// construction.
			wrapperSet	= new List<DatabaseEditor>();
			wrapperSet.Add(new ComponentManager());
			colorInitialized	= new List<DatabaseEditor>();
			colorInitialized.Add(new ComponentManager());
			idInstance	 = new Dictionary<ActionLayout, Dictionary<ConditionCollection, DatabaseEditor>>();
			currentCategory	 = FileStream.ProcessOutline(10992) != 0;
		}

		//=========================
		// DisposeControl()
		//=========================
		protected override void DisposeControl()
		{
			MethodStack resources = ListDatabase.SortOutline[ActivitySite.parentFont] as MethodStack;

			if (resources != null)
			{
			}
		}

		//=========================
		// SortToolbar()
		//=========================
		private BookmarkStack SortToolbar(BookmarkStack wrapperSet, DatabaseEditor colorInitialized, bool childCaption)
		{
			// The RebuildMethod value is compared in turn against three ProcessOutline values, and
			// the first match wins. Anything matching none of them goes to the final branch, which
			// rebuilds the stack.
			if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10912))
			{
				wrapperSet[ActivitySite.uriDisposed] = ActivitySite.rootOutput;
			}
			else if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10916))
			{
				wrapperSet[ActivitySite.uriDisposed] = ActivitySite.captionHeader;
			}
			else if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10920))
			{
				ViewSettings view = colorInitialized as ViewSettings;

				// The byte-typed condition depends only on which of two ProcessOutline values
				// ResolveGroup.RebuildMethod equals.
				if ((byte)((int)view.ResolveGroup.RebuildMethod == FileStream.ProcessOutline(10924) ? FileStream.ProcessOutline(10936) : ((int)view.ResolveGroup.RebuildMethod == FileStream.ProcessOutline(10928) ? 1 : 0) == FileStream.ProcessOutline(10932) ? 1 : 0) != 0)
				{
					view.ClearPage();

					// CloneQueue is read after ClearPage and before ResolveGroup is replaced, and
					// the same bytes go into EditProcess under the new PathProvider.
					byte[] data			 = view.CloneQueue;

					view.ResolveGroup		 = new PathProvider();
					view.EditProcess		 = data;
				}
			}
			else
			{
				// The activeManager entry is saved because CheckMenuItem returns a brand-new
				// BookmarkStack; it is written back so the rebuilt stack keeps it.
				ServerCollection savedValue = wrapperSet[ActivitySite.activeManager];

				ContextSet context = IconScope.DisconnectBookmark(wrapperSet);

				wrapperSet = CheckMenuItem(context, childCaption);

				wrapperSet[ActivitySite.activeManager] = savedValue;
			}

			return wrapperSet;
		}

		//=========================
		// CheckMenuItem()
		//=========================
		private BookmarkStack CheckMenuItem(ContextSet wrapperSet, bool colorInitialized)
		{
			DiskContext output = new DiskContext();

			int componentCount		 = wrapperSet.RebuildMethod.FormatConfig;

			if (wrapperSet.DisconnectBitmap == FileStream.ProcessOutline(10940))
			{
				double[] values		 = new double[componentCount];

				// Each pass reads componentCount bytes into the rootName buffer. The loop stops at
				// the first read that returns fewer bytes, so a trailing partial group is not
				// converted.
				while (wrapperSet.InsertGroup.Read(rootName, FileStream.ProcessOutline(10976), componentCount) == componentCount)
				{
					for (int i = FileStream.ProcessOutline(10944); i < componentCount; i += FileStream.ProcessOutline(10956))
					{
						// Each byte is divided by a fixed AllocateMenu value before SaveClient
						// turns the array back into bytes in rootName.
						values[i] = rootName[i] / FileStream.AllocateMenu(10948);
					}

					wrapperSet.RebuildMethod.SaveClient(values, FileStream.ProcessOutline(10960), rootName, FileStream.ProcessOutline(10964));

					output.Write(rootName, FileStream.ProcessOutline(10968), FileStream.ProcessOutline(10972));
				}
			}

			// The position is reset so whoever reads DisposeProcess starts from the beginning of
			// the written data.
			output.Position	 = FileStream.ProcessOutline(10980);

			BookmarkStack result			 = new BookmarkStack();

			result[ActivitySite.lastNode]	 = ActivitySite.sessionMap;
			result[ActivitySite.activeWindow]	 = ActivitySite.parentReason;
			result[ActivitySite.messageHeader]	 = new SelectionService(wrapperSet.EditDockingPane);
			result[ActivitySite.nodeInstance]	 = new SelectionService(wrapperSet.ClearPage);
			result[ActivitySite.uriDisposed]	 = ActivitySite.captionHeader;
			result[ActivitySite.managerInstance]	 = new SelectionService(FileStream.AllocateMenu(10984));

			// When the flag is set, lineID is also recorded and the data is passed through
			// PathEditor.AddPage; otherwise the raw DiskContext is stored.
			if (colorInitialized)
			{
				result[ActivitySite.lineID]		 = ActivitySite.activeUri;
				result.DisposeProcess		 = PathEditor.AddPage(output);
			}
			else
			{
				result.DisposeProcess		 = output;
			}

			return result;
		}
	}
}
