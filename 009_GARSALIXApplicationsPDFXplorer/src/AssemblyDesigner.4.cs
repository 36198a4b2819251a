/*
 * Supplies a catalogue of ready-made AssemblyDesigner instances, each exposed as a static get-only
 * property that builds a new object on every read. Every getter follows one recipe: a
 * DockingPaneResolver is constructed with a flag from a QueueHelper.SearchFile lookup, a double
 * array is sized from a second lookup and filled, the array is handed to the resolver's
 * LoadOutline, and the resolver plus a LineManager.ExtractControl result go into an IconSettings
 * passed to the AssemblyDesigner constructor. The array is filled in one of two ways, either by a
 * single QueueHelper.BuildFile call or by writing individual slots whose positions and values come
 * from SearchFile and ToggleAssistant. No state is held between reads, so the getters can be
 * called in any order, and callers that need one shared instance must keep the returned reference
 * themselves.
 */
using DevExpress.Utils.Menu;

namespace GARSALIX.Applications.PDFXplorer {
	public partial class AssemblyDesigner : MenuItemFactory {
		/// <summary>
		/// This is the reference example of the BuildFile shape, and the other BuildFile getters
		/// differ from it only in the integer arguments they pass. Nothing is cached, so each read
		/// allocates a new resolver, a new array and a new AssemblyDesigner. Two reads of
		/// ShowAction therefore never return the same reference, and changing one result leaves the
		/// next read untouched.
		/// </summary>
		public static AssemblyDesigner ShowAction {
			get {
				// The constructor's boolean comes from comparing the lookup result with zero. A
				// result of 0 yields false, and any other value, such as 1 or -5, yields true. The
				// flag is fixed before the array exists, so it cannot depend on the array's
				// contents.
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343857) != 0);
				// The array length comes from a second lookup. A result of 4 gives four slots,
				// each starting at 0.0, and a result of 0 gives an empty array. A negative result
				// makes the allocation throw OverflowException before the resolver receives
				// anything.
				double[] pattern = new double[QueueHelper.SearchFile(1343861)];
				// The array is passed with an integer argument, and this call is the only place in
				// the getter that can write into it. Without this call the resolver would receive
				// nothing but the default zeros. An empty array from the previous step is still
				// passed on.
				QueueHelper.BuildFile(pattern, 1343865);
				// The array is attached only after it has been filled. The resolver therefore sees
				// the finished contents, whether its setter keeps the reference or copies the
				// values at assignment time.
				resolver.LoadOutline = pattern;
				// The object initializer sets both IconSettings properties before the
				// AssemblyDesigner constructor runs. The designer therefore receives a settings
				// object that already holds the resolver and the ExtractControl result.
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378076), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// Repeats the BuildFile recipe of ShowAction with its own integer arguments. Its flag,
		/// array length, array contents and control value are each looked up independently of every
		/// other getter.
		/// </summary>
		public static AssemblyDesigner DeleteQueue {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343898) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1343902)];
				QueueHelper.BuildFile(pattern, 1343906);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378105), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// Another BuildFile getter. Like the others it keeps no state, so reading it inside a loop
		/// builds a fresh designer, resolver and array on every pass.
		/// </summary>
		public static AssemblyDesigner ReduceResource {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343939) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1343943)];
				QueueHelper.BuildFile(pattern, 1343947);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378134), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// This is the reference example of the slot-writing shape. Instead of a fill call, exactly
		/// two positions of the array are set, and every other position keeps the 0.0 it was
		/// allocated with.
		/// </summary>
		public static AssemblyDesigner SelectDeployment {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343980) != 0);
				// The length must exceed both indexes written next. For a length of 3 the indexes
				// may be 0, 1 or 2, and a length of 0 makes the first write throw
				// IndexOutOfRangeException.
				double[] pattern = new double[QueueHelper.SearchFile(1343984)];
				// C# evaluates the index expression before the right-hand side, so the SearchFile
				// lookup for the position runs before ToggleAssistant produces the value. For
				// example, with a length of 3, an index result of 1 and a value result of 0.5, the
				// array becomes {0, 0.5, 0}.
				pattern[QueueHelper.SearchFile(1343988)] = QueueHelper.ToggleAssistant(1343992);
				// This second write uses separate integer arguments. If its index lookup returns
				// the same position as the previous line, this value overwrites the earlier one
				// and only one slot ends up set.
				pattern[QueueHelper.SearchFile(1344000)] = QueueHelper.ToggleAssistant(1344004);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378163), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A slot-writing getter like SelectDeployment. Its two positions and values come from its
		/// own arguments, and the resolver's flag is still decided before any slot is written.
		/// </summary>
		public static AssemblyDesigner ShowConnection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344012) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344016)];
				pattern[QueueHelper.SearchFile(1344020)] = QueueHelper.ToggleAssistant(1344024);
				pattern[QueueHelper.SearchFile(1344032)] = QueueHelper.ToggleAssistant(1344036);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378190), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. An out-of-range index from either lookup ends the read with an
		/// exception before any AssemblyDesigner is created.
		/// </summary>
		public static AssemblyDesigner AllocateComponent {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344044) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344048)];
				pattern[QueueHelper.SearchFile(1344052)] = QueueHelper.ToggleAssistant(1344056);
				pattern[QueueHelper.SearchFile(1344064)] = QueueHelper.ToggleAssistant(1344068);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378217), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter with the same order of steps as SelectDeployment: flag, length, first
		/// slot, second slot, attach, then construct.
		/// </summary>
		public static AssemblyDesigner DeployComponent {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344076) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344080)];
				pattern[QueueHelper.SearchFile(1344084)] = QueueHelper.ToggleAssistant(1344088);
				pattern[QueueHelper.SearchFile(1344096)] = QueueHelper.ToggleAssistant(1344100);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378244), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// Back to the BuildFile shape. The array is sized by lookup and then handed to BuildFile
		/// as a whole rather than written slot by slot.
		/// </summary>
		public static AssemblyDesigner SplitStream {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344108) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344112)];
				QueueHelper.BuildFile(pattern, 1344116);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378271), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter that differs from ShowAction only in its integer arguments.
		/// </summary>
		public static AssemblyDesigner SelectConnection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344149) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344153)];
				QueueHelper.BuildFile(pattern, 1344157);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378298), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. As in every getter here, nothing is caught, so an exception from any
		/// lookup propagates directly to the code reading the property.
		/// </summary>
		public static AssemblyDesigner OpenSelection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344190) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344194)];
				QueueHelper.BuildFile(pattern, 1344198);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378325), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Positions it does not write stay 0.0, so the array may be longer than
		/// the number of values actually set.
		/// </summary>
		public static AssemblyDesigner DeployPlugin {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344231) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344235)];
				pattern[QueueHelper.SearchFile(1344239)] = QueueHelper.ToggleAssistant(1344243);
				pattern[QueueHelper.SearchFile(1344251)] = QueueHelper.ToggleAssistant(1344255);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378352), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's steps with its own arguments.
		/// </summary>
		public static AssemblyDesigner ExtractSolution {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344263) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344267)];
				pattern[QueueHelper.SearchFile(1344271)] = QueueHelper.ToggleAssistant(1344275);
				pattern[QueueHelper.SearchFile(1344283)] = QueueHelper.ToggleAssistant(1344287);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378379), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. If both index lookups return the same position, the later
		/// ToggleAssistant value is the one that remains.
		/// </summary>
		public static AssemblyDesigner BatchBuildControl {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344295) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344299)];
				pattern[QueueHelper.SearchFile(1344303)] = QueueHelper.ToggleAssistant(1344307);
				pattern[QueueHelper.SearchFile(1344315)] = QueueHelper.ToggleAssistant(1344319);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378406), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Its lookups run once per read, so reading it repeatedly repeats every
		/// lookup.
		/// </summary>
		public static AssemblyDesigner OpenResource {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344327) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344331)];
				pattern[QueueHelper.SearchFile(1344335)] = QueueHelper.ToggleAssistant(1344339);
				pattern[QueueHelper.SearchFile(1344347)] = QueueHelper.ToggleAssistant(1344351);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378433), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. Arrays are reference types, so any writes BuildFile makes to the
		/// array it receives are what LoadOutline later sees.
		/// </summary>
		public static AssemblyDesigner ConnectContext {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344359) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344363)];
				QueueHelper.BuildFile(pattern, 1344367);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378460), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter matching ShowAction step for step.
		/// </summary>
		public static AssemblyDesigner UnregisterAssembly {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344400) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344404)];
				QueueHelper.BuildFile(pattern, 1344408);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378487), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. A size lookup of 0 still produces a designer, whose resolver simply
		/// receives an empty array.
		/// </summary>
		public static AssemblyDesigner ListTemplate {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344441) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344445)];
				QueueHelper.BuildFile(pattern, 1344449);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378514), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. The first write happens before the second, which matters only when
		/// both writes land on the same index.
		/// </summary>
		public static AssemblyDesigner InsertPlugin {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344482) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344486)];
				pattern[QueueHelper.SearchFile(1344490)] = QueueHelper.ToggleAssistant(1344494);
				pattern[QueueHelper.SearchFile(1344502)] = QueueHelper.ToggleAssistant(1344506);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378541), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. The index lookups must fall within the length from its size lookup,
		/// or the read throws.
		/// </summary>
		public static AssemblyDesigner FormatVector {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344514) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344518)];
				pattern[QueueHelper.SearchFile(1344522)] = QueueHelper.ToggleAssistant(1344526);
				pattern[QueueHelper.SearchFile(1344534)] = QueueHelper.ToggleAssistant(1344538);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378570), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner CloneDirectory {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344546) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344550)];
				pattern[QueueHelper.SearchFile(1344554)] = QueueHelper.ToggleAssistant(1344558);
				pattern[QueueHelper.SearchFile(1344566)] = QueueHelper.ToggleAssistant(1344570);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378599), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Each read produces a separate array, so slot values written for one
		/// result never leak into another.
		/// </summary>
		public static AssemblyDesigner UnregisterReference {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344578) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344582)];
				pattern[QueueHelper.SearchFile(1344586)] = QueueHelper.ToggleAssistant(1344590);
				pattern[QueueHelper.SearchFile(1344598)] = QueueHelper.ToggleAssistant(1344602);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378628), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner CheckEditor {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344610) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344614)];
				QueueHelper.BuildFile(pattern, 1344618);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378657), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. Its resolver flag depends only on its first lookup being non-zero.
		/// </summary>
		public static AssemblyDesigner FindBitmap {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344651) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344655)];
				QueueHelper.BuildFile(pattern, 1344659);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378686), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe with its own arguments.
		/// </summary>
		public static AssemblyDesigner UncheckTemplate {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344692) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344696)];
				QueueHelper.BuildFile(pattern, 1344700);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378715), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Its value lookups are not range-checked here, so whatever
		/// ToggleAssistant returns is stored as is.
		/// </summary>
		public static AssemblyDesigner PrintAssembly {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344733) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344737)];
				pattern[QueueHelper.SearchFile(1344741)] = QueueHelper.ToggleAssistant(1344745);
				pattern[QueueHelper.SearchFile(1344753)] = QueueHelper.ToggleAssistant(1344757);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378744), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner QuoteXmlFile {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344765) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344769)];
				pattern[QueueHelper.SearchFile(1344773)] = QueueHelper.ToggleAssistant(1344777);
				pattern[QueueHelper.SearchFile(1344785)] = QueueHelper.ToggleAssistant(1344789);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378771), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Its length lookup bounds both index lookups that follow.
		/// </summary>
		public static AssemblyDesigner ResolveAddin {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344797) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344801)];
				pattern[QueueHelper.SearchFile(1344805)] = QueueHelper.ToggleAssistant(1344809);
				pattern[QueueHelper.SearchFile(1344817)] = QueueHelper.ToggleAssistant(1344821);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378798), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order with its own arguments.
		/// </summary>
		public static AssemblyDesigner RebuildAspect {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344829) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344833)];
				pattern[QueueHelper.SearchFile(1344837)] = QueueHelper.ToggleAssistant(1344841);
				pattern[QueueHelper.SearchFile(1344849)] = QueueHelper.ToggleAssistant(1344853);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378825), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner PrintWindow {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344861) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344865)];
				QueueHelper.BuildFile(pattern, 1344869);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378852), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. The array is attached to the resolver only after BuildFile returns.
		/// </summary>
		public static AssemblyDesigner ReduceDialog {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344902) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344906)];
				QueueHelper.BuildFile(pattern, 1344910);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378879), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner UnregisterComponent {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344943) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344947)];
				QueueHelper.BuildFile(pattern, 1344951);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378906), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. The index for each write is looked up before the value stored there.
		/// </summary>
		public static AssemblyDesigner ListConnection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1344984) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1344988)];
				pattern[QueueHelper.SearchFile(1344992)] = QueueHelper.ToggleAssistant(1344996);
				pattern[QueueHelper.SearchFile(1345004)] = QueueHelper.ToggleAssistant(1345008);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378933), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner LoadVector {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345016) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345020)];
				pattern[QueueHelper.SearchFile(1345024)] = QueueHelper.ToggleAssistant(1345028);
				pattern[QueueHelper.SearchFile(1345036)] = QueueHelper.ToggleAssistant(1345040);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378960), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. A length result smaller than either index result makes the read
		/// throw.
		/// </summary>
		public static AssemblyDesigner RemoveContext {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345048) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345052)];
				pattern[QueueHelper.SearchFile(1345056)] = QueueHelper.ToggleAssistant(1345060);
				pattern[QueueHelper.SearchFile(1345068)] = QueueHelper.ToggleAssistant(1345072);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(378987), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner EditImage {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345080) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345084)];
				QueueHelper.BuildFile(pattern, 1345088);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379014), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. Like the rest, it returns a new instance on each read.
		/// </summary>
		public static AssemblyDesigner SearchOutline {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345121) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345125)];
				QueueHelper.BuildFile(pattern, 1345129);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379041), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner ViewBitmap {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345162) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345166)];
				QueueHelper.BuildFile(pattern, 1345170);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379068), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe with its own arguments.
		/// </summary>
		public static AssemblyDesigner ExtractDisk {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345203) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345207)];
				QueueHelper.BuildFile(pattern, 1345211);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379095), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner SplitSelection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345244) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345248)];
				pattern[QueueHelper.SearchFile(1345252)] = QueueHelper.ToggleAssistant(1345256);
				pattern[QueueHelper.SearchFile(1345264)] = QueueHelper.ToggleAssistant(1345268);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379122), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. Unwritten slots stay 0.0.
		/// </summary>
		public static AssemblyDesigner SplitConfig {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345276) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345280)];
				pattern[QueueHelper.SearchFile(1345284)] = QueueHelper.ToggleAssistant(1345288);
				pattern[QueueHelper.SearchFile(1345296)] = QueueHelper.ToggleAssistant(1345300);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379149), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner PublishOutline {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345308) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345312)];
				pattern[QueueHelper.SearchFile(1345316)] = QueueHelper.ToggleAssistant(1345320);
				pattern[QueueHelper.SearchFile(1345328)] = QueueHelper.ToggleAssistant(1345332);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379176), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter. If both index lookups agree, the second value wins.
		/// </summary>
		public static AssemblyDesigner PublishPage {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345340) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345344)];
				pattern[QueueHelper.SearchFile(1345348)] = QueueHelper.ToggleAssistant(1345352);
				pattern[QueueHelper.SearchFile(1345360)] = QueueHelper.ToggleAssistant(1345364);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379203), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner InsertOptions {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345372) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345376)];
				QueueHelper.BuildFile(pattern, 1345380);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379230), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner DeleteTemplate {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345413) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345417)];
				QueueHelper.BuildFile(pattern, 1345421);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379257), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe with its own arguments.
		/// </summary>
		public static AssemblyDesigner QuoteSymbol {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345454) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345458)];
				QueueHelper.BuildFile(pattern, 1345462);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379284), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// This is the only getter here that writes a single slot. Every position except the one
		/// looked up keeps 0.0.
		/// </summary>
		public static AssemblyDesigner CloseActivator {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345495) != 0);
				// The length only has to exceed the one index written next. For example, a length
				// of 1 allows index 0 alone, and a length of 0 makes the write throw.
				double[] pattern = new double[QueueHelper.SearchFile(1345499)];
				// With one write there is no overwrite case. For a length of 2, an index of 1 and
				// a value of 3.0, the array becomes {0, 3.0}.
				pattern[QueueHelper.SearchFile(1345503)] = QueueHelper.ToggleAssistant(1345507);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379311), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order.
		/// </summary>
		public static AssemblyDesigner FormatIcon {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345515) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345519)];
				pattern[QueueHelper.SearchFile(1345523)] = QueueHelper.ToggleAssistant(1345527);
				pattern[QueueHelper.SearchFile(1345535)] = QueueHelper.ToggleAssistant(1345539);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379338), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A two-slot getter following SelectDeployment's order with its own arguments.
		/// </summary>
		public static AssemblyDesigner CloseSelection {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345547) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345551)];
				pattern[QueueHelper.SearchFile(1345555)] = QueueHelper.ToggleAssistant(1345559);
				pattern[QueueHelper.SearchFile(1345567)] = QueueHelper.ToggleAssistant(1345571);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379365), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner TestProject {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345579) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345583)];
				QueueHelper.BuildFile(pattern, 1345587);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379392), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter following ShowAction's recipe.
		/// </summary>
		public static AssemblyDesigner SavePackage {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345620) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345624)];
				QueueHelper.BuildFile(pattern, 1345628);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379419), DisableAddin = resolver });
			}
		}
		/// <summary>
		/// A BuildFile getter. Like every getter in the catalogue, it returns a fresh designer
		/// built from its own lookups.
		/// </summary>
		public static AssemblyDesigner DisconnectOutline {
			get {
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345661) != 0);
				double[] pattern = new double[QueueHelper.SearchFile(1345665)];
				QueueHelper.BuildFile(pattern, 1345669);
				resolver.LoadOutline = pattern;
				return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(379446), DisableAddin = resolver });
			}
		}
	} // type: AssemblyDesigner
} // namespace GARSALIX.Applications.PDFXplorer
