/*
 * Builds preset MemoryEditor instances on demand through a set of static read-only properties that
 * all follow one recipe. Each getter creates an ExponentialFunction from a flag, gives it a double
 * array as AddPage, wraps it as DisableDisk in a MenuDictionary whose SelectStore comes from
 * DeploymentProvider.FindCondition, and passes that dictionary to the MemoryEditor constructor.
 * Every flag, array size, index and element value is fetched from FileStream by an integer key, so
 * the getters hold no literal data of their own. The arrays are filled in one of three ways: two
 * indexed writes, one indexed write, or a single FileStream.GenerateLine call. Nothing is cached,
 * so every read builds a new object graph.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public partial class MemoryEditor : AssistantScope
	{
		/// <summary>
		/// Uses the two-write shape. Each read returns a new MemoryEditor, so callers that compare
		/// instances or change one of them never affect a later read.
		/// </summary>
		public static MemoryEditor DisposeEmulator
		{
			get
			{
				// The integer lookup becomes the constructor's bool argument. A result of 0 gives
				// false, and any other value, negatives included, gives true.
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339290) != 0);
				// The array length comes from a lookup. A negative result makes the array creation
				// throw OverflowException, and a result of 0 gives an empty array, so both writes
				// below would throw.
				double[] values = new double[FileStream.ProcessOutline(1339294)];
				// The slot index is itself a lookup result. An index outside 0 to length minus 1
				// throws IndexOutOfRangeException before any MemoryEditor exists, so the getter
				// either fully succeeds or produces nothing.
				values[FileStream.ProcessOutline(1339298)] = FileStream.AllocateMenu(1339302);
				// Suppose the length lookup gives 2 and the two index lookups give 0 and 1: both
				// slots get AllocateMenu values. If both index lookups gave 0, this write would
				// replace the first and slot 1 would keep the default 0.0.
				values[FileStream.ProcessOutline(1339310)] = FileStream.AllocateMenu(1339314);
				// The array is attached only after its elements are written, so the setter
				// receives it already populated.
				factory.AddPage = values;
				// The object initializer runs after MenuDictionary's constructor, so SelectStore
				// and DisableDisk are set before MemoryEditor's constructor sees the dictionary.
				// SelectStore uses a DeploymentProvider key, a separate source from the FileStream
				// keys above.
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(380925), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Uses the GenerateLine shape: the getter stores no element values itself but hands the
		/// sized array to FileStream together with a key.
		/// </summary>
		public static MemoryEditor ReduceAddin
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339322) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339326)];
				// GenerateLine receives the same array reference that is later assigned to
				// AddPage. Whatever it stores in the array is therefore what the
				// ExponentialFunction gets, and any slot it leaves alone stays 0.0.
				FileStream.GenerateLine(values, 1339330);
				// This assignment follows the GenerateLine call, so the setter sees the array in
				// the state that call leaves it in.
				factory.AddPage = values;
				// FindCondition key 380952 belongs to this property alone. Giving it another
				// property's key would make the two presets share a SelectStore source.
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(380952), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Same GenerateLine recipe as ReduceAddin, with its own keys from 1339363 onward and
		/// FindCondition key 380979.
		/// </summary>
		public static MemoryEditor ShowStream
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339363) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339367)];
				FileStream.GenerateLine(values, 1339371);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(380979), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. The flag, the length and the fill all depend on three FileStream
		/// keys that follow one another, so changing one key changes only that part.
		/// </summary>
		public static MemoryEditor ProcessPartition
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339404) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339408)];
				FileStream.GenerateLine(values, 1339412);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381006), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Returns to the two-write shape. Its two index keys sit next to the AllocateMenu keys
		/// that supply the stored values.
		/// </summary>
		public static MemoryEditor OpenFunction
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339445) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339449)];
				values[FileStream.ProcessOutline(1339453)] = FileStream.AllocateMenu(1339457);
				values[FileStream.ProcessOutline(1339465)] = FileStream.AllocateMenu(1339469);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381033), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, so the array holds up to two values taken from AllocateMenu. Any other
		/// slot, when the length lookup exceeds 2, keeps 0.0.
		/// </summary>
		public static MemoryEditor HideImage
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339477) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339481)];
				values[FileStream.ProcessOutline(1339485)] = FileStream.AllocateMenu(1339489);
				values[FileStream.ProcessOutline(1339497)] = FileStream.AllocateMenu(1339501);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381060), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. The order of the two writes matters only when both index lookups return
		/// the same slot, in which case the second value wins.
		/// </summary>
		public static MemoryEditor UncheckTextFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339509) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339513)];
				values[FileStream.ProcessOutline(1339517)] = FileStream.AllocateMenu(1339521);
				values[FileStream.ProcessOutline(1339529)] = FileStream.AllocateMenu(1339533);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381087), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, closing the run that started at OpenFunction. Each of these getters
		/// uses five FileStream keys and one FindCondition key.
		/// </summary>
		public static MemoryEditor FormatDatabase
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339541) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339545)];
				values[FileStream.ProcessOutline(1339549)] = FileStream.AllocateMenu(1339553);
				values[FileStream.ProcessOutline(1339561)] = FileStream.AllocateMenu(1339565);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381114), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. The array passed in is brand new on every read, so a fill from an
		/// earlier read never carries over.
		/// </summary>
		public static MemoryEditor AddFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339573) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339577)];
				FileStream.GenerateLine(values, 1339581);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381141), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1339614 onward. The result is not stored, so repeated
		/// reads repeat all the lookups.
		/// </summary>
		public static MemoryEditor SaveControl
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339614) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339618)];
				FileStream.GenerateLine(values, 1339622);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381168), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. If the length lookup returned 1, the getter still works as long as both
		/// index lookups return 0.
		/// </summary>
		public static MemoryEditor DisposeCondition
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339655) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339659)];
				values[FileStream.ProcessOutline(1339663)] = FileStream.AllocateMenu(1339667);
				values[FileStream.ProcessOutline(1339675)] = FileStream.AllocateMenu(1339679);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381195), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. A failure in any lookup or write leaves no partial preset behind,
		/// because the new MemoryEditor is built only in the last statement.
		/// </summary>
		public static MemoryEditor OrderDeployment
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339687) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339691)];
				values[FileStream.ProcessOutline(1339695)] = FileStream.AllocateMenu(1339699);
				values[FileStream.ProcessOutline(1339707)] = FileStream.AllocateMenu(1339711);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381222), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. Its FindCondition key 381251 is 29 above the previous one, unlike the
		/// 27-step pattern of most other properties.
		/// </summary>
		public static MemoryEditor GenerateBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339719) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339723)];
				values[FileStream.ProcessOutline(1339727)] = FileStream.AllocateMenu(1339731);
				values[FileStream.ProcessOutline(1339739)] = FileStream.AllocateMenu(1339743);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381251), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, built exactly like GenerateBookmark but with its own key set, so the
		/// two presets differ only in the looked-up data.
		/// </summary>
		public static MemoryEditor ExitNetwork
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339751) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339755)];
				values[FileStream.ProcessOutline(1339759)] = FileStream.AllocateMenu(1339763);
				values[FileStream.ProcessOutline(1339771)] = FileStream.AllocateMenu(1339775);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381280), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. The bool flag is computed before the array exists, so a failing flag
		/// lookup stops the getter before any allocation.
		/// </summary>
		public static MemoryEditor TestComponent
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339783) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339787)];
				values[FileStream.ProcessOutline(1339791)] = FileStream.AllocateMenu(1339795);
				values[FileStream.ProcessOutline(1339803)] = FileStream.AllocateMenu(1339807);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381309), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, the last in this run before the GenerateLine getters resume.
		/// </summary>
		public static MemoryEditor RegisterAction
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339815) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339819)];
				values[FileStream.ProcessOutline(1339823)] = FileStream.AllocateMenu(1339827);
				values[FileStream.ProcessOutline(1339835)] = FileStream.AllocateMenu(1339839);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381338), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. Like every getter here, it calls the ExponentialFunction constructor
		/// with just the flag and supplies the array afterwards through AddPage.
		/// </summary>
		public static MemoryEditor HideForm
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339847) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339851)];
				FileStream.GenerateLine(values, 1339855);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381367), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 381396.
		/// </summary>
		public static MemoryEditor FormatStore
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339888) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339892)];
				FileStream.GenerateLine(values, 1339896);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381396), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. Only the keys set it apart from its neighbours, so copying it to
		/// make a new preset needs a fresh, unused key for each lookup.
		/// </summary>
		public static MemoryEditor ReduceDatabase
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339929) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339933)];
				FileStream.GenerateLine(values, 1339937);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381425), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. From here on the FindCondition keys return to steps of 27.
		/// </summary>
		public static MemoryEditor AttachToolbox
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1339970) != 0);
				double[] values = new double[FileStream.ProcessOutline(1339974)];
				FileStream.GenerateLine(values, 1339978);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381452), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1340011 onward.
		/// </summary>
		public static MemoryEditor ExtractAspect
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340011) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340015)];
				FileStream.GenerateLine(values, 1340019);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381479), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. The length lookup decides how many slots GenerateLine can reach, and
		/// the array is never resized afterwards.
		/// </summary>
		public static MemoryEditor InsertDisk
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340052) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340056)];
				FileStream.GenerateLine(values, 1340060);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381506), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape, same recipe as InsertDisk.
		/// </summary>
		public static MemoryEditor ChangeIcon
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340093) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340097)];
				FileStream.GenerateLine(values, 1340101);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381533), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. The flag key is always the first of the property's FileStream keys
		/// and the GenerateLine key the last.
		/// </summary>
		public static MemoryEditor IncreaseEmulator
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340134) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340138)];
				FileStream.GenerateLine(values, 1340142);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381560), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 381587.
		/// </summary>
		public static MemoryEditor HideMemory
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340175) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340179)];
				FileStream.GenerateLine(values, 1340183);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381587), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. Reading this property twice builds two separate ExponentialFunction
		/// objects, each over its own array.
		/// </summary>
		public static MemoryEditor InsertCondition
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340216) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340220)];
				FileStream.GenerateLine(values, 1340224);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381614), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1340257 onward.
		/// </summary>
		public static MemoryEditor OpenDomain
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340257) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340261)];
				FileStream.GenerateLine(values, 1340265);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381641), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. No element is written here directly, so any value in the array comes
		/// from GenerateLine or is the default 0.0.
		/// </summary>
		public static MemoryEditor ViewMemory
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340298) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340302)];
				FileStream.GenerateLine(values, 1340306);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381668), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 381695.
		/// </summary>
		public static MemoryEditor LoadDirectory
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340339) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340343)];
				FileStream.GenerateLine(values, 1340347);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381695), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape, same recipe as LoadDirectory.
		/// </summary>
		public static MemoryEditor CheckAddin
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340380) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340384)];
				FileStream.GenerateLine(values, 1340388);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381722), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape, the last of this long run.
		/// </summary>
		public static MemoryEditor QuoteBitmap
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340421) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340425)];
				FileStream.GenerateLine(values, 1340429);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381749), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, with keys from 1340462 onward.
		/// </summary>
		public static MemoryEditor ShowBuilder
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340462) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340466)];
				values[FileStream.ProcessOutline(1340470)] = FileStream.AllocateMenu(1340474);
				values[FileStream.ProcessOutline(1340482)] = FileStream.AllocateMenu(1340486);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381776), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape. A length lookup of 2 with index lookups of 1 and 0 stores the first
		/// AllocateMenu value in slot 1 and the second in slot 0.
		/// </summary>
		public static MemoryEditor PrintAddin
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340494) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340498)];
				values[FileStream.ProcessOutline(1340502)] = FileStream.AllocateMenu(1340506);
				values[FileStream.ProcessOutline(1340514)] = FileStream.AllocateMenu(1340518);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381803), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape with FindCondition key 381830.
		/// </summary>
		public static MemoryEditor CloneToolbox
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340526) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340530)];
				values[FileStream.ProcessOutline(1340534)] = FileStream.AllocateMenu(1340538);
				values[FileStream.ProcessOutline(1340546)] = FileStream.AllocateMenu(1340550);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381830), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, ending this run of four.
		/// </summary>
		public static MemoryEditor ReplaceDockingPane
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340558) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340562)];
				values[FileStream.ProcessOutline(1340566)] = FileStream.AllocateMenu(1340570);
				values[FileStream.ProcessOutline(1340578)] = FileStream.AllocateMenu(1340582);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381857), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1340590 onward.
		/// </summary>
		public static MemoryEditor FreeToolbox
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340590) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340594)];
				FileStream.GenerateLine(values, 1340598);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381884), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 381911.
		/// </summary>
		public static MemoryEditor ShowOptions
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340631) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340635)];
				FileStream.GenerateLine(values, 1340639);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381911), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape; the getters after it use the one-write shape.
		/// </summary>
		public static MemoryEditor CheckDeployment
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340672) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340676)];
				FileStream.GenerateLine(values, 1340680);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381938), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Uses the one-write shape: only one slot is set from AllocateMenu. With a length lookup
		/// of 3 and an index lookup of 2, slots 0 and 1 stay 0.0.
		/// </summary>
		public static MemoryEditor CloneBookmark
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340713) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340717)];
				values[FileStream.ProcessOutline(1340721)] = FileStream.AllocateMenu(1340725);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381965), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape. It uses four FileStream keys instead of five, so the keys of the next
		/// property start 20 higher rather than 32.
		/// </summary>
		public static MemoryEditor AttachDockingPane
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340733) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340737)];
				values[FileStream.ProcessOutline(1340741)] = FileStream.AllocateMenu(1340745);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(381992), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape. A length lookup of 0 makes the single write throw
		/// IndexOutOfRangeException.
		/// </summary>
		public static MemoryEditor ReduceDevice
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340753) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340757)];
				values[FileStream.ProcessOutline(1340761)] = FileStream.AllocateMenu(1340765);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382019), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape with keys from 1340773 onward.
		/// </summary>
		public static MemoryEditor FindDirectory
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340773) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340777)];
				values[FileStream.ProcessOutline(1340781)] = FileStream.AllocateMenu(1340785);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382046), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape with FindCondition key 382073.
		/// </summary>
		public static MemoryEditor AttachStream
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340793) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340797)];
				values[FileStream.ProcessOutline(1340801)] = FileStream.AllocateMenu(1340805);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382073), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape. Apart from its keys, it is the same as FindDirectory and AttachStream.
		/// </summary>
		public static MemoryEditor ShowRegistry
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340813) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340817)];
				values[FileStream.ProcessOutline(1340821)] = FileStream.AllocateMenu(1340825);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382100), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape. The index and the value use separate lookups, so the slot chosen does
		/// not depend on the value stored.
		/// </summary>
		public static MemoryEditor BuildComponent
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340833) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340837)];
				values[FileStream.ProcessOutline(1340841)] = FileStream.AllocateMenu(1340845);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382127), DisableDisk = factory });
			}
		}

		/// <summary>
		/// One-write shape, the last getter built this way.
		/// </summary>
		public static MemoryEditor UncheckTreeNode
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340853) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340857)];
				values[FileStream.ProcessOutline(1340861)] = FileStream.AllocateMenu(1340865);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382154), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Back to the two-write shape, with keys from 1340873 onward.
		/// </summary>
		public static MemoryEditor JoinComponent
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340873) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340877)];
				values[FileStream.ProcessOutline(1340881)] = FileStream.AllocateMenu(1340885);
				values[FileStream.ProcessOutline(1340893)] = FileStream.AllocateMenu(1340897);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382181), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape with FindCondition key 382208.
		/// </summary>
		public static MemoryEditor SplitTreeNode
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340905) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340909)];
				values[FileStream.ProcessOutline(1340913)] = FileStream.AllocateMenu(1340917);
				values[FileStream.ProcessOutline(1340925)] = FileStream.AllocateMenu(1340929);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382208), DisableDisk = factory });
			}
		}

		/// <summary>
		/// Two-write shape, the last one in this file.
		/// </summary>
		public static MemoryEditor GenerateConnection
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340937) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340941)];
				values[FileStream.ProcessOutline(1340945)] = FileStream.AllocateMenu(1340949);
				values[FileStream.ProcessOutline(1340957)] = FileStream.AllocateMenu(1340961);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382235), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. It and every getter after it are built from the same three
		/// FileStream calls in the same order.
		/// </summary>
		public static MemoryEditor FindAspect
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1340969) != 0);
				double[] values = new double[FileStream.ProcessOutline(1340973)];
				FileStream.GenerateLine(values, 1340977);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382262), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1341010 onward.
		/// </summary>
		public static MemoryEditor ConnectQueue
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341010) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341014)];
				FileStream.GenerateLine(values, 1341018);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382289), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 382316.
		/// </summary>
		public static MemoryEditor FreePlugin
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341051) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341055)];
				FileStream.GenerateLine(values, 1341059);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382316), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape. Its lookups run in order (flag, length, fill, then SelectStore), and
		/// the first one that fails ends the getter.
		/// </summary>
		public static MemoryEditor EnableToolbox
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341092) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341096)];
				FileStream.GenerateLine(values, 1341100);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382343), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with keys from 1341133 onward.
		/// </summary>
		public static MemoryEditor ListCondition
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341133) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341137)];
				FileStream.GenerateLine(values, 1341141);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382370), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape with FindCondition key 382397.
		/// </summary>
		public static MemoryEditor DeleteXmlFile
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341174) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341178)];
				FileStream.GenerateLine(values, 1341182);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382397), DisableDisk = factory });
			}
		}

		/// <summary>
		/// GenerateLine shape, the last preset. Its keys are the highest used here, from 1341215
		/// onward and 382424.
		/// </summary>
		public static MemoryEditor EditTemplate
		{
			get
			{
				ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1341215) != 0);
				double[] values = new double[FileStream.ProcessOutline(1341219)];
				FileStream.GenerateLine(values, 1341223);
				factory.AddPage = values;
				return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(382424), DisableDisk = factory });
			}
		}
	}
}
