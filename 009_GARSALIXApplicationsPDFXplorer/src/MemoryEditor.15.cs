/*
 * Provides static properties that each build a new MemoryEditor on every read. Every getter
 * follows one recipe: build an ExponentialFunction from a flag made by testing a
 * FileStream.ProcessOutline result against zero, allocate a double array whose length also comes
 * from ProcessOutline, fill it, and store it in AddPage. The function is then placed with a
 * DeploymentProvider.FindCondition result in a MenuDictionary handed to the MemoryEditor
 * constructor. The array is filled in one of two ways: a single FileStream.GenerateLine call, or
 * two single-slot writes whose indices come from ProcessOutline and whose values come from
 * FileStream.AllocateMenu.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public partial class MemoryEditor : AssistantScope
	{
		/// <summary>
		/// The getter builds everything from scratch on each access and stores nothing, so a caller
		/// that changes the returned object does not affect later reads of this property.
		/// </summary>
		public static MemoryEditor ConnectNode
		{
			get
			{
				// The constructor flag is true only when ProcessOutline(1356513) returns a
				// non-zero value; a result of zero gives false.
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356513) != 0);
				// obj2 is a second reference to the same instance as obj, so setting AddPage
				// through obj2 changes the very object that is later stored in DisableDisk.
				ExponentialFunction obj2 = obj;
				// The array length is the value of ProcessOutline(1356517). A zero result gives an
				// empty array, and a negative one makes the allocation throw OverflowException
				// before any MemoryEditor is built.
				double[] array = new double[FileStream.ProcessOutline(1356517)];
				// GenerateLine receives the new array and key 1356521. It runs before AddPage is
				// assigned, so whatever it writes is already there when the array is handed over.
				// Any slot it leaves alone keeps the C# default of 0.0.
				FileStream.GenerateLine(array, 1356521);
				// The array is stored on the shared instance, so the DisableDisk entry below
				// carries it.
				obj2.AddPage = array;
				// The object initializer sets both SelectStore and DisableDisk before the
				// MemoryEditor constructor receives the dictionary, so the constructor sees a
				// complete pairing of the FindCondition(393869) result with the function.
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(393869),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Uses the same recipe as ConnectNode, with 1356554 for the flag, 1356558 for the length,
		/// 1356562 for GenerateLine and 393896 for FindCondition.
		/// </summary>
		public static MemoryEditor SplitAspect
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356554) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356558)];
				FileStream.GenerateLine(array, 1356562);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(393896),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Unlike the GenerateLine getters, this one writes exactly two slots of the array, so
		/// every other slot stays at 0.0.
		/// </summary>
		public static MemoryEditor FindBuilder
		{
			get
			{
				// The flag comes from ProcessOutline(1356595) and the length from
				// ProcessOutline(1356599) on the next line. Both are read before any slot is
				// written.
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356595) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356599)];
				// In C# the index expression runs before the right-hand side, so
				// ProcessOutline(1356603) is called before AllocateMenu(1356607). An index outside
				// 0 to length minus one throws IndexOutOfRangeException, and then nothing is
				// returned.
				array[FileStream.ProcessOutline(1356603)] = FileStream.AllocateMenu(1356607);
				// Second write, with index ProcessOutline(1356615) and value
				// AllocateMenu(1356619). If this index equals the first one, this value replaces
				// the earlier one and only one slot is set.
				array[FileStream.ProcessOutline(1356615)] = FileStream.AllocateMenu(1356619);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(393923),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Same single-call fill as ConnectNode; its keys are 1356627, 1356631 and 1356635, with
		/// FindCondition(393950) for SelectStore.
		/// </summary>
		public static MemoryEditor UpdateForm
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356627) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356631)];
				FileStream.GenerateLine(array, 1356635);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(393950),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Flag key 1356668, length key 1356672, GenerateLine key 1356676 and
		/// FindCondition(393977). The function is fully set up before it goes into the dictionary.
		/// </summary>
		public static MemoryEditor AllocateConnection
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356668) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356672)];
				FileStream.GenerateLine(array, 1356676);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(393977),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Built the same way from 1356709, 1356713 and 1356717, with SelectStore from
		/// FindCondition(394004).
		/// </summary>
		public static MemoryEditor LoadEditor
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356709) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356713)];
				FileStream.GenerateLine(array, 1356717);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394004),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Uses keys 1356750, 1356754 and 1356758, with FindCondition(394031). Each read allocates
		/// a new array, so AddPage arrays are never shared between two results of this property.
		/// </summary>
		public static MemoryEditor ViewBuilder
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356750) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356754)];
				FileStream.GenerateLine(array, 1356758);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394031),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1356791, 1356795 and 1356799 feed the flag, the length and GenerateLine, and
		/// FindCondition(394058) feeds SelectStore.
		/// </summary>
		public static MemoryEditor ClonePath
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356791) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356795)];
				FileStream.GenerateLine(array, 1356799);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394058),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Same recipe with 1356832, 1356836 and 1356840. A zero length from 1356836 still produces
		/// an editor, with an empty AddPage array.
		/// </summary>
		public static MemoryEditor BuildFile
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356832) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356836)];
				FileStream.GenerateLine(array, 1356840);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394085),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1356873, 1356877 and 1356881 with FindCondition(394112). If GenerateLine throws,
		/// the getter ends with that exception and returns nothing.
		/// </summary>
		public static MemoryEditor UpdateEmulator
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356873) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356877)];
				FileStream.GenerateLine(array, 1356881);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394112),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Follows the single-call recipe with 1356914, 1356918 and 1356922, and SelectStore from
		/// FindCondition(394139).
		/// </summary>
		public static MemoryEditor CloneProcess
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356914) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356918)];
				FileStream.GenerateLine(array, 1356922);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394139),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Flag 1356955, length 1356959, GenerateLine 1356963 and FindCondition(394166). The same
		/// instance is reached through obj and obj2.
		/// </summary>
		public static MemoryEditor ResolveStub
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356955) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1356959)];
				FileStream.GenerateLine(array, 1356963);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394166),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Uses 1356996 for the flag, 1357000 for the length and 1357004 for GenerateLine, with
		/// FindCondition(394193).
		/// </summary>
		public static MemoryEditor CheckTemplate
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1356996) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357000)];
				FileStream.GenerateLine(array, 1357004);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394193),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Same shape; its keys are 1357037, 1357041 and 1357045, with FindCondition(394220).
		/// </summary>
		public static MemoryEditor DisableDevice
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357037) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357041)];
				FileStream.GenerateLine(array, 1357045);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394220),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1357078, 1357082 and 1357086 with FindCondition(394247). The array is filled before
		/// AddPage receives it.
		/// </summary>
		public static MemoryEditor UnregisterTreeNode
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357078) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357082)];
				FileStream.GenerateLine(array, 1357086);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394247),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1357119, 1357123 and 1357127, with SelectStore from FindCondition(394274).
		/// </summary>
		public static MemoryEditor ToggleImage
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357119) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357123)];
				FileStream.GenerateLine(array, 1357127);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394274),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill: the flag comes from 1357160 and the length from 1357164. Index 1357168
		/// takes AllocateMenu(1357172), index 1357180 takes AllocateMenu(1357184), and all other
		/// slots stay 0.0.
		/// </summary>
		public static MemoryEditor CloneOutline
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357160) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357164)];
				array[FileStream.ProcessOutline(1357168)] = FileStream.AllocateMenu(1357172);
				array[FileStream.ProcessOutline(1357180)] = FileStream.AllocateMenu(1357184);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394301),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357192 and length 1357196. Slots from 1357200 and 1357212 get
		/// the AllocateMenu values for 1357204 and 1357216, and SelectStore comes from
		/// FindCondition(394330).
		/// </summary>
		public static MemoryEditor GenerateProcess
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357192) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357196)];
				array[FileStream.ProcessOutline(1357200)] = FileStream.AllocateMenu(1357204);
				array[FileStream.ProcessOutline(1357212)] = FileStream.AllocateMenu(1357216);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394330),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357224 and 1357228. The writes are index 1357232 to value 1357236,
		/// then index 1357244 to value 1357248. If both indices match, the later value wins.
		/// </summary>
		public static MemoryEditor OrderTreeNode
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357224) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357228)];
				array[FileStream.ProcessOutline(1357232)] = FileStream.AllocateMenu(1357236);
				array[FileStream.ProcessOutline(1357244)] = FileStream.AllocateMenu(1357248);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394359),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357256 and length 1357260. The writes use index and value pairs
		/// 1357264/1357268 and 1357276/1357280, with FindCondition(394388).
		/// </summary>
		public static MemoryEditor LoadToolbar
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357256) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357260)];
				array[FileStream.ProcessOutline(1357264)] = FileStream.AllocateMenu(1357268);
				array[FileStream.ProcessOutline(1357276)] = FileStream.AllocateMenu(1357280);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394388),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357288 and 1357292. The pairs are 1357296/1357300 and
		/// 1357308/1357312. A length below two can still work only if both indices fall inside it.
		/// </summary>
		public static MemoryEditor ChangeGroup
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357288) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357292)];
				array[FileStream.ProcessOutline(1357296)] = FileStream.AllocateMenu(1357300);
				array[FileStream.ProcessOutline(1357308)] = FileStream.AllocateMenu(1357312);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394417),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357320 and length 1357324. The pairs are 1357328/1357332 and
		/// 1357340/1357344, and SelectStore comes from FindCondition(394446).
		/// </summary>
		public static MemoryEditor ListStore
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357320) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357324)];
				array[FileStream.ProcessOutline(1357328)] = FileStream.AllocateMenu(1357332);
				array[FileStream.ProcessOutline(1357340)] = FileStream.AllocateMenu(1357344);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394446),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill with 1357352, 1357356 and 1357360, and FindCondition(394475).
		/// </summary>
		public static MemoryEditor FormatImage
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357352) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357356)];
				FileStream.GenerateLine(array, 1357360);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394475),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357393 and 1357397. The pairs are 1357401/1357405 and
		/// 1357413/1357417. Each index is read before its value is computed.
		/// </summary>
		public static MemoryEditor SearchComponent
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357393) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357397)];
				array[FileStream.ProcessOutline(1357401)] = FileStream.AllocateMenu(1357405);
				array[FileStream.ProcessOutline(1357413)] = FileStream.AllocateMenu(1357417);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394504),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357425 and length 1357429. The writes are 1357433/1357437 and
		/// 1357445/1357449, with FindCondition(394533).
		/// </summary>
		public static MemoryEditor OpenDevice
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357425) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357429)];
				array[FileStream.ProcessOutline(1357433)] = FileStream.AllocateMenu(1357437);
				array[FileStream.ProcessOutline(1357445)] = FileStream.AllocateMenu(1357449);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394533),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357457 and 1357461. The pairs are 1357465/1357469 and
		/// 1357477/1357481, and any slot not named stays 0.0.
		/// </summary>
		public static MemoryEditor UpdateClient
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357457) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357461)];
				array[FileStream.ProcessOutline(1357465)] = FileStream.AllocateMenu(1357469);
				array[FileStream.ProcessOutline(1357477)] = FileStream.AllocateMenu(1357481);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394562),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357489 and 1357493. The pairs are 1357497/1357501 and
		/// 1357509/1357513, with SelectStore from FindCondition(394591).
		/// </summary>
		public static MemoryEditor ChangeFile
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357489) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357493)];
				array[FileStream.ProcessOutline(1357497)] = FileStream.AllocateMenu(1357501);
				array[FileStream.ProcessOutline(1357509)] = FileStream.AllocateMenu(1357513);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394591),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill using 1357521, 1357525 and 1357529, with FindCondition(394620).
		/// </summary>
		public static MemoryEditor ExtractGroup
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357521) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357525)];
				FileStream.GenerateLine(array, 1357529);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394620),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1357562, 1357566 and 1357570 feed the flag, the length and GenerateLine, with
		/// FindCondition(394649).
		/// </summary>
		public static MemoryEditor CleanEmulator
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357562) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357566)];
				FileStream.GenerateLine(array, 1357570);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394649),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single-call fill with 1357603, 1357607 and 1357611. A new MemoryEditor is returned on
		/// each read.
		/// </summary>
		public static MemoryEditor ClearToolbar
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357603) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357607)];
				FileStream.GenerateLine(array, 1357611);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394678),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357644 and 1357648. The pairs are 1357652/1357656 and
		/// 1357664/1357668, with FindCondition(394707).
		/// </summary>
		public static MemoryEditor SaveSelection
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357644) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357648)];
				array[FileStream.ProcessOutline(1357652)] = FileStream.AllocateMenu(1357656);
				array[FileStream.ProcessOutline(1357664)] = FileStream.AllocateMenu(1357668);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394707),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357676 and length 1357680. The writes are 1357684/1357688 and
		/// 1357696/1357700. An out-of-range index throws before AddPage is set.
		/// </summary>
		public static MemoryEditor UpdateToolbox
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357676) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357680)];
				array[FileStream.ProcessOutline(1357684)] = FileStream.AllocateMenu(1357688);
				array[FileStream.ProcessOutline(1357696)] = FileStream.AllocateMenu(1357700);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394736),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357708 and 1357712. The pairs are 1357716/1357720 and
		/// 1357728/1357732, with SelectStore from FindCondition(394765).
		/// </summary>
		public static MemoryEditor QuoteStore
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357708) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357712)];
				array[FileStream.ProcessOutline(1357716)] = FileStream.AllocateMenu(1357720);
				array[FileStream.ProcessOutline(1357728)] = FileStream.AllocateMenu(1357732);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394765),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill with 1357740, 1357744 and 1357748, and FindCondition(394794).
		/// </summary>
		public static MemoryEditor ExtractMemory
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357740) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357744)];
				FileStream.GenerateLine(array, 1357748);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394794),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1357781, 1357785 and 1357789 with FindCondition(394823). The flag is read before
		/// the array is allocated.
		/// </summary>
		public static MemoryEditor FreeResource
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357781) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357785)];
				FileStream.GenerateLine(array, 1357789);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394823),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single-call fill with 1357822, 1357826 and 1357830, and FindCondition(394852).
		/// </summary>
		public static MemoryEditor ReduceActivator
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357822) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357826)];
				FileStream.GenerateLine(array, 1357830);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394852),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1357863, 1357867 and 1357871 with FindCondition(394881). A zero length gives an
		/// empty AddPage array.
		/// </summary>
		public static MemoryEditor FindDomain
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357863) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357867)];
				FileStream.GenerateLine(array, 1357871);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394881),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357904 and 1357908. The pairs are 1357912/1357916 and
		/// 1357924/1357928, with FindCondition(394910).
		/// </summary>
		public static MemoryEditor BatchBuildToolbar
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357904) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357908)];
				array[FileStream.ProcessOutline(1357912)] = FileStream.AllocateMenu(1357916);
				array[FileStream.ProcessOutline(1357924)] = FileStream.AllocateMenu(1357928);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394910),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1357936 and length 1357940. The writes are 1357944/1357948 and
		/// 1357956/1357960, and all other slots stay 0.0.
		/// </summary>
		public static MemoryEditor UpdatePage
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357936) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357940)];
				array[FileStream.ProcessOutline(1357944)] = FileStream.AllocateMenu(1357948);
				array[FileStream.ProcessOutline(1357956)] = FileStream.AllocateMenu(1357960);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394939),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1357968 and 1357972. The pairs are 1357976/1357980 and
		/// 1357988/1357992, with SelectStore from FindCondition(394968).
		/// </summary>
		public static MemoryEditor ResolveFunction
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1357968) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1357972)];
				array[FileStream.ProcessOutline(1357976)] = FileStream.AllocateMenu(1357980);
				array[FileStream.ProcessOutline(1357988)] = FileStream.AllocateMenu(1357992);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394968),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill using 1358000, 1358004 and 1358008, with FindCondition(394997).
		/// </summary>
		public static MemoryEditor CloseSymbol
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358000) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358004)];
				FileStream.GenerateLine(array, 1358008);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(394997),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1358041, 1358045 and 1358049 with FindCondition(395026). The array is finished
		/// before the assignment to AddPage.
		/// </summary>
		public static MemoryEditor PrintConfig
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358041) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358045)];
				FileStream.GenerateLine(array, 1358049);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395026),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single-call fill with 1358082, 1358086 and 1358090, and SelectStore from
		/// FindCondition(395055).
		/// </summary>
		public static MemoryEditor DisableOptions
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358082) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358086)];
				FileStream.GenerateLine(array, 1358090);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395055),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1358123, 1358127 and 1358131 with FindCondition(395084). A negative length throws
		/// OverflowException.
		/// </summary>
		public static MemoryEditor EditStore
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358123) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358127)];
				FileStream.GenerateLine(array, 1358131);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395084),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1358164 and 1358168. The pairs are 1358172/1358176 and
		/// 1358184/1358188, with FindCondition(395113).
		/// </summary>
		public static MemoryEditor SearchDevice
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358164) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358168)];
				array[FileStream.ProcessOutline(1358172)] = FileStream.AllocateMenu(1358176);
				array[FileStream.ProcessOutline(1358184)] = FileStream.AllocateMenu(1358188);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395113),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1358196 and length 1358200. The writes are 1358204/1358208 and
		/// 1358216/1358220. If the indices are equal, the second value overwrites the first.
		/// </summary>
		public static MemoryEditor RegisterVector
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358196) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358200)];
				array[FileStream.ProcessOutline(1358204)] = FileStream.AllocateMenu(1358208);
				array[FileStream.ProcessOutline(1358216)] = FileStream.AllocateMenu(1358220);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395142),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill with 1358228, 1358232 and 1358236, and FindCondition(395171).
		/// </summary>
		public static MemoryEditor BatchBuildBuilder
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358228) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358232)];
				FileStream.GenerateLine(array, 1358236);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395171),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1358269, 1358273 and 1358277 with FindCondition(395200). Each read builds new
		/// objects.
		/// </summary>
		public static MemoryEditor AddPlugin
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358269) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358273)];
				FileStream.GenerateLine(array, 1358277);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395200),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single-call fill with 1358310, 1358314 and 1358318, and SelectStore from
		/// FindCondition(395229).
		/// </summary>
		public static MemoryEditor DisableLine
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358310) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358314)];
				FileStream.GenerateLine(array, 1358318);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395229),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Keys 1358351, 1358355 and 1358359 with FindCondition(395258). The flag is true only for
		/// a non-zero result.
		/// </summary>
		public static MemoryEditor UncheckConfig
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358351) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358355)];
				FileStream.GenerateLine(array, 1358359);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395258),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Single GenerateLine fill using 1358392, 1358396 and 1358400, with FindCondition(395287).
		/// </summary>
		public static MemoryEditor ConnectDockingPane
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358392) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358396)];
				FileStream.GenerateLine(array, 1358400);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395287),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1358433 and 1358437. The pairs are 1358441/1358445 and
		/// 1358453/1358457, with FindCondition(395316).
		/// </summary>
		public static MemoryEditor ExtractPciture
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358433) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358437)];
				array[FileStream.ProcessOutline(1358441)] = FileStream.AllocateMenu(1358445);
				array[FileStream.ProcessOutline(1358453)] = FileStream.AllocateMenu(1358457);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395316),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1358465 and length 1358469. The writes are 1358473/1358477 and
		/// 1358485/1358489, and any slot not named keeps 0.0.
		/// </summary>
		public static MemoryEditor SearchControl
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358465) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358469)];
				array[FileStream.ProcessOutline(1358473)] = FileStream.AllocateMenu(1358477);
				array[FileStream.ProcessOutline(1358485)] = FileStream.AllocateMenu(1358489);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395345),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with 1358497 and 1358501. The pairs are 1358505/1358509 and
		/// 1358517/1358521, with SelectStore from FindCondition(395374).
		/// </summary>
		public static MemoryEditor HideRegistry
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358497) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358501)];
				array[FileStream.ProcessOutline(1358505)] = FileStream.AllocateMenu(1358509);
				array[FileStream.ProcessOutline(1358517)] = FileStream.AllocateMenu(1358521);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395374),
					DisableDisk = obj
				});
			}
		}

		/// <summary>
		/// Two-slot fill with flag 1358529 and length 1358533. The writes are 1358537/1358541 and
		/// then 1358549/1358553, with FindCondition(395403). Either index out of range throws, and
		/// then no editor is returned.
		/// </summary>
		public static MemoryEditor UpdateControl
		{
			get
			{
				ExponentialFunction obj = new ExponentialFunction(FileStream.ProcessOutline(1358529) != 0);
				ExponentialFunction obj2 = obj;
				double[] array = new double[FileStream.ProcessOutline(1358533)];
				array[FileStream.ProcessOutline(1358537)] = FileStream.AllocateMenu(1358541);
				array[FileStream.ProcessOutline(1358549)] = FileStream.AllocateMenu(1358553);
				obj2.AddPage = array;
				return new MemoryEditor(new MenuDictionary
				{
					SelectStore = DeploymentProvider.FindCondition(395403),
					DisableDisk = obj
				});
			}
		}
	}
}
