/*
 * Decodes a JPEG byte stream into 8-bit sample planes, one per component, and hands the samples
 * out pixel by pixel or writes them out as whole rows. ChangeFile must run first. It walks the
 * markers through CleanRegistry up to the first start-of-scan, which fixes the image size, the
 * components, the tables and whether a color transform applies. Sequential images whose first scan
 * lists every component are decoded lazily, one MCU row at a time, into a strip as DeployRegistry,
 * JoinDockingPane or BuildMenuItem ask for samples. Other images are decoded scan by scan into
 * full-size coefficient planes, which SearchView then turns into samples in one pass. Every reader
 * shares the same cursor fields, bit-reader state and input stream, so each call advances one
 * common position.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Services;

namespace GARSALIX.Components.PDF4NET.Win
{
    /* IMAGE JPEG DECODER*/
    internal class ContextDesigner
	{
        #region MEMBER VARIABLES
		/// <summary>
		/// True after a progressive frame header (TogglePath) and false after a sequential one
		/// (DisableStub). Together with firstWrapper it chooses between full-plane decoding and
		/// strip decoding.
		/// </summary>
		private bool cancelToken;
		/// <summary>
		/// True when the current scan lists as many components as the frame has. Only then, and
		/// only for sequential frames, is the one-MCU-row strip in timerInitialized used.
		/// </summary>
		private bool firstWrapper;
		/// <summary>
		/// MCU width in pixels: the largest horizontal sampling factor times 8, set in ChangeFile.
		/// </summary>
		private int containerSet;
		/// <summary>
		/// MCU height in pixels: the largest vertical sampling factor times 8.
		/// </summary>
		private int reasonInstance;
		/// <summary>
		/// Row stride of the planes and strip rows: the image width rounded up to whole MCUs.
		/// </summary>
		private int messageToken;
		/// <summary>
		/// Image height rounded up to whole MCUs. Only the full-plane path uses it.
		/// </summary>
		private int activeSyncObject;
		/// <summary>
		/// Color transform selector. -1 means not yet decided, 0 leaves samples as decoded, and any
		/// other value runs the YCbCr conversion after each MCU. An Adobe segment sets it from its
		/// transform byte; otherwise ChangeFile chooses it.
		/// </summary>
		private int address;
		/// <summary>
		/// Set when an APP0 segment carries the JFIF identifier. It makes ChangeFile convert
		/// three-component images.
		/// </summary>
		private bool activeData;
		/// <summary>
		/// Set once an Adobe APP14 segment has been parsed. It is exposed through ProcessTextFile.
		/// </summary>
		private bool timerCache;
		/// <summary>
		/// Restart interval in MCUs, taken from the DRI segment. 0 means no restart markers are
		/// expected.
		/// </summary>
		private int valuesLength;
		/// <summary>
		/// Becomes 1 once the clamp table in messageCache has been filled.
		/// </summary>
		private int queryToken;
		/// <summary>
		/// One past the highest quantization table index defined in sequence by DQT segments.
		/// </summary>
		private int firstNode;
        /// <summary>
        /// One past the highest DC Huffman table index seen in DHT segments.
        /// </summary>
        private int dataHandle;
		/// <summary>
		/// One past the highest AC Huffman table index seen in DHT segments.
		/// </summary>
		private int generatorEnabled;
		/// <summary>
		/// Component cursor for DeployRegistry. It cycles from 0 to currentSession - 1 within one
		/// pixel.
		/// </summary>
		private int parentOptions;
		/// <summary>
		/// Column of the next pixel to hand out.
		/// </summary>
		private int windowID;
		/// <summary>
		/// Row of the next pixel. Once it reaches userDataAvailable, every reader reports end of
		/// data.
		/// </summary>
		private int lastUri;
		/// <summary>
		/// Row inside the current decoded strip. When it reaches reasonInstance, the next strip has
		/// to be decoded.
		/// </summary>
		private int filterLength;
		/// <summary>
		/// Number of MCUs left before the next restart marker is due.
		/// </summary>
		private int nextMessage;
		/// <summary>
		/// Restart marker code expected next. It cycles through 208 to 215.
		/// </summary>
		private int windowToken;
		/// <summary>
		/// Remaining end-of-band run in a progressive AC scan. While it is positive, blocks receive
		/// only correction bits.
		/// </summary>
		private int previousMessage;
        /// <summary>
        /// Byte currently being consumed by the bit reader.
        /// </summary>
        private int urlInstance;
		/// <summary>
		/// Bits of urlInstance not yet consumed. 0 makes JoinSolution fetch a new byte.
		/// </summary>
		private int idInitialized;
		/// <summary>
		/// Source stream. Every marker, segment and entropy-coded byte is read from it through
		/// HideDialog.
		/// </summary>
		private Stream variableList;
		/// <summary>
		/// Flag passed to ChangeFile. For three-component images it makes BuildMenuItem count four
		/// bytes per pixel, and in ARGB output it routes each pixel through the CMYK-to-RGB
		/// conversion.
		/// </summary>
		private bool pathAvailable;
		/// <summary>
		/// Fixed-point multipliers used by the inverse transform in CleanDisk. The row and column
		/// passes pair them with right shifts of 8 or 12 bits, each rounded by adding half the
		/// divisor first.
		/// </summary>
		private const int colorHandle = 4017;
        private const int optionsEnabled = 799;
        private const int uriCollection = 3406;
        private const int cancelAvailable = 2276;
        private const int outputAvailable = 1567;
        private const int handlerCollection = 3784;
        private const int valuesSet = 5793;
        private const int caption = 2896;
        /// <summary>
        /// Coefficients of the YCbCr-to-RGB step in SearchRegistry and SearchView, with 16
        /// fractional bits. Each sum adds 1 &lt;&lt; 15 before the shift so the result rounds to
        /// nearest.
        /// </summary>
        private const int addressCollection = 91881;
        private const int previousPropStore = -22553;
        private const int containerAvailable = -46802;
        private const int nextSyncObject = 116130;
        /// <summary>
        /// Position of value 0 in messageCache. Lookups add it to a possibly negative value so the
        /// index stays non-negative.
        /// </summary>
        private const int keywords = 256;
		/// <summary>
		/// Image width in pixels, from the frame header.
		/// </summary>
		private int outputInitialized;
		/// <summary>
		/// Image height in pixels, from the frame header unless ChangeFile's second argument
		/// replaces it.
		/// </summary>
		private int userDataAvailable;
		/// <summary>
		/// Component count from the frame header, 1 to 4.
		/// </summary>
		private int currentSession;
		/// <summary>
		/// Defaults to 1. OpenProcess replaces it with the value of one directory entry found in an
		/// APP1 segment, and SplitTextFile exposes it.
		/// </summary>
		private int firstFont;
		/// <summary>
		/// Per-component frame data: identifier, horizontal and vertical sampling factors,
		/// quantization table index, and the running DC predictor in messageToken.
		/// </summary>
		private ProcessEditor[] pathList = new ProcessEditor[4];
		/// <summary>
		/// Header of the current scan: component count, which components take part, their table
		/// selectors, the spectral range and the successive-approximation bits.
		/// </summary>
		private VectorQueue childData = new VectorQueue();
		/// <summary>
		/// Four quantization tables in natural row-major order. ExtractForm stores each entry
		/// through the zigzag map.
		/// </summary>
		private short[][] currentVersion = new short[4][];
		/// <summary>
		/// DC Huffman tables, indexed by the scan's DC selector. The AC tables are in valuesCache.
		/// </summary>
		private ProcessToken[] wrapperSet = new ProcessToken[4];
		private ProcessToken[] valuesCache = new ProcessToken[4];
		/// <summary>
		/// Strip for sequential decoding. Per component, reasonInstance rows of messageToken
		/// samples are allocated, which is one MCU row of the image. The remaining of the 32 row
		/// slots stay null.
		/// </summary>
		private int[][][] timerInitialized = new int[4][][];
		/// <summary>
		/// Full-size planes, one per component, each messageToken by activeSyncObject. They hold
		/// coefficients until SearchView overwrites them with samples.
		/// </summary>
		private int[][] windowHandle = new int[4][];
		/// <summary>
		/// Clamp table. Index keywords + v yields 0 for v below 0, v itself for 0 to 255, and 255
		/// for v from 256 to 511.
		/// </summary>
		private int[] messageCache = new int[768];
        #endregion

		/// <summary>
		/// Only stores the stream and sets up empty tables. Nothing is read until ChangeFile runs.
		/// </summary>
		internal ContextDesigner(Stream cancelToken)
		{
			variableList = cancelToken;
			// -1 leaves the color transform undecided until the headers have been seen.
			address = -1;
			this.cancelToken = firstWrapper = false;
			outputInitialized = userDataAvailable = 0;
			firstFont = 1;
			containerSet = reasonInstance = 0;
			currentSession = 0;
			parentOptions = 0;
			windowID = lastUri = filterLength = 0;
            timerInitialized[0] = new int[32][]; ;
            timerInitialized[1] = new int[32][]; ;
            timerInitialized[2] = new int[32][]; ;
            timerInitialized[3] = new int[32][];
            currentVersion[0] = new short[64];
            currentVersion[1] = new short[64];
            currentVersion[2] = new short[64];
            currentVersion[3] = new short[64];
            wrapperSet[0] = new ProcessToken();
            wrapperSet[1] = new ProcessToken();
            wrapperSet[2] = new ProcessToken();
            wrapperSet[3] = new ProcessToken();
            valuesCache[0] = new ProcessToken();
            valuesCache[1] = new ProcessToken();
            valuesCache[2] = new ProcessToken();
            valuesCache[3] = new ProcessToken();
			int a=0, b;

			// All strip rows and planes start as null because their sizes are unknown until
			// ChangeFile has read the frame header.
			for (; a < 4; a++)
			{
				for (b = 0; b < 32; b++)
				{
					timerInitialized[a][b] = null;
				}
				windowHandle[a] = null;
			}

			/*Skip in case of multiple allocations*/
			if (queryToken == 0)
			{
				// Three passes fill the 768 entries. Indices 0 to 255 get 0, indices 256 to 511
				// get their offset from 256 (index 300 holds 44), and indices 512 to 767 get 255.
				a = (-1) * keywords;
				for (; a < 0; a++)
				{
					messageCache[keywords + a] = 0;
				}
				a = 0;
				for (; a < keywords; a++)
				{
					messageCache[keywords + a] = a;
				}
				a = keywords;
				for (; a < (2 * keywords); a++)
				{
					messageCache[keywords + a] = 0xFF;
				}
				queryToken = 1;
			}
		}

		/// <summary>
		/// Zigzag order: entry k is the natural-order position of the k-th coefficient as it
		/// appears in the stream. ExtractForm, CopyAssembly and SearchMenu all index through it.
		/// </summary>
		private static int[] sessionInstance = 
		{
			0, 1, 8, 16, 9, 2, 3, 10,
			17, 24, 32, 25, 18, 11, 4, 5,
			12, 19, 26, 33, 40, 48, 41, 34,
			27, 20, 13, 6, 7, 14, 21, 28,
			35, 42, 49, 56, 57, 50, 43, 36,
			29, 22, 15, 23, 30, 37, 44, 51,
			58, 59, 52, 45, 38, 31, 39, 46,
			53, 60, 61, 54, 47, 55, 62, 63
		};

		/// <summary>
		/// Image width in pixels.
		/// </summary>
		internal int CloneOptions
		{
			get { return outputInitialized; }
		}

		/// <summary>
		/// Image height in pixels.
		/// </summary>
		internal int DetachIcon
		{
			get { return userDataAvailable; }
		}

        /// <summary>
        /// Number of components.
        /// </summary>
        internal int ProcessImage
		{
			get { return currentSession; }
		}

        internal int SplitTextFile
        {
            get { return firstFont; }
        }

		internal bool ProcessTextFile
		{
			get { return timerCache; }
		}

		/// <summary>
		/// Parses the headers up to the first scan and prepares decoding; it must be called before
		/// any read. The first argument sets pathAvailable, and a non-negative second argument
		/// replaces the frame height, which limits how many rows are handed out. Whenever the
		/// headers fail to parse, lastUri is set to the height so every reader reports end of data
		/// at once.
		/// </summary>
		internal void ChangeFile(bool cancelToken, int firstWrapper)
		{
			pathAvailable = cancelToken;
			this.cancelToken = this.firstWrapper = false;
			outputInitialized = userDataAvailable = 0;
			currentSession = 0;
			firstNode = 0;
            dataHandle = 0;
			generatorEnabled = 0;
			activeData = false;
			timerCache = false;
			valuesLength = 0;

			// CleanRegistry returns true after parsing a start-of-scan header, and false on end of
			// image or any failure.
			if (!CleanRegistry())
			{
				lastUri = userDataAvailable;
				return;
			}
			if (firstWrapper >= 0)
			{
				userDataAvailable = firstWrapper;
			}

			// A single-component image is treated as 1x1 sampled, whatever the frame said, so its
			// MCU is exactly one 8x8 block.
			if (currentSession == 1)
			{
				pathList[0].firstWrapper = pathList[0].containerSet = 1;
			}
			// Finds the largest sampling factors. For example, Y at 2x2 with Cb and Cr at 1x1
			// gives a 16x16 MCU.
			containerSet = pathList[0].firstWrapper;
			reasonInstance = pathList[0].containerSet;
			for (int a = 1; a < currentSession; a++)
			{
				if (pathList[a].firstWrapper > containerSet)
					containerSet = pathList[a].firstWrapper;
				if (pathList[a].containerSet > reasonInstance)
					reasonInstance = pathList[a].containerSet;
			}
			containerSet *= 8;
			reasonInstance *= 8;

			// This runs only when no Adobe segment has set the transform. Three-component JFIF
			// images are converted. Three components with identifiers 82, 71 and 66, in that
			// order, are left as decoded. Other three-component images are converted, and every
			// other component count is left as decoded.
			if (address == (-1))
			{
				if (currentSession == 3)
				{
					if (activeData)
					{
						address = 1;
					}
					else if (pathList[0].cancelToken == 82 &&
						pathList[1].cancelToken == 71 &&
						pathList[2].cancelToken == 66)
					{
						address = 0;
					}
					else
					{
						address = 1;
					}
				}
				else
				{
					address = 0;
				}
			}

			// Progressive frames, and scans that cover only some components, need the whole image
			// in memory, because later scans add to the coefficients of earlier ones.
			if (this.cancelToken || !this.firstWrapper)
			{
				// Rounds the width up to whole MCUs. Width 100 with a 16-pixel MCU gives (100 +
				// 15) / 16 * 16 = 112.
				messageToken = ((outputInitialized + containerSet - 1) / containerSet) * containerSet;
				activeSyncObject = ((userDataAvailable + reasonInstance - 1) / reasonInstance) * reasonInstance;
				// The product is computed in 64 bits, so a huge frame size ends decoding instead
				// of overflowing the plane size.
				if ((long)messageToken * activeSyncObject > int.MaxValue)
				{
					lastUri = userDataAvailable;
					return;
				}
				int a;

				for (a = 0; a < currentSession; a++)
				{

					windowHandle[a] = new int[messageToken * activeSyncObject];
				}
				// Each pass resets the bit reader, the predictors and the restart numbering
				// (starting at 208), then decodes one scan. CleanRegistry then handles any tables
				// between scans and returns true at the next start-of-scan or false at the end of
				// the image.
				do
				{
					windowToken = 208;
					CloneEditor();
					NavigateFunction();
				}

				while (CleanRegistry());
				// After the last scan, converts every coefficient plane into samples in one pass.
				SearchView();
				// Resets the cursors so reading starts at pixel (0, 0).
				parentOptions = 0;
				windowID = 0;
				lastUri = 0;
			}
			else
			{
				// Strip mode keeps only one MCU row per component: reasonInstance rows of the
				// padded width.
				messageToken = ((outputInitialized + containerSet - 1) / containerSet) * containerSet;
				int a, b;
				for (a = 0; a < currentSession; a++)
				{
					for (b = 0; b < reasonInstance; b++)
					{
						timerInitialized[a][b] = new int[messageToken];
					}
				}
				parentOptions = 0;
                windowID = 0;
				lastUri = 0;
				// Setting filterLength to reasonInstance makes the first read call SearchRegistry,
				// which decodes the first strip.
				filterLength = reasonInstance;
				windowToken = 208;

				CloneEditor();
			}
		}

        
        /* IMAGE JPEG DECODER */
        internal void BuildMenuItem(Stream cancelToken,bool firstWrapper)
        {
            // Drains every remaining pixel into the stream. When the second argument is true, the
            // stream must be a PDFArgbStream, and its Buffer receives one packed ARGB int per
            // pixel. Otherwise raw component bytes are written row by row. d is the number of
            // bytes per pixel; three components with pathAvailable set count as four.
            int d = currentSession == 3 && pathAvailable == true ? 4 : currentSession;

            if (firstWrapper == true)
            {
                byte[] b = new byte[d];
                int[] c = (cancelToken as PDFArgbStream).Buffer;

                if (pathAvailable == true)
                {
                    double R = 0;
                    double G = 0;
                    double B = 0;
                    double[] values = new double[4];
                    byte r = 0;
                    byte g = 0;
                    byte bl = 0;
                    // Each JoinDockingPane call advances one pixel, so this loop visits width ×
                    // height pixels in row order.
                    for (int i = 0; i < outputInitialized * userDataAvailable; i++)
                    {
                        JoinDockingPane(b, 0);
                        // Bytes are scaled to 0..1 before the CMYK conversion. The results are
                        // scaled back with +0.5 to round: R = 0.5 gives (byte)128.0 = 128.
                        values[0] = b[0] / 255.0;
                        values[1] = b[1] / 255.0;
                        values[2] = b[2] / 255.0;
                        values[3] = b[3] / 255.0;
                        PDFColorUtility.ConvertCmykToRgb(values, 0, ref R, ref G, ref B);
                        r = (byte)(255*R+0.5);
                        g = (byte)(255*G+0.5);
                        bl =(byte) (255*B+0.5);
                        // Alpha is fixed at 0xFF. Red goes in bits 16–23, green in bits 8–15 and
                        // blue in bits 0–7.
                        c[i] = unchecked((Int32)0xFF000000) | (r << 16) | (g << 8) | (bl);
                    }
                }
                else
                {
                    for (int i = 0; i < outputInitialized * userDataAvailable; i++)
                    {
                        JoinDockingPane(b, 0);
                        // A single component is copied into all three channels: gray 0x80 becomes
                        // 0xFF808080.
                        c[i] = d == 1
                            ? unchecked((Int32)0xFF000000) | (b[0] << 16) | (b[0] << 8) | (b[0])
                            : unchecked((Int32)0xFF000000) | (b[0] << 16) | (b[1] << 8) | (b[2]);
                    }
                }
            }
            else
            {
                // Buffer for one output row, width × d bytes, reused for every row.
                byte[] b = new byte[d * outputInitialized];
                for (int j = 0, k; j < userDataAvailable; j++)
                {
                    for (k = 0; k < outputInitialized; k++)
                    {
                        JoinDockingPane(b, k * d);
                    }
                    cancelToken.Write(b, 0, b.Length);
                }
            }
        }

        /// <summary>
        /// Drops the references to strip rows and planes so the sample memory can be reclaimed. Any
        /// later read would index a null array.
        /// </summary>
        internal void ReplaceCondition()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 32; j++)
                {
                    timerInitialized[i][j] = null;
                }

                windowHandle[i] = null;
            } 
        }

        /// <summary>
        /// Returns the next sample in pixel-interleaved order and advances the cursors. The order
        /// is every component of pixel (0,0), then of (1,0), and so on, row by row. It returns -1
        /// once lastUri reaches the height or when a strip cannot be decoded.
        /// </summary>
        internal int DeployRegistry()
        {
            if (lastUri >= userDataAvailable)
            {
                return -1;
            }

            int handlerHandle;

            if (cancelToken || !firstWrapper)
            {
                // Planes are addressed as row × messageToken + column, where messageToken is the
                // padded stride, not the image width.
                handlerHandle = windowHandle[parentOptions][lastUri * messageToken + windowID];
                //increment parentOptions etc.
                if (++parentOptions == currentSession)
                {
                    parentOptions = 0;
                    if (++windowID == outputInitialized)
                    {
                        windowID = 0;
                        ++lastUri;
                    }
                }
            }
            else
            {
                // The strip is used up, so the next MCU row is decoded. A failure here ends the
                // image for all later reads.
                if (filterLength >= reasonInstance)
                {
                    if (!SearchRegistry())
                    {
                        lastUri = userDataAvailable;
                        return -1;
                    }
                    parentOptions = 0;
                    windowID = 0;
                    filterLength = 0;
                }
                // In strip mode the row index is filterLength, the position inside the current
                // strip, not lastUri.
                handlerHandle = timerInitialized[parentOptions][filterLength][windowID];
                //increment parentOptions etc.
                if (++parentOptions == currentSession)
                {
                    parentOptions = 0;
                    if (++windowID == outputInitialized)
                    {
                        windowID = 0;
                        ++lastUri;
                        ++filterLength;
                        // After the last row, the end-of-image marker is consumed.
                        if (lastUri == userDataAvailable)
                        {
                            JoinSelection();
                        }
                    }
                }
            }

            return handlerHandle;
        }

        /// <summary>
        /// Copies every component of the current pixel into the array at the given offset, one byte
        /// each, then moves on to the next pixel. It does nothing once all rows have been handed
        /// out. The byte cast keeps the low 8 bits of each sample.
        /// </summary>
        internal void JoinDockingPane(byte[] cancelToken, int firstWrapper)
        {
            if (lastUri >= userDataAvailable)
            {
                return;
            }

            if (this.cancelToken || !this.firstWrapper)
            {
                for (int i = 0; i < currentSession; i++)
                {
                    cancelToken[i + firstWrapper] = (byte)windowHandle[i][lastUri * messageToken + windowID];
                }
                parentOptions = 0;
                //increment windowID
                if (++windowID == outputInitialized)
                {
                    windowID = 0;
                    ++lastUri;
                }
            }
            else
            {
                if (filterLength >= reasonInstance)
                {
                    if (!SearchRegistry())
                    {
                        lastUri = userDataAvailable;
                        return;
                    }
                    parentOptions = 0;
                    windowID = 0;
                    filterLength = 0;
                }

                for (int i = 0; i < currentSession; ++i)
                {
                    cancelToken[i + firstWrapper] = (byte)timerInitialized[i][filterLength][windowID];
                }
                parentOptions = 0;
                //increment windowID
                if (++windowID == outputInitialized)
                {
                    windowID = 0;
                    ++lastUri;
                    ++filterLength;
                    if (lastUri == userDataAvailable)
                    {
                        JoinSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the sample under the cursor without moving the cursor. When the strip is used
        /// up, it decodes the next one first. It returns -1 at the end of the image or when
        /// decoding fails.
        /// </summary>
        private int ChangeOptions()
        {
            if (lastUri >= userDataAvailable)
            {
                return -1;
            }

            if (cancelToken || !firstWrapper)
            {
                return windowHandle[parentOptions][lastUri * messageToken + windowID];
            }

            if (filterLength >= reasonInstance)
            {
                if (!SearchRegistry())
                {
                    lastUri = userDataAvailable;
                    return -1;
                }
                parentOptions = 0;
                windowID = 0;
                filterLength = 0;
            }
            return timerInitialized[parentOptions][filterLength][windowID];
        }

		/// <summary>
		/// Resets the restart state. Unread bits are dropped so the next read starts at a byte
		/// boundary, the restart countdown is reloaded, each DC predictor is zeroed and the
		/// end-of-band run is cleared. It runs at the start of each scan and after each restart
		/// marker.
		/// </summary>
		private void CloneEditor()
		{
			idInitialized = 0;
			nextMessage = valuesLength;

			for (int a = 0; a < currentSession; a++)
			{
				pathList[a].messageToken = 0;
			}
			previousMessage = 0;
		}

        /// <summary>
        /// Decodes one MCU row of a sequential scan into the strip. For each MCU across the padded
        /// width, and for each component and each of its blocks, it Huffman-decodes, dequantizes
        /// and inverse-transforms the block, then spreads the 64 samples over the area the block
        /// covers. It returns false on a coding error or an unexpected restart marker.
        /// </summary>
        private bool SearchRegistry()
        {
            int[] a = new int[64];
            int[] b = new int[64];
            int q, r, s, t, u, v, w, x, y, z = 0;

            for (int p = 0; p < outputInitialized; p += containerSet)
            {
                // Scan for the next reset marker if a restart interval is defined.
                if (valuesLength > 0 && nextMessage == 0)
                {
                    // The marker found must be the one expected. The expected code then steps
                    // forward and wraps from 215 back to 208.
                    if (CloseActivity() != windowToken)
                    {
                        return false;
                    }

                    ++windowToken;
                    if (windowToken == 216)
                    {
                        windowToken = 208;
                    }
                    CloneEditor();
                }

                for (y = 0; y < currentSession; y++)
                {
                    // blockWidth and blockHeight give the pixel area one block of this component
                    // covers. A 16-pixel MCU with H = 1 gives 16, so xScale is 2 and each sample
                    // fills a 2×2 square.
                    var h = pathList[y].firstWrapper;
                    var vSampling = pathList[y].containerSet;
                    var blockWidth = containerSet / h;
                    var blockHeight = reasonInstance / vSampling;
                    var xScale = blockWidth / 8;
                    var yScale = blockHeight / 8;

                    // These loops visit the component's H × V blocks in the MCU, left to right and
                    // then top to bottom, which is the order they appear in the stream.
                    for (r = 0; r < reasonInstance; r += blockHeight)
                    {
                        for (q = 0; q < containerSet; q += blockWidth)
                        {
                            // The DC and AC table selectors come from the scan header. The
                            // component's DC predictor is updated in place through the ref
                            // argument.
                            if (!CopyAssembly(wrapperSet[childData.containerSet[y]], valuesCache[childData.reasonInstance[y]], ref pathList[y].messageToken, a))
                            {
                                return false;
                            }

                            // Dequantization and the inverse transform turn the coefficients in a
                            // into samples in b.
                            CleanDisk(currentVersion[pathList[y].reasonInstance], a, b);

                            // Fast paths handle no scaling and 2×2 scaling. The general loop below
                            // handles any other ratio.
                            if (xScale == 1 && yScale == 1)
                            {
                                t = 0;
                                z = 0;
                                for (; t < 8; t++)
                                {
                                    int[] line = timerInitialized[y][r + t];

                                    line[p + q] = (int)b[z];
                                    line[p + q + 1] = (int)b[z + 1];
                                    line[p + q + 2] = (int)b[z + 2];
                                    line[p + q + 3] = (int)b[z + 3];
                                    line[p + q + 4] = (int)b[z + 4];
                                    line[p + q + 5] = (int)b[z + 5];
                                    line[p + q + 6] = (int)b[z + 6];
                                    line[p + q + 7] = (int)b[z + 7];
                                    z += 8;
                                }
                                continue;
                            }

                            if (xScale == 2 && yScale == 2)
                            {
                                t = 0;
                                z = 0;
                                for (; t < 16; t += 2)
                                {
                                    var upperRow = timerInitialized[y][r + t];
                                    var lowerRow = timerInitialized[y][r + t + 1];

                                    // Each sample fills a 2×2 square: two adjacent columns in this
                                    // row and in the next row.
                                    lowerRow[p + q] = lowerRow[p + q + 1] = upperRow[p + q] = upperRow[p + q + 1] =
                                        (Int32)b[z];
                                    lowerRow[p + q + 2] = lowerRow[p + q + 3] = upperRow[p + q + 2] =
                                        upperRow[p + q + 3] = (Int32)b[z + 1];
                                    lowerRow[p + q + 4] = lowerRow[p + q + 5] = upperRow[p + q + 4] =
                                        upperRow[p + q + 5] = (Int32)b[z + 2];
                                    lowerRow[p + q + 6] = lowerRow[p + q + 7] = upperRow[p + q + 6] =
                                        upperRow[p + q + 7] = (Int32)b[z + 3];
                                    lowerRow[p + q + 8] = lowerRow[p + q + 9] = upperRow[p + q + 8] =
                                        upperRow[p + q + 9] = (Int32)b[z + 4];
                                    lowerRow[p + q + 10] = lowerRow[p + q + 11] = upperRow[p + q + 10] =
                                        upperRow[p + q + 11] = (Int32)b[z + 5];
                                    lowerRow[p + q + 12] = lowerRow[p + q + 13] = upperRow[p + q + 12] =
                                        upperRow[p + q + 13] = (Int32)b[z + 6];
                                    lowerRow[p + q + 14] = lowerRow[p + q + 15] = upperRow[p + q + 14] =
                                        upperRow[p + q + 15] = (Int32)b[z + 7];
                                    z += 8;
                                }
                                continue;
                            }

                            z = 0;
                            t = 0;
                            for (v = 0; t < 8; t++)
                            {
                                for (s = 0, u = 0; s < 8; s++)
                                {
                                    for (x = 0; x < yScale; x++)
                                    {
                                        for (w = 0; w < xScale; w++)
                                        {
                                            // General case: sample z fills a yScale-by-xScale
                                            // rectangle whose top-left corner is (v, u) inside the
                                            // block.
                                            timerInitialized[y][r + v + x][p + q + u + w] = (int)b[z];
                                        }
                                    }
                                    z++;
                                    u += xScale;
                                }
                                v += yScale;
                            }

                        }
                    }
                }
                // Counts one finished MCU toward the restart interval.
                --nextMessage;
                if (address == 0)
                {
                    continue;
                }

                if (currentSession == 3)
                {
                    for (r = 0; r < reasonInstance; r++)
                    {
                        for (q = 0; q < containerSet; q++)
                        {
                            // Converts the MCU just decoded, columns p to p + containerSet. Cb and
                            // Cr are centred on 0, the fixed-point sums are rounded, and
                            // messageCache clamps each result to 0..255. Luma 100 with Cb = Cr =
                            // 128 gives 100 in every channel.
                            int luma = timerInitialized[0][r][p + q];
                            int cb = timerInitialized[1][r][p + q] - 128;
                            int cr = timerInitialized[2][r][p + q] - 128;
                            int red = (luma << 16) + addressCollection * cr + (1 << 15);
                            red >>= 16;
                            timerInitialized[0][r][p + q] = messageCache[keywords + red];
                            int green = (luma << 16) + previousPropStore * cb + containerAvailable * cr + (1 << 15);
                            green >>= 16;
                            timerInitialized[1][r][p + q] = messageCache[keywords + green];
                            int blue = (luma << 16) + nextSyncObject * cb + (1 << 15);
                            blue >>= 16;
                            timerInitialized[2][r][p + q] = messageCache[keywords + blue];
                        }

                    }

                }
                else if (currentSession == 4)
                {
                    for (r = 0; r < reasonInstance; r++)
                    {
                        for (q = 0; q < containerSet; q++)
                        {
                            // With four components, the first three go through the same conversion
                            // and are then inverted. The fourth component is left as decoded.
                            int luma = timerInitialized[0][r][p + q];
                            int cb = timerInitialized[1][r][p + q] - 128;
                            int cr = timerInitialized[2][r][p + q] - 128;
                            int red = (luma << 16) + addressCollection * cr + (1 << 15);
                            red >>= 16;
                            timerInitialized[0][r][p + q] = (255 - messageCache[keywords + red]);
                            int green = (luma << 16) + previousPropStore * cb + containerAvailable * cr + (1 << 15);
                            green >>= 16;
                            timerInitialized[1][r][p + q] = (255 - messageCache[keywords + green]);
                            int blue = (luma << 16) + nextSyncObject * cb + (1 << 15);
                            blue >>= 16;
                            timerInitialized[2][r][p + q] = (255 - messageCache[keywords + blue]);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Decodes one scan into the full-size planes; this is used for progressive frames and for
        /// scans that cover only some components. Each block's coefficients are read from the
        /// plane, updated by the scan and written back, so successive scans build up the same
        /// block. On a coding error or an unexpected restart marker it stops without reporting,
        /// leaving later blocks unchanged.
        /// </summary>
        private void NavigateFunction()
        {
            int[] a = new int[64];

            int q, r, u, v, w, x, z;
            // A one-component scan is not interleaved. Its MCU is a single block, covering
            // containerSet / H by reasonInstance / V pixels of the plane.
            if (childData.firstWrapper == 1)
            {
                for (z = 0; z < currentSession; z++)
                {
                    if (childData.cancelToken[z])
                    {
                        break;
                    }
                }
                u = containerSet / pathList[z].firstWrapper;
                v = reasonInstance / pathList[z].containerSet;
            }
            else
            {
                u = containerSet;
                v = reasonInstance;
            }

            for (q = 0; q < userDataAvailable; q += v)
            {
                for (r = 0; r < outputInitialized; r += u)
                {
                    // Scan for the next reset marker if a restart interval is defined.
                    if (valuesLength > 0 && nextMessage == 0)
                    {
                        if (CloseActivity() != windowToken)
                        {
                            return;
                        }

                        ++windowToken;
                        if (windowToken == 216)
                        {
                            windowToken = 208;
                        }
                        CloneEditor();
                    }

                    for (z = 0; z < currentSession; z++)
                    {
                        if (!childData.cancelToken[z])
                        {
                            continue;
                        }
                        var y = pathList[z].firstWrapper;
                        var vSampling = pathList[z].containerSet;
                        var blockWidth = containerSet / y;
                        var blockHeight = reasonInstance / vSampling;
                        var rowStep = blockHeight / 8;
                        for (x = 0; x < v; x += blockHeight)
                        {
                            for (w = 0; w < u; w += blockWidth)
                            {
                                // Coefficients sit at the top-left of the block's pixel area: 8
                                // consecutive entries per row, on every rowStep-th row. SearchView
                                // reads the same layout before overwriting it with samples.
                                int[] plane = windowHandle[z];
                                int p = (q + x) * messageToken + (r + w);
                                int s = 0;
                                int t = 0;
                                for (; s < 8; s++)
                                {
                                    a[t] = plane[p];
                                    a[t + 1] = plane[p + 1];
                                    a[t + 2] = plane[p + 2];
                                    a[t + 3] = plane[p + 3];
                                    a[t + 4] = plane[p + 4];
                                    a[t + 5] = plane[p + 5];
                                    a[t + 6] = plane[p + 6];
                                    a[t + 7] = plane[p + 7];
                                    p += messageToken * rowStep;
                                    t += 8;
                                }

                                // Progressive scans refine coefficients through SearchMenu.
                                // Sequential scans decode whole blocks through CopyAssembly, which
                                // overwrites whatever the block held.
                                if (cancelToken)
                                {
                                    if (!SearchMenu(wrapperSet[childData.containerSet[z]], valuesCache[childData.reasonInstance[z]], ref pathList[z].messageToken, a))
                                    {
                                        return;
                                    }
                                }
                                else if (!CopyAssembly(wrapperSet[childData.containerSet[z]], valuesCache[childData.reasonInstance[z]], ref pathList[z].messageToken, a))
                                {
                                    return;
                                }
                                plane = windowHandle[z];
                                p = (q + x) * messageToken + (r + w);
                                s = 0;
                                t = 0;
                                for (; s < 8; s++)
                                {
                                    plane[p] = a[t];
                                    plane[p + 1] = a[t + 1];
                                    plane[p + 2] = a[t + 2];
                                    plane[p + 3] = a[t + 3];
                                    plane[p + 4] = a[t + 4];
                                    plane[p + 5] = a[t + 5];
                                    plane[p + 6] = a[t + 6];
                                    plane[p + 7] = a[t + 7];
                                    p += messageToken * rowStep;
                                    t += 8;
                                }
                            }
                        }
                    }
                    // Counts one finished MCU toward the restart interval.
                    --nextMessage;
                }
            }
        }

		/// <summary>
		/// Decodes one sequential block. The DC difference is added to the predictor (the ref
		/// argument) and stored at position 0. AC symbols are then read until end-of-block or until
		/// all 63 positions are filled. Values stay quantized and are stored in natural order
		/// through the zigzag table. It returns false when a Huffman code or a bit read fails,
		/// which is signalled by 9999.
		/// </summary>
		private bool CopyAssembly(ProcessToken cancelToken, ProcessToken firstWrapper, ref int containerSet, int[] reasonInstance)
		{
			int a, b = 0, c, d;

			d = DetachTreeNode(cancelToken);

			if (d == 9999)
			{
				return false;
			}
			if (d > 0)
			{
				c = DeployActivator(d);
				if (c == 9999)
				{
					return false;
				}
			}
			else
			{
				c = 0;
			}
			// The DC value is the previous predictor plus the decoded difference, and it becomes
			// the new predictor.
			reasonInstance[0] = containerSet = (containerSet + c);

			for (int e = 1; e < 64; e++)
				reasonInstance[e] = 0;
			d = 1;

			while (d < 64)
			{
				a = 0;
				b = DetachTreeNode(firstWrapper);
				// The symbol 0xF0 stands for 16 zeros. Up to three in a row are folded into the
				// run before the next symbol is used.
				while (b == 0xF0 && a < 48)
				{
					a+=16;
					b = DetachTreeNode(firstWrapper);
				}

				if (b == 9999)
				{
					return false;
				}

				if (b == 0)
				{
					break;
				}
				// The high nibble is the zero run and the low nibble the bit size of the value.
				// For example, 0x32 skips three positions and then reads a 2-bit value.
				a += b >> 4 & 15;
				c = DeployActivator(b & 15);
				if (c == 9999)
				{
					return false;
				}
				// d is the zigzag position. Values that would land at position 64 or beyond are
				// dropped.
				d += a;
				if (d < 64)
				{
					reasonInstance[sessionInstance[d++]] = c;
				}
			}
			return true;
		}

		/// <summary>
		/// Decodes one block of a progressive scan into coefficients that already hold earlier
		/// scans. f starts at the scan's spectral start. A start of 0 means a DC pass: a first pass
		/// (high approximation nibble 0) adds the decoded DC shifted left by the low nibble, and a
		/// refinement pass adds one bit at that position. It returns false on a failed read.
		/// </summary>
		private bool SearchMenu(ProcessToken cancelToken, ProcessToken firstWrapper, ref int containerSet, int[] reasonInstance)
		{
			int a, b, c, d, e, g;
			int f = childData.messageToken;

			if (f == 0)
			{
				if (childData.pathList == 0)
				{
					a = DetachTreeNode(cancelToken);

					if (a == 9999)
					{
						return false;
					}

					if (a > 0)
					{
						b = DeployActivator(a);
						if (b == 9999)
						{
							return false;
						}
					}
					else
					{
						b = 0;
                    }
                    containerSet += b;
                    // containerSet is the component's DC predictor, updated by the difference
                    // before it is shifted and added.
                    reasonInstance[0] += containerSet << childData.childData;
				}
				else
				{
					c = JoinSolution();
					if (c == 9999)
					{
						return false;
					}
					reasonInstance[0] += c << childData.childData;
				}
				++f;
			}

			// A spectral end of 0 means the scan carries only DC data, which has just been
			// handled.
			if (childData.activeSyncObject == 0)
			{
				return true;
			}

			if (previousMessage > 0)
			{
				// During an end-of-band run, no new values appear. Each coefficient in the band
				// that is already nonzero reads one correction bit, and a 1 moves it one step of 1
				// << Al away from zero.
				while (f <= childData.activeSyncObject)
				{
					g = sessionInstance[f++];
					if (reasonInstance[g] == 0)
					{
						continue;
					}

					c = JoinSolution();
					if (c == -1)
					{
						return false;
					}
					if (c != 0)
					{
						reasonInstance[g] = (int)reasonInstance[g] + (reasonInstance[g] > 0 ? (1 << childData.childData) : -(1 << childData.childData));
					}
				}
				--previousMessage;
				return true;
			}

			while (f <= childData.activeSyncObject)
			{
				d = DetachTreeNode(firstWrapper);
				if (d == 9999)
				{
					return false;
				}

				// 240 skips 16 zero positions. Nonzero coefficients crossed on the way get
				// correction bits but are not counted toward the 16.
				if (d == 240)
				{
					for (e = 16; e > 0; )
					{
						g = sessionInstance[(f++) % (sessionInstance.Length)];
						if (reasonInstance[g] == 0)
						{
							--e;
						}
						else
						{
							c = JoinSolution();
							if (c == -1)
							{
								return false;
							}
							if (c != 0)
							{
								reasonInstance[g] = (int)reasonInstance[g] + (reasonInstance[g] > 0 ? (1 << childData.childData) : -(1 << childData.childData));
							}
						}
					}
					continue;
				}

				// A low nibble of 0 with high nibble r starts an end-of-band run of (1 << r) plus
				// r extra bits. For example, r = 2 with bits 10 gives 4 + 2 = 6 blocks, counting
				// this one. That is why the counter is decremented after the rest of this band has
				// been refined.
				if ((d & 15) == 0)
				{
					g = d >> 4;
					previousMessage = 0;

					for (e = 0; e < g; e++)
					{
						c = JoinSolution();
						if (c == -1)
						{
							return false;
						}
						previousMessage = (previousMessage << 1) | c;
					}
					previousMessage += 1 << g;

					while (f <= childData.activeSyncObject)
					{
						g = sessionInstance[f++];
						if (reasonInstance[g] == 0)
						{
							continue;
						}

						c = JoinSolution();
						if (c == -1)
						{
							return false;
						}
						if (c != 0)
						{
							reasonInstance[g] = (int)reasonInstance[g] + (reasonInstance[g] > 0 ? (1 << childData.childData) : -(1 << childData.childData));
						}
					}
					--previousMessage;
					break;
				}
				a = (d >> 4) & 15;
				b = d & 15;

				// Reads the new value's bits. In a refinement scan the size is 1, which gives +1
				// or -1.
				c = DeployActivator(b);
				if (c == 9999)
				{
					return false;
				}

				e = 0;
				// Walks past a + 1 zero positions, correcting any nonzero ones crossed, then
				// stores the new value, shifted by Al, at the last zero reached.
				do
				{
					g = sessionInstance[(f++) % (sessionInstance.Length)];
					while (reasonInstance[g] != 0)
					{
						d = JoinSolution();
						if (d == -1)
						{
							return false;
						}
						if (d != 0)
						{
							reasonInstance[g] = (int)reasonInstance[g] + (reasonInstance[g] > 0 ? (1 << childData.childData) : -(1 << childData.childData));
						}
						g = sessionInstance[(f++) % (sessionInstance.Length)];
					}
					++e;
				}

				while (e <= a);
				reasonInstance[g] = (int)c << childData.childData;
			}
			return true;
		}

		/// <summary>
		/// Turns the full planes into samples, MCU by MCU. Each block's coefficients are gathered
		/// from the layout NavigateFunction used, dequantized and inverse-transformed. The samples
		/// are then written over the block's whole pixel area, using the same scaling cases as
		/// SearchRegistry. Finally the MCU is color-converted when address is nonzero.
		/// </summary>
		private void SearchView()
		{
			int[] a = new int[64];
			int[] b = new int[64];

			short[] i;

			for(int l = 0; l < activeSyncObject; l += reasonInstance)
            {
                for (var j = 0; j < messageToken; j += containerSet)
                {
                    int r, s, k, m, n, p, q, t, u, v, w, x, y;
                    int[] z, aa, ab;
                    for (t = 0; t < currentSession; ++t)
                    {
                        i = currentVersion[pathList[t].reasonInstance];
                        u = pathList[t].firstWrapper;
                        v = pathList[t].containerSet;
                        w = containerSet / u;
                        x = reasonInstance / v;
                        y = w / 8;
                        var yScale = x / 8;

                        for (s = 0; s < reasonInstance; s += x)
                        {
                            for (r = 0; r < containerSet; r += w)
                            {
                                aa = windowHandle[t];
                                var offset = (l + s) * messageToken + (j + r);
                                m = 0;
                                for (v = 0; m < 8; m++)
                                {
                                    a[v] = aa[offset];
                                    a[v + 1] = aa[offset + 1];
                                    a[v + 2] = aa[offset + 2];
                                    a[v + 3] = aa[offset + 3];
                                    a[v + 4] = aa[offset + 4];
                                    a[v + 5] = aa[offset + 5];
                                    a[v + 6] = aa[offset + 6];
                                    a[v + 7] = aa[offset + 7];
                                    // Coefficient rows are yScale plane rows apart, matching where
                                    // NavigateFunction stored them.
                                    offset += messageToken * yScale;
                                    v += 8;
                                }

                                CleanDisk(i, a, b);

                                aa = windowHandle[t];
                                offset = (l + s) * messageToken + (j + r);

                                // Fast paths for unscaled and 2×2 components. The loops further
                                // down handle any other ratio.
                                if (y == 1 && yScale == 1)
                                {
                                    m = 0;
                                    v = 0;
                                    for (; m < 8; m++)
                                    {
                                        aa[offset] = b[v] & 255;
                                        aa[offset + 1] = b[v + 1] & 255;
                                        aa[offset + 2] = b[v + 2] & 255;
                                        aa[offset + 3] = b[v + 3] & 255;
                                        aa[offset + 4] = b[v + 4] & 255;
                                        aa[offset + 5] = b[v + 5] & 255;
                                        aa[offset + 6] = b[v + 6] & 255;
                                        aa[offset + 7] = b[v + 7] & 255;
                                        offset += messageToken;
                                        v += 8;
                                    }
                                    continue;
                                }

                                if (y == 2 && yScale == 2)
                                {
                                    var nextOffset = offset + messageToken;
                                    m = 0;
                                    v = 0;
                                    for (; m < 16; m += 2)
                                    {
                                        aa[offset] = (aa[offset + 1] = (aa[nextOffset] = (aa[nextOffset + 1] = b[v] & 255)));
                                        aa[offset + 2] = (aa[offset + 3] = (aa[nextOffset + 2] = (aa[nextOffset + 3] = b[v + 1] & 255)));
                                        aa[offset + 4] = (aa[offset + 5] = (aa[nextOffset + 4] = (aa[nextOffset + 5] = b[v + 2] & 255)));
                                        aa[offset + 6] = (aa[offset + 7] = (aa[nextOffset + 6] = (aa[nextOffset + 7] = b[v + 3] & 255)));
                                        aa[offset + 8] = (aa[offset + 9] = (aa[nextOffset + 8] = (aa[nextOffset + 9] = b[v + 4] & 255)));
                                        aa[offset + 10] = (aa[offset + 11] = (aa[nextOffset + 10] = (aa[nextOffset + 11] = b[v + 5] & 255)));
                                        aa[offset + 12] = (aa[offset + 13] = (aa[nextOffset + 12] = (aa[nextOffset + 13] = b[v + 6] & 255)));
                                        aa[offset + 14] = (aa[offset + 15] = (aa[nextOffset + 14] = (aa[nextOffset + 15] = b[v + 7] & 255)));
                                        offset += messageToken * 2;
                                        nextOffset += messageToken * 2;
                                        v += 8;
                                    }
                                    continue;
                                }

                                v = 0;
                                m = 0;
                                n = 0;
                                for (; m < 8; m++)
                                {
                                    for (k = n = 0; k < 8; k++)
                                    {
                                        var pixel = offset + n;
                                        for (q = 0; q < yScale; q++)
                                        {
                                            for (p = 0; p < y; p++)
                                            {
                                                aa[pixel + p] = (b[v] & 255);
                                            }

                                            pixel += messageToken;
                                        }

                                        v++;
                                        n += y;
                                    }
                                    offset += (messageToken * yScale);
                                }

                            }
                        }
                    }

                    // The conversion runs over all rows and columns of this MCU and uses the same
                    // arithmetic as SearchRegistry. With four components, the first three are
                    // inverted afterwards.
                    if (address != 0)
                    {
                        if (currentSession == 3)
                        {
                            for (var row = 0; row < reasonInstance; ++row)
                            {
                                aa = windowHandle[0];
                                z = windowHandle[1];
                                ab = windowHandle[2];
                                q = (l + row) * messageToken + j;
                                p = (l + row) * messageToken + j;
                                r = (l + row) * messageToken + j;

                                for (k = 0; k < containerSet; ++k)
                                {
                                    n = aa[q];
                                    m = z[p] - 128;
                                    var cr = ab[r] - 128;

                                    var red = (n << 16) + addressCollection * cr + (1 << 15);
                                    red >>= 16;
                                    aa[q++] = messageCache[keywords + red];

                                    var green = (n << 16) + previousPropStore * m + containerAvailable * cr + (1 << 15);

                                    green >>= 16;
                                    z[p++] = messageCache[keywords + green];


                                    var blue = (n << 16) + nextSyncObject * m + (1 << 15);
                                    blue >>= 16;
                                    ab[r++] = messageCache[keywords + blue];
                                }
                            }
                            continue;
                        }

                        if (currentSession == 4)
                        {
                            for (var row = 0; row < reasonInstance; ++row)
                            {
                                aa = windowHandle[0];
                                z = windowHandle[1];
                                ab = windowHandle[2];
                                q = (l + row) * messageToken + j;
                                p = (l + row) * messageToken + j;
                                r = (l + row) * messageToken + j;

                                for (k = 0; k < containerSet; ++k)
                                {
                                    n = aa[q];
                                    m = z[p] - 128;
                                    var cr = ab[r] - 128;

                                    var red = (n << 16) + addressCollection * cr + (1 << 15);
                                    red >>= 16;
                                    aa[q++] = (255 - messageCache[keywords + red]);

                                    var green = (n << 16) + previousPropStore * m + containerAvailable * cr + (1 << 15);
                                    green >>= 16;
                                    z[p++] = 255 - messageCache[keywords + green];


                                    var blue = (n << 16) + nextSyncObject * m + (1 << 15);
                                    blue >>= 16;
                                    ab[r++] = (255 - messageCache[keywords + blue]);
                                }
                            }
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Dequantizes the block in place, multiplying each coefficient by the table entry at the
        /// same position. It then runs an integer inverse transform over rows and then columns, and
        /// writes clamped samples into the third array. A row or column whose AC terms are all zero
        /// takes a shortcut that only scales its DC term.
        /// </summary>
        private void CleanDisk(short[] cancelToken, int[] firstWrapper, int[] containerSet)
		{
			int a, b, c, d, e, f, g, h, i;
			int j = 0;

			for (; j < 64; ++j)
            {
                firstWrapper[j] *= cancelToken[j];
            }
            j = 0;

			for (; j < 64; j += 8)
            {
                if (firstWrapper[j + 1] == 0 && firstWrapper[j + 2] == 0 && firstWrapper[j + 3] == 0 &&
                    firstWrapper[j + 4] == 0 && firstWrapper[j + 5] == 0 && firstWrapper[j + 6] == 0 &&
                    firstWrapper[j + 7] == 0)
                {
                    // This shortcut matches the full path's scale: the full path shifts the DC
                    // term by 8 and then halves it twice in the butterflies, which is a shift of
                    // 10 in total.
                    i = valuesSet * firstWrapper[j] + (1 << 9) >> 10;
                    firstWrapper[j] = firstWrapper[j + 1] = firstWrapper[j + 2] = firstWrapper[j + 3] =
                                                      firstWrapper[j + 4] = firstWrapper[j + 5] = firstWrapper[j + 6] =
                                                      firstWrapper[j + 7] = i;
                }
                else
                {
                    a = valuesSet * firstWrapper[j] + (1 << 7) >> 8;
                    b = valuesSet * firstWrapper[j + 4] + (1 << 7) >> 8;

                    c = firstWrapper[j + 2];
                    d = firstWrapper[j + 6];
                    e = (caption * (firstWrapper[j + 1] - firstWrapper[j + 7]) + (1 << 7) >> 8);
                    h = (caption * (firstWrapper[j + 1] + firstWrapper[j + 7]) + (1 << 7) >> 8);
                    f = (firstWrapper[j + 3] << 4);
                    g = (firstWrapper[j + 5] << 4);

                    // Each butterfly halves its results with rounding (+1 >> 1), so values stay
                    // within range as the stages add up.
                    i = a - b + 1 >> 1;
                    a = a + b + 1 >> 1;
                    b = i;

                    i = (c * handlerCollection + d * outputAvailable + (1 << 7) >> 8);
                    c = (c * outputAvailable - d * handlerCollection + (1 << 7) >> 8);
                    d = i;

                    i = e - g + 1 >> 1;
                    e = e + g + 1 >> 1;
                    g = i;
                    i = h + f + 1 >> 1;
                    f = h - f + 1 >> 1;
                    h = i;

                    i = a - d + 1 >> 1;
                    a = a + d + 1 >> 1;
                    d = i;
                    i = b - c + 1 >> 1;
                    b = b + c + 1 >> 1;
                    c = i;
                    i = (e * cancelAvailable + h * uriCollection + (1 << 11) >> 12);
                    e = (e * uriCollection - h * cancelAvailable + (1 << 11) >> 12);
                    h = i;
                    i = (f * optionsEnabled + g * colorHandle + (1 << 11) >> 12);
                    f = (f * colorHandle - g * optionsEnabled + (1 << 11) >> 12);
                    g = i;

                    firstWrapper[j] = a + h;
                    firstWrapper[j + 7] = a - h;
                    firstWrapper[j + 1] = b + g;
                    firstWrapper[j + 6] = b - g;
                    firstWrapper[j + 2] = c + f;
                    firstWrapper[j + 5] = c - f;
                    firstWrapper[j + 3] = d + e;
                    firstWrapper[j + 4] = d - e;
                }
            }

            j = 0;

			for (; j < 8; ++j)
            {
                if (firstWrapper[j + 8] == 0 && firstWrapper[j + 16] == 0 && firstWrapper[j + 24] == 0 &&
                    firstWrapper[j + 32] == 0 && firstWrapper[j + 40] == 0 && firstWrapper[j + 48] == 0 &&
                    firstWrapper[j + 56] == 0)
                {
                    // Column shortcut: a shift of 12 followed by two halvings equals the shift of
                    // 14 used here.
                    i = valuesSet * firstWrapper[j] + (1 << 13) >> 14;
                    firstWrapper[j] = firstWrapper[j + 8] = firstWrapper[j + 16] = firstWrapper[j + 24] =
                                                      firstWrapper[j + 32] = firstWrapper[j + 40] =
                                                                       firstWrapper[j + 48] = firstWrapper[j + 56] = i;
                }
                else
                {
                    a = (valuesSet * firstWrapper[j] + (1 << 11) >> 12);
                    b = (valuesSet * firstWrapper[j + 32] + (1 << 11) >> 12);

                    c = firstWrapper[j + 16];
                    d = firstWrapper[j + 48];
                    e = (caption * (firstWrapper[j + 8] - firstWrapper[j + 56]) + (1 << 11) >> 12);
                    h = (caption * (firstWrapper[j + 8] + firstWrapper[j + 56]) + (1 << 11) >> 12);
                    f = firstWrapper[j + 24];
                    g = firstWrapper[j + 40];

                    i = a - b + 1 >> 1;
                    a = a + b + 1 >> 1;
                    b = i;
                    i = (c * handlerCollection + d * outputAvailable + (1 << 11) >> 12);
                    c = (c * outputAvailable - d * handlerCollection + (1 << 11) >> 12);
                    d = i;

                    i = e - g + 1 >> 1;
                    e = e + g + 1 >> 1;
                    g = i;
                    i = h + f + 1 >> 1;
                    f = h - f + 1 >> 1;
                    h = i;
                    i = (a - d + 1 >> 1);
                    a = a + d + 1 >> 1;
                    d = i;
                    i = (b - c + 1 >> 1);
                    b = b + c + 1 >> 1;
                    c = i;
                    i = (e * cancelAvailable + h * uriCollection + (1 << 11) >> 12);
                    e = (e * uriCollection - h * cancelAvailable + (1 << 11) >> 12);
                    h = i;
                    i = (f * optionsEnabled + g * colorHandle + (1 << 11) >> 12);
                    f = (f * colorHandle - g * optionsEnabled + (1 << 11) >> 12);
                    g = i;
                    firstWrapper[j] = a + h;
                    firstWrapper[j + 56] = a - h;
                    firstWrapper[j + 8] = b + g;
                    firstWrapper[j + 48] = b - g;
                    firstWrapper[j + 16] = c + f;
                    firstWrapper[j + 40] = c - f;
                    firstWrapper[j + 24] = d + e;
                    firstWrapper[j + 32] = d - e;
                }
            }

            j = 0;
            do
            {
                // The last step divides by 16 with rounding and adds the level shift, since 384 is
                // keywords plus 128. A result of 0 reads messageCache[384] = 128. A result of
                // -2100 gives 384 + (-2092 >> 4) = 253, which the table clamps to 0. An index
                // outside the table leaves that output as it was.
                var index = 384 + (firstWrapper[j] + 8 >> 4);
                if (index >= 0 && index < messageCache.Length)
                {
                    containerSet[j] = messageCache[index];
                }
            } while (++j != 64);
        }

        /// <summary>
        /// Decodes one Huffman symbol. Bits are appended most-significant first to a code whose
        /// length d grows from 1 to 16. At each length, a code within that length's range, mincode
        /// to mincode + count, selects values[valptr + code - mincode]. It returns 9999 on a failed
        /// bit read or when no length matches.
        /// </summary>
        private int DetachTreeNode(ProcessToken cancelToken)
        {
            short a = 0;
            int b;
            int d = 0;
            do
            {
                if ((b = JoinSolution()) == -1)
                {
                    return (9999);
                }
                a = (short)((a << 1) + b);
                d++;
                if (a - cancelToken.firstWrapper[d] < cancelToken.containerSet[d])
                {
                    a -= cancelToken.firstWrapper[d];
                    return cancelToken.reasonInstance[cancelToken.cancelToken[d] + a];
                }
            }
            while (d < 16);
            return (9999);
        }

        /// <summary>
        /// Reads n bits as an unsigned value and maps it onto the signed range of that size, where
        /// values below 2^(n-1) become negative. With n = 3, bits 010 give 2, which is below 4, so
        /// the result is 2 - 7 = -5; bits 110 stay 6. With n = 0 no bits are read, and since C#
        /// masks the shift count, 1 &lt;&lt; -1 is int.MinValue, so the result is 0.
        /// </summary>
        private int DeployActivator(int cancelToken)
        {
            int a = 0;
            int b;
            int d;

            for (d = 0; d < cancelToken; d++)
            {
                if ((b = JoinSolution()) == -1)
                {
                    return (9999);
                }
                a = (a << 1) + b;
            }
            if (a < (1 << (cancelToken - 1)))
            {
                a -= (1 << cancelToken) - 1;
            }
            return (a);
        }

				/// <summary>
				/// Returns the next entropy-coded bit, most-significant first, or -1. After a 0xFF
				/// byte, and any further 0xFF fill bytes, a 0 stuffing byte must follow. Any other
				/// byte is a marker: it yields -1, and the marker code has already been consumed.
				/// </summary>
				private int JoinSolution()
				{
					if(idInitialized == 0)
					{
						int a;
						if ((a = HideDialog()) == -1)
						{
							return (-1);
						}
						if (a == 0xFF)
						{
							int b;
							do
							{
								b = HideDialog();
							}while (b == 0xFF);

							if (b != 0)
							{
								return (-1);
							}
						}
						urlInstance = a;
						idInitialized = 8;
					}
					int bit;
						bit = (urlInstance >> (idInitialized - 1)) & 1;
					 --idInitialized;
					return bit;
				}
        
		/// <summary>
		/// Reads markers and sends each one to its segment parser. It returns true once a
		/// start-of-scan header has been parsed. It returns false on end of image, a parse failure,
		/// end of stream, or an unsupported marker below 224. Markers from 224 up that have no
		/// parser are skipped using their length.
		/// </summary>
		internal bool CleanRegistry()
		{
			bool a;
			int b;

			int c = 0;
			a = false;
			while (!a)
			{
				c = CloseActivity();

				if (c > 196)
				{
					switch (c)
					{
						// 217 is end of image, so there is no further scan to decode.
						case 217:
							return false;
						case 218:
						{
							if (!SaveActivator())
							{
								return false;
							}
							a = true;
						}continue;
						case 219:
							if (ExtractForm())
							{
								continue;
							}
							return false;
						case 221:
							if (DeployFile())
							{
								continue;
							}
							return false;
						case 224:
							{
								if (ProcessGroup() == false)
								{
									return false;
								}
							}continue;
						case 225:
							OpenProcess();
							continue;
						case 238:
							{
								if (CopyStore())
								{
									continue;
								}
								return false;
							}
						// 216, start of image, has no segment to read.
						case 216:
							continue;

					}
				}
                else
                {
                    switch (c)
                    {
                        case 192:
                        case 193:
                            {
                                if (DisableStub())
                                {
                                    continue;
                                }
                                return false;
                            }
                        case 194:
                            {
                                if (TogglePath())
                                {
                                    continue;
                                }
                                return false;
                            }
                        case 196:	// DHT marker Huffman
                            {
                                if (AttachStub())
                                {
                                    continue;
                                }
                                return false;
                            }
                        case -1:
                            return false;
                    }
                }

                if (c < 224)
                {
                    return false;
                }

                // The segment length includes its own two bytes, so two fewer bytes are skipped.
                b = CloseStore() - 2; 
                for (var j = 0; j < b; ++j)
                {
                    HideDialog();
                }
			}
			
			return true;
		}

		/// <summary>
		/// Reads a sequential frame header (marker 192 or 193). The fields are read in segment
		/// order: length (unused), precision (which must be 8), height, width, component count (1
		/// to 4), and then three bytes per component. In the sampling byte, the horizontal factor
		/// is the high nibble and the vertical factor the low nibble. It clears the progressive
		/// flag.
		/// </summary>
		private bool DisableStub()
		{
			CloseStore();
			int a, b;
			int d = HideDialog();

			userDataAvailable = CloseStore();
			outputInitialized = CloseStore();
			currentSession = HideDialog();
			if (currentSession <= 0 || currentSession > 4)
			{
				currentSession = 0;
				return false;
			}
			if (d != 8)
			{
				return false;
			}
			if (outputInitialized <= 0 || userDataAvailable <= 0)
			{
				return false;
			}

			// IMAGE INFO
			for (a = 0; a < currentSession; a++)
			{
				pathList[a] = new ProcessEditor();
				pathList[a].cancelToken = HideDialog();
				b = HideDialog();
				pathList[a].firstWrapper = ((b) >> 4) & 15;
				pathList[a].containerSet = (b) & 15;
				pathList[a].reasonInstance = HideDialog();
				if (!IsValidComponent(pathList[a]))
				{
					return false;
				}
			}
			cancelToken = false;
			return true;
		}

        /// <summary>
        /// Reads a progressive frame header (marker 194). The layout and checks match DisableStub,
        /// but the progressive flag is set.
        /// </summary>
        private bool TogglePath()
        {
            int a, b, c;
            int e = CloseStore();
            a = HideDialog();
            userDataAvailable = CloseStore();
            outputInitialized = CloseStore();
            currentSession = HideDialog();
            if (currentSession <= 0 || currentSession > 4)
            {
                currentSession = 0;
                return false;
            }
            if (a != 8)
            {
                return false;
            }
            if (outputInitialized <= 0 || userDataAvailable <= 0)
            {
                return false;
            }
            for (b = 0; b < currentSession; b++)
            {
                pathList[b] = new ProcessEditor();
                pathList[b].cancelToken = HideDialog();
                c = HideDialog();
                pathList[b].firstWrapper = (c >> 4) & 15;
                pathList[b].containerSet = c & 15;
                pathList[b].reasonInstance = HideDialog();
                if (!IsValidComponent(pathList[b]))
                {
                    return false;
                }
            }
            cancelToken = true;
            return true;
        }

        /// <summary>
        /// Sampling factors must be 1 to 4 and the quantization table index 0 to 3, matching the
        /// four-entry arrays.
        /// </summary>
        private static bool IsValidComponent(ProcessEditor component)
        {
            return component.firstWrapper >= 1 && component.firstWrapper <= 4 &&
                   component.containerSet >= 1 && component.containerSet <= 4 &&
                   component.reasonInstance >= 0 && component.reasonInstance < 4;
        }

		/// <summary>
		/// Reads a start-of-scan header. The length must equal 6 + 2 × Ns: with Ns = 3 it must be
		/// 12, since 12 - 2 = 10, and after removing the count byte 9 = 2 × 3 + 3 remains.
		/// </summary>
		private bool SaveActivator()
		{
			int a = CloseStore() - 2;
			int b, c, d;
			childData.firstWrapper = HideDialog();
			if (childData.firstWrapper <= 0 || childData.firstWrapper > 4)
			{
				childData.firstWrapper = 0;
				return false;
			}
			a--;
			if (a != ((2 * childData.firstWrapper) + 3))
			{
				return false;
			}
			firstWrapper = childData.firstWrapper == currentSession;
			for (d = 0; d < currentSession; d++)
			{
				childData.cancelToken[d] = false;
			}
			for (d = 0; d < childData.firstWrapper; d++)
			{
				b = HideDialog();
				// Components usually appear in frame order, so the same index is tried first
				// before all identifiers are searched.
				if (b == pathList[d].cancelToken)
				{
					c = d;
				}
				else
				{
					c = 0;
					for (; c < currentSession; c++)
					{
						if (b == pathList[c].cancelToken)
						{
							break;
						}
					}
					if (c == currentSession)
					{
						return false;
					}
				}
				childData.cancelToken[c] = true;

				b = HideDialog();
				if (b == -1 || ((b >> 4) & 15) >= 4 || (b & 15) >= 4)
				{
					return false;
				}
				childData.containerSet[c] = (b >> 4) & 15;
				childData.reasonInstance[c] = b & 15;
			}
			// Reads the spectral start, the spectral end, and the successive-approximation byte,
			// whose high and low nibbles are stored separately.
			childData.messageToken = HideDialog();
			childData.activeSyncObject = HideDialog();
			b = HideDialog();
			childData.pathList = (b >> 4) & 15;
			childData.childData = b & 15;
			return true;
		}
		

		/// <summary>
		/// Reads a DQT segment. Each table starts with a byte: the high nibble (0 or 1) chooses
		/// 8-bit or 16-bit entries, and the low nibble selects slot 0 to 3. The 64 entries follow
		/// in zigzag order and are stored in natural order. The remaining length drops by 65 or
		/// 129: one header byte plus 64 or 128 bytes.
		/// </summary>
		private bool ExtractForm()
		{
			int a = CloseStore() - 2;
			int b;
			while (a > 0)
			{
				int c;
				int d = HideDialog();
				c = (d >> 4) & 15;
				d = d & 15;

				if (c > 1 || d >= 4)
				{
					return false;
				}

				if(d == firstNode)
				{
					firstNode = d + 1;
				}

				for (b = 0; b < 64; b++)
				{
					if (c != 0)
					{
						currentVersion[d][sessionInstance[b]] = (short)CloseStore();
					}
					else
					{
						currentVersion[d][sessionInstance[b]] = (short)HideDialog();
					}
				}
				if (c != 0)
				{
					a -= 129;
				}
				else
				{
					a -= 65;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads a DHT segment. Bit 4 of the first byte selects an AC table and the low nibble
		/// selects the slot. Then 16 counts build the per-length tables. For example, counts of 0
		/// for length 1 and 3 for length 2 give the codes 00, 01 and 10, and length-3 codes then
		/// start at 110 (mincode 6).
		/// </summary>
		private bool AttachStub()
		{
			int a = CloseStore() - 2;
			ProcessToken b;
			while (a > 0)
			{
				int c = HideDialog();
				a--;
				if ((c & 15) >= 4)
				{
					return false;
				}
				if ((c & 16) != 0)
				{
					c = c & 15;
					if (c >= generatorEnabled)
					{
						generatorEnabled = c + 1;
					}
					b = valuesCache[c];
				}
				else
				{
					c = c & 15;
					if (c >= dataHandle)
					{
						dataHandle = c + 1;
					}
					b = wrapperSet[c];
				}

                short d;
                int e = 0;
                d = 0;

				int f = 1;
				
				for (; f <= 16; f++)
				{
					int g = HideDialog();
					if (g == -1)
					{
						return false;
					}
					
					b.cancelToken[f] = e;
					b.firstWrapper[f] = d;
					b.containerSet[f] = (short)g;

					e += g;
					d = (short)((d + g) << 1);
				}

				a -= 16;
				// A table that lists more symbols than the value array can hold is rejected.
				if (e > b.reasonInstance.Length)
				{
					return false;
				}
				f = 0;
				
				for (; f < e; f++)
				{
					b.reasonInstance[f] = HideDialog();
				}
	
				a -= e;
			}
			return true;
		}

		/// <summary>
		/// Reads a DRI segment, whose length must be exactly 4. The 16-bit value after it becomes
		/// the restart interval.
		/// </summary>
		private bool DeployFile()
		{
			if (CloseStore() != 4)
			{
				return false;
			}

			valuesLength = CloseStore();
			return true;
		}

		/// <summary>
		/// Reads an APP0 segment. If at least 5 bytes are present and they match the JFIF
		/// identifier, activeData is set. All remaining bytes are skipped so the stream ends up
		/// after the segment.
		/// </summary>
		private bool ProcessGroup()
		{
			int a, b;
			char[] id = new char[5];

			a = CloseStore();

			a = a - 2;
			if (a >= 5)
			{
				for (b = 0; b < 5; b++)
				{
					int c;
					if ((c = HideDialog()) == -1)
					{
						return false;
					}
					id[b] = (char)c;
				}
				a -= 5;

				if (id[0] == 'J' && id[1] == 'F' && id[2] == 'I'
					&& id[3] == 'F' && id[4] == '\x0')
				{
					/*
					 * JFIF image: the components are YCbCr.
					 */
					activeData = true;
				}
			}
			while (a > 0)
			{
				if (HideDialog() == -1)
				{
					return false;
				}

				a--;
			}

			return true;
		}

		/// <summary>
		/// Reads an APP14 segment, whose length must be at least 14. The 12 bytes after the length
		/// must contain "Adobe", and the last of them becomes the transform value in address, which
		/// ChangeFile keeps. The rest of the segment, a - 14 bytes, is skipped.
		/// </summary>
		private bool CopyStore()
		{
			int a, b;
			char[] id = new char[12];

			a = CloseStore();
			if (a < 14)
			{
				return false;
			}
			for (b = 0; b < 12; b++)
			{
				int c;
				if ((c = HideDialog()) == -1)
				{
					return false;
				}
				id[b] = (char)c;
			}

			string adId = new string(id);
			if (adId.IndexOf("Adobe") == -1)
			{
				return false;
			}
			address = id[11];
			timerCache = true;
			for (b = 14; b < a; b++)
			{
				if (HideDialog() == -1)
				{
					return false;
				}
			}
			return true;
		}

        /* IMAGE JPEG CODE */
		private void OpenProcess()
		{
			// Reads an APP1 segment. The whole payload is loaded into memory, and processing
			// continues only if it starts with a particular four-byte signature followed by a
			// 16-bit zero. A directory starting at that position is then parsed with LineManager,
			// and if one entry is found, its value is copied into firstFont. Payloads with any
			// other content are still consumed from the stream, then ignored.
			byte[] buffer = new byte[64];
			
			int length = PDFNumberReader.ReadUShort(variableList, buffer) - 2;

			byte[] data = new byte[length];

			int read = variableList.Read(data, 0, data.Length);

			MemoryStream lineSource = new MemoryStream(data);

			int headerRead = lineSource.Read(buffer, 0, 4);

			if (buffer[0] != 0x45 || buffer[1] != 0x78 || buffer[2] != 0x69 || buffer[3] != 0x66)
			{
				return;
			}

			if ((PDFNumberReader.ReadUShort(lineSource, buffer)) != 0)
			{
				return;
			}

			var offset = lineSource.Position;
			LineManager reader = new LineManager();
			reader.UpdateLine(lineSource, offset, false, false);
			PackageCollection entry = null;

			if (reader.EnableReference[0].DetachMenuItem.TryGetValue(ActivityQueue.dataHandle, out entry))
			{
				firstFont = (int)(entry.ReduceWindow);
			}
		}

        /// <summary>
        /// Returns true only when the next marker is 217, end of image.
        /// </summary>
        private bool JoinSelection()
        {
            if (CloseActivity() != 217)
            {
                return false;
            }
            return true;
        }

        /* IMAGE JPEG CODE */

        private int CloseActivity()
        {
            // Skips bytes until a 0xFF, then skips any further 0xFF fill bytes. A following 0 is
            // stuffing, so scanning resumes; any other value is returned as the marker code. At
            // end of stream, -1 is returned.
            int a;

            while (true)
            {
                a = HideDialog();
                if (a != 255 && a != -1)
                {
                    continue;
                }
                do
                {
                    a = HideDialog();
                }
                while (a == 255);
                if (a != 0)
                {
                    break;
                }
            }
            return a;
        }

        /// <summary>
        /// Reads a big-endian 16-bit value: the bytes 0x01 and 0x2C give 300. It returns -1 if
        /// either byte is missing.
        /// </summary>
        private int CloseStore()
        {
            int a, b;

            if ((a = HideDialog()) == -1)
            {
                return (-1);
            }
            if ((b = HideDialog()) == -1)
            {
                return (-1);
            }

            return ((a << 8) + b);
        }

        /// <summary>
        /// Returns the next byte of the source, or -1 at end of stream.
        /// </summary>
        private int HideDialog()
        {
            return variableList.ReadByte();
        }
    }
}
