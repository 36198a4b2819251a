/*
 * Parses a family of binary records from a Stream into small object graphs. Each type has a static
 * UpdateXmlFile that creates an instance and reads its fields in a fixed order through the
 * inherited readers, passing that instance's logToken by ref to every read. LineTable,
 * FunctionOptions and PcitureQueue form a count-prefixed tree: each level reads a ushort count,
 * then reads that many children in place. ToolbarSerializer, XmlFileList, CommandContext and the
 * records under them instead follow stored offsets, seeking relative to a base position handed
 * down from the parent. XmlFileList puts the stream position back after visiting its ranges.
 * FileStack keeps a whole block in memory so that CopyMethod can later seek into it by offset,
 * while ToolbarSerializer.RebuildOptions walks the parsed tree to turn a code into such an offset
 * and format.
 */
using System;


using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Reads four ushorts in order; the fourth is also the number of FunctionOptions children that
    /// follow directly in the stream.
    /// </summary>
    internal class LineTable : ViewFactory {
        private ushort publishToolbox;

        private ushort deployToolbox;

        private ushort formatView;

        private ushort hideDevice;

        private FunctionOptions[] formatSolution;

        internal LineTable() {
            this.keywordsCount = QueueHelper.SearchFile(1660774);
        }

        internal ushort PublishToolbox {
            get { return this.publishToolbox; }
            set { this.publishToolbox = value; }
        }

        internal ushort DeployToolbox {
            get { return this.deployToolbox; }
            set { this.deployToolbox = value; }
        }

        internal ushort FormatView {
            get { return this.formatView; }
            set { this.formatView = value; }
        }

        internal ushort HideDevice {
            get { return this.hideDevice; }
            set { this.hideDevice = value; }
        }

        internal FunctionOptions[] FormatSolution {
            get { return this.formatSolution;  }
            set { this.formatSolution = value; }
        }

        /// <summary>
        /// The length argument only feeds the ConnectNode check and does not limit the reads, so
        /// the bytes consumed are fixed by the four ushorts plus whatever each child consumes.
        /// </summary>
        internal static LineTable UpdateXmlFile(Stream input,UInt32 length) {
            LineTable table = new LineTable();
            // When length is above a threshold, ConnectNode records how the test "would position
            // plus length pass the stream's end" compares with a constant; parsing continues
            // whatever the result, and the same guard opens every UpdateXmlFile here.
            if (length > (uint)QueueHelper.SearchFile(1660754))
                table.ConnectNode = (input.Position + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660758);
            table.publishToolbox      = AllocateOptions(input, ref table.logToken);
            table.deployToolbox      = AllocateOptions(input, ref table.logToken);
            table.formatView      = AllocateOptions(input, ref table.logToken);
            table.hideDevice      = AllocateOptions(input, ref table.logToken);
            // The array is sized straight from hideDevice, so a zero count gives an empty array
            // and skips the loop, and any value up to 65535 is taken as is.
            table.formatSolution = new FunctionOptions[table.hideDevice];
            for (int i = QueueHelper.SearchFile(1660762); i < table.hideDevice; i += QueueHelper.SearchFile(1660770))
                table.formatSolution[i] = FunctionOptions.UpdateXmlFile(input, QueueHelper.SearchFile(1660766));
            return table;
        }
    }

    /// <summary>
    /// A ushort count followed by that many PcitureQueue records, read back to back with no
    /// seeking.
    /// </summary>
    internal class FunctionOptions : ViewFactory {
        private ushort connectProject;

        private PcitureQueue[] loadDialog;

        internal FunctionOptions() {
        }

        internal ushort ConnectProject {
            get { return this.connectProject; }
            set { this.connectProject = value; }
        }

        internal PcitureQueue[] LoadDialog {
            get { return this.loadDialog;  }
            set { this.loadDialog = value; }
        }

        internal static FunctionOptions UpdateXmlFile(Stream input,Int32 length) {
            FunctionOptions options = new FunctionOptions();
            if (length > QueueHelper.SearchFile(1660778))
                options.ConnectNode = (input.Position + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660782);
            options.connectProject      = AllocateOptions(input, ref options.logToken);
            // connectProject is both stored and used as the child count, so the two always agree
            // after parsing.
            options.loadDialog = new PcitureQueue[options.connectProject];
            for (int i = QueueHelper.SearchFile(1660786); i < options.connectProject; i += QueueHelper.SearchFile(1660794))
                options.loadDialog[i] = PcitureQueue.UpdateXmlFile(input, QueueHelper.SearchFile(1660790));
            return options;
        }
    }

    /// <summary>
    /// Two doubles read through ResolveFunction with nothing between them, so this record always
    /// consumes the same number of bytes.
    /// </summary>
    internal class PcitureQueue : ViewFactory {
        private double extractAssembly;

        private double copyAction;

        internal PcitureQueue() {
        }

        internal double ExtractAssembly {
            get { return this.extractAssembly;  }
            set { this.extractAssembly = value; }
        }

        internal double CopyAction {
            get { return this.copyAction; }
            set { this.copyAction = value; }
        }

        internal static PcitureQueue UpdateXmlFile(Stream input,Int32 length) {
            PcitureQueue queue = new PcitureQueue();
            if (length > QueueHelper.SearchFile(1660798))
                queue.ConnectNode = (input.Position + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660802);
            queue.extractAssembly = ResolveFunction(input, ref queue.logToken);
            queue.copyAction = ResolveFunction(input, ref queue.logToken);
            return queue;
        }
    }

    /// <summary>
    /// sessionCollection holds the raw bytes of one block and data wraps that same array, so
    /// CopyMethod seeks within memory rather than in the source stream.
    /// </summary>
    internal class FileStack : ViewFactory {
        private const int WordSize = 4;

        private MemoryStream data;

        internal FileStack() {
            keywordsCount = QueueHelper.SearchFile(1660850);
        }

        internal static FileStack UpdateXmlFile(Stream input,UInt32 length) {
            long                start = input.Position;
            FileStack stack = new FileStack();
            if (length > (uint)QueueHelper.SearchFile(1660806))
                stack.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660810);
            // The buffer size goes through LimitToRemaining, so a declared length that runs past
            // the end yields a shorter buffer instead of an oversized allocation.
            stack.sessionCollection      = new byte[LimitToRemaining(input, length)];
            input.Read(stack.sessionCollection, QueueHelper.SearchFile(1660814), stack.sessionCollection.Length);
            stack.data = new MemoryStream(stack.sessionCollection);
            return stack;
        }

        /// <summary>
        /// Caps size at the bytes between the stream's position and its end, or at zero if the
        /// position is already past the end. Example: Length 100, Position 90, size 20 gives
        /// min(20, 10) = 10.
        /// </summary>
        private static UInt32 LimitToRemaining(Stream input, UInt32 size) {
            long remaining = Math.Max(0L, input.Length - input.Position);
            return (UInt32)Math.Min((long)size, remaining);
        }

        /// <summary>
        /// After a constant is subtracted from format, 0 first parses a FormDictionary, 1 a
        /// ReferenceTable, and 2 nothing. Each of these then reads a uint size and that many bytes,
        /// clamped to what remains, as the result. Any other format returns null with both out
        /// values null.
        /// </summary>
        internal byte[] CopyMethod(UInt32 offset,UInt16 format, out FormDictionary dictionary,out ReferenceTable table) {
            dictionary = null;
            table = null;
            byte[] result    = null;
            UInt32 size;
            // A local flag is threaded through the size reads, so CopyMethod leaves this object's
            // logToken untouched.
            Boolean flag      = QueueHelper.SearchFile(1660818) != 0;
            data.Seek(offset, (SeekOrigin)QueueHelper.SearchFile(1660822));

            switch (format - QueueHelper.SearchFile(1660826)) {
            case 0:
                dictionary = FormDictionary.UpdateXmlFile(data, (uint)QueueHelper.SearchFile(1660830));
                size = UnregisterAction(data, ref flag);
                result = new byte[LimitToRemaining(data, size)];
                data.Read(result, QueueHelper.SearchFile(1660834), result.Length);
                break;
            case 1:
                table = ReferenceTable.UpdateXmlFile(data, (uint)QueueHelper.SearchFile(1660838));
                size = UnregisterAction(data, ref flag);
                result = new byte[LimitToRemaining(data, size)];
                data.Read(result, QueueHelper.SearchFile(1660842), result.Length);
                break;
            case 2:
                size = UnregisterAction(data, ref flag);
                result = new byte[LimitToRemaining(data, size)];
                data.Read(result, QueueHelper.SearchFile(1660846), result.Length);
                break;
            }

            return result;
        }
    }

    internal class ToolbarSerializer : ViewFactory {
        private ushort majorValue;

        private ushort minorValue;

        private XmlFileList[] entries;

        internal ToolbarSerializer() {
            keywordsCount = QueueHelper.SearchFile(1660914);
        }

        internal static ToolbarSerializer UpdateXmlFile(Stream input,UInt32 length) {
            long                start      = input.Position;
            ToolbarSerializer serializer = new ToolbarSerializer();
            if (length > (uint)QueueHelper.SearchFile(1660854))
                serializer.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660858);
            serializer.majorValue      = AllocateOptions(input, ref serializer.logToken);
            serializer.minorValue      = AllocateOptions(input, ref serializer.logToken);
            // The count is clamped to the bytes left so that a corrupt count cannot force an array
            // larger than the remaining input. For example, a count of 1,000,000 with 500 bytes
            // left gives 500 entries.
            UInt32 count   = UnregisterAction(input, ref serializer.logToken);
            long remaining = Math.Max(0L, input.Length - input.Position);
            if (count > remaining)
                count = (UInt32) remaining;
            serializer.entries = new XmlFileList[count];
            // Every entry gets this record's start position as its base, so offsets stored inside
            // entries are relative to where the serializer began.
            for (int i = QueueHelper.SearchFile(1660862); i < count; i += QueueHelper.SearchFile(1660870))
                serializer.entries[i] = XmlFileList.UpdateXmlFile(input, (uint)QueueHelper.SearchFile(1660866), (UInt32) start);
            return serializer;
        }

        /// <summary>
        /// Searches the parsed entries for code. An entry qualifies by comparing code against its
        /// RebuildMethod and AttachNetwork, and a range inside it qualifies the same way against
        /// PublishWindow and BuildTreeNode. The first matching range wins. If nothing matches,
        /// offset and format keep the starting values set below. This needs entries from
        /// UpdateXmlFile; on an instance built only by the constructor, entries is null.
        /// </summary>
        internal void RebuildOptions(UInt16 code,out UInt32 offset,out UInt16 format) {
            offset = (uint)QueueHelper.SearchFile(1660874);
            format = (ushort)QueueHelper.SearchFile(1660878);
            for (Int32 i = QueueHelper.SearchFile(1660882); i < entries.Length; i += QueueHelper.SearchFile(1660910)) {
                if ((byte)(entries[i].RebuildMethod > code ? QueueHelper.SearchFile(1660890) : ((code > entries[i].AttachNetwork ? 1 : 0) == QueueHelper.SearchFile(1660886) ? 1 : 0)) != 0) {
                    CommandContext[] ranges = entries[i].AttachAction;
                    for (Int32 j = QueueHelper.SearchFile(1660894); j < ranges.Length; j += QueueHelper.SearchFile(1660906)) {
                        if ((byte)(ranges[j].PublishWindow > code ? QueueHelper.SearchFile(1660902) : ((code > ranges[j].BuildTreeNode ? 1 : 0) == QueueHelper.SearchFile(1660898) ? 1 : 0)) != 0) {
                            // The offset is TestView.ViewTreeNode plus FindNetwork's result for
                            // code measured from the range's PublishWindow.
                            offset = ranges[j].InsertMemory.TestView.ViewTreeNode + ranges[j].InsertMemory.FindNetwork(code, ranges[j].PublishWindow);
                            format = ranges[j].InsertMemory.TestView.AttachActivator;
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A fixed header giving the location and count of its CommandContext ranges, two QueueTable
    /// records, the ushort bounds used by RebuildOptions, and four single bytes.
    /// </summary>
    internal class XmlFileList : ViewFactory {
        private uint firstValue;

        private uint rangeCount;

        private QueueTable firstTable,secondTable;

        private ushort rebuildMethod,
                          attachNetwork;

        private byte firstByte,
                     secondByte,
                     thirdByte,
                     fourthByte;

        private CommandContext[] attachAction;

        internal XmlFileList() {
        }

        internal ushort RebuildMethod {
            get { return this.rebuildMethod; }
        }

        internal ushort AttachNetwork {
            get { return this.attachNetwork; }
        }

        internal CommandContext[] AttachAction {
            get { return this.attachAction; }
        }

        internal static XmlFileList UpdateXmlFile(Stream input,UInt32 length,UInt32 baseOffset) {
            long         start = input.Position;
            XmlFileList list = new XmlFileList();
            if (length > (uint)QueueHelper.SearchFile(1660918))
                list.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660922);
            UInt32 rangeOffset  = UnregisterAction(input, ref list.logToken);
            list.firstValue      = UnregisterAction(input, ref list.logToken);
            list.rangeCount      = UnregisterAction(input, ref list.logToken);
            // A fourth uint is read and discarded only to step past it.
            UnregisterAction(input, ref list.logToken);
            list.firstTable = QueueTable.UpdateXmlFile(input, (uint)QueueHelper.SearchFile(1660926));
            list.secondTable = QueueTable.UpdateXmlFile(input, (uint)QueueHelper.SearchFile(1660930));
            list.rebuildMethod      = AllocateOptions(input, ref list.logToken);
            list.attachNetwork      = AllocateOptions(input, ref list.logToken);
            list.firstByte      = EnablePlugin(input, ref list.logToken);
            list.secondByte      = EnablePlugin(input, ref list.logToken);
            list.thirdByte      = EnablePlugin(input, ref list.logToken);
            list.fourthByte      = EnablePlugin(input, ref list.logToken);
            // resume marks the end of this record's fixed fields. The range walk below seeks
            // elsewhere, and restoring the position afterwards lets the caller's loop read the
            // next XmlFileList from the correct place.
            long resume = input.Position;
            input.Seek(baseOffset + rangeOffset, (SeekOrigin)QueueHelper.SearchFile(1660934));
            // The same clamp as in ToolbarSerializer: rangeCount never exceeds the bytes left
            // after seeking to the range array.
            long rangeBytes = Math.Max(0L, input.Length - input.Position);
            if (list.rangeCount > rangeBytes)
                list.rangeCount = (uint) rangeBytes;
            list.attachAction = new CommandContext[list.rangeCount];
            for (UInt32 i = (uint)QueueHelper.SearchFile(1660938); i < list.rangeCount; i += (uint)QueueHelper.SearchFile(1660954)) {
                // Each record is found by an explicit seek because CommandContext.UpdateXmlFile
                // jumps to its own target and leaves the position there. Example: baseOffset 100
                // and rangeOffset 40 put record i at 140 plus i times the fixed stride.
                input.Seek(baseOffset + rangeOffset + i * (uint)QueueHelper.SearchFile(1660942), (SeekOrigin)QueueHelper.SearchFile(1660946));
                // Ranges use the start of the range array as their base, not the serializer's
                // start.
                list.attachAction[i] = CommandContext.UpdateXmlFile(input, (uint)QueueHelper.SearchFile(1660950), baseOffset + rangeOffset);
            }
            input.Position = resume;
            return list;
        }
    }

    /// <summary>
    /// Reads twelve single bytes. All but value3 are reinterpreted as signed, and the last two
    /// reads are discarded but still consume their bytes.
    /// </summary>
    internal class QueueTable : ViewFactory {
        private sbyte value1, value2;

        private byte value3;

        private sbyte value4, value5, value6,
            value7, value8, value9,
            value10;

        internal QueueTable() {
            keywordsCount = QueueHelper.SearchFile(1660966);
        }

        internal static QueueTable UpdateXmlFile(Stream input,UInt32 length) {
            long start = input.Position;
            QueueTable table    = new QueueTable();
            if (length > (uint)QueueHelper.SearchFile(1660958))
                table.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660962);
            table.value1 = (SByte) EnablePlugin(input, ref table.logToken);
            table.value2 = (SByte) EnablePlugin(input, ref table.logToken);
            table.value3 = EnablePlugin(input, ref table.logToken);
            table.value4       = (SByte) EnablePlugin(input, ref table.logToken);
            table.value5    = (SByte) EnablePlugin(input, ref table.logToken);
            table.value6 = (SByte) EnablePlugin(input, ref table.logToken);
            table.value7       = (SByte) EnablePlugin(input, ref table.logToken);
            table.value8        = (SByte) EnablePlugin(input, ref table.logToken);
            table.value9     = (SByte) EnablePlugin(input, ref table.logToken);
            table.value10     = (SByte) EnablePlugin(input, ref table.logToken);
            EnablePlugin(input, ref table.logToken);
            EnablePlugin(input, ref table.logToken);
            return table;
        }
    }

    /// <summary>
    /// Two ushort bounds, then a uint offset from baseOffset at which an OutlineContext is parsed.
    /// The stream is left wherever that parse stops, which is why XmlFileList re-seeks before each
    /// record.
    /// </summary>
    internal class CommandContext : ViewFactory {
        private ushort publishWindow, buildTreeNode;

        private OutlineContext insertMemory;

        internal CommandContext() {
        }

        internal ushort PublishWindow {
            get { return this.publishWindow; }
        }

        internal ushort BuildTreeNode {
            get { return this.buildTreeNode; }
        }

        internal OutlineContext InsertMemory {
            get { return this.insertMemory; }
        }

        internal static CommandContext UpdateXmlFile(Stream input,UInt32 length,UInt32 baseOffset) {
            long start = input.Position;
            CommandContext context = new CommandContext();
            if (length > (uint)QueueHelper.SearchFile(1660970))
                context.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660974);
            context.publishWindow       = AllocateOptions(input, ref context.logToken);
            context.buildTreeNode = AllocateOptions(input, ref context.logToken);
            UInt32 offset = UnregisterAction(input, ref context.logToken);
            input.Seek(baseOffset + offset, (SeekOrigin)QueueHelper.SearchFile(1660978));
            // The length is computed in uint arithmetic, so if BuildTreeNode is below
            // PublishWindow the subtraction wraps before the constant is added. For example, 5 -
            // 10 becomes 4294967291.
            context.insertMemory = OutlineContext.UpdateXmlFile(input, (UInt32) context.buildTreeNode - (UInt32) context.publishWindow + (uint)QueueHelper.SearchFile(1660982));
            return context;
        }
    }

    /// <summary>
    /// Two ushorts then a uint, read in place with no seeking.
    /// </summary>
    internal class VectorQueue : ViewFactory {
        private ushort allocatePane,
                          attachActivator;

        private uint viewTreeNode;

        internal VectorQueue() {
        }

        internal ushort AllocatePane {
            get { return this.allocatePane; }
        }

        internal ushort AttachActivator {
            get { return this.attachActivator; }
        }

        internal uint ViewTreeNode {
            get { return this.viewTreeNode; }
        }

        internal static VectorQueue UpdateXmlFile(Stream input,UInt32 length) {
            long               start = input.Position;
            VectorQueue queue     = new VectorQueue();
            if (length > (uint)QueueHelper.SearchFile(1660986))
                queue.ConnectNode = (start + length > input.Length ? 1 : 0) == QueueHelper.SearchFile(1660990);
            queue.allocatePane      = AllocateOptions(input, ref queue.logToken);
            queue.attachActivator      = AllocateOptions(input, ref queue.logToken);
            queue.viewTreeNode = UnregisterAction(input, ref queue.logToken);
            return queue;
        }
    }
}
