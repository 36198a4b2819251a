/*
 * Builds named MemoryEditor instances from values read at fixed integer offsets through FileStream
 * and DeploymentProvider. Each static property passes its own offsets to FromTable, for a densely
 * filled page array, or to FromEntries, for a sparsely filled one. Both helpers read an enabled
 * flag and an array length, fill a double array, attach it to an ExponentialFunction, and pass
 * that to Build. Build pairs the function with a condition looked up by offset and wraps both in a
 * new MemoryEditor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Expression-bodied getters run on every access, so each read of a property like SplitForm
        /// re-reads its offsets and returns a new MemoryEditor instead of a cached one.
        /// </summary>
        public static MemoryEditor SplitForm => FromTable(1345744, 1345748, 1345752, 386064);

        public static MemoryEditor ViewServer => FromTable(1345785, 1345789, 1345793, 386093);

        public static MemoryEditor InsertClient => FromTable(1345826, 1345830, 1345834, 386122);

        public static MemoryEditor ShowPlugin => FromTable(1345867, 1345871, 1345875, 386151);

        public static MemoryEditor DetachRegistry => FromTable(1345908, 1345912, 1345916, 386180);

        public static MemoryEditor ReduceBitmap => FromTable(1345949, 1345953, 1345957, 386209);

        public static MemoryEditor ProcessMenuItem => FromTable(1345990, 1345994, 1345998, 386236);

        public static MemoryEditor SaveTemplate => FromTable(1346031, 1346035, 1346039, 386263);

        public static MemoryEditor IncreaseActivity => FromTable(1346072, 1346076, 1346080, 386290);

        public static MemoryEditor RebuildAspect => FromTable(1346113, 1346117, 1346121, 386317);

        /// <summary>
        /// FromEntries takes the enabled offset, the length offset and the condition offset first,
        /// followed by (index offset, value offset) pairs; RebuildDevice passes two pairs, so at
        /// most two slots of its array are written.
        /// </summary>
        public static MemoryEditor RebuildDevice => FromEntries(1346154, 1346158, 386344,
            1346162, 1346166,
            1346174, 1346178);

        public static MemoryEditor RebuildPartition => FromEntries(1346186, 1346190, 386371,
            1346194, 1346198,
            1346206, 1346210);

        public static MemoryEditor CloseControl => FromTable(1346218, 1346222, 1346226, 386398);

        public static MemoryEditor RegisterMethod => FromTable(1346259, 1346263, 1346267, 386425);

        public static MemoryEditor IncreaseTextFile => FromEntries(1346300, 1346304, 386452,
            1346308, 1346312,
            1346320, 1346324);

        public static MemoryEditor GenerateToolbox => FromEntries(1346332, 1346336, 386479,
            1346340, 1346344,
            1346352, 1346356);

        public static MemoryEditor PublishTemplate => FromEntries(1346364, 1346368, 386506,
            1346372, 1346376,
            1346384, 1346388);

        public static MemoryEditor DetachAssembly => FromEntries(1346396, 1346400, 386533,
            1346404, 1346408,
            1346416, 1346420);

        /// <summary>
        /// ChangeDrive supplies one pair only, so the FromEntries loop runs once, with i = 0, and
        /// writes a single slot.
        /// </summary>
        public static MemoryEditor ChangeDrive => FromEntries(1346428, 1346432, 386560,
            1346436, 1346440);

        public static MemoryEditor DisableSelection => FromTable(1346448, 1346452, 1346456, 386587);

        public static MemoryEditor BatchBuildCommand => FromTable(1346489, 1346493, 1346497, 386616);

        public static MemoryEditor Publish => FromTable(1346530, 1346534, 1346538, 386645);

        public static MemoryEditor ViewReference => FromTable(1346571, 1346575, 1346579, 386674);

        public static MemoryEditor ReplaceCondition => FromTable(1346612, 1346616, 1346620, 386703);

        public static MemoryEditor OpenProject => FromTable(1346653, 1346657, 1346661, 386732);

        public static MemoryEditor GenerateActivator => FromTable(1346694, 1346698, 1346702, 386761);

        public static MemoryEditor FormatLine => FromTable(1346735, 1346739, 1346743, 386790);

        public static MemoryEditor DisablePackage => FromTable(1346776, 1346780, 1346784, 386817);

        public static MemoryEditor TestDirectory => FromTable(1346817, 1346821, 1346825, 386844);

        public static MemoryEditor DeleteDomain => FromEntries(1346858, 1346862, 386871,
            1346866, 1346870,
            1346878, 1346882);

        public static MemoryEditor AttachActivity => FromEntries(1346890, 1346894, 386898,
            1346898, 1346902,
            1346910, 1346914);

        public static MemoryEditor FormatDialog => FromEntries(1346922, 1346926, 386925,
            1346930, 1346934,
            1346942, 1346946);

        public static MemoryEditor CloneTreeNode => FromEntries(1346954, 1346958, 386952,
            1346962, 1346966,
            1346974, 1346978);

        public static MemoryEditor ShowAssembly => FromTable(1346986, 1346990, 1346994, 386979);

        public static MemoryEditor AllocateConfig => FromTable(1347027, 1347031, 1347035, 387008);

        public static MemoryEditor FormatPartition => FromTable(1347068, 1347072, 1347076, 387037);

        public static MemoryEditor DeployWindow => FromTable(1347109, 1347113, 1347117, 387066);

        public static MemoryEditor BatchBuildDevice => FromTable(1347150, 1347154, 1347158, 387095);

        public static MemoryEditor DisconnectEmulator => FromTable(1347191, 1347195, 1347199, 387124);

        public static MemoryEditor ShowCommand => FromTable(1347232, 1347236, 1347240, 387153);

        public static MemoryEditor InsertMemory => FromTable(1347273, 1347277, 1347281, 387182);

        public static MemoryEditor ClearFile => FromTable(1347314, 1347318, 1347322, 387209);

        public static MemoryEditor CloneProject => FromEntries(1347355, 1347359, 387236,
            1347363, 1347367,
            1347375, 1347379);

        public static MemoryEditor AttachDirectory => FromEntries(1347387, 1347391, 387263,
            1347395, 1347399,
            1347407, 1347411);

        public static MemoryEditor CopyEditor => FromEntries(1347419, 1347423, 387290,
            1347427, 1347431,
            1347439, 1347443);

        public static MemoryEditor SortEmulator => FromEntries(1347451, 1347455, 387317,
            1347459, 1347463,
            1347471, 1347475);

        public static MemoryEditor CopyOutline => FromEntries(1347483, 1347487, 387344,
            1347491, 1347495,
            1347503, 1347507);

        public static MemoryEditor BuildBuilder => FromTable(1347515, 1347519, 1347523, 387371);

        public static MemoryEditor ConnectVector => FromTable(1347556, 1347560, 1347564, 387400);

        public static MemoryEditor ExitOptions => FromTable(1347597, 1347601, 1347605, 387429);

        public static MemoryEditor UncheckLine => FromTable(1347638, 1347642, 1347646, 387458);

        public static MemoryEditor ViewDirectory => FromTable(1347679, 1347683, 1347687, 387487);

        public static MemoryEditor PublishStore => FromTable(1347720, 1347724, 1347728, 387516);

        public static MemoryEditor QuoteTemplate => FromTable(1347761, 1347765, 1347769, 387545);

        public static MemoryEditor NavigateLine => FromTable(1347802, 1347806, 1347810, 387574);

        public static MemoryEditor ViewBookmark => FromTable(1347843, 1347847, 1347851, 387601);

        /// <summary>
        /// PublishAction follows the same FromTable pattern as the other dense entries; the file
        /// ends its property list here.
        /// </summary>
        public static MemoryEditor PublishAction => FromTable(1347884, 1347888, 1347892, 387628);

        /// <summary>
        /// The array is filled in bulk from one data offset, which suits properties whose page
        /// values are stored as one contiguous block.
        /// </summary>
        static MemoryEditor FromTable(int enabledOffset, int lengthOffset, int dataOffset, int conditionOffset)
        {
            // A nonzero value read at enabledOffset counts as true, and any other value counts as
            // false; this flag is the only constructor argument of ExponentialFunction.
            var factory = new ExponentialFunction(FileStream.ProcessOutline(enabledOffset) != 0);
            // The value read at lengthOffset sets the array size; a negative value makes the array
            // creation throw OverflowException, and zero gives an empty array.
            var pages = new double[FileStream.ProcessOutline(lengthOffset)];
            // GenerateLine receives the array already sized, so how many values it fills depends
            // on that length and not on dataOffset.
            FileStream.GenerateLine(pages, dataOffset);
            // The array reference is assigned after it is filled, so the factory never holds a
            // partly built array from this method.
            factory.AddPage = pages;
            return Build(factory, conditionOffset);
        }

        /// <summary>
        /// The params array must hold index/value offset pairs; a trailing unpaired offset is
        /// ignored because the loop stops while i + 1 is still short of the length.
        /// </summary>
        static MemoryEditor FromEntries(int enabledOffset, int lengthOffset, int conditionOffset, params int[] entryOffsets)
        {
            var factory = new ExponentialFunction(FileStream.ProcessOutline(enabledOffset) != 0);
            var pages = new double[FileStream.ProcessOutline(lengthOffset)];
            // With entryOffsets of length 4, the loop runs with i = 0 and i = 2 and then stops at
            // i = 4; with length 5 it also stops after i = 2.
            for (int i = 0; i + 1 < entryOffsets.Length; i += 2)
                pages[FileStream.ProcessOutline(entryOffsets[i])] = FileStream.AllocateMenu(entryOffsets[i + 1]);
            factory.AddPage = pages;
            return Build(factory, conditionOffset);
        }

        /// <summary>
        /// Both FromTable and FromEntries finish here, so they differ only in how the page array is
        /// filled.
        /// </summary>
        static MemoryEditor Build(ExponentialFunction factory, int conditionOffset)
        {
            // The condition is looked up separately from the page data, by conditionOffset, and
            // the finished factory becomes DisableDisk of the MenuDictionary that the new
            // MemoryEditor wraps.
            return new MemoryEditor(new MenuDictionary
            {
                SelectStore = DeploymentProvider.FindCondition(conditionOffset),
                DisableDisk = factory,
            });
        }
    }
}
