/*
 * Decodes a baseline or progressive JPEG byte stream with one to four components into 8-bit
 * samples that a caller pulls one at a time. Decode reads markers up to the first scan and then
 * takes one of two paths. A non-progressive image whose first scan holds every component is
 * decoded lazily, one MCU row at a time, as ReadOutputSample asks for samples. Any other image is
 * decoded scan by scan into whole-image coefficient planes, which are then inverse-transformed and
 * color-converted in one pass. Both paths share the bit reader, Huffman decoder, inverse DCT and
 * clamping table, and they use the tables and frame data that the header readers fill in.
 */
namespace JpegDecoding
{
    using System;
    using PDFRender4NET.Decoding.Components;
    using PDFRender4NET.Decoding.Huffman;

    internal class JpegDecoder
    {
        /// <summary>
        /// Set by the frame-header readers. Together with scanHasAllComponents it selects the
        /// decoding path in both Decode and ReadOutputSample.
        /// </summary>
        private bool isProgressive;

        /// <summary>
        /// True when the latest scan header listed as many components as the frame has. The
        /// streaming MCU-row path is used only when this holds for the first scan of a
        /// non-progressive image.
        /// </summary>
        private bool scanHasAllComponents;

        /// <summary>
        /// Size of one MCU in pixels: eight times the largest horizontal (mcuWidth) or vertical
        /// (mcuHeight) sampling factor. With more than one component the factors are capped at 4,
        /// so this is at most 32.
        /// </summary>
        private int mcuWidth;

        private int mcuHeight;

        /// <summary>
        /// Image width rounded up to a whole number of MCUs. It is the row length of every
        /// mcuRowLines line and the row stride of every componentPlanes array.
        /// </summary>
        private int bufferWidth;

        /// <summary>
        /// Image height rounded up to a whole number of MCUs; only the buffered path uses it.
        /// </summary>
        private int bufferHeight;

        /// <summary>
        /// -1 lets Decode choose a value. 0 leaves samples as decoded. Any other value converts
        /// three components from YCbCr to RGB, and converts four components to inverted RGB in the
        /// first three planes. An Adobe segment overwrites it with its flag byte.
        /// </summary>
        private int colorTransform;

        private bool hasJfifMarker;

        private bool hasAdobeMarker = false;

        /// <summary>
        /// Number of MCUs between restart markers, read from the restart-interval segment. 0 means
        /// no restart markers are checked.
        /// </summary>
        private int restartInterval;

        /// <summary>
        /// Set to one more than the highest quantization-table index seen, but it only grows when
        /// tables are defined in index order.
        /// </summary>
        private int quantTableCount;

        /// <summary>
        /// One more than the highest DC Huffman-table index defined so far; acTableCount does the
        /// same for AC tables.
        /// </summary>
        private int dcTableCount;

        private int acTableCount;

        /// <summary>
        /// Read cursor for ReadOutputSample: outputComponent, outputColumn and outputRow (the image
        /// row) name the next sample to return.
        /// </summary>
        private int outputComponent;

        private int outputColumn;

        private int outputRow;

        /// <summary>
        /// Line within the current MCU row on the streaming path. When it reaches mcuHeight, the
        /// next MCU row must be decoded.
        /// </summary>
        private int rowInMcuRow;

        /// <summary>
        /// MCUs left before a restart marker is expected. It is reloaded from restartInterval by
        /// ResetDecoderState.
        /// </summary>
        private int mcusUntilRestart;

        /// <summary>
        /// Marker byte expected at the next restart. It runs from 0xd0 to 0xd7 and then wraps back
        /// to 0xd0.
        /// </summary>
        private int nextRestartMarker;

        /// <summary>
        /// Number of blocks still inside an end-of-band run of a progressive AC scan. While it is
        /// positive, a block only receives correction bits for coefficients that are already
        /// nonzero.
        /// </summary>
        private int endOfBandRun;

        /// <summary>
        /// Byte that ReadBit is handing out, most significant bit first. bitsLeft counts the bits
        /// of it not yet returned; 0 makes the next ReadBit fetch a new byte.
        /// </summary>
        private int bitBuffer;

        private int bitsLeft;

        /// <summary>
        /// Entire compressed input. position is the index of the next byte ReadByte returns.
        /// </summary>
        private byte[] data;

        private int position;

        /// <summary>
        /// Clamp table. Entries 0..255 hold 0, entries 256..511 hold 0..255, and entries 512..767
        /// hold 255, so rangeLimit[0x100 + v] clamps any v from -256 to 511 into 0..255. For
        /// example, v = -20 gives 0 and v = 300 gives 255.
        /// </summary>
        private int[] rangeLimit = new int[0x300];

        /// <summary>
        /// Maps a position in zigzag order to the row-major index inside an 8x8 block. The
        /// coefficient and quantization readers store through it, so blocks and quantization tables
        /// both end up in row-major order and InverseDct can multiply them entry by entry.
        /// </summary>
        private static int[] zigZag = new int[] {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5,
            12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51,
            58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
        };

        /// <summary>
        /// Image size from the frame header; both stay 0 until a frame header has been read.
        /// </summary>
        private int width;

        private int height;

        /// <summary>
        /// Number of frame components, 1 to 4 after a successful frame header. It bounds every loop
        /// over frameComponents, mcuRowLines and componentPlanes.
        /// </summary>
        private int componentCount;

        /// <summary>
        /// Per-component id, sampling factors, quantization-table index and running DC predictor,
        /// filled in by the frame-header readers.
        /// </summary>
        private ComponentInfo[] frameComponents = new ComponentInfo[4];

        /// <summary>
        /// Current scan: which components it holds, their DC and AC table indexes, its spectral
        /// range and its successive-approximation bit positions.
        /// </summary>
        private ScanInfo scan = new ScanInfo();
        private short[][] quantTables = new short[4][];
        private HuffmanTable[] dcTables = new HuffmanTable[4];

        private HuffmanTable[] acTables = new HuffmanTable[4];

        /// <summary>
        /// Streaming-path buffer. For each component it holds up to 32 lines of bufferWidth
        /// samples, i.e. one decoded MCU row. 32 lines are enough for the largest possible
        /// mcuHeight.
        /// </summary>
        private int[][][] mcuRowLines = new int[4][][];

        /// <summary>
        /// Buffered-path storage, one bufferWidth by bufferHeight array per component. It first
        /// accumulates quantized coefficients for each block and is later overwritten in place with
        /// pixel samples.
        /// </summary>
        private int[][] componentPlanes = new int[4][];

