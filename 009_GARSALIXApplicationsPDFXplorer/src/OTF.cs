/*
 * Provides a base class whose static helpers read whole, signed, three-part, scaled and array
 * values from a stream through one per-thread scratch buffer, and whose instances carry a
 * completion flag, a context value, a raw byte buffer and a table offset. Each helper takes the
 * flag by reference. While the flag is still set, the helper replaces it with whether the stream
 * returned the requested count. Once the flag is cleared, it is set from a fixed lookup value
 * instead. WindowConverter builds on these helpers: it reads one glyph-range record, jumps to the
 * document the record points at and copies it, then puts the stream back after the record.
 * ViewFactory.UpdateXmlFile copies a whole table into a byte array, shrinking the request to what
 * the stream still holds.
 */
using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    // Various helper classes for the PDF OTF related objects
    class WindowConverter : ViewFactory
    {
        /// <summary>
        /// First glyph ID of the range, exposed through UpdateNode; DomainStream.CleanWindow
        /// matches a glyph when it lies between this and managerLength, both ends included.
        /// </summary>
        private ushort reasonDisposed;
        private ushort managerLength;
        /// <summary>
        /// Copied document bytes for the range; DomainStream.CleanWindow may overwrite them through
        /// CheckDevice with the output of TemplateResolver, so the contents can change after
        /// construction.
        /// </summary>
        private byte[] addressLength;

        #region Constructor

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal WindowConverter()
        {
            // Runs after the base constructor has already set the completion flag; sets the
            // context value read back through ReduceClient.
            this.keywordsCount = QueueHelper.SearchFile(1664523);
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// The first glyph ID int he range
        /// </summary>
        internal ushort UpdateNode
        {
            get { return this.reasonDisposed; }
        }

        /// <summary>
        /// The last glyph ID int he range
        /// </summary>
        internal ushort FormatServer
        {
            get { return this.managerLength; }
        }

        /// <summary>
        /// The document for the glyph range
        /// </summary>
        internal byte[] CheckDevice
        {
            get { return this.addressLength; }

            set { this.addressLength = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Create a WindowConverter object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the data should be read</param>
        /// <param name="firstCategory">The offset to the start of the documents</param>        
        internal static WindowConverter UpdateXmlFile(Stream keywordsID, uint windowAvailable, uint firstCategory)
        {
            // Position before the record, used only for the overrun check, because the document
            // offset below is taken relative to firstCategory and not to this record.
            long initialOffset = keywordsID.Position;
            WindowConverter self = new WindowConverter();
            if (windowAvailable > QueueHelper.SearchFile(1664507))
            {
                // When the caller gives a window larger than the lookup threshold, the flag is set
                // by comparing, against a lookup value, whether that window would run past the end
                // of the stream.
                self.ConnectNode = ((((initialOffset + windowAvailable) > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664511));
            }

            // The record fields are read in stream order: first glyph, last glyph, then the two
            // values used below as document offset and document length; each read updates
            // logToken.
            self.reasonDisposed = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
            self.managerLength = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
            uint checkDriver = ViewFactory.UnregisterAction(keywordsID, ref self.logToken);
            uint disposedLocality = ViewFactory.UnregisterAction(keywordsID, ref self.logToken);

            // Casting to long before adding stops the sum from wrapping as uint arithmetic would,
            // so 4,000,000,000 plus 500,000,000 stays 4,500,000,000.
            long documentOffset = (long)firstCategory + checkDriver;
            // Math.Max gives 0 when the document offset lies past the stream end, so the buffer
            // below is then empty rather than of negative size.
            long availableLength = Math.Max(0L, keywordsID.Length - documentOffset);
            // A length longer than the stream still holds is cut down and the flag cleared. For
            // example, with firstCategory 1000, checkDriver 200, stream length 1250 and
            // disposedLocality 100, availableLength is 50, so 50 bytes are allocated and read.
            if (disposedLocality > availableLength)
            {
                self.logToken = false;
                disposedLocality = (uint)availableLength;
            }

            self.addressLength = new byte[disposedLocality];
            // The position after the record is saved and restored at 331, so DomainStream's loop
            // reads its next record straight after this one even though the document lies
            // elsewhere.
            long currentOffset = keywordsID.Position;

            keywordsID.Seek(documentOffset, SeekOrigin.Begin);
            keywordsID.Read(self.addressLength, QueueHelper.SearchFile(1664519), (int)disposedLocality);
            keywordsID.Position = currentOffset;

            return self;
        }

        #endregion
    }

    /// <summary>
    /// Class for OTF Font table processing
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ViewFactory
    {
        /// <summary>
        /// ThreadStatic gives each thread its own scratch buffer. A static initializer would run on
        /// only one thread, so ProcessDirectory creates the buffer lazily on first use per thread.
        /// </summary>
        [ThreadStatic]
        private static byte[] addressDisposed;

        #region Protected Variables

        /// <summary>
        /// Indicates if the data was read completely
        /// </summary>
        protected bool logToken;

        /// <summary>Context identifier</summary>
        protected int keywordsCount;

        /// <summary>Open-type OpenFont data</summary>
        protected byte[] sessionCollection;

        /// <summary>
        /// Defines the offset to the begining of the table
        /// </summary>
        protected uint messageAvailable;

        #endregion

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal ViewFactory()
        {
            // The completion flag starts from a lookup value; derived UpdateXmlFile methods may
            // change it through ConnectNode before their first read.
            this.logToken = (QueueHelper.SearchFile(1664915) != 0);
        }

        #region Properties

        /// <summary>
        /// Every read helper on a thread shares this buffer, so each value must be taken out before
        /// the next helper call overwrites it. The array helpers need their byte count to fit
        /// within the buffer, or Stream.Read throws.
        /// </summary>
        protected static byte[] ProcessDirectory
        {
            get
            {
                if (ViewFactory.addressDisposed == null)
                {
                    ViewFactory.addressDisposed = new byte[QueueHelper.SearchFile(1664527)];
                }
                return ViewFactory.addressDisposed;
            }
        }

        /// <summary>
        /// Public view of logToken, the same flag every read helper updates by reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ConnectNode
        {
            get { return this.logToken; }
            set { this.logToken = value; }
        }

        internal int ReduceClient
        {
            get { return this.keywordsCount; }
            set { this.keywordsCount = value; }
        }

        /// <summary>Gets and sets open-type OpenFont data</summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] LoadQueue
        {
            // Only code in this assembly can replace the table bytes; outside callers can only
            // read them.
            internal set { this.sessionCollection = value; }
            get { return this.sessionCollection; }
        }

        /// <summary>
        /// Gets and sets the offset to the begining of the table
        /// </summary>
        internal uint TogglePane
        {
            get { return this.messageAvailable; }
            set { this.messageAvailable = value; }
        }
        #endregion

        internal static double ResolveFunction(Stream keywordsID, ref bool windowAvailable)
        {
            // The 16-bit value is split in two: the part shifted down here becomes the signed
            // whole part, and the bits kept by the mask at 430 become the fraction.
            ushort return16 = ViewFactory.AllocateOptions(keywordsID, ref windowAvailable);
            ushort return16a = (ushort)(return16 >> QueueHelper.SearchFile(1664531));
            // When the mask test matches, extra bits are ORed into the whole part before the cast
            // to short at 429, and the top bit of the result decides the sign the short carries.
            if ((return16a & QueueHelper.SearchFile(1664535)) == QueueHelper.SearchFile(1664539))
            {
                return16a = (ushort)(return16a | QueueHelper.SearchFile(1664543));
            }
            short retVal16 = (short)return16a;
            // Dividing by a double keeps the fraction from being truncated by integer division.
            return retVal16 + (((return16 & QueueHelper.SearchFile(1664547)) / (double)QueueHelper.ToggleDialog(1664551)));
        }

        #region Static Methods

        /// <summary>
        /// Helper function for reading a 4-byte value from the open-type data
        /// </summary>
        internal static uint UnregisterAction(Stream keywordsID, ref bool windowAvailable)
        {
            // On a short read, the missing positions keep whatever an earlier read left in the
            // shared buffer, so callers must check the flag to know the value is whole.
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664555), QueueHelper.SearchFile(1664559));

            // While the flag is set, it becomes whether Read returned the expected count; once
            // cleared, it is reset from a lookup value instead of the read result. Every helper
            // below follows the same rule.
            windowAvailable = windowAvailable ? byteCount == QueueHelper.SearchFile(1664563) : QueueHelper.SearchFile(1664567) != 0;

            return ((uint)((datain[QueueHelper.SearchFile(1664571)]) << QueueHelper.SearchFile(1664575)) +
                    ((uint)(datain[QueueHelper.SearchFile(1664579)]) << QueueHelper.SearchFile(1664583)) +
                    ((uint)(datain[QueueHelper.SearchFile(1664587)]) << QueueHelper.SearchFile(1664591)) +
                    (uint)(datain[QueueHelper.SearchFile(1664595)]));
        }

        /// <summary>
        /// Builds a uint from three buffer bytes, for fields narrower than those UnregisterAction
        /// reads.
        /// </summary>
        internal static uint CloneActivity(Stream keywordsID, ref bool windowAvailable)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664599), QueueHelper.SearchFile(1664603));

            windowAvailable = windowAvailable ? byteCount == QueueHelper.SearchFile(1664607) : QueueHelper.SearchFile(1664611) != 0;
            return ((uint)((datain[QueueHelper.SearchFile(1664615)]) << QueueHelper.SearchFile(1664619)) +
                (uint)((datain[QueueHelper.SearchFile(1664623)]) << QueueHelper.SearchFile(1664627)) +
                (uint)((datain[QueueHelper.SearchFile(1664631)])));
        }

        internal static double BuildNetwork(Stream keywordsID, ref bool windowAvailable)
        {
            // The uint passes through float, which holds 24 significant bits, so values above
            // 16,777,216 may lose their lowest bits before the division.
            return ((float)ViewFactory.UnregisterAction(keywordsID, ref windowAvailable)) / QueueHelper.ToggleDialog(1664635);
        }

        /// <summary>
        /// Helper function for reading a 2-byte value from the open-type data
        /// </summary>
        internal static ushort AllocateOptions(Stream keywordsID, ref bool windowAvailable)
        {
            // Two buffer bytes are combined into one ushort; DomainStream, WindowConverter and
            // ResourceAttribute use it for counts, glyph IDs and relative offsets.
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664639), QueueHelper.SearchFile(1664643));

            windowAvailable = windowAvailable ? byteCount == QueueHelper.SearchFile(1664647) : QueueHelper.SearchFile(1664651) != 0;

            return (ushort)((datain[QueueHelper.SearchFile(1664655)] << QueueHelper.SearchFile(1664659)) +
                    (datain[QueueHelper.SearchFile(1664663)]));
        }

        internal static short BatchBuildDomain(Stream keywordsID, ref bool windowAvailable)
        {
            // Reinterprets the same two bytes as signed: 65535 becomes -1 and 32768 becomes
            // -32768.
            return (short)ViewFactory.AllocateOptions(keywordsID, ref windowAvailable);
        }

        internal static byte EnablePlugin(Stream keywordsID, ref bool windowAvailable)
        {
            // ReadByte returns -1 at end of stream, which the cast at 494 turns into 255, so only
            // the flag tells a missing byte from a real 255.
            int byteCount = keywordsID.ReadByte();

            windowAvailable = windowAvailable
                ? (((byteCount == QueueHelper.SearchFile(1664667)) ? 1 : 0) == QueueHelper.SearchFile(1664671))
                : QueueHelper.SearchFile(1664675) != 0;

            return (byte)byteCount;
        }

        internal static void GenerateNode(Stream keywordsID, byte[] windowAvailable, ref bool firstCategory)
        {
            // Requests the whole array, starting at a lookup-provided index, through the general
            // overload.
            ViewFactory.GenerateNode(keywordsID, windowAvailable, QueueHelper.SearchFile(1664679), windowAvailable.Length, ref firstCategory);
        }

        /// <summary>
        /// Helper function for reading raw data from the open-type data
        /// </summary>
        internal static void GenerateNode(Stream keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler, ref bool previousLock)
        {
            // A Stream may return fewer bytes than asked even before its end; here that only
            // affects the flag, and the rest of the array keeps its earlier contents.
            int byteCount = keywordsID.Read(windowAvailable, firstCategory, lastHandler);

            previousLock = previousLock ? byteCount == lastHandler : QueueHelper.SearchFile(1664683) != 0;
        }

        internal static void HideRegistry(Stream keywordsID, ushort[] windowAvailable, ref bool firstCategory)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            // All bytes for the array are read in one call into the shared buffer, then unpacked
            // two per element at a multiple of the index and one position further, with the
            // multiplier and step taken from lookups.
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664687), windowAvailable.Length*QueueHelper.SearchFile(1664691));

            firstCategory = firstCategory ? byteCount == windowAvailable.Length * QueueHelper.SearchFile(1664695) : QueueHelper.SearchFile(1664699) != 0;

            for (int index = QueueHelper.SearchFile(1664703); index < windowAvailable.Length; index += QueueHelper.SearchFile(1664723))
            {
                windowAvailable[index] = (ushort)((datain[QueueHelper.SearchFile(1664707) * index] << QueueHelper.SearchFile(1664711)) + (datain[QueueHelper.SearchFile(1664715) * index + QueueHelper.SearchFile(1664719)]));
            }
        }

        /// <summary>
        /// Same unpacking as the ushort overload, but each ushort result is widened into an int, so
        /// the entries stay within 0 to 65535.
        /// </summary>
        internal static void HideRegistry(Stream keywordsID, int[] windowAvailable, ref bool firstCategory)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664727), windowAvailable.Length*QueueHelper.SearchFile(1664731));

            firstCategory = firstCategory ? byteCount == windowAvailable.Length * QueueHelper.SearchFile(1664735) : QueueHelper.SearchFile(1664739) != 0;

            for (int index = QueueHelper.SearchFile(1664743); index < windowAvailable.Length; index += QueueHelper.SearchFile(1664763))
            {
                windowAvailable[index] = (ushort)((datain[QueueHelper.SearchFile(1664747) * index] << QueueHelper.SearchFile(1664751)) + (datain[QueueHelper.SearchFile(1664755) * index + QueueHelper.SearchFile(1664759)]));
            }
        }

        /// <summary>
        /// Stores each pair as short, so a combined value of 65535 is kept as -1.
        /// </summary>
        internal static void ListPackage(Stream keywordsID, short[] windowAvailable, ref bool firstCategory)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664767), windowAvailable.Length*QueueHelper.SearchFile(1664771));

            firstCategory = firstCategory ? byteCount == windowAvailable.Length * QueueHelper.SearchFile(1664775) : QueueHelper.SearchFile(1664779) != 0;

            for (int index = QueueHelper.SearchFile(1664783); index < windowAvailable.Length; index += QueueHelper.SearchFile(1664803))
            {
                windowAvailable[index] = (short)((datain[QueueHelper.SearchFile(1664787) * index] << QueueHelper.SearchFile(1664791)) + (datain[QueueHelper.SearchFile(1664795) * index + QueueHelper.SearchFile(1664799)]));
            }
        }

        /// <summary>
        /// Each result is cast to short and then widened, so the int entries keep the sign and lie
        /// within -32768 to 32767.
        /// </summary>
        internal static void ListPackage(Stream keywordsID, int[] windowAvailable, ref bool firstCategory)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664807), windowAvailable.Length * QueueHelper.SearchFile(1664811));

            firstCategory = firstCategory ? byteCount == windowAvailable.Length * QueueHelper.SearchFile(1664815) : QueueHelper.SearchFile(1664819) != 0;

            for (int index = QueueHelper.SearchFile(1664823); index < windowAvailable.Length; index += QueueHelper.SearchFile(1664843))
            {
                windowAvailable[index] = (short)((datain[QueueHelper.SearchFile(1664827) * index] << QueueHelper.SearchFile(1664831)) + (datain[QueueHelper.SearchFile(1664835) * index + QueueHelper.SearchFile(1664839)]));
            }
        }

        internal static void ReducePage(Stream keywordsID, uint[] windowAvailable, ref bool firstCategory)
        {
            byte[] datain = ViewFactory.ProcessDirectory;
            int byteCount = keywordsID.Read(datain, QueueHelper.SearchFile(1664847), windowAvailable.Length * QueueHelper.SearchFile(1664851));

            firstCategory = firstCategory ? byteCount == windowAvailable.Length * QueueHelper.SearchFile(1664855) : QueueHelper.SearchFile(1664859) != 0;
            // offset is recomputed for every element at 574, so this starting value only stands
            // when the array is empty.
            int offset = QueueHelper.SearchFile(1664863);

            for (int index = QueueHelper.SearchFile(1664867); index < windowAvailable.Length; index += QueueHelper.SearchFile(1664899))
            {
                offset = QueueHelper.SearchFile(1664871) * index;
                windowAvailable[index] = ((uint)((datain[offset]) << QueueHelper.SearchFile(1664875)) +
                    (uint)((datain[offset + QueueHelper.SearchFile(1664879)]) << QueueHelper.SearchFile(1664883)) +
                    (uint)((datain[offset + QueueHelper.SearchFile(1664887)]) << QueueHelper.SearchFile(1664891)) +
                    (uint)((datain[offset + QueueHelper.SearchFile(1664895)])));
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Create the OTF data
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer which should be read</param>
        internal static ViewFactory UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            // The copy starts at the current position, and the stream is left after the bytes
            // read; unlike WindowConverter, this method does not restore the position.
            long initialOffset = keywordsID.Position;

            ViewFactory self = new ViewFactory();
            if (windowAvailable > QueueHelper.SearchFile(1664903))
            {
                self.ConnectNode = ((((initialOffset + (long)windowAvailable) > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664907));
            }

            // With stream length 100, position 90 and windowAvailable 30, availableLength is 10,
            // so the flag is cleared and a 10-byte array is read. A position past the end gives an
            // empty array.
            long availableLength = Math.Max(0L, keywordsID.Length - initialOffset);
            if (windowAvailable > availableLength)
            {
                self.logToken = false;
                windowAvailable = (uint)availableLength;
            }

            self.sessionCollection = new byte[windowAvailable];
            // The Read count is not checked, so a short read leaves zeros at the end of the newly
            // allocated array.
            keywordsID.Read(self.sessionCollection, QueueHelper.SearchFile(1664911), (int)windowAvailable);

            return self;
        }

        #endregion


    }
}
