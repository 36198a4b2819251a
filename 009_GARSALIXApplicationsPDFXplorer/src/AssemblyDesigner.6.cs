/*
 * Supplies a set of preconfigured AssemblyDesigner instances, one per static property, each built
 * from values looked up through QueueHelper and LineManager by integer key. Every getter follows
 * one chain. It builds a DockingPaneResolver whose flag is a lookup compared with zero, allocates
 * a double array of looked-up length and fills it. It then assigns the array as the resolver's
 * LoadOutline, puts the resolver and a resource from LineManager.ExtractControl into a new
 * IconSettings, and passes those settings to the constructor. The array is filled in one of two
 * ways: either two indexed writes whose positions come from SearchFile and whose values come from
 * ToggleAssistant, or a single hand-off to QueueHelper.BuildFile. No field or cache is kept, so
 * each read of a property runs the whole chain again and returns a new object.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public partial class AssemblyDesigner : MenuItemFactory {
        /// <summary>
        /// Each read returns a newly built designer, so two reads of ViewOptions give two different
        /// instances, and a change made to one is not seen through the next read.
        /// </summary>
        public static AssemblyDesigner ViewOptions {
            get {
                // The lookup result becomes the resolver's flag by comparison with zero: 0 yields
                // false, and any other value, negative ones included, yields true.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347378) != 0);
                // The length comes from a lookup. A result of 0 gives an empty array, so the
                // indexed writes below throw IndexOutOfRangeException. A negative result makes the
                // allocation itself throw OverflowException.
                double[] outline = new double[QueueHelper.SearchFile(1347382)];
                // By C# evaluation order, the index is looked up before the value. Slots that are
                // not written keep 0.0; with a length of 3 and indexes 0 and 2, slot 1 stays 0.0.
                outline[QueueHelper.SearchFile(1347386)] = QueueHelper.ToggleAssistant(1347390);
                // If this index equals the one above, this write overwrites the first value. With
                // indexes 1 and 1, only slot 1 differs from 0.0, and it holds the second value.
                outline[QueueHelper.SearchFile(1347398)] = QueueHelper.ToggleAssistant(1347402);
                // The array is complete before it is handed over, so whatever the LoadOutline
                // setter does with it already sees both written values.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // Each property in this file passes its own key to ExtractControl; the keys grow
                // down the file and none repeats.
                settings.ChangeResource = LineManager.ExtractControl(380814);
                // The resolver reaches the designer only through this settings property; the
                // getter keeps no other reference to it once it returns.
                settings.DisableAddin = resolver;
                // Both settings properties are assigned before the constructor is called, so the
                // constructor receives a fully populated IconSettings.
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Same steps as ViewOptions with other keys. The code is repeated rather than shared, so
        /// editing one getter leaves the others unchanged.
        /// </summary>
        public static AssemblyDesigner EditAspect {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347410) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347414)];
                // Positions are lookup results, not fixed numbers, so which two slots receive
                // values depends wholly on what SearchFile returns for these keys.
                outline[QueueHelper.SearchFile(1347418)] = QueueHelper.ToggleAssistant(1347422);
                outline[QueueHelper.SearchFile(1347430)] = QueueHelper.ToggleAssistant(1347434);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380843);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Fills its outline differently from the two properties above: the array goes to
        /// QueueHelper.BuildFile instead of being written slot by slot in the getter.
        /// </summary>
        public static AssemblyDesigner RemoveConfig {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347442) != 0);
                // The size is settled here. The array is passed to BuildFile without ref, so
                // outline still refers to this same array afterwards, and its length cannot
                // change.
                double[] outline = new double[QueueHelper.SearchFile(1347446)];
                // Nothing in this getter writes an element, so any slot that BuildFile does not
                // set holds 0.0. A length of 0 raises no error in this getter, because the getter
                // never indexes the array.
                QueueHelper.BuildFile(outline, 1347450);
                // The array is assigned only after BuildFile returns, so the resolver gets it as
                // BuildFile left it. If BuildFile throws, the exception leaves this getter and no
                // designer is created.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380872);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Uses the BuildFile recipe of RemoveConfig; only the keys for the flag, the length, the
        /// fill and the resource differ.
        /// </summary>
        public static AssemblyDesigner AddLine {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347483) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347487)];
                // BuildFile receives both the array and a key, so the contents depend on that key
                // as well as on the length chosen on the line above.
                QueueHelper.BuildFile(outline, 1347491);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380901);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Another BuildFile-filled designer; apart from its keys, it matches AddLine step for
        /// step.
        /// </summary>
        public static AssemblyDesigner UpdateActivity {
            get {
                // A nonzero lookup such as 1 or -1 sets the flag to true; only an exact 0 sets it
                // to false.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347524) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347528)];
                QueueHelper.BuildFile(outline, 1347532);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380930);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Returns to the two explicit writes. Counting the flag, the length and two index-value
        /// pairs, each read makes six QueueHelper calls.
        /// </summary>
        public static AssemblyDesigner RemoveReference {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347565) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347569)];
                // Reading this property twice repeats all six lookups, because the resulting array
                // is not kept between reads.
                outline[QueueHelper.SearchFile(1347573)] = QueueHelper.ToggleAssistant(1347577);
                outline[QueueHelper.SearchFile(1347585)] = QueueHelper.ToggleAssistant(1347589);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380959);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer. The flag is fixed when the resolver is constructed, and this getter
        /// never changes it afterwards.
        /// </summary>
        public static AssemblyDesigner UncheckActivity {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347597) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347601)];
                // The first write always happens before the second, so if its index is out of
                // range, the second write is never reached and the exception leaves the getter.
                outline[QueueHelper.SearchFile(1347605)] = QueueHelper.ToggleAssistant(1347609);
                outline[QueueHelper.SearchFile(1347617)] = QueueHelper.ToggleAssistant(1347621);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380988);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer. Worked case: a length of 2 with index lookups 0 and 1 fills both
        /// slots. A length of 1 with the same indexes throws on the second write.
        /// </summary>
        public static AssemblyDesigner TestTemplate {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347629) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347633)];
                outline[QueueHelper.SearchFile(1347637)] = QueueHelper.ToggleAssistant(1347641);
                // Once this write completes, the array holds its final contents; nothing later in
                // the getter touches its elements.
                outline[QueueHelper.SearchFile(1347649)] = QueueHelper.ToggleAssistant(1347653);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381017);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, built the same way as TestTemplate but with its own keys.
        /// </summary>
        public static AssemblyDesigner DisconnectPane {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347661) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347665)];
                // Each index is checked against the length allocated on the line above, so every
                // index lookup must return a value from 0 to the length minus 1.
                outline[QueueHelper.SearchFile(1347669)] = QueueHelper.ToggleAssistant(1347673);
                outline[QueueHelper.SearchFile(1347681)] = QueueHelper.ToggleAssistant(1347685);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381046);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Filled through BuildFile, like RemoveConfig. The key passed to BuildFile differs from
        /// the keys used for the flag and the length.
        /// </summary>
        public static AssemblyDesigner ProcessStub {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347693) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347697)];
                // The outline is handed over untouched, all 0.0, so BuildFile starts from a zeroed
                // array of the looked-up size.
                QueueHelper.BuildFile(outline, 1347701);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381075);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer whose structure matches ProcessStub.
        /// </summary>
        public static AssemblyDesigner ExtractBitmap {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347734) != 0);
                // A negative length here throws OverflowException before BuildFile is ever called.
                double[] outline = new double[QueueHelper.SearchFile(1347738)];
                QueueHelper.BuildFile(outline, 1347742);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381104);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer. Like the others of this kind, it makes three QueueHelper calls per
        /// read: one for the flag, one for the length and BuildFile itself.
        /// </summary>
        public static AssemblyDesigner DisconnectView {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347775) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347779)];
                QueueHelper.BuildFile(outline, 1347783);
                // The same array object that BuildFile filled is the one this assignment passes
                // on.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381133);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer. Unlike the BuildFile ones, it chooses both outline values directly
        /// in this getter.
        /// </summary>
        public static AssemblyDesigner AttachDatabase {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347816) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347820)];
                outline[QueueHelper.SearchFile(1347824)] = QueueHelper.ToggleAssistant(1347828);
                outline[QueueHelper.SearchFile(1347836)] = QueueHelper.ToggleAssistant(1347840);
                // Slots beyond the two written indexes keep 0.0 when the looked-up length exceeds
                // 2; with a length of 4 and indexes 0 and 1, slots 2 and 3 are 0.0.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381162);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner OpenBuilder {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347848) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347852)];
                // The element type is double, so each value from ToggleAssistant is stored as a
                // double in the chosen slot.
                outline[QueueHelper.SearchFile(1347856)] = QueueHelper.ToggleAssistant(1347860);
                outline[QueueHelper.SearchFile(1347868)] = QueueHelper.ToggleAssistant(1347872);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381191);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer. No object is shared with OpenBuilder; only the sequence of steps is
        /// the same.
        /// </summary>
        public static AssemblyDesigner ViewConfig {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347880) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347884)];
                outline[QueueHelper.SearchFile(1347888)] = QueueHelper.ToggleAssistant(1347892);
                outline[QueueHelper.SearchFile(1347900)] = QueueHelper.ToggleAssistant(1347904);
                // This assignment comes after both writes, so a failure in either write ends the
                // getter with that exception before the resolver receives an outline.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381220);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the last of a run of four before the pattern switches back to
        /// BuildFile.
        /// </summary>
        public static AssemblyDesigner BatchBuildPath {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347912) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347916)];
                // Every QueueHelper call here takes a literal key, and the getter has no
                // parameters, so the slot positions do not depend on anything passed in by the
                // caller.
                outline[QueueHelper.SearchFile(1347920)] = QueueHelper.ToggleAssistant(1347924);
                outline[QueueHelper.SearchFile(1347932)] = QueueHelper.ToggleAssistant(1347936);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381249);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the first of three in a row.
        /// </summary>
        public static AssemblyDesigner SortDomain {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347944) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347948)];
                // BuildFile's return value, if it has one, is not used; only its effect on the
                // array passed in matters here.
                QueueHelper.BuildFile(outline, 1347952);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381278);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner RemoveWindow {
            get {
                // The flag and the length are looked up separately. A flag of false does not stop
                // the array from being allocated and filled in this getter.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347985) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347989)];
                QueueHelper.BuildFile(outline, 1347993);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381307);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the last of the three.
        /// </summary>
        public static AssemblyDesigner FormatToolbar {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348026) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348030)];
                QueueHelper.BuildFile(outline, 1348034);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // ChangeResource is assigned before DisableAddin, but neither assignment reads the
                // other in this getter.
                settings.ChangeResource = LineManager.ExtractControl(381336);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the first of a run of five.
        /// </summary>
        public static AssemblyDesigner CleanQueue {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348067) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348071)];
                // Each index lookup runs before its matching value lookup, so QueueHelper sees the
                // calls alternate between index and value.
                outline[QueueHelper.SearchFile(1348075)] = QueueHelper.ToggleAssistant(1348079);
                outline[QueueHelper.SearchFile(1348087)] = QueueHelper.ToggleAssistant(1348091);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381365);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner EditStub {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348099) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348103)];
                outline[QueueHelper.SearchFile(1348107)] = QueueHelper.ToggleAssistant(1348111);
                outline[QueueHelper.SearchFile(1348119)] = QueueHelper.ToggleAssistant(1348123);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // The resource lookup runs only after the outline is filled, so a failure in
                // either write means ExtractControl is not called on that read.
                settings.ChangeResource = LineManager.ExtractControl(381392);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer; apart from the keys, it has the same six QueueHelper calls and two
        /// settings assignments as EditStub.
        /// </summary>
        public static AssemblyDesigner DisconnectEditor {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348131) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348135)];
                // With a looked-up length of 5 and indexes 3 and 4, slots 0 to 2 remain 0.0 when
                // the resolver receives the array.
                outline[QueueHelper.SearchFile(1348139)] = QueueHelper.ToggleAssistant(1348143);
                outline[QueueHelper.SearchFile(1348151)] = QueueHelper.ToggleAssistant(1348155);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381419);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner UpdateImage {
            get {
                // Any nonzero lookup gives true; a maintainer who needs a specific nonzero value
                // has to read it from SearchFile directly, because this comparison discards it.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348163) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348167)];
                outline[QueueHelper.SearchFile(1348171)] = QueueHelper.ToggleAssistant(1348175);
                outline[QueueHelper.SearchFile(1348183)] = QueueHelper.ToggleAssistant(1348187);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381446);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, closing the run of five.
        /// </summary>
        public static AssemblyDesigner CheckActivity {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348195) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348199)];
                outline[QueueHelper.SearchFile(1348203)] = QueueHelper.ToggleAssistant(1348207);
                // If this index matches the earlier one, only the second value survives in that
                // slot, as in the duplicate case described for ViewOptions.
                outline[QueueHelper.SearchFile(1348215)] = QueueHelper.ToggleAssistant(1348219);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381473);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the first of two in a row.
        /// </summary>
        public static AssemblyDesigner CloseIcon {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348227) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348231)];
                // Only this call decides the outline contents; removing it would leave every slot
                // at 0.0.
                QueueHelper.BuildFile(outline, 1348235);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381500);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner ToggleVector {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348268) != 0);
                // The length decides how many doubles BuildFile can work with; it cannot grow the
                // array it is given.
                double[] outline = new double[QueueHelper.SearchFile(1348272)];
                QueueHelper.BuildFile(outline, 1348276);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381527);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the first of a run of four.
        /// </summary>
        public static AssemblyDesigner RemovePlugin {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348309) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348313)];
                // Each write replaces the 0.0 that the allocation left in that slot.
                outline[QueueHelper.SearchFile(1348317)] = QueueHelper.ToggleAssistant(1348321);
                outline[QueueHelper.SearchFile(1348329)] = QueueHelper.ToggleAssistant(1348333);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381554);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner TestFile {
            get {
                // The resolver is constructed with its flag before any outline exists; the outline
                // is attached only later, through LoadOutline.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348341) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348345)];
                outline[QueueHelper.SearchFile(1348349)] = QueueHelper.ToggleAssistant(1348353);
                outline[QueueHelper.SearchFile(1348361)] = QueueHelper.ToggleAssistant(1348365);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381583);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner PublishConnection {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348373) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348377)];
                outline[QueueHelper.SearchFile(1348381)] = QueueHelper.ToggleAssistant(1348385);
                outline[QueueHelper.SearchFile(1348393)] = QueueHelper.ToggleAssistant(1348397);
                // Only the filled array is assigned; the lookup keys themselves are not passed on
                // to the resolver.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381612);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, closing the run of four.
        /// </summary>
        public static AssemblyDesigner LoadDrive {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348405) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348409)];
                outline[QueueHelper.SearchFile(1348413)] = QueueHelper.ToggleAssistant(1348417);
                outline[QueueHelper.SearchFile(1348425)] = QueueHelper.ToggleAssistant(1348429);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // The settings object is new on each read, so setting its properties here never
                // affects a designer returned by an earlier read.
                settings.ChangeResource = LineManager.ExtractControl(381641);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the first of two in a row.
        /// </summary>
        public static AssemblyDesigner FindNetwork {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348437) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348441)];
                // BuildFile is called after the length lookup, so the array it receives already
                // has its final size.
                QueueHelper.BuildFile(outline, 1348445);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381670);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner ResolveActivity {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348478) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348482)];
                QueueHelper.BuildFile(outline, 1348486);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // The resource key is unrelated to the QueueHelper keys in this getter; the
                // resource and the resolver come from separate lookups.
                settings.ChangeResource = LineManager.ExtractControl(381699);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the first of a run of three.
        /// </summary>
        public static AssemblyDesigner AttachMenuItem {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348519) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348523)];
                // A length of 1 with index lookups 0 and 0 completes without error; the second
                // value then overwrites the first in slot 0.
                outline[QueueHelper.SearchFile(1348527)] = QueueHelper.ToggleAssistant(1348531);
                outline[QueueHelper.SearchFile(1348539)] = QueueHelper.ToggleAssistant(1348543);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381728);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner PublishStub {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348551) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348555)];
                outline[QueueHelper.SearchFile(1348559)] = QueueHelper.ToggleAssistant(1348563);
                // Both writes go to the same array allocated above; no second array is created in
                // this getter.
                outline[QueueHelper.SearchFile(1348571)] = QueueHelper.ToggleAssistant(1348575);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381755);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, closing the run of three.
        /// </summary>
        public static AssemblyDesigner EditView {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348583) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348587)];
                outline[QueueHelper.SearchFile(1348591)] = QueueHelper.ToggleAssistant(1348595);
                outline[QueueHelper.SearchFile(1348603)] = QueueHelper.ToggleAssistant(1348607);
                // Assigning after the writes means the resolver never sees a half-filled outline
                // from this getter.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381782);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the first of a run of four.
        /// </summary>
        public static AssemblyDesigner DetachIcon {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348615) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348619)];
                // With a length of 0, BuildFile receives an empty array, which this getter accepts
                // without error.
                QueueHelper.BuildFile(outline, 1348623);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381809);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner PublishToolbox {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348656) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348660)];
                // The array passed here is the only one created in this getter, and it is the one
                // later assigned to LoadOutline.
                QueueHelper.BuildFile(outline, 1348664);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381836);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner DeployToolbox {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348697) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348701)];
                QueueHelper.BuildFile(outline, 1348705);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // The resource lookup runs only once the resolver is ready, so an exception from
                // BuildFile skips it.
                settings.ChangeResource = LineManager.ExtractControl(381863);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, closing the run of four.
        /// </summary>
        public static AssemblyDesigner FormatView {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348738) != 0);
                // A negative length stops the read at allocation, before BuildFile, the resource
                // lookup or the constructor run.
                double[] outline = new double[QueueHelper.SearchFile(1348742)];
                QueueHelper.BuildFile(outline, 1348746);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381890);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the first of a run of three.
        /// </summary>
        public static AssemblyDesigner HideDevice {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348779) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348783)];
                // The index and value for this slot come from two different keys, looked up one
                // after the other.
                outline[QueueHelper.SearchFile(1348787)] = QueueHelper.ToggleAssistant(1348791);
                outline[QueueHelper.SearchFile(1348799)] = QueueHelper.ToggleAssistant(1348803);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381917);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner FormatSolution {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348811) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348815)];
                // An index equal to the length is already out of range; with a length of 2, only 0
                // and 1 are accepted.
                outline[QueueHelper.SearchFile(1348819)] = QueueHelper.ToggleAssistant(1348823);
                outline[QueueHelper.SearchFile(1348831)] = QueueHelper.ToggleAssistant(1348835);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381946);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, closing the run of three.
        /// </summary>
        public static AssemblyDesigner UpdateXmlFile {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348843) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348847)];
                outline[QueueHelper.SearchFile(1348851)] = QueueHelper.ToggleAssistant(1348855);
                outline[QueueHelper.SearchFile(1348863)] = QueueHelper.ToggleAssistant(1348867);
                // The resolver keeps whatever LoadOutline stores; this getter does not touch the
                // array again after this line.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(381975);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, the first of a run of four.
        /// </summary>
        public static AssemblyDesigner ConnectProject {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348875) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348879)];
                // Slots that BuildFile does not write keep 0.0, because nothing else in this
                // getter writes them.
                QueueHelper.BuildFile(outline, 1348883);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382004);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner LoadDialog {
            get {
                // The flag is decided before the array exists, so the array's size or contents
                // cannot influence it.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348916) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348920)];
                QueueHelper.BuildFile(outline, 1348924);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382033);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer with its own keys.
        /// </summary>
        public static AssemblyDesigner ExtractAssembly {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348957) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1348961)];
                // An exception here propagates out of the property read, so callers of
                // ExtractAssembly see it directly.
                QueueHelper.BuildFile(outline, 1348965);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382062);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// BuildFile designer, closing the run of four.
        /// </summary>
        public static AssemblyDesigner CopyAction {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1348998) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1349002)];
                QueueHelper.BuildFile(outline, 1349006);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                // The resource is stored on the settings before the resolver is, matching the
                // order used by every property in this file.
                settings.ChangeResource = LineManager.ExtractControl(382091);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the first of a run of four that ends the file.
        /// </summary>
        public static AssemblyDesigner CopyMethod {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1349039) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1349043)];
                // The position comes from SearchFile and the stored number from ToggleAssistant;
                // swapping which helper supplies which would change both the slot and the value.
                outline[QueueHelper.SearchFile(1349047)] = QueueHelper.ToggleAssistant(1349051);
                outline[QueueHelper.SearchFile(1349059)] = QueueHelper.ToggleAssistant(1349063);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382120);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner RebuildOptions {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1349071) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1349075)];
                // With a length of 3 and indexes 2 and 0, slot 1 keeps 0.0 and the write order
                // does not matter, because the slots differ.
                outline[QueueHelper.SearchFile(1349079)] = QueueHelper.ToggleAssistant(1349083);
                outline[QueueHelper.SearchFile(1349091)] = QueueHelper.ToggleAssistant(1349095);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382149);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer with its own keys.
        /// </summary>
        public static AssemblyDesigner RebuildMethod {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1349103) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1349107)];
                outline[QueueHelper.SearchFile(1349111)] = QueueHelper.ToggleAssistant(1349115);
                outline[QueueHelper.SearchFile(1349123)] = QueueHelper.ToggleAssistant(1349127);
                // Once attached, the array is reachable only through the resolver, which is in
                // turn reachable only through the settings.
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382178);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write designer, the last property; like the others, it builds a new designer on
        /// every read.
        /// </summary>
        public static AssemblyDesigner AttachNetwork {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1349135) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1349139)];
                outline[QueueHelper.SearchFile(1349143)] = QueueHelper.ToggleAssistant(1349147);
                outline[QueueHelper.SearchFile(1349155)] = QueueHelper.ToggleAssistant(1349159);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(382207);
                settings.DisableAddin = resolver;
                // The constructor receives the settings object itself. This getter keeps no copy,
                // so the returned designer is the only holder of these objects that the getter
                // creates.
                return new AssemblyDesigner(settings);
            }
        }
    }
}
