/*
 * Builds preconfigured AssemblyDesigner instances whose settings come from integer-keyed lookups
 * on QueueHelper and LineManager, made at the moment each one is requested. Each static property
 * creates a fresh IconSettings. Its DockingPaneResolver gets a flag from whether a SearchFile
 * result is nonzero, and its LoadOutline array comes from one of the two ReadOutline overloads.
 * ChangeResource comes from LineManager.ExtractControl. The first overload hands a whole array to
 * BuildFile, while the second sets just two looked-up slots and leaves the rest at zero. Nothing
 * is cached, so every property read repeats the lookups and returns a new object with new arrays.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Sizes the array from the integer that SearchFile returns for lengthKey, then passes it
        /// to BuildFile with valuesKey. The returned contents are whatever BuildFile writes, and
        /// any slot it leaves untouched stays at the default 0.0. A negative length makes the array
        /// creation throw before BuildFile is reached. A length of zero gives an empty array that
        /// BuildFile is still called with.
        /// </summary>
        private static double[] ReadOutline(int lengthKey, int valuesKey)
        {
            // The array is allocated before BuildFile is called and is returned as the same
            // reference, so its length is fixed by this one lookup whatever BuildFile does with
            // it.
            double[] values = new double[QueueHelper.SearchFile(lengthKey)];
            QueueHelper.BuildFile(values, valuesKey);
            return values;
        }

        /// <summary>
        /// Produces a sparse array in which only two positions are set. Each position is found by
        /// its own index key and gets its value from ToggleAssistant, and every other element keeps
        /// 0.0. For example, a length of 5 with indexes 1 and 3 and values a and b gives [0, a, 0,
        /// b, 0]. An index below 0 or at or above the length throws IndexOutOfRangeException. A
        /// length of 0 therefore always fails on the first write.
        /// </summary>
        private static double[] ReadOutline(int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
        {
            double[] values = new double[QueueHelper.SearchFile(lengthKey)];
            // C# evaluates the index expression before the right-hand side, and this statement
            // runs before the next. The calls on QueueHelper therefore happen in a fixed order:
            // length, first index, first value, second index, second value.
            values[QueueHelper.SearchFile(firstIndexKey)] = QueueHelper.ToggleAssistant(firstValueKey);
            // If both index keys resolve to the same position, this write replaces the first one,
            // leaving a single nonzero slot instead of two.
            values[QueueHelper.SearchFile(secondIndexKey)] = QueueHelper.ToggleAssistant(secondValueKey);
            return values;
        }

        /// <summary>
        /// An expression-bodied property runs its initializer again on every read. Two reads return
        /// distinct AssemblyDesigner instances, each reflecting whatever QueueHelper and
        /// LineManager return at that time. A caller that needs a stable reference must keep the
        /// one it received. Inside the initializer, the resolver's constructor runs with the flag
        /// before LoadOutline is assigned, and the whole DisableAddin value is built before
        /// ChangeResource is looked up.
        /// </summary>
        public static AssemblyDesigner AttachAction => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349167) != 0) { LoadOutline = ReadOutline(1349171, 1349175),
            },
            ChangeResource = LineManager.ExtractControl(382236)
        });
        /// <summary>
        /// Same shape as AttachAction. Only the keys change from property to property, so a new
        /// entry can follow this layout and swap in its own keys.
        /// </summary>
        public static AssemblyDesigner BuildTreeNode => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349249) != 0) { LoadOutline = ReadOutline(1349253, 1349257),
            },
            ChangeResource = LineManager.ExtractControl(382294)
        });
        public static AssemblyDesigner PublishWindow => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349208) != 0) { LoadOutline = ReadOutline(1349212, 1349216),
            },
            ChangeResource = LineManager.ExtractControl(382265)
        });
        /// <summary>
        /// Uses the five-key overload, so LoadOutline here is zero except at the two looked-up
        /// positions. In the entries above, the whole array is handed to BuildFile instead.
        /// </summary>
        public static AssemblyDesigner InsertMemory => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349290) != 0) { LoadOutline = ReadOutline(1349294, 1349298, 1349302, 1349310, 1349314),
            },
            ChangeResource = LineManager.ExtractControl(382323)
        });
        public static AssemblyDesigner AllocatePane => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349322) != 0) { LoadOutline = ReadOutline(1349326, 1349330, 1349334, 1349342, 1349346),
            },
            ChangeResource = LineManager.ExtractControl(382352)
        });
        public static AssemblyDesigner AttachActivator => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349354) != 0) { LoadOutline = ReadOutline(1349358, 1349362, 1349366, 1349374, 1349378),
            },
            ChangeResource = LineManager.ExtractControl(382381)
        });
        /// <summary>
        /// Back to the two-key overload; which overload an entry uses decides whether LoadOutline
        /// is filled by BuildFile or built sparsely.
        /// </summary>
        public static AssemblyDesigner ViewTreeNode => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349386) != 0) { LoadOutline = ReadOutline(1349390, 1349394),
            },
            ChangeResource = LineManager.ExtractControl(382410)
        });
        /// <summary>
        /// ReadOutline allocates a new LoadOutline array on each read. Changing the array on one
        /// returned instance therefore leaves later reads of this property unaffected.
        /// </summary>
        public static AssemblyDesigner TestView => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349427) != 0) { LoadOutline = ReadOutline(1349431, 1349435),
            },
            ChangeResource = LineManager.ExtractControl(382439)
        });
        public static AssemblyDesigner AllocatePage => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349468) != 0) { LoadOutline = ReadOutline(1349472, 1349476),
            },
            ChangeResource = LineManager.ExtractControl(382468)
        });
        /// <summary>
        /// In the five-key form, the arguments after the length key go in pairs, an index key then
        /// a value key. That matches the order ReadOutline uses when it writes its two slots.
        /// </summary>
        public static AssemblyDesigner UpdateDrive => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349509) != 0) { LoadOutline = ReadOutline(1349513, 1349517, 1349521, 1349529, 1349533),
            },
            ChangeResource = LineManager.ExtractControl(382497)
        });
        public static AssemblyDesigner DetachMenuItem => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349541) != 0) { LoadOutline = ReadOutline(1349545, 1349549, 1349553, 1349561, 1349565),
            },
            ChangeResource = LineManager.ExtractControl(382526)
        });
        public static AssemblyDesigner ResolveMethod => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349573) != 0) { LoadOutline = ReadOutline(1349577, 1349581, 1349585, 1349593, 1349597),
            },
            ChangeResource = LineManager.ExtractControl(382555)
        });
        /// <summary>
        /// Only the boolean outcome of the flag lookup reaches the resolver. The integer that
        /// SearchFile returned is not stored, so a result of 1 and a result of 7 produce the same
        /// resolver state.
        /// </summary>
        public static AssemblyDesigner CloneFunction => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349605) != 0) { LoadOutline = ReadOutline(1349609, 1349613),
            },
            ChangeResource = LineManager.ExtractControl(382584)
        });
        public static AssemblyDesigner CloseMenuItem => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349646) != 0) { LoadOutline = ReadOutline(1349650, 1349654),
            },
            ChangeResource = LineManager.ExtractControl(382613)
        });
        public static AssemblyDesigner FreePciture => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349687) != 0) { LoadOutline = ReadOutline(1349691, 1349695),
            },
            ChangeResource = LineManager.ExtractControl(382642)
        });
        /// <summary>
        /// Exceptions are not caught here. Any exception thrown by QueueHelper or LineManager
        /// during these lookups, or by array creation or indexing inside ReadOutline, surfaces from
        /// the property getter itself.
        /// </summary>
        public static AssemblyDesigner ConnectImage => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349728) != 0) { LoadOutline = ReadOutline(1349732, 1349736),
            },
            ChangeResource = LineManager.ExtractControl(382671)
        });
        public static AssemblyDesigner CleanXmlFile => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349769) != 0) { LoadOutline = ReadOutline(1349773, 1349777, 1349781, 1349789, 1349793),
            },
            ChangeResource = LineManager.ExtractControl(382700)
        });
        /// <summary>
        /// Five-key entry: if the length lookup returns 0, the first indexed write in ReadOutline
        /// throws, because an empty array has no position 0.
        /// </summary>
        public static AssemblyDesigner PrintAssistant => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349801) != 0) { LoadOutline = ReadOutline(1349805, 1349809, 1349813, 1349821, 1349825),
            },
            ChangeResource = LineManager.ExtractControl(382727)
        });
        public static AssemblyDesigner CloneLine => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349833) != 0) { LoadOutline = ReadOutline(1349837, 1349841, 1349845, 1349853, 1349857),
            },
            ChangeResource = LineManager.ExtractControl(382754)
        });
        public static AssemblyDesigner ToggleFunction => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349865) != 0) { LoadOutline = ReadOutline(1349869, 1349873),
            },
            ChangeResource = LineManager.ExtractControl(382781)
        });
        /// <summary>
        /// ChangeResource is filled by LineManager.ExtractControl with a key from its own series.
        /// That lookup is independent of the QueueHelper keys used for the resolver and runs after
        /// them.
        /// </summary>
        public static AssemblyDesigner SplitPage => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349906) != 0) { LoadOutline = ReadOutline(1349910, 1349914),
            },
            ChangeResource = LineManager.ExtractControl(382808)
        });
        public static AssemblyDesigner DisposeImage => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349947) != 0) { LoadOutline = ReadOutline(1349951, 1349955),
            },
            ChangeResource = LineManager.ExtractControl(382835)
        });
        public static AssemblyDesigner PublishActivity => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1349988) != 0) { LoadOutline = ReadOutline(1349992, 1349996, 1350000, 1350008, 1350012),
            },
            ChangeResource = LineManager.ExtractControl(382862)
        });
        /// <summary>
        /// The two index lookups are independent, so nothing here ensures they are distinct or in
        /// ascending order. When they coincide, the later value wins, as in the second ReadOutline
        /// overload.
        /// </summary>
        public static AssemblyDesigner AttachDockingPane => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350020) != 0) { LoadOutline = ReadOutline(1350024, 1350028, 1350032, 1350040, 1350044),
            },
            ChangeResource = LineManager.ExtractControl(382889)
        });
        public static AssemblyDesigner ConnectFile => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350052) != 0) { LoadOutline = ReadOutline(1350056, 1350060, 1350064, 1350072, 1350076),
            },
            ChangeResource = LineManager.ExtractControl(382916)
        });
        public static AssemblyDesigner SaveTextFile => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350084) != 0) { LoadOutline = ReadOutline(1350088, 1350092),
            },
            ChangeResource = LineManager.ExtractControl(382943)
        });
        /// <summary>
        /// Two-key entry: the LoadOutline content depends only on the length lookup and on what
        /// BuildFile writes for the values key. No index lookup is involved.
        /// </summary>
        public static AssemblyDesigner EditPartition => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350125) != 0) { LoadOutline = ReadOutline(1350129, 1350133),
            },
            ChangeResource = LineManager.ExtractControl(382970)
        });
        public static AssemblyDesigner OrderControl => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350166) != 0) { LoadOutline = ReadOutline(1350170, 1350174),
            },
            ChangeResource = LineManager.ExtractControl(382997)
        });
        public static AssemblyDesigner UnregisterXmlFile => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350207) != 0) { LoadOutline = ReadOutline(1350211, 1350215),
            },
            ChangeResource = LineManager.ExtractControl(383024)
        });
        /// <summary>
        /// Five-key entry. Within these argument lists the keys increase from left to right, and
        /// the flag key always precedes them, but ReadOutline relies only on each key's position in
        /// the call, not on its size.
        /// </summary>
        public static AssemblyDesigner QuoteActivator => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350248) != 0) { LoadOutline = ReadOutline(1350252, 1350256, 1350260, 1350268, 1350272),
            },
            ChangeResource = LineManager.ExtractControl(383051)
        });
        public static AssemblyDesigner ConnectDatabase => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350280) != 0) { LoadOutline = ReadOutline(1350284, 1350288, 1350292, 1350300, 1350304),
            },
            ChangeResource = LineManager.ExtractControl(383078)
        });
        public static AssemblyDesigner GenerateDomain => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350312) != 0) { LoadOutline = ReadOutline(1350316, 1350320, 1350324, 1350332, 1350336),
            },
            ChangeResource = LineManager.ExtractControl(383105)
        });
        /// <summary>
        /// The resolver's flag and its LoadOutline come from separate lookups, so a false flag
        /// still leaves a fully built outline array on the resolver.
        /// </summary>
        public static AssemblyDesigner SplitAddin => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350344) != 0) { LoadOutline = ReadOutline(1350348, 1350352),
            },
            ChangeResource = LineManager.ExtractControl(383132)
        });
        public static AssemblyDesigner FreeSelection => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350385) != 0) { LoadOutline = ReadOutline(1350389, 1350393),
            },
            ChangeResource = LineManager.ExtractControl(383159)
        });
        public static AssemblyDesigner RebuildComponent => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350426) != 0) { LoadOutline = ReadOutline(1350430, 1350434),
            },
            ChangeResource = LineManager.ExtractControl(383186)
        });
        public static AssemblyDesigner ClearProcess => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350467) != 0) { LoadOutline = ReadOutline(1350471, 1350475),
            },
            ChangeResource = LineManager.ExtractControl(383213)
        });
        /// <summary>
        /// Sparse outline: a value of 0.0 from ToggleAssistant cannot be told apart from an
        /// untouched slot in the resulting array.
        /// </summary>
        public static AssemblyDesigner SplitComponent => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350508) != 0) { LoadOutline = ReadOutline(1350512, 1350516, 1350520, 1350528, 1350532),
            },
            ChangeResource = LineManager.ExtractControl(383240)
        });
        public static AssemblyDesigner CloseNode => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350540) != 0) { LoadOutline = ReadOutline(1350544, 1350548, 1350552, 1350560, 1350564),
            },
            ChangeResource = LineManager.ExtractControl(383269)
        });
        public static AssemblyDesigner ProcessTextFile => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350572) != 0) { LoadOutline = ReadOutline(1350576, 1350580, 1350584, 1350592, 1350596),
            },
            ChangeResource = LineManager.ExtractControl(383298)
        });
        /// <summary>
        /// Like every entry here, this getter performs several lookups per read. Code that reads it
        /// repeatedly in a loop pays for all of them each time.
        /// </summary>
        public static AssemblyDesigner ReplaceActivator => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350604) != 0) { LoadOutline = ReadOutline(1350608, 1350612, 1350616, 1350624, 1350628),
            },
            ChangeResource = LineManager.ExtractControl(383327)
        });
        public static AssemblyDesigner SplitDatabase => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350636) != 0) { LoadOutline = ReadOutline(1350640, 1350644),
            },
            ChangeResource = LineManager.ExtractControl(383356)
        });
        public static AssemblyDesigner OrderMethod => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350677) != 0) { LoadOutline = ReadOutline(1350681, 1350685),
            },
            ChangeResource = LineManager.ExtractControl(383385)
        });
        /// <summary>
        /// Two-key entry whose array length and contents both come from QueueHelper calls made
        /// during this read.
        /// </summary>
        public static AssemblyDesigner ExtractRegistry => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350718) != 0) { LoadOutline = ReadOutline(1350722, 1350726),
            },
            ChangeResource = LineManager.ExtractControl(383414)
        });
        public static AssemblyDesigner ConnectServer => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350759) != 0) { LoadOutline = ReadOutline(1350763, 1350767, 1350771, 1350779, 1350783),
            },
            ChangeResource = LineManager.ExtractControl(383443)
        });
        public static AssemblyDesigner DetachEditor => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350791) != 0) { LoadOutline = ReadOutline(1350795, 1350799, 1350803, 1350811, 1350815),
            },
            ChangeResource = LineManager.ExtractControl(383470)
        });
        /// <summary>
        /// Five-key entry; the length lookup runs first and bounds both later index lookups, which
        /// must fall within it or the getter throws.
        /// </summary>
        public static AssemblyDesigner EnableNetwork => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350823) != 0) { LoadOutline = ReadOutline(1350827, 1350831, 1350835, 1350843, 1350847),
            },
            ChangeResource = LineManager.ExtractControl(383497)
        });
        public static AssemblyDesigner SavePartition => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350855) != 0) { LoadOutline = ReadOutline(1350859, 1350863, 1350867, 1350875, 1350879),
            },
            ChangeResource = LineManager.ExtractControl(383524)
        });
        public static AssemblyDesigner SearchDisk => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350887) != 0) { LoadOutline = ReadOutline(1350891, 1350895),
            },
            ChangeResource = LineManager.ExtractControl(383551)
        });
        /// <summary>
        /// Follows the same pattern as the other two-key entries: a flag key, then the length and
        /// values keys passed to the first ReadOutline overload.
        /// </summary>
        public static AssemblyDesigner BuildDialog => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350928) != 0) { LoadOutline = ReadOutline(1350932, 1350936),
            },
            ChangeResource = LineManager.ExtractControl(383578)
        });
        public static AssemblyDesigner HideFunction => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1350969) != 0) { LoadOutline = ReadOutline(1350973, 1350977),
            },
            ChangeResource = LineManager.ExtractControl(383605)
        });
        /// <summary>
        /// Five-key entry built the same way as the others, with nothing cached between reads.
        /// </summary>
        public static AssemblyDesigner ToggleToolbar => new AssemblyDesigner(new IconSettings
        {
            DisableAddin = new DockingPaneResolver(QueueHelper.SearchFile(1351010) != 0) { LoadOutline = ReadOutline(1351014, 1351018, 1351022, 1351030, 1351034),
            },
            ChangeResource = LineManager.ExtractControl(383632)
        });
    }
}