        /// <summary>
        /// Stores the input and the requested color transform, allocates the quantization tables,
        /// Huffman tables and line arrays, and builds rangeLimit. No bytes are parsed until Decode
        /// runs.
        /// </summary>
        internal JpegDecoder(byte[] data, int colorTransform)
        {
            this.data = data;
            this.colorTransform = colorTransform;
            this.scanHasAllComponents = false;
            this.isProgressive = false;
            this.height = this.width = 0;
            this.mcuWidth = this.mcuHeight = 0;
            this.componentCount = 0;
            this.outputComponent = 0;
            this.outputColumn = this.outputRow = this.rowInMcuRow = 0;
            this.mcuRowLines[0] = new int[0x20][];
            this.mcuRowLines[1] = new int[0x20][];
            this.mcuRowLines[2] = new int[0x20][];
            this.mcuRowLines[3] = new int[0x20][];
            this.quantTables[0] = new short[0x40];
            this.quantTables[1] = new short[0x40];
            this.quantTables[2] = new short[0x40];
            this.quantTables[3] = new short[0x40];
            this.dcTables[0] = new HuffmanTable();
            this.dcTables[1] = new HuffmanTable();
            this.dcTables[2] = new HuffmanTable();
            this.dcTables[3] = new HuffmanTable();
            this.acTables[0] = new HuffmanTable();
            this.acTables[1] = new HuffmanTable();
            this.acTables[2] = new HuffmanTable();
            this.acTables[3] = new HuffmanTable();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 0x20; j++)
                {
                    this.mcuRowLines[i][j] = null;
                }
                this.componentPlanes[i] = null;
            }
            int num;
            // These three loops fill the low, middle and high thirds of rangeLimit.
            for (num = -256; num < 0; num++)
            {
                this.rangeLimit[0x100 + num] = 0;
            }
            for (num = 0; num < 0x100; num++)
            {
                this.rangeLimit[0x100 + num] = num;
            }
            for (num = 0x100; num < 0x200; num++)
            {
                this.rangeLimit[0x100 + num] = 0xff;
            }
        }

        internal int GetWidth()
        {
            return this.width;
        }

        internal int GetHeight()
        {
            return this.height;
        }

        internal int GetComponentCount()
        {
            return this.componentCount;
        }

        /// <summary>
        /// Parses the headers and prepares whichever path the image needs. On the buffered path it
        /// also decodes every scan and finishes the pixels before returning. On the streaming path
        /// it only allocates line buffers, and decoding happens inside ReadOutputSample.
        /// </summary>
        internal void Decode()
        {
            // All parse state is reset so that each call starts again from the first byte of the
            // input.
            this.position = 0;
            this.scanHasAllComponents = false;
            this.isProgressive = false;
            this.height = this.width = 0;
            this.componentCount = 0;
            this.quantTableCount = 0;
            this.dcTableCount = 0;
            this.acTableCount = 0;
            this.hasJfifMarker = false;
            this.hasAdobeMarker = false;
            this.restartInterval = 0;
            // ReadHeaders stops right after the first scan header. If it fails, outputRow is set
            // to height so that ReadOutputSample returns -1 at once.
            if (!this.ReadHeaders())
            {
                this.outputRow = this.height;
            }
            else
            {
                // With a single component the sampling factors are forced to 1, because
                // HasValidComponentParameters does not range-check them in that case. The MCU is
                // then one 8x8 block.
                if (this.componentCount == 1)
                {
                    this.frameComponents[0].VerticalSampling = this.frameComponents[0].HorizontalSampling = 1;
                }
                // The MCU spans the largest factor in each direction. For example, luma at 2x2
                // with both chroma components at 1x1 gives a 16x16 MCU.
                this.mcuWidth = this.frameComponents[0].HorizontalSampling;
                this.mcuHeight = this.frameComponents[0].VerticalSampling;
                for (int i = 1; i < this.componentCount; i++)
                {
                    if (this.frameComponents[i].HorizontalSampling > this.mcuWidth)
                    {
                        this.mcuWidth = this.frameComponents[i].HorizontalSampling;
                    }
                    if (this.frameComponents[i].VerticalSampling > this.mcuHeight)
                    {
                        this.mcuHeight = this.frameComponents[i].VerticalSampling;
                    }
                }
                this.mcuWidth *= 8;
                this.mcuHeight *= 8;
                // Automatic choice. With three components, a JFIF segment selects conversion,
                // three ids equal to the checked values leave samples as decoded, and anything
                // else converts. Every other component count leaves samples as decoded.
                // ReadHeaders has already run by this point, so an Adobe segment will have
                // replaced the -1 and this choice is skipped.
                if (this.colorTransform == -1)
                {
                    if (this.componentCount == 3)
                    {
                        if (this.hasJfifMarker)
                        {
                            this.colorTransform = 1;
                        }
                        else if ((this.frameComponents[0].Id == 0x52) && ((this.frameComponents[1].Id == 0x47) && (this.frameComponents[2].Id == 0x42)))
                        {
                            this.colorTransform = 0;
                        }
                        else
                        {
                            this.colorTransform = 1;
                        }
                    }
                    else
                    {
                        this.colorTransform = 0;
                    }
                }
                // Streaming path: only the first scan is decoded, and lazily. For example, width
                // 100 with mcuWidth 16 gives bufferWidth (100 + 15) / 16 * 16 = 112, leaving room
                // for the last partial MCU.
                if (!this.isProgressive && this.scanHasAllComponents)
                {
                    this.bufferWidth = (((this.width + this.mcuWidth) - 1) / this.mcuWidth) * this.mcuWidth;
                    for (int j = 0; j < this.componentCount; j++)
                    {
                        for (int k = 0; k < this.mcuHeight; k++)
                        {
                            this.mcuRowLines[j][k] = new int[this.bufferWidth];
                        }
                    }
                    this.outputComponent = 0;
                    this.outputColumn = 0;
                    this.outputRow = 0;
                    // Setting rowInMcuRow to mcuHeight makes the first ReadOutputSample call
                    // decode the first MCU row before it returns anything.
                    this.rowInMcuRow = this.mcuHeight;
                    this.nextRestartMarker = 0xd0;
                    this.ResetDecoderState();
                }
                else
                {
                    // Buffered path: the planes cover whole MCUs in both directions. For example,
                    // height 75 with mcuHeight 16 gives bufferHeight 80.
                    this.bufferWidth = (((this.width + this.mcuWidth) - 1) / this.mcuWidth) * this.mcuWidth;
                    this.bufferHeight = (((this.height + this.mcuHeight) - 1) / this.mcuHeight) * this.mcuHeight;
                    for (int j = 0; j < this.componentCount; j++)
                    {
                        // The planes are freshly allocated, so every coefficient starts at 0. The
                        // progressive decoder then adds bits onto these zeros scan after scan.
                        this.componentPlanes[j] = new int[this.bufferWidth * this.bufferHeight];
                    }
                    // Each pass decodes the scan whose header was just read, then reads headers up
                    // to the next scan. The loop ends when ReadHeaders meets the end-of-image
                    // marker, runs out of data, or fails on a segment.
                    do
                    {
                        this.nextRestartMarker = 0xd0;
                        this.ResetDecoderState();
                        this.DecodeScan();
                    }
                    while (this.ReadHeaders());
                    // Coefficients are dequantized and inverse-transformed only after every scan
                    // has contributed its bits.
                    this.TransformBufferedImage();
                    this.outputComponent = 0;
                    this.outputColumn = 0;
                    this.outputRow = 0;
                }
            }
        }

        /// <summary>
        /// Returns the next sample, or -1 when the image is exhausted. Samples come out interleaved
        /// per pixel, pixels left to right, rows top to bottom. For three components the calls
        /// return components 0, 1 and 2 of pixel (0,0), then of pixel (1,0), and so on. Padding
        /// columns beyond width are never returned.
        /// </summary>
        internal int ReadOutputSample()
        {
            if (this.outputRow >= this.height)
            {
                return -1;
            }
            int sample;
            if (!this.isProgressive && this.scanHasAllComponents)
            {
                // The current MCU row has been fully read out. The next one is decoded, and a
                // decoding failure ends all output.
                if (this.rowInMcuRow >= this.mcuHeight)
                {
                    if (!this.DecodeMcuRow())
                    {
                        this.outputRow = this.height;
                        return -1;
                    }
                    this.outputComponent = 0;
                    this.outputColumn = 0;
                    this.rowInMcuRow = 0;
                }
                sample = this.mcuRowLines[this.outputComponent][this.rowInMcuRow][this.outputColumn];
                if (++this.outputComponent == this.componentCount)
                {
                    this.outputComponent = 0;
                    if (++this.outputColumn == this.width)
                    {
                        this.outputColumn = 0;
                        this.outputRow++;
                        this.rowInMcuRow++;
                        // After the last image row the end-of-image marker is read, which leaves
                        // the input positioned after it.
                        if (this.outputRow == this.height)
                        {
                            this.ReadEndOfImage();
                        }
                    }
                }
                return sample;
            }
            // Buffered path: the planes already hold finished samples, addressed as row times
            // bufferWidth plus column.
            sample = this.componentPlanes[this.outputComponent][(this.outputRow * this.bufferWidth) + this.outputColumn];
            if (++this.outputComponent == this.componentCount)
            {
                this.outputComponent = 0;
                if (++this.outputColumn == this.width)
                {
                    this.outputColumn = 0;
                    this.outputRow++;
                }
            }
            return sample;
        }

        /// <summary>
        /// Called at the start of each scan and after each restart marker. Setting bitsLeft to 0
        /// drops the unread bits of the current byte, so decoding resumes on a byte boundary. It
        /// also reloads the restart countdown, zeroes every DC predictor so that DC differences
        /// start again from zero, and ends any end-of-band run.
        /// </summary>
        private void ResetDecoderState()
        {
            this.bitsLeft = 0;
            this.mcusUntilRestart = this.restartInterval;
            for (int i = 0; i < this.componentCount; i++)
            {
                this.frameComponents[i].DcPredictor = 0;
            }
            this.endOfBandRun = 0;
        }

        /// <summary>
        /// Decodes one row of MCUs across the image into mcuRowLines, color-converting each MCU
        /// once all its components are in. Returns false when a restart marker does not match or a
        /// block cannot be decoded. The two 64-entry arrays are scratch space reused for every
        /// block.
        /// </summary>
        private bool DecodeMcuRow()
        {
            int[] coefficients = new int[0x40];
            int[] samples = new int[0x40];
            int column = 0;
            while (column < this.width)
            {
                // When the countdown reaches 0, the expected restart marker must come next in the
                // stream before this MCU is decoded.
                if ((this.restartInterval > 0) && (this.mcusUntilRestart == 0))
                {
                    if (this.ReadMarker() != this.nextRestartMarker)
                    {
                        return false;
                    }
                    if (++this.nextRestartMarker == 0xd8)
                    {
                        this.nextRestartMarker = 0xd0;
                    }
                    this.ResetDecoderState();
                }
                // Each component contributes a grid of blocks covering the MCU. In the 4:2:0
                // example, luma has blockWidth 8 and scale 1 and gives four blocks. Each chroma
                // component has blockWidth 16 and scale 2 and gives one block, spread over the
                // whole 16x16 area.
                for (int component = 0; component < this.componentCount; component++)
                {
                    int horizontalSampling = this.frameComponents[component].HorizontalSampling;
                    int verticalSampling = this.frameComponents[component].VerticalSampling;
                    int blockWidth = this.mcuWidth / horizontalSampling;
                    int blockHeight = this.mcuHeight / verticalSampling;
                    int scaleX = blockWidth / 8;
                    int scaleY = blockHeight / 8;
                    for (int y = 0; y < this.mcuHeight; y += blockHeight)
                    {
                        for (int x = 0; x < this.mcuWidth; x += blockWidth)
                        {
                            // The DC predictor is passed by reference, so DC differences
                            // accumulate across this component's blocks until the next reset.
                            if (!this.DecodeBaselineBlock(this.dcTables[this.scan.DcTableIndexes[component]], this.acTables[this.scan.AcTableIndexes[component]], ref this.frameComponents[component].DcPredictor, coefficients))
                            {
                                return false;
                            }
                            this.InverseDct(this.quantTables[this.frameComponents[component].QuantTableIndex], coefficients, samples);
                            // Unscaled block: each of its eight rows is copied as eight samples
                            // straight into one line.
                            if ((scaleX == 1) && (scaleY == 1))
                            {
                                int offset = 0;
                                for (int row = 0; row < 8; row++)
                                {
                                    int[] line = this.mcuRowLines[component][y + row];
                                    Array.Copy(samples, offset, line, column + x, 8);
                                    offset += 8;
                                }
                            }
                            else if ((scaleX == 2) && (scaleY == 2))
                            {
                                int offset = 0;
                                int start = column + x;
                                for (int row = 0; row < 0x10; row += 2)
                                {
                                    int[] upper = this.mcuRowLines[component][y + row];
                                    int[] lower = this.mcuRowLines[component][(y + row) + 1];
                                    upper[start] = upper[start + 1] = lower[start] = lower[start + 1] = samples[offset];
                                    upper[start + 2] = upper[start + 3] = lower[start + 2] = lower[start + 3] = samples[offset + 1];
                                    upper[start + 4] = upper[start + 5] = lower[start + 4] = lower[start + 5] = samples[offset + 2];
                                    upper[start + 6] = upper[start + 7] = lower[start + 6] = lower[start + 7] = samples[offset + 3];
                                    upper[start + 8] = upper[start + 9] = lower[start + 8] = lower[start + 9] = samples[offset + 4];
                                    upper[start + 10] = upper[start + 11] = lower[start + 10] = lower[start + 11] = samples[offset + 5];
                                    upper[start + 12] = upper[start + 13] = lower[start + 12] = lower[start + 13] = samples[offset + 6];
                                    upper[start + 14] = upper[start + 15] = lower[start + 14] = lower[start + 15] = samples[offset + 7];
                                    offset += 8;
                                }
                            }
                            else
                            {
                                // Any other factor pair, for example scaleX 4 and scaleY 1: each
                                // sample is written scaleX times across and scaleY times down.
                                int offset = 0;
                                int rowOffset = 0;
                                for (int row = 0; row < 8; row++)
                                {
                                    int columnOffset = 0;
                                    for (int col = 0; col < 8; col++)
                                    {
                                        for (int dy = 0; dy < scaleY; dy++)
                                        {
                                            for (int dx = 0; dx < scaleX; dx++)
                                            {
                                                this.mcuRowLines[component][(y + rowOffset) + dy][((column + x) + columnOffset) + dx] = samples[offset];
                                            }
                                        }
                                        offset++;
                                        columnOffset += scaleX;
                                    }
                                    rowOffset += scaleY;
                                }
                            }
                        }
                    }
                }
                // One MCU has been finished, so the restart countdown drops by one.
                this.mcusUntilRestart--;
                // YCbCr to RGB in 16.16 fixed point; adding 0x8000 rounds before the shift, and
                // rangeLimit clamps the result. Example: luma 100 with both chroma samples at 128
                // gives cb = cr = 0, so red, green and blue are all (100 << 16 + 0x8000) >> 16 =
                // 100.
                if (this.colorTransform != 0)
                {
                    if (this.componentCount == 3)
                    {
                        for (int row = 0; row < this.mcuHeight; row++)
                        {
                            for (int col = 0; col < this.mcuWidth; col++)
                            {
                                int luma = this.mcuRowLines[0][row][column + col];
                                int cb = this.mcuRowLines[1][row][column + col] - 0x80;
                                int cr = this.mcuRowLines[2][row][column + col] - 0x80;
                                int red = (((luma << 16) + (0x166e9 * cr)) + 0x8000) >> 0x10;
                                this.mcuRowLines[0][row][column + col] = this.rangeLimit[0x100 + red];
                                int green = ((((luma << 16) - (0x5819 * cb)) - (0xb6d2 * cr)) + 0x8000) >> 0x10;
                                this.mcuRowLines[1][row][column + col] = this.rangeLimit[0x100 + green];
                                int blue = (((luma << 16) + (0x1c5a2 * cb)) + 0x8000) >> 0x10;
                                this.mcuRowLines[2][row][column + col] = this.rangeLimit[0x100 + blue];
                            }
                        }
                    }
                    else if (this.componentCount == 4)
                    {
                        // Same conversion for four components, but each result is subtracted from
                        // 255 and the fourth plane is left as decoded. With the gray example
                        // above, each of the first three planes ends up at 155.
                        for (int row = 0; row < this.mcuHeight; row++)
                        {
                            for (int col = 0; col < this.mcuWidth; col++)
                            {
                                int luma = this.mcuRowLines[0][row][column + col];
                                int cb = this.mcuRowLines[1][row][column + col] - 0x80;
                                int cr = this.mcuRowLines[2][row][column + col] - 0x80;
                                int red = (((luma << 16) + (0x166e9 * cr)) + 0x8000) >> 0x10;
                                this.mcuRowLines[0][row][column + col] = 0xff - this.rangeLimit[0x100 + red];
                                int green = ((((luma << 16) - (0x5819 * cb)) - (0xb6d2 * cr)) + 0x8000) >> 0x10;
                                this.mcuRowLines[1][row][column + col] = 0xff - this.rangeLimit[0x100 + green];
                                int blue = (((luma << 16) + (0x1c5a2 * cb)) + 0x8000) >> 0x10;
                                this.mcuRowLines[2][row][column + col] = 0xff - this.rangeLimit[0x100 + blue];
                            }
                        }
                    }
                }
                // The MCU loop runs while column is below width, so the last MCU may extend into
                // the padding up to bufferWidth.
                column += this.mcuWidth;
            }
            return true;
        }

        /// <summary>
        /// Decodes one scan into componentPlanes. Progressive blocks add bits to the coefficients
        /// already stored, while baseline blocks replace them. On a bad restart marker or a failed
        /// block it returns early and leaves the remaining blocks untouched.
        /// </summary>
        private void DecodeScan()
        {
            int[] coefficients = new int[0x40];
            int unitWidth;
            int unitHeight;
            // A scan with one component codes that component's blocks one by one, so a unit is one
            // block of it. For example, a chroma component at half resolution gives a 16x16 unit,
            // and luma at 2x2 gives 8x8. Interleaved scans use the full MCU.
            if (this.scan.ComponentCount == 1)
            {
                int first;
                for (first = 0; first < this.componentCount; first++)
                {
                    if (this.scan.IsInScan[first])
                    {
                        break;
                    }
                }
                unitWidth = this.mcuWidth / this.frameComponents[first].HorizontalSampling;
                unitHeight = this.mcuHeight / this.frameComponents[first].VerticalSampling;
            }
            else
            {
                unitWidth = this.mcuWidth;
                unitHeight = this.mcuHeight;
            }
            // The loops visit only units that start inside the image, not units that lie entirely
            // in the padding.
            int top = 0;
            while (top < this.height)
            {
                for (int left = 0; left < this.width; left += unitWidth)
                {
                    if ((this.restartInterval > 0) && (this.mcusUntilRestart == 0))
                    {
                        if (this.ReadMarker() != this.nextRestartMarker)
                        {
                            return;
                        }
                        if (++this.nextRestartMarker == 0xd8)
                        {
                            this.nextRestartMarker = 0xd0;
                        }
                        this.ResetDecoderState();
                    }
                    for (int component = 0; component < this.componentCount; component++)
                    {
                        if (!this.scan.IsInScan[component])
                        {
                            continue;
                        }
                        int blockWidth = this.mcuWidth / this.frameComponents[component].HorizontalSampling;
                        int blockHeight = this.mcuHeight / this.frameComponents[component].VerticalSampling;
                        // A vertically scaled block keeps its coefficient rows scaleY lines apart,
                        // so the rows stay inside the block's own area.
                        int scaleY = blockHeight / 8;
                        for (int y = 0; y < unitHeight; y += blockHeight)
                        {
                            for (int x = 0; x < unitWidth; x += blockWidth)
                            {
                                // Stored layout: a block's 64 coefficients start at its top-left
                                // position as 8 rows of 8 contiguous ints, with rows bufferWidth *
                                // scaleY apart. Because blocks are at least 8 wide and 8 * scaleY
                                // tall, blocks never overlap. TransformBufferedImage reads them
                                // back with exactly this layout.
                                int[] plane = this.componentPlanes[component];
                                int offset = ((top + y) * this.bufferWidth) + (left + x);
                                int row = 0;
                                int index = 0;
                                while (row < 8)
                                {
                                    Array.Copy(plane, offset, coefficients, index, 8);
                                    offset += this.bufferWidth * scaleY;
                                    row++;
                                    index += 8;
                                }
                                bool decoded;
                                if (this.isProgressive)
                                {
                                    decoded = this.DecodeProgressiveBlock(this.dcTables[this.scan.DcTableIndexes[component]], this.acTables[this.scan.AcTableIndexes[component]], ref this.frameComponents[component].DcPredictor, coefficients);
                                }
                                else
                                {
                                    decoded = this.DecodeBaselineBlock(this.dcTables[this.scan.DcTableIndexes[component]], this.acTables[this.scan.AcTableIndexes[component]], ref this.frameComponents[component].DcPredictor, coefficients);
                                }
                                // On failure the rest of the scan is abandoned. Decode then looks
                                // for the next scan header.
                                if (!decoded)
                                {
                                    return;
                                }
                                // The updated coefficients are written back to the same positions
                                // they were read from.
                                offset = ((top + y) * this.bufferWidth) + (left + x);
                                row = 0;
                                index = 0;
                                while (row < 8)
                                {
                                    Array.Copy(coefficients, index, plane, offset, 8);
                                    offset += this.bufferWidth * scaleY;
                                    row++;
                                    index += 8;
                                }
                            }
                        }
                    }
                    // Each unit counts as one MCU toward the restart interval.
                    this.mcusUntilRestart--;
                }
                top += unitHeight;
            }
        }

        /// <summary>
        /// Decodes one baseline block into block in row-major order: a DC difference added to the
        /// predictor, then run-length-coded AC coefficients. Returns false when a Huffman symbol or
        /// value bits cannot be read. 0x270f is the failure value; no real symbol takes it, since
        /// symbols are bytes.
        /// </summary>
        private bool DecodeBaselineBlock(HuffmanTable dcTable, HuffmanTable acTable, ref int predictor, int[] block)
        {
            // The DC symbol is the number of value bits that follow; 0 means a difference of 0.
            int size = this.DecodeHuffman(dcTable);
            if (size == 0x270f)
            {
                return false;
            }
            int value = 0;
            if (size > 0)
            {
                value = this.ReceiveExtend(size);
                if (value == 0x270f)
                {
                    return false;
                }
            }
            // Example: predictor 50 and difference -3 store 47, and the predictor stays at 47 for
            // the next block of this component.
            block[0] = (predictor += value);
            int index = 1;
            // AC entries are cleared first, because only the nonzero ones are coded.
            while (index < 0x40)
            {
                block[index] = 0;
                index++;
            }
            index = 1;
            while (index < 0x40)
            {
                int run = 0;
                int symbol = this.DecodeHuffman(acTable);
                // Each 0xf0 symbol stands for 16 zeros. Up to three are gathered into run before a
                // symbol is used as-is.
                while ((symbol == 0xf0) && (run < 0x30))
                {
                    run += 0x10;
                    symbol = this.DecodeHuffman(acTable);
                }
                if (symbol == 0x270f)
                {
                    return false;
                }
                // Symbol 0 ends the block and leaves the rest zero. Otherwise the high nibble is a
                // zero run and the low nibble the value size. Example: 0x32 skips 3 zeros and
                // reads 2 bits; the bits 01 decode to -2, which is stored at zigZag[index + 3].
                if (symbol != 0)
                {
                    run += (symbol >> 4) & 15;
                    size = symbol & 15;
                    value = this.ReceiveExtend(size);
                    if (value == 0x270f)
                    {
                        return false;
                    }
                    // A run that reaches position 64 or beyond ends the block.
                    index += run;
                    if (index < 0x40)
                    {
                        int coefficient = zigZag[index++];
                        block[coefficient] = value;
                        continue;
                    }
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// Adds one block's share of a progressive scan to the coefficients already in block. It
        /// handles the first DC pass, DC refinement, and the AC band from SpectralStart to
        /// SpectralEnd, for both first and refining passes. Returns false when bits or symbols run
        /// out.
        /// </summary>
        private bool DecodeProgressiveBlock(HuffmanTable dcTable, HuffmanTable acTable, ref int predictor, int[] block)
        {
            int index = this.scan.SpectralStart;
            if (index == 0)
            {
                // First DC pass: the predicted value is shifted left by SuccessiveLow. Example: if
                // the predictor becomes 10 with SuccessiveLow 1, then 20 is added to block[0].
                if (this.scan.SuccessiveHigh == 0)
                {
                    int size = this.DecodeHuffman(dcTable);
                    if (size == 0x270f)
                    {
                        return false;
                    }
                    int difference = 0;
                    if (size > 0)
                    {
                        difference = this.ReceiveExtend(size);
                        if (difference == 0x270f)
                        {
                            return false;
                        }
                    }
                    block[0] += (predictor += difference) << this.scan.SuccessiveLow;
                }
                else
                {
                    // DC refinement adds one more bit at position SuccessiveLow.
                    int bit = this.ReadBit();
                    if (bit == -1)
                    {
                        return false;
                    }
                    block[0] += bit << this.scan.SuccessiveLow;
                }
                index++;
            }
            // A scan that stops at position 0 carries DC only, so there is no AC band to decode.
            if (this.scan.SpectralEnd == 0)
            {
                return true;
            }
            // Inside an end-of-band run, this block only gets one correction bit for each nonzero
            // coefficient in the band, and then the run shrinks by one.
            if (this.endOfBandRun > 0)
            {
                while (index <= this.scan.SpectralEnd)
                {
                    int coefficient = zigZag[index++];
                    if (block[coefficient] != 0)
                    {
                        int bit = this.ReadBit();
                        if (bit == -1)
                        {
                            return false;
                        }
                        if (bit != 0)
                        {
                            // A set correction bit moves the value one step of 1 << SuccessiveLow
                            // further from zero. Example: -4 with SuccessiveLow 1 becomes -6.
                            block[coefficient] += block[coefficient] < 0 ? -(1 << this.scan.SuccessiveLow) : 1 << this.scan.SuccessiveLow;
                        }
                    }
                }
                this.endOfBandRun--;
                return true;
            }
            // Correction bits are read only at coefficients that are already nonzero. In a band
            // that still holds only zeros, as it does before its first scan, none are read, so the
            // same loop serves both first and refining passes.
            while (index <= this.scan.SpectralEnd)
            {
                int coefficient;
                int bit;
                int symbol = this.DecodeHuffman(acTable);
                if (symbol == 0x270f)
                {
                    return false;
                }
                // 0xf0 passes 16 zero positions, reading a correction bit at each nonzero
                // coefficient met along the way.
                if (symbol == 0xf0)
                {
                    int zeros = 0;
                    while (zeros < 0x10)
                    {
                        coefficient = zigZag[index++];
                        if (block[coefficient] == 0)
                        {
                            zeros++;
                            continue;
                        }
                        bit = this.ReadBit();
                        if (bit == -1)
                        {
                            return false;
                        }
                        if (bit != 0)
                        {
                            block[coefficient] += block[coefficient] < 0 ? -(1 << this.scan.SuccessiveLow) : 1 << this.scan.SuccessiveLow;
                        }
                    }
                    continue;
                }
                // Nonzero size: run + 1 zero positions are passed, skipping (and refining) nonzero
                // ones, and the new value lands on the last of them. Example: run 2 stores the
                // value at the third zero position reached.
                if ((symbol & 15) != 0)
                {
                    int run = (symbol >> 4) & 15;
                    int size = symbol & 15;
                    int value = this.ReceiveExtend(size);
                    if (value == 0x270f)
                    {
                        return false;
                    }
                    coefficient = 0;
                    for (int skipped = 0; skipped <= run; skipped++)
                    {
                        for (coefficient = zigZag[index++]; block[coefficient] != 0; coefficient = zigZag[index++])
                        {
                            bit = this.ReadBit();
                            if (bit == -1)
                            {
                                return false;
                            }
                            if (bit != 0)
                            {
                                block[coefficient] += block[coefficient] < 0 ? -(1 << this.scan.SuccessiveLow) : 1 << this.scan.SuccessiveLow;
                            }
                        }
                    }
                    block[coefficient] = value << this.scan.SuccessiveLow;
                    continue;
                }
                // Any other symbol starts an end-of-band run, whose length is high-nibble extra
                // bits plus 1 << runBits. Example: 0x20 with bits 11 gives 3 + 4 = 7: this block
                // is refined and six further blocks follow in the run.
                int runBits = symbol >> 4;
                this.endOfBandRun = 0;
                for (int i = 0; i < runBits; i++)
                {
                    bit = this.ReadBit();
                    if (bit == -1)
                    {
                        return false;
                    }
                    this.endOfBandRun = (this.endOfBandRun << 1) | bit;
                }
                this.endOfBandRun += 1 << runBits;
                while (index <= this.scan.SpectralEnd)
                {
                    coefficient = zigZag[index++];
                    if (block[coefficient] != 0)
                    {
                        bit = this.ReadBit();
                        if (bit == -1)
                        {
                            return false;
                        }
                        if (bit != 0)
                        {
                            block[coefficient] += block[coefficient] < 0 ? -(1 << this.scan.SuccessiveLow) : 1 << this.scan.SuccessiveLow;
                        }
                    }
                }
                this.endOfBandRun--;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Turns the stored coefficients into pixels, MCU by MCU. For each block it reads the
        /// coefficients out, inverse-transforms them and writes replicated samples back over the
        /// same area. Every component of an MCU is finished before color conversion, so the planes
        /// hold pixels at the same positions when they are combined.
        /// </summary>
        private void TransformBufferedImage()
        {
            int[] coefficients = new int[0x40];
            int[] samples = new int[0x40];
            for (int top = 0; top < this.bufferHeight; top += this.mcuHeight)
            {
                for (int left = 0; left < this.bufferWidth; left += this.mcuWidth)
                {
                    for (int component = 0; component < this.componentCount; component++)
                    {
                        // The same quantization table serves every block of this component.
                        short[] quantTable = this.quantTables[this.frameComponents[component].QuantTableIndex];
                        int horizontalSampling = this.frameComponents[component].HorizontalSampling;
                        int verticalSampling = this.frameComponents[component].VerticalSampling;
                        int blockWidth = this.mcuWidth / horizontalSampling;
                        int blockHeight = this.mcuHeight / verticalSampling;
                        int scaleX = blockWidth / 8;
                        int scaleY = blockHeight / 8;
                        for (int y = 0; y < this.mcuHeight; y += blockHeight)
                        {
                            for (int x = 0; x < this.mcuWidth; x += blockWidth)
                            {
                                int[] plane = this.componentPlanes[component];
                                int offset = ((top + y) * this.bufferWidth) + (left + x);
                                int row = 0;
                                int index = 0;
                                while (row < 8)
                                {
                                    Array.Copy(plane, offset, coefficients, index, 8);
                                    offset += this.bufferWidth * scaleY;
                                    row++;
                                    index += 8;
                                }
                                this.InverseDct(quantTable, coefficients, samples);
                                offset = ((top + y) * this.bufferWidth) + (left + x);
                                // The same three replication cases as in DecodeMcuRow, here
                                // writing into the plane. This block's coefficients were already
                                // copied out, so they can be overwritten. The & 0xff keeps each
                                // sample to one byte.
                                if ((scaleX == 1) && (scaleY == 1))
                                {
                                    row = 0;
                                    index = 0;
                                    while (row < 8)
                                    {
                                        plane[offset] = samples[index] & 0xff;
                                        plane[offset + 1] = samples[index + 1] & 0xff;
                                        plane[offset + 2] = samples[index + 2] & 0xff;
                                        plane[offset + 3] = samples[index + 3] & 0xff;
                                        plane[offset + 4] = samples[index + 4] & 0xff;
                                        plane[offset + 5] = samples[index + 5] & 0xff;
                                        plane[offset + 6] = samples[index + 6] & 0xff;
                                        plane[offset + 7] = samples[index + 7] & 0xff;
                                        offset += this.bufferWidth;
                                        row++;
                                        index += 8;
                                    }
                                    continue;
                                }
                                if ((scaleX == 2) && (scaleY == 2))
                                {
                                    int lowerOffset = offset + this.bufferWidth;
                                    row = 0;
                                    index = 0;
                                    while (row < 0x10)
                                    {
                                        plane[offset] = plane[offset + 1] = plane[lowerOffset] = plane[lowerOffset + 1] = samples[index] & 0xff;
                                        plane[offset + 2] = plane[offset + 3] = plane[lowerOffset + 2] = plane[lowerOffset + 3] = samples[index + 1] & 0xff;
                                        plane[offset + 4] = plane[offset + 5] = plane[lowerOffset + 4] = plane[lowerOffset + 5] = samples[index + 2] & 0xff;
                                        plane[offset + 6] = plane[offset + 7] = plane[lowerOffset + 6] = plane[lowerOffset + 7] = samples[index + 3] & 0xff;
                                        plane[offset + 8] = plane[offset + 9] = plane[lowerOffset + 8] = plane[lowerOffset + 9] = samples[index + 4] & 0xff;
                                        plane[offset + 10] = plane[offset + 11] = plane[lowerOffset + 10] = plane[lowerOffset + 11] = samples[index + 5] & 0xff;
                                        plane[offset + 12] = plane[offset + 13] = plane[lowerOffset + 12] = plane[lowerOffset + 13] = samples[index + 6] & 0xff;
                                        plane[offset + 14] = plane[offset + 15] = plane[lowerOffset + 14] = plane[lowerOffset + 15] = samples[index + 7] & 0xff;
                                        offset += this.bufferWidth * 2;
                                        lowerOffset += this.bufferWidth * 2;
                                        row += 2;
                                        index += 8;
                                    }
                                    continue;
                                }
                                index = 0;
                                for (row = 0; row < 8; row++)
                                {
                                    int columnOffset = 0;
                                    for (int col = 0; col < 8; col++)
                                    {
                                        int target = offset + columnOffset;
                                        for (int dy = 0; dy < scaleY; dy++)
                                        {
                                            for (int dx = 0; dx < scaleX; dx++)
                                            {
                                                plane[target + dx] = samples[index] & 0xff;
                                            }
                                            target += this.bufferWidth;
                                        }
                                        index++;
                                        columnOffset += scaleX;
                                    }
                                    offset += this.bufferWidth * scaleY;
                                }
                            }
                        }
                    }
                    // Same fixed-point conversion as in DecodeMcuRow. The three offsets move
                    // together along one line of the current MCU.
                    if (this.colorTransform != 0)
                    {
                        if (this.componentCount == 3)
                        {
                            for (int y = 0; y < this.mcuHeight; y++)
                            {
                                int[] first = this.componentPlanes[0];
                                int firstOffset = ((top + y) * this.bufferWidth) + left;
                                int[] second = this.componentPlanes[1];
                                int secondOffset = ((top + y) * this.bufferWidth) + left;
                                int[] third = this.componentPlanes[2];
                                int thirdOffset = ((top + y) * this.bufferWidth) + left;
                                for (int x = 0; x < this.mcuWidth; x++)
                                {
                                    int luma = first[firstOffset];
                                    int cb = second[secondOffset] - 0x80;
                                    int cr = third[thirdOffset] - 0x80;
                                    int red = (((luma << 16) + (0x166e9 * cr)) + 0x8000) >> 0x10;
                                    first[firstOffset++] = this.rangeLimit[0x100 + red];
                                    int green = ((((luma << 16) - (0x5819 * cb)) - (0xb6d2 * cr)) + 0x8000) >> 0x10;
                                    second[secondOffset++] = this.rangeLimit[0x100 + green];
                                    int blue = (((luma << 16) + (0x1c5a2 * cb)) + 0x8000) >> 0x10;
                                    third[thirdOffset++] = this.rangeLimit[0x100 + blue];
                                }
                            }
                        }
                        else if (this.componentCount == 4)
                        {
                            // Four components: the first three planes get inverted RGB and the
                            // fourth keeps its decoded samples.
                            for (int y = 0; y < this.mcuHeight; y++)
                            {
                                int[] first = this.componentPlanes[0];
                                int firstOffset = ((top + y) * this.bufferWidth) + left;
                                int[] second = this.componentPlanes[1];
                                int secondOffset = ((top + y) * this.bufferWidth) + left;
                                int[] third = this.componentPlanes[2];
                                int thirdOffset = ((top + y) * this.bufferWidth) + left;
                                for (int x = 0; x < this.mcuWidth; x++)
                                {
                                    int luma = first[firstOffset];
                                    int cb = second[secondOffset] - 0x80;
                                    int cr = third[thirdOffset] - 0x80;
                                    int red = (((luma << 16) + (0x166e9 * cr)) + 0x8000) >> 0x10;
                                    first[firstOffset++] = 0xff - this.rangeLimit[0x100 + red];
                                    int green = ((((luma << 16) - (0x5819 * cb)) - (0xb6d2 * cr)) + 0x8000) >> 0x10;
                                    second[secondOffset++] = 0xff - this.rangeLimit[0x100 + green];
                                    int blue = (((luma << 16) + (0x1c5a2 * cb)) + 0x8000) >> 0x10;
                                    third[thirdOffset++] = 0xff - this.rangeLimit[0x100 + blue];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dequantizes block in place, which changes the caller's array, then runs a fixed-point
        /// separable 8x8 inverse DCT: every row first, then every column. Finally it scales down,
        /// level-shifts and clamps into output. Both quantTable and block must be in row-major
        /// order.
        /// </summary>
        private void InverseDct(short[] quantTable, int[] block, int[] output)
        {
            int index = 0;
            while (index < 0x40)
            {
                block[index] *= quantTable[index];
                index++;
            }
            index = 0;
            while (index < 0x40)
            {
                // When a row's seven AC terms are zero, all eight outputs equal the scaled DC. The
                // shift of 10 matches the full path, where the multiply is shifted by 8 and then
                // halved twice with rounding.
                if ((block[index + 1] == 0) && (block[index + 2] == 0) && (block[index + 3] == 0) && (block[index + 4] == 0) && (block[index + 5] == 0) && (block[index + 6] == 0) && (block[index + 7] == 0))
                {
                    int dc = ((0x169d * block[index]) + 0x200) >> 10;
                    block[index] = dc;
                    block[index + 1] = dc;
                    block[index + 2] = dc;
                    block[index + 3] = dc;
                    block[index + 4] = dc;
                    block[index + 5] = dc;
                    block[index + 6] = dc;
                    block[index + 7] = dc;
                }
                else
                {
                    // Full row transform: even-indexed and odd-indexed inputs are combined through
                    // butterflies and fixed-point rotations. Each ((a + b + 1) >> 1) is a rounded
                    // halving.
                    int even0 = ((0x169d * block[index]) + 0x80) >> 8;
                    int even1 = ((0x169d * block[index + 4]) + 0x80) >> 8;
                    int even2 = block[index + 2];
                    int even3 = block[index + 6];
                    int odd0 = ((0xb50 * (block[index + 1] - block[index + 7])) + 0x80) >> 8;
                    int odd3 = ((0xb50 * (block[index + 1] + block[index + 7])) + 0x80) >> 8;
                    int odd1 = block[index + 3] << 4;
                    int odd2 = block[index + 5] << 4;
                    int temp = ((even0 - even1) + 1) >> 1;
                    even0 = ((even0 + even1) + 1) >> 1;
                    even1 = temp;
                    temp = ((even2 * 0xec8) + (even3 * 0x61f) + 0x80) >> 8;
                    even2 = ((even2 * 0x61f) - (even3 * 0xec8) + 0x80) >> 8;
                    even3 = temp;
                    temp = ((odd0 - odd2) + 1) >> 1;
                    odd0 = ((odd0 + odd2) + 1) >> 1;
                    odd2 = temp;
                    temp = ((odd3 + odd1) + 1) >> 1;
                    odd1 = ((odd3 - odd1) + 1) >> 1;
                    odd3 = temp;
                    temp = ((even0 - even3) + 1) >> 1;
                    even0 = ((even0 + even3) + 1) >> 1;
                    even3 = temp;
                    temp = ((even1 - even2) + 1) >> 1;
                    even1 = ((even1 + even2) + 1) >> 1;
                    even2 = temp;
                    temp = ((odd0 * 0x8ec) + (odd3 * 0xd3e) + 0x800) >> 12;
                    odd0 = ((odd0 * 0xd3e) - (odd3 * 0x8ec) + 0x800) >> 12;
                    odd3 = temp;
                    temp = ((odd1 * 0x31f) + (odd2 * 0xfb1) + 0x800) >> 12;
                    odd1 = ((odd1 * 0xfb1) - (odd2 * 0x31f) + 0x800) >> 12;
                    odd2 = temp;
                    block[index] = even0 + odd3;
                    block[index + 7] = even0 - odd3;
                    block[index + 1] = even1 + odd2;
                    block[index + 6] = even1 - odd2;
                    block[index + 2] = even2 + odd1;
                    block[index + 5] = even2 - odd1;
                    block[index + 3] = even3 + odd0;
                    block[index + 4] = even3 - odd0;
                }
                index += 8;
            }
            index = 0;
            while (index < 8)
            {
                // Column shortcut: a shift of 14 matches the full column path, which shifts by 12
                // and then halves twice.
                if ((block[index + 8] == 0) && (block[index + 0x10] == 0) && (block[index + 0x18] == 0) && (block[index + 0x20] == 0) && (block[index + 0x28] == 0) && (block[index + 0x30] == 0) && (block[index + 0x38] == 0))
                {
                    int dc = ((0x169d * block[index]) + 0x2000) >> 14;
                    block[index] = dc;
                    block[index + 8] = dc;
                    block[index + 0x10] = dc;
                    block[index + 0x18] = dc;
                    block[index + 0x20] = dc;
                    block[index + 0x28] = dc;
                    block[index + 0x30] = dc;
                    block[index + 0x38] = dc;
                }
                else
                {
                    int even0 = ((0x169d * block[index]) + 0x800) >> 12;
                    int even1 = ((0x169d * block[index + 0x20]) + 0x800) >> 12;
                    int even2 = block[index + 0x10];
                    int even3 = block[index + 0x30];
                    int odd0 = ((0xb50 * (block[index + 8] - block[index + 0x38])) + 0x800) >> 12;
                    int odd3 = ((0xb50 * (block[index + 8] + block[index + 0x38])) + 0x800) >> 12;
                    int odd1 = block[index + 0x18];
                    int odd2 = block[index + 0x28];
                    int temp = ((even0 - even1) + 1) >> 1;
                    even0 = ((even0 + even1) + 1) >> 1;
                    even1 = temp;
                    temp = ((even2 * 0xec8) + (even3 * 0x61f) + 0x800) >> 12;
                    even2 = ((even2 * 0x61f) - (even3 * 0xec8) + 0x800) >> 12;
                    even3 = temp;
                    temp = ((odd0 - odd2) + 1) >> 1;
                    odd0 = ((odd0 + odd2) + 1) >> 1;
                    odd2 = temp;
                    temp = ((odd3 + odd1) + 1) >> 1;
                    odd1 = ((odd3 - odd1) + 1) >> 1;
                    odd3 = temp;
                    temp = ((even0 - even3) + 1) >> 1;
                    even0 = ((even0 + even3) + 1) >> 1;
                    even3 = temp;
                    temp = ((even1 - even2) + 1) >> 1;
                    even1 = ((even1 + even2) + 1) >> 1;
                    even2 = temp;
                    temp = ((odd0 * 0x8ec) + (odd3 * 0xd3e) + 0x800) >> 12;
                    odd0 = ((odd0 * 0xd3e) - (odd3 * 0x8ec) + 0x800) >> 12;
                    odd3 = temp;
                    temp = ((odd1 * 0x31f) + (odd2 * 0xfb1) + 0x800) >> 12;
                    odd1 = ((odd1 * 0xfb1) - (odd2 * 0x31f) + 0x800) >> 12;
                    odd2 = temp;
                    block[index] = even0 + odd3;
                    block[index + 0x38] = even0 - odd3;
                    block[index + 8] = even1 + odd2;
                    block[index + 0x30] = even1 - odd2;
                    block[index + 0x10] = even2 + odd1;
                    block[index + 0x28] = even2 - odd1;
                    block[index + 0x18] = even3 + odd0;
                    block[index + 0x20] = even3 - odd0;
                }
                index++;
            }
            index = 0;
            while (index < 0x40)
            {
                // (v + 8) >> 4 removes the last four fractional bits with rounding. The 0x180 base
                // is 0x100 plus 128, so the lookup also adds the level shift of 128 and clamps.
                // Examples: v = 0 gives 128; v = 160 gives 10, then 138; v = 2100 gives 131,
                // clamped to 255.
                output[index] = this.rangeLimit[0x180 + ((block[index] + 8) >> 4)];
                index++;
            }
        }

        /// <summary>
        /// Canonical Huffman decoding, one bit at a time. A code of length n matches when it minus
        /// the first n-bit code is below the number of n-bit codes. The symbol is then found in
        /// Lookup from where that length's symbols begin. Example with no 1-bit codes and three
        /// 2-bit codes: bits 0 then 1 give code 1 at length 2, which returns Lookup[1].
        /// </summary>
        private int DecodeHuffman(HuffmanTable table)
        {
            short code = 0;
            int length = 0;
            int bit;
            while ((bit = this.ReadBit()) != -1)
            {
                code = (short)((code << 1) + bit);
                length++;
                if (code - table.CodeStarts[length] < table.ValueOffsets[length])
                {
                    code = (short)(code - table.CodeStarts[length]);
                    return table.Lookup[table.CodeLimits[length] + code];
                }
                // No code is longer than 16 bits, so reaching 16 without a match is a failure.
                if (length >= 0x10)
                {
                    return 0x270f;
                }
            }
            // Running out of data, or reaching a marker, also returns the failure value.
            return 0x270f;
        }

        /// <summary>
        /// Reads bitCount bits as an unsigned number and maps values in the lower half to
        /// negatives. Example with 3 bits: 110 gives 6, and 010 gives 2 - 7 = -5. Returns 0x270f
        /// when bits run out.
        /// </summary>
        private int ReceiveExtend(int bitCount)
        {
            int value = 0;
            for (int i = 0; i < bitCount; i++)
            {
                int bit = this.ReadBit();
                if (bit == -1)
                {
                    return 0x270f;
                }
                value = (value << 1) + bit;
            }
            if (value < (1 << (bitCount - 1)))
            {
                value -= (1 << bitCount) - 1;
            }
            return value;
        }

        /// <summary>
        /// Returns the next entropy-coded bit, most significant first, or -1 at the end of the data
        /// or at a marker. A marker byte found here is consumed.
        /// </summary>
        private int ReadBit()
        {
            int num;
            int num2;
            if (this.bitsLeft == 0)
            {
                num = this.ReadByte();
                if (num == -1)
                {
                    return -1;
                }
                // An 0xff byte followed by 0x00 stands for a literal 0xff data byte. Extra 0xff
                // fill bytes are skipped, and any other following byte is treated as a marker.
                if (num == 0xff)
                {
                    do
                    {
                        num2 = this.ReadByte();
                    }
                    while (num2 == 0xff);
                    if (num2 != 0)
                    {
                        return -1;
                    }
                }
                this.bitBuffer = num;
                this.bitsLeft = 8;
            }
            this.bitsLeft--;
            num = (this.bitBuffer >> this.bitsLeft) & 1;
            return num;
        }

        /// <summary>
        /// Reads marker segments until a scan header is read. Returns true with the scan ready to
        /// decode, or false at the end-of-image marker, at the end of data, at an unhandled marker
        /// below 0xe0, or when a segment reader fails.
        /// </summary>
        private bool ReadHeaders()
        {
            bool scanFound = false;
            while (!scanFound)
            {
                int marker = this.ReadMarker();
                switch (marker)
                {
                    case -1:
                        return false;

                    // These frame-header markers set width, height, components and the progressive
                    // flag.
                    case 0xc0:
                    case 0xc1:
                        if (!this.ReadBaselineFrameHeader())
                        {
                            return false;
                        }
                        break;

                    case 0xc2:
                        if (!this.ReadProgressiveFrameHeader())
                        {
                            return false;
                        }
                        break;

                    case 0xc4:
                        if (!this.ReadHuffmanTables())
                        {
                            return false;
                        }
                        break;

                    // The start-of-image marker carries no segment and is skipped.
                    case 0xd8:
                        break;

                    case 0xd9:
                        return false;

                    case 0xda:
                        if (!this.ReadScanHeader())
                        {
                            return false;
                        }
                        scanFound = true;
                        break;

                    case 0xdb:
                        if (!this.ReadQuantizationTables())
                        {
                            return false;
                        }
                        break;

                    case 0xdd:
                        if (!this.ReadRestartInterval())
                        {
                            return false;
                        }
                        break;

                    case 0xe0:
                        if (!this.ReadJfifSegment())
                        {
                            return false;
                        }
                        break;

                    case 0xee:
                        if (!this.ReadAdobeSegment())
                        {
                            return false;
                        }
                        break;

                    // Other markers from 0xe0 up are skipped using their length field, which
                    // counts its own two bytes. Anything else stops parsing.
                    default:
                    {
                        if (marker < 0xe0)
                        {
                            return false;
                        }
                        for (int i = this.ReadUInt16() - 2; i > 0; i--)
                        {
                            this.ReadByte();
                        }
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the non-progressive frame header; the segment length itself is not checked.
        /// Precision must be 8 and there must be 1 to 4 components. Each component gets an id,
        /// sampling factors from the two nibbles of one byte, and a quantization-table index.
        /// </summary>
        private bool ReadBaselineFrameHeader()
        {
            this.ReadUInt16();
            int precision = this.ReadByte();
            this.height = this.ReadUInt16();
            this.width = this.ReadUInt16();
            this.componentCount = this.ReadByte();
            if ((this.componentCount <= 0) || (this.componentCount > 4))
            {
                this.componentCount = 0;
                return false;
            }
            if (precision != 8)
            {
                return false;
            }
            for (int i = 0; i < this.componentCount; i++)
            {
                this.frameComponents[i] = new ComponentInfo();
                this.frameComponents[i].Id = this.ReadByte();
                int sampling = this.ReadByte();
                this.frameComponents[i].HorizontalSampling = (sampling >> 4) & 15;
                this.frameComponents[i].VerticalSampling = sampling & 15;
                this.frameComponents[i].QuantTableIndex = this.ReadByte();
                if (!this.HasValidComponentParameters(this.frameComponents[i]))
                {
                    return false;
                }
            }
            this.isProgressive = false;
            return true;
        }

        /// <summary>
        /// Reads the progressive frame header with the same layout and checks as
        /// ReadBaselineFrameHeader. The only difference is that it marks the image progressive.
        /// </summary>
        private bool ReadProgressiveFrameHeader()
        {
            this.ReadUInt16();
            int precision = this.ReadByte();
            this.height = this.ReadUInt16();
            this.width = this.ReadUInt16();
            this.componentCount = this.ReadByte();
            if ((this.componentCount <= 0) || (this.componentCount > 4))
            {
                this.componentCount = 0;
                return false;
            }
            if (precision != 8)
            {
                return false;
            }
            for (int i = 0; i < this.componentCount; i++)
            {
                this.frameComponents[i] = new ComponentInfo();
                this.frameComponents[i].Id = this.ReadByte();
                int sampling = this.ReadByte();
                this.frameComponents[i].HorizontalSampling = (sampling >> 4) & 15;
                this.frameComponents[i].VerticalSampling = sampling & 15;
                this.frameComponents[i].QuantTableIndex = this.ReadByte();
                if (!this.HasValidComponentParameters(this.frameComponents[i]))
                {
                    return false;
                }
            }
            this.isProgressive = true;
            return true;
        }

        /// <summary>
        /// The quantization-table index must be 0 to 3. Sampling factors must be 1 to 4, but only
        /// when there is more than one component, since Decode forces both to 1 otherwise.
        /// </summary>
        private bool HasValidComponentParameters(ComponentInfo component)
        {
            if ((component.QuantTableIndex < 0) || (component.QuantTableIndex >= 4))
            {
                return false;
            }
            if (this.componentCount > 1)
            {
                if ((component.HorizontalSampling < 1) || (component.HorizontalSampling > 4) || (component.VerticalSampling < 1) || (component.VerticalSampling > 4))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a scan header and checks that its length equals 2 * n + 3 once the count byte is
        /// removed. Example: three components give 9, so the stored length is 12. A component is
        /// first matched at the same index, and otherwise searched for by id.
        /// </summary>
        private bool ReadScanHeader()
        {
            int length = this.ReadUInt16() - 2;
            this.scan.ComponentCount = this.ReadByte();
            if ((this.scan.ComponentCount <= 0) || (this.scan.ComponentCount > 4) || (this.scan.ComponentCount > this.componentCount))
            {
                this.scan.ComponentCount = 0;
                return false;
            }
            length--;
            if (length != ((2 * this.scan.ComponentCount) + 3))
            {
                return false;
            }
            // This is recomputed for every scan, but Decode only looks at its value for the first
            // scan.
            this.scanHasAllComponents = this.scan.ComponentCount == this.componentCount;
            for (int i = 0; i < this.componentCount; i++)
            {
                this.scan.IsInScan[i] = false;
            }
            for (int i = 0; i < this.scan.ComponentCount; i++)
            {
                int index;
                int componentId = this.ReadByte();
                if (componentId == this.frameComponents[i].Id)
                {
                    index = i;
                }
                else
                {
                    for (index = 0; index < this.componentCount; index++)
                    {
                        if (componentId == this.frameComponents[index].Id)
                        {
                            break;
                        }
                    }
                    if (index == this.componentCount)
                    {
                        return false;
                    }
                }
                this.scan.IsInScan[index] = true;
                int tables = this.ReadByte();
                this.scan.DcTableIndexes[index] = (tables >> 4) & 15;
                this.scan.AcTableIndexes[index] = tables & 15;
                if ((this.scan.DcTableIndexes[index] >= 4) || (this.scan.AcTableIndexes[index] >= 4))
                {
                    return false;
                }
            }
            this.scan.SpectralStart = this.ReadByte();
            this.scan.SpectralEnd = this.ReadByte();
            int approximation = this.ReadByte();
            this.scan.SuccessiveHigh = (approximation >> 4) & 15;
            this.scan.SuccessiveLow = approximation & 15;
            // The spectral range is only checked for progressive frames, where it selects
            // coefficient positions 0 to 63.
            if (this.isProgressive && ((this.scan.SpectralStart < 0) || (this.scan.SpectralEnd >= 0x40) || (this.scan.SpectralStart > this.scan.SpectralEnd)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one or more quantization tables. The high nibble selects 8-bit or 16-bit entries
        /// and the low nibble the index 0 to 3. Entries are stored through zigZag so the table is
        /// in row-major order.
        /// </summary>
        private bool ReadQuantizationTables()
        {
            int length = this.ReadUInt16() - 2;
            while (length > 0)
            {
                int info = this.ReadByte();
                int precision = (info >> 4) & 15;
                int tableIndex = info & 15;
                if ((precision > 1) || (tableIndex >= 4))
                {
                    return false;
                }
                if (tableIndex == this.quantTableCount)
                {
                    this.quantTableCount = tableIndex + 1;
                }
                for (int i = 0; i < 0x40; i++)
                {
                    if (precision != 0)
                    {
                        this.quantTables[tableIndex][zigZag[i]] = (short)this.ReadUInt16();
                        continue;
                    }
                    this.quantTables[tableIndex][zigZag[i]] = (short)this.ReadByte();
                }
                // Each table uses one info byte plus 64 or 128 value bytes.
                if (precision != 0)
                {
                    length -= 0x81;
                }
                else
                {
                    length -= 0x41;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads one or more Huffman tables. Bit 0x10 of the info byte selects AC or DC, and the
        /// low nibble gives the index. Sixteen counts give the number of codes of each length,
        /// followed by the symbols in code order.
        /// </summary>
        private bool ReadHuffmanTables()
        {
            HuffmanTable table;
            int length = this.ReadUInt16() - 2;
            while (length > 0)
            {
                int info = this.ReadByte();
                length--;
                if ((info & 15) >= 4)
                {
                    return false;
                }
                if ((info & 0x10) != 0)
                {
                    info &= 15;
                    if (info >= this.acTableCount)
                    {
                        this.acTableCount = info + 1;
                    }
                    table = this.acTables[info];
                }
                else
                {
                    info &= 15;
                    if (info >= this.dcTableCount)
                    {
                        this.dcTableCount = info + 1;
                    }
                    table = this.dcTables[info];
                }
                // For each length this records the first code, the code count and the offset of
                // its first symbol in Lookup. Example: counts 0 and 3 give length 2 first code 0,
                // then the next length starts at (0 + 3) << 1 = 6.
                short code = 0;
                int total = 0;
                int bits = 1;
                while (bits <= 0x10)
                {
                    int count = this.ReadByte();
                    table.CodeLimits[bits] = total;
                    table.CodeStarts[bits] = code;
                    table.ValueOffsets[bits] = (short)count;
                    total += count;
                    code = (short)((code + count) << 1);
                    bits++;
                }
                length -= 0x10;
                if (total > table.Lookup.Length)
                {
                    return false;
                }
                int i = 0;
                while (i < total)
                {
                    table.Lookup[i] = this.ReadByte();
                    i++;
                }
                length -= total;
            }
            return true;
        }

        /// <summary>
        /// The segment length must be exactly 4. The following value is the number of MCUs between
        /// restart markers.
        /// </summary>
        private bool ReadRestartInterval()
        {
            if (this.ReadUInt16() != 4)
            {
                return false;
            }
            this.restartInterval = this.ReadUInt16();
            return true;
        }

        /// <summary>
        /// Skips an application segment, setting hasJfifMarker when its first five bytes are the
        /// JFIF identifier. Any remaining bytes are consumed.
        /// </summary>
        private bool ReadJfifSegment()
        {
            char[] identifier = new char[5];
            int length = this.ReadUInt16();
            length -= 2;
            if (length >= 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    int value = this.ReadByte();
                    if (value == -1)
                    {
                        return false;
                    }
                    identifier[i] = (char)value;
                }
                length -= 5;
                if ((identifier[0] == 'J') && (identifier[1] == 'F') && (identifier[2] == 'I') && (identifier[3] == 'F') && (identifier[4] == '\0'))
                {
                    this.hasJfifMarker = true;
                }
            }
            while (length > 0)
            {
                if (this.ReadByte() == -1)
                {
                    return false;
                }
                length--;
            }
            return true;
        }

        /// <summary>
        /// Needs a length of at least 14. The 12 bytes after the length must contain "Adobe", and
        /// the last of them becomes colorTransform. Bytes past the 14th are skipped so the reader
        /// ends at the segment's end.
        /// </summary>
        private bool ReadAdobeSegment()
        {
            int value;
            char[] identifier = new char[12];
            int length = this.ReadUInt16();
            if (length < 14)
            {
                return false;
            }
            for (int i = 0; i < 12; i++)
            {
                value = this.ReadByte();
                if (value == -1)
                {
                    return false;
                }
                identifier[i] = (char)value;
            }
            string text = new string(identifier);
            if (text.IndexOf("Adobe") == -1)
            {
                return false;
            }
            this.colorTransform = identifier[11];
            this.hasAdobeMarker = true;
            for (int i = 14; i < length; i++)
            {
                if (this.ReadByte() == -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the next marker and reports whether it is end-of-image.
        /// </summary>
        private bool ReadEndOfImage()
        {
            if (this.ReadMarker() != 0xd9)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips bytes until an 0xff is followed by a byte that is neither 0xff nor 0. That byte is
        /// returned; -1 is returned at the end of data.
        /// </summary>
        private int ReadMarker()
        {
            int value;
            while (true)
            {
                value = this.ReadByte();
                if (value == 0xff)
                {
                    do
                    {
                        value = this.ReadByte();
                    }
                    while (value == 0xff);
                    if (value != 0)
                    {
                        return value;
                    }
                }
                else if (value == -1)
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Big-endian: bytes 0x01 then 0x2C give 300. Returns -1 if either byte is missing.
        /// </summary>
        private int ReadUInt16()
        {
            int num;
            int num2;
            if ((num = this.ReadByte()) == -1)
            {
                return -1;
            }
            if ((num2 = this.ReadByte()) == -1)
            {
                return -1;
            }
            return ((num << 8) + num2);
        }

        /// <summary>
        /// Returns the next input byte as 0..255, or -1 once position is past the end.
        /// </summary>
        private int ReadByte()
        {
            if (this.position >= this.data.Length)
            {
                return -1;
            }
            int num = this.data[this.position];
            this.position++;
            return num;
        }
    }
}
