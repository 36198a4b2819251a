/*
 * Decodes a JPEG stream into 8-bit component samples: baseline or extended frames, progressive
 * frames, JFIF, Adobe and Exif segments, restart markers, chroma upsampling and YCbCr conversion.
 * A caller builds the object on a stream and calls CleanSelection, which parses markers up to the
 * first scan. For progressive or non-interleaved images, CleanSelection then decodes every scan
 * into whole-image planes and runs the inverse DCT once at the end. For baseline interleaved
 * images it only allocates a strip of MCU rows, which SaveResource, HideStub and PeekSample refill
 * one MCU row at a time as the read cursor (readComponent, readX, readY, mcuRow) moves.
 * FreeAssembly drains all pixels through HideStub, and UpdateQueue releases the buffers.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Services;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Decodes baseline and progressive JPEG data into component samples.
    /// </summary>
    internal class ClientResolver
    {
        /// <summary>
        /// Set by the frame readers. When true, CleanSelection decodes every scan into
        /// componentData before any sample can be read.
        /// </summary>
        private bool progressive;
        /// <summary>
        /// True when the scan header lists as many components as the frame. Together with a
        /// non-progressive frame, this chooses the on-demand MCU-row path.
        /// </summary>
        private bool allComponentsInScan;
        /// <summary>
        /// MCU size in pixels: 8 times the largest sampling factor. With 2x2 luma and 1x1 chroma,
        /// both mcuWidth and mcuHeight are 16.
        /// </summary>
        private int mcuWidth;
        private int mcuHeight;
        /// <summary>
        /// Image size rounded up to whole MCUs. It is the row stride of every componentData plane
        /// and the length of each mcuRows row. For example, width 100 with mcuWidth 16 gives 112.
        /// </summary>
        private int paddedWidth;
        private int paddedHeight;
        /// <summary>
        /// -1 means not yet decided. A nonzero value makes the decoders convert the first three
        /// components from YCbCr to RGB; an Adobe segment sets it from its last identifier byte.
        /// </summary>
        private int colorTransform;
        private bool isJfif;
        private bool hasAdobeMarker;
        /// <summary>
        /// Number of MCUs between restart markers, from the restart-interval segment; 0 disables
        /// restart handling.
        /// </summary>
        private int restartInterval;
        /// <summary>
        /// These grow when a table with the next index is defined. Decoding indexes the table
        /// arrays directly from the frame and scan headers.
        /// </summary>
        private int quantTableCount;
        private int dcTableCount;
        private int acTableCount;
        /// <summary>
        /// Read cursor shared by SaveResource, HideStub and PeekSample. readY reaching height means
        /// the image is exhausted. mcuRow is the row within the current strip of decoded MCU rows.
        /// </summary>
        private int readComponent;
        private int readX;
        private int readY;
        private int mcuRow;
        /// <summary>
        /// MCUs (or single blocks in a non-interleaved scan) left before a restart marker is due.
        /// Decoders check it for zero before each unit.
        /// </summary>
        private int restartCountdown;
        /// <summary>
        /// Restart marker code expected next. It cycles through 208 to 215, the JPEG restart marker
        /// range, and is reset to 208 at the start of each scan.
        /// </summary>
        private int nextRestartMarker;
        /// <summary>
        /// Number of further blocks in the current progressive AC band that hold only refinement
        /// bits, after an end-of-band code.
        /// </summary>
        private int eobRun;
        /// <summary>
        /// Bit reader state: the current entropy-coded byte and how many of its bits, from the top,
        /// are still unread.
        /// </summary>
        private int currentByte;
        private int bitsLeft;
        private System.IO.Stream input;
        private bool convertCmyk;
        /// <summary>
        /// IDCT rotation constants, scaled by 4096, for angles of k·π/16 and for √2. For example,
        /// Cos1 4017 ≈ 4096·cos(π/16), Sqrt2 5793 ≈ 4096·1.41421, and HalfSqrt2 is half of Sqrt2.
        /// </summary>
        private const int Cos1 = 4017;
        private const int Sin1 = 799;
        private const int Cos3 = 3406;
        private const int Sin3 = 2276;
        private const int Cos6 = 1567;
        private const int Sin6 = 3784;
        private const int Sqrt2 = 5793;
        private const int HalfSqrt2 = 2896;
        /// <summary>
        /// YCbCr-to-RGB factors scaled by 65536. For example, CrToR 91881 ≈ 1.402·65536 and CbToB
        /// 116130 ≈ 1.772·65536. The conversions add 32768 before shifting right by 16, which
        /// rounds to nearest.
        /// </summary>
        private const int CrToR = 91881;
        private const int CbToG = -22553;
        private const int CrToG = -46802;
        private const int CbToB = 116130;
        /// <summary>
        /// Position of value 0 in clampTable, so clampTable[ClampOffset + v] clamps any v from -256
        /// to 511 into 0..255.
        /// </summary>
        private const int ClampOffset = 256;
        private int clampTableReady;
        private int width;
        private int height;
        private int componentCount;
        /// <summary>
        /// Exif orientation value. The constructor sets it to 1, and only ReadExifSegment changes
        /// it.
        /// </summary>
        private int orientation;
        /// <summary>
        /// Per-component frame data. cancelCache is the component identifier, messageLength and
        /// versionEnabled are the horizontal and vertical sampling factors, optionsHeader is the
        /// quantisation table index, and childName is the running DC predictor.
        /// </summary>
        private EmulatorOptions[] components = new EmulatorOptions[4];
        /// <summary>
        /// Current scan header. messageLength is the number of components in the scan, and
        /// cancelCache flags which frame components take part. versionEnabled and optionsHeader
        /// hold each component's DC and AC table indices. childName and parentCaption are the first
        /// and last coefficient indices, and pathList and categoryHandle are the
        /// successive-approximation bit positions.
        /// </summary>
        private DiskOptions scan = new DiskOptions();
        /// <summary>
        /// Four quantisation tables kept in natural row-major order, because ReadQuantizationTables
        /// de-zigzags them as it stores them.
        /// </summary>
        private short[][] quantTables = new short[4][];
        private AssemblyCollection[] dcTables = new AssemblyCollection[4];
        private AssemblyCollection[] acTables = new AssemblyCollection[4];
        /// <summary>
        /// Per component, up to 32 rows of decoded pixels for one MCU row. 32 is 8 times the
        /// largest allowed sampling factor of 4, so any valid mcuHeight fits.
        /// </summary>
        private int[][][] mcuRows = new int[4][][];
        /// <summary>
        /// Whole-image planes of paddedWidth × paddedHeight, used for progressive and
        /// non-interleaved images. They first accumulate DCT coefficients across scans, and
        /// InverseTransformImage then overwrites them with pixels in place.
        /// </summary>
        private int[][] componentData = new int[4][];
        /// <summary>
        /// 768 entries covering inputs -256..511 at offset 256: 0 for negatives, the value itself
        /// for 0..255, and 255 above that.
        /// </summary>
        private int[] clampTable = new int[768];
        /// <summary>
        /// Maps a coefficient's zigzag index to its row-major position in an 8x8 block. For
        /// example, zigZag[2] = 8 is row 1, column 0.
        /// </summary>
        private static int[] zigZag = new int[]{0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25
            , 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28, 35
            , 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38
            , 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63};

        /// <summary>
        /// Stores the stream without reading from it, allocates the per-component tables and row
        /// arrays, and fills the clamp table. No header is parsed until CleanSelection.
        /// </summary>
        internal ClientResolver(System.IO.Stream input)
        {
            this.input = input;
            // -1 lets CleanSelection choose a transform later, unless an Adobe segment sets one
            // first.
            colorTransform = -1;
            progressive = allComponentsInScan = false;
            width = height = 0;
            orientation = 1;
            mcuWidth = mcuHeight = 0;
            componentCount = 0;
            readComponent = 0;
            readX = readY = mcuRow = 0;
            for (int c = 0; c < 4; c++)
            {
                // Each component gets 32 row slots, left null until CleanSelection allocates the
                // rows it needs.
                mcuRows[c] = new int[32][];
                quantTables[c] = new short[64];
                dcTables[c] = new AssemblyCollection();
                acTables[c] = new AssemblyCollection();
            }
            for (int c = 0; c < 4; c++)
            {
                for (int d = 0; d < 32; d++)
                {
                    mcuRows[c][d] = null;
                }
                componentData[c] = null;
            }
            // clampTableReady is an instance field, so this fill runs for each new object. For
            // example, clampTable[256 - 5] = 0, clampTable[256 + 200] = 200 and clampTable[256 +
            // 300] = 255.
            if (clampTableReady == 0)
            {
                for (int c = -256; c < 0; c++)
                {
                    clampTable[ClampOffset + c] = 0;
                }
                for (int c = 0; c < ClampOffset; c++)
                {
                    clampTable[ClampOffset + c] = c;
                }
                for (int c = ClampOffset; c < 512; c++)
                {
                    clampTable[ClampOffset + c] = 255;
                }
                clampTableReady = 1;
            }
        }

        /// <summary>
        /// Image width in pixels from the frame header; 0 before CleanSelection succeeds.
        /// </summary>
        internal int AddDevice
        {
            get
            {
                return width;
            }
        }

        /// <summary>
        /// Image height in pixels: the frame value, or the forcedHeight passed to CleanSelection.
        /// </summary>
        internal int FormatWindow
        {
            get
            {
                return height;
            }
        }

        /// <summary>
        /// Number of colour components (1 to 4) from the frame header.
        /// </summary>
        internal int DeleteAssembly
        {
            get
            {
                return componentCount;
            }
        }

        /// <summary>
        /// Orientation read from an Exif segment, or 1 when none was found.
        /// </summary>
        internal int ExitPage
        {
            get
            {
                return orientation;
            }
        }

        /// <summary>
        /// True once an Adobe segment was accepted; its last byte has then chosen colorTransform.
        /// </summary>
        internal bool ProcessResource
        {
            get
            {
                return hasAdobeMarker;
            }
        }

        /// <summary>
        /// Resets header state and parses markers up to the first scan. It then derives MCU
        /// geometry, decides the colour transform and picks a decoding path. It returns false when
        /// headers fail or the stream ends; in that case readY is set to height so later reads
        /// return -1 or nothing. forcedHeight of 0 or more replaces the frame height before buffers
        /// are sized.
        /// </summary>
        internal bool CleanSelection(bool convertCmyk, int forcedHeight)
        {
            this.convertCmyk = convertCmyk;
            progressive = allComponentsInScan = false;
            width = height = 0;
            componentCount = 0;
            quantTableCount = 0;
            dcTableCount = 0;
            acTableCount = 0;
            isJfif = false;
            hasAdobeMarker = false;
            restartInterval = 0;
            if (!CloseAssistant())
            {
                readY = height;
                return false;
            }
            if (forcedHeight >= 0)
            {
                height = forcedHeight;
            }
            // A single-component image is always decoded block by block, so any sampling factors
            // it declares are forced to 1x1.
            if (componentCount == 1)
            {
                components[0].messageLength = components[0].versionEnabled = 1;
            }
            // MCU size is the largest sampling factor times 8. For example, with factors 2x2, 1x1
            // and 1x1, the loop finds 2 and 2, giving a 16x16 MCU.
            mcuWidth = components[0].messageLength;
            mcuHeight = components[0].versionEnabled;
            for (int c = 1; c < componentCount; c++)
            {
                if (components[c].messageLength > mcuWidth)
                {
                    mcuWidth = components[c].messageLength;
                }
                if (components[c].versionEnabled > mcuHeight)
                {
                    mcuHeight = components[c].versionEnabled;
                }
            }
            mcuWidth = mcuWidth * 8;
            mcuHeight = mcuHeight * 8;
            // When no Adobe segment decided it, three-component images are converted unless they
            // lack a JFIF segment and their identifiers are 82, 71 and 66. Any other component
            // count is not converted.
            if (colorTransform == -1)
            {
                if (componentCount == 3)
                {
                    if (isJfif)
                    {
                        colorTransform = 1;
                    }
                    else if (components[0].cancelCache == 82 && components[1].cancelCache == 71 && components[2].cancelCache == 66)
                    {
                        colorTransform = 0;
                    }
                    else
                    {
                        colorTransform = 1;
                    }
                }
                else
                {
                    colorTransform = 0;
                }
            }
            // Progressive and non-interleaved images need every scan before pixels exist, so the
            // whole image is decoded here into padded planes.
            if (progressive || !allComponentsInScan)
            {
                // Round up to whole MCUs, e.g. height 50 with mcuHeight 16 gives 64. Whole MCUs at
                // the edges can then be written without bounds checks.
                paddedWidth = ((width + mcuWidth - 1) / mcuWidth) * mcuWidth;
                paddedHeight = ((height + mcuHeight - 1) / mcuHeight) * mcuHeight;
                for (int c = 0; c < componentCount; c++)
                {
                    componentData[c] = new int[paddedWidth * paddedHeight];
                }
                // CloseAssistant has already read the first scan header. Each pass decodes one
                // scan, and then CloseAssistant reads any tables and the next scan header,
                // returning false at the end-of-image marker or on error.
                do
                {
                    nextRestartMarker = 208;
                    ResetRestartState();
                    DecodeScan();
                } while (CloseAssistant());
                // Dequantisation and the IDCT run once, after all scans, using the quantisation
                // tables as they stand at that point.
                InverseTransformImage();
                readComponent = 0;
                readX = 0;
                readY = 0;
                return true;
            }
            // Baseline interleaved path: only one MCU row of pixels per component is kept, width
            // padded to whole MCUs.
            paddedWidth = ((width + mcuWidth - 1) / mcuWidth) * mcuWidth;
            for (int c = 0; c < componentCount; c++)
            {
                for (int d = 0; d < mcuHeight; d++)
                {
                    mcuRows[c][d] = new int[paddedWidth];
                }
            }
            readComponent = 0;
            readX = 0;
            readY = 0;
            // Setting mcuRow to mcuHeight marks the strip as used up, so the first read decodes
            // the first MCU row.
            mcuRow = mcuHeight;
            nextRestartMarker = 208;
            ResetRestartState();
            return true;
        }

        /// <summary>
        /// Drains every remaining pixel from the cursor. With toStrips, output must be a
        /// PDFImageStream; three bytes per pixel go into its first strip, and four-byte pixels are
        /// converted from CMYK to RGB when convertCmyk is set. Otherwise, rows of width ×
        /// bytesPerPixel bytes are written to output one row at a time.
        /// </summary>
        internal void FreeAssembly(System.IO.Stream output, bool toStrips)
        {
            // A three-component image with convertCmyk still gets four bytes per pixel. HideStub
            // fills only componentCount of them, so the fourth byte is never written.
            int bytesPerPixel = (componentCount == 3 && convertCmyk) ? 4 : componentCount;

            if (toStrips)
            {
                byte[] pixel = new byte[bytesPerPixel];
                byte[] strip = ((object)output as PDFImageStream).Strips[0];
                if (convertCmyk)
                {
                    double red = 0;
                    double green = 0;
                    double blue = 0;
                    double[] cmyk = new double[4];
                    // Each HideStub call advances the cursor one pixel, so width × height calls
                    // visit the image row by row.
                    for (int j = 0; j < width * height; j++)
                    {
                        HideStub(pixel, 0);
                        cmyk[0] = pixel[0] / 255.0;
                        cmyk[1] = pixel[1] / 255.0;
                        cmyk[2] = pixel[2] / 255.0;
                        cmyk[3] = pixel[3] / 255.0;
                        // Channels are normalised to 0..1 before conversion, and each result is
                        // scaled back and rounded by adding 0.5 before truncation.
                        PDFColorUtility.ConvertCmykToRgb(cmyk, 0, ref red, ref green, ref blue);
                        strip[3 * j] = (byte)(red * 255.0 + 0.5);
                        strip[(3 * j) + 1] = (byte)(green * 255.0 + 0.5);
                        strip[(3 * j) + 2] = (byte)(blue * 255.0 + 0.5);
                    }
                    return;
                }
                for (int j = 0; j < width * height; j++)
                {
                    HideStub(pixel, 0);
                    strip[3 * j] = pixel[0];
                    strip[(3 * j) + 1] = pixel[1];
                    strip[(3 * j) + 2] = pixel[2];
                }
                return;
            }

            // One row buffer is reused for every row. Each HideStub call writes componentCount
            // bytes at offset, and offset moves by bytesPerPixel.
            byte[] line = new byte[bytesPerPixel * width];
            for (int y = 0; y < height; y++)
            {
                int offset = 0;

                for (int x = 0; x < width; x++)
                {
                    HideStub(line, offset);
                    offset = offset + bytesPerPixel;
                }
                output.Write(line, 0, line.Length);
            }
        }

        /// <summary>
        /// Drops references to the pixel strips and whole-image planes. After this, reads would
        /// touch null arrays, so it belongs after all samples are consumed.
        /// </summary>
        internal void UpdateQueue()
        {
            for (int c = 0; c < 4; c++)
            {
                for (int d = 0; d < 32; d++)
                {
                    mcuRows[c][d] = null;
                }
                componentData[c] = null;
            }
        }

        /// <summary>
        /// Returns the next single sample and advances the cursor. Components of a pixel come out
        /// in order before the next pixel, e.g. c0, c1, c2 of (0,0) then of (1,0). It returns -1
        /// once readY reaches height or an MCU row fails to decode.
        /// </summary>
        internal int SaveResource()
        {
            if (readY >= height)
            {
                return -1;
            }
            int value;
            // Whole-image path: the sample is read straight from the padded plane at stride
            // paddedWidth.
            if (progressive || !allComponentsInScan)
            {
                value = componentData[readComponent][(readY * paddedWidth) + readX];
                if (++readComponent == componentCount)
                {
                    readComponent = 0;
                    if (++readX == width)
                    {
                        readX = 0;
                        readY++;
                    }
                }
            }
            else
            {
                // Strip exhausted: decode the next MCU row. A failure ends the image by setting
                // readY to height.
                if (mcuRow >= mcuHeight)
                {
                    if (!DecodeMcuRow())
                    {
                        readY = height;
                        return -1;
                    }
                    readComponent = 0;
                    readX = 0;
                    mcuRow = 0;
                }
                value = mcuRows[readComponent][mcuRow][readX];
                if (++readComponent == componentCount)
                {
                    readComponent = 0;
                    if (++readX == width)
                    {
                        readX = 0;
                        readY++;
                        mcuRow++;
                        // After the last row, the end-of-image marker is read so the stream is
                        // left past the image.
                        if (readY == height)
                        {
                            ReadEndOfImage();
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Copies all components of the next pixel into buffer at offset and advances one pixel.
        /// Samples are cast to bytes, and it does nothing once the image is exhausted. It follows
        /// the same two paths as SaveResource but moves a whole pixel at a time, so readComponent
        /// is always left at 0.
        /// </summary>
        internal void HideStub(byte[] buffer, int offset)
        {
            if (readY >= height)
            {
                return;
            }
            if (progressive || !allComponentsInScan)
            {
                for (int c = 0; c < componentCount; c++)
                {
                    buffer[c + offset] = (byte)componentData[c][(readY * paddedWidth) + readX];
                }
                readComponent = 0;
                if (++readX == width)
                {
                    readX = 0;
                    readY++;
                    return;
                }
            }
            else
            {
                // As in SaveResource, a used-up strip triggers the next MCU row decode, and a
                // decode failure ends the image.
                if (mcuRow >= mcuHeight)
                {
                    if (!DecodeMcuRow())
                    {
                        readY = height;
                        return;
                    }
                    readComponent = 0;
                    readX = 0;
                    mcuRow = 0;
                }
                for (int c = 0; c < componentCount; c++)
                {
                    buffer[c + offset] = (byte)mcuRows[c][mcuRow][readX];
                }
                readComponent = 0;
                if (++readX == width)
                {
                    readX = 0;
                    readY++;
                    mcuRow++;
                    if (readY == height)
                    {
                        ReadEndOfImage();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the sample at the cursor without moving readX or readY. In the baseline path it
        /// may still decode the next MCU row and reset the strip position, which changes what later
        /// reads see.
        /// </summary>
        private int PeekSample()
        {
            if (readY >= height)
            {
                return -1;
            }
            if (progressive || !allComponentsInScan)
            {
                return componentData[readComponent][(readY * paddedWidth) + readX];
            }
            if (mcuRow >= mcuHeight)
            {
                if (!DecodeMcuRow())
                {
                    readY = height;
                    return -1;
                }
                readComponent = 0;
                readX = 0;
                mcuRow = 0;
            }
            return mcuRows[readComponent][mcuRow][readX];
        }

        /// <summary>
        /// Restores decoder state for the start of a scan or a restart interval. Discarding
        /// bitsLeft drops the padding bits of the last byte. The DC predictors go back to zero, and
        /// any pending progressive end-of-band run is cleared.
        /// </summary>
        private void ResetRestartState()
        {
            bitsLeft = 0;
            restartCountdown = restartInterval;
            for (int c = 0; c < componentCount; c++)
            {
                components[c].childName = 0;
            }
            eobRun = 0;
        }

        /// <summary>
        /// Decodes one full row of MCUs into mcuRows, then applies colour conversion. MCUs are
        /// handled left to right across the width, and each component's blocks are decoded in
        /// raster order inside the MCU, as interleaved scans store them. It returns false when a
        /// restart marker is out of sequence or the entropy data runs out.
        /// </summary>
        private bool DecodeMcuRow()
        {
            int[] block = new int[64];
            int[] samples = new int[64];
            int x0 = 0;

            while (x0 < width)
            {
                // When the countdown reaches zero, the next marker must be the expected restart
                // marker. The bit reader and predictors are then reset before the next MCU.
                if (restartInterval > 0 && restartCountdown == 0)
                {
                    if (NextMarker() != nextRestartMarker)
                    {
                        return false;
                    }
                    // Restart markers cycle through eight codes, so 215 wraps back to 208.
                    if (++nextRestartMarker == 216)
                    {
                        nextRestartMarker = 208;
                    }
                    ResetRestartState();
                }
                for (int c = 0; c < componentCount; c++)
                {
                    int h = components[c].messageLength;
                    int v = components[c].versionEnabled;
                    // stepX is the pixel width one block of this component covers. For example,
                    // with mcuWidth 16, luma with h=2 gives stepX 8 and scaleX 1 (two blocks side
                    // by side), while chroma with h=1 gives stepX 16 and scaleX 2 (each sample
                    // drawn twice).
                    int stepX = mcuWidth / h;
                    int stepY = mcuHeight / v;
                    int scaleX = stepX / 8;
                    int scaleY = stepY / 8;
                    for (int j = 0; j < mcuHeight; j += stepY)
                    {
                        for (int k = 0; k < mcuWidth; k += stepX)
                        {
                            // The DC predictor is passed by reference, so each component's
                            // predictor carries across blocks and MCUs until the next restart.
                            if (!DecodeBlock(dcTables[scan.versionEnabled[c]], acTables[scan.optionsHeader[c]], ref components[c].childName, block))
                            {
                                return false;
                            }
                            InverseDct(quantTables[components[c].optionsHeader], block, samples);
                            // Unscaled block: copy the 8x8 samples straight into eight strip rows.
                            if (scaleX == 1 && scaleY == 1)
                            {
                                for (int l = 0, m = 0; l < 8; l++, m += 8)
                                {
                                    int[] row = mcuRows[c][j + l];
                                    row[x0 + k] = samples[m];
                                    row[x0 + k + 1] = samples[m + 1];
                                    row[x0 + k + 2] = samples[m + 2];
                                    row[x0 + k + 3] = samples[m + 3];
                                    row[x0 + k + 4] = samples[m + 4];
                                    row[x0 + k + 5] = samples[m + 5];
                                    row[x0 + k + 6] = samples[m + 6];
                                    row[x0 + k + 7] = samples[m + 7];
                                }
                            }
                            else if (scaleX == 2 && scaleY == 2)
                            {
                                // 2x2 upsampling: each sample fills a 2x2 square across two strip
                                // rows, covering 16x16 pixels.
                                for (int l = 0, m = 0; l < 16; l += 2, m += 8)
                                {
                                    int[] s0 = mcuRows[c][j + l];
                                    int[] s1 = mcuRows[c][j + l + 1];
                                    int p = x0 + k;
                                    s0[p] = s0[p + 1] = s1[p] = s1[p + 1] = samples[m];
                                    s0[p + 2] = s0[p + 3] = s1[p + 2] = s1[p + 3] = samples[m + 1];
                                    s0[p + 4] = s0[p + 5] = s1[p + 4] = s1[p + 5] = samples[m + 2];
                                    s0[p + 6] = s0[p + 7] = s1[p + 6] = s1[p + 7] = samples[m + 3];
                                    s0[p + 8] = s0[p + 9] = s1[p + 8] = s1[p + 9] = samples[m + 4];
                                    s0[p + 10] = s0[p + 11] = s1[p + 10] = s1[p + 11] = samples[m + 5];
                                    s0[p + 12] = s0[p + 13] = s1[p + 12] = s1[p + 13] = samples[m + 6];
                                    s0[p + 14] = s0[p + 15] = s1[p + 14] = s1[p + 15] = samples[m + 7];
                                }
                            }
                            else
                            {
                                // Any other factor pair: each sample is repeated scaleX times
                                // across and scaleY times down, walking samples in row-major
                                // order.
                                int m = 0;

                                for (int l = 0, t = 0; l < 8; l++, t += scaleY)
                                {
                                    for (int n = 0, o = 0; n < 8; n++, o += scaleX)
                                    {
                                        for (int p = 0; p < scaleY; p++)
                                        {
                                            for (int q = 0; q < scaleX; q++)
                                            {
                                                mcuRows[c][j + t + p][x0 + k + o + q] = samples[m];
                                            }
                                        }
                                        m++;
                                    }
                                }
                            }
                        }
                    }
                }
                // One MCU has been consumed from the current restart interval.
                restartCountdown--;
                // Colour conversion runs per MCU across its full padded width and height in place.
                // Component 0 becomes R, 1 becomes G and 2 becomes B. For example, Y=100, Cb=128,
                // Cr=138 gives R=(6553600+918810+32768)>>16 = 114.
                if (colorTransform != 0)
                {
                    if (componentCount == 3)
                    {
                        for (int j = 0; j < mcuHeight; j++)
                        {
                            for (int l = 0; l < mcuWidth; l++)
                            {
                                int luma = mcuRows[0][j][x0 + l];
                                int cb = mcuRows[1][j][x0 + l] - 128;
                                int cr = mcuRows[2][j][x0 + l] - 128;
                                int red = ((luma << 16) + (CrToR * cr) + 32768) >> 16;
                                mcuRows[0][j][x0 + l] = clampTable[ClampOffset + red];
                                int green = ((luma << 16) + (CbToG * cb) + (CrToG * cr) + 32768) >> 16;
                                mcuRows[1][j][x0 + l] = clampTable[ClampOffset + green];
                                int blue = ((luma << 16) + (CbToB * cb) + 32768) >> 16;
                                mcuRows[2][j][x0 + l] = clampTable[ClampOffset + blue];
                            }
                        }
                    }
                    else if (componentCount == 4)
                    {
                        for (int j = 0; j < mcuHeight; j++)
                        {
                            for (int l = 0; l < mcuWidth; l++)
                            {
                                // Four components get the same conversion with the first three
                                // results inverted (255 minus the value); the fourth component is
                                // left as decoded.
                                int luma = mcuRows[0][j][x0 + l];
                                int cb = mcuRows[1][j][x0 + l] - 128;
                                int cr = mcuRows[2][j][x0 + l] - 128;
                                int red = ((luma << 16) + (CrToR * cr) + 32768) >> 16;
                                mcuRows[0][j][x0 + l] = 255 - clampTable[ClampOffset + red];
                                int green = ((luma << 16) + (CbToG * cb) + (CrToG * cr) + 32768) >> 16;
                                mcuRows[1][j][x0 + l] = 255 - clampTable[ClampOffset + green];
                                int blue = ((luma << 16) + (CbToB * cb) + 32768) >> 16;
                                mcuRows[2][j][x0 + l] = 255 - clampTable[ClampOffset + blue];
                            }
                        }
                    }
                }
                x0 += mcuWidth;
            }
            return true;
        }

        /// <summary>
        /// Decodes one scan of a progressive or non-interleaved image into the coefficient planes.
        /// Each block's current coefficients are loaded from componentData, updated, and stored
        /// back, so successive scans refine the same values. On a failed restart or decode it
        /// returns early, leaving the rest of the scan's blocks unchanged.
        /// </summary>
        private void DecodeScan()
        {
            int[] block = new int[64];
            int b;
            int stepX;
            int stepY;

            // A single-component scan covers that component's blocks one at a time, not whole
            // MCUs. The step is the pixel area one of its blocks spans, e.g. 16x16 for chroma in a
            // 16x16 MCU.
            if (scan.messageLength == 1)
            {
                for (b = 0; b < componentCount; b++)
                {
                    if (scan.cancelCache[b])
                    {
                        break;
                    }
                }
                stepX = mcuWidth / components[b].messageLength;
                stepY = mcuHeight / components[b].versionEnabled;
            }
            else
            {
                stepX = mcuWidth;
                stepY = mcuHeight;
            }

            // Units are visited whose top-left corner lies inside width × height; blocks that
            // start only in the padding area are not decoded here.
            for (int y = 0; y < height; y += stepY)
            {
                for (int x = 0; x < width; x += stepX)
                {
                    // Same restart handling as DecodeMcuRow. Here a unit is either an MCU or, in a
                    // single-component scan, one block.
                    if (restartInterval > 0 && restartCountdown == 0)
                    {
                        if (NextMarker() != nextRestartMarker)
                        {
                            return;
                        }
                        if (++nextRestartMarker == 216)
                        {
                            nextRestartMarker = 208;
                        }
                        ResetRestartState();
                    }
                    for (b = 0; b < componentCount; b++)
                    {
                        if (scan.cancelCache[b])
                        {
                            // Pixel extent of one block of component b. scaleY is its vertical
                            // upsampling factor.
                            int blockWidth = mcuWidth / components[b].messageLength;
                            int blockHeight = mcuHeight / components[b].versionEnabled;
                            int scaleY = blockHeight / 8;

                            for (int l = 0; l < stepY; l += blockHeight)
                            {
                                for (int m = 0; m < stepX; m += blockWidth)
                                {
                                    int[] data = componentData[b];
                                    int n = ((y + l) * paddedWidth) + (x + m);
                                    // Coefficients are kept in the plane at the block's top-left:
                                    // eight consecutive columns in each of eight rows spaced
                                    // scaleY pixel rows apart. InverseTransformImage reads this
                                    // same layout before writing pixels over it.
                                    for (int q = 0, o = 0; q < 8; q++, o += 8, n += paddedWidth * scaleY)
                                    {
                                        block[o] = data[n];
                                        block[o + 1] = data[n + 1];
                                        block[o + 2] = data[n + 2];
                                        block[o + 3] = data[n + 3];
                                        block[o + 4] = data[n + 4];
                                        block[o + 5] = data[n + 5];
                                        block[o + 6] = data[n + 6];
                                        block[o + 7] = data[n + 7];
                                    }
                                    // Progressive scans add bits to the stored coefficients. A
                                    // non-progressive, non-interleaved scan decodes whole blocks,
                                    // overwriting the loaded values.
                                    if (progressive)
                                    {
                                        if (!DecodeProgressiveBlock(dcTables[scan.versionEnabled[b]], acTables[scan.optionsHeader[b]], ref components[b].childName, block))
                                        {
                                            return;
                                        }
                                    }
                                    else if (!DecodeBlock(dcTables[scan.versionEnabled[b]], acTables[scan.optionsHeader[b]], ref components[b].childName, block))
                                    {
                                        return;
                                    }
                                    data = componentData[b];
                                    n = ((y + l) * paddedWidth) + (x + m);

                                    for (int q = 0, o = 0; q < 8; q++, o += 8, n += paddedWidth * scaleY)
                                    {
                                        data[n] = block[o];
                                        data[n + 1] = block[o + 1];
                                        data[n + 2] = block[o + 2];
                                        data[n + 3] = block[o + 3];
                                        data[n + 4] = block[o + 4];
                                        data[n + 5] = block[o + 5];
                                        data[n + 6] = block[o + 6];
                                        data[n + 7] = block[o + 7];
                                    }
                                }
                            }
                        }
                    }
                    // One unit consumed from the restart interval, counted per MCU or per block to
                    // match the scan type.
                    restartCountdown--;
                }
            }
        }

        /// <summary>
        /// Decodes one sequential-mode block into block in natural order. A DC difference is added
        /// to the predictor, then AC run/size codes are read until end-of-block or coefficient 63.
        /// Decoders report running out of data with the sentinel 9999, and this returns false when
        /// it sees that.
        /// </summary>
        private bool DecodeBlock(AssemblyCollection dcTable, AssemblyCollection acTable, ref int predictor, int[] block)
        {
            int size = DecodeHuffman(dcTable);
            int value;

            if (size == 9999)
            {
                return false;
            }
            if (size > 0)
            {
                value = ReceiveExtend(size);
                if (value == 9999)
                {
                    return false;
                }
            }
            else
            {
                value = 0;
            }
            // The updated predictor is also the absolute DC value. All AC entries are cleared
            // first because only nonzero ones are coded.
            block[0] = (predictor = predictor + value);
            for (int k = 1; k < 64; k++)
            {
                block[k] = 0;
            }

            for (int k = 1; k < 64; )
            {
                int run = 0;
                int code = DecodeHuffman(acTable);

                // Code 240 (run 15, size 0) is a run of 16 zeros. Up to three are absorbed here,
                // and a following code is then handled with the accumulated run.
                while (code == 240 && run < 48)
                {
                    run = run + 16;
                    code = DecodeHuffman(acTable);
                }
                if (code == 9999)
                {
                    return false;
                }
                // Code 0 is end-of-block: the remaining coefficients stay zero.
                if (code == 0)
                {
                    break;
                }
                // High nibble is the zero run and low nibble the bit size of the value. For
                // example, code 0x23 skips 2 zeros and reads a 3-bit value.
                run = run + ((code >> 4) & 15);
                size = code & 15;
                value = ReceiveExtend(size);
                if (value == 9999)
                {
                    return false;
                }
                // A value that would land past index 63 is dropped, though its bits have been
                // consumed.
                k = k + run;
                if (k < 64)
                {
                    int position = zigZag[k++];
                    block[position] = value;
                }
            }
            return true;
        }

        /// <summary>
        /// Decodes one block's share of a progressive scan, adding to coefficients already in
        /// block. A DC-only scan (scan.childName 0) uses scan.pathList to tell a first pass from a
        /// refinement pass. AC scans cover indices scan.childName to scan.parentCaption and shift
        /// new values left by scan.categoryHandle. In a first AC scan every coefficient in the band
        /// is still zero, so the refinement branches read no bits and one routine serves both kinds
        /// of scan.
        /// </summary>
        private bool DecodeProgressiveBlock(AssemblyCollection dcTable, AssemblyCollection acTable, ref int predictor, int[] block)
        {
            int k = scan.childName;
            int size;
            int value;
            int bit;
            int position;

            // Band starts at the DC coefficient: handle it first, then continue with index 1 if
            // the band goes further.
            if (k == 0)
            {
                // First DC pass: decode a difference as in sequential mode and add the predicted
                // value shifted into its bit position.
                if (scan.pathList == 0)
                {
                    size = DecodeHuffman(dcTable);
                    if (size == 9999)
                    {
                        return false;
                    }
                    if (size > 0)
                    {
                        value = ReceiveExtend(size);
                        if (value == 9999)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        value = 0;
                    }
                    block[0] = block[0] + ((predictor = predictor + value) << scan.categoryHandle);
                }
                else
                {
                    // DC refinement: a single raw bit for the next lower bit position, with no
                    // Huffman code.
                    bit = ReadBit();
                    if (bit == -1)
                    {
                        return false;
                    }
                    block[0] = block[0] + (bit << scan.categoryHandle);
                }

                k++;
            }

            // An end index of 0 means the scan holds DC only.
            if (scan.parentCaption == 0)
            {
                return true;
            }

            // Inside an end-of-band run, no new coefficients are coded for this block. Only
            // coefficients that are already nonzero get one correction bit each, which moves them
            // 1 << categoryHandle further from zero.
            if (eobRun > 0)
            {
                while (k <= scan.parentCaption)
                {
                    position = zigZag[k++];
                    if (block[position] != 0)
                    {
                        bit = ReadBit();
                        if (bit == -1)
                        {
                            return false;
                        }
                        if (bit != 0)
                        {
                            block[position] = block[position] + (block[position] < 0 ? -(1 << scan.categoryHandle) : (1 << scan.categoryHandle));
                        }
                    }
                }
                eobRun--;
                return true;
            }

            // Each code is read from the AC table until the band is complete or an end-of-band
            // code ends it.
            while (k <= scan.parentCaption)
            {
                int code = DecodeHuffman(acTable);
                if (code == 9999)
                {
                    return false;
                }
                // Run of 16: skip sixteen zero coefficients, reading a correction bit for every
                // nonzero one passed. The index is taken modulo 64 so it cannot run off the table.
                if (code == 240)
                {
                    int i = 0;
                    while (i < 16)
                    {
                        position = zigZag[k++ % zigZag.Length];
                        if (block[position] == 0)
                        {
                            i++;
                        }
                        else
                        {
                            bit = ReadBit();
                            if (bit == -1)
                            {
                                return false;
                            }
                            if (bit != 0)
                            {
                                block[position] = block[position] + (block[position] < 0 ? -(1 << scan.categoryHandle) : (1 << scan.categoryHandle));
                            }
                        }
                    }
                }
                else if ((code & 15) == 0)
                {
                    // End-of-band with a run count. For example, code 0x20 reads 2 extra bits;
                    // bits 01 give eobRun = 1 + 4 = 5. This block uses one, so the next four
                    // blocks take the eobRun branch.
                    int bits = code >> 4;
                    eobRun = 0;
                    for (int i = 0; i < bits; i++)
                    {
                        bit = ReadBit();
                        if (bit == -1)
                        {
                            return false;
                        }
                        eobRun = (eobRun << 1) | bit;
                    }
                    eobRun = eobRun + (1 << bits);
                    while (k <= scan.parentCaption)
                    {
                        position = zigZag[k++];
                        if (block[position] != 0)
                        {
                            bit = ReadBit();
                            if (bit == -1)
                            {
                                return false;
                            }
                            if (bit != 0)
                            {
                                block[position] = block[position] + (block[position] < 0 ? -(1 << scan.categoryHandle) : (1 << scan.categoryHandle));
                            }
                        }
                    }
                    // This block counts as the first block of the run.
                    eobRun--;
                    break;
                }
                else
                {
                    // New coefficient after a zero run. The loop stops at the (zeros + 1)-th zero
                    // coefficient, correcting every nonzero coefficient it passes, and the new
                    // value is placed there. For example, run 1 passes one zero and lands on the
                    // second.
                    int zeros = (code >> 4) & 15;
                    size = code & 15;
                    value = ReceiveExtend(size);
                    if (value == 9999)
                    {
                        return false;
                    }
                    position = 0;
                    int i = 0;
                    do
                    {
                        position = zigZag[k++ % zigZag.Length];
                        while (block[position] != 0)
                        {
                            bit = ReadBit();
                            if (bit == -1)
                            {
                                return false;
                            }
                            if (bit != 0)
                            {
                                block[position] = block[position] + (block[position] < 0 ? -(1 << scan.categoryHandle) : (1 << scan.categoryHandle));
                            }
                            position = zigZag[k++ % zigZag.Length];
                        }
                        i++;
                    } while (i <= zeros);
                    block[position] = value << scan.categoryHandle;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns the accumulated coefficient planes into pixels after all scans, MCU by MCU over
        /// the padded area. Each block is read in the coefficient layout DecodeScan used,
        /// transformed, and written back over the same plane with upsampling. Colour conversion
        /// then runs on each finished MCU.
        /// </summary>
        private void InverseTransformImage()
        {
            int[] block = new int[64];
            int[] samples = new int[64];
            for (int y0 = 0; y0 < paddedHeight; y0 += mcuHeight)
            {
                for (int x0 = 0; x0 < paddedWidth; x0 += mcuWidth)
                {
                    for (int k = 0; k < componentCount; k++)
                    {
                        // Each component uses the quantisation table its frame entry names.
                        short[] quant = quantTables[components[k].optionsHeader];
                        int blockWidth = mcuWidth / components[k].messageLength;
                        int blockHeight = mcuHeight / components[k].versionEnabled;
                        int scaleX = blockWidth / 8;
                        int scaleY = blockHeight / 8;
                        for (int l = 0; l < mcuHeight; l += blockHeight)
                        {
                            for (int m = 0; m < mcuWidth; m += blockWidth)
                            {
                                int[] data = componentData[k];
                                int n = ((y0 + l) * paddedWidth) + (x0 + m);
                                int o = 0;
                                int p = 0;
                                // Gather coefficients from the same layout DecodeScan wrote: eight
                                // columns per row, rows scaleY pixel rows apart.
                                for (; o < 8; o++, p += 8, n += paddedWidth * scaleY)
                                {
                                    block[p] = data[n];
                                    block[p + 1] = data[n + 1];
                                    block[p + 2] = data[n + 2];
                                    block[p + 3] = data[n + 3];
                                    block[p + 4] = data[n + 4];
                                    block[p + 5] = data[n + 5];
                                    block[p + 6] = data[n + 6];
                                    block[p + 7] = data[n + 7];
                                }
                                InverseDct(quant, block, samples);
                                data = componentData[k];
                                n = ((y0 + l) * paddedWidth) + (x0 + m);
                                // Samples are written back masked to 0..255. The unscaled case
                                // fills an 8x8 area row by row.
                                if (scaleX == 1 && scaleY == 1)
                                {
                                    o = 0;
                                    p = 0;
                                    for (; o < 8; o++, p += 8, n += paddedWidth)
                                    {
                                        data[n] = samples[p] & 255;
                                        data[n + 1] = samples[p + 1] & 255;
                                        data[n + 2] = samples[p + 2] & 255;
                                        data[n + 3] = samples[p + 3] & 255;
                                        data[n + 4] = samples[p + 4] & 255;
                                        data[n + 5] = samples[p + 5] & 255;
                                        data[n + 6] = samples[p + 6] & 255;
                                        data[n + 7] = samples[p + 7] & 255;
                                    }
                                }
                                else if (scaleX == 2 && scaleY == 2)
                                {
                                    // 2x2 case: n walks even pixel rows and q the odd row below,
                                    // so each sample fills a 2x2 square.
                                    int q = n + paddedWidth;
                                    o = 0;
                                    p = 0;

                                    for (; o < 16; o += 2, p += 8, n += paddedWidth * 2, q += paddedWidth * 2)
                                    {
                                        data[n] = data[n + 1] = data[q] = data[q + 1] = samples[p] & 255;
                                        data[n + 2] = data[n + 3] = data[q + 2] = data[q + 3] = samples[p + 1] & 255;
                                        data[n + 4] = data[n + 5] = data[q + 4] = data[q + 5] = samples[p + 2] & 255;
                                        data[n + 6] = data[n + 7] = data[q + 6] = data[q + 7] = samples[p + 3] & 255;
                                        data[n + 8] = data[n + 9] = data[q + 8] = data[q + 9] = samples[p + 4] & 255;
                                        data[n + 10] = data[n + 11] = data[q + 10] = data[q + 11] = samples[p + 5] & 255;
                                        data[n + 12] = data[n + 13] = data[q + 12] = data[q + 13] = samples[p + 6] & 255;
                                        data[n + 14] = data[n + 15] = data[q + 14] = data[q + 15] = samples[p + 7] & 255;
                                    }
                                }
                                else
                                {
                                    p = 0;
                                    o = 0;

                                    // General case: each sample is repeated over a
                                    // scaleX-by-scaleY rectangle, and n moves down scaleY rows per
                                    // sample row.
                                    for (; o < 8; o++, n += paddedWidth * scaleY)
                                    {
                                        for (int r = 0, offset = 0; r < 8; r++, offset += scaleX)
                                        {
                                            int u = n + offset;

                                            for (int q = 0; q < scaleY; q++)
                                            {
                                                for (int v = 0; v < scaleX; v++)
                                                {
                                                    data[u + v] = samples[p] & 255;
                                                }
                                                u += paddedWidth;
                                            }
                                            p++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Same YCbCr conversion as DecodeMcuRow, applied to the finished MCU in the
                    // whole-image planes. With four components the first three are inverted and
                    // the fourth left alone.
                    if (colorTransform != 0)
                    {
                        if (componentCount == 3)
                        {
                            for (int j = 0; j < mcuHeight; j++)
                            {
                                int[] plane0 = componentData[0];
                                int pos0 = ((y0 + j) * paddedWidth) + x0;
                                int[] plane1 = componentData[1];
                                int pos1 = ((y0 + j) * paddedWidth) + x0;
                                int[] plane2 = componentData[2];
                                int pos2 = ((y0 + j) * paddedWidth) + x0;
                                for (int l = 0; l < mcuWidth; l++)
                                {
                                    int luma = plane0[pos0];
                                    int cb = plane1[pos1] - 128;
                                    int cr = plane2[pos2] - 128;
                                    int red = ((luma << 16) + (CrToR * cr) + 32768) >> 16;
                                    plane0[pos0++] = clampTable[ClampOffset + red];
                                    int green = ((luma << 16) + (CbToG * cb) + (CrToG * cr) + 32768) >> 16;
                                    plane1[pos1++] = clampTable[ClampOffset + green];
                                    int blue = ((luma << 16) + (CbToB * cb) + 32768) >> 16;
                                    plane2[pos2++] = clampTable[ClampOffset + blue];
                                }
                            }
                        }
                        else if (componentCount == 4)
                        {
                            for (int j = 0; j < mcuHeight; j++)
                            {
                                int[] plane0 = componentData[0];
                                int pos0 = ((y0 + j) * paddedWidth) + x0;
                                int[] plane1 = componentData[1];
                                int pos1 = ((y0 + j) * paddedWidth) + x0;
                                int[] plane2 = componentData[2];
                                int pos2 = ((y0 + j) * paddedWidth) + x0;
                                for (int l = 0; l < mcuWidth; l++)
                                {
                                    int luma = plane0[pos0];
                                    int cb = plane1[pos1] - 128;
                                    int cr = plane2[pos2] - 128;
                                    int red = ((luma << 16) + (CrToR * cr) + 32768) >> 16;
                                    plane0[pos0++] = 255 - clampTable[ClampOffset + red];
                                    int green = ((luma << 16) + (CbToG * cb) + (CrToG * cr) + 32768) >> 16;
                                    plane1[pos1++] = 255 - clampTable[ClampOffset + green];
                                    int blue = ((luma << 16) + (CbToB * cb) + 32768) >> 16;
                                    plane2[pos2++] = 255 - clampTable[ClampOffset + blue];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Integer 8x8 inverse DCT: rows first, then columns, using the 4096-scaled constants. It
        /// writes 8-bit samples in row-major order. block is changed in place: it ends up
        /// dequantised and transformed, so callers must reload coefficients before using it again.
        /// </summary>
        private void InverseDct(short[] quant, int[] block, int[] samples)
        {
            // Dequantise: both arrays are in natural order, so entries multiply position by
            // position.
            for (int a0 = 0; a0 < 64; a0++)
            {
                block[a0] *= quant[a0];
            }

            int t;
            int x0;
            int x1;
            int x2;
            int x3;
            int x4;
            int x5;
            int x6;
            int x7;

            for (int a0 = 0; a0 < 64; a0 += 8)
            {
                // A row with only a DC term transforms to a constant. For example, DC 8 gives
                // (5793·8 + 512) >> 10 = 45, the same scale the full path below produces.
                if (block[a0 + 1] == 0 && block[a0 + 2] == 0 && block[a0 + 3] == 0 && block[a0 + 4] == 0 && block[a0 + 5] == 0 && block[a0 + 6] == 0 && block[a0 + 7] == 0)
                {
                    t = ((Sqrt2 * block[a0]) + 512) >> 10;
                    block[a0] = t;
                    block[a0 + 1] = t;
                    block[a0 + 2] = t;
                    block[a0 + 3] = t;
                    block[a0 + 4] = t;
                    block[a0 + 5] = t;
                    block[a0 + 6] = t;
                    block[a0 + 7] = t;
                }
                else
                {
                    // Full row transform. Inputs are scaled up (shift by 8 after the 4096-scaled
                    // multiply, or shift left by 4) so the later halving steps keep precision.
                    x0 = ((Sqrt2 * block[a0]) + 128) >> 8;
                    x1 = ((Sqrt2 * block[a0 + 4]) + 128) >> 8;
                    x2 = block[a0 + 2];
                    x3 = block[a0 + 6];
                    x4 = ((HalfSqrt2 * (block[a0 + 1] - block[a0 + 7])) + 128) >> 8;
                    x5 = ((HalfSqrt2 * (block[a0 + 1] + block[a0 + 7])) + 128) >> 8;
                    x6 = block[a0 + 3] << 4;
                    x7 = block[a0 + 5] << 4;
                    t = (x0 - x1 + 1) >> 1;
                    x0 = (x0 + x1 + 1) >> 1;
                    x1 = t;
                    t = ((x2 * Sin6) + (x3 * Cos6) + 128) >> 8;
                    x2 = ((x2 * Cos6) - (x3 * Sin6) + 128) >> 8;
                    x3 = t;
                    t = (x4 - x7 + 1) >> 1;
                    x4 = (x4 + x7 + 1) >> 1;
                    x7 = t;
                    t = (x5 + x6 + 1) >> 1;
                    x6 = (x5 - x6 + 1) >> 1;
                    x5 = t;
                    t = (x0 - x3 + 1) >> 1;
                    x0 = (x0 + x3 + 1) >> 1;
                    x3 = t;
                    t = (x1 - x2 + 1) >> 1;
                    x1 = (x1 + x2 + 1) >> 1;
                    x2 = t;
                    t = ((x4 * Sin3) + (x5 * Cos3) + 2048) >> 12;
                    x4 = ((x4 * Cos3) - (x5 * Sin3) + 2048) >> 12;
                    x5 = t;
                    t = ((x6 * Sin1) + (x7 * Cos1) + 2048) >> 12;
                    x6 = ((x6 * Cos1) - (x7 * Sin1) + 2048) >> 12;
                    x7 = t;
                    block[a0] = x0 + x5;
                    block[a0 + 7] = x0 - x5;
                    block[a0 + 1] = x1 + x7;
                    block[a0 + 6] = x1 - x7;
                    block[a0 + 2] = x2 + x6;
                    block[a0 + 5] = x2 - x6;
                    block[a0 + 3] = x3 + x4;
                    block[a0 + 4] = x3 - x4;
                }
            }

            // Column pass over the row results. Its shifts are sized so the output is 16 times the
            // final sample value before the level shift.
            for (int a0 = 0; a0 < 8; a0++)
            {
                if (block[a0 + 8] == 0 && block[a0 + 16] == 0 && block[a0 + 24] == 0 && block[a0 + 32] == 0 && block[a0 + 40] == 0 && block[a0 + 48] == 0 && block[a0 + 56] == 0)
                {
                    // DC-only column shortcut. Continuing the example, (5793·45 + 8192) >> 14 =
                    // 16.
                    t = ((Sqrt2 * block[a0]) + 8192) >> 14;
                    block[a0] = t;
                    block[a0 + 8] = t;
                    block[a0 + 16] = t;
                    block[a0 + 24] = t;
                    block[a0 + 32] = t;
                    block[a0 + 40] = t;
                    block[a0 + 48] = t;
                    block[a0 + 56] = t;
                }
                else
                {
                    x0 = ((Sqrt2 * block[a0]) + 2048) >> 12;
                    x1 = ((Sqrt2 * block[a0 + 32]) + 2048) >> 12;
                    x2 = block[a0 + 16];
                    x3 = block[a0 + 48];
                    x4 = ((HalfSqrt2 * (block[a0 + 8] - block[a0 + 56])) + 2048) >> 12;
                    x5 = ((HalfSqrt2 * (block[a0 + 8] + block[a0 + 56])) + 2048) >> 12;
                    x6 = block[a0 + 24];
                    x7 = block[a0 + 40];
                    t = (x0 - x1 + 1) >> 1;
                    x0 = (x0 + x1 + 1) >> 1;
                    x1 = t;
                    t = ((x2 * Sin6) + (x3 * Cos6) + 2048) >> 12;
                    x2 = ((x2 * Cos6) - (x3 * Sin6) + 2048) >> 12;
                    x3 = t;
                    t = (x4 - x7 + 1) >> 1;
                    x4 = (x4 + x7 + 1) >> 1;
                    x7 = t;
                    t = (x5 + x6 + 1) >> 1;
                    x6 = (x5 - x6 + 1) >> 1;
                    x5 = t;
                    t = (x0 - x3 + 1) >> 1;
                    x0 = (x0 + x3 + 1) >> 1;
                    x3 = t;
                    t = (x1 - x2 + 1) >> 1;
                    x1 = (x1 + x2 + 1) >> 1;
                    x2 = t;
                    t = ((x4 * Sin3) + (x5 * Cos3) + 2048) >> 12;
                    x4 = ((x4 * Cos3) - (x5 * Sin3) + 2048) >> 12;
                    x5 = t;
                    t = ((x6 * Sin1) + (x7 * Cos1) + 2048) >> 12;
                    x6 = ((x6 * Cos1) - (x7 * Sin1) + 2048) >> 12;
                    x7 = t;
                    block[a0] = x0 + x5;
                    block[a0 + 56] = x0 - x5;
                    block[a0 + 8] = x1 + x7;
                    block[a0 + 48] = x1 - x7;
                    block[a0 + 16] = x2 + x6;
                    block[a0 + 40] = x2 - x6;
                    block[a0 + 24] = x3 + x4;
                    block[a0 + 32] = x3 - x4;
                }
            }

            // Scale down by 16 with rounding, then add 384: 256 for the clamp-table offset plus
            // 128 to undo the level shift. For example, 16 becomes (16 + 8) >> 4 = 1 and index
            // 385, i.e. sample 129. An index outside the table leaves that sample's previous value
            // in place.
            for (int a0 = 0; a0 < 64; a0++)
            {
                int index = 384 + ((block[a0] + 8) >> 4);
                if (index >= 0 && index < clampTable.Length)
                {
                    samples[a0] = clampTable[index];
                }
            }
        }

        /// <summary>
        /// Decodes one canonical Huffman symbol, reading bits one at a time up to length 16. For
        /// each length, messageLength holds the first code, versionEnabled the code count, and
        /// cancelCache the index of the first symbol in optionsHeader. It returns 9999 when bits
        /// run out or no code of up to 16 bits matches.
        /// </summary>
        private int DecodeHuffman(AssemblyCollection table)
        {
            short code = 0;
            int bitLength = 0;

            do
            {
                int nextBit;
                if ((nextBit = ReadBit()) == -1)
                {
                    return 9999;
                }
                code = (short)((code << 1) + nextBit);
                bitLength++;

                // A code matches at this length when it falls within that length's code range. For
                // example, with counts 0, 1, 5 for lengths 1 to 3, the first codes are 0, 0 and 2.
                // Bits 011 give code 3 at length 3, so 3 - 2 = 1 < 5 and the symbol is
                // optionsHeader[1 + 1].
                if ((code - table.messageLength[bitLength]) < table.versionEnabled[bitLength])
                {
                    code -= table.messageLength[bitLength];
                    return table.optionsHeader[table.cancelCache[bitLength] + code];
                }
            } while (bitLength < 16);
            return 9999;
        }

        /// <summary>
        /// Reads size raw bits and sign-extends them as JPEG magnitude categories do. For example,
        /// size 3 with bits 010 gives 2, which is below 4, so 2 - 7 = -5, while bits 110 give +6.
        /// Size 0 returns 0, because the shift count -1 is masked to 31 and the test fails. It
        /// returns 9999 when bits run out.
        /// </summary>
        private int ReceiveExtend(int size)
        {
            int value = 0;

            for (int i = 0; i < size; i++)
            {
                int bit;
                if ((bit = ReadBit()) == -1)
                {
                    return 9999;
                }
                value = (value << 1) + bit;
            }
            if (value < 1 << (size - 1))
            {
                value -= (1 << size) - 1;
            }
            return value;
        }

        /// <summary>
        /// Returns the next entropy-coded bit, most significant bit first, or -1 at end of stream
        /// or at a marker.
        /// </summary>
        private int ReadBit()
        {
            if (bitsLeft == 0)
            {
                int value;

                if ((value = ReadByte()) == -1)
                {
                    return -1;
                }
                // A 0xFF data byte is followed by a stuffed 0x00. Extra 0xFF fill bytes are
                // skipped. Any other following byte is a marker: it has already been read, and the
                // bit read fails.
                if (value == 255)
                {
                    int next;

                    do
                    {
                        next = ReadByte();
                    } while (next == 255);
                    if (next != 0)
                    {
                        return -1;
                    }
                }
                currentByte = value;
                bitsLeft = 8;
            }

            int result = (currentByte >> (bitsLeft - 1)) & 1;
            bitsLeft--;
            return result;
        }

        /// <summary>
        /// Reads markers and their segments until a start-of-scan header has been read, returning
        /// true. It returns false at end of image (217), end of stream, on a segment reader
        /// failure, or on an unsupported marker below 224. Tables and restart intervals seen on the
        /// way update the shared state, so it is also used between progressive scans.
        /// </summary>
        internal bool CloseAssistant()
        {
            int marker = 0;
            bool done = false;

            while (!done)
            {
                marker = NextMarker();
                // Marker codes come from the JPEG standard. 192 and 193 are handled as sequential
                // frames, 194 as a progressive frame, and 196 as Huffman tables. -1 means the
                // stream ended.
                if (marker <= 196)
                {
                    if (marker == -1)
                    {
                        return false;
                    }
                    switch (marker)
                    {
                        case 192:
                        case 193:
                            if (ReadBaselineFrame())
                            {
                                continue;
                            }
                            return false;
                        case 194:
                            if (ReadProgressiveFrame())
                            {
                                continue;
                            }
                            return false;
                        case 196:
                            if (ReadHuffmanTables())
                            {
                                continue;
                            }
                            return false;
                    }
                }
                else
                {
                    switch (marker)
                    {
                        // 217 is end of image. It also stops the scan loop in CleanSelection.
                        case 217:
                            return false;
                        // 218 is start of scan; reading its header ends the search.
                        case 218:
                            if (!ReadScanHeader())
                            {
                                return false;
                            }
                            done = true;
                            continue;
                        case 219:
                            if (ReadQuantizationTables())
                            {
                                continue;
                            }
                            return false;
                        case 221:
                            if (ReadRestartInterval())
                            {
                                continue;
                            }
                            return false;
                        case 224:
                            if (ReadJfifSegment())
                            {
                                continue;
                            }
                            return false;
                        case 225:
                            ReadExifSegment();
                            continue;
                        case 238:
                            if (ReadAdobeSegment())
                            {
                                continue;
                            }
                            return false;
                        // 216 is start of image and has no segment to read.
                        case 216:
                            continue;
                    }
                }

                // Other markers from 224 up are skipped by reading their length and discarding the
                // payload, e.g. a length field of 10 skips 8 bytes. Anything else is unsupported.
                if (marker >= 224)
                {
                    int length = ReadUInt16() - 2;
                    for (int c = 0; c < length; c++)
                    {
                        ReadByte();
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a sequential frame header: precision (only 8 accepted), height, width, and 1 to 4
        /// components. Each component has an identifier, sampling factors 1 to 4, and a
        /// quantisation table index. The leading length field is read and ignored.
        /// </summary>
        private bool ReadBaselineFrame()
        {
            ReadUInt16();
            int precision = ReadByte();
            height = ReadUInt16();
            width = ReadUInt16();
            componentCount = ReadByte();
            if (componentCount <= 0 || componentCount > 4)
            {
                componentCount = 0;
                return false;
            }
            if (precision != 8)
            {
                return false;
            }
            for (int c = 0; c < componentCount; c++)
            {
                components[c] = new EmulatorOptions();
                components[c].cancelCache = ReadByte();
                // The sampling byte packs horizontal in the high nibble and vertical in the low
                // nibble, e.g. 0x21 is h=2, v=1.
                int sampling = ReadByte();
                components[c].messageLength = (sampling >> 4) & 15;
                components[c].versionEnabled = sampling & 15;
                components[c].optionsHeader = ReadByte();
                if (components[c].messageLength < 1 || components[c].messageLength > 4 || components[c].versionEnabled < 1 || components[c].versionEnabled > 4)
                {
                    return false;
                }
            }
            progressive = false;
            return true;
        }

        /// <summary>
        /// Same parsing as ReadBaselineFrame, but it marks the image progressive so CleanSelection
        /// decodes all scans into whole-image planes.
        /// </summary>
        private bool ReadProgressiveFrame()
        {
            ReadUInt16();
            int precision = ReadByte();
            height = ReadUInt16();
            width = ReadUInt16();
            componentCount = ReadByte();
            if (componentCount <= 0 || componentCount > 4)
            {
                componentCount = 0;
                return false;
            }
            if (precision != 8)
            {
                return false;
            }
            for (int c = 0; c < componentCount; c++)
            {
                components[c] = new EmulatorOptions();
                components[c].cancelCache = ReadByte();
                int sampling = ReadByte();
                components[c].messageLength = (sampling >> 4) & 15;
                components[c].versionEnabled = sampling & 15;
                components[c].optionsHeader = ReadByte();
                if (components[c].messageLength < 1 || components[c].messageLength > 4 || components[c].versionEnabled < 1 || components[c].versionEnabled > 4)
                {
                    return false;
                }
            }
            progressive = true;
            return true;
        }

        /// <summary>
        /// Reads a start-of-scan header: which components take part and their DC and AC tables,
        /// then the band start, band end and the two approximation nibbles. The first scan decides
        /// allComponentsInScan, and with it the decoding path CleanSelection takes.
        /// </summary>
        private bool ReadScanHeader()
        {
            int length = ReadUInt16() - 2;
            scan.messageLength = ReadByte();
            if (scan.messageLength <= 0 || scan.messageLength > 4)
            {
                scan.messageLength = 0;
                return false;
            }
            length--;
            // After the component count, the segment must hold two bytes per component plus three.
            // For example, 3 components need a length field of 12: 12 - 2 - 1 = 9 = 2·3 + 3.
            if (length != ((2 * scan.messageLength) + 3))
            {
                return false;
            }
            // Every flag is cleared first, so only the components listed in this scan are decoded
            // by DecodeScan.
            allComponentsInScan = scan.messageLength == componentCount;
            for (int b = 0; b < componentCount; b++)
            {
                scan.cancelCache[b] = false;
            }
            int tables;
            for (int b = 0; b < scan.messageLength; b++)
            {
                int id = ReadByte();
                int d;
                // Fast path when scan components appear in frame order; otherwise the identifier
                // is searched for, and an unknown one fails.
                if (id == components[b].cancelCache)
                {
                    d = b;
                }
                else
                {
                    for (d = 0; d < componentCount; d++)
                    {
                        if (id == components[d].cancelCache)
                        {
                            break;
                        }
                    }
                    if (d == componentCount)
                    {
                        return false;
                    }
                }
                scan.cancelCache[d] = true;
                // High nibble selects the DC table and low nibble the AC table, stored by frame
                // component index.
                tables = ReadByte();
                scan.versionEnabled[d] = (tables >> 4) & 15;
                scan.optionsHeader[d] = tables & 15;
            }
            // Band start and end, then the high and low successive-approximation bit positions
            // from one packed byte.
            scan.childName = ReadByte();
            scan.parentCaption = ReadByte();
            tables = ReadByte();
            scan.pathList = (tables >> 4) & 15;
            scan.categoryHandle = tables & 15;
            return true;
        }

        /// <summary>
        /// Reads all quantisation tables in one segment. A precision nibble of 0 means 8-bit
        /// entries and 1 means 16-bit, and the table index must be below 4. Entries arrive in
        /// zigzag order and are stored in natural order through zigZag.
        /// </summary>
        private bool ReadQuantizationTables()
        {
            for (int length = ReadUInt16() - 2; length > 0; )
            {
                int table = ReadByte();
                int precision = (table >> 4) & 15;
                table = table & 15;

                if (precision > 1 || table >= 4)
                {
                    return false;
                }
                // The count grows only when tables are defined in index order.
                if (table == quantTableCount)
                {
                    quantTableCount = table + 1;
                }
                for (int i = 0; i < 64; i++)
                {
                    if (precision != 0)
                    {
                        quantTables[table][zigZag[i]] = (short)ReadUInt16();
                    }
                    else
                    {
                        quantTables[table][zigZag[i]] = (short)ReadByte();
                    }
                }

                // Each table uses one info byte plus 64 or 128 value bytes; the loop ends once the
                // segment length is used up.
                if (precision != 0)
                {
                    length = length - 129;
                }
                else
                {
                    length = length - 65;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads all Huffman tables in one segment into canonical form. Bit 4 of the info byte
        /// selects AC (set) or DC, and the low nibble is the table index, which must be below 4.
        /// Redefining an index overwrites that table, which later scans then use.
        /// </summary>
        private bool ReadHuffmanTables()
        {
            for (int length = ReadUInt16() - 2; length > 0; )
            {
                int info = ReadByte();
                length--;
                if ((info & 15) >= 4)
                {
                    return false;
                }
                AssemblyCollection table;
                if ((info & 16) != 0)
                {
                    info = info & 15;
                    if (info >= acTableCount)
                    {
                        acTableCount = info + 1;
                    }
                    table = acTables[info];
                }
                else
                {
                    info = info & 15;
                    if (info >= dcTableCount)
                    {
                        dcTableCount = info + 1;
                    }
                    table = dcTables[info];
                }
                int total = 0;
                short code = 0;
                // For each code length: remember the index of its first symbol and its first code,
                // then compute the next length's first code as (code + count) << 1, the canonical
                // Huffman rule.
                for (int i = 1; i <= 16; i++)
                {
                    int count = ReadByte();
                    table.cancelCache[i] = total;
                    table.messageLength[i] = code;
                    table.versionEnabled[i] = (short)count;
                    total = total + count;
                    code = (short)((code + count) << 1);
                }
                length = length - 16;

                // Symbol values follow in code order; total is the sum of all 16 counts.
                for (int i = 0; i < total; i++)
                {
                    table.optionsHeader[i] = ReadByte();
                }
                length = length - total;
            }
            return true;
        }

        /// <summary>
        /// Reads a restart-interval segment, whose length must be exactly 4, and keeps the interval
        /// in MCUs; 0 turns restarts off.
        /// </summary>
        private bool ReadRestartInterval()
        {
            if (ReadUInt16() != 4)
            {
                return false;
            }
            restartInterval = ReadUInt16();
            return true;
        }

        /// <summary>
        /// Reads an application segment. It sets isJfif when the payload starts with the five bytes
        /// J, F, I, F, 0, and it discards the rest. It returns false only if the stream ends inside
        /// the segment.
        /// </summary>
        private bool ReadJfifSegment()
        {
            char[] id = new char[5];
            int length = ReadUInt16();
            length -= 2;
            // Payloads shorter than five bytes are skipped without checking the identifier.
            if (length >= 5)
            {
                for (int c = 0; c < 5; c++)
                {
                    int d;
                    if ((d = ReadByte()) == -1)
                    {
                        return false;
                    }
                    id[c] = (char)d;
                }
                length -= 5;
                if (id[0] == 'J' && id[1] == 'F' && id[2] == 'I' && id[3] == 'F' && id[4] == 0)
                {
                    isJfif = true;
                }
            }
            while (length > 0)
            {
                if (ReadByte() == -1)
                {
                    return false;
                }
                length--;
            }
            return true;
        }

        /// <summary>
        /// Reads an Adobe application segment. The length must cover at least the 12 bytes read
        /// here. The identifier must contain the string TextFileType.RemoveWindow(69371) returns.
        /// The twelfth byte read becomes colorTransform, and any remaining bytes are skipped. A
        /// segment that fails the check makes CloseAssistant fail.
        /// </summary>
        private bool ReadAdobeSegment()
        {
            char[] id = new char[12];
            int length = ReadUInt16();

            if (length < 14)
            {
                return false;
            }
            for (int c = 0; c < 12; c++)
            {
                int d;
                if ((d = ReadByte()) == -1)
                {
                    return false;
                }
                id[c] = (char)d;
            }
            string text = new string(id);
            if (text.IndexOf(TextFileType.RemoveWindow(69371)) == -1)
            {
                return false;
            }
            // This explicit setting wins over the choice CleanSelection would make, because that
            // choice only runs while colorTransform is still -1.
            colorTransform = id[11];
            hasAdobeMarker = true;
            // Skips the rest: 2 length bytes plus 12 identifier bytes plus length - 14 more add up
            // to the declared length.
            for (int c = 14; c < length; c++)
            {
                if (ReadByte() == -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads an Exif application segment whole into memory. If the payload starts with the
        /// expected four bytes and a zero 16-bit value, the rest is parsed with WindowHelper. The
        /// orientation is then taken from the first directory's entry under
        /// QueueConverter.generatorEnabled, if present. Segments that fail either check are skipped
        /// silently.
        /// </summary>
        private void ReadExifSegment()
        {
            byte[] header = new byte[64];
            // The 16-bit value read is treated as the segment length including its own two bytes,
            // so the payload is two bytes shorter.
            byte[] data = new byte[PDFNumberReader.ReadUShort(input, header) - 2];
            input.Read(data, 0, data.Length);
            System.IO.MemoryStream exif = new System.IO.MemoryStream(data);
            exif.Read(header, 0, 4);
            if (header[0] != 69 || header[1] != 120 || header[2] != 105 || header[3] != 102)
            {
                return;
            }
            if (PDFNumberReader.ReadUShort(exif, header) != 0)
            {
                return;
            }
            // The parser gets the in-memory stream and the position just after the checked header
            // bytes.
            long offset = exif.Position;
            WindowHelper reader = new WindowHelper();
            reader.UnregisterSolution(exif, offset, false, false);
            ActivityHelper entry = null;

            if (reader.RemoveWindow[0].HideDevice.TryGetValue(QueueConverter.generatorEnabled, out entry))
            {
                orientation = (int)entry.ExtractPciture;
            }
        }

        /// <summary>
        /// Reads the next marker and reports whether it is end of image (217).
        /// </summary>
        private bool ReadEndOfImage()
        {
            if (NextMarker() != 217)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Scans forward for the next marker: a 0xFF followed by a nonzero byte, skipping fill 0xFF
        /// bytes and stuffed 0xFF 0x00 pairs. At end of stream ReadByte yields -1, which also exits
        /// the scan, so -1 is returned.
        /// </summary>
        private int NextMarker()
        {
            int marker;
            while (true)
            {
                marker = ReadByte();
                if (marker != 255 && marker != -1)
                {
                    continue;
                }
                // Consecutive 0xFF bytes are fill; the first other byte is the marker code, or 0
                // for stuffed data.
                do
                {
                    marker = ReadByte();
                } while (marker == 255);
                if (marker != 0)
                {
                    break;
                }
            }
            return marker;
        }

        /// <summary>
        /// Reads a big-endian 16-bit value, as all JPEG segment lengths are stored, or -1 if the
        /// stream ends.
        /// </summary>
        private int ReadUInt16()
        {
            int high;
            int low;

            if ((high = ReadByte()) == -1)
            {
                return -1;
            }
            if ((low = ReadByte()) == -1)
            {
                return -1;
            }
            return (high << 8) + low;
        }

        /// <summary>
        /// Every header and entropy read goes through here, one byte at a time from the input
        /// stream, with -1 at its end.
        /// </summary>
        private int ReadByte()
        {
            return input.ReadByte();
        }
    }
}
