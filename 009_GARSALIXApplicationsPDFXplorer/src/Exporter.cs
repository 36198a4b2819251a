using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class drives the base conversion.
    /// </summary>
    public class IconStack : ProjectDictionary<byte>
    {
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        public IconStack(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(78037), QueueHelper.SearchFile(78041), keywordsID, windowAvailable)
        {
        }
        public IconStack()
            : this(QueueHelper.SearchFile(78045), QueueHelper.SearchFile(78049), QueueHelper.SearchFile(78053), QueueHelper.SearchFile(78057))
        {
        }

        /// <summary>
        /// The constructor for a <see cref="IconStack"/>.
        /// </summary>
        /// <param name="keywordsID">The left position of the image.</param>
        /// <param name="windowAvailable">The top position of the image.</param>
        /// <param name="firstCategory">The width of the image.</param>
        /// <param name="lastHandler">The height of the image.</param>
        internal IconStack(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
            : this(null, keywordsID, windowAvailable, firstCategory, lastHandler)
        {
        }
        /// <summary>
        /// The constructor for a <see cref="IconStack"/>.
        /// </summary>
        /// <param name="keywordsID">The array to store image raster pixel sample values, or <c>null</c> to create a new one.</param>
        /// <param name="windowAvailable">The left position of the image.</param>
        /// <param name="firstCategory">The top position of the image.</param>
        /// <param name="lastHandler">The width of the image.</param>
        /// <param name="previousLock">The height of the image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IconStack(byte[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock)
        {
            // logCount must be set before CheckDialog runs below, because CheckDialog sizes each
            // row as width * logCount. Moving this assignment after the allocation would size the
            // rows with the field's previous value.
            urlCollection = (ServerTable)QueueHelper.SearchFile(78061);
            logCount = QueueHelper.SearchFile(78065);

            // A caller-supplied array is used as given and is not checked against the width and
            // height. Only a null array makes this constructor allocate new rows.
            if (keywordsID == null)
            {
                CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
            }

            nextUrl = QueueHelper.SearchFile(78069) != 0;
            linePosition = QueueHelper.SearchFile(78073);
        }

        internal override void SelectResource(int keywordsID)
        {
            // The helper array is rebuilt on each call, so any helpers made earlier are dropped. A
            // count of zero leaves an empty array.
            uriSet = new DatabaseFactory[keywordsID];

            for (int i = QueueHelper.SearchFile(77889); i < keywordsID; i += QueueHelper.SearchFile(77893))
            {
                uriSet[i] = new DatabaseFactory(this);
            }
        }

        /// <summary>
        /// Creates the internal storage buffer.
        /// </summary>
        /// <param name="keywordsID">The left position of the image.</param>
        /// <param name="windowAvailable">The top position of the image.</param>
        /// <param name="firstCategory">The width of the image.</param>
        /// <param name="lastHandler">The height of the image.</param>
        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            base.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
        {
            // Every row is overwritten in place, with whole pixels of three consecutive samples
            // per step. The first sample takes keywordsID, the second windowAvailable and the
            // third firstCategory. lastHandler is not written here.
            byte[][] numArray = JoinTextFile;
            for (int index = QueueHelper.SearchFile(77897); index < numArray.Length; index += QueueHelper.SearchFile(77917))
            {
                byte[] numArray1 = numArray[index];
                for (int i = QueueHelper.SearchFile(77901); i < numArray1.Length; i += QueueHelper.SearchFile(77913))
                {
                    numArray1[i] = keywordsID;
                    numArray1[i + QueueHelper.SearchFile(77905)] = windowAvailable;
                    numArray1[i + QueueHelper.SearchFile(77909)] = firstCategory;
                }
            }
        }

        internal override void SearchLine()
        {
        }


        /// <summary>
        /// Determines whether the internal buffer must be generated again.
        /// </summary>
        /// <param name="keywordsID">The new value.</param>
        /// <param name="windowAvailable">The new value.</param>
        /// <returns>If it returns <c>true</c>, the method must be called again. If it returns <c>false</c>, processing can be terminated.</returns>
        internal override bool DisableAddin(int keywordsID, int windowAvailable)
        {
            // This returns true when there are fewer rows than the requested height, or when the
            // first row holds fewer than width * logCount samples. In either case the buffer
            // cannot hold the new size. It reads row 0, so the array must have at least one row.
            byte[][] numArray = JoinTextFile;

            return (numArray.Length < windowAvailable ? QueueHelper.SearchFile(77929) : (numArray[QueueHelper.SearchFile(77921)].Length < keywordsID * logCount ? 1 : 0) == QueueHelper.SearchFile(77925) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Returns a new instance of the same pixel type as this instance.
        /// </summary>
        /// <param name="keywordsID">The x-coordinate of the upper left corner of the representative point when cropping.</param>
        /// <param name="windowAvailable">The y-coordinate of the upper left corner of the representative point when cropping.</param>
        /// <param name="firstCategory">The width of the returned image.</param>
        /// <param name="lastHandler">The height of the returned image.</param>
        /// <param name="previousLock">When <c>true</c> the pixels of the original image inside the specified area are copied.</param>
        /// <returns>The returned new instance.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
        {
            // The crop goes into a new StoreQueue<byte>, not an IconStack. The source image keeps
            // its buffer untouched.
            var clone = new StoreQueue<byte>(keywordsID, windowAvailable, firstCategory, lastHandler);
            if (previousLock)
            {
                // Each step copies three samples from the source and writes a fixed value into the
                // fourth destination sample. The source and destination strides per pixel
                // therefore differ, and the offsets are recomputed for every column.
                int a = QueueHelper.SearchFile(77933), b = QueueHelper.SearchFile(77937);
                byte[][] array = JoinTextFile;
                byte[][] storage = clone.JoinTextFile;

                // The crop area must lie inside the source: rows windowAvailable ..
                // windowAvailable + lastHandler and columns keywordsID .. keywordsID +
                // firstCategory are not bounds-checked. A crop that reaches past an edge throws
                // IndexOutOfRangeException.
                for (int i = QueueHelper.SearchFile(77941); i < lastHandler; i += QueueHelper.SearchFile(77985))
                // Loop without multiplication
                {
                    for (int j = QueueHelper.SearchFile(77945); j < firstCategory; j += QueueHelper.SearchFile(77981))
                    // Loop without multiplication
                    {
                        b = QueueHelper.SearchFile(77949) * (j + keywordsID);
                        a = QueueHelper.SearchFile(77953) * j;
                        storage[i][a] = array[i + windowAvailable][b];
                        storage[i][a + QueueHelper.SearchFile(77957)] = array[i + windowAvailable][b + QueueHelper.SearchFile(77961)];
                        storage[i][a + QueueHelper.SearchFile(77965)] = array[i + windowAvailable][b + QueueHelper.SearchFile(77969)];
                        storage[i][a + QueueHelper.SearchFile(77973)] = (byte)QueueHelper.SearchFile(77977);
                    }
                }

            }

            return clone;
        }

        internal override void JoinEmulator(System.IO.Stream stream, int[] offsets, int[] lengths)
        {
            // Every row is written with the same byte count, taken from the image width. offsets
            // and lengths must have at least one slot per row.
            int h = managerCache.ToggleDialog * QueueHelper.SearchFile(77989);
            int l = managerCache.ToggleAssistant;
            byte[][] rows = JoinTextFile;

            for (int i = QueueHelper.SearchFile(77993); i < l; i += QueueHelper.SearchFile(78001))
            // Loop without multiplication
            {
                // Offsets are taken from the stream before each row is written. The caller can
                // then locate row i at offsets[i] with lengths[i] bytes.
                offsets[i] = (int)stream.Position;
                stream.Write(rows[i], QueueHelper.SearchFile(77997), h);
                lengths[i] = h;
            }
        }

        internal override void AllocateView(System.IO.Stream stream, AspectStream loader, int[] offsets, int[] lengths)
        {
            int h = managerCache.ToggleDialog * QueueHelper.SearchFile(78005);
            int l = managerCache.ToggleAssistant;
            byte[][] rows = JoinTextFile;

            if ((int)loader == QueueHelper.SearchFile(78009))
            {
                // Native PNG format.
                long n;

                for (int i = QueueHelper.SearchFile(78013); i < l; i += QueueHelper.SearchFile(78017))
                // Loop without multiplication
                {
                    // Each row is compressed on its own, so every row can later be decoded
                    // independently from its recorded offset.
                    offsets[i] = (int)stream.Position;

                    var ms = new System.IO.MemoryStream(rows[i]);
                    n = TemplateResolver.ToggleBitmap(ms, stream);
                    // The stream position is set from the returned count rather than read back.
                    // This keeps the next row's offset right after the bytes the encoder reports,
                    // even if the encoder left the position elsewhere.
                    stream.Position = offsets[i] + n;
                    lengths[i] = (int)n;
                }
            }
            else
            {
                // External format.
                for (int i = QueueHelper.SearchFile(78021); i < l; i += QueueHelper.SearchFile(78025))
                // Loop without multiplication
                {
                    offsets[i] = (int)stream.Position;

                    // A new encoder is created for every row, so no state carries over from one
                    // row to the next.
                    var ms = new System.IO.MemoryStream(rows[i]);
                    var ld = new AssistantHelper(new PdfDictionary());
                    ld.ListActivity(ms, stream);

                    // Here the length is measured from the stream's movement, not from a returned
                    // count, so it covers whatever the encoder actually wrote.
                    lengths[i] = (int)(stream.Position - offsets[i]);
                }
            }
        }

        /// <summary>
        /// Copies the raster pixel data to inside the specified <c>byte[]</c> keeping their order
        /// </summary>
        /// <param name="keywordsID">The index of pixels line to copy the raster data.</param>
        /// <param name="windowAvailable">The buffer to receives the raster data.</param>
        /// <param name="firstCategory">The offset in <paramref name="windowAvailable"/>.</param>
        /// <param name="lastHandler">Not used.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            byte[][] _s = JoinTextFile;
            // Only width-derived bytes of row keywordsID are copied. lastHandler has no effect.
            // windowAvailable must have room from firstCategory onward for the whole row.
            Buffer.BlockCopy(_s[keywordsID], QueueHelper.SearchFile(78029), windowAvailable, firstCategory, managerCache.ToggleDialog * QueueHelper.SearchFile(78033));
        }
    }

    /// <summary>
    /// This is the base class of the class operating the internal representation of an image.
    /// </summary>
    /// <typeparam name="T0">Type of the element of the array storing raster pixel data.</typeparam>
    public abstract class ProjectDictionary<T0> : ActivatorFactory where T0 : struct
    {
        /// <summary>
        /// logCount is the number of samples per pixel in each row, so a row holds width * logCount
        /// elements.
        /// </summary>
        protected int logCount;
        /// <summary>
        /// This holds a T0[][] typed as object. JoinTextFile casts it back and yields null when the
        /// stored array is of another element type.
        /// </summary>
        protected object keywordsID;

        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        public ProjectDictionary(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(78217), QueueHelper.SearchFile(78221), keywordsID, windowAvailable)
        {
        }
        public ProjectDictionary()
            : this(QueueHelper.SearchFile(78225), QueueHelper.SearchFile(78229), QueueHelper.SearchFile(78233), QueueHelper.SearchFile(78237))
        {
        }

        /// <summary>
        /// The constructor for a <see cref="ProjectDictionary{T0}"/>.
        /// </summary>
        /// <param name="keywordsID">The left position of the image.</param>
        /// <param name="windowAvailable">The top position of the image.</param>
        /// <param name="firstCategory">The width of the image.</param>
        /// <param name="lastHandler">The height of the image.</param>
        internal ProjectDictionary(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
            : this(null, keywordsID, windowAvailable, firstCategory, lastHandler)
        {
        }
        /// <summary>
        /// The constructor for a <see cref="ProjectDictionary{T0}"/>.
        /// </summary>
        /// <param name="keywordsID">The array to store image raster pixel sample values, or <c>null</c> to create a new one.</param>
        /// <param name="windowAvailable">The left position of the image.</param>
        /// <param name="firstCategory">The top position of the image.</param>
        /// <param name="lastHandler">The width of the image.</param>
        /// <param name="previousLock">The height of the image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ProjectDictionary(T0[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            // The bounds are stored as left, top, left + width and top + height. For example, left
            // 10, width 100, top 5 and height 50 give a right edge of 110 and a bottom edge of 55.
            urlLength = lastHandler;
            firstPropStore = previousLock;
            managerCache = new ReferenceInfo(windowAvailable, firstCategory, windowAvailable + urlLength, firstCategory + firstPropStore);
            this.keywordsID = keywordsID;
        }

        internal override void SelectResource(int keywordsID)
        {
            // The helper type is chosen by the run-time element type. For any T0 other than byte,
            // the cast to ProjectDictionary<int> below yields null for anything that is not int.
            var bytes = (object)this as ProjectDictionary<byte>;
            if (bytes != null)
            {
                uriSet = new BitmapDesigner[keywordsID];

                for (int i = QueueHelper.SearchFile(78077); i < keywordsID; i += QueueHelper.SearchFile(78081))
                {
                    uriSet[i] = new BitmapDesigner(bytes);
                }
            }
            else
            {
                uriSet = new RegistryContext[keywordsID];

                for (int i = QueueHelper.SearchFile(78085); i < keywordsID; i += QueueHelper.SearchFile(78089))
                {
                    uriSet[i] = new RegistryContext((object)this as ProjectDictionary<int>);
                }
            }
        }

        /// <summary>
        /// Returns an array that stores pixel data of rasters.
        /// This method returns an array of the type specified as generics. Examining its type outside the generic code is not a good solution.
        /// </summary>
        public T0[][] JoinTextFile
        {
            get
            {
                return keywordsID as T0[][];
            }
        }
        /// <summary>
        /// Creates the internal storage buffer.
        /// </summary>
        /// <param name="keywordsID">The left position of the image.</param>
        /// <param name="windowAvailable">The top position of the image.</param>
        /// <param name="firstCategory">The width of the image.</param>
        /// <param name="lastHandler">The height of the image.</param>
        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            // The width and height are stored before the rows are allocated. Code that reads
            // urlLength and firstPropStore then agrees with the new buffer.
            managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore);

            {
                T0[][] _s = new T0[lastHandler][];
                for (int i = QueueHelper.SearchFile(78093); i < lastHandler; i += QueueHelper.SearchFile(78097))
                {
                    // Each row is a separate array of width * logCount elements. A height of zero
                    // gives an empty row array, and a width of zero gives zero-length rows.
                    _s[i] = new T0[firstCategory * logCount];
                }

                // The new rows replace any earlier buffer, and the old pixel data is not copied
                // over.
                this.keywordsID = _s;
            }
        }

        /// <summary>
        /// Multiplies the value of all the elements of the array that is managing image data internally by the specified value (0-255).
        /// </summary>
        /// <param name="keywordsID">Value (0-255) multiplied by all elements of a raster image. If an incorrect value is specified, the behavior is defined as "Do what is simple".</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void EnableWindow(byte keywordsID)
        {
            // For byte storage, one sample per pixel at a fixed offset within the pixel is scaled.
            // The other samples of the pixel keep their values.
            if (typeof(T0) == typeof(byte))
            {
                byte[][] numArray = this.keywordsID as byte[][];
                for (int i = QueueHelper.SearchFile(78101); i < firstPropStore; i += QueueHelper.SearchFile(78137))
                {
                    for (int j = QueueHelper.SearchFile(78105); j < urlLength; j += QueueHelper.SearchFile(78133))
                    {
                        // The sample is multiplied by the factor, offset, and shifted back down,
                        // so the result stays within one byte instead of growing with the factor.
                        numArray[i][QueueHelper.SearchFile(78109) * j + QueueHelper.SearchFile(78113)] = (byte)(QueueHelper.SearchFile(78117) + numArray[i][QueueHelper.SearchFile(78121) * j + QueueHelper.SearchFile(78125)] * keywordsID >> QueueHelper.SearchFile(78129));
                    }
                }
            }
            else
            {
                // For int storage, each pixel is packed into one int. The selected byte is shifted
                // out, scaled, and put back, and the mask keeps the remaining bits as they were.
                int[][] numArray = this.keywordsID as int[][];
                byte n;
                for (int i = QueueHelper.SearchFile(78141); i < firstPropStore; i += QueueHelper.SearchFile(78173))
                {
                    for (int j = QueueHelper.SearchFile(78145); j < urlLength; j += QueueHelper.SearchFile(78169))
                    {
                        n = (byte)(numArray[i][j] >> QueueHelper.SearchFile(78149));
                        n = (byte)(QueueHelper.SearchFile(78153) + n * keywordsID >> QueueHelper.SearchFile(78157));
                        // The scaled byte is placed back at the same bit position it came from.
                        // Because only the masked bits are kept from the old value, the other
                        // channels survive unchanged.
                        numArray[i][j] = (n << QueueHelper.SearchFile(78161)) + (numArray[i][j] & QueueHelper.SearchFile(78165));
                    }
                }
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="TextFileSite"/> by generating a view of the same image as the original image.
        /// </summary>
        /// <param name="keywordsID">The width of the inside of the crop.</param>
        /// <param name="windowAvailable">The height of the inside of the crop</param>
        /// <param name="firstCategory">The position of the left edge of the crop.</param>
        /// <param name="lastHandler">The position of the upper edge of the crop.</param>
        /// <returns>The returned image view.</returns>
        internal override TextFileSite EditMenu(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            return new XmlFileOptions(keywordsID, windowAvailable, firstCategory, lastHandler);
        }
        internal override ActivatorFactory NavigateStub(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            return new GroupConverter<int>(keywordsID, windowAvailable, firstCategory, lastHandler);
        }
        internal override int SaveSymbol()
        {
            return QueueHelper.SearchFile(78177);
        }
        internal override void DisconnectBitmap(System.IO.Stream keywordsID)
        {
            // Byte rows are written whole, including any samples beyond the visible width, so the
            // output length is the sum of all row lengths.
            if (typeof(T0) == typeof(byte))
            {
                // byte[]
                var numArray = this.keywordsID as byte[][];
                for (int i = QueueHelper.SearchFile(78181); i < firstPropStore; i += QueueHelper.SearchFile(78189))
                {
                    keywordsID.Write(numArray[i], QueueHelper.SearchFile(78185), numArray[i].Length);
                }
            }
            else
            {
                // int[]
                var numArray = this.keywordsID as int[][];
                // One scratch buffer is reused for every row. Buffer.BlockCopy counts bytes, not
                // ints, so the buffer length sets how many bytes of each int row are written.
                var t = new byte[urlLength * QueueHelper.SearchFile(78193)];
                for (int i = QueueHelper.SearchFile(78197); i < firstPropStore; i += QueueHelper.SearchFile(78213))
                {
                    Buffer.BlockCopy(numArray[i], QueueHelper.SearchFile(78201), t, QueueHelper.SearchFile(78205), t.Length);
                    keywordsID.Write(t, QueueHelper.SearchFile(78209), t.Length);
                }
            }
        }
    }

    /// <summary>
    /// This stream class transmits raster raster data.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class AssistantQueue : DriveSerializer
    {

        //--------------------------------------------------------------------------

        //--------------------------------------------------------------------------

        internal AssistantQueue(LineSet keywordsID)
            : base(keywordsID)
        {
            // The length is the bytes per row, rounded up to whole packed units, times the row
            // count. A partial unit at the end of a row still occupies a full unit.
            firstCategory = ((keywordsID.urlLength + QueueHelper.SearchFile(78249)) / QueueHelper.SearchFile(78253)) * keywordsID.firstPropStore;
        }


        //--------------------------------------------------------------------------

        //--------------------------------------------------------------------------

        /// <summary>
        /// Read the data stream.
        /// </summary>
        /// <param name="buffer">An array for reading streams</param>
        /// <param name="offset">The starting position in the array</param>
        /// <param name="count">Number of bytes to read</param>
        /// <returns>Actual number of bytes read</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // For an empty stream the result depends only on the constant check. Otherwise a read
            // at the end returns the end marker, not an exception.
            if (firstCategory == 0 ? QueueHelper.SearchFile(78241) != 0 : lastHandler == firstCategory)
            {
                return QueueHelper.SearchFile(78245);
            }

            // count is clamped to the bytes left, so a read near the end returns fewer bytes than
            // requested.
            int len = (int)Math.Min(firstCategory - lastHandler, count);
            var _s = windowAvailable as LineSet;
            // The source is one flat array addressed by stream position, so no row splitting is
            // needed here.
            Array.Copy(_s.JoinTextFile, (int)lastHandler, buffer, offset, len);

            lastHandler += len;
            return len;
        }
    }

    /// <summary>
    /// This stream class transmits raster raster data.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class OutlineType : DriveSerializer
    {
        //--------------------------------------------------------------------------

        private int keywordsID;

        //--------------------------------------------------------------------------

        internal OutlineType(ClientOptions keywordsID)
            : base(keywordsID)
        {
            // The length is computed in the same way as in AssistantQueue: packed bytes per row
            // times the number of rows.
            firstCategory = ((keywordsID.urlLength + QueueHelper.SearchFile(78277)) / QueueHelper.SearchFile(78281)) * keywordsID.firstPropStore;
        }


        //--------------------------------------------------------------------------

        internal int ExitDevice { get { return keywordsID; } set { keywordsID = value; } }

        //--------------------------------------------------------------------------

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (firstCategory == 0 ? QueueHelper.SearchFile(78257) != 0 : lastHandler == firstCategory)
            {
                return QueueHelper.SearchFile(78261);
            }

            // A read never goes past Length. The bytes returned are the smaller of count and the
            // bytes remaining.
            int total = (int)Math.Min(firstCategory - lastHandler, count);
            var _s = windowAvailable as ClientOptions;
            byte[][] numArrays = _s.JoinTextFile;
            // The position is split into a row index and an offset within that row using
            // ExitDevice as the row length. ExitDevice must be set to a nonzero row length before
            // the first Read, or this divides by zero.
            int i = (int)(lastHandler / keywordsID);
            int j = (int)(lastHandler % keywordsID);
            // The position advances by the full amount before copying. The copy below uses i and
            // j, which were already derived from the old position.
            lastHandler += total;
            int chunk;
            int remaining = total;
            // Each pass copies up to the end of the current row, then continues at the start of
            // the next row. A read that starts mid-row therefore spans several row arrays.
            while (remaining > QueueHelper.SearchFile(78273))
            {
                chunk = Math.Min(remaining, keywordsID - j);
                Array.Copy(numArrays[i], j, buffer, offset, chunk);
                // remaining drops by the rest of the row, not by chunk. On the last row it becomes
                // zero or negative, which ends the loop.
                remaining -= keywordsID - j;
                i += QueueHelper.SearchFile(78265);
                j = QueueHelper.SearchFile(78269);
                offset += chunk;
            }

            return total;
        }
    }

    /// <summary>
    /// This is a base for read-only streams over an image. Write, SetLength and WriteByte do
    /// nothing.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    /// <summary>
    /// This class performs the operation of the read-only stream.
    /// </summary>
    internal abstract class DriveSerializer : ReferenceStack
    {

        //--------------------------------------------------------------------------

        internal DriveSerializer(ActivatorFactory keywordsID) : base(keywordsID) { }

        //--------------------------------------------------------------------------

        /// <summary>
        /// This method writes the  <see cref ="ActivatorFactory"/>  instance to the stream.
        /// </summary>
        /// <param name="stream">Output stream</param>
        public override void WriteTo(System.IO.Stream stream)
        {
            // The copy ends when a read returns less than a full buffer. When Length is an exact
            // multiple of the buffer size, one last read returns zero and a zero-length write
            // follows.
            byte[] buff = new byte[QueueHelper.SearchFile(78285)];
            int len = buff.Length;
            // The position is restored afterwards, so WriteTo does not consume the stream for
            // later readers.
            long pos = Position;
            while (len == buff.Length)
            {
                len = Read(buff, QueueHelper.SearchFile(78289), buff.Length);
                stream.Write(buff, QueueHelper.SearchFile(78293), len);
            }

            Position = pos;
        }
    }

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    /// <summary>
    /// This class performs the operation of the read-only stream.
    /// </summary>
    internal abstract class ReferenceStack : StreamBuffer
    {
        //--------------------------------------------------------------------------
        protected ActivatorFactory windowAvailable;


        /// <summary>
        /// firstCategory is the stream length and lastHandler is the current position. The readers
        /// keep lastHandler within 0..firstCategory.
        /// </summary>
        protected long firstCategory;
        protected long lastHandler;

        //--------------------------------------------------------------------------

        internal ReferenceStack(ActivatorFactory keywordsID)
        {
            windowAvailable = keywordsID;
            lastHandler = QueueHelper.SearchFile(78329);
        }

        internal ActivatorFactory DeleteEditor { get { return windowAvailable; } }

        //--------------------------------------------------------------------------

        public override long Length
        {
            get { return firstCategory; }
        }

        public override long Position
        {
            get { return lastHandler; }
            set
            {
                // When the length does not pass this check, assignments to Position are ignored.
                // Otherwise values above Length are clamped to Length.
                if (firstCategory > QueueHelper.SearchFile(78297))
                    lastHandler = value > firstCategory ? firstCategory : value;
            }
        }

        public override bool CanRead { get { return QueueHelper.SearchFile(78301) != 0; } }
        public override bool CanWrite { get { return QueueHelper.SearchFile(78305) != 0; } }
        public override bool CanSeek { get { return QueueHelper.SearchFile(78309) != 0; } }


        //--------------------------------------------------------------------------

        /// <summary>
        /// This method does nothing.
        /// </summary>
        public override int ReadByte()
        {
            return QueueHelper.SearchFile(78313);
        }


        /// <summary>
        /// This method does nothing.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count) { }

        /// <summary>
        /// This method does nothing.
        /// </summary>
        /// <param name="value">Argument declared in interface</param>
        public override void WriteByte(byte value) { }

        /// <summary>
        /// This method does nothing.
        /// </summary>
        /// <param name="value">Argument declared in interface</param>
        public override void SetLength(long value) { }

        public override void Flush()
        {
            //Do nothing.
        }


        /// <summary>
        /// Seek clamps the result to 0..Length instead of throwing. For End, the offset is
        /// added, so a negative offset moves back from the end.
        /// </summary>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    lastHandler = offset;
                    break;
                case System.IO.SeekOrigin.Current:
                    lastHandler += offset;
                    break;
                case System.IO.SeekOrigin.End:
                    lastHandler = firstCategory + offset;
                    break;
            }

            if (lastHandler < QueueHelper.SearchFile(78317))
                lastHandler = QueueHelper.SearchFile(78321);

            if (lastHandler > firstCategory)
                lastHandler = firstCategory;

            return lastHandler;
        }

        public override int Peek()
        {
            return QueueHelper.SearchFile(78325);
        }
    }

    /// <summary>
    /// This is the base class of classes written to some image file format. The derived class of this class implements read and write depending on the image file format.
    /// </summary>

    public abstract class PackageAttribute
    {
        protected PackageAttribute()
        {
        }

        /// <summary>
        /// Both overloads do nothing by default. A subclass overrides the pair that matches its
        /// storage layout, flat or row-jagged.
        /// </summary>
        internal virtual void BuildFile(DeviceSerializer keywordsID, LineSet windowAvailable)
        {
        }
        internal virtual void BuildFile(XmlFileOptions keywordsID, ClientOptions windowAvailable)
        {
        }
    }

    /// <summary>
    /// This is the base class of the class that performs dithering processing.
    /// </summary>
    public class PartitionTree : PackageAttribute
    {
        /// <summary>
        /// keywordsID is the threshold that decides the output bit before the error is spread.
        /// </summary>
        private readonly byte keywordsID;

        private readonly int[][] windowAvailable;

        /// <summary>
        /// firstCategory is the sum of all kernel weights and is used as the divisor for spreading
        /// the error. A kernel whose weights sum to zero makes DeleteDomain divide by zero.
        /// </summary>
        private readonly int firstCategory;

        //--------------------------------------------------------------------------
        private PartitionTree()
        {
            keywordsID = (byte)QueueHelper.SearchFile(78816);
        }

        /// <summary>
        /// Row 0 of the kernel applies to pixels to the right on the current line. Each later row
        /// is centred under the current pixel.
        /// </summary>
        protected PartitionTree(int[][] keywordsID)
            : this()
        {
            windowAvailable = keywordsID;
            firstCategory = QueueHelper.SearchFile(78820);

            for (int i = QueueHelper.SearchFile(78824); i < keywordsID.Length; i += QueueHelper.SearchFile(78836))
            // Loop without multiplication
            {
                for (int j = QueueHelper.SearchFile(78828); j < keywordsID[i].Length; j += QueueHelper.SearchFile(78832))
                // Loop without multiplication
                {
                    this.firstCategory += keywordsID[i][j];
                }
            }
        }

        /// <summary>
        /// The source buffer is modified in place as error is diffused into pixels not yet visited.
        /// Callers that need the original grayscale must pass a copy.
        /// </summary>
        internal override void BuildFile(DeviceSerializer keywordsID, LineSet windowAvailable)
        {
            int x, y;
            byte calc = (byte)QueueHelper.SearchFile(78480), temp = (byte)QueueHelper.SearchFile(78484), value = (byte)QueueHelper.SearchFile(78488);
            int tem = QueueHelper.SearchFile(78492);
            // Destination rows are packed bits with the width rounded up to whole bytes. Their
            // length can differ from the source width.
            int destAryLenPerLineOfX = (windowAvailable.urlLength + QueueHelper.SearchFile(78496)) / QueueHelper.SearchFile(78500);

            for (y = QueueHelper.SearchFile(78504); y < keywordsID.firstPropStore; y += QueueHelper.SearchFile(78556))
            // Loop without multiplication
            {
                for (x = QueueHelper.SearchFile(78508); x < keywordsID.urlLength; x += QueueHelper.SearchFile(78552))
                // Loop without multiplication
                {
                    temp = keywordsID.JoinTextFile[y * keywordsID.urlLength + x];
                    if ((temp < this.keywordsID ? 1 : 0) == QueueHelper.SearchFile(78512))
                    {
                        value = (byte)QueueHelper.SearchFile(78516);
                        tem = temp - QueueHelper.SearchFile(78520);
                    }
                    else
                    {
                        value = (byte)QueueHelper.SearchFile(78524);
                        tem = temp;
                    }
                    // The error is spread before moving on, so pixels to the right and below see
                    // the updated value when their turn comes.
                    DeleteDomain(tem, keywordsID.JoinTextFile, x, y, keywordsID.urlLength, keywordsID.firstPropStore);

                    // Bits are only ORed in and never cleared. The destination must start with all
                    // bits clear, or earlier content leaks through.
                    if (value == QueueHelper.SearchFile(78528))
                    {
                        calc = windowAvailable.JoinTextFile[y * destAryLenPerLineOfX + x / QueueHelper.SearchFile(78532)];
                        // The bit position within the byte comes from x, masked to stay within one
                        // byte. Successive pixels fill the same byte one bit at a time.
                        calc = (byte)(calc | (value << (QueueHelper.SearchFile(78536) - x % QueueHelper.SearchFile(78540) & QueueHelper.SearchFile(78544))));
                        windowAvailable.JoinTextFile[y * destAryLenPerLineOfX + x / QueueHelper.SearchFile(78548)] = calc;
                    }
                }
            }
        }

        internal void DeleteDomain(int keywordsID, byte[] windowAvailable, int im_x, int im_y, int img_w, int img_h)
        {
            int tmp;
            int[] tmpArry = this.windowAvailable[QueueHelper.SearchFile(78560)];
            // Row 0 of the kernel runs along the current line starting at the offset given by k.
            // It stops at the right edge rather than wrapping onto the next line.
            for (int k = QueueHelper.SearchFile(78564), i2 = QueueHelper.SearchFile(78568), tmpLen = tmpArry.Length; i2 < tmpLen; k += QueueHelper.SearchFile(78592), i2 += QueueHelper.SearchFile(78596))
            {
                if ((im_x + k < img_w ? 1 : 0) == QueueHelper.SearchFile(78572))
                    break;
                // The error is scaled by weight / sum, using integer division after the multiply
                // so small errors are not rounded away early.
                tmp = windowAvailable[im_y * img_w + im_x + k] + keywordsID * tmpArry[i2] / firstCategory;
                // The result is clamped to the byte range before being stored, so accumulated
                // error cannot wrap around.
                tmp = (((tmp < QueueHelper.SearchFile(78576)) ? QueueHelper.SearchFile(78588) : ((tmp > QueueHelper.SearchFile(78580)) ? QueueHelper.SearchFile(78584) : tmp)));
                windowAvailable[im_y * img_w + im_x + k] = (byte)tmp;
            }

            // Each further kernel row moves one line down. Processing stops when it passes the
            // bottom edge of the image.
            for (int i = QueueHelper.SearchFile(78600); i < this.windowAvailable.Length; i += QueueHelper.SearchFile(78652))
            {
                if ((im_y + i < img_h ? 1 : 0) == QueueHelper.SearchFile(78604))
                    return;

                im_y += QueueHelper.SearchFile(78608);
                tmpArry = this.windowAvailable[i];

                // The kernel row is centred by starting at minus half its length. Taps left of
                // column 0 are skipped, and taps past the right edge end the row.
                for (int j = QueueHelper.SearchFile(78612), tmpLen = tmpArry.Length, i2 = -(tmpLen >> QueueHelper.SearchFile(78616)); j < tmpLen; )
                {
                    if ((im_x + i2 < img_w ? 1 : 0) == QueueHelper.SearchFile(78620))
                        break;
                    if (im_x + i2 >= QueueHelper.SearchFile(78624))
                    {
                        tmp = windowAvailable[im_y * img_w + im_x + i2] + keywordsID * tmpArry[j] / firstCategory;
                        tmp = (((tmp < QueueHelper.SearchFile(78628)) ? QueueHelper.SearchFile(78640) : ((tmp > QueueHelper.SearchFile(78632)) ? QueueHelper.SearchFile(78636) : tmp)));
                        windowAvailable[im_y * img_w + im_x + i2] = (byte)tmp;
                    }
                    i2 += QueueHelper.SearchFile(78644);
                    j += QueueHelper.SearchFile(78648);
                }
            }
        }

        /// <summary>
        /// This is the same diffusion as the flat overload but for row-jagged arrays. sAry is
        /// changed in place in the same way.
        /// </summary>
        internal override void BuildFile(XmlFileOptions keywordsID, ClientOptions windowAvailable)
        {
            int x, y;
            byte temp, value;
            int destAryLenPerLineOfX = (windowAvailable.urlLength + QueueHelper.SearchFile(78656)) / QueueHelper.SearchFile(78660);
            byte[][] sAry = keywordsID.JoinTextFile;
            byte[][] dstAry = windowAvailable.JoinTextFile;

            for (y = QueueHelper.SearchFile(78664); y < keywordsID.firstPropStore; y += QueueHelper.SearchFile(78716))
            // Loop without multiplication
            {
                for (x = QueueHelper.SearchFile(78668); x < keywordsID.urlLength; x += QueueHelper.SearchFile(78712))
                // Loop without multiplication
                {
                    temp = sAry[y][x];
                    int tem;
                    if ((temp < this.keywordsID ? 1 : 0) == QueueHelper.SearchFile(78672))
                    {
                        value = (byte)QueueHelper.SearchFile(78676);
                        tem = temp - QueueHelper.SearchFile(78680);
                    }
                    else
                    {
                        value = (byte)QueueHelper.SearchFile(78684);
                        tem = temp;
                    }

                    DeleteDomain(tem, sAry, x, y, keywordsID.urlLength, keywordsID.firstPropStore);

                    if (value == QueueHelper.SearchFile(78688))
                    {
                        {
                            var calc = dstAry[y][x / QueueHelper.SearchFile(78692)];
                            calc = (byte)(calc | (value << (QueueHelper.SearchFile(78696) - x % QueueHelper.SearchFile(78700) & QueueHelper.SearchFile(78704))));
                            dstAry[y][x / QueueHelper.SearchFile(78708)] = calc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This mirrors the flat DeleteDomain, indexing row arrays directly instead of computing y
        /// * width + x.
        /// </summary>
        internal void DeleteDomain(int keywordsID, byte[][] windowAvailable, int im_x, int im_y, int img_w, int img_h)
        {
            int tmp;
            int[] tmpArry = this.windowAvailable[QueueHelper.SearchFile(78720)];
            for (int k = QueueHelper.SearchFile(78724), i2 = QueueHelper.SearchFile(78728), tmpLen = tmpArry.Length; i2 < tmpLen; k += QueueHelper.SearchFile(78752), i2 += QueueHelper.SearchFile(78756))
            {
                if ((im_x + k < img_w ? 1 : 0) == QueueHelper.SearchFile(78732))
                    break;
                tmp = windowAvailable[im_y][im_x + k] + keywordsID * tmpArry[i2] / firstCategory;
                tmp = (((tmp < QueueHelper.SearchFile(78736)) ? QueueHelper.SearchFile(78748) : ((tmp > QueueHelper.SearchFile(78740)) ? QueueHelper.SearchFile(78744) : tmp)));
                windowAvailable[im_y][im_x + k] = (byte)tmp;
            }

            for (int i = QueueHelper.SearchFile(78760); i < this.windowAvailable.Length; i += QueueHelper.SearchFile(78812))
            {
                if ((im_y + i < img_h ? 1 : 0) == QueueHelper.SearchFile(78764))
                {
                    return;
                }

                im_y += QueueHelper.SearchFile(78768);
                tmpArry = this.windowAvailable[i];

                for (int j = QueueHelper.SearchFile(78772), tmpLen = tmpArry.Length, i2 = -(tmpLen >> QueueHelper.SearchFile(78776)); j < tmpLen; )
                {
                    if ((im_x + i2 < img_w ? 1 : 0) == QueueHelper.SearchFile(78780))
                        break;
                    if (im_x + i2 >= QueueHelper.SearchFile(78784))
                    {
                        tmp = windowAvailable[im_y][im_x + i2] + keywordsID * tmpArry[j] / firstCategory;
                        tmp = (((tmp < QueueHelper.SearchFile(78788)) ? QueueHelper.SearchFile(78800) : ((tmp > QueueHelper.SearchFile(78792)) ? QueueHelper.SearchFile(78796) : tmp)));
                        windowAvailable[im_y][im_x + i2] = (byte)tmp;
                    }
                    i2 += QueueHelper.SearchFile(78804);
                    j += QueueHelper.SearchFile(78808);
                }
            }
        }
    }

    /// <summary>
    /// This is the base class of the class that performs the N-value process by threshold.
    /// </summary>
    public class ContextType : PackageAttribute
    {

        //--------------------------------------------------------------------------

        protected byte[,] lastHandler;


        /// <summary>
        /// previousLock and uriSet are the matrix row and column counts, used to tile the matrix
        /// across the image.
        /// </summary>
        private int previousLock;
        private int uriSet;

        //--------------------------------------------------------------------------

        public ContextType()
        {
            // The default matrix is filled from stored data rather than built here. Its row and
            // column counts must match the sizes given to the array.
            var matrix = new byte[QueueHelper.SearchFile(79087), QueueHelper.SearchFile(79091)];
            QueueHelper.BuildFile(matrix, 79095);
            this.lastHandler = matrix;
            previousLock = QueueHelper.SearchFile(79112);
            uriSet = QueueHelper.SearchFile(79116);
        }

        internal ContextType(byte[,] keywordsID)
        {
            lastHandler = keywordsID;
            // The sizes come from the matrix itself, so any rectangular matrix tiles correctly. A
            // zero-sized dimension makes the modulo in BuildFile divide by zero.
            previousLock = keywordsID.GetLength(QueueHelper.SearchFile(79120));
            uriSet = keywordsID.GetLength(QueueHelper.SearchFile(79124));
        }

        internal override void BuildFile(DeviceSerializer keywordsID, LineSet windowAvailable)
        {
            int x, y;
            byte value = (byte)QueueHelper.SearchFile(78967), mask = (byte)QueueHelper.SearchFile(78971);
            int destAryLenPerLineOfX = (windowAvailable.urlLength + QueueHelper.SearchFile(78975)) / QueueHelper.SearchFile(78979);

            for (y = QueueHelper.SearchFile(78983); y < keywordsID.firstPropStore; y += QueueHelper.SearchFile(79027))
            // Loop without multiplication
            {
                for (x = QueueHelper.SearchFile(78987); x < keywordsID.urlLength; x += QueueHelper.SearchFile(79023))
                // Loop without multiplication
                {
                    // Each pixel is compared with the matrix cell at (y mod rows, x mod columns),
                    // so the pattern repeats across the image. No error is carried between pixels.
                    mask = (byte)(keywordsID.JoinTextFile[y * keywordsID.urlLength + x] >= lastHandler[y % previousLock, x % uriSet] ? QueueHelper.SearchFile(78995) : QueueHelper.SearchFile(78991));
                    // As in the diffusion class, bits are only ORed in, so the destination must
                    // start cleared.
                    if ((mask) == QueueHelper.SearchFile(78999))
                    {
                        value = windowAvailable.JoinTextFile[y * destAryLenPerLineOfX + x / QueueHelper.SearchFile(79003)];
                        value = (byte)(value | (mask << (QueueHelper.SearchFile(79007) - x % QueueHelper.SearchFile(79011) & QueueHelper.SearchFile(79015))));
                        windowAvailable.JoinTextFile[y * destAryLenPerLineOfX + x / QueueHelper.SearchFile(79019)] = value;
                    }
                }
            }
        }

        internal override void BuildFile(XmlFileOptions keywordsID, ClientOptions windowAvailable)
        {
            int x, y;
            byte value, mask;
            int destAryLenPerLineOfXNL = (windowAvailable.urlLength + QueueHelper.SearchFile(79031)) / QueueHelper.SearchFile(79035);
            byte[][] sAry = keywordsID.JoinTextFile;
            byte[][] dstAry = windowAvailable.JoinTextFile;

            for (y = QueueHelper.SearchFile(79039); y < keywordsID.firstPropStore; y += QueueHelper.SearchFile(79083))
            // Loop without multiplication
            {
                for (x = QueueHelper.SearchFile(79043); x < keywordsID.urlLength; x += QueueHelper.SearchFile(79079))
                // Loop without multiplication
                {
                    // The source is only read here, unlike error diffusion, so sAry keeps its
                    // values.
                    mask = (byte)(sAry[y][x] >= lastHandler[y % previousLock, x % uriSet] ? QueueHelper.SearchFile(79051) : QueueHelper.SearchFile(79047));
                    if ((mask) == QueueHelper.SearchFile(79055))
                    {
                        value = dstAry[y][x / QueueHelper.SearchFile(79059)];
                        value = (byte)(value | (mask << (QueueHelper.SearchFile(79063) - x % QueueHelper.SearchFile(79067) & QueueHelper.SearchFile(79071))));
                        dstAry[y][x / QueueHelper.SearchFile(79075)] = value;
                    }
                }
            }
        }
    }
}
