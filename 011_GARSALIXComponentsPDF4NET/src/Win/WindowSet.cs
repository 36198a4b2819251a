using System;
using System.Linq;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Runs data through the codec in one of two directions. CleanDisk reads from baseStream into
    /// caller arrays. ViewBookmark and ConnectCommand push caller arrays into baseStream. In either
    /// direction, mode decides whether the codec decodes or encodes.
    /// </summary>
    internal class WindowSet
    {
        private ProjectSite codec;

        private bool endOfInput;

        private XmlFileLoader flushMode;

        private EmulatorStack mode;

        private BookmarkLoader level;

        private byte[] buffer;

        private Stream baseStream;

        private ToolbarService codecOptions;

        /// <summary>
        /// Size of the staging buffer, 16 KiB, allocated on first use. Each refill from baseStream
        /// and each chunk written to it is at most this size.
        /// </summary>
        private int bufferSize = 16 * 1024;

        internal WindowSet(Stream baseStream, EmulatorStack mode, BookmarkLoader level)
        {
            this.flushMode = XmlFileLoader.pathDisposed;
            this.baseStream = baseStream;
            this.mode = mode;
            this.level = level;

            // Reading the Codec property here builds and initialises the codec at construction.
            // Zero available input makes the first CleanDisk call refill from baseStream.
            this.Codec.uriHeader = 0;
        }

        private ProjectSite Codec
        {
            get
            {
                if (this.codec == null)
                {
                    // create the new codec
                    this.codec = new ProjectSite();

                    if (this.mode == EmulatorStack.dataHeader)
                    {
                        // init the decoder
                        int retVal = this.codec.FreeDirectory(true);
                    }
                    else
                    {
                        this.codec.lastCancel = this.codecOptions;

                        // init the encoder
                        this.codec.InsertContext(this.level, true);
                    }
                }

                return this.codec;
            }
        }

        private byte[] Buffer
        {
            get
            {
                // create the internal buffer
                if (this.buffer == null)
                {
                    // store the internal buffer
                    this.buffer = new byte[this.bufferSize];
                }

                return this.buffer;
            }
        }

        /// <summary>
        /// Fills data[offset..offset+count) and returns how many bytes were produced. Returns 0 for
        /// count 0, before any argument check, so null data is accepted then. Also returns 0 once
        /// decoder input is exhausted and a call left output space unused, and on any codec result
        /// other than 0 or 1. Codec errors never throw.
        /// </summary>
        internal int CleanDisk(byte[] data, int offset, int count)
        {
            // desired bytes to read
            if (count == 0)
            {
                return 0;
            }

            if (this.endOfInput == true && this.mode == EmulatorStack.dataHeader && this.Codec.firstColor != 0)
            {
                return 0;
            }

            if (data == null)
            {
                throw new ArgumentNullException(NetworkStream.PrintReference(79377));
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException(NetworkStream.PrintReference(153104));
            }

            if (offset < data.GetLowerBound(0))
            {
                throw new ArgumentOutOfRangeException(NetworkStream.PrintReference(84816));
            }

            if (offset + count > data.GetLength(0))
            {
                throw new ArgumentOutOfRangeException(NetworkStream.PrintReference(153104));
            }

            int retVal = 0;

            this.Codec.childWrapper = data;
            this.Codec.variableHeader = offset;
            this.Codec.firstColor = count;
            // Buffer must be read here, because the refill below uses the buffer field directly
            // and would find it null on the first call.
            this.Codec.pathDisposed = this.Buffer;

            // read bytes until desired size is available
            do
            {
                // check if there are available in filter input buffer
                if (this.Codec.uriHeader == 0 && this.endOfInput == false)
                {
                    // prepare for loading new bytes
                    this.Codec.dataHeader = 0;

                    // load bytes into the filter
                    this.Codec.uriHeader = this.baseStream.Read(this.buffer, 0, this.buffer.Length);

                    // A zero-byte Read marks the end of baseStream. Later passes stop refilling,
                    // and the encoder runs with the finishing flush mode.
                    if (this.Codec.uriHeader == 0)
                    {
                        this.endOfInput = true;
                    }
                }

                // process bytes
                retVal = this.mode == EmulatorStack.dataHeader ? this.Codec.DisconnectRegistry(this.flushMode) : this.Codec.SelectFunction(this.endOfInput == true ? XmlFileLoader.childWrapper : this.flushMode);

                // check if we reach the end of data stream
                if (this.endOfInput == true && retVal == -5)
                {
                    // A result of -5 after input is exhausted ends the read with 0.
                    return 0;
                }

                // check for errors
                if (retVal != 0 && retVal != 1)
                {
                    return 0;
                }

                // if we didn't reach desired bytes
                if ((this.endOfInput == true || retVal == 1) && this.Codec.firstColor == count)
                {
                    break;
                }
            } while (this.Codec.firstColor > 0 && (this.endOfInput == false && retVal == 0));

            // check for available data
            if (this.Codec.firstColor > 0)
            {
                // check if we could finish decompression
                if (this.endOfInput == true && this.mode == EmulatorStack.dataHeader)
                {
                    // finish the decompression
                    retVal = this.Codec.DisconnectRegistry(XmlFileLoader.childWrapper);

                    // Once baseStream is exhausted, a final pass with the finishing flush mode
                    // drains what the decoder still holds.
                    if (retVal != 0 && retVal != 1)
                    {
                        return 0;
                    }
                }
            }

            // Bytes produced are the requested count minus the unused output space. For example,
            // count 4096 with 1000 left gives 3096.
            retVal = count - this.Codec.firstColor;
            return retVal;
        }

        /// <summary>
        /// Feeds data[offset..offset+count) to the codec and writes every produced chunk to
        /// baseStream. Returns the input bytes the codec left unconsumed, or 0 on a codec error.
        /// </summary>
        internal int ViewBookmark(byte[] data, int offset, int count)
        {
            // nothing to write
            if (count == 0)
            {
                return 0;
            }

            // send input bytes to the codec
            this.Codec.pathDisposed = data;
            this.Codec.dataHeader = offset;
            this.Codec.uriHeader = count;

            // loop until there are no more bytes to read from input
            bool finishData = false;
            // A full output buffer means more output may be pending. The loop ends once all input
            // is consumed with output space left over, or a pass produced nothing.
            do
            {
                // move generated data to be available through the output stream
                this.Codec.childWrapper = this.Buffer;
                this.Codec.variableHeader = 0;
                // Each pass reuses the whole staging buffer as output, so one chunk is at most 16
                // KiB.
                this.Codec.firstColor = this.buffer.Length;

                // process rest data of the input (available bytes)
                int retVal = this.mode == EmulatorStack.dataHeader ? this.Codec.DisconnectRegistry(this.flushMode) : this.Codec.SelectFunction(this.flushMode);

                // check for errors
                if (retVal != 0 && retVal != 1)
                {
                    return 0;
                }

                // send processed bytes to the stream
                this.baseStream.Write(this.buffer, 0, this.buffer.Length - this.Codec.firstColor);

                // check for finished processing
                // we know that all input data was processed when output buffer was not filled by the codec
                finishData = (this.Codec.uriHeader == 0 && this.Codec.firstColor != 0) || this.buffer.Length - this.Codec.firstColor == 0;
            } while (finishData == false);

            // pass the no of remaining input bytes
            return this.Codec.uriHeader;
        }

        /// <summary>
        /// Drains the codec with the finishing flush mode and writes what remains. It checks the
        /// field, not the property, so after ReplaceProject no codec is created just to be flushed.
        /// </summary>
        internal void ConnectCommand()
        {
            // check for created codec
            if (this.codec == null)
            {
                // nothing to do
                return;
            }

            // loop until there are no more bytes to write
            bool finishData = false;
            do
            {
                // call finish until all bytes are processed for fetching last bytes
                this.codec.childWrapper = this.Buffer;
                this.codec.variableHeader = 0;
                this.codec.firstColor = this.buffer.Length;

                // flush the remaining data
                int retVal = this.mode == EmulatorStack.dataHeader ? this.codec.DisconnectRegistry(XmlFileLoader.childWrapper) : this.codec.SelectFunction(XmlFileLoader.childWrapper);

                // check for errors
                if (retVal != 1 && retVal != 0)
                {
                    // A codec error ends the flush quietly, and output already written stays in
                    // baseStream.
                    return;
                }

                // check if there are available bytes
                if (this.buffer.Length - this.codec.firstColor > 0)
                {
                    // send remaining bytes to the stream
                    this.baseStream.Write(this.buffer, 0, this.buffer.Length - this.codec.firstColor);
                }

                // write bytes until data is flushed
                finishData = (this.codec.uriHeader == 0 && this.codec.firstColor != 0) || this.buffer.Length - this.codec.firstColor == 0;
            } while (finishData == false);
        }

        internal void ReplaceProject()
        {
            if (this.Codec == null)
            {
                return;
            }

            if (this.mode == EmulatorStack.dataHeader)
            {
                this.codec.SaveView();
            }
            else
            {
                int retVal = this.codec.ExtractComponent();
            }

            // With the field cleared, a later Codec access builds and initialises a fresh codec.
            this.codec = null;
        }
    }
}
