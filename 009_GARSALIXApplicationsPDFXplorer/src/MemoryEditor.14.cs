/*
 * Builds a set of MemoryEditor instances, each exposed as a static read-only property whose getter
 * assembles a new object graph on every read. Each getter creates an ExponentialFunction whose
 * constructor flag and double array both come from FileStream.ProcessOutline lookups. The array is
 * filled either by one or two indexed writes of FileStream.AllocateMenu results or by handing it
 * to FileStream.GenerateLine. The filled array goes to AddPage, the function goes into a
 * MenuDictionary as DisableDisk next to a SelectStore value from DeploymentProvider.FindCondition,
 * and that dictionary is passed to the MemoryEditor constructor. Nothing is cached, so the lookups
 * run again on every property read.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>Defines the <see cref="MemoryEditor" /></summary>
	public partial class MemoryEditor : AssistantScope
	{
		/// <summary>
		/// Each read returns a new MemoryEditor, so two reads never yield the same reference; a
		/// caller that needs one shared instance has to keep the first result itself.
		/// </summary>
		public static MemoryEditor SplitTextFile
		{
			get
			{
				// The flag passed to ExponentialFunction is true for any nonzero value from
				// ProcessOutline, not only for 1.
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354572) != 0));
				// The array length comes from ProcessOutline, so it is only known at run time. A
				// negative length makes the array creation throw OverflowException. A length of
				// zero gives an empty array, and the indexed writes below then throw
				// IndexOutOfRangeException.
				double[] pages = new double[FileStream.ProcessOutline(1354576)];
				// Each write's index is also a ProcessOutline result and must fall in 0 to length
				// minus 1. Any slot that is not written keeps the default 0.0. For example, with a
				// length of 3 and indices 0 and 1, pages ends as {v1, v2, 0.0}.
				pages[FileStream.ProcessOutline(1354580)] = FileStream.AllocateMenu(1354584);
				// If this index lookup returns the same index as the previous one, this write
				// replaces the earlier value and only one slot ends up set.
				pages[FileStream.ProcessOutline(1354592)] = FileStream.AllocateMenu(1354596);
				// The array is filled before it is assigned to AddPage, so ExponentialFunction sees the
				// finished values even if it reads them as soon as it is set.
				value2.AddPage = pages;
				// The dictionary is created only after the function and its array are complete, so
				// DisableDisk is always given a fully built ExponentialFunction.
				MenuDictionary codeText = new MenuDictionary();

				// Across this file the FindCondition arguments rise by 27 from one property to the
				// next, so each getter passes its own argument.
				codeText.SelectStore = DeploymentProvider.FindCondition(392411);
				codeText.DisableDisk = value2;
				// Both SelectStore and DisableDisk are set before the constructor call, so the
				// MemoryEditor constructor receives the dictionary with both values in place.
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Follows the same two-write pattern as SplitTextFile. Only the lookup arguments passed to
		/// FileStream and FindCondition differ.
		/// </summary>
		public static MemoryEditor HideQueue
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354604) != 0));
				// As in SplitTextFile, this length must cover both indices used below, or the
				// array access throws before any MemoryEditor is built.
				double[] pages = new double[FileStream.ProcessOutline(1354608)];
				pages[FileStream.ProcessOutline(1354612)] = FileStream.AllocateMenu(1354616);
				pages[FileStream.ProcessOutline(1354624)] = FileStream.AllocateMenu(1354628);
				// AddPage is assigned after both writes have finished. A failure in either
				// AllocateMenu call therefore leaves value2 without pages, and the getter exits
				// with that exception.
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392438);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Here the array is filled by GenerateLine instead of by indexed writes. This is the
		/// second of the three fill patterns used in this file.
		/// </summary>
		public static MemoryEditor FormatAssistant
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354636) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354640)];
				// GenerateLine is given the array itself. Because C# arrays are reference types,
				// any elements it writes are visible in pages afterwards, and any elements it
				// leaves alone stay 0.0.
				FileStream.GenerateLine(pages, 1354644);
				// AddPage is set only after GenerateLine returns, so the array is in its final
				// state when it is attached. If GenerateLine throws, no MenuDictionary or
				// MemoryEditor is created.
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392465);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Uses the same GenerateLine fill as FormatAssistant, with its own lookup arguments.
		/// </summary>
		public static MemoryEditor ChangeMemory
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354677) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354681)];
				// GenerateLine receives the freshly allocated array each time, so earlier reads of
				// this property do not affect what it starts with: every element begins at 0.0.
				FileStream.GenerateLine(pages, 1354685);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392492);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Uses the GenerateLine fill pattern, like the two getters above it.
		/// </summary>
		public static MemoryEditor SelectResource
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354718) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354722)];
				// If the length lookup returns 0, GenerateLine is handed an empty array. What it
				// does with that case is up to GenerateLine.
				FileStream.GenerateLine(pages, 1354726);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392519);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Another GenerateLine-filled preset. Its construction order matches the rest: flag,
		/// array, fill, AddPage, dictionary, editor.
		/// </summary>
		public static MemoryEditor BuildSelection
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354759) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354763)];
				FileStream.GenerateLine(pages, 1354767);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392546);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Uses the GenerateLine fill. The FindCondition argument continues the step of 27 from
		/// BuildSelection.
		/// </summary>
		public static MemoryEditor OpenStore
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354800) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354804)];
				FileStream.GenerateLine(pages, 1354808);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392573);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Unlike its neighbours, this getter writes a single slot. With an array length above 1,
		/// every other element stays 0.0.
		/// </summary>
		public static MemoryEditor RebuildTemplate
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354841) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354845)];
				// For example, if the length lookup gives 2 and this index lookup gives 1, pages
				// ends as {0.0, v}. If the index lookup gives 2, the write throws
				// IndexOutOfRangeException.
				pages[FileStream.ProcessOutline(1354849)] = FileStream.AllocateMenu(1354853);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392600);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Goes back to the two-write pattern. Both indices must fit inside the length from the
		/// previous lookup.
		/// </summary>
		public static MemoryEditor DisableCommand
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354861) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354865)];
				pages[FileStream.ProcessOutline(1354869)] = FileStream.AllocateMenu(1354873);
				// A second write to an index already written would overwrite it, leaving one slot
				// at its default 0.0.
				pages[FileStream.ProcessOutline(1354881)] = FileStream.AllocateMenu(1354885);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392627);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Follows the two-write pattern with its own lookup arguments.
		/// </summary>
		public static MemoryEditor OrderDrive
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354893) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354897)];
				// The two AllocateMenu results are stored as doubles in the order written. Their
				// position in pages depends only on the index lookups, not on the order of these
				// lines.
				pages[FileStream.ProcessOutline(1354901)] = FileStream.AllocateMenu(1354905);
				pages[FileStream.ProcessOutline(1354913)] = FileStream.AllocateMenu(1354917);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392654);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Follows the two-write pattern. Like every getter here, it builds a new
		/// ExponentialFunction and MenuDictionary on each read.
		/// </summary>
		public static MemoryEditor UnregisterNode
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354925) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354929)];
				pages[FileStream.ProcessOutline(1354933)] = FileStream.AllocateMenu(1354937);
				pages[FileStream.ProcessOutline(1354945)] = FileStream.AllocateMenu(1354949);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392681);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Follows the two-write pattern, and uses the same length and index rules as
		/// SplitTextFile.
		/// </summary>
		public static MemoryEditor OrderBuilder
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354957) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354961)];
				pages[FileStream.ProcessOutline(1354965)] = FileStream.AllocateMenu(1354969);
				pages[FileStream.ProcessOutline(1354977)] = FileStream.AllocateMenu(1354981);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392708);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Filled through GenerateLine. Which elements get values depends entirely on that call and
		/// on the array length returned just above.
		/// </summary>
		public static MemoryEditor ProcessDrive
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1354989) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1354993)];
				FileStream.GenerateLine(pages, 1354997);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392735);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Another GenerateLine-filled preset with its own arguments.
		/// </summary>
		public static MemoryEditor RegisterResource
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355030) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355034)];
				// The second GenerateLine argument differs in each getter, while the array is
				// always the new local one.
				FileStream.GenerateLine(pages, 1355038);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392762);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. Each read runs five FileStream lookups for the function before
		/// FindCondition is called.
		/// </summary>
		public static MemoryEditor SaveActivator
		{
			get
			{
				// The constructor flag is true for any nonzero lookup result, so, for example, 1,
				// 2 and -1 all give true, and only 0 gives false.
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355071) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355075)];
				pages[FileStream.ProcessOutline(1355079)] = FileStream.AllocateMenu(1355083);
				pages[FileStream.ProcessOutline(1355091)] = FileStream.AllocateMenu(1355095);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392789);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern, identical in shape to SaveActivator apart from the arguments.
		/// </summary>
		public static MemoryEditor CloseForm
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355103) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355107)];
				pages[FileStream.ProcessOutline(1355111)] = FileStream.AllocateMenu(1355115);
				pages[FileStream.ProcessOutline(1355123)] = FileStream.AllocateMenu(1355127);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392816);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. An index outside the array stops the getter before a MemoryEditor is
		/// constructed.
		/// </summary>
		public static MemoryEditor QuoteRegistry
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355135) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355139)];
				pages[FileStream.ProcessOutline(1355143)] = FileStream.AllocateMenu(1355147);
				pages[FileStream.ProcessOutline(1355155)] = FileStream.AllocateMenu(1355159);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392843);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Filled through GenerateLine, as in FormatAssistant.
		/// </summary>
		public static MemoryEditor UpdateProject
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355167) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355171)];
				FileStream.GenerateLine(pages, 1355175);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392870);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. The three FileStream calls run in order: flag, length, then
		/// fill.
		/// </summary>
		public static MemoryEditor CheckNetwork
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355208) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355212)];
				FileStream.GenerateLine(pages, 1355216);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392897);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Uses the GenerateLine fill. Its FindCondition argument is this property's own value in
		/// the rising sequence.
		/// </summary>
		public static MemoryEditor DisposeSymbol
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355249) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355253)];
				FileStream.GenerateLine(pages, 1355257);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392924);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. The rule that unwritten elements stay 0.0 applies here as
		/// well.
		/// </summary>
		public static MemoryEditor AttachFile
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355290) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355294)];
				FileStream.GenerateLine(pages, 1355298);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392951);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Returns to the two-write pattern with its own index and value arguments.
		/// </summary>
		public static MemoryEditor ExitAddin
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355331) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355335)];
				// This write and the next both depend on the length lookup above; for example, a
				// length of 1 fits only index 0, so any other index throws.
				pages[FileStream.ProcessOutline(1355339)] = FileStream.AllocateMenu(1355343);
				pages[FileStream.ProcessOutline(1355351)] = FileStream.AllocateMenu(1355355);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(392978);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. Like the others, the result depends only on the lookups made during
		/// this read.
		/// </summary>
		public static MemoryEditor ClearFunction
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355363) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355367)];
				pages[FileStream.ProcessOutline(1355371)] = FileStream.AllocateMenu(1355375);
				pages[FileStream.ProcessOutline(1355383)] = FileStream.AllocateMenu(1355387);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393005);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. If both index lookups give the same slot, the second value wins.
		/// </summary>
		public static MemoryEditor ReplaceLine
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355395) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355399)];
				pages[FileStream.ProcessOutline(1355403)] = FileStream.AllocateMenu(1355407);
				pages[FileStream.ProcessOutline(1355415)] = FileStream.AllocateMenu(1355419);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393032);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor BuildActivator
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355427) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355431)];
				// The array passed here is the one later given to AddPage, so the contents
				// GenerateLine leaves behind are exactly what value2 receives.
				FileStream.GenerateLine(pages, 1355435);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393059);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset with the next FindCondition argument in the sequence.
		/// </summary>
		public static MemoryEditor ConnectAssistant
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355468) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355472)];
				FileStream.GenerateLine(pages, 1355476);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393086);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. A zero or negative length from the lookup above behaves as
		/// described in SplitTextFile and FormatAssistant.
		/// </summary>
		public static MemoryEditor IncreasePartition
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355509) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355513)];
				FileStream.GenerateLine(pages, 1355517);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393113);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern; both AllocateMenu results are stored as double values in the array.
		/// </summary>
		public static MemoryEditor AddActivator
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355550) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355554)];
				pages[FileStream.ProcessOutline(1355558)] = FileStream.AllocateMenu(1355562);
				pages[FileStream.ProcessOutline(1355570)] = FileStream.AllocateMenu(1355574);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393140);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor ViewImage
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355582) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355586)];
				FileStream.GenerateLine(pages, 1355590);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393167);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. Each read allocates a new array, so callers cannot change
		/// another instance's pages through this property.
		/// </summary>
		public static MemoryEditor UnregisterSelection
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355623) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355627)];
				FileStream.GenerateLine(pages, 1355631);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393194);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset with its own arguments.
		/// </summary>
		public static MemoryEditor UpdateNode
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355664) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355668)];
				FileStream.GenerateLine(pages, 1355672);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393221);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. The dictionary assignments follow the same order as every
		/// other getter in this file.
		/// </summary>
		public static MemoryEditor PrintMenu
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355705) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355709)];
				FileStream.GenerateLine(pages, 1355713);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393248);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor IncreaseServer
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355746) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355750)];
				FileStream.GenerateLine(pages, 1355754);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393275);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. A failure in any of its three FileStream calls propagates
		/// out of the getter unchanged.
		/// </summary>
		public static MemoryEditor DisableMenuItem
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355787) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355791)];
				FileStream.GenerateLine(pages, 1355795);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393302);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor PrintComponent
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355828) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355832)];
				FileStream.GenerateLine(pages, 1355836);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393329);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern, with index and value lookups interleaved as in SplitTextFile.
		/// </summary>
		public static MemoryEditor CopyPlugin
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355869) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355873)];
				pages[FileStream.ProcessOutline(1355877)] = FileStream.AllocateMenu(1355881);
				pages[FileStream.ProcessOutline(1355889)] = FileStream.AllocateMenu(1355893);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393356);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor ReduceSolution
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355901) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355905)];
				pages[FileStream.ProcessOutline(1355909)] = FileStream.AllocateMenu(1355913);
				pages[FileStream.ProcessOutline(1355921)] = FileStream.AllocateMenu(1355925);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393383);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. Unwritten slots remain 0.0, for example when the length lookup
		/// returns more than 2.
		/// </summary>
		public static MemoryEditor ListOutline
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355933) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355937)];
				pages[FileStream.ProcessOutline(1355941)] = FileStream.AllocateMenu(1355945);
				pages[FileStream.ProcessOutline(1355953)] = FileStream.AllocateMenu(1355957);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393410);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern with its own arguments.
		/// </summary>
		public static MemoryEditor OrderMenu
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355965) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1355969)];
				pages[FileStream.ProcessOutline(1355973)] = FileStream.AllocateMenu(1355977);
				pages[FileStream.ProcessOutline(1355985)] = FileStream.AllocateMenu(1355989);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393437);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor RegisterDialog
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1355997) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356001)];
				FileStream.GenerateLine(pages, 1356005);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393464);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset.
		/// </summary>
		public static MemoryEditor AttachEditor
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356038) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356042)];
				FileStream.GenerateLine(pages, 1356046);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393491);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset. Its FindCondition argument continues the step of 27 from
		/// AttachEditor.
		/// </summary>
		public static MemoryEditor CloseFile
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356079) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356083)];
				FileStream.GenerateLine(pages, 1356087);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393518);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor InsertPane
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356120) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356124)];
				pages[FileStream.ProcessOutline(1356128)] = FileStream.AllocateMenu(1356132);
				pages[FileStream.ProcessOutline(1356140)] = FileStream.AllocateMenu(1356144);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393545);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. Its shape matches InsertPane, with only the arguments changed.
		/// </summary>
		public static MemoryEditor RebuildSolution
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356152) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356156)];
				pages[FileStream.ProcessOutline(1356160)] = FileStream.AllocateMenu(1356164);
				pages[FileStream.ProcessOutline(1356172)] = FileStream.AllocateMenu(1356176);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393572);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor RebuildAction
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356184) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356188)];
				pages[FileStream.ProcessOutline(1356192)] = FileStream.AllocateMenu(1356196);
				pages[FileStream.ProcessOutline(1356204)] = FileStream.AllocateMenu(1356208);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393599);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. It is named Connect but is built exactly like the other properties,
		/// with no connection step in the getter.
		/// </summary>
		public static MemoryEditor Connect
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356216) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356220)];
				pages[FileStream.ProcessOutline(1356224)] = FileStream.AllocateMenu(1356228);
				pages[FileStream.ProcessOutline(1356236)] = FileStream.AllocateMenu(1356240);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393626);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor BuildXmlFile
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356248) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356252)];
				pages[FileStream.ProcessOutline(1356256)] = FileStream.AllocateMenu(1356260);
				pages[FileStream.ProcessOutline(1356268)] = FileStream.AllocateMenu(1356272);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393653);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern with its own index and value arguments.
		/// </summary>
		public static MemoryEditor TestDockingPane
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356280) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356284)];
				pages[FileStream.ProcessOutline(1356288)] = FileStream.AllocateMenu(1356292);
				pages[FileStream.ProcessOutline(1356300)] = FileStream.AllocateMenu(1356304);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393680);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// GenerateLine-filled preset, and the only one among its surrounding properties to use
		/// that fill.
		/// </summary>
		public static MemoryEditor FreeProcess
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356312) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356316)];
				FileStream.GenerateLine(pages, 1356320);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393707);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor UncheckXmlFile
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356353) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356357)];
				pages[FileStream.ProcessOutline(1356361)] = FileStream.AllocateMenu(1356365);
				pages[FileStream.ProcessOutline(1356373)] = FileStream.AllocateMenu(1356377);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393734);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern. The index lookups must fall inside the array length, or the getter
		/// throws.
		/// </summary>
		public static MemoryEditor LoadConnection
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356385) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356389)];
				pages[FileStream.ProcessOutline(1356393)] = FileStream.AllocateMenu(1356397);
				pages[FileStream.ProcessOutline(1356405)] = FileStream.AllocateMenu(1356409);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393761);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor CloseConfig
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356417) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356421)];
				pages[FileStream.ProcessOutline(1356425)] = FileStream.AllocateMenu(1356429);
				pages[FileStream.ProcessOutline(1356437)] = FileStream.AllocateMenu(1356441);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393788);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// Two-write pattern.
		/// </summary>
		public static MemoryEditor ListConfig
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356449) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356453)];
				pages[FileStream.ProcessOutline(1356457)] = FileStream.AllocateMenu(1356461);
				pages[FileStream.ProcessOutline(1356469)] = FileStream.AllocateMenu(1356473);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393815);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}

		/// <summary>
		/// The last preset in this file. It uses the two-write pattern and ends the FindCondition
		/// sequence with the highest argument here.
		/// </summary>
		public static MemoryEditor SplitSelection
		{
			get
			{
				ExponentialFunction value2 = new ExponentialFunction((FileStream.ProcessOutline(1356481) != 0));
				double[] pages = new double[FileStream.ProcessOutline(1356485)];
				pages[FileStream.ProcessOutline(1356489)] = FileStream.AllocateMenu(1356493);
				pages[FileStream.ProcessOutline(1356501)] = FileStream.AllocateMenu(1356505);
				value2.AddPage = pages;
				MenuDictionary codeText = new MenuDictionary();

				codeText.SelectStore = DeploymentProvider.FindCondition(393842);
				codeText.DisableDisk = value2;
				return new MemoryEditor(codeText);
			}
		}
	}
}
