/*
 * Builds ready-made AssemblyDesigner instances as static properties, all assembled the same way
 * from table lookups. Each getter makes a DockingPaneResolver from a looked-up flag and allocates
 * a double array whose length is also looked up. It fills that array either slot by slot through
 * ToggleAssistant or in one call to BuildFile, and attaches it as LoadOutline. The resolver and a
 * resource from LineManager.ExtractControl then go into an IconSettings that is passed to the
 * constructor. Nothing is cached or shared between getters, so every read creates a new designer
 * with its own resolver and array.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Each access runs the whole build again and returns a new object, so two reads of
        /// ProcessWindow are never the same reference; keep the returned instance if identity or
        /// repeated lookup cost matters.
        /// </summary>
        public static AssemblyDesigner ProcessWindow {
            get
            {
                // The flag is a looked-up int turned into a bool: any nonzero result gives true
                // and only zero gives false.
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379018) != 0);
                // The length comes from a lookup and must be greater than every index written
                // below, or the writes throw IndexOutOfRangeException; a negative length throws
                // OverflowException here, and a zero length makes any write fail.
                double[] outline = new double[QueueHelper.SearchFile(1379022)];
                // The index and the value come from separate lookups, with the index evaluated
                // before the value; any element not written keeps the default 0.0, so a longer
                // array carries zeros in its unused slots.
                outline[QueueHelper.SearchFile(1379026)] = QueueHelper.ToggleAssistant(1379030);
                // A second slot is written; if both index lookups returned the same number, this
                // value would overwrite the first instead of adding one.
                outline[QueueHelper.SearchFile(1379038)] = QueueHelper.ToggleAssistant(1379042);
                // The array is attached only after it has been filled, so the resolver already
                // sees the finished values when LoadOutline is set, whatever the setter does with
                // the array.
                _config.LoadOutline = outline;
                // IconSettings pairs the resolver, as DisableAddin, with the resource from
                // ExtractControl, as ChangeResource; the designer is built from these settings
                // alone, and each property passes its own ExtractControl key.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404811), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Same steps as ProcessWindow but only one slot is written, so any further elements stay
        /// 0.0.
        /// </summary>
        public static AssemblyDesigner SplitFile {
            get
            {
                // As in every getter here, the resolver is created before the array exists, and
                // its outline is set only after filling.
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379050) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379054)];
                outline[QueueHelper.SearchFile(1379058)] = QueueHelper.ToggleAssistant(1379062);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404838), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build like ProcessWindow, using its own keys for the flag, length, indices and
        /// values.
        /// </summary>
        public static AssemblyDesigner OrderEmulator {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379070) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379074)];
                outline[QueueHelper.SearchFile(1379078)] = QueueHelper.ToggleAssistant(1379082);
                // The second index must also fit inside the looked-up length; both writes depend
                // on the same array size.
                outline[QueueHelper.SearchFile(1379090)] = QueueHelper.ToggleAssistant(1379094);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404865), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Another two-slot build; only the lookup keys differ from OrderEmulator.
        /// </summary>
        public static AssemblyDesigner FormatOptions {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379102) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379106)];
                outline[QueueHelper.SearchFile(1379110)] = QueueHelper.ToggleAssistant(1379114);
                outline[QueueHelper.SearchFile(1379122)] = QueueHelper.ToggleAssistant(1379126);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404892), DisableAddin = _config });
            }
        }
        /// <summary>
        /// One-slot build in the same form as SplitFile.
        /// </summary>
        public static AssemblyDesigner ClearServer {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379134) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379138)];
                outline[QueueHelper.SearchFile(1379142)] = QueueHelper.ToggleAssistant(1379146);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404919), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build; like the others it returns a fresh designer on every read.
        /// </summary>
        public static AssemblyDesigner FreeToolbar {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379154) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379158)];
                outline[QueueHelper.SearchFile(1379162)] = QueueHelper.ToggleAssistant(1379166);
                outline[QueueHelper.SearchFile(1379174)] = QueueHelper.ToggleAssistant(1379178);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404946), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build following the ProcessWindow steps.
        /// </summary>
        public static AssemblyDesigner ShowIcon {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379186) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379190)];
                outline[QueueHelper.SearchFile(1379194)] = QueueHelper.ToggleAssistant(1379198);
                outline[QueueHelper.SearchFile(1379206)] = QueueHelper.ToggleAssistant(1379210);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(404973), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build; the flag, the length, both indices, both values and the resource all
        /// come from lookups keyed for this property.
        /// </summary>
        public static AssemblyDesigner EnableXmlFile {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379218) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379222)];
                outline[QueueHelper.SearchFile(1379226)] = QueueHelper.ToggleAssistant(1379230);
                outline[QueueHelper.SearchFile(1379238)] = QueueHelper.ToggleAssistant(1379242);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405000), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build; the order of the steps matters in the same way as in ProcessWindow.
        /// </summary>
        public static AssemblyDesigner DetachMenu {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379250) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379254)];
                outline[QueueHelper.SearchFile(1379258)] = QueueHelper.ToggleAssistant(1379262);
                outline[QueueHelper.SearchFile(1379270)] = QueueHelper.ToggleAssistant(1379274);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405027), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build in the ProcessWindow form.
        /// </summary>
        public static AssemblyDesigner DeployTextFile {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379282) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379286)];
                outline[QueueHelper.SearchFile(1379290)] = QueueHelper.ToggleAssistant(1379294);
                outline[QueueHelper.SearchFile(1379302)] = QueueHelper.ToggleAssistant(1379306);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405054), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build in the ProcessWindow form.
        /// </summary>
        public static AssemblyDesigner ChangeBuilder {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379314) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379318)];
                outline[QueueHelper.SearchFile(1379322)] = QueueHelper.ToggleAssistant(1379326);
                outline[QueueHelper.SearchFile(1379334)] = QueueHelper.ToggleAssistant(1379338);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405081), DisableAddin = _config });
            }
        }
        /// <summary>
        /// One-slot build like SplitFile; only the single looked-up index receives a value.
        /// </summary>
        public static AssemblyDesigner DisableDisk {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379346) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379350)];
                outline[QueueHelper.SearchFile(1379354)] = QueueHelper.ToggleAssistant(1379358);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405108), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two-slot build; this is the last of the directly indexed properties before the BuildFile
        /// form begins.
        /// </summary>
        public static AssemblyDesigner AttachIcon {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379366) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379370)];
                outline[QueueHelper.SearchFile(1379374)] = QueueHelper.ToggleAssistant(1379378);
                outline[QueueHelper.SearchFile(1379386)] = QueueHelper.ToggleAssistant(1379390);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405135), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Fills the array with a single BuildFile call instead of indexed writes; the rest of the
        /// build is unchanged.
        /// </summary>
        public static AssemblyDesigner DisposeVector {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379398) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379402)];
                // BuildFile receives the newly allocated array together with a key, and because
                // arrays are reference types, anything it writes lands in the same object that
                // becomes LoadOutline on the next line.
                QueueHelper.BuildFile(outline, 1379406);
                // Assignment follows BuildFile, so the resolver is given the array only after that
                // call has returned.
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405162), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Same BuildFile-based steps as DisposeVector, with its own keys.
        /// </summary>
        public static AssemblyDesigner NavigateBookmark {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379439) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379443)];
                QueueHelper.BuildFile(outline, 1379447);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405189), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner JoinOutline {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379480) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379484)];
                QueueHelper.BuildFile(outline, 1379488);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405216), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build; the array length from the lookup must suit whatever BuildFile
        /// writes into it.
        /// </summary>
        public static AssemblyDesigner QuoteTreeNode {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379521) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379525)];
                QueueHelper.BuildFile(outline, 1379529);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405243), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner ReduceMenuItem {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379562) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379566)];
                QueueHelper.BuildFile(outline, 1379570);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405270), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner SelectConfig {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379603) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379607)];
                QueueHelper.BuildFile(outline, 1379611);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405297), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Although it sits among the BuildFile properties, this one writes its single slot
        /// directly through ToggleAssistant, as SplitFile does.
        /// </summary>
        public static AssemblyDesigner DisposePlugin {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379644) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379648)];
                // Only one element is set here; every other element of the looked-up length
                // remains 0.0.
                outline[QueueHelper.SearchFile(1379652)] = QueueHelper.ToggleAssistant(1379656);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405324), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Back to the BuildFile form used by DisposeVector.
        /// </summary>
        public static AssemblyDesigner QuoteDirectory {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379664) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379668)];
                QueueHelper.BuildFile(outline, 1379672);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405351), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner InsertNode {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379705) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379709)];
                QueueHelper.BuildFile(outline, 1379713);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405380), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner RemoveStream {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379746) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379750)];
                QueueHelper.BuildFile(outline, 1379754);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405409), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner DisableMenuItem {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379787) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379791)];
                QueueHelper.BuildFile(outline, 1379795);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405438), DisableAddin = _config });
            }
        }
        /// <summary>
        /// Two directly indexed slots, in the same form as ProcessWindow, placed between
        /// BuildFile-based properties.
        /// </summary>
        public static AssemblyDesigner DisposeCommand {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379828) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379832)];
                outline[QueueHelper.SearchFile(1379836)] = QueueHelper.ToggleAssistant(1379840);
                outline[QueueHelper.SearchFile(1379848)] = QueueHelper.ToggleAssistant(1379852);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405467), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector.
        /// </summary>
        public static AssemblyDesigner ClearVector {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379860) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379864)];
                QueueHelper.BuildFile(outline, 1379868);
                _config.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405496), DisableAddin = _config });
            }
        }
        /// <summary>
        /// BuildFile-based build like DisposeVector; like every getter in this class it builds and
        /// returns a new designer on each read.
        /// </summary>
        public static AssemblyDesigner SplitPartition {
            get
            {
                DockingPaneResolver _config = new DockingPaneResolver(QueueHelper.SearchFile(1379901) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1379905)];
                QueueHelper.BuildFile(outline, 1379909);
                _config.LoadOutline = outline;
                // The designer takes only the IconSettings, so the resolver, its outline array and
                // the looked-up resource are the whole of what this property contributes.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(405525), DisableAddin = _config });
            }
        }
    }
}
