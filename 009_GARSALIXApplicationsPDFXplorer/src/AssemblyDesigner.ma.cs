/*
 * Builds a fixed set of preset AssemblyDesigner objects from integer keys that are resolved
 * through QueueHelper. Each static property calls one of two builders. CreateFilledItem fills a
 * whole double array from one data key. CreateIndexedItem sets only chosen slots from key pairs.
 * Both read a flag and an array length through QueueHelper.SearchFile, store the array on a
 * DockingPaneResolver, and hand it to CreateItem, which pairs it with a control from LineManager
 * inside an IconSettings.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// These properties are expression-bodied, so every read runs the builder again and returns
        /// a new AssemblyDesigner; two reads of CloneEmulator never give the same reference. The
        /// arguments are the flag key, size key, data key and control id, in that order.
        /// </summary>
        public static AssemblyDesigner CloneEmulator => CreateFilledItem(1369168, 1369172, 1369176, 397416);
        public static AssemblyDesigner DisconnectActivator => CreateFilledItem(1369209, 1369213, 1369217, 397443);
        public static AssemblyDesigner DisconnectTextFile => CreateFilledItem(1369250, 1369254, 1369258, 397470);
        public static AssemblyDesigner NavigateStream => CreateFilledItem(1369291, 1369295, 1369299, 397497);
        public static AssemblyDesigner SplitResource => CreateFilledItem(1369332, 1369336, 1369340, 397524);
        public static AssemblyDesigner BatchBuildSymbol => CreateFilledItem(1369373, 1369377, 1369381, 397551);
        public static AssemblyDesigner ShowPath => CreateFilledItem(1369414, 1369418, 1369422, 397578);
        public static AssemblyDesigner DisconnectPlugin => CreateFilledItem(1369455, 1369459, 1369463, 397605);
        public static AssemblyDesigner DisableBitmap => CreateFilledItem(1369496, 1369500, 1369504, 397632);
        public static AssemblyDesigner NavigateXmlFile => CreateFilledItem(1369537, 1369541, 1369545, 397659);
        /// <summary>
        /// For indexed items the control id comes third, followed by the entry keys. Four entry
        /// keys form two index/value pairs, so two slots are set and the rest keep the default of
        /// zero.
        /// </summary>
        public static AssemblyDesigner ReplaceDrive => CreateIndexedItem(1369578, 1369582, 397686, 1369586, 1369590, 1369598, 1369602);
        public static AssemblyDesigner ViewSelection => CreateIndexedItem(1369610, 1369614, 397713, 1369618, 1369622, 1369630, 1369634);
        public static AssemblyDesigner FreeDialog => CreateIndexedItem(1369642, 1369646, 397740, 1369650, 1369654, 1369662, 1369666);
        public static AssemblyDesigner CleanIcon => CreateFilledItem(1369674, 1369678, 1369682, 397767);
        public static AssemblyDesigner JoinStream => CreateFilledItem(1369715, 1369719, 1369723, 397794);
        public static AssemblyDesigner CleanNetwork => CreateFilledItem(1369756, 1369760, 1369764, 397821);
        public static AssemblyDesigner HideVector => CreateFilledItem(1369797, 1369801, 1369805, 397848);
        public static AssemblyDesigner EnablePackage => CreateIndexedItem(1369838, 1369842, 397875, 1369846, 1369850, 1369858, 1369862);
        public static AssemblyDesigner IncreaseActivity => CreateIndexedItem(1369870, 1369874, 397902, 1369878, 1369882, 1369890, 1369894);
        public static AssemblyDesigner AttachGroup => CreateIndexedItem(1369902, 1369906, 397929, 1369910, 1369914, 1369922, 1369926);
        public static AssemblyDesigner SortContext => CreateIndexedItem(1369934, 1369938, 397956, 1369942, 1369946, 1369954, 1369958);
        public static AssemblyDesigner ListDomain => CreateFilledItem(1369966, 1369970, 1369974, 397983);
        public static AssemblyDesigner FindCommand => CreateIndexedItem(1370007, 1370011, 398010, 1370015, 1370019, 1370027, 1370031);
        public static AssemblyDesigner RemoveBookmark => CreateFilledItem(1370039, 1370043, 1370047, 398037);
        public static AssemblyDesigner IncreaseContext => CreateFilledItem(1370080, 1370084, 1370088, 398064);
        public static AssemblyDesigner SortDevice => CreateFilledItem(1370121, 1370125, 1370129, 398091);
        public static AssemblyDesigner InsertView => CreateFilledItem(1370162, 1370166, 1370170, 398118);
        public static AssemblyDesigner InsertBitmap => CreateFilledItem(1370203, 1370207, 1370211, 398145);
        public static AssemblyDesigner TestSelection => CreateFilledItem(1370244, 1370248, 1370252, 398172);
        public static AssemblyDesigner EditFunction => CreateFilledItem(1370285, 1370289, 1370293, 398199);
        public static AssemblyDesigner EditGroup => CreateFilledItem(1370326, 1370330, 1370334, 398226);
        public static AssemblyDesigner DeployVector => CreateFilledItem(1370367, 1370371, 1370375, 398253);
        public static AssemblyDesigner InsertStub => CreateFilledItem(1370408, 1370412, 1370416, 398280);
        public static AssemblyDesigner DeployProcess => CreateFilledItem(1370449, 1370453, 1370457, 398307);
        public static AssemblyDesigner OrderDevice => CreateFilledItem(1370490, 1370494, 1370498, 398334);
        public static AssemblyDesigner BuildAction => CreateFilledItem(1370531, 1370535, 1370539, 398361);
        public static AssemblyDesigner SelectPackage => CreateFilledItem(1370572, 1370576, 1370580, 398388);
        public static AssemblyDesigner ProcessMemory => CreateFilledItem(1370613, 1370617, 1370621, 398415);
        public static AssemblyDesigner EnableDrive => CreateIndexedItem(1370654, 1370658, 398442, 1370662, 1370666, 1370674, 1370678);
        public static AssemblyDesigner ListServer => CreateIndexedItem(1370686, 1370690, 398469, 1370694, 1370698, 1370706, 1370710);
        public static AssemblyDesigner ProcessPciture => CreateIndexedItem(1370718, 1370722, 398496, 1370726, 1370730, 1370738, 1370742);
        public static AssemblyDesigner FindLine => CreateIndexedItem(1370750, 1370754, 398523, 1370758, 1370762, 1370770, 1370774);
        public static AssemblyDesigner AllocateEditor => CreateIndexedItem(1370782, 1370786, 398550, 1370790, 1370794, 1370802, 1370806);
        public static AssemblyDesigner DeployAction => CreateFilledItem(1370814, 1370818, 1370822, 398577);
        public static AssemblyDesigner SplitPackage => CreateFilledItem(1370855, 1370859, 1370863, 398604);
        public static AssemblyDesigner NavigateForm => CreateIndexedItem(1370896, 1370900, 398631, 1370904, 1370908, 1370916, 1370920);
        public static AssemblyDesigner HideDialog => CreateIndexedItem(1370928, 1370932, 398658, 1370936, 1370940, 1370948, 1370952);
        public static AssemblyDesigner PublishDisk => CreateFilledItem(1370960, 1370964, 1370968, 398685);
        public static AssemblyDesigner ProcessAssistant => CreateFilledItem(1371001, 1371005, 1371009, 398712);
        public static AssemblyDesigner ClearOptions => CreateFilledItem(1371042, 1371046, 1371050, 398739);
        public static AssemblyDesigner ExtractEmulator => CreateFilledItem(1371083, 1371087, 1371091, 398766);
        public static AssemblyDesigner QuotePciture => CreateFilledItem(1371124, 1371128, 1371132, 398793);
        /// <summary>
        /// Only two entry keys follow, so the loop in CreateIndexedItem runs once and sets a single
        /// slot.
        /// </summary>
        public static AssemblyDesigner OrderToolbox => CreateIndexedItem(1371165, 1371169, 398820, 1371173, 1371177);
        public static AssemblyDesigner ClearRegistry => CreateIndexedItem(1371185, 1371189, 398847, 1371193, 1371197, 1371205, 1371209);

        /// <summary>
        /// The array length is fixed from sizeKey before BuildFile writes into it.
        /// </summary>
        private static AssemblyDesigner CreateFilledItem(int flagKey, int sizeKey, int dataKey, int controlId)
        {
            // A nonzero lookup result gives true, and zero gives false.
            var resolver = new DockingPaneResolver(QueueHelper.SearchFile(flagKey) != 0);
            // The lookup result becomes the array length. Zero yields an empty array, and a
            // negative value makes the allocation throw OverflowException.
            var outline = new double[QueueHelper.SearchFile(sizeKey)];
            // BuildFile's return value, if any, is ignored; the array passed on is the same one
            // handed in here.
            QueueHelper.BuildFile(outline, dataKey);
            resolver.LoadOutline = outline;
            return CreateItem(resolver, controlId);
        }

        /// <summary>
        /// controlId comes before entryKeys because a params array must be the last parameter.
        /// entryKeys alternates index keys and value keys.
        /// </summary>
        private static AssemblyDesigner CreateIndexedItem(int flagKey, int sizeKey, int controlId, params int[] entryKeys)
        {
            var resolver = new DockingPaneResolver(QueueHelper.SearchFile(flagKey) != 0);
            var outline = new double[QueueHelper.SearchFile(sizeKey)];
            // The loop steps two at a time, and the condition i + 1 < Length drops a trailing
            // unpaired key. With keys {a, b, c, d}, i = 0 uses a and b, i = 2 uses c and d, and i
            // = 4 stops.
            for (int i = 0; i + 1 < entryKeys.Length; i += 2)
            {
                // The first key resolves to a slot index, which must lie from zero to the array
                // length minus one, or the assignment throws IndexOutOfRangeException. The second
                // key resolves through ToggleAssistant to the stored value. If two pairs map to
                // the same index, the later one overwrites the earlier.
                outline[QueueHelper.SearchFile(entryKeys[i])] = QueueHelper.ToggleAssistant(entryKeys[i + 1]);
            }
            resolver.LoadOutline = outline;
            return CreateItem(resolver, controlId);
        }

        /// <summary>
        /// This is the final step shared by both builders. The control is looked up on every call
        /// and set on a fresh IconSettings together with the resolver.
        /// </summary>
        private static AssemblyDesigner CreateItem(DockingPaneResolver resolver, int controlId)
        {
            var settings = new IconSettings();
            settings.ChangeResource = LineManager.ExtractControl(controlId);
            settings.DisableAddin = resolver;
            return new AssemblyDesigner(settings);
        }
    }
}
