/*
 * Builds preset AssemblyDesigner instances, one per static property, from values fetched through
 * QueueHelper and LineManager by numeric ids. Each getter makes a DockingPaneResolver whose flag
 * is whether a lookup returns nonzero. It then allocates a double array whose length is another
 * lookup and fills it in one of two ways: two indexed writes of ToggleAssistant values, or a
 * single QueueHelper.BuildFile call. The filled array goes to the resolver's LoadOutline, and the
 * resolver plus a control from LineManager.ExtractControl are wrapped in IconSettings and passed
 * to the AssemblyDesigner constructor. Nothing is cached, so each read of a property repeats every
 * lookup and returns a new object; callers that need one shared instance must keep their own
 * reference.
 */
using System.Windows.Forms;
using GARSALIX.Applications.PDFXplorer.Appwares;
using GARSALIX.Applications.PDFXplorer.Modules;
using GARSALIX.Applications.PDFXplorer.Modules.Appwares;
using GARSALIX.Applications.PDFXplorer.Modules.Appwares.SupportFactories;
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Two-write pattern. Its ids are 1351042 for the flag and 1351046 for the array length,
        /// then index/value pairs 1351050/1351054 and 1351062/1351066. The next getter starts at
        /// 1351074.
        /// </summary>
        public static AssemblyDesigner FindRegistry
        {
            get
            {
                // The constructor receives a bool: any nonzero lookup result becomes true, whether
                // positive or negative, and only 0 gives false.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351042) != 0);
                // The length is decided at run time. A negative result makes the array creation
                // throw OverflowException, and 0 gives an empty array that the writes below cannot
                // index.
                var outline = new double[QueueHelper.SearchFile(1351046)];
                // Both the slot index and the stored value come from lookups. The index must lie
                // in 0 to length minus 1 or the write throws IndexOutOfRangeException, and any
                // slot never written keeps the default 0.0.
                outline[QueueHelper.SearchFile(1351050)] = QueueHelper.ToggleAssistant(1351054);
                // If this index equals the one written above, this value replaces the first
                // instead of filling a second slot, leaving only one nonzero entry.
                outline[QueueHelper.SearchFile(1351062)] = QueueHelper.ToggleAssistant(1351066);
                // The array is complete before this assignment, so the resolver receives it
                // already filled rather than a blank array.
                resolver.LoadOutline = outline;
                // In this object initializer IconSettings is constructed first, then
                // ChangeResource and DisableAddin are set, and both are in place before the
                // constructor below receives the settings.
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383661), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Same steps as FindRegistry, using flag id 1351074, length id 1351078 and pairs
        /// 1351082/1351086 and 1351094/1351098. The control id 383690 is 29 above FindRegistry's
        /// 383661.
        /// </summary>
        public static AssemblyDesigner QuoteMethod
        {
            get
            {
                // A fresh resolver per read means changing LoadOutline on one returned designer's
                // resolver never affects another read of this property.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351074) != 0);
                var outline = new double[QueueHelper.SearchFile(1351078)];
                outline[QueueHelper.SearchFile(1351082)] = QueueHelper.ToggleAssistant(1351086);
                outline[QueueHelper.SearchFile(1351094)] = QueueHelper.ToggleAssistant(1351098);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383690), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern, using flag id 1351106, length id 1351110 and fill id 1351114, with
        /// control id 383719.
        /// </summary>
        public static AssemblyDesigner UpdateToolbox
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351106) != 0);
                var outline = new double[QueueHelper.SearchFile(1351110)];
                // A single call fills the array instead of indexed writes. Arrays are reference
                // types, so BuildFile gets this same array object, and any element it sets is what
                // LoadOutline receives; elements it leaves alone stay 0.0. The next getter's flag
                // id, 1351147, is 33 past this fill id.
                QueueHelper.BuildFile(outline, 1351114);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383719), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351147, 1351151 and 1351155 and control id 383748.
        /// </summary>
        public static AssemblyDesigner DisconnectBookmark
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351147) != 0);
                var outline = new double[QueueHelper.SearchFile(1351151)];
                // If the length lookup returned 0, the array handed to BuildFile here is empty,
                // and the resolver gets an empty outline.
                QueueHelper.BuildFile(outline, 1351155);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383748), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351188, 1351192 and 1351196 and control id 383777, again 29
        /// past the previous control id.
        /// </summary>
        public static AssemblyDesigner HideSelection
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351188) != 0);
                var outline = new double[QueueHelper.SearchFile(1351192)];
                QueueHelper.BuildFile(outline, 1351196);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383777), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351229, 1351233 and 1351237 and control id 383806.
        /// </summary>
        public static AssemblyDesigner OrderImage
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351229) != 0);
                var outline = new double[QueueHelper.SearchFile(1351233)];
                QueueHelper.BuildFile(outline, 1351237);
                resolver.LoadOutline = outline;
                // The settings object is built per call, so the designer returned here does not
                // share IconSettings with any other property's result.
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383806), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write pattern again. Its flag id 1351270 follows the previous fill id 1351237 by 33,
        /// and its pairs are 1351278/1351282 and 1351290/1351294, with control id 383835.
        /// </summary>
        public static AssemblyDesigner AddDialog
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351270) != 0);
                var outline = new double[QueueHelper.SearchFile(1351274)];
                // Both writes must hit valid indexes for the getter to return at all. An exception
                // here leaves no designer and nothing partially built that a caller can see.
                outline[QueueHelper.SearchFile(1351278)] = QueueHelper.ToggleAssistant(1351282);
                outline[QueueHelper.SearchFile(1351290)] = QueueHelper.ToggleAssistant(1351294);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383835), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1351302 through 1351326 and control id 383862, which is 27
        /// above the previous 383835 rather than 29.
        /// </summary>
        public static AssemblyDesigner PrintProcess
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351302) != 0);
                var outline = new double[QueueHelper.SearchFile(1351306)];
                // The first pair here is 1351310/1351314, and the second pair below is
                // 1351322/1351326, 12 ids later.
                outline[QueueHelper.SearchFile(1351310)] = QueueHelper.ToggleAssistant(1351314);
                outline[QueueHelper.SearchFile(1351322)] = QueueHelper.ToggleAssistant(1351326);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383862), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1351334 through 1351358 and control id 383889.
        /// </summary>
        public static AssemblyDesigner DisconnectPage
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351334) != 0);
                var outline = new double[QueueHelper.SearchFile(1351338)];
                outline[QueueHelper.SearchFile(1351342)] = QueueHelper.ToggleAssistant(1351346);
                outline[QueueHelper.SearchFile(1351354)] = QueueHelper.ToggleAssistant(1351358);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383889), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1351366, 1351370 and 1351374 and control id 383916.
        /// </summary>
        public static AssemblyDesigner CheckQueue
        {
            get
            {
                // As elsewhere, the flag is the only thing derived from this lookup; its numeric
                // value is dropped once it is compared with 0.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351366) != 0);
                var outline = new double[QueueHelper.SearchFile(1351370)];
                QueueHelper.BuildFile(outline, 1351374);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383916), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351407, 1351411 and 1351415 and control id 383943.
        /// </summary>
        public static AssemblyDesigner UpdateDevice
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351407) != 0);
                var outline = new double[QueueHelper.SearchFile(1351411)];
                QueueHelper.BuildFile(outline, 1351415);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383943), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351448, 1351452 and 1351456 and control id 383970.
        /// </summary>
        public static AssemblyDesigner PrintMemory
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351448) != 0);
                // A negative length from this lookup throws before BuildFile runs, so BuildFile is
                // never called with an unallocated array.
                var outline = new double[QueueHelper.SearchFile(1351452)];
                QueueHelper.BuildFile(outline, 1351456);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383970), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1351489 through 1351513 and control id 383997.
        /// </summary>
        public static AssemblyDesigner RebuildPartition
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351489) != 0);
                var outline = new double[QueueHelper.SearchFile(1351493)];
                outline[QueueHelper.SearchFile(1351497)] = QueueHelper.ToggleAssistant(1351501);
                outline[QueueHelper.SearchFile(1351509)] = QueueHelper.ToggleAssistant(1351513);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(383997), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write pattern with ids 1351521 through 1351545 and control id 384024.
        /// </summary>
        public static AssemblyDesigner DeleteSelection
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351521) != 0);
                var outline = new double[QueueHelper.SearchFile(1351525)];
                // The value stored is a double from ToggleAssistant, and the index is the int from
                // SearchFile; the two lookups are independent.
                outline[QueueHelper.SearchFile(1351529)] = QueueHelper.ToggleAssistant(1351533);
                outline[QueueHelper.SearchFile(1351541)] = QueueHelper.ToggleAssistant(1351545);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384024), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }
        /// <summary>
        /// Two-write pattern with ids 1351553 through 1351577 and control id 384051.
        /// </summary>
        public static AssemblyDesigner SavePane
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351553) != 0);
                var outline = new double[QueueHelper.SearchFile(1351557)];
                outline[QueueHelper.SearchFile(1351561)] = QueueHelper.ToggleAssistant(1351565);
                outline[QueueHelper.SearchFile(1351573)] = QueueHelper.ToggleAssistant(1351577);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384051), DisableAddin = resolver };
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351585, 1351589 and 1351593 and control id 384078.
        /// </summary>
        public static AssemblyDesigner OpenActivity
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351585) != 0);
                var outline = new double[QueueHelper.SearchFile(1351589)];
                QueueHelper.BuildFile(outline, 1351593);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384078), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351626, 1351630 and 1351634 and control id 384105.
        /// </summary>
        public static AssemblyDesigner OpenPartition
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351626) != 0);
                var outline = new double[QueueHelper.SearchFile(1351630)];
                QueueHelper.BuildFile(outline, 1351634);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384105), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351667, 1351671 and 1351675 and control id 384132.
        /// </summary>
        public static AssemblyDesigner FormatPartition
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351667) != 0);
                var outline = new double[QueueHelper.SearchFile(1351671)];
                QueueHelper.BuildFile(outline, 1351675);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384132), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351708, 1351712 and 1351716 and control id 384159.
        /// </summary>
        public static AssemblyDesigner IncreaseWindow
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351708) != 0);
                var outline = new double[QueueHelper.SearchFile(1351712)];
                QueueHelper.BuildFile(outline, 1351716);
                // The resolver keeps whatever array reference this setter stores, and the local
                // variable is not used again after this point.
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384159), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1351749 through 1351773 and control id 384186.
        /// </summary>
        public static AssemblyDesigner UpdateStream
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351749) != 0);
                var outline = new double[QueueHelper.SearchFile(1351753)];
                outline[QueueHelper.SearchFile(1351757)] = QueueHelper.ToggleAssistant(1351761);
                outline[QueueHelper.SearchFile(1351769)] = QueueHelper.ToggleAssistant(1351773);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384186), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1351781 through 1351805. Its control id 384215 is 29 above
        /// the previous 384186.
        /// </summary>
        public static AssemblyDesigner ReduceFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351781) != 0);
                var outline = new double[QueueHelper.SearchFile(1351785)];
                outline[QueueHelper.SearchFile(1351789)] = QueueHelper.ToggleAssistant(1351793);
                outline[QueueHelper.SearchFile(1351801)] = QueueHelper.ToggleAssistant(1351805);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384215), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Two-write pattern with ids 1351813 through 1351837 and control id 384244.
        /// </summary>
        public static AssemblyDesigner DisconnectConnection
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351813) != 0);
                var outline = new double[QueueHelper.SearchFile(1351817)];
                // With a length of 1, both indexes must be 0 for the getter to succeed, and the
                // second write then overwrites the first.
                outline[QueueHelper.SearchFile(1351821)] = QueueHelper.ToggleAssistant(1351825);
                outline[QueueHelper.SearchFile(1351833)] = QueueHelper.ToggleAssistant(1351837);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384244), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1351845, 1351849 and 1351853 and control id 384273.
        /// </summary>
        public static AssemblyDesigner DeleteAspect
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351845) != 0);
                var outline = new double[QueueHelper.SearchFile(1351849)];
                QueueHelper.BuildFile(outline, 1351853);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384273), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1351886, 1351890 and 1351894 and control id 384302.
        /// </summary>
        public static AssemblyDesigner InsertMenu
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351886) != 0);
                var outline = new double[QueueHelper.SearchFile(1351890)];
                QueueHelper.BuildFile(outline, 1351894);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384302), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351927, 1351931 and 1351935 and control id 384331.
        /// </summary>
        public static AssemblyDesigner ToggleAddin
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351927) != 0);
                var outline = new double[QueueHelper.SearchFile(1351931)];
                QueueHelper.BuildFile(outline, 1351935);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384331), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1351968, 1351972 and 1351976 and control id 384360.
        /// </summary>
        public static AssemblyDesigner CloneBookmark
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1351968) != 0);
                var outline = new double[QueueHelper.SearchFile(1351972)];
                QueueHelper.BuildFile(outline, 1351976);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384360), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Two-write pattern with ids 1352009 through 1352033 and control id 384389.
        /// </summary>
        public static AssemblyDesigner SortQueue
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352009) != 0);
                var outline = new double[QueueHelper.SearchFile(1352013)];
                outline[QueueHelper.SearchFile(1352017)] = QueueHelper.ToggleAssistant(1352021);
                outline[QueueHelper.SearchFile(1352029)] = QueueHelper.ToggleAssistant(1352033);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384389), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352041 through 1352065 and control id 384416.
        /// </summary>
        public static AssemblyDesigner SearchMenuItem
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352041) != 0);
                var outline = new double[QueueHelper.SearchFile(1352045)];
                outline[QueueHelper.SearchFile(1352049)] = QueueHelper.ToggleAssistant(1352053);
                outline[QueueHelper.SearchFile(1352061)] = QueueHelper.ToggleAssistant(1352065);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384416), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352073 through 1352097 and control id 384443.
        /// </summary>
        public static AssemblyDesigner InsertVector
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352073) != 0);
                var outline = new double[QueueHelper.SearchFile(1352077)];
                outline[QueueHelper.SearchFile(1352081)] = QueueHelper.ToggleAssistant(1352085);
                outline[QueueHelper.SearchFile(1352093)] = QueueHelper.ToggleAssistant(1352097);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384443), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1352105, 1352109 and 1352113 and control id 384470.
        /// </summary>
        public static AssemblyDesigner TestServer
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352105) != 0);
                var outline = new double[QueueHelper.SearchFile(1352109)];
                QueueHelper.BuildFile(outline, 1352113);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384470), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352146, 1352150 and 1352154 and control id 384497.
        /// </summary>
        public static AssemblyDesigner IncreaseOptions
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352146) != 0);
                var outline = new double[QueueHelper.SearchFile(1352150)];
                QueueHelper.BuildFile(outline, 1352154);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384497), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352187, 1352191 and 1352195 and control id 384524.
        /// </summary>
        public static AssemblyDesigner SearchStore
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352187) != 0);
                var outline = new double[QueueHelper.SearchFile(1352191)];
                QueueHelper.BuildFile(outline, 1352195);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384524), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352228, 1352232 and 1352236 and control id 384551.
        /// </summary>
        public static AssemblyDesigner AllocateAssembly
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352228) != 0);
                var outline = new double[QueueHelper.SearchFile(1352232)];
                QueueHelper.BuildFile(outline, 1352236);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384551), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352269 through 1352293 and control id 384578.
        /// </summary>
        public static AssemblyDesigner LoadSolution
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352269) != 0);
                var outline = new double[QueueHelper.SearchFile(1352273)];
                outline[QueueHelper.SearchFile(1352277)] = QueueHelper.ToggleAssistant(1352281);
                outline[QueueHelper.SearchFile(1352289)] = QueueHelper.ToggleAssistant(1352293);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384578), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352301 through 1352325 and control id 384605.
        /// </summary>
        public static AssemblyDesigner InsertDirectory
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352301) != 0);
                var outline = new double[QueueHelper.SearchFile(1352305)];
                outline[QueueHelper.SearchFile(1352309)] = QueueHelper.ToggleAssistant(1352313);
                outline[QueueHelper.SearchFile(1352321)] = QueueHelper.ToggleAssistant(1352325);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384605), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352333 through 1352357 and control id 384632.
        /// </summary>
        public static AssemblyDesigner RemoveMenu
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352333) != 0);
                var outline = new double[QueueHelper.SearchFile(1352337)];
                outline[QueueHelper.SearchFile(1352341)] = QueueHelper.ToggleAssistant(1352345);
                outline[QueueHelper.SearchFile(1352353)] = QueueHelper.ToggleAssistant(1352357);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384632), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1352365, 1352369 and 1352373 and control id 384659.
        /// </summary>
        public static AssemblyDesigner ShowTemplate
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352365) != 0);
                var outline = new double[QueueHelper.SearchFile(1352369)];
                QueueHelper.BuildFile(outline, 1352373);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384659), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352406, 1352410 and 1352414 and control id 384686.
        /// </summary>
        public static AssemblyDesigner CheckProcess
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352406) != 0);
                var outline = new double[QueueHelper.SearchFile(1352410)];
                QueueHelper.BuildFile(outline, 1352414);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384686), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// BuildFile pattern with ids 1352447, 1352451 and 1352455 and control id 384713.
        /// </summary>
        public static AssemblyDesigner ClearIcon
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352447) != 0);
                var outline = new double[QueueHelper.SearchFile(1352451)];
                QueueHelper.BuildFile(outline, 1352455);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384713), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352488, 1352492 and 1352496 and control id 384740.
        /// </summary>
        public static AssemblyDesigner ProcessDialog
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352488) != 0);
                var outline = new double[QueueHelper.SearchFile(1352492)];
                QueueHelper.BuildFile(outline, 1352496);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384740), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Two-write pattern with ids 1352529 through 1352553 and control id 384767.
        /// </summary>
        public static AssemblyDesigner DisposeDomain
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352529) != 0);
                var outline = new double[QueueHelper.SearchFile(1352533)];
                outline[QueueHelper.SearchFile(1352537)] = QueueHelper.ToggleAssistant(1352541);
                outline[QueueHelper.SearchFile(1352549)] = QueueHelper.ToggleAssistant(1352553);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384767), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352561 through 1352585. Its control id 384796 is 29 above
        /// the previous 384767.
        /// </summary>
        public static AssemblyDesigner ReplaceXmlFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352561) != 0);
                var outline = new double[QueueHelper.SearchFile(1352565)];
                outline[QueueHelper.SearchFile(1352569)] = QueueHelper.ToggleAssistant(1352573);
                outline[QueueHelper.SearchFile(1352581)] = QueueHelper.ToggleAssistant(1352585);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384796), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352593 through 1352617 and control id 384825.
        /// </summary>
        public static AssemblyDesigner DeploySymbol
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352593) != 0);
                var outline = new double[QueueHelper.SearchFile(1352597)];
                outline[QueueHelper.SearchFile(1352601)] = QueueHelper.ToggleAssistant(1352605);
                outline[QueueHelper.SearchFile(1352613)] = QueueHelper.ToggleAssistant(1352617);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384825), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352625 through 1352649 and control id 384854.
        /// </summary>
        public static AssemblyDesigner ResolveTemplate
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352625) != 0);
                var outline = new double[QueueHelper.SearchFile(1352629)];
                outline[QueueHelper.SearchFile(1352633)] = QueueHelper.ToggleAssistant(1352637);
                outline[QueueHelper.SearchFile(1352645)] = QueueHelper.ToggleAssistant(1352649);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384854), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352657, 1352661 and 1352665 and control id 384883.
        /// </summary>
        public static AssemblyDesigner DetachImage
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352657) != 0);
                var outline = new double[QueueHelper.SearchFile(1352661)];
                QueueHelper.BuildFile(outline, 1352665);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384883), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352698, 1352702 and 1352706 and control id 384912.
        /// </summary>
        public static AssemblyDesigner GenerateBuilder
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352698) != 0);
                var outline = new double[QueueHelper.SearchFile(1352702)];
                QueueHelper.BuildFile(outline, 1352706);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384912), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// BuildFile pattern with ids 1352739, 1352743 and 1352747 and control id 384941.
        /// </summary>
        public static AssemblyDesigner PrintComponent
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352739) != 0);
                var outline = new double[QueueHelper.SearchFile(1352743)];
                QueueHelper.BuildFile(outline, 1352747);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384941), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352780 through 1352804 and control id 384970.
        /// </summary>
        public static AssemblyDesigner AddPciture
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352780) != 0);
                var outline = new double[QueueHelper.SearchFile(1352784)];
                outline[QueueHelper.SearchFile(1352788)] = QueueHelper.ToggleAssistant(1352792);
                outline[QueueHelper.SearchFile(1352800)] = QueueHelper.ToggleAssistant(1352804);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384970), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Two-write pattern with ids 1352812 through 1352836 and control id 384999.
        /// </summary>
        public static AssemblyDesigner ShowSolution
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352812) != 0);
                var outline = new double[QueueHelper.SearchFile(1352816)];
                outline[QueueHelper.SearchFile(1352820)] = QueueHelper.ToggleAssistant(1352824);
                outline[QueueHelper.SearchFile(1352832)] = QueueHelper.ToggleAssistant(1352836);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(384999), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
        /// <summary>
        /// Two-write pattern with ids 1352844 through 1352868 and control id 385028.
        /// </summary>
        public static AssemblyDesigner EnableFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352844) != 0);
                var outline = new double[QueueHelper.SearchFile(1352848)];
                outline[QueueHelper.SearchFile(1352852)] = QueueHelper.ToggleAssistant(1352856);
                outline[QueueHelper.SearchFile(1352864)] = QueueHelper.ToggleAssistant(1352868);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(385028), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }

        /// <summary>
        /// Two-write pattern with ids 1352876, 1352880, 1352884/1352888 and 1352896/1352900 and
        /// control id 385057, the highest ids used by these getters.
        /// </summary>
        public static AssemblyDesigner OrderAddin
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352876) != 0);
                var outline = new double[QueueHelper.SearchFile(1352880)];
                outline[QueueHelper.SearchFile(1352884)] = QueueHelper.ToggleAssistant(1352888);
                outline[QueueHelper.SearchFile(1352896)] = QueueHelper.ToggleAssistant(1352900);
                resolver.LoadOutline = outline;
                var settings = new IconSettings { ChangeResource = LineManager.ExtractControl(385057), DisableAddin = resolver };
                return new AssemblyDesigner(settings);

            }
        }
    }
}
