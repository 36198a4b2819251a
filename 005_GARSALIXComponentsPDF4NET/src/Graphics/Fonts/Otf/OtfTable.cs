/*
 * Base type for parsed font tables, plus a set of static big-endian readers over a Stream. Each
 * reader takes a ref bool and ANDs it with the success of its read. A table can therefore pass its
 * own isValid field through a chain of calls, and the flag ends up false if any read came up
 * short. Reading continues regardless, and a short read decodes whatever bytes were already in the
 * buffer. The multi-byte readers decode through one shared per-thread work buffer, so each
 * returned value must be taken before the next read overwrites it.
 */
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf {

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfTable {

        /// <summary>
        /// Thread-static, so each thread gets its own buffer. Field initializers do not run per
        /// thread, which is why WorkBuffer allocates it lazily on a null check.
        /// </summary>
        [System.ThreadStatic]
        private static byte[] firstQuery;
        protected bool isValid;
        protected int tag;
        protected byte[] tableData;
        protected uint checkSum;

        /// <summary>
        /// isValid starts true because the readers only ever AND it with success; a false start
        /// would make every table invalid.
        /// </summary>
        internal OtfTable() {
            isValid = true;
        }

        /// <summary>
        /// On first use in a thread this allocates 262144 bytes (1 &lt;&lt; 18); every later call
        /// in that thread returns the same array.
        /// </summary>
        protected static byte[] WorkBuffer {
            get {
                if (firstQuery == null) {
                    firstQuery = new byte[1 << 18];
                }
                return firstQuery;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsValid {
            get {
                return isValid;
            }
            set {
                isValid = value;
            }
        }

        internal int OpenDrive {
            get {
                return tag;
            }
            set {
                tag = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] TableData {
            get {
                return tableData;
            }
            internal set {
                tableData = value;
            }
        }

        internal uint Show {
            get {
                return checkSum;
            }
            set {
                checkSum = value;
            }
        }

        /// <summary>
        /// Decodes a signed 2.14 fixed-point value. The top two bits are a two's-complement integer
        /// part and the low 14 bits are a fraction over 16384. For example, 0x7000 gives 1 +
        /// 0x3000/16384 = 1.75, 0xC000 gives bits 11 sign-extended to -1 plus 0 = -1.0, and 0x8000
        /// gives -2.0.
        /// </summary>
        internal static double UnregisterMenu(Stream activeManager, ref bool parentSyncObject) {

            // Read 16 bit representation and retrieve sign
            ushort two = QuoteComponent(activeManager, ref parentSyncObject);
            // First two bits signed, rest is fraction
            ushort first2 = (ushort)(two >> 14);
            if ((first2 & 2) == 2) {
                first2 = (ushort)(first2 | 0xFFFE); // set signed leading bit
            }

            // The integer part is always -2..1 and the fraction adds 0 to 16383/16384, so results
            // span -2.0 to just under 2.0.
            return (short)first2 + (two & 0x3FFF) / (1.0f * (1 << 14));
        }

        /// <summary>
        /// Reads four bytes as an unsigned big-endian value, so bytes 00 01 00 00 give 65536. A
        /// first byte of 0x80 or more goes negative once shifted by 24 as an int, but the cast to
        /// uint keeps the bit pattern, so FF FF FF FF yields 4294967295.
        /// </summary>
        internal static uint SaveFunction(Stream activeManager, ref bool parentSyncObject) {

            byte[] workBuffer = WorkBuffer;
            var num = activeManager.Read(workBuffer, 0, 4);
            parentSyncObject = parentSyncObject && num == 4;

            return (uint)((workBuffer[0] << 24) + (workBuffer[1] << 16) +
                (workBuffer[2] <<  8) + workBuffer[3]);
        }

        /// <summary>
        /// Reads three bytes as a 24-bit unsigned big-endian value; bytes 01 00 02 give 65538.
        /// </summary>
        internal static uint UncheckResource(Stream activeManager, ref bool parentSyncObject) {

            byte[] workBuffer = WorkBuffer;
            var num = activeManager.Read(workBuffer, 0, 3);
            parentSyncObject = parentSyncObject && num == 3;
            
            return (uint)((workBuffer[0] << 16) + (workBuffer[1] << 8) +
                workBuffer[2]);
        }

        /// <summary>
        /// Reads an unsigned 16.16 fixed-point value: 0x00018000 gives 98304 / 65536 = 1.5. The raw
        /// value is unsigned, so the result is never negative.
        /// </summary>
        internal static double UnregisterVector(Stream activeManager, ref bool parentSyncObject) {

            uint four = SaveFunction(activeManager, ref parentSyncObject);
            return (((float)four) / (1 << 16));
        }

        /// <summary>
        /// Reads two bytes as an unsigned big-endian value; bytes 12 34 give 0x1234 = 4660.
        /// </summary>
        internal static ushort QuoteComponent(Stream activeManager, ref bool parentSyncObject) {

            byte[] workBuffer = WorkBuffer;
            var num = activeManager.Read(workBuffer, 0, 2);
            parentSyncObject = parentSyncObject && num == 2;

            return (ushort)((workBuffer[0] << 8) + workBuffer[1]);
        }

        /// <summary>
        /// Reinterprets the same two bytes as signed, so 0xFFFF becomes -1 and 0x8000 becomes
        /// -32768.
        /// </summary>
        internal static short QuoteView(Stream activeManager, ref bool parentSyncObject) {

            return (short)QuoteComponent(activeManager, ref parentSyncObject);
        }

        /// <summary>
        /// At end of stream ReadByte returns -1; the flag then goes false and the cast yields 255.
        /// </summary>
        internal static byte DisableSymbol(Stream activeManager, ref bool parentSyncObject) {

            var value = activeManager.ReadByte();
            parentSyncObject = parentSyncObject && value != -1;

            return (byte)value;
        }

        internal static void EnableRegistry(Stream activeManager, byte[] parentSyncObject, ref bool currentHandler) {

            EnableRegistry(activeManager, parentSyncObject, 0, parentSyncObject.Length, ref currentHandler);
        }

        /// <summary>
        /// Reads straight into the caller's array at the given offset rather than through the work
        /// buffer, so the buffer size puts no limit on it. Any byte count other than the requested
        /// one, including a partial read mid-stream, clears the flag.
        /// </summary>
        internal static void EnableRegistry(Stream activeManager, 
            byte[] parentSyncObject, int currentHandler, int variableInstance, ref bool parentUri) {

            var num = activeManager.Read(parentSyncObject, currentHandler, variableInstance);
            parentUri = parentUri && num == variableInstance;
        }

        /// <summary>
        /// Fills every element from one block read of Length * 2 bytes through the work buffer, so
        /// the array must fit it: at most 131072 elements. An empty array reads nothing and leaves
        /// the flag unchanged.
        /// </summary>
        internal static void CheckClient(Stream activeManager, ushort[] parentSyncObject, ref bool currentHandler) {

            byte[] buffer = WorkBuffer;
            var num = activeManager.Read(buffer, 0, parentSyncObject.Length * 2);
            currentHandler = currentHandler && num == parentSyncObject.Length * 2;

            for (int i = 0; i < parentSyncObject.Length; i++) {
                parentSyncObject[i] = (ushort)((buffer[2 * i] << 8) + buffer[2 * i + 1]);
            }
        }

        /// <summary>
        /// Works like the 16-bit array reader but with four bytes per element, so at most 65536
        /// elements fit the work buffer.
        /// </summary>
        internal static void DisposeDialog(Stream activeManager, uint[] parentSyncObject, ref bool currentHandler) {

            byte[] buffer = WorkBuffer;
            var num = activeManager.Read(buffer, 0, parentSyncObject.Length * 4);
            currentHandler = currentHandler && num == parentSyncObject.Length * 4;

            int j = 0;
            for (int i = 0; i < parentSyncObject.Length; i++) {
                j = 4 * i;
                parentSyncObject[i] = (uint)((buffer[j] << 24) + (buffer[j + 1] << 16) + (buffer[j + 2] << 8) + buffer[j + 3]);
            }
        }

        /// <summary>
        /// Marks the table invalid when a non-zero length would run past the end of the stream,
        /// then copies that many bytes into TableData and leaves the stream after them. A length of
        /// zero skips the bounds check and yields an empty array.
        /// </summary>
        internal static OtfTable Read(Stream activeManager, uint parentSyncObject) {

            long position = activeManager.Position;
            OtfTable table = new OtfTable();

            if (parentSyncObject > 0) {
                if ((position + parentSyncObject) > activeManager.Length) {
                    table.IsValid = false;
                }
            }
            table.tableData = new byte[parentSyncObject];

            var num = activeManager.Read(table.tableData, 0, (int)parentSyncObject);

            return table;
        }
    }
}
