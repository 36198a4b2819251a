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
		private	Dictionary<ActionLayout, Dictionary<GroupEditor, DatabaseEditor>>
									idInstance;

		private bool						currentCategory;

		#endregion

		//============================
		// Constructor: AspectProvider()
		//============================
		public AspectProvider()
		{
			wrapperSet	= new List<DatabaseEditor>();
			wrapperSet.Add(new ComponentManager());
			colorInitialized	= new List<DatabaseEditor>();
			colorInitialized.Add(new ComponentManager());
			idInstance	 = new Dictionary<ActionLayout, Dictionary<GroupEditor, DatabaseEditor>>();
			currentCategory	 = FileStream.ProcessOutline(10992) != 0;
		}

		//=========================
		// DisposeControl()
		//=========================
		protected override void DisposeControl()
		{
			ConnectionList resources = ListDatabase.SortOutline[AspectSettings.parentFont] as ConnectionList;

			if (resources != null)
			{
			}
		}

		//=========================
		// SortToolbar()
		//=========================
		private ViewEditor SortToolbar(ViewEditor wrapperSet, DatabaseEditor colorInitialized, bool childCaption)
		{
			// Converts an image according to its type. Some types are only tagged; one converts
			// the data in place; the rest are decoded and re-encoded.
			if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10912))
			{
				wrapperSet[AspectSettings.uriDisposed] = AspectSettings.rootOutput;
			}
			else if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10916))
			{
				wrapperSet[AspectSettings.uriDisposed] = AspectSettings.captionHeader;
			}
			else if ((int)colorInitialized.RebuildMethod == FileStream.ProcessOutline(10920))
			{
				ViewSettings view = colorInitialized as ViewSettings;

				if ((byte)((int)view.ResolveGroup.RebuildMethod == FileStream.ProcessOutline(10924) ? FileStream.ProcessOutline(10936) : ((int)view.ResolveGroup.RebuildMethod == FileStream.ProcessOutline(10928) ? 1 : 0) == FileStream.ProcessOutline(10932) ? 1 : 0) != 0)
				{
					view.ClearPage();

					byte[] data			 = view.CloneQueue;

					view.ResolveGroup		 = new PathProvider();
					view.EditProcess		 = data;
				}
			}
			else
			{
				// The value under activeManager is saved and restored, because CheckMenuItem
				// builds a new object that would otherwise lose it.
				ComponentLoader savedValue = wrapperSet[AspectSettings.activeManager];

				ContextSet context = IconScope.DisconnectBookmark(wrapperSet);

				wrapperSet = CheckMenuItem(context, childCaption);

				wrapperSet[AspectSettings.activeManager] = savedValue;
			}

			return wrapperSet;
		}

		//=========================
		// CheckMenuItem()
		//=========================
		private ViewEditor CheckMenuItem(ContextSet wrapperSet, bool colorInitialized)
		{
			DiskContext output = new DiskContext();

			int componentCount		 = wrapperSet.RebuildMethod.FormatConfig;

			if (wrapperSet.DisconnectBitmap == FileStream.ProcessOutline(10940))
			{
				double[] values		 = new double[componentCount];

				// Reads one pixel at a time, scales each component to a double, converts it, and
				// writes the result to the output.
				while (wrapperSet.InsertGroup.Read(rootName, FileStream.ProcessOutline(10976), componentCount) == componentCount)
				{
					for (int i = FileStream.ProcessOutline(10944); i < componentCount; i += FileStream.ProcessOutline(10956))
					{
						values[i] = rootName[i] / FileStream.AllocateMenu(10948);
					}

					wrapperSet.RebuildMethod.SaveClient(values, FileStream.ProcessOutline(10960), rootName, FileStream.ProcessOutline(10964));

					output.Write(rootName, FileStream.ProcessOutline(10968), FileStream.ProcessOutline(10972));
				}
			}

			// The output is rewound so the stream is read from its start when the result is used.
			output.Position	 = FileStream.ProcessOutline(10980);

			ViewEditor result			 = new ViewEditor();

			result[AspectSettings.lastNode]	 = AspectSettings.sessionMap;
			result[AspectSettings.activeWindow]	 = AspectSettings.parentReason;
			result[ActivitySite.messageHeader]	 = new ImageLoader(wrapperSet.EditDockingPane);
			result[ActivitySite.nodeInstance]	 = new ImageLoader(wrapperSet.ClearPage);
			result[AspectSettings.uriDisposed]	 = AspectSettings.captionHeader;
			result[AspectSettings.managerInstance]	 = new ImageLoader(FileStream.AllocateMenu(10984));

			// Only when requested is the output compressed and the filter entry set; otherwise the
			// raw bytes are stored.
			if (colorInitialized)
			{
				result[AspectSettings.lineID]		 = AspectSettings.activeUri;
				result.UnregisterActivator		 = PathEditor.AddPage(output);
			}
			else
			{
				result.UnregisterActivator		 = output;
			}

			return result;
		}
	}
}
