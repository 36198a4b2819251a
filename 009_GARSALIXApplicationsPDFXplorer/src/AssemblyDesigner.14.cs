/*
 * Builds preset AssemblyDesigner instances on demand. Each static property getter creates a
 * DockingPaneResolver whose flag comes from comparing a QueueHelper.SearchFile result with zero.
 * It then allocates a double array sized by another SearchFile result, fills it, and assigns it to
 * the resolver's LoadOutline. Finally it passes the resolver, with a LineManager.ExtractControl
 * result, inside a new IconSettings to the AssemblyDesigner constructor. Most getters fill the
 * array through QueueHelper.BuildFile; some instead write two slots at SearchFile indices with
 * values from QueueHelper.ToggleAssistant. No getter caches its result or assigns fields, so each
 * read repeats its helper calls and returns a new object.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Every read runs the full build again and returns a new AssemblyDesigner, so two reads of
        /// this property give two separate objects; a caller that wants one shared instance has to
        /// keep the first result itself. This getter uses the two-slot fill rather than BuildFile.
        /// </summary>
        public static AssemblyDesigner DisconnectDirectory
        {
            get
            {
                // The resolver's constructor flag is true for any nonzero SearchFile result and
                // false only for zero: for example 0 gives false, while 1, 7 and -1 all give true.
                // This is the first helper call in the getter, so any effects it has come before
                // every other lookup.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1364919) != 0);
                // The array length is whatever SearchFile returns here, and C# zero-fills a new
                // double array, so every slot starts at 0.0. A negative result makes the
                // allocation throw OverflowException. A result of 0 gives an empty array, on which
                // the indexed writes below throw IndexOutOfRangeException.
                double[] outline = new double[QueueHelper.SearchFile(1364923)];
                // C# evaluates the index lookup before the ToggleAssistant call, then stores the
                // value. The index must lie in 0..length-1. With length 4 and indices 0 and 2,
                // slots 1 and 3 keep their 0.0 default and are passed on unchanged.
                outline[QueueHelper.SearchFile(1364927)] = QueueHelper.ToggleAssistant(1364931);
                // Second slot write. If this index comes back equal to the one above, this value
                // replaces the first, and only one slot ends up non-default.
                outline[QueueHelper.SearchFile(1364939)] = QueueHelper.ToggleAssistant(1364943);
                // The array is filled completely before it is handed over, so the resolver
                // receives the final values whether LoadOutline keeps the reference or copies the
                // contents. Moving this line above the writes would give the same result only if
                // the setter keeps the reference.
                resolver.LoadOutline = outline;
                // In the object initializer, ChangeResource is assigned before DisableAddin, and
                // both are set on the IconSettings before it reaches the AssemblyDesigner
                // constructor, so that constructor sees both values. ExtractControl is therefore
                // the last helper call in the getter.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394346), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Uses the BuildFile fill instead of indexed writes. The getter decides only the array
        /// length; which slots receive values is left to QueueHelper.BuildFile and the numeric
        /// argument passed alongside the array.
        /// </summary>
        public static AssemblyDesigner SplitXmlFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1364951) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1364955)];
                // Arrays are reference types, so any element writes BuildFile makes land in this
                // same outline array. The parameter is not passed by ref, so BuildFile cannot swap
                // in a different array for the resolver to receive.
                QueueHelper.BuildFile(outline, 1364959);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394375), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Same build as SplitXmlFile with its own numeric arguments. No getter reads another, so
        /// changing one property's arguments affects no other property in this file.
        /// </summary>
        public static AssemblyDesigner PublishStream
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1364992) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1364996)];
                QueueHelper.BuildFile(outline, 1365000);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394402), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// None of these getters has a try/catch. An exception from SearchFile, BuildFile,
        /// ExtractControl, the array allocation or a constructor propagates to whoever reads the
        /// property, and no AssemblyDesigner is returned.
        /// </summary>
        public static AssemblyDesigner ConnectClient
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365033) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365037)];
                QueueHelper.BuildFile(outline, 1365041);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394429), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// All working values are locals, so the getter itself keeps nothing between calls or
        /// across threads. Any shared state would have to sit in the helpers or constructors it
        /// calls.
        /// </summary>
        public static AssemblyDesigner RemoveTextFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365074) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365078)];
                QueueHelper.BuildFile(outline, 1365082);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394456), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Helper calls run in a fixed order: flag lookup, length lookup, BuildFile, then
        /// ExtractControl. Keeping this order preserves the same sequence of calls on every read of
        /// the property.
        /// </summary>
        public static AssemblyDesigner TestAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365115) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365119)];
                QueueHelper.BuildFile(outline, 1365123);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394483), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// The resolver is created before the array, so its flag is fixed at construction;
        /// LoadOutline is the only value this getter sets on it afterwards.
        /// </summary>
        public static AssemblyDesigner CopyToolbox
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365156) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365160)];
                QueueHelper.BuildFile(outline, 1365164);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394510), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Uses the two-slot fill, like DisconnectDirectory. The same pattern recurs in
        /// AllocateResource, ShowAspect, LoadAssistant, ConnectComponent, ExtractActivator and
        /// LoadPackage, so a change to how those slots are written has to be repeated in each of
        /// them.
        /// </summary>
        public static AssemblyDesigner OpenWindow
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365197) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365201)];
                // As in DisconnectDirectory, the index from SearchFile must be below the length
                // from the line above. Otherwise the store throws IndexOutOfRangeException before
                // the resolver receives any array.
                outline[QueueHelper.SearchFile(1365205)] = QueueHelper.ToggleAssistant(1365209);
                outline[QueueHelper.SearchFile(1365217)] = QueueHelper.ToggleAssistant(1365221);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394537), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner CleanSymbol
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365229) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365233)];
                QueueHelper.BuildFile(outline, 1365237);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394564), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner RegisterVector
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365270) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365274)];
                QueueHelper.BuildFile(outline, 1365278);
                resolver.LoadOutline = outline;
                // The ExtractControl argument differs for each property in this file, as do the
                // QueueHelper arguments. Each getter therefore builds its AssemblyDesigner from
                // its own set of inputs.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394593), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ExitDirectory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365311) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365315)];
                QueueHelper.BuildFile(outline, 1365319);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394622), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ToggleDrive
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365352) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365356)];
                QueueHelper.BuildFile(outline, 1365360);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394651), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner FreeRegistry
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365393) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365397)];
                QueueHelper.BuildFile(outline, 1365401);
                resolver.LoadOutline = outline;
                // The resolver and IconSettings are new on each read, so changes made to them
                // through one returned object do not reach the objects built by a later read.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394680), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner DeployBuilder
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365434) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365438)];
                QueueHelper.BuildFile(outline, 1365442);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394709), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ResolveProject
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365475) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365479)];
                QueueHelper.BuildFile(outline, 1365483);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394738), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// These are public static members, so renaming one, such as this property, means updating
        /// every caller that reads it by that name.
        /// </summary>
        public static AssemblyDesigner OrderPciture
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365516) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365520)];
                QueueHelper.BuildFile(outline, 1365524);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394767), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ViewClient
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365557) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365561)];
                QueueHelper.BuildFile(outline, 1365565);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394796), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner RemoveAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365598) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365602)];
                QueueHelper.BuildFile(outline, 1365606);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394825), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ResolveAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365639) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365643)];
                QueueHelper.BuildFile(outline, 1365647);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394854), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// The boolean is computed inline from the comparison with zero and stored nowhere else;
        /// the resolver is the only object that keeps it.
        /// </summary>
        public static AssemblyDesigner PrintBuilder
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365680) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365684)];
                QueueHelper.BuildFile(outline, 1365688);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394883), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ChangeDevice
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365721) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365725)];
                QueueHelper.BuildFile(outline, 1365729);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394912), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ResolveAssistant
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365762) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365766)];
                QueueHelper.BuildFile(outline, 1365770);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394941), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner FreeImage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365803) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365807)];
                QueueHelper.BuildFile(outline, 1365811);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394970), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// The array length is settled before BuildFile runs. C# arrays cannot be resized, so
        /// BuildFile works within exactly the length this getter allocated.
        /// </summary>
        public static AssemblyDesigner CheckTreeNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365844) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365848)];
                QueueHelper.BuildFile(outline, 1365852);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(394997), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner DetachAssembly
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365885) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365889)];
                QueueHelper.BuildFile(outline, 1365893);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395024), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ChangeAssistant
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365926) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365930)];
                QueueHelper.BuildFile(outline, 1365934);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395051), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ChangeImage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1365967) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1365971)];
                QueueHelper.BuildFile(outline, 1365975);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395078), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Slots that BuildFile does not write keep the 0.0 default from allocation, so the
        /// resolver can receive a mix of written values and zeros.
        /// </summary>
        public static AssemblyDesigner RebuildNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366008) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366012)];
                QueueHelper.BuildFile(outline, 1366016);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395105), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner PrintDatabase
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366049) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366053)];
                QueueHelper.BuildFile(outline, 1366057);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395132), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner AttachDevice
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366090) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366094)];
                QueueHelper.BuildFile(outline, 1366098);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395159), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ConnectPath
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366131) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366135)];
                QueueHelper.BuildFile(outline, 1366139);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395188), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Each read costs one new resolver, one new array, one new IconSettings and one new
        /// AssemblyDesigner, plus four helper calls: two SearchFile lookups, BuildFile and
        /// ExtractControl. Code that reads the property repeatedly pays this cost every time.
        /// </summary>
        public static AssemblyDesigner OrderNetwork
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366172) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366176)];
                QueueHelper.BuildFile(outline, 1366180);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395217), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner SaveEditor
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366213) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366217)];
                QueueHelper.BuildFile(outline, 1366221);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395246), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner HideActivator
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366254) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366258)];
                QueueHelper.BuildFile(outline, 1366262);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395275), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner BuildTemplate
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366295) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366299)];
                QueueHelper.BuildFile(outline, 1366303);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395304), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ExitCondition
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366336) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366340)];
                QueueHelper.BuildFile(outline, 1366344);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395333), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner SortReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366377) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366381)];
                QueueHelper.BuildFile(outline, 1366385);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395362), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner FindDrive
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366418) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366422)];
                QueueHelper.BuildFile(outline, 1366426);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395389), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner SelectContext
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366459) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366463)];
                QueueHelper.BuildFile(outline, 1366467);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395416), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// This is the last getter before the run of two-slot getters. From AllocateResource
        /// through LoadAssistant, the array is filled by direct writes instead of BuildFile.
        /// </summary>
        public static AssemblyDesigner ProcessProject
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366500) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366504)];
                QueueHelper.BuildFile(outline, 1366508);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395443), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// The two-slot fill makes seven helper calls per read: four SearchFile lookups (flag,
        /// length and two indices), two ToggleAssistant values and the ExtractControl call. The
        /// BuildFile getters make four.
        /// </summary>
        public static AssemblyDesigner AllocateResource
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366541) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366545)];
                // If the line above returns a length of 0, this first write already throws, so the
                // resolver never receives that array. With a length of 1, both indices must be 0,
                // and the second write overwrites the first.
                outline[QueueHelper.SearchFile(1366549)] = QueueHelper.ToggleAssistant(1366553);
                outline[QueueHelper.SearchFile(1366561)] = QueueHelper.ToggleAssistant(1366565);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395470), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ShowAspect
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366573) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366577)];
                // ToggleAssistant's result is stored in a double slot, so it must be a double or
                // convert to one implicitly; the getter writes it exactly as returned.
                outline[QueueHelper.SearchFile(1366581)] = QueueHelper.ToggleAssistant(1366585);
                outline[QueueHelper.SearchFile(1366593)] = QueueHelper.ToggleAssistant(1366597);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395497), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner LoadAssistant
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366605) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366609)];
                // The two writes are separate statements, so if the second index is out of range,
                // the first slot has already been written. The array is local and is dropped with
                // the exception, so no partly filled array reaches a resolver.
                outline[QueueHelper.SearchFile(1366613)] = QueueHelper.ToggleAssistant(1366617);
                outline[QueueHelper.SearchFile(1366625)] = QueueHelper.ToggleAssistant(1366629);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395524), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner QuoteTextFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366637) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366641)];
                // Back to the BuildFile fill; each getter from here through FormatResource follows
                // that pattern.
                QueueHelper.BuildFile(outline, 1366645);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395551), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner EditForm
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366678) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366682)];
                QueueHelper.BuildFile(outline, 1366686);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395580), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner InsertAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366719) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366723)];
                // Any return value from BuildFile is ignored; only its effect on the array's
                // elements reaches the resolver.
                QueueHelper.BuildFile(outline, 1366727);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395609), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ProcessAspect
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366760) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366764)];
                QueueHelper.BuildFile(outline, 1366768);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395638), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ToggleView
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366801) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366805)];
                QueueHelper.BuildFile(outline, 1366809);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395667), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner PublishMenuItem
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366842) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366846)];
                QueueHelper.BuildFile(outline, 1366850);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395696), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner FormatReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366883) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366887)];
                QueueHelper.BuildFile(outline, 1366891);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395725), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner Increase
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366924) != 0);
                // Like the getters around it, this one only constructs and returns; it assigns no
                // fields itself.
                double[] outline = new double[QueueHelper.SearchFile(1366928)];
                QueueHelper.BuildFile(outline, 1366932);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395754), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner SelectActivity
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1366965) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1366969)];
                QueueHelper.BuildFile(outline, 1366973);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395781), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner FormatResource
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1367006) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1367010)];
                QueueHelper.BuildFile(outline, 1367014);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395808), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// The last three getters return to the two-slot fill used by DisconnectDirectory. As
        /// there, both index lookups must land within the array length.
        /// </summary>
        public static AssemblyDesigner ConnectComponent
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1367047) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1367051)];
                outline[QueueHelper.SearchFile(1367055)] = QueueHelper.ToggleAssistant(1367059);
                outline[QueueHelper.SearchFile(1367067)] = QueueHelper.ToggleAssistant(1367071);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395835), DisableAddin = resolver });
            }
        }
        public static AssemblyDesigner ExtractActivator
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1367079) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1367083)];
                outline[QueueHelper.SearchFile(1367087)] = QueueHelper.ToggleAssistant(1367091);
                outline[QueueHelper.SearchFile(1367099)] = QueueHelper.ToggleAssistant(1367103);
                // LoadOutline is assigned only after both writes succeed, so the resolver never
                // receives an array with just one of the two values written.
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395862), DisableAddin = resolver });
            }
        }
        /// <summary>
        /// Last getter in this file. Like every property here, it has only a getter, so these
        /// presets can be read but not replaced through these members.
        /// </summary>
        public static AssemblyDesigner LoadPackage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1367111) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1367115)];
                outline[QueueHelper.SearchFile(1367119)] = QueueHelper.ToggleAssistant(1367123);
                outline[QueueHelper.SearchFile(1367131)] = QueueHelper.ToggleAssistant(1367135);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(395889), DisableAddin = resolver });
            }
        }
    }
}
