/*
 * Supplies ready-made MemoryEditor presets: each static property's getter builds a MenuDictionary
 * whose SelectStore comes from DeploymentProvider.FindCondition and whose DisableDisk comes from
 * one of two CreateFactory overloads. Both overloads create an ExponentialFunction whose bool
 * argument is taken from a key resolved through FileStream.ProcessOutline. Each then sizes a
 * double array from a second key, fills it and assigns it to AddPage. The three-key overload hands
 * the whole array to FileStream.GenerateLine. The six-key overload writes two slots from
 * AllocateMenu (one if both indices match) and leaves the rest at zero. Nothing is cached, so
 * every lookup runs again on each read.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Three-key form: flagKey becomes the constructor's bool, lengthKey sizes the array, and
        /// lineKey is passed with the array to GenerateLine. The array is created here and handed
        /// over by reference, so whatever GenerateLine writes into it is what AddPage receives, and
        /// any element it leaves untouched stays 0.0.
        /// </summary>
        private static ExponentialFunction CreateFactory(int flagKey, int lengthKey, int lineKey)
        {
            // The comparison with zero turns the looked-up number into a bool: a result of 0 gives
            // false, while 1, -1 or any other value gives true.
            ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(flagKey) != 0);
            // A zero length yields an empty array and is accepted. A negative length makes the
            // array creation throw OverflowException, so the calling getter fails before any
            // MemoryEditor exists.
            double[] values = new double[FileStream.ProcessOutline(lengthKey)];
            // Filling happens before AddPage is set, so the setter receives the populated array
            // rather than one of all zeros.
            FileStream.GenerateLine(values, lineKey);
            // Until this line runs, the new ExponentialFunction has not been given this method's
            // array.
            factory.AddPage = values;
            return factory;
        }

        /// <summary>
        /// Six-key form: instead of filling the whole array, it looks up two index keys and two
        /// value keys and writes only those slots, leaving every other element at the default 0.0.
        /// Example: if the lookups give length 4, first index 0 and second index 3, with values 2.5
        /// and 7.0, AddPage gets {2.5, 0, 0, 7.0}.
        /// </summary>
        private static ExponentialFunction CreateFactory(int flagKey, int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
        {
            ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(flagKey) != 0);
            // Same sizing rules as the three-key form. Here a length of zero also makes the next
            // line throw, because no index fits an empty array.
            double[] values = new double[FileStream.ProcessOutline(lengthKey)];
            // An index that resolves to a negative number, or to one not less than the array
            // length, throws IndexOutOfRangeException. The index is evaluated before AllocateMenu
            // is called for the value.
            values[FileStream.ProcessOutline(firstIndexKey)] = FileStream.AllocateMenu(firstValueKey);
            // This slot is written after the first, so if both index lookups return the same
            // number this value wins and the first is lost. With length 4, both indices 1 and a
            // second value of 7.0, the result is {0, 7.0, 0, 0}.
            values[FileStream.ProcessOutline(secondIndexKey)] = FileStream.AllocateMenu(secondValueKey);
            // As in the three-key form, AddPage is set only after both slot writes have succeeded.
            factory.AddPage = values;
            return factory;
        }

        /// <summary>
        /// Every preset below is a property that builds a new MemoryEditor, MenuDictionary and
        /// ExponentialFunction on each get. Two reads never return the same instance, so changing one
        /// result never affects the next, and reference equality between reads is always false.
        /// </summary>
        public static MemoryEditor SelectCondition
        {
            get
            {
                // Object-initializer order matters here. SelectStore is assigned first, so
                // FindCondition runs before any CreateFactory lookup, and the MenuDictionary is
                // complete before the MemoryEditor constructor receives it. If CreateFactory
                // throws, the exception propagates out of this getter and nothing is returned.
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370620), 
                    DisableDisk = CreateFactory(1325999, 1326003, 1326007, 1326011, 1326019, 1326023) }); 
            }
        }

        /// <summary>
        /// Six-key preset: two AddPage slots come from AllocateMenu and the rest stay zero.
        /// </summary>
        public static MemoryEditor UnregisterDrive
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370649), 
                    DisableDisk = CreateFactory(1326031, 1326035, 1326039, 1326043, 1326051, 1326055) }); 
            }
        }

        /// <summary>
        /// Six-key preset; its first index key must resolve inside the looked-up length.
        /// </summary>
        public static MemoryEditor UncheckDomain
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370678), 
                    DisableDisk = CreateFactory(1326063, 1326067, 1326071, 1326075, 1326083, 1326087) }); 
            }
        }

        /// <summary>
        /// Six-key preset; a negative length lookup makes this getter throw OverflowException.
        /// </summary>
        public static MemoryEditor GenerateTemplate
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370707), 
                    DisableDisk = CreateFactory(1326095, 1326099, 1326103, 1326107, 1326115, 1326119) }); 
            }
        }

        /// <summary>
        /// Three-key preset: GenerateLine, not AllocateMenu, supplies its AddPage contents.
        /// </summary>
        public static MemoryEditor FreeToolbar
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370736), 
                    DisableDisk = CreateFactory(1326127, 1326131, 1326135) }); 
            }
        }

        /// <summary>
        /// Three-key preset; a zero length gives an empty AddPage array without error.
        /// </summary>
        public static MemoryEditor BatchBuildClient
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370765), 
                    DisableDisk = CreateFactory(1326168, 1326172, 1326176) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its flag key alone decides the constructor's bool.
        /// </summary>
        public static MemoryEditor BuildTreeNode
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370794), 
                    DisableDisk = CreateFactory(1326209, 1326213, 1326217) }); 
            }
        }

        /// <summary>
        /// Six-key preset; if both index lookups are equal, only the second value remains.
        /// </summary>
        public static MemoryEditor JoinMenuItem
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370823), 
                    DisableDisk = CreateFactory(1326250, 1326254, 1326258, 1326262, 1326270, 1326274) }); 
            }
        }

        /// <summary>
        /// Six-key preset; FindCondition runs before any of its CreateFactory lookups.
        /// </summary>
        public static MemoryEditor OpenImage
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370850), 
                    DisableDisk = CreateFactory(1326282, 1326286, 1326290, 1326294, 1326302, 1326306) }); 
            }
        }

        /// <summary>
        /// Six-key preset; the second index key must also resolve below the length.
        /// </summary>
        public static MemoryEditor ChangeTemplate
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370877), 
                    DisableDisk = CreateFactory(1326314, 1326318, 1326322, 1326326, 1326334, 1326338) }); 
            }
        }

        /// <summary>
        /// Six-key preset; an out-of-range index raises IndexOutOfRangeException from this getter.
        /// </summary>
        public static MemoryEditor AddAction
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370904), 
                    DisableDisk = CreateFactory(1326346, 1326350, 1326354, 1326358, 1326366, 1326370) }); 
            }
        }

        /// <summary>
        /// Six-key preset; elements of its array that are not written stay 0.0.
        /// </summary>
        public static MemoryEditor UpdatePane
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370931), 
                    DisableDisk = CreateFactory(1326378, 1326382, 1326386, 1326390, 1326398, 1326402) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its array is sized before GenerateLine receives it.
        /// </summary>
        public static MemoryEditor SearchSolution
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370958), 
                    DisableDisk = CreateFactory(1326410, 1326414, 1326418) }); 
            }
        }

        /// <summary>
        /// Three-key preset; AddPage is set only after GenerateLine returns.
        /// </summary>
        public static MemoryEditor DisposeServer
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(370985), 
                    DisableDisk = CreateFactory(1326451, 1326455, 1326459) }); 
            }
        }

        /// <summary>
        /// Six-key preset; all six keys are resolved again on every read.
        /// </summary>
        public static MemoryEditor InsertToolbox
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371012), 
                    DisableDisk = CreateFactory(1326492, 1326496, 1326500, 1326504, 1326512, 1326516) }); 
            }
        }

        /// <summary>
        /// Six-key preset; value keys go through AllocateMenu, index keys through ProcessOutline.
        /// </summary>
        public static MemoryEditor ClearTemplate
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371041), 
                    DisableDisk = CreateFactory(1326524, 1326528, 1326532, 1326536, 1326544, 1326548) }); 
            }
        }

        /// <summary>
        /// Six-key preset with the same length, index and value rules as those above.
        /// </summary>
        public static MemoryEditor DeployPath
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371070), 
                    DisableDisk = CreateFactory(1326556, 1326560, 1326564, 1326568, 1326576, 1326580) }); 
            }
        }

        /// <summary>
        /// Six-key preset; a nonzero flag lookup makes the constructor argument true.
        /// </summary>
        public static MemoryEditor DisableForm
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371099), 
                    DisableDisk = CreateFactory(1326588, 1326592, 1326596, 1326600, 1326608, 1326612) }); 
            }
        }

        /// <summary>
        /// Six-key preset; the MenuDictionary is filled before the MemoryEditor constructor sees
        /// it.
        /// </summary>
        public static MemoryEditor RebuildView
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371128), 
                    DisableDisk = CreateFactory(1326620, 1326624, 1326628, 1326632, 1326640, 1326644) }); 
            }
        }

        /// <summary>
        /// Three-key preset; a negative length lookup throws before GenerateLine is called.
        /// </summary>
        public static MemoryEditor DetachMenu
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371157), 
                    DisableDisk = CreateFactory(1326652, 1326656, 1326660) }); 
            }
        }

        /// <summary>
        /// Three-key preset; any element GenerateLine leaves unset stays 0.0.
        /// </summary>
        public static MemoryEditor InsertConnection
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371186), 
                    DisableDisk = CreateFactory(1326693, 1326697, 1326701) }); 
            }
        }

        /// <summary>
        /// Six-key preset; its two slots are written in order, first then second.
        /// </summary>
        public static MemoryEditor AddOutline
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371215), 
                    DisableDisk = CreateFactory(1326734, 1326738, 1326742, 1326746, 1326754, 1326758) }); 
            }
        }

        /// <summary>
        /// Six-key preset; a zero length makes its first slot write throw.
        /// </summary>
        public static MemoryEditor ExtractCondition
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371242), 
                    DisableDisk = CreateFactory(1326766, 1326770, 1326774, 1326778, 1326786, 1326790) }); 
            }
        }

        /// <summary>
        /// Six-key preset; its condition lookup uses its own FindCondition key.
        /// </summary>
        public static MemoryEditor AddQueue
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371269), 
                    DisableDisk = CreateFactory(1326798, 1326802, 1326806, 1326810, 1326818, 1326822) }); 
            }
        }

        /// <summary>
        /// Six-key preset; the values from AllocateMenu are stored as doubles.
        /// </summary>
        public static MemoryEditor UnregisterNetwork
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371296), 
                    DisableDisk = CreateFactory(1326830, 1326834, 1326838, 1326842, 1326850, 1326854) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its third key goes to GenerateLine together with the array.
        /// </summary>
        public static MemoryEditor RebuildXmlFile
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371323), 
                    DisableDisk = CreateFactory(1326862, 1326866, 1326870) }); 
            }
        }

        /// <summary>
        /// Three-key preset; nothing from a previous read is reused here.
        /// </summary>
        public static MemoryEditor SortActivity
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371350), 
                    DisableDisk = CreateFactory(1326903, 1326907, 1326911) }); 
            }
        }

        /// <summary>
        /// Three-key preset; a flag lookup of zero makes the constructor argument false.
        /// </summary>
        public static MemoryEditor FormatTemplate
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371377), 
                    DisableDisk = CreateFactory(1326944, 1326948, 1326952) }); 
            }
        }

        /// <summary>
        /// Six-key preset; both index lookups must lie between zero and length minus one.
        /// </summary>
        public static MemoryEditor CleanMethod
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371404), 
                    DisableDisk = CreateFactory(1326985, 1326989, 1326993, 1326997, 1327005, 1327009) }); 
            }
        }

        /// <summary>
        /// Six-key preset; with length 3 and indices 0 and 2, only the middle slot stays 0.0.
        /// </summary>
        public static MemoryEditor ClearXmlFile
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371431), 
                    DisableDisk = CreateFactory(1327017, 1327021, 1327025, 1327029, 1327037, 1327041) }); 
            }
        }

        /// <summary>
        /// Six-key preset; if CreateFactory throws, the FindCondition lookup for SelectStore has
        /// already run.
        /// </summary>
        public static MemoryEditor DisableWindow
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371458), 
                    DisableDisk = CreateFactory(1327049, 1327053, 1327057, 1327061, 1327069, 1327073) }); 
            }
        }

        /// <summary>
        /// Six-key preset; when both indices match, the second write overwrites the first.
        /// </summary>
        public static MemoryEditor SplitComponent
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371485), 
                    DisableDisk = CreateFactory(1327081, 1327085, 1327089, 1327093, 1327101, 1327105) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its AddPage array length equals the result of the length lookup.
        /// </summary>
        public static MemoryEditor ShowPartition
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371512), 
                    DisableDisk = CreateFactory(1327113, 1327117, 1327121) }); 
            }
        }

        /// <summary>
        /// Three-key preset, built in the same order: condition, flag, length, then fill.
        /// </summary>
        public static MemoryEditor GenerateOutline
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371539), 
                    DisableDisk = CreateFactory(1327154, 1327158, 1327162) }); 
            }
        }

        /// <summary>
        /// Six-key preset; only two slots are assigned, however long the array is.
        /// </summary>
        public static MemoryEditor QuotePage
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371566), 
                    DisableDisk = CreateFactory(1327195, 1327199, 1327203, 1327207, 1327215, 1327219) }); 
            }
        }

        /// <summary>
        /// Six-key preset; the length and index lookups are separate calls and are not checked
        /// against each other before the writes.
        /// </summary>
        public static MemoryEditor SearchConnection
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371595), 
                    DisableDisk = CreateFactory(1327227, 1327231, 1327235, 1327239, 1327247, 1327251) }); 
            }
        }

        /// <summary>
        /// Six-key preset; its flag, length and index lookups all go through ProcessOutline.
        /// </summary>
        public static MemoryEditor FindPath
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371624), 
                    DisableDisk = CreateFactory(1327259, 1327263, 1327267, 1327271, 1327279, 1327283) }); 
            }
        }

        /// <summary>
        /// Six-key preset; a failing lookup anywhere stops the getter with no result.
        /// </summary>
        public static MemoryEditor CloseActivator
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371653), 
                    DisableDisk = CreateFactory(1327291, 1327295, 1327299, 1327303, 1327311, 1327315) }); 
            }
        }

        /// <summary>
        /// Six-key preset; AddPage is assigned only after both slot writes succeed.
        /// </summary>
        public static MemoryEditor OrderPackage
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371682), 
                    DisableDisk = CreateFactory(1327323, 1327327, 1327331, 1327335, 1327343, 1327347) }); 
            }
        }

        /// <summary>
        /// Three-key preset; an empty array reaches GenerateLine if the length is zero.
        /// </summary>
        public static MemoryEditor OrderContext
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371711), 
                    DisableDisk = CreateFactory(1327355, 1327359, 1327363) }); 
            }
        }

        /// <summary>
        /// Three-key preset; GenerateLine receives the same array that AddPage is later given.
        /// </summary>
        public static MemoryEditor EnableAssembly
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371740), 
                    DisableDisk = CreateFactory(1327396, 1327400, 1327404) }); 
            }
        }

        /// <summary>
        /// Six-key preset; with length 1, both indices must be 0, so the second value overwrites
        /// the first.
        /// </summary>
        public static MemoryEditor PrintTreeNode
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371769), 
                    DisableDisk = CreateFactory(1327437, 1327441, 1327445, 1327449, 1327457, 1327461) }); 
            }
        }

        /// <summary>
        /// Six-key preset; each read repeats all seven lookups: one condition, one flag, one
        /// length, two indices and two values.
        /// </summary>
        public static MemoryEditor PrintDevice
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371798), 
                    DisableDisk = CreateFactory(1327469, 1327473, 1327477, 1327481, 1327489, 1327493) }); 
            }
        }

        /// <summary>
        /// Six-key preset; its condition and factory are set through the initializer, not through
        /// the constructor.
        /// </summary>
        public static MemoryEditor CleanEditor
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371827), 
                    DisableDisk = CreateFactory(1327501, 1327505, 1327509, 1327513, 1327521, 1327525) }); 
            }
        }

        /// <summary>
        /// Three-key preset; each read runs FindCondition once, ProcessOutline twice and
        /// GenerateLine once.
        /// </summary>
        public static MemoryEditor SearchTreeNode
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371856), 
                    DisableDisk = CreateFactory(1327533, 1327537, 1327541) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its constructor argument and array size come from separate
        /// ProcessOutline calls.
        /// </summary>
        public static MemoryEditor DeleteMethod
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371885), 
                    DisableDisk = CreateFactory(1327574, 1327578, 1327582) }); 
            }
        }

        /// <summary>
        /// Three-key preset; its array is newly allocated in CreateFactory and is not shared with
        /// any other preset.
        /// </summary>
        public static MemoryEditor UncheckSolution
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371914), 
                    DisableDisk = CreateFactory(1327615, 1327619, 1327623) }); 
            }
        }

        /// <summary>
        /// Six-key preset; an index lookup equal to the length is already out of range.
        /// </summary>
        public static MemoryEditor SearchXmlFile
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371943), 
                    DisableDisk = CreateFactory(1327656, 1327660, 1327664, 1327668, 1327676, 1327680) }); 
            }
        }

        /// <summary>
        /// Six-key preset; with length 5 and indices 1 and 4, slots 0, 2 and 3 stay 0.0.
        /// </summary>
        public static MemoryEditor PrintEmulator
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371970), 
                    DisableDisk = CreateFactory(1327688, 1327692, 1327696, 1327700, 1327708, 1327712) }); 
            }
        }

        /// <summary>
        /// Six-key preset; within each slot write, the index is looked up before its value.
        /// </summary>
        public static MemoryEditor CopyContext
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(371997), 
                    DisableDisk = CreateFactory(1327720, 1327724, 1327728, 1327732, 1327740, 1327744) }); 
            }
        }

        /// <summary>
        /// Six-key preset; the first slot is stored before the second index key is looked up.
        /// </summary>
        public static MemoryEditor LoadComponent
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(372024), 
                    DisableDisk = CreateFactory(1327752, 1327756, 1327760, 1327764, 1327772, 1327776) }); 
            }
        }

        /// <summary>
        /// Last preset, in the three-key form; its AddPage contents depend entirely on
        /// GenerateLine.
        /// </summary>
        public static MemoryEditor RebuildControl
        {
            get
            {
                return new MemoryEditor(new MenuDictionary { 
                    SelectStore = DeploymentProvider.FindCondition(372051), 
                    DisableDisk = CreateFactory(1327784, 1327788, 1327792) }); 
            }
        }
    }
}
