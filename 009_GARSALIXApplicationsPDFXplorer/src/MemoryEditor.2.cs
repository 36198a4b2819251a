/*
 * Builds a catalogue of ready-made MemoryEditor values, each exposed as a static read-only
 * property that assembles a new one on every read. Each getter creates an ExponentialFunction
 * whose constructor flag is true when FileStream.ProcessOutline returns nonzero for its key. It
 * then gives the function a double array sized by another ProcessOutline lookup. The array is
 * filled in one of two ways: two slots written from FileStream.AllocateMenu at indexes
 * ProcessOutline supplies, or one FileStream.GenerateLine call handed the array and a key. The
 * array goes to AddPage, the function and a DeploymentProvider.FindCondition result go into a
 * MenuDictionary, and that dictionary is passed to the MemoryEditor constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public partial class MemoryEditor : AssistantScope
	{
		/// <summary>
		/// Two-slot getter. Every read runs eight FileStream lookups and one FindCondition, and
		/// creates new ExponentialFunction, array, MenuDictionary and MemoryEditor objects, so two
		/// reads never return the same instance.
		/// </summary>
		public static MemoryEditor AddControl
		{
			get
			{
				// The flag is derived by comparison: any nonzero result of
				// ProcessOutline(1324087), negative ones included, gives true, and only zero gives
				// false.
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324087) != 0);
				// The length comes from ProcessOutline(1324091). Slots never written keep the
				// default 0.0, and a negative length throws OverflowException before anything else
				// is built.
				double[] values = new double[FileStream.ProcessOutline(1324091)];
				// Index and value come from separate lookups, with index key 1324095 and value key
				// 1324099 four apart. An index at or past the array length throws
				// IndexOutOfRangeException.
				values[FileStream.ProcessOutline(1324095)] = FileStream.AllocateMenu(1324099);
				// The second index key, 1324107, is eight past the previous value key, a spacing
				// every two-slot getter here repeats. If both index lookups return the same
				// number, this write replaces the first value and only one slot is set.
				values[FileStream.ProcessOutline(1324107)] = FileStream.AllocateMenu(1324111);
				// The array is complete before it is handed over, so AddPage receives both written
				// slots at once.
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				// SelectStore holds whatever FindCondition returns for 369153. Dictionary keys of
				// neighbouring getters rise by 27 or 29, for example 369153 here and 369182 in
				// ClearProject.
				dictionary.SelectStore = DeploymentProvider.FindCondition(369153);
				// DisableDisk receives the function object itself, so the dictionary and the
				// returned MemoryEditor refer to the ExponentialFunction built above.
				dictionary.DisableDisk = factory;
				// The constructor runs last, so anything it reads from the dictionary or the
				// function is already set.
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Same two-slot shape as AddControl with its own keys: flag 1324119, length 1324123, slot
		/// pairs 1324127/1324131 and 1324139/1324143, dictionary 369182. Its first key is eight
		/// past AddControl's last.
		/// </summary>
		public static MemoryEditor ClearProject
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324119) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324123)];
				values[FileStream.ProcessOutline(1324127)] = FileStream.AllocateMenu(1324131);
				values[FileStream.ProcessOutline(1324139)] = FileStream.AllocateMenu(1324143);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369182);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// First getter that fills the array through GenerateLine instead of two explicit writes.
		/// Its first key, 1324151, follows ClearProject's last key 1324143 by eight.
		/// </summary>
		public static MemoryEditor OpenBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324151) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324155)];
				// GenerateLine gets the array reference, so any values it writes land in the array
				// assigned on the next line. Slots it leaves alone stay 0.0.
				FileStream.GenerateLine(values, 1324159);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369211);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter whose first key, 1324192, is 33 past OpenBookmark's GenerateLine key
		/// 1324159. That is a wider gap than the eight separating consecutive two-slot getters.
		/// </summary>
		public static MemoryEditor DisconnectDevice
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324192) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324196)];
				FileStream.GenerateLine(values, 1324200);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369240);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter with keys 1324233, 1324237 and 1324241 and dictionary key 369269. It
		/// closes the run of three GenerateLine getters that starts at OpenBookmark.
		/// </summary>
		public static MemoryEditor JoinVector
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324233) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324237)];
				FileStream.GenerateLine(values, 1324241);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369269);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Back to two explicit slots, written at indexes from 1324282 and 1324294 with values from
		/// 1324286 and 1324298. Its dictionary key 369298 is the last in the run that rises by 29.
		/// </summary>
		public static MemoryEditor ChangeFunction
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324274) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324278)];
				values[FileStream.ProcessOutline(1324282)] = FileStream.AllocateMenu(1324286);
				values[FileStream.ProcessOutline(1324294)] = FileStream.AllocateMenu(1324298);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369298);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter whose dictionary key, 369325, is 27 past ChangeFunction's. The step
		/// stays 27 through FormatMenu's 369568.
		/// </summary>
		public static MemoryEditor RemoveActivator
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324306) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324310)];
				values[FileStream.ProcessOutline(1324314)] = FileStream.AllocateMenu(1324318);
				values[FileStream.ProcessOutline(1324326)] = FileStream.AllocateMenu(1324330);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369325);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter: flag 1324338, length 1324342, pairs 1324346/1324350 and
		/// 1324358/1324362. Both writes must fit in the length that 1324342 yields, or the
		/// assignment throws.
		/// </summary>
		public static MemoryEditor InsertActivity
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324338) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324342)];
				values[FileStream.ProcessOutline(1324346)] = FileStream.AllocateMenu(1324350);
				values[FileStream.ProcessOutline(1324358)] = FileStream.AllocateMenu(1324362);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369352);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Fourth two-slot getter in a row, keyed 1324370 to 1324394 and 369379. A GenerateLine
		/// group of three follows it, as happens after each four-getter two-slot run from here on.
		/// </summary>
		public static MemoryEditor SearchDockingPane
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324370) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324374)];
				values[FileStream.ProcessOutline(1324378)] = FileStream.AllocateMenu(1324382);
				values[FileStream.ProcessOutline(1324390)] = FileStream.AllocateMenu(1324394);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369379);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324402, 1324406 and 1324410. Its array length lookup happens
		/// before GenerateLine runs, so GenerateLine works within a length already fixed.
		/// </summary>
		public static MemoryEditor NavigateDrive
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324402) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324406)];
				FileStream.GenerateLine(values, 1324410);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369406);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter with flag key 1324443, 33 past NavigateDrive's GenerateLine key
		/// 1324410, and dictionary key 369433.
		/// </summary>
		public static MemoryEditor ViewOptions
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324443) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324447)];
				FileStream.GenerateLine(values, 1324451);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369433);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324484 to 1324492 with dictionary key 369460. The
		/// MemoryEditor it returns depends only on those four lookups and the constructor.
		/// </summary>
		public static MemoryEditor DeleteControl
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324484) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324488)];
				FileStream.GenerateLine(values, 1324492);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369460);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter: index keys 1324533 and 1324545, value keys 1324537 and 1324549,
		/// dictionary 369487. Its flag key 1324525 is 33 past DeleteControl's GenerateLine key.
		/// </summary>
		public static MemoryEditor ConnectImage
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324525) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324529)];
				values[FileStream.ProcessOutline(1324533)] = FileStream.AllocateMenu(1324537);
				values[FileStream.ProcessOutline(1324545)] = FileStream.AllocateMenu(1324549);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369487);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1324557 to 1324581 and 369514. A zero from the flag key 1324557
		/// passes false to the ExponentialFunction constructor.
		/// </summary>
		public static MemoryEditor SelectNode
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324557) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324561)];
				values[FileStream.ProcessOutline(1324565)] = FileStream.AllocateMenu(1324569);
				values[FileStream.ProcessOutline(1324577)] = FileStream.AllocateMenu(1324581);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369514);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter. Traced: the flag comes from 1324589, the length from 1324593, slot
		/// ProcessOutline(1324597) gets AllocateMenu(1324601), and slot ProcessOutline(1324609)
		/// gets AllocateMenu(1324613).
		/// </summary>
		public static MemoryEditor CopyMethod
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324589) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324593)];
				values[FileStream.ProcessOutline(1324597)] = FileStream.AllocateMenu(1324601);
				values[FileStream.ProcessOutline(1324609)] = FileStream.AllocateMenu(1324613);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369541);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1324621 to 1324645. Its dictionary key 369568 ends the run of
		/// steps of 27 that began at RemoveActivator.
		/// </summary>
		public static MemoryEditor FormatMenu
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324621) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324625)];
				values[FileStream.ProcessOutline(1324629)] = FileStream.AllocateMenu(1324633);
				values[FileStream.ProcessOutline(1324641)] = FileStream.AllocateMenu(1324645);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369568);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324653, 1324657 and 1324661, with dictionary key 369595.
		/// </summary>
		public static MemoryEditor ResolveBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324653) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324657)];
				FileStream.GenerateLine(values, 1324661);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369595);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter whose keys 1324694 to 1324702 start 33 after ResolveBookmark's
		/// GenerateLine key, matching the gap seen after every GenerateLine call here.
		/// </summary>
		public static MemoryEditor RegisterPage
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324694) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324698)];
				FileStream.GenerateLine(values, 1324702);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369622);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324735 to 1324743, dictionary key 369649. Any exception from
		/// GenerateLine leaves nothing returned, since the dictionary is only built afterwards.
		/// </summary>
		public static MemoryEditor PrintProject
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324735) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324739)];
				FileStream.GenerateLine(values, 1324743);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369649);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1324776 to 1324800. Its dictionary key 369676 is followed by steps
		/// of 29 again, starting with DeleteBookmark's 369705.
		/// </summary>
		public static MemoryEditor EnableMemory
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324776) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324780)];
				values[FileStream.ProcessOutline(1324784)] = FileStream.AllocateMenu(1324788);
				values[FileStream.ProcessOutline(1324796)] = FileStream.AllocateMenu(1324800);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369676);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter with pairs 1324816/1324820 and 1324828/1324832 and dictionary key
		/// 369705, 29 past EnableMemory's.
		/// </summary>
		public static MemoryEditor DeleteBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324808) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324812)];
				values[FileStream.ProcessOutline(1324816)] = FileStream.AllocateMenu(1324820);
				values[FileStream.ProcessOutline(1324828)] = FileStream.AllocateMenu(1324832);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369705);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1324840 to 1324864 and 369734. Its length lookup 1324844 runs
		/// before either index lookup.
		/// </summary>
		public static MemoryEditor FindPciture
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324840) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324844)];
				values[FileStream.ProcessOutline(1324848)] = FileStream.AllocateMenu(1324852);
				values[FileStream.ProcessOutline(1324860)] = FileStream.AllocateMenu(1324864);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369734);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1324872 to 1324896 and 369763. The next getter switches to
		/// GenerateLine, so its first key jumps only eight, to 1324904.
		/// </summary>
		public static MemoryEditor ViewTextFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324872) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324876)];
				values[FileStream.ProcessOutline(1324880)] = FileStream.AllocateMenu(1324884);
				values[FileStream.ProcessOutline(1324892)] = FileStream.AllocateMenu(1324896);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369763);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324904, 1324908 and 1324912. Its first key is eight past
		/// ViewTextFile's last, because that getter ended with an AllocateMenu key.
		/// </summary>
		public static MemoryEditor DisconnectForm
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324904) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324908)];
				FileStream.GenerateLine(values, 1324912);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369792);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324945 to 1324953, with dictionary key 369821.
		/// </summary>
		public static MemoryEditor RemoveDialog
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324945) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324949)];
				FileStream.GenerateLine(values, 1324953);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369821);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1324986 to 1324994. Its dictionary key 369850 continues the
		/// steps of 29 that began at DeleteBookmark.
		/// </summary>
		public static MemoryEditor TestOptions
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1324986) != 0);
				double[] values = new double[FileStream.ProcessOutline(1324990)];
				FileStream.GenerateLine(values, 1324994);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369850);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325027 to 1325051. Its dictionary key 369879 is the last of that
		/// run of 29s, after which the steps drop back to 27.
		/// </summary>
		public static MemoryEditor ExitAssistant
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325027) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325031)];
				values[FileStream.ProcessOutline(1325035)] = FileStream.AllocateMenu(1325039);
				values[FileStream.ProcessOutline(1325047)] = FileStream.AllocateMenu(1325051);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369879);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter with dictionary key 369906, 27 past ExitAssistant's. Slot values come
		/// from AllocateMenu(1325071) and AllocateMenu(1325083).
		/// </summary>
		public static MemoryEditor DisposeProcess
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325059) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325063)];
				values[FileStream.ProcessOutline(1325067)] = FileStream.AllocateMenu(1325071);
				values[FileStream.ProcessOutline(1325079)] = FileStream.AllocateMenu(1325083);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369906);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325091 to 1325115 and 369933. If the index lookups for 1325099
		/// and 1325111 agree, the later AllocateMenu value wins.
		/// </summary>
		public static MemoryEditor InsertLine
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325091) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325095)];
				values[FileStream.ProcessOutline(1325099)] = FileStream.AllocateMenu(1325103);
				values[FileStream.ProcessOutline(1325111)] = FileStream.AllocateMenu(1325115);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369933);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325123 to 1325147 and 369960, closing a group of four before the
		/// next GenerateLine group.
		/// </summary>
		public static MemoryEditor RemoveToolbar
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325123) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325127)];
				values[FileStream.ProcessOutline(1325131)] = FileStream.AllocateMenu(1325135);
				values[FileStream.ProcessOutline(1325143)] = FileStream.AllocateMenu(1325147);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369960);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325155, 1325159 and 1325163, dictionary key 369987. Its first
		/// key is eight past RemoveToolbar's last AllocateMenu key.
		/// </summary>
		public static MemoryEditor UncheckDisk
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325155) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325159)];
				FileStream.GenerateLine(values, 1325163);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(369987);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325196 to 1325204, dictionary key 370014. Only the flag, the
		/// length, GenerateLine's effect and FindCondition shape the result.
		/// </summary>
		public static MemoryEditor FindAssembly
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325196) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325200)];
				FileStream.GenerateLine(values, 1325204);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370014);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325237 to 1325245, dictionary key 370041, the last of three
		/// GenerateLine getters in this group.
		/// </summary>
		public static MemoryEditor CleanRegistry
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325237) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325241)];
				FileStream.GenerateLine(values, 1325245);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370041);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325278 to 1325302. Its flag key is 33 past CleanRegistry's
		/// GenerateLine key, and its dictionary key is 370068.
		/// </summary>
		public static MemoryEditor CleanPartition
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325278) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325282)];
				values[FileStream.ProcessOutline(1325286)] = FileStream.AllocateMenu(1325290);
				values[FileStream.ProcessOutline(1325298)] = FileStream.AllocateMenu(1325302);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370068);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter with pairs 1325318/1325322 and 1325330/1325334, dictionary key 370095.
		/// </summary>
		public static MemoryEditor IncreaseDrive
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325310) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325314)];
				values[FileStream.ProcessOutline(1325318)] = FileStream.AllocateMenu(1325322);
				values[FileStream.ProcessOutline(1325330)] = FileStream.AllocateMenu(1325334);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370095);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325342 to 1325366 and 370122. Each value slot is written once per
		/// read, so nothing carries over from an earlier read.
		/// </summary>
		public static MemoryEditor SearchQueue
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325342) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325346)];
				values[FileStream.ProcessOutline(1325350)] = FileStream.AllocateMenu(1325354);
				values[FileStream.ProcessOutline(1325362)] = FileStream.AllocateMenu(1325366);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370122);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325374 to 1325398 and 370149, last in its group of four.
		/// </summary>
		public static MemoryEditor SplitBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325374) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325378)];
				values[FileStream.ProcessOutline(1325382)] = FileStream.AllocateMenu(1325386);
				values[FileStream.ProcessOutline(1325394)] = FileStream.AllocateMenu(1325398);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370149);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325406 to 1325414, with dictionary key 370176.
		/// </summary>
		public static MemoryEditor BuildControl
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325406) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325410)];
				FileStream.GenerateLine(values, 1325414);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370176);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325447 to 1325455, with dictionary key 370203, 27 past
		/// BuildControl's.
		/// </summary>
		public static MemoryEditor DeployTextFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325447) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325451)];
				FileStream.GenerateLine(values, 1325455);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370203);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325488 to 1325496, with dictionary key 370230, ending this
		/// group of three.
		/// </summary>
		public static MemoryEditor SplitStream
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325488) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325492)];
				FileStream.GenerateLine(values, 1325496);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370230);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325529 to 1325553. Its dictionary key 370257 is followed by steps
		/// of 29 for the next three getters.
		/// </summary>
		public static MemoryEditor DisposeReference
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325529) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325533)];
				values[FileStream.ProcessOutline(1325537)] = FileStream.AllocateMenu(1325541);
				values[FileStream.ProcessOutline(1325549)] = FileStream.AllocateMenu(1325553);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370257);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325561 to 1325585, with dictionary key 370286, 29 past
		/// DisposeReference's.
		/// </summary>
		public static MemoryEditor SaveSymbol
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325561) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325565)];
				values[FileStream.ProcessOutline(1325569)] = FileStream.AllocateMenu(1325573);
				values[FileStream.ProcessOutline(1325581)] = FileStream.AllocateMenu(1325585);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370286);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325593 to 1325617 and 370315. It builds a fresh MenuDictionary
		/// whose DisableDisk points at this read's function.
		/// </summary>
		public static MemoryEditor SelectTreeNode
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325593) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325597)];
				values[FileStream.ProcessOutline(1325601)] = FileStream.AllocateMenu(1325605);
				values[FileStream.ProcessOutline(1325613)] = FileStream.AllocateMenu(1325617);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370315);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325625, 1325629 and 1325633, with dictionary key 370344.
		/// </summary>
		public static MemoryEditor LoadLine
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325625) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325629)];
				FileStream.GenerateLine(values, 1325633);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370344);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325666 to 1325674. Its dictionary key 370373 is the last step
		/// of 29 before the steps return to 27.
		/// </summary>
		public static MemoryEditor CloseAddin
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325666) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325670)];
				FileStream.GenerateLine(values, 1325674);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370373);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325707 to 1325715, with dictionary key 370402.
		/// </summary>
		public static MemoryEditor UpdateComponent
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325707) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325711)];
				FileStream.GenerateLine(values, 1325715);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370402);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325748 to 1325772. Its dictionary key 370431 is 29 past
		/// UpdateComponent's, and the getters that follow step by 27.
		/// </summary>
		public static MemoryEditor ReduceImage
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325748) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325752)];
				values[FileStream.ProcessOutline(1325756)] = FileStream.AllocateMenu(1325760);
				values[FileStream.ProcessOutline(1325768)] = FileStream.AllocateMenu(1325772);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370431);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325780 to 1325804, with dictionary key 370458.
		/// </summary>
		public static MemoryEditor RegisterStub
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325780) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325784)];
				values[FileStream.ProcessOutline(1325788)] = FileStream.AllocateMenu(1325792);
				values[FileStream.ProcessOutline(1325800)] = FileStream.AllocateMenu(1325804);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370458);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325812 to 1325836 and 370485. Both index keys must give values
		/// below the length from 1325816.
		/// </summary>
		public static MemoryEditor ExitTextFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325812) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325816)];
				values[FileStream.ProcessOutline(1325820)] = FileStream.AllocateMenu(1325824);
				values[FileStream.ProcessOutline(1325832)] = FileStream.AllocateMenu(1325836);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370485);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Two-slot getter keyed 1325844 to 1325868 and 370512, the last two-slot getter in the
		/// file.
		/// </summary>
		public static MemoryEditor DeleteBitmap
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325844) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325848)];
				values[FileStream.ProcessOutline(1325852)] = FileStream.AllocateMenu(1325856);
				values[FileStream.ProcessOutline(1325864)] = FileStream.AllocateMenu(1325868);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370512);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325876 to 1325884, with dictionary key 370539.
		/// </summary>
		public static MemoryEditor FindClient
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325876) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325880)];
				FileStream.GenerateLine(values, 1325884);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370539);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// GenerateLine getter keyed 1325917 to 1325925, with dictionary key 370566.
		/// </summary>
		public static MemoryEditor ExitNode
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325917) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325921)];
				FileStream.GenerateLine(values, 1325925);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370566);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}

		/// <summary>
		/// Final getter, of the GenerateLine kind, keyed 1325958 to 1325966 with dictionary key
		/// 370593. It returns its MemoryEditor like all the others, with no state kept afterwards.
		/// </summary>
		public static MemoryEditor JoinAspect
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1325958) != 0);
				double[] values = new double[FileStream.ProcessOutline(1325962)];
				FileStream.GenerateLine(values, 1325966);
				factory.AddPage = values;
				MenuDictionary dictionary = new MenuDictionary();
				dictionary.SelectStore = DeploymentProvider.FindCondition(370593);
				dictionary.DisableDisk = factory;
				return new MemoryEditor(dictionary);
			}
		}
	}
}
