/*
 * Keeps an image as one flat byte array (keywordsID) of urlLength by firstPropStore pixels at a
 * fixed per-pixel stride, with a bounding box in managerCache. Every constructor reaches
 * CheckDialog, which sizes the buffer and box that the other methods read. The overrides fill,
 * crop, size-check, replace or serialize that buffer. JoinEmulator, AllocateView and ToggleMenu
 * read the inherited JoinTextFile rather than keywordsID.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class NodeTable : DeviceSerializer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeTable"/> class.
        /// </summary>
        /// <param name="width">The width of the image in pixels.</param>
        /// <param name="height">The height of the image in pixels.</param>
        public NodeTable(int width, int height)
            : this(QueueHelper.SearchFile(77861), QueueHelper.SearchFile(77865), width, height)
        {
            // Runs after the chained constructor has already sized the buffer.
            nextUrl = QueueHelper.SearchFile(77869) != 0;
        }

        public NodeTable() : base()
        {
            // Calls CheckDialog directly instead of chaining, so origin and size come from
            // looked-up values.
            CheckDialog(QueueHelper.SearchFile(77873), QueueHelper.SearchFile(77877), QueueHelper.SearchFile(77881), QueueHelper.SearchFile(77885));
        }

        internal NodeTable(int x, int y, int width, int height)
            : base()
        {
            CheckDialog(x, y, width, height);
        }

        /// <summary>
        /// Replaces the buffer rather than resizing it, so earlier pixel data is dropped. The box
        /// spans (x, y) to (x + width, y + height), matching the buffer's size.
        /// </summary>
        internal override void CheckDialog(int x, int y, int width, int height)
        {
            urlLength = width;
            firstPropStore = height;

            this.keywordsID = new byte[width * height * QueueHelper.SearchFile(77729)];

            linePosition = QueueHelper.SearchFile(77733);
            urlCollection = (ServerTable)QueueHelper.SearchFile(77737);

            // store bounding box
            managerCache = new ReferenceInfo(x, y, x + urlLength, y + firstPropStore);
        }

        /// <summary>
        /// A negative count throws when the array is allocated; zero gives an empty array.
        /// </summary>
        internal override void SelectResource(int count)
        {
            uriSet = new DeviceOptions[count];
            for (int i = QueueHelper.SearchFile(77741); i < count; i += QueueHelper.SearchFile(77745))
            {
                uriSet[i] = new DeviceOptions(this);
            }
        }

        /// <summary>
        /// Derived from the bounding box rather than the buffer: box row count times box width
        /// times a looked-up factor.
        /// </summary>
        internal override int NavigateTextFile()
        {
            return managerCache.ToggleAssistant * managerCache.ToggleDialog * QueueHelper.SearchFile(77749);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int x, int y, int width, int height, bool copyData)
        {
            // Without copyData the result has only the new size. Source index is stride * ((row +
            // y) * urlLength + (col + x)): with x = 2, y = 1 and urlLength = 10, the first copied
            // pixel is pixel 12. Three bytes are copied; a further byte per pixel gets a fixed
            // value.
            AddinLayout result = new AddinLayout(x, y, width, height);
            if (copyData)
            {
                int target = QueueHelper.SearchFile(77753), source = QueueHelper.SearchFile(77757);
                for (int row = QueueHelper.SearchFile(77761); row < height; row += QueueHelper.SearchFile(77805))
                {
                    for (int col = QueueHelper.SearchFile(77765); col < width; col += QueueHelper.SearchFile(77801))
                    {
                        source = QueueHelper.SearchFile(77769) * ((row + y) * urlLength + (col + x));
                        target = QueueHelper.SearchFile(77773) * (row * width + col);
                        result.JoinTextFile[target] = this.keywordsID[source];
                        result.JoinTextFile[target + QueueHelper.SearchFile(77777)] = this.keywordsID[source + QueueHelper.SearchFile(77781)];
                        result.JoinTextFile[target + QueueHelper.SearchFile(77785)] = this.keywordsID[source + QueueHelper.SearchFile(77789)];
                        result.JoinTextFile[target + QueueHelper.SearchFile(77793)] = (byte)QueueHelper.SearchFile(77797);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the specified color.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(byte red, byte green, byte blue, byte alpha)
        {
            // Only three bytes per step are written; alpha is ignored.
            for (int i = QueueHelper.SearchFile(77809); i < this.keywordsID.Length; i += QueueHelper.SearchFile(77821))
            {
                this.keywordsID[i] = red; // R or Y
                this.keywordsID[i + QueueHelper.SearchFile(77813)] = green; // G or Cb(U)
                this.keywordsID[i + QueueHelper.SearchFile(77817)] = blue; // B or Cr(V)
            }
        }

        internal override void DisconnectBitmap(Stream stream)
        {
            // Writes the raw buffer with no header, from the stream's current position.
            stream.Write(this.keywordsID, QueueHelper.SearchFile(77825), urlLength * firstPropStore * QueueHelper.SearchFile(77829));
        }

        internal override bool DisableAddin(int width, int height)
        {
            return (width * height * QueueHelper.SearchFile(77833) > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(77837);
        }

        /// <summary>
        /// Keeps the caller's array by reference without checking its length; a non-byte[] argument
        /// throws InvalidCastException.
        /// </summary>
        internal override void UncheckDevice(object data)
        {
            this.keywordsID = (byte[])data;
        }

        internal override void JoinEmulator(Stream stream, int[] offsets, int[] lengths)
        {
            int rowSize = managerCache.ToggleDialog * QueueHelper.SearchFile(77841);
            int rowCount = managerCache.ToggleAssistant;
            byte[] data = JoinTextFile;
            stream.Write(data, QueueHelper.SearchFile(77845), rowSize * rowCount);
        }

        internal override void AllocateView(Stream stream, AspectStream format, int[] offsets, int[] lengths)
        {
            byte[] data = JoinTextFile;

            // When format matches the looked-up code, the position is set from the returned count;
            // otherwise an AssistantHelper encodes the bytes.
            if ((int)format == QueueHelper.SearchFile(77853))
            {
                long start = stream.Position;
                MemoryStream input = new MemoryStream(data);
                long written = TemplateResolver.ToggleBitmap(input, stream);
                stream.Position = start + written;
            }
            else
            {
                MemoryStream input = new MemoryStream(data);
                AssistantHelper writer = new AssistantHelper(new ConnectionList());
                writer.ListActivity(input, stream);
            }
        }

        /// <summary>
        /// Separates the specified channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="destination">The destination.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int channel, byte[] destination, int offset, int length)
        {
            byte[] data = JoinTextFile;
            int rowSize = managerCache.ToggleDialog * QueueHelper.SearchFile(77857);
            // Treats channel as a row index, so it must stay below the box row count.
            Buffer.BlockCopy(data, channel * rowSize, destination, offset, rowSize);
        }
    }
}
#pragma warning restore
