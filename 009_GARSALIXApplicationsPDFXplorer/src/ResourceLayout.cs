/*
 * Builds and keeps a page entry whose state lives in the addressPosition dictionary inherited from
 * MenuItemInfo. A page can be built from a width and height, from a source image that is drawn
 * onto the page in its stored orientation, or by wrapping an existing ToolboxCollection. The box
 * and size members read the AspectStack stored under uriInstance. The store, resolver and bookmark
 * properties keep a private field and a dictionary entry in step. Drawing goes through the
 * ToolboxType in toolbox, whose ServerLoader is passed to the AspectTable calls, so toolbox must
 * be set up before ExitPlugin or AllocateProject runs.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ResourceLayout: MenuItemInfo
	{
		/// <summary>
		/// Bound to this page in every constructor; its UnregisterPage is the same object as
		/// addressPosition, so both see the same edits.
		/// </summary>
		private ToolboxType toolbox;
		/// <summary>
		/// The next three fields are each mirrored into addressPosition by their property setters,
		/// so assign them through QuoteMethod, DeployWindow and ExtractDatabase rather than
		/// directly.
		/// </summary>
		private StoreCollection storeCollection;
		private ClientResolver clientResolver;
		private BookmarkType bookmarkType;

		// Fields
		private VectorSite vectorSite;

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceLayout"/> class.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public ResourceLayout(double width, double height) : base(new ToolboxCollection())
		{
			addressPosition[ConfigDictionary.childTimer] = ConfigDictionary.nextUrl;
			addressPosition[ConfigDictionary.filterPosition] = ConfigDictionary.parentLine;
			// Width and height go into two slots of a fresh array; the slots not written stay 0.0,
			// the default for a new double array.
			double[] box = new double[AspectSettings.DisposeTreeNode(1420823)];
			box[AspectSettings.DisposeTreeNode(1420827)] = width;
			box[AspectSettings.DisposeTreeNode(1420831)] = height;
			AspectStack arm = new AspectStack(box);
			addressPosition[ConfigDictionary.uriInstance] = arm;

			// Four ActivitySettings entries are added to one AspectStack, which is stored under
			// colorAvailable in a new resources dictionary.
			AspectStack anp = new AspectStack();
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344911)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(16647)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344920)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344935)));
			AddinStack resources = new AddinStack();
			resources[ConfigDictionary.colorAvailable] = anp;
			addressPosition[ConfigDictionary.idCollection] = resources;
			toolbox = new ToolboxType(this);
			// The as-cast succeeds here because the base was given a new ToolboxCollection; the
			// next line would throw if it gave null.
			toolbox.UnregisterPage = addressPosition as ToolboxCollection;
			// Only constructors that create a new ServerLoader here give ExitPlugin and
			// AllocateProject a ResolveAction; the ToolboxCollection constructor does not set one.
			toolbox.UnregisterPage.ResolveAction = new ServerLoader();
			AspectTable.DisposeServer(toolbox.UnregisterPage.ResolveAction, AspectSettings.AllocateQueue(1420835), AspectSettings.AllocateQueue(1420843), width, height, AspectSettings.DisposeTreeNode(1420851));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceLayout"/> class.
		/// </summary>
		/// <param name="toolboxBuffer">The toolbox collection.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ResourceLayout(ToolboxCollection toolboxBuffer) : base(toolboxBuffer)
		{
			// This constructor keeps the entries already in the supplied collection and overwrites
			// only filterPosition.
			addressPosition[ConfigDictionary.filterPosition] = ConfigDictionary.parentLine;
			toolbox = new ToolboxType(this);
			toolbox.UnregisterPage = addressPosition as ToolboxCollection;
			AddinStack bookmarks = addressPosition[ConfigDictionary.timerLength] as AddinStack;
			// Bookmarks are rebuilt only when the timerLength entry exists and is an AddinStack;
			// otherwise bookmarkType stays null.
			if (bookmarks != null)
			{
				bookmarkType = BookmarkType.UncheckView(bookmarks);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceLayout"/> class.
		/// </summary>
		/// <param name="source">The image to place on the page.</param>
		internal ResourceLayout(SymbolList source)
			: base(new ToolboxCollection())
		{
			addressPosition[ConfigDictionary.childTimer] = ConfigDictionary.nextUrl;
			addressPosition[ConfigDictionary.filterPosition] = ConfigDictionary.parentLine;

			// The page size is taken from the source image, so the page exactly fits it.
			double width = source.UncheckLine;
			double height = source.OrderCondition;

			double[] box = new double[AspectSettings.DisposeTreeNode(1420855)];
			box[AspectSettings.DisposeTreeNode(1420859)] = width;
			box[AspectSettings.DisposeTreeNode(1420863)] = height;
			AspectStack arm = new AspectStack(box);
			addressPosition[ConfigDictionary.uriInstance] = arm;

			AspectStack anp = new AspectStack();
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344911)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(16647)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344920)));
			anp.DisposeActivity(new ActivitySettings(TextFileSerializer.ShowBuilder(344935)));
			AddinStack resources = new AddinStack();
			resources[ConfigDictionary.colorAvailable] = anp;
			addressPosition[ConfigDictionary.idCollection] = resources;
			toolbox = new ToolboxType(this);
			toolbox.UnregisterPage = addressPosition as ToolboxCollection;
			toolbox.UnregisterPage.ResolveAction = new ServerLoader();
			AspectTable.DisposeServer(toolbox.UnregisterPage.ResolveAction, AspectSettings.AllocateQueue(1420867), AspectSettings.AllocateQueue(1420875), width, height, AspectSettings.DisposeTreeNode(1420883));

			// The orientation is saved and the source is set to Normal for the drawing call,
			// because the switch below applies the turn or flip through its arguments; the
			// original value is put back on the last line.
			DeviceManager orientation = source.RebuildDrive;
			source.RebuildDrive = DeviceManager.Normal;
			switch (orientation)
			{
				case DeviceManager.Normal:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1420895), AspectSettings.AllocateQueue(1420903), width, height);
					break;
				// Flip cases pass a MethodSerializer direction as an extra argument, while the
				// pure rotations pass only position, size and one extra value.
				case DeviceManager.FlipHorizontal:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1420911), AspectSettings.AllocateQueue(1420919), width, height, AspectSettings.AllocateQueue(1420927), MethodSerializer.Horizontal);
					break;
				case DeviceManager.Rotate180:
					toolbox.OrderCondition(source, width, height, width, height, AspectSettings.AllocateQueue(1420939));
					break;
				case DeviceManager.FlipVertical:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1420947), AspectSettings.AllocateQueue(1420955), width, height, AspectSettings.AllocateQueue(1420963), MethodSerializer.Vertical);
					break;
				case DeviceManager.Transpose:
					toolbox.OrderCondition(source, width, AspectSettings.AllocateQueue(1420975), width, height, AspectSettings.AllocateQueue(1420983), MethodSerializer.Horizontal);
					break;
				case DeviceManager.Rotate90:
					// For a quarter turn the drawn width and height are swapped; for example a 600
					// by 400 source is drawn with width 400 and height 600 on the same 600 by 400
					// page.
					toolbox.OrderCondition(source, width, AspectSettings.AllocateQueue(1420995), height, width, AspectSettings.AllocateQueue(1421003));
					break;
				case DeviceManager.Transverse:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1421011), height, width, height, AspectSettings.AllocateQueue(1421019), MethodSerializer.Vertical);
					break;
				case DeviceManager.Rotate270:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1421031), height, height, width, AspectSettings.AllocateQueue(1421039));
					break;
				// Any orientation not listed is drawn the same way as Normal, using the values for
				// that case.
				default:
					toolbox.OrderCondition(source, AspectSettings.AllocateQueue(1421047), AspectSettings.AllocateQueue(1421055), width, height);
					break;
			}
			source.RebuildDrive = orientation;
		}

		internal override void ExitPlugin()
		{
			// The first call passes ResolveStub, the page height, as its last argument.
			AspectTable.AddMethod(
				toolbox.UnregisterPage.ResolveAction,
				AspectSettings.AllocateQueue(1420651),
				AspectSettings.AllocateQueue(1420659),
				AspectSettings.AllocateQueue(1420667),
				AspectSettings.AllocateQueue(1420675),
				AspectSettings.AllocateQueue(1420683),
				ResolveStub);
			AspectTable.AddMethod(
				toolbox.UnregisterPage.ResolveAction,
				AspectSettings.AllocateQueue(1420691),
				AspectSettings.AllocateQueue(1420699),
				AspectSettings.AllocateQueue(1420707),
				AspectSettings.AllocateQueue(1420715),
				AspectSettings.AllocateQueue(1420723),
				AspectSettings.AllocateQueue(1420731));
		}

		internal override void AllocateProject()
		{
			AspectStack box = addressPosition[ConfigDictionary.uriInstance] as AspectStack;
			// The four box values are read back from the stored array, so changes made to
			// uriInstance after construction are used here.
			double left = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420739));
			double bottom = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420743));
			double right = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420747));
			double top = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420751));
			AspectTable.DisposeServer(toolbox.UnregisterPage.ResolveAction, left, bottom, right, top, AspectSettings.DisposeTreeNode(1420755));
		}

		internal override EmulatorList DisconnectEmulator(string name)
		{
			// Stays null when resources, the nextFont table or a matching entry of the expected
			// type is missing.
			VectorContext result = null;

			// Reads from PublishOutline here, while the rest of the class uses addressPosition.
			AddinStack resources = PublishOutline[ConfigDictionary.idCollection] as AddinStack;
			if (resources != null)
			{
				AddinStack entries = resources[ConfigDictionary.nextFont] as AddinStack;
				if (entries != null)
				{
					string[] contents = entries.ReplaceAssembly;
					// The loop does not stop at a match, so if more than one key equals name, the
					// last one that passes the checks wins.
					foreach (string key in contents)
					{
						if (key == name)
						{
							PathEditor entry = entries[key] as PathEditor;
							if (entry != null)
							{
								string typeName = entry.GenerateDrive(ConfigDictionary.childTimer, "");
								// Only an entry whose childTimer value equals this string becomes
								// a VectorContext; the empty string given as default for a missing
								// value does not match.
								if (typeName == TextFileSerializer.ShowBuilder(14037))
								{
									result = new VectorContext((AddinStack)entry);
									result.PublishPciture = FormLoader.Default;
								}
							}
						}
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Returns the live dictionary, so edits made through it change this page directly.
        /// </summary>
        public AddinStack ReplaceAssembly
        {
            get
            {
                return addressPosition;
            }
        }

		/// <summary>
		/// Width is right minus left of the stored box; a box from 10 to 610 gives 600. Throws
		/// NullReferenceException if uriInstance is missing or not an AspectStack.
		/// </summary>
		public virtual double ConnectConnection
		{
			get
			{
				AspectStack box = addressPosition[ConfigDictionary.uriInstance] as AspectStack;
				double left = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420771));
				double right = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420775));
				return right - left;
			}
		}

		/// <summary>
		/// Height is top minus bottom of the same box, worked out the same way as
		/// ConnectConnection.
		/// </summary>
		public virtual double ResolveStub
		{
			get
			{
				AspectStack box = addressPosition[ConfigDictionary.uriInstance] as AspectStack;
				double bottom = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420779));
				double top = box.DisposeSolution(AspectSettings.DisposeTreeNode(1420783));
				return top - bottom;
			}
		}

		public ToolboxType ViewWindow { get { return toolbox; } }
		/// <summary>
		/// The setter stores the object and writes its RemovePartition value into currentLog;
		/// setting null puts null in that entry.
		/// </summary>
		public StoreCollection QuoteMethod
		{
			get
			{
				return storeCollection;
			}
			set
			{
				storeCollection = value;
				if (storeCollection != null)
					addressPosition[ConfigDictionary.currentLog] = storeCollection.RemovePartition;
				else
					addressPosition[ConfigDictionary.currentLog] = null;
			}
		}
		/// <summary>
		/// Mirrors clientResolver.ShowBuilder into parentReason, or null when the resolver is
		/// cleared.
		/// </summary>
		public ClientResolver DeployWindow
		{
			get
			{
				return clientResolver;
			}
			set
			{
				clientResolver = value;
				if (clientResolver != null)
					addressPosition[ConfigDictionary.parentReason] = clientResolver.ShowBuilder;
				else
					addressPosition[ConfigDictionary.parentReason] = null;
			}
		}
		/// <summary>
		/// Mirrors the bookmark object's DisposeTreeNode into timerLength; the ToolboxCollection
		/// constructor reads that entry back to rebuild bookmarkType.
		/// </summary>
		public BookmarkType ExtractDatabase
		{
			get
			{
				return bookmarkType;
			}
			set
			{
				bookmarkType = value;
				if (bookmarkType != null)
					addressPosition[ConfigDictionary.timerLength] = bookmarkType.DisposeTreeNode;
				else
					addressPosition[ConfigDictionary.timerLength] = null;
			}
		}

		public AspectOptions SelectProcess
		{
			get
			{
				AspectOptions options = null;
				AspectStack values = addressPosition[ConfigDictionary.userDataList] as AspectStack;
				// An options object is returned only when the stored array has the expected
				// element count; a missing or wrongly sized entry gives null.
				if (values != null && values.FindForm == AspectSettings.DisposeTreeNode(1420787))
				{
					options = new AspectOptions(values.OrderFunction());
				}
				return options;
			}
			set
			{
				if (value != null)
				{
					// The six values are written in a fixed order into the new array, and the
					// getter passes the array back to AspectOptions in that order.
					double[] values = new double[AspectSettings.DisposeTreeNode(1420795)];
					values[AspectSettings.DisposeTreeNode(1420799)] = value.GenerateOutline;
					values[AspectSettings.DisposeTreeNode(1420803)] = value.PublishPciture;
					values[AspectSettings.DisposeTreeNode(1420807)] = value.UnregisterPage;
					values[AspectSettings.DisposeTreeNode(1420811)] = value.LoadMenu;
					values[AspectSettings.DisposeTreeNode(1420815)] = value.FormatSelection;
					values[AspectSettings.DisposeTreeNode(1420819)] = value.SplitProject;
					addressPosition[ConfigDictionary.userDataList] = new AspectStack(values);
				}
				else
				{
					addressPosition[ConfigDictionary.userDataList] = null;
				}
			}
		}

        /// <summary>
        /// Held only in the field; unlike the other settable properties, it is never written into
        /// addressPosition.
        /// </summary>
        public VectorSite QuoteCondition
		{
			get
			{
                return vectorSite;
			}
			set
			{
                vectorSite = value;
			}
		}
	}
}
