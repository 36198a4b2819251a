/*
 * Decodes JPEG image data, both sequential and progressive, from a stream into 8-bit component
 * samples and hands them out sample by sample, pixel by pixel or as whole rows. SaveTemplate must
 * run first. It reads marker segments through ToggleDockingPane up to the first scan and sizes
 * buffers from the frame header. For interleaved sequential scans it decodes one MCU row at a time
 * on demand through AllocateVector. Otherwise it decodes every scan into full-image planes and
 * runs SearchReference once. DisableSymbol, FreeConnection and ListWindow then share one cursor
 * (component, column, row) over those buffers. All input goes through UnregisterControl, and
 * RemoveControl layers a bit reader on top that stops at markers.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Services;
using System;
using System.IO;


namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// All decoding state, including the read cursor, the bit reader and the sample buffers, lives
	/// in instance fields shared by every method, so one instance decodes the single image read
	/// from the stream given to its constructor.
	/// </summary>
	internal class AssemblyScope
	{
		/// <summary>
		/// Per-component frame data from the SOF header, indexed by position in that header:
		/// component id, horizontal and vertical sampling factors, quantization table index, and
		/// the running DC predictor kept in nextNames.
		/// </summary>
		FunctionHelper[] urlCache = new FunctionHelper[4];

		/// <summary>
		/// Header of the current scan from SOS: component count, per-component inclusion flags, DC
		/// and AC table indices, spectral start and end, and the successive-approximation high and
		/// low bit positions.
		/// </summary>
		PluginSerializer variableHeader = new PluginSerializer();

		/// <summary>
		/// Up to four quantization tables of 64 entries, stored in natural row-major order by
		/// TestNode and applied by DetachActivity.
		/// </summary>
		short[][] lineID = new short[4][];

		/// <summary>
		/// DC Huffman tables, chosen by the DC index of the scan header and filled by TestDomain.
		/// </summary>
		ProjectTable[] currentData = new ProjectTable[4];

		/// <summary>
		/// AC Huffman tables, filled by TestDomain when the table class bit is set.
		/// </summary>
		ProjectTable[] idToken = new ProjectTable[4];

		/// <summary>
		/// Fixed-point multipliers for the butterfly stages of DetachActivity; each product is
		/// rounded by adding half the divisor before the right shift.
		/// </summary>
		private const int addressCache = 4017;
		private const int queryCollection = 799;
		private const int dataList = 3406;
		private const int messageLength = 2276;
		private const int urlMap = 1567;
		private const int generatorLength = 3784;

		/// <summary>
		/// The first two also feed DetachActivity; the last four are the factors of the YCbCr
		/// conversion, where each product is rounded with +32768 and a shift right by 16.
		/// </summary>
		private const int keywordsDisposed = 5793;
		private const int lastVersion = 2896;
		private const int fontLength = 91881;
		private const int wrapperCount = -22553;
		private const int manager = -46802;
		private const int currentVersion = 116130;

		// arrays for sample values
		int[][][] lastOptions = new int[4][][];

		/// <summary>
		/// Full-image planes, one per component, of nextNames * wrapperLength ints, used for
		/// progressive or non-interleaved images; they hold coefficients until SearchReference
		/// replaces them with samples.
		/// </summary>
		int[][] containerLength = new int[4][];

		/// <summary>
		/// Clamp table: addressID[firstColor + v] is 0 for v below 0, v for 0 to 255 and 255 for
		/// 256 to 511, so conversions clamp by indexing instead of branching.
		/// </summary>
		int[] addressID = new int[256 + 512];

		/// <summary>
		/// Position of the value zero inside addressID.
		/// </summary>
		const int firstColor = 256;

		/// <summary>
		/// rootReason marks the clamp table as built; syncObjectAvailable and rootContainer are the
		/// image width and height; sessionInstance is the component count from the frame header.
		/// </summary>
		private int rootReason, syncObjectAvailable, rootContainer, sessionInstance;

		/// <summary>
		/// Value taken from an APP1 directory entry by TestPciture; it stays 1 when no entry is
		/// read.
		/// </summary>
		private int uriLength;

		/// <summary>
		/// currentSession is true for a progressive frame; valuesDisposed is true when the current
		/// scan includes every component.
		/// </summary>
		private bool currentSession, valuesDisposed;

		/// <summary>
		/// Width and height in pixels of one MCU: the largest horizontal and vertical sampling
		/// factors, each times 8.
		/// </summary>
		private int urlDisposed, messageInitialized;

		/// <summary>
		/// Image width and height rounded up to whole MCUs; nextNames is also the row stride of
		/// containerLength and the length of each lastOptions row.
		/// </summary>
		private int nextNames, wrapperLength;

		/// <summary>
		/// Color transform mode: -1 until decided, 0 keeps samples as decoded, and any other value
		/// converts three components from YCbCr, or converts and inverts the first three of four.
		/// </summary>
		private int sessionID;

		/// <summary>
		/// nameCount is set by a JFIF APP0 segment and childQuery by an accepted APP14 segment.
		/// </summary>
		private bool nameCount, childQuery;

		/// <summary>
		/// Restart interval in MCUs from DRI; 0 turns restart handling off.
		/// </summary>
		private int lastName;

		/// <summary>
		/// Counts of quantization tables and DC Huffman tables seen; versionLength counts AC tables
		/// the same way.
		/// </summary>
		private int nameInstance, cancelInstance;

		private int versionLength;

		/// <summary>
		/// Read cursor: timer is the component, uriID the column and pathCollection the row of the
		/// next sample; once pathCollection reaches the height, output is over.
		/// </summary>
		private int timer, uriID, pathCollection;

		/// <summary>
		/// Row inside the MCU line buffer of the interleaved sequential path; reaching
		/// messageInitialized triggers decoding of the next MCU row.
		/// </summary>
		private int idID;

		/// <summary>
		/// dataDisposed counts MCUs left before a restart marker, nextId is the restart marker
		/// expected next (208 to 215, cycling), and childPropStore is the pending end-of-band run
		/// of a progressive AC scan.
		/// </summary>
		private int dataDisposed, nextId, childPropStore;

		/// <summary>
		/// Bit reader state: firstFont holds the current byte and windowCollection the number of
		/// its bits not yet consumed.
		/// </summary>
		private int firstFont, windowCollection;

		/// <summary>
		/// The stream the whole decoder reads from, one byte at a time.
		/// </summary>
		Stream currentNode;

		/// <summary>
		/// When true, ListWindow converts the component values of each pixel through CMYK to RGB.
		/// </summary>
		bool colorEnabled = false;

		// natural order
		static int[] versionDisposed = new int[]
			{
				0,  1,  8, 16,
				9,  2,  3, 10,
				17, 24, 32, 25,
				18, 11,  4,  5,
				12, 19, 26, 33,
				40, 48, 41, 34,
				27, 20, 13,  6,
				7, 14, 21, 28,
				35, 42, 49, 56,
				57, 50, 43, 36,
				29, 22, 15, 23,
				30, 37, 44, 51,
				58, 59, 52, 45,
				38, 31, 39, 46,
				53, 60, 61, 54,
				47, 55, 62, 63
			};

		/**
		 * @param currentSession the input stream
		 */
		internal AssemblyScope(Stream currentSession)
		{
			currentNode = currentSession;
			// -1 leaves the color transform to be decided in SaveTemplate from the markers that
			// were seen.
			sessionID = -1;
			this.currentSession = valuesDisposed = false;
			syncObjectAvailable = rootContainer = 0;
			// Default for the APP1 value when no matching entry is read.
			uriLength = 1;
			urlDisposed = messageInitialized = 0;
			sessionInstance = 0;

			timer = 0;
			uriID = pathCollection = idID = 0;

			// Each component gets 32 row slots, enough for the tallest MCU (sampling factor 4
			// times 8 rows); SaveTemplate allocates the rows once sizes are known.
			lastOptions[0] = new int[32][];
			lastOptions[1] = new int[32][];
			lastOptions[2] = new int[32][];
			lastOptions[3] = new int[32][];

			lineID[0] = new short[64];
			lineID[1] = new short[64];
			lineID[2] = new short[64];
			lineID[3] = new short[64];

			// Huffman tables exist from the start, so TestDomain can fill any index from 0 to 3.
			currentData[0] = new ProjectTable();
			currentData[1] = new ProjectTable();
			currentData[2] = new ProjectTable();
			currentData[3] = new ProjectTable();
			idToken[0] = new ProjectTable();
			idToken[1] = new ProjectTable();
			idToken[2] = new ProjectTable();
			idToken[3] = new ProjectTable();

			// Every row slot and plane stays unallocated until SaveTemplate knows the image size.
			for (int c = 0; c < 4; c++)
			{
				for (int b = 0; b < 32; b++)
				{
					lastOptions[c][b] = null;
				}
				containerLength[c] = null;
			}
			// Build some tables
			int i;
			if (rootReason == 0)
			{
				// Build the clamp table in three ranges: negative inputs map to 0, 0 to 255 map to
				// themselves, and larger inputs map to 255.
				for (i = -256; i < 0; i++)
				{
					addressID[firstColor + i] = 0;
				}

				for (i = 0; i < firstColor; i++)
				{
					addressID[firstColor + i] = i;
				}

				for (i = firstColor; i < 512; i++)
				{
					addressID[firstColor + i] = 255;
				}
				rootReason = 1;
			}
		}

		/**
		 * Return the image width.
		 */
		internal int JoinDatabase
		{
			get
			{
				return (syncObjectAvailable);
			}
		}

		/// <summary>
		/// Image height; SaveTemplate replaces it with the caller's height when that height is not
		/// negative.
		/// </summary>
		internal int EnableBookmark
		{
			get
			{
				return (rootContainer);
			}
		}

		/// <summary>
		/// Number of components from the frame header.
		/// </summary>
		internal int FreeClient
		{
			get
			{
				return (sessionInstance);
			}
		}

		/// <summary>
		/// Value read from APP1 by TestPciture, 1 by default.
		/// </summary>
		internal int BatchBuildGroup
		{
			get
			{
				return (uriLength);
			}
		}

		/// <summary>
		/// True once an APP14 segment has been accepted by InsertEmulator.
		/// </summary>
		internal bool FormatControl
		{
			get
			{
				return (childQuery);
			}
		}


		/**
		 * Read the headers and prepare the decoding of an image.
		 * 
		 * @param currentSession true to convert four component data to RGB
		 * @param valuesDisposed the height to use when not negative
		 * @return false when no image could be found
		 */
		internal bool SaveTemplate(bool currentSession, int valuesDisposed)
		{
			// Kept for ListWindow, which uses it to decide on RGB conversion.
			colorEnabled = currentSession;

			// Frame state is reset before the markers are read, so that ToggleDockingPane fills it
			// afresh.
			this.currentSession = this.valuesDisposed = false;
			syncObjectAvailable = rootContainer = 0;
			sessionInstance = 0;

			nameInstance = 0;
			cancelInstance = 0;
			versionLength = 0;

			nameCount = false;
			childQuery = false;
			lastName = 0;


			// Reads markers up to the first SOS; on failure the row cursor is put at the height,
			// so every later sample read returns -1 or writes nothing.
			if (!ToggleDockingPane())
			{
				pathCollection = (rootContainer);
				return (false);
			}

			// A negative argument keeps the height from the frame header.
			if (valuesDisposed >= 0)
			{
				rootContainer = (valuesDisposed);
			}

			// With a single component the sampling factors are forced to 1, so its MCU is one 8x8
			// block.
			if (sessionInstance == 1)
			{
				urlCache[0].valuesDisposed = urlCache[0].urlDisposed = 1;
			}

			// The MCU size comes from the largest sampling factors: Y at 2x2 with chroma at 1x1
			// gives a 16x16 MCU after the multiply by 8.
			urlDisposed = urlCache[0].valuesDisposed;
			messageInitialized = urlCache[0].urlDisposed;
			for (int c = 1; c < sessionInstance; c++)
			{
				if (urlCache[c].valuesDisposed > urlDisposed)
				{
					urlDisposed = urlCache[c].valuesDisposed;
				}
				if (urlCache[c].urlDisposed > messageInitialized)
				{
					messageInitialized = urlCache[c].urlDisposed;
				}
			}


			urlDisposed *= 8;
			messageInitialized *= 8;

			// Decided here only when APP14 has not set it. Three components are converted unless
			// no JFIF marker was seen and the component ids spell RGB. Any other component count
			// keeps the samples as decoded.
			if (sessionID == -1)
			{
				if (sessionInstance == 3)
				{
					if (nameCount)
					{
						sessionID = 1;
					}
					else if (urlCache[0].currentSession == 82 && urlCache[1].currentSession == 71 && urlCache[2].currentSession == 66) //'R'G'B
					{
						sessionID = 0;
					}
					else
					{
						sessionID = 1;
					}
				}
				else
				{
					sessionID = 0;
				}
			}

			// Progressive frames, and scans that do not cover every component, need the whole
			// image in memory, because later scans add to coefficients stored by earlier ones.
			if (this.currentSession || !this.valuesDisposed)
			{
				// Round up to whole MCUs: width 100 with a 16-pixel MCU gives (100 + 15) / 16 * 16
				// = 112.
				nextNames = (syncObjectAvailable + urlDisposed - 1) / urlDisposed * urlDisposed;
				wrapperLength = (rootContainer + messageInitialized - 1) / messageInitialized * messageInitialized;

				// The product is taken in 64-bit arithmetic, so an oversized header returns false
				// rather than overflowing the allocation size.
				if ((long)nextNames * wrapperLength > int.MaxValue)
				{
					return false;
				}

				for (int c = 0; c < sessionInstance; c++)
				{
					containerLength[c] = new int[nextNames * wrapperLength];
				}
				// Decode scans until ToggleDockingPane finds no further SOS; each scan starts with
				// fresh restart and predictor state.
				do
				{
					// 208 is the first restart marker code; the restart markers cycle through
					// eight codes.
					nextId = 208;
					ExitDisk();
					ReduceDeployment();
				} while (ToggleDockingPane());

				// Turn the stored coefficients into samples, then rewind the cursor to the first
				// sample.
				SearchReference();
				timer = 0;
				uriID = 0;
				pathCollection = 0;
			}
			else
			{
				// Interleaved sequential path: only one MCU row is held, with messageInitialized
				// rows of nextNames samples per component.
				nextNames = (syncObjectAvailable + urlDisposed - 1) / urlDisposed * urlDisposed;

				for (int c = 0; c < sessionInstance; c++)
				{
					for (int b = 0; b < messageInitialized; b++)
					{
						lastOptions[c][b] = new int[nextNames];
					}
				}

				timer = 0;
				uriID = 0;
				pathCollection = 0;
				// Setting the row index to the MCU height makes the first sample read decode the
				// first MCU row.
				idID = messageInitialized;

				nextId = 208;
				ExitDisk();
			}
			return true;
		}

		/**
		 * Write the decoded image, either as RGB values into the image stream
		 * or row by row into the output stream.
		 */

		internal void ListWindow(Stream currentSession, bool valuesDisposed)
		{
			// Bytes per pixel taken from the decoder: four when converting three components, in
			// which case the fourth byte of the buffer is never written and stays zero.
			int syncObjectAvailable = (this.sessionInstance == 3 && colorEnabled) ? 4 : this.sessionInstance;

			// When true, RGB triples go straight into the first strip of the PDFImageStream;
			// otherwise raw component bytes are written to the stream row by row.
			if (valuesDisposed)
			{
				byte[] rootReason = new byte[syncObjectAvailable];

				// The strip is filled at three bytes per pixel, for width times height pixels.
				byte[] rootContainer = (((object)currentSession as PDFImageStream).Strips[0]);

				if (colorEnabled)
				{
					double red = 0.0, green = 0.0, blue = 0.0;
					double[] cmyk = new double[4];

					byte r = 0, g = 0, b = 0;

					for (int c = 0; c < (this.syncObjectAvailable * this.rootContainer); c++)
					{
						FreeConnection(rootReason, 0);

						// Samples are scaled to 0..1 for PDFColorUtility, and the results are
						// rounded back to bytes: 0.5 gives (byte)(127.5 + 0.5) = 128.
						cmyk[0] = rootReason[0] / 255.0;
						cmyk[1] = rootReason[1] / 255.0;
						cmyk[2] = rootReason[2] / 255.0;
						cmyk[3] = rootReason[3] / 255.0;

						PDFColorUtility.ConvertCmykToRgb(cmyk, 0, ref red, ref green, ref blue);

						r = (byte)(red * 255 + 0.5);
						g = (byte)(green * 255 + 0.5);
						b = (byte)(blue * 255 + 0.5);

						rootContainer[3 * c] = r;
						rootContainer[3 * c + 1] = g;
						rootContainer[3 * c + 2] = b;
					}
				}
				else
				{
					// Without conversion, the first three components of each pixel are copied.
					for (int s = 0; s < (this.syncObjectAvailable * this.rootContainer); s++)
					{
						FreeConnection(rootReason, 0);

						rootContainer[3 * s] = rootReason[0];
						rootContainer[3 * s + 1] = rootReason[1];
						rootContainer[3 * s + 2] = rootReason[2];
					}
				}
			}
			else
			{
				// One row buffer of width times bytes per pixel, refilled and written once for
				// each row.
				byte[] next = new byte[syncObjectAvailable * this.syncObjectAvailable];

				for (int c = 0; c < this.rootContainer; c++)
				{
					int k = 0;
					for (int s = 0; s < this.syncObjectAvailable; s++)
					{
						this.FreeConnection(next, k);
						k += syncObjectAvailable;
					}

					currentSession.Write(next, 0, next.Length);
				}
			}
		}

		/**
		 * Dispose tables.
		 */
		internal void DeleteQueue()
		{
			// Drops the buffer references; SaveTemplate has to run again before samples can be
			// read.
			for (int c = 0; c < 4; c++)
			{
				for (int b = 0; b < 32; b++)
				{
					lastOptions[c][b] = null;
				}
				containerLength[c] = null;
			}
		}

		/**
		 * Return next sample value.
		 * 
		 * @return the next sample of the current component
		 */
		internal int DisableSymbol()
		{
			// Past the last row, -1 tells the caller that no samples remain.
			if (pathCollection >= this.rootContainer)
			{
				return -1;
			}

			int sample;

			// Samples come out component by component within a pixel, then pixel by pixel along a
			// row: with three components the order is c0 at x0, c1 at x0, c2 at x0, then c0 at x1.
			if (this.currentSession || !this.valuesDisposed)
			{
				// Planes are indexed as row * nextNames + column, where nextNames is the padded
				// width.
				sample = containerLength[timer][(pathCollection * nextNames) + uriID];
				if (++timer == sessionInstance)
				{
					timer = 0;
					if (++uriID == syncObjectAvailable)
					{
						uriID = 0;
						pathCollection++;
					}
				}
			}
			else
			{
				// When the MCU line buffer is used up, decode the next MCU row; if that fails,
				// output ends by moving the cursor past the last row.
				if (idID >= messageInitialized)
				{
					if (!AllocateVector())
					{
						pathCollection = rootContainer;
						return -1;
					}
					timer = 0;
					uriID = 0;
					idID = 0;
				}
				sample = lastOptions[timer][idID][uriID];
				if (++timer == sessionInstance)
				{
					timer = 0;
					if (++uriID == syncObjectAvailable)
					{
						uriID = 0;
						pathCollection++;
						idID++;
						// After the final row, the next marker is read and checked for end of
						// image.
						if (pathCollection == this.rootContainer)
						{
							this.QuoteIcon();
						}
					}
				}
			}
			return sample;
		}

		/**
		 * Return the component values of the next pixel.
		 * 
		 * @param currentSession a place to put the values
		 * @param valuesDisposed the index of where to start filling <code>currentSession</code>
		 */
		internal void FreeConnection(byte[] currentSession, int valuesDisposed)
		{
			// Writes sessionInstance bytes starting at valuesDisposed and advances one pixel; past
			// the end, the array is left as it is.
			if (pathCollection >= rootContainer)
			{
				return;
			}

			if (this.currentSession || !this.valuesDisposed)
			{
				for (int c = 0; c < sessionInstance; c++)
				{
					// The cast to byte is lossless, because SearchReference masks samples to
					// 0..255 and the clamp table bounds every other path.
					currentSession[c + valuesDisposed] = (byte)containerLength[c][(pathCollection * nextNames) + uriID];
				}

				timer = 0;
				if (++uriID == syncObjectAvailable)
				{
					uriID = 0;
					pathCollection++;
				}
			}
			else
			{
				if (idID >= messageInitialized)
				{
					if (!AllocateVector())
					{
						pathCollection = rootContainer;
						return;
					}
					timer = 0;
					uriID = 0;
					idID = 0;
				}
				for (int c = 0; c < sessionInstance; c++)
				{
					currentSession[c + valuesDisposed] = (byte)lastOptions[c][idID][uriID];
				}
				timer = 0;
				if (++uriID == syncObjectAvailable)
				{
					uriID = 0;
					pathCollection++;
					idID++;
					if (pathCollection == rootContainer)
					{
						bool b = this.QuoteIcon();
					}
				}
			}
		}

		/**
		 * Return the next sample value without moving on.
		 * 
		 * @return the next sample of the current component
		 */
		private int EnableIcon()
		{
			// Same lookup as DisableSymbol, but the component, column and row are not advanced,
			// although the next MCU row may still be decoded.
			if (pathCollection >= rootContainer)
			{
				return -1;
			}
			if (currentSession || !valuesDisposed)
			{
				return containerLength[timer][(pathCollection * nextNames) + uriID];
			}
			if (idID >= messageInitialized)
			{
				if (!AllocateVector())
				{
					pathCollection = rootContainer;
					return -1;
				}
				timer = 0;
				uriID = 0;
				idID = 0;
			}
			return lastOptions[timer][idID][uriID];
		}

		/**
		 * Reset the decoder state at a restart interval.
		 */
		private void ExitDisk()
		{
			// At a restart, drop buffered bits, restart the MCU countdown, zero every DC predictor
			// and clear the end-of-band run.
			windowCollection = 0;
			dataDisposed = lastName;
			for (int c = 0; c < sessionInstance; c++)
			{
				urlCache[c].nextNames = 0;
			}
			childPropStore = 0;
		}

		/**
		 * Decode and dequantize all blocks of next MCU row (baseline).
		 * 
		 * @return false at the end of stream
		 */
		private bool AllocateVector()
		{
			// dataList holds one block's coefficients and messageLength the 64 output samples of
			// that block.
			int[] dataList = new int[64];

			int[] messageLength = new int[64];
	
			// Walk the MCUs of one row from left to right, in steps of the MCU width.
			for (int column = 0; column < syncObjectAvailable; column += urlDisposed)
			{
				// When the restart countdown reaches zero, the next marker must be the expected
				// restart code, or the row fails.
				if (lastName > 0)
				{
					if (dataDisposed == 0)
					{
						if (AttachActivator() != nextId)
						{
							return false;
						}
						if (++nextId == 216)
						{
							nextId = 208;
						}
						ExitDisk();
					}
				}

				// Each component adds H by V blocks per MCU, decoded in raster order.
				for (int versionInstance = 0; versionInstance < sessionInstance; versionInstance++)
				{
					int hSampling = urlCache[versionInstance].valuesDisposed;
					int vSampling = urlCache[versionInstance].urlDisposed;
					// stepX and stepY give the MCU area one block covers, and the scales give the
					// upsampling: in a 16x16 MCU a 1x1 component has step 16 and scale 2, so each
					// sample fills 2x2 pixels.
					int stepX = urlDisposed / hSampling;
					int stepY = this.messageInitialized / vSampling;
					int scaleX = stepX / 8;
					int scaleY = stepY / 8;

					for (int row = 0; row < this.messageInitialized; row += stepY)
					{
						for (int controlList = 0; controlList < urlDisposed; controlList += stepX)
						{
							// Decode the block with the component's DC and AC tables, which
							// updates its DC predictor, then dequantize and inverse transform it
							// into messageLength.
							if (!ClearResource(currentData[variableHeader.urlDisposed[versionInstance]], idToken[variableHeader.messageInitialized[versionInstance]],
								ref urlCache[versionInstance].nextNames, dataList))
							{
								return false;
							}
							DetachActivity(lineID[urlCache[versionInstance].messageInitialized], dataList, messageLength);
							// No scaling and 2x2 replication have unrolled paths; every other pair
							// of factors goes through the general loop.
							if (scaleX == 1 && scaleY == 1)
							{
								for (int session = 0, blockList = 0; session < 8; session++, blockList += 8)
								{
									int[] branch = lastOptions[versionInstance][row + session];
									branch[column + controlList] = messageLength[blockList];
									branch[column + controlList + 1] = messageLength[blockList + 1];
									branch[column + controlList + 2] = messageLength[blockList + 2];
									branch[column + controlList + 3] = messageLength[blockList + 3];
									branch[column + controlList + 4] = messageLength[blockList + 4];
									branch[column + controlList + 5] = messageLength[blockList + 5];
									branch[column + controlList + 6] = messageLength[blockList + 6];
									branch[column + controlList + 7] = messageLength[blockList + 7];
							   	}
							}
							else if (scaleX == 2 && scaleY == 2)
							{
							    for (int session = 0, blockList = 0; session < 16; session += 2, blockList += 8)
							    {
									int[] branch = lastOptions[versionInstance][row + session];
									int[] nextBranch = lastOptions[versionInstance][row + session + 1];

									nextBranch[column + controlList + 1] =
										nextBranch[column + controlList] =
										branch[column + controlList + 1] =
										branch[column + controlList] =
										messageLength[blockList];

									nextBranch[column + controlList + 3] =
										nextBranch[column + controlList + 2] =
										branch[column + controlList + 3] =
										branch[column + controlList + 2] =
										messageLength[blockList + 1];

									nextBranch[column + controlList + 5] =
										nextBranch[column + controlList + 4] =
										branch[column + controlList + 5] =
										branch[column + controlList + 4] =
										messageLength[blockList + 2];

									nextBranch[column + controlList + 7] =
										nextBranch[column + controlList + 6] =
										branch[column + controlList + 7] =
										branch[column + controlList + 6] =
										messageLength[blockList + 3];

									nextBranch[column + controlList + 9] =
										nextBranch[column + controlList + 8] =
										branch[column + controlList + 9] =
										branch[column + controlList + 8] =
										messageLength[blockList + 4];

									nextBranch[column + controlList + 11] =
										nextBranch[column + controlList + 10] =
										branch[column + controlList + 11] =
										branch[column + controlList + 10] =
										messageLength[blockList + 5];

									nextBranch[column + controlList + 13] =
										nextBranch[column + controlList + 12] =
										branch[column + controlList + 13] =
										branch[column + controlList + 12] =
										messageLength[blockList + 6];

									nextBranch[column + controlList + 15] =
										nextBranch[column + controlList + 14] =
										branch[column + controlList + 15] =
										branch[column + controlList + 14] =
										messageLength[blockList + 7];
							   }
							}
							else
							{
								// General case: each of the 64 samples is written into a rectangle
								// of scaleY rows by scaleX columns.
								for (int session = 0, rowOffset = 0, colorList = 0; session < 8; session++, rowOffset += scaleY)
								{
									for (int pList = 0, colOffset = 0; pList < 8; pList++, colOffset += scaleX)
									{
										for (int templatePath = 0; templatePath < scaleY; ++templatePath)
										{
											for (int encoding = 0; encoding < scaleX; ++encoding)
											{
												lastOptions[versionInstance][row + rowOffset + templatePath][column +
													controlList + colOffset + encoding] = messageLength[colorList];
											}
										}
										++colorList;
									}
								}
							}
						}
					}
				}

				// One MCU done toward the restart interval.
				--dataDisposed;
				// Color conversion runs on this MCU's columns once all its components are decoded.
				if (sessionID != 0)
				{
					if (sessionInstance == 3)
					{
						for (int n = 0; n < this.messageInitialized; n++)
						{
							for (int n1 = 0; n1 < urlDisposed; n1++)
							{
								int y = lastOptions[0][n][column + n1];
								int cb = lastOptions[1][n][column + n1] - 128;
								int cr = lastOptions[2][n][column + n1] - 128;
								// Y is shifted into 16 fractional bits and Cb and Cr are centred
								// on zero; the sum is rounded with +32768 before the shift, and
								// the clamp table then limits it to 0..255.
								int yy = (y << 16) + fontLength * cr + 32768 >> 16;
								lastOptions[0][n][column + n1] = (addressID[firstColor + yy]);
								int sv = (y << 16) + wrapperCount * cb + manager * cr + 32768 >> 16;
								lastOptions[1][n][column + n1] = (addressID[firstColor + sv]);
								int ss = (y << 16) + currentVersion * cb + 32768 >> 16;
								lastOptions[2][n][column + n1] = (addressID[firstColor + ss]);
							}
						}
					}
					else if (sessionInstance == 4)
					{
						// With four components the first three are converted the same way and then
						// inverted as 255 minus the value; the fourth is left untouched.
						for (int n = 0; n < this.messageInitialized; n++)
						{
							for (int n1 = 0; n1 < urlDisposed; n1++)
							{
								int y = lastOptions[0][n][column + n1];
								int cb = lastOptions[1][n][column + n1] - 128;
								int cr = lastOptions[2][n][column + n1] - 128;
								int yy = (y << 16) + fontLength * cr + 32768 >> 16;
								lastOptions[0][n][column + n1] = 255 - (addressID[firstColor + yy]);
								int sv = (y << 16) + wrapperCount * cb + manager * cr + 32768 >> 16;
								lastOptions[1][n][column + n1] = 255 - (addressID[firstColor + sv]);
								int ss = (y << 16) + currentVersion * cb + 32768 >> 16;
								lastOptions[2][n][column + n1] = 255 - (addressID[firstColor + ss]);
							}
						}
					}
				}
			}
			return true;
		}

		/**
		 * Decode the coefficients of all blocks of the current scan (progressive).
		 */
		private void ReduceDeployment()
		{
			int[] dataList = new int[64];

			int versionInstance, stepX, stepY;
			// A scan of one component walks that component's blocks one by one; a scan of several
			// components walks whole MCUs.
			if (variableHeader.valuesDisposed == 1)
			{
				versionInstance = 0;
				for (; versionInstance < this.sessionInstance; versionInstance++)
				{
					if (variableHeader.currentSession[versionInstance])
					{
						break;
					}
				}

				stepX = urlDisposed / urlCache[versionInstance].valuesDisposed;
				stepY = this.messageInitialized / urlCache[versionInstance].urlDisposed;
			}
			else
			{
				stepX = urlDisposed;
				stepY = this.messageInitialized;
			}

			// Cover the whole image in block or MCU steps, in raster order.
			for (int row = 0; row < this.rootContainer; row += stepY)
			{
				for (int column = 0; column < this.syncObjectAvailable; column += stepX)
				{
					if (lastName > 0)
					{
						if (dataDisposed == 0)
						{
							if (AttachActivator() != nextId)
							{
								return;
							}
							if (++nextId == 216)
							{
								nextId = 208;
							}
							ExitDisk();
						}
					}

					versionInstance = 0;
					for (; versionInstance < sessionInstance; versionInstance++)
					{
						if (variableHeader.currentSession[versionInstance])
						{
							int hSampling = urlCache[versionInstance].valuesDisposed;
							int vSampling = urlCache[versionInstance].urlDisposed;
							// Block size in image pixels; hours is the vertical upsampling factor,
							// used as the row stride between stored coefficient rows.
							int blockWidth = urlDisposed / hSampling;
							int blockHeight = this.messageInitialized / vSampling;
							int hours = blockHeight / 8;
							
							for (int value = 0; value < stepY; value += blockHeight)
							{
								for (int uri = 0; uri < stepX; uri += blockWidth)
								{
									int[] templatePath = containerLength[versionInstance];
									// A block's 64 coefficients sit inside its own area of the
									// plane, as 8 consecutive ints per row with rows hours *
									// nextNames apart, so blocks never overlap.
									int offset = ((row + value) * nextNames) + column + uri;

									int encoding = 0;
									for (int session = 0; session < 8; session++)
									{
										dataList[encoding] = templatePath[offset];
										dataList[encoding + 1] = templatePath[offset + 1];
										dataList[encoding + 2] = templatePath[offset + 2];
										dataList[encoding + 3] = templatePath[offset + 3];
										dataList[encoding + 4] = templatePath[offset + 4];
										dataList[encoding + 5] = templatePath[offset + 5];
										dataList[encoding + 6] = templatePath[offset + 6];
										dataList[encoding + 7] = templatePath[offset + 7];

										offset += (nextNames * hours);
										encoding += 8;
									}

									// Progressive scans add to the stored coefficients through
									// Attach; sequential scans decode a fresh block with
									// ClearResource.
									if (currentSession)
									{
										if (!Attach(currentData[variableHeader.urlDisposed[versionInstance]], idToken[variableHeader.messageInitialized[versionInstance]],
											ref urlCache[versionInstance].nextNames, dataList))
										{
											return;
										}
									}
									else if (!ClearResource(currentData[variableHeader.urlDisposed[versionInstance]], idToken[variableHeader.messageInitialized[versionInstance]],
										ref urlCache[versionInstance].nextNames, dataList))
									{
										return;
									}

									// Write the coefficients back to the same positions, for the
									// next scan or for SearchReference.
									templatePath = containerLength[versionInstance];
									offset = ((row + value) * nextNames) + column + uri;

									encoding = 0;
									for (int session = 0; session < 8; session++)
									{
										templatePath[offset] = dataList[encoding];
										templatePath[offset + 1] = dataList[encoding + 1];
										templatePath[offset + 2] = dataList[encoding + 2];
										templatePath[offset + 3] = dataList[encoding + 3];
										templatePath[offset + 4] = dataList[encoding + 4];
										templatePath[offset + 5] = dataList[encoding + 5];
										templatePath[offset + 6] = dataList[encoding + 6];
										templatePath[offset + 7] = dataList[encoding + 7];

										offset += (nextNames * hours);
										encoding += 8;
									}
								}
							}
						}
					}

					--dataDisposed;
				}
			}
		}

		/**
		 * Decode the huffman coded coefficients of one block.
		 */
		private bool ClearResource(ProjectTable currentSession, ProjectTable valuesDisposed, ref int urlDisposed, int[] messageInitialized)
		{
			int versionInstance, lastVersion, wrapperCount;

			// 9999 is the failure value of CloneOutline and AttachBitmap; the decoded DC symbol is
			// the bit size of the difference.
			lastVersion = CloneOutline(currentSession);
			if (lastVersion == 9999)
			{
				return false;
			}
			if (lastVersion > 0)
			{
				wrapperCount = AttachBitmap(lastVersion);
				if (wrapperCount == 9999)
				{
					return false;
				}
			}
			else
			{
				wrapperCount = 0;
			}

			// Add the difference to the predictor held in the caller's field and use the sum as
			// the DC coefficient.
			messageInitialized[0] = urlDisposed += wrapperCount;

			// Clear the AC coefficients, since only nonzero ones are coded.
			for (versionInstance = 1; versionInstance < 64; versionInstance++)
			{
				messageInitialized[versionInstance] = 0;
			}

			for (versionInstance = 1; versionInstance < 64; ++versionInstance)
			{
				lastVersion = 0;
				int t = CloneOutline(valuesDisposed);
				// Each 240 symbol adds a run of 16 zeros; at most three are gathered here before
				// the symbol is used.
				while (t == 240 && lastVersion < 48)
				{
					lastVersion += 16;
					t = CloneOutline(valuesDisposed);
				}

				if (t == 9999)
				{
					return false;
				}

				// Symbol 0 ends the block, leaving the remaining coefficients at zero.
				if (t == 0)
				{
					break;
				}

				// The high nibble is the zero run and the low nibble the bit size of the value:
				// symbol 0x23 skips 2 positions and reads a 3-bit value.
				lastVersion += t >> 4 & 15;
				versionInstance += lastVersion;

				wrapperCount = AttachBitmap(t & 15);
				if (wrapperCount == 9999)
				{
					return false;
				}
				// Positions past 63 are dropped; a zigzag position is mapped to its natural index
				// through versionDisposed.
				if (versionInstance < 64)
				{
					int k = versionDisposed[versionInstance];
					messageInitialized[k] = wrapperCount;
				}
			}
			return true;
		}

		/**
		 * Decode the coefficients of one block in a progressive scan.
		 */
		private bool Attach(ProjectTable currentSession, ProjectTable valuesDisposed, ref int urlDisposed, int[] messageInitialized)
		{
			// k starts at the scan's first spectral index, and 0 means the scan carries DC.
			int k = variableHeader.nextNames;
			int versionInstance, lastVersion, wrapperCount, t;

			if (k == 0)
			{
				// A first DC pass decodes the difference, updates the predictor and adds it
				// shifted left by the low bit position; a refinement pass adds a single bit at
				// that position.
				if (variableHeader.urlCache == 0)
				{
					versionInstance = CloneOutline(currentSession);
					if (versionInstance == 9999)
					{
						return false;
					}
					if (versionInstance > 0)
					{
						lastVersion = AttachBitmap(versionInstance);
						if (lastVersion == 9999)
						{
							return false;
						}
					}
					else
					{
						lastVersion = 0;
					}
					messageInitialized[0] += (urlDisposed += lastVersion) << variableHeader.variableHeader;
				}
				else
				{
					t = RemoveControl();
					if (t == -1)
					{
						return false;
					}
					messageInitialized[0] += t << variableHeader.variableHeader;
				}
				k++;
			}

			// A scan carrying only DC ends here.
			if (variableHeader.wrapperLength == 0)
			{
				return true;
			}

			// Inside an end-of-band run nothing new is coded, and each nonzero coefficient in the
			// band gets one correction bit.
			if (childPropStore > 0)
			{
				while (k <= variableHeader.wrapperLength)
				{
					int q = versionDisposed[k++];
					if (messageInitialized[q] != 0)
					{
						t = RemoveControl();
						if (t == -1)
						{
							return false;
						}
						if (t != 0)
						{
							messageInitialized[q] += 1 << variableHeader.variableHeader;
						}
					}
				}
				childPropStore--;
				return true;
			}

			while (k <= variableHeader.wrapperLength)
			{
				versionInstance = CloneOutline(valuesDisposed);
				if (versionInstance == 9999)
				{
					return false;
				}
				// Symbol 240 moves past 16 zero coefficients, reading a correction bit for each
				// nonzero one passed on the way.
				if (versionInstance == 240)
				{
					for (int c = 0; c < 16; )
					{
						// The modulo keeps the index inside the 64 entries of versionDisposed.
						int q = versionDisposed[(k++) % (versionDisposed.Length)];
						if (messageInitialized[q] == 0)
						{
							c++;
						}
						else
						{
							t = RemoveControl();
							if (t == -1)
							{
								return false;
							}
							if (t != 0)
							{
								messageInitialized[q] += 1 << variableHeader.variableHeader;
							}
						}
					}
					continue;
				}

				// A symbol with size 0 starts an end-of-band run of 2^r plus r extra bits: r = 2
				// with bits 01 gives 4 + 1 = 5 blocks including this one. The rest of this band is
				// refined and the count is decremented.
				if ((versionInstance & 15) == 0)
				{
					int q = versionInstance >> 4;
					childPropStore = 0;
					for (int c = 0; c < q; c++)
					{
						t = RemoveControl();
						if (t == -1)
						{
							return false;
						}
						childPropStore = (childPropStore << 1) | t;
					}

					childPropStore += 1 << q;

					while (k <= variableHeader.wrapperLength)
					{
						q = versionDisposed[k++];
						if (messageInitialized[q] != 0)
						{
							t = RemoveControl();
							if (t == -1)
							{
								return false;
							}
							if (t != 0)
							{
								messageInitialized[q] += 1 << variableHeader.variableHeader;
							}
						}
					}
					childPropStore--;
					break;
				}

				// Otherwise skip r zero coefficients, refining nonzero ones passed, and place the
				// new value, shifted by the low bit position, at the next zero coefficient.
				lastVersion = versionInstance >> 4 & 15;
				wrapperCount = versionInstance & 15;
				t = AttachBitmap(wrapperCount);
				if (t == 9999)
				{
					return false;
				}

				int position;
				for (int c = 0; ; c++)
				{
					position = versionDisposed[(k++) % (versionDisposed.Length)];
					while (messageInitialized[position] != 0)
					{
						int n = RemoveControl();
						if (n == -1)
						{
							return false;
						}
						if (n != 0)
						{
							messageInitialized[position] += 1 << variableHeader.variableHeader;
						}
						position = versionDisposed[(k++) % (versionDisposed.Length)];
					}
					if (c == lastVersion)
					{
						break;
					}
				}
				messageInitialized[position] = t << variableHeader.variableHeader;
			}
			return true;
		}

		/**
		 * Dequantization, inverse DCT, adding 128 and color conversion.
		 */
		private void SearchReference()
		{
			int[] dataList = new int[64];
			int[] messageLength = new int[64];
			// Work through the planes one MCU at a time, in the same layout ReduceDeployment used
			// for coefficients.
			for (int c = 0; c < this.wrapperLength; c += this.messageInitialized)
			{
				for (int n = 0; n < this.nextNames; n += urlDisposed)
				{
					for (int encoding = 0; encoding < this.sessionInstance; encoding++)
					{
						short[] templatePath = this.lineID[urlCache[encoding].messageInitialized];
						int qList = urlCache[encoding].valuesDisposed;
						int e = urlCache[encoding].urlDisposed;
						int i = this.urlDisposed / qList;
						int k = this.messageInitialized / e;
						// hours and days are this component's horizontal and vertical upsampling
						// factors.
						int hours = i / 8, days = k / 8;

						for (int pList = 0; pList < this.messageInitialized; pList += k)
						{
							for (int urlList = 0; urlList < this.urlDisposed; urlList += i)
							{
								int[] values = containerLength[encoding];
								int templateList = ((c + pList) * nextNames) + n + urlList;
								int data = 0, messageLength2 = 0;
								// Gather coefficients from rows days * nextNames apart, matching
								// how they were stored.
								for (int session = 0; session < 8; session++)
								{
									dataList[messageLength2] = values[templateList];
									dataList[messageLength2 + 1] = values[templateList + 1];
									dataList[messageLength2 + 2] = values[templateList + 2];
									dataList[messageLength2 + 3] = values[templateList + 3];
									dataList[messageLength2 + 4] = values[templateList + 4];
									dataList[messageLength2 + 5] = values[templateList + 5];
									dataList[messageLength2 + 6] = values[templateList + 6];
									dataList[messageLength2 + 7] = values[templateList + 7];
									templateList += (nextNames * days);
									data++;
									messageLength2 += 8;
								}

								// Dequantize with the component's table, inverse transform, and
								// level shift into 0..255.
								DetachActivity(templatePath, dataList, messageLength);

								values = containerLength[encoding];
								templateList = ((c + pList) * nextNames) + n + urlList;

								// Samples overwrite the coefficients in the same block area, each
								// filling hours by days pixels, and masking with 0xFF keeps them
								// byte-sized.
								if (hours == 1 && days == 1)
								{
									data = 0; messageLength2 = 0;
									for (int queryCollection = 0; queryCollection < 8; queryCollection++)
									{
										values[templateList] = (messageLength[messageLength2] & 0xFF);
										values[templateList + 1] = (messageLength[messageLength2 + 1] & 0xFF);
										values[templateList + 2] = (messageLength[messageLength2 + 2] & 0xFF);
										values[templateList + 3] = (messageLength[messageLength2 + 3] & 0xFF);
										values[templateList + 4] = (messageLength[messageLength2 + 4] & 0xFF);
										values[templateList + 5] = (messageLength[messageLength2 + 5] & 0xFF);
										values[templateList + 6] = (messageLength[messageLength2 + 6] & 0xFF);
										values[templateList + 7] = (messageLength[messageLength2 + 7] & 0xFF);
										templateList += (nextNames);
										data++;
										messageLength2 += 8;
									}
								}
								else if (hours == 2 && days == 2)
								{
								    // In the 2x2 case each sample goes to two columns on two rows,
								    // with blockList indexing the second row.
								    int blockList = templateList + nextNames;
								    data = 0; messageLength2 = 0;
								    for (int params1 = 0; params1 < 16; params1 += 2)
								    {
								        values[templateList] = values[templateList + 1] = values[blockList] = values[blockList + 1] = (messageLength[messageLength2] & 0xFF);
								        values[templateList + 2] = values[templateList + 3] = values[blockList + 2] = values[blockList + 3] = (messageLength[messageLength2 + 1] & 0xFF);
								        values[templateList + 4] = values[templateList + 5] = values[blockList + 4] = values[blockList + 5] = (messageLength[messageLength2 + 2] & 0xFF);
								        values[templateList + 6] = values[templateList + 7] = values[blockList + 6] = values[blockList + 7] = (messageLength[messageLength2 + 3] & 0xFF);
								        values[templateList + 8] = values[templateList + 9] = values[blockList + 8] = values[blockList + 9] = (messageLength[messageLength2 + 4] & 0xFF);
								        values[templateList + 10] = values[templateList + 11] = values[blockList + 10] = values[blockList + 11] = (messageLength[messageLength2 + 5] & 0xFF);
								        values[templateList + 12] = values[templateList + 13] = values[blockList + 12] = values[blockList + 13] = (messageLength[messageLength2 + 6] & 0xFF);
								        values[templateList + 14] = values[templateList + 15] = values[blockList + 14] = values[blockList + 15] = (messageLength[messageLength2 + 7] & 0xFF);

								        templateList += nextNames * 2;
								        blockList += nextNames * 2;

								        data += 2;
								        messageLength2 += 8;
								    }
								}
								else
								{
									messageLength2 = 0;
									data = 0;
									int singleList = 0;
									for (int queryCollection = 0; queryCollection < 8; queryCollection++)
									{
										int params1 = 0;
										int params2 = 0;
										for (int blockList = 0; blockList < 8; blockList++)
										{
											int value = templateList + params2;
											for (int uriList = 0; uriList < days; uriList++)
											{
												for (int controlList = 0; controlList < hours; controlList++)
												{
													values[value + controlList] = (messageLength[messageLength2] & 0xFF);
												}
												value += nextNames;
											}
											messageLength2++;
											params1++;
											params2 += hours;
										}

										templateList += (nextNames * days);
										data++;
										singleList += days;
									}
								}
							}
						}
					}

					// Same fixed-point color conversion as AllocateVector, applied to this MCU's
					// rows in the planes.
					if (sessionID != 0)
					{
						if (sessionInstance == 3)
						{
							for (int values = 0; values < this.messageInitialized; values++)
							{
								int[] path = containerLength[0];
								int size = ((c + values) * nextNames) + n;
								int[] width = containerLength[1];
								int height = ((c + values) * nextNames) + n;
								int[] length = containerLength[2];
								int interval = ((c + values) * nextNames) + n;

								for (int pList = 0; pList < urlDisposed; pList++)
								{
									int q = path[size];
									int j = width[height] - 128;
									int l = length[interval] - 128;
									int r1 = (q << 16) + fontLength * l + 32768 >> 16;
									path[size++] = (addressID[firstColor + r1]);
									int r2 = (q << 16) + wrapperCount * j + manager * l + 32768 >> 16;
									width[height++] = (addressID[firstColor + r2]);
									int r3 = (q << 16) + currentVersion * j + 32768 >> 16;
									length[interval++] = (addressID[firstColor + r3]);
								}
							}
						}
						else if (sessionInstance == 4)
						{
							for (int values = 0; values < this.messageInitialized; values++)
							{
								int[] path = containerLength[0];
								int report = ((c + values) * nextNames) + n;
								int[] appRoot = containerLength[1];
								int express = ((c + values) * nextNames) + n;
								int[] constants = containerLength[2];
								int reportW = ((c + values) * nextNames) + n;

								for (int pList = 0; pList < urlDisposed; pList++)
								{
									int q = path[report];
									int j = appRoot[express] - 128;
									int l = constants[reportW] - 128;
									int r1 = (q << 16) + fontLength * l + 32768 >> 16;
									path[report++] = 255 - (addressID[firstColor + r1]);
									int r2 = (q << 16) + wrapperCount * j + manager * l + 32768 >> 16;
									appRoot[express++] = 255 - (addressID[firstColor + r2]);
									int r3 = (q << 16) + currentVersion * j + 32768 >> 16;
									constants[reportW++] = 255 - (addressID[firstColor + r3]);
								}
							}
						}
					}
				}
			}
		}

		/**
		 * Dequantization, inverse DCT and level shift of one block.
		 */
		private void DetachActivity(short[] currentSession, int[] valuesDisposed, int[] urlDisposed)
		{
			int n;

			// Dequantize in place: each coefficient is multiplied by the table entry at the same
			// natural-order index.
			for (n = 0; n < 64; n++)
			{
				valuesDisposed[n] *= currentSession[n];
			}

			int v1, v2, v3, v4, v5, v6, v7;
			int p1, p2;

			// First pass runs along the 8 rows; intermediate values keep extra fractional bits for
			// the column pass.
			for (n = 0; n < 64; n += 8)
			{
				// A row holding only a DC term becomes a constant row without going through the
				// butterflies.
				if (valuesDisposed[n + 1] == 0 && valuesDisposed[n + 2] == 0 && valuesDisposed[n + 3] == 0 && valuesDisposed[n + 4] == 0 &&
					valuesDisposed[n + 5] == 0 && valuesDisposed[n + 6] == 0 && valuesDisposed[n + 7] == 0)
				{
					p1 = keywordsDisposed * valuesDisposed[n] + 512 >> 10;
					valuesDisposed[n] = p1;
					valuesDisposed[n + 1] = p1;
					valuesDisposed[n + 2] = p1;
					valuesDisposed[n + 3] = p1;
					valuesDisposed[n + 4] = p1;
					valuesDisposed[n + 5] = p1;
					valuesDisposed[n + 6] = p1;
					valuesDisposed[n + 7] = p1;

					continue;
				}
				p1 = keywordsDisposed * valuesDisposed[n] + 128 >> 8;
				p2 = keywordsDisposed * valuesDisposed[n + 4] + 128 >> 8;

				v2 = valuesDisposed[n + 2];
				v3 = valuesDisposed[n + 6];
				v4 = lastVersion * (valuesDisposed[n + 1] - valuesDisposed[n + 7]) + 128 >> 8;
				v7 = lastVersion * (valuesDisposed[n + 1] + valuesDisposed[n + 7]) + 128 >> 8;
				v5 = valuesDisposed[n + 3] << 4;
				v6 = valuesDisposed[n + 5] << 4;

				// Butterfly stages halve sums and differences with rounding, (a + b + 1) >> 1,
				// which keeps values in range as the stages add up.
				int t1 = p1 - p2 + 1 >> 1;
				p2 = p1 + p2 + 1 >> 1;
				p1 = v2 * generatorLength + v3 * urlMap + 128 >> 8;
				v2 = v2 * urlMap - v3 * generatorLength + 128 >> 8;
				v3 = p1;
				p1 = v4 - v6 + 1 >> 1;
				v4 = v4 + v6 + 1 >> 1;
				v6 = p1;
				p1 = v7 + v5 + 1 >> 1;
				v5 = v7 - v5 + 1 >> 1;
				v7 = p1;

				p1 = p2 - v3 + 1 >> 1;
				p2 = p2 + v3 + 1 >> 1;
				int t2 = p1;
				p1 = t1 - v2 + 1 >> 1;
				t1 = t1 + v2 + 1 >> 1;
				v2 = p1;
				p1 = v4 * messageLength + v7 * dataList + 2048 >> 12;
				v4 = v4 * dataList - v7 * messageLength + 2048 >> 12;
				v7 = p1;
				p1 = v5 * queryCollection + v6 * addressCache + 2048 >> 12;
				v5 = v5 * addressCache - v6 * queryCollection + 2048 >> 12;
				v6 = p1;

				valuesDisposed[n] = p2 + v7;
				valuesDisposed[n + 7] = p2 - v7;
				valuesDisposed[n + 1] = t1 + v6;
				valuesDisposed[n + 6] = t1 - v6;
				valuesDisposed[n + 2] = v2 + v5;
				valuesDisposed[n + 5] = v2 - v5;
				valuesDisposed[n + 3] = t2 + v4;
				valuesDisposed[n + 4] = t2 - v4;
			}

			// Second pass runs down the 8 columns, with larger rounding shifts.
			for (n = 0; n < 8; n++)
			{
				if (valuesDisposed[n + 8] == 0 && valuesDisposed[n + 16] == 0 && valuesDisposed[n + 24] == 0 && valuesDisposed[n + 32] == 0 &&
					valuesDisposed[n + 40] == 0 && valuesDisposed[n + 48] == 0 && valuesDisposed[n + 56] == 0)
				{
					p1 = keywordsDisposed * valuesDisposed[n] + 8192 >> 14;

					valuesDisposed[n] = p1;
					valuesDisposed[n + 8] = p1;
					valuesDisposed[n + 16] = p1;
					valuesDisposed[n + 24] = p1;
					valuesDisposed[n + 32] = p1;
					valuesDisposed[n + 40] = p1;
					valuesDisposed[n + 48] = p1;
					valuesDisposed[n + 56] = p1;

					continue;
				}

				p1 = keywordsDisposed * valuesDisposed[n] + 2048 >> 12;
				p2 = keywordsDisposed * valuesDisposed[n + 32] + 2048 >> 12;

				v2 = valuesDisposed[n + 16];
				v3 = valuesDisposed[n + 48];
				v4 = lastVersion * (valuesDisposed[n + 8] - valuesDisposed[n + 56]) + 2048 >> 12;
				v7 = lastVersion * (valuesDisposed[n + 8] + valuesDisposed[n + 56]) + 2048 >> 12;
				v5 = valuesDisposed[n + 24];
				v6 = valuesDisposed[n + 40];

				int t1 = p1 - p2 + 1 >> 1;
				p2 = p1 + p2 + 1 >> 1;
				p1 = v2 * generatorLength + v3 * urlMap + 2048 >> 12;
				v2 = v2 * urlMap - v3 * generatorLength + 2048 >> 12;
				v3 = p1;
				p1 = v4 - v6 + 1 >> 1;
				v4 = v4 + v6 + 1 >> 1;
				v6 = p1;
				p1 = v7 + v5 + 1 >> 1;
				v5 = v7 - v5 + 1 >> 1;
				v7 = p1;

				p1 = p2 - v3 + 1 >> 1;
				p2 = p2 + v3 + 1 >> 1;
				int t2 = p1;
				p1 = t1 - v2 + 1 >> 1;
				t1 = t1 + v2 + 1 >> 1;
				v2 = p1;
				p1 = v4 * messageLength + v7 * dataList + 2048 >> 12;
				v4 = v4 * dataList - v7 * messageLength + 2048 >> 12;
				v7 = p1;
				p1 = v5 * queryCollection + v6 * addressCache + 2048 >> 12;
				v5 = v5 * addressCache - v6 * queryCollection + 2048 >> 12;
				v6 = p1;

				valuesDisposed[n] = p2 + v7;
				valuesDisposed[n + 56] = p2 - v7;
				valuesDisposed[n + 8] = t1 + v6;
				valuesDisposed[n + 48] = t1 - v6;
				valuesDisposed[n + 16] = v2 + v5;
				valuesDisposed[n + 40] = v2 - v5;
				valuesDisposed[n + 24] = t2 + v4;
				valuesDisposed[n + 32] = t2 - v4;
			}

			// The final rounding by 16 plus the offset 384 = 256 + 128 applies the level shift and
			// the clamp together: an all-zero block gives index 384 and sample 128.
			for (n = 0; n < 64; n++)
			{
				int a = 384 + (valuesDisposed[n] + 8 >> 4);

				// An index outside the table leaves that output entry unchanged.
				if (a >= 0 && a < addressID.Length)
				{
					urlDisposed[n] = addressID[a];
				}
			}
		}

		/**
		 * Return next huffman coded symbol.
		 */
		private int CloneOutline(ProjectTable currentSession)
		{
			short l = 0;

			int k = 0;
			int t;
			do
			{
				t = RemoveControl();
				if (t == -1)
				{
					return 9999;
				}
				// Append one bit, then test for a code of length k. Codes of one length are
				// consecutive, starting at valuesDisposed[k], with urlDisposed[k] of them.
				l = (short)((l << 1) + t);
				++k;
				if ((l - currentSession.valuesDisposed[k]) < currentSession.urlDisposed[k])
				{
					l -= currentSession.valuesDisposed[k];
					// The symbol index is the offset of that length plus the distance from its
					// first code. With counts 0, 1 and 5 for lengths 1 to 3, code 00 gives index 0
					// and code 010 gives 1 + (2 - 2) = 1.
					return (currentSession.messageInitialized[currentSession.currentSession[k] + l]);
				}
			}
			while (k < 16);

			// Not found
			return 9999;
		}

		/**
		 * Read a value of the given number of bits and extend its sign.
		 */
		private int AttachBitmap(int currentSession)
		{
			int t1 = 0;

			for (int c = 0; c < currentSession; c++)
			{
				int t = RemoveControl();
				if (t == -1)
				{
					return 9999;
				}
				t1 = (t1 << 1) + t;
			}

			// Values below half the range are negative: 3 bits reading 010 = 2 give 2 - 7 = -5.
			// With zero bits, C# masks the shift count so 1 << -1 is int.MinValue, the test fails
			// and 0 is returned.
			if (t1 < (1 << (currentSession - 1)))
			{
				t1 -= (1 << currentSession) - 1;
			}

			return t1;

		}

		/**
		 * Get next bit of bit stream.
		 * 
		 * @return 0 or 1, or -1 at the end
		 */
		private int RemoveControl()
		{
			// Refill with a new byte when the previous one is used up; bits come out most
			// significant first.
			if (windowCollection == 0)
			{
				int k = UnregisterControl();
				if (k == -1)
				{
					return -1;
				}
				// In coded data 0xFF has to be followed, after any repeated 0xFF, by 0x00, which
				// yields the byte 0xFF. Anything else is a marker and ends the bit stream with -1.
				if (k == 255)
				{
					int k1;
					do
					{
						k1 = UnregisterControl();
					} while (k1 == 255);

					if (k1 != 0)
					{
						return -1;
					}
				}
				firstFont = (k);
				windowCollection = 8;
			}
			int v = (firstFont >> (windowCollection - 1)) & 1;
			windowCollection--;

			return v;
		}

		/**
		 * Process markers.
		 * 
		 * @return true when a scan starts, false at EOI or on error
		 */
		internal bool ToggleDockingPane()
		{
			int i = 0;
			bool isInterrupted = false;

			// Handle marker segments until a scan header is read; the result tells SaveTemplate
			// whether another scan follows.
			while (!isInterrupted)
			{
				i = AttachActivator();

				if (i == -1)
				{
					return false;
				}
				else if ((i == 0xC0) || (i == 0xC1))
				{
					if (!ProcessConfig())
					{
						return false;
					}
				}
				else if (i == 0xC2)
				{
					if (!PrintAssembly())
					{
						return false;
					}
				}
				else if (i == 0xC4)
				{
					if (!TestDomain())
					{
						return false;
					}
				}
				else if (i == 0xD8)
				{
				}
				else if (i == 0xD9)
				{
					// End of image means no more scans.
					return false;
				}
				else if (i == 0xDA)
				{
					if (!CopyOptions())
					{
						return false;
					}
					isInterrupted = true;
				}
				else if (i == 0xDB)
				{
					if (!TestNode())
					{
						return false;
					}
				}
				else if (i == 0xDD)
				{
					if (!GenerateMenuItem())
					{
						return false;
					}
				}
				else if (i == 0xE0)
				{
					if (!CheckCondition())
					{
						return false;
					}
				}
				else if (i == 0xE1)
				{
					TestPciture();
				}
				else if (i == 0xEE)
				{
					if (!InsertEmulator())
					{
						return false;
					}
				}
				else if (i >= 0xE0)
				{
					for (int c = HideStream() - 2, k = 0; k < c; k++)
					{
						UnregisterControl();
					}
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/**
		 * Process a SOF
		 */
		private bool ProcessConfig()
		{
			// The length is read only to advance past it; precision, height, width and component
			// count follow in that order.
			int length = HideStream();

			int i = UnregisterControl();
			rootContainer = HideStream();
			syncObjectAvailable = HideStream();
			sessionInstance = UnregisterControl();

			// At most four components fit urlCache and the other per-component arrays.
			if (sessionInstance <= 0 || sessionInstance > 4)
			{
				sessionInstance = 0;
				return false;
			}

			// Only 8-bit samples are decoded.
			if (i != 8)
			{
				return false;
			}

			int c;
			for (c = 0; c < sessionInstance; c++)
			{
				urlCache[c] = new FunctionHelper();
				urlCache[c].currentSession = UnregisterControl();
				int ss = UnregisterControl();
				// Sampling byte: the high nibble is horizontal and the low nibble vertical, each
				// from 1 to 4; the table index has to be from 0 to 3.
				urlCache[c].valuesDisposed = ss >> 4 & 15;
				urlCache[c].urlDisposed = ss & 15;
				urlCache[c].messageInitialized = UnregisterControl();
				if (urlCache[c].valuesDisposed < 1 || urlCache[c].valuesDisposed > 4 ||
					urlCache[c].urlDisposed < 1 || urlCache[c].urlDisposed > 4 ||
					urlCache[c].messageInitialized < 0 || urlCache[c].messageInitialized >= 4)
				{
					return false;
				}
			}

			// Marks the frame as sequential.
			currentSession = (false);
			return true;
		}

		/**
		 * Process a progressive SOF
		 */
		private bool PrintAssembly()
		{
			// Same layout and checks as ProcessConfig; only the progressive flag set at the end
			// differs.
			int length = HideStream();

			int i = UnregisterControl();
			rootContainer = HideStream();
			syncObjectAvailable = HideStream();
			sessionInstance = UnregisterControl();

			if (sessionInstance <= 0 || sessionInstance > 4)
			{
				sessionInstance = 0;
				return false;
			}

			if (i != 8)
			{
				return false;
			}

			int c;
			for (c = 0; c < sessionInstance; c++)
			{
				urlCache[c] = new FunctionHelper();
				urlCache[c].currentSession = UnregisterControl();
				int ss = UnregisterControl();
				urlCache[c].valuesDisposed = ss >> 4 & 15;
				urlCache[c].urlDisposed = ss & 15;
				urlCache[c].messageInitialized = UnregisterControl();
				if (urlCache[c].valuesDisposed < 1 || urlCache[c].valuesDisposed > 4 ||
					urlCache[c].urlDisposed < 1 || urlCache[c].urlDisposed > 4 ||
					urlCache[c].messageInitialized < 0 || urlCache[c].messageInitialized >= 4)
				{
					return false;
				}
			}

			currentSession = (true);
			return true;
		}

		/**
		 * Process a SOS
		 */
		private bool CopyOptions()
		{
			// Segment length without its own two bytes.
			int nextNames = HideStream() - 2;

			variableHeader.valuesDisposed = UnregisterControl();

			if (variableHeader.valuesDisposed <= 0 || variableHeader.valuesDisposed > 4)
			{
				variableHeader.valuesDisposed = 0;
				return false;
			}

			// After the count byte the segment must hold two bytes per component plus three: three
			// components give length 12, and 12 - 2 - 1 = 9 = 2 * 3 + 3.
			nextNames--;
			if (nextNames != 2 * variableHeader.valuesDisposed + 3)
			{
				return false;
			}

			// A scan covering every component is decoded as interleaved.
			valuesDisposed = variableHeader.valuesDisposed == this.sessionInstance;

			int versionInstance, encoding;
			for (versionInstance = 0; versionInstance < sessionInstance; versionInstance++)
			{
				variableHeader.currentSession[versionInstance] = false;
			}

			for (versionInstance = 0; versionInstance < variableHeader.valuesDisposed; versionInstance++)
			{
				int nn = UnregisterControl();
				// The id at the same position in the frame is tried first, and the list is
				// searched only if it differs.
				if (nn == urlCache[versionInstance].currentSession)
				{
					encoding = versionInstance;
				}
				else
				{
					encoding = 0;
					for (; encoding < sessionInstance; encoding++)
					{
						if (nn == urlCache[encoding].currentSession)
						{
							break;
						}
					}
					if (encoding == sessionInstance)
					{
						return false;
					}
				}
				variableHeader.currentSession[encoding] = true;
				int t = UnregisterControl();

				// Table selector byte: the high nibble picks the DC table and the low nibble the
				// AC table.
				variableHeader.urlDisposed[encoding] = t >> 4 & 15;
				variableHeader.messageInitialized[encoding] = t & 15;
			}

			// Spectral start and end come next, then the successive-approximation byte, split into
			// its high and low bit positions.
			variableHeader.nextNames = UnregisterControl();
			variableHeader.wrapperLength = UnregisterControl();
			int ss = UnregisterControl();

			variableHeader.urlCache = ss >> 4 & 15;
			variableHeader.variableHeader = ss & 15;

			return true;
		}

		/**
		 * Process a DQT (or DQTs).
		 */
		private bool TestNode()
		{
			// One DQT segment can hold several tables; the loop runs until the remaining length is
			// used up.
			int l = HideStream() - 2;
			while (l > 0)
			{
				int q = UnregisterControl();
				// The high nibble selects 8-bit (0) or 16-bit (1) entries and the low nibble the
				// table, from 0 to 3.
				int n = q >> 4 & 15;
				q &= 15;
				if (n > 1 || q >= 4)
				{
					return false;
				}
				// nameInstance grows only while tables arrive in index order.
				if (q == nameInstance)
				{
					nameInstance = q + 1;
				}
				for (int c = 0; c < 64; c++)
				{
					if (n != 0)
					{ // 16 bit values
						// Entries arrive in zigzag order and are stored at their natural index.
						lineID[q][versionDisposed[c]] = (short)HideStream();
					}
					else
					{
						lineID[q][versionDisposed[c]] = (short)UnregisterControl();
					}
				}
				// One id byte plus 64 one-byte or 64 two-byte entries.
				if (n != 0)
				{
					l -= 129;
				}
				else
				{
					l -= 65;
				}
			}
			return true;
		}

		/**
		 * Process DHT table
		 */
		private bool TestDomain()
		{
			int l = HideStream() - 2;

			while (l > 0)
			{
				int nextNames = UnregisterControl();
				l--;
				// The low nibble is the table index, and bit 0x10 picks AC over DC.
				if ((nextNames & 15) >= 4)
				{
					return false;
				}

				ProjectTable object1;
				if ((nextNames & 16) != 0)
				{ // A/C
					nextNames &= 15;
					if (nextNames >= versionLength)
					{
						versionLength = nextNames + 1;
					}
					object1 = idToken[nextNames];
				}
				else
				{
					nextNames &= 15;
					if (nextNames >= cancelInstance)
					{
						cancelInstance = nextNames + 1;
					}
					object1 = currentData[nextNames];
				}

				int versionInstance = 0;
				short lastVersion = 0;
				// Build the canonical code ranges: counts 0, 1 and 5 for lengths 1 to 3 give first
				// codes 0, 0 and 2 and offsets 0, 0 and 1, and the next length starts at (2 + 5)
				// << 1 = 14.
				for (int c = 1; c <= 16; c++)
				{
					int nn = UnregisterControl();
					object1.currentSession[c] = versionInstance; // store offset of the first value with this length
					object1.valuesDisposed[c] = lastVersion; // store huffman code
					object1.urlDisposed[c] = (short)nn; // store nr of values with this length
					versionInstance += nn;
					lastVersion = (short)((lastVersion + nn) << 1);
				}
				l -= 16;

				// Then come the symbols in code order, as many as the sum of all counts.
				for (int c = 0; c < versionInstance; c++)
				{
					object1.messageInitialized[c] = UnregisterControl();
				}
				l -= versionInstance;
			}
			return true;
		}

		/**
		 * Process DRI
		 */
		private bool GenerateMenuItem()
		{
			int currentSession;
			// The segment must be exactly 4 bytes: the length field plus the 16-bit interval.
			if ((currentSession = HideStream()) != 4)
			{
				return false;
			}
			lastName = (HideStream());
			return true;
		}

		/**
		 * Process APP0 marker.
		 */
		private bool CheckCondition()
		{
			char[] dataList2 = new char[5];
			int dataCount = HideStream();
			dataCount -= 2;
			// Only a segment with at least five data bytes is checked for the JFIF identifier;
			// whatever remains is skipped byte by byte.
			if (dataCount >= 5)
			{
				for (int c = 0; c < 5; c++)
				{
					int messageLength;
					if ((messageLength = UnregisterControl()) == -1)
					{
						return false;
					}
					dataList2[c] = (char)messageLength;
				}
				dataCount -= 5;
				if (dataList2[0] == 'J' && dataList2[1] == 'F' && dataList2[2] == 'I' && dataList2[3] == 'F' && dataList2[4] == 0)
				{
					nameCount = true;
				}
			}

			// skip data
			while (dataCount > 0)
			{
				if (UnregisterControl() == -1)
				{
					return false;
				}
				dataCount--;
			}
			return true;
		}

		/**
		 * Process APP14 marker.
		 */
		private bool InsertEmulator()
		{
			int currentSession = HideStream();
			// At least 14 bytes are needed: the length field plus the 12 bytes read here.
			if (currentSession < 14)
			{
				return false;
			}

			char[] messageLength = new char[12];
			for (int c = 0; c < 12; c++)
			{
				int ll;
				if ((ll = UnregisterControl()) == -1)
				{
					return false;
				}
				messageLength[c] = (char)ll;
			}

			string query = new string(messageLength);
			// The 12 bytes must contain the text returned by AddinList.ToggleFile(69556), or the
			// segment is rejected and marker processing stops.
			if (query.IndexOf(AddinList.ToggleFile(69556)) == -1)
			{
				return false;
			}

			// The last of the 12 bytes becomes the color transform mode, which takes precedence
			// over the guess made in SaveTemplate.
			sessionID = messageLength[11];
			childQuery = true;

			// Skip the rest; counting starts at 14 because the length includes the bytes already
			// read.
			for (int c = 14; c < currentSession; c++)
			{
				if (UnregisterControl() == -1)
				{
					return false;
				}
			}
			return true;
		}

		private void TestPciture()
		{
			byte[] dataList = new byte[64];
			// The segment length is read with PDFNumberReader, and the rest of the segment is
			// loaded into memory.
			int currentSession = PDFNumberReader.ReadUShort(currentNode, dataList);
			byte[] value = new byte[currentSession - 2];
			int num = currentNode.Read(value, 0, value.Length);
			MemoryStream memoryStream = new MemoryStream(value);
			int num2 = memoryStream.Read(dataList, 0, 4);
			// Only a segment that starts with the expected four-byte signature and a zero 16-bit
			// value is parsed; any other has already been consumed and is ignored.
			if (dataList[0] != 69 || dataList[1] != 120 || dataList[2] != 105 || dataList[3] != 102)
			{
				return;
			}
			if (PDFNumberReader.ReadUShort(memoryStream, dataList) != 0)
			{
				return;
			}
			// Directory parsing starts right after those six bytes.
			long ifdoffsetV = memoryStream.Position;
			DirectoryFactory imageDirectoriesFactory = new DirectoryFactory();
			imageDirectoriesFactory.FreePciture(memoryStream, ifdoffsetV, false, false);
			ResourceStack directory2 = null;
			// Only the first directory is searched, for the entry keyed by Builder.cancelInstance.
			if (imageDirectoriesFactory.ToggleFile[0].ClearSymbol.TryGetValue(Builder.cancelInstance, out directory2))
			{
				uriLength = (int)directory2.TestDeployment;
			}
		}

		/**
		 * Check for the end of image marker.
		 */
		private bool QuoteIcon()
		{
			// 0xD9 is the end of image marker.
			if (AttachActivator() != 0xD9)
			{
				return false;
			}
			return true;
		}

		/**
		 * Find next marker.
		 * 
		 * @return the next marker, or -1 at the end
		 */
		private int AttachActivator()
		{
			int n;
			for (; ; )
			{
				// Skip bytes until 0xFF or the end of input.
				n = UnregisterControl();
				if (n != 0xFF && n != -1)
				{
					continue;
				}
				// Skip fill bytes; 0xFF followed by 0 is stuffed data and not a marker, so the
				// search goes on.
				do
				{
					n = UnregisterControl();
				} while (n == 0xFF);
				if (n != 0)
				{
					break;
				}
			}
			return n;
		}

		/**
		 * Read a 16 bit big-endian value.
		 */
		private int HideStream()
		{
			int n1, n2;
			if ((n1 = UnregisterControl()) == -1)
			{
				return -1;
			}
			if ((n2 = UnregisterControl()) == -1)
			{
				return -1;
			}
			// High byte first: 0x01 then 0x2C gives 300; -1 if either byte is missing.
			return ((n1 << 8) + n2);
		}

		/**
		 * Get next byte from input stream.
		 * 
		 * @return next byte, or -1 at the end of input stream
		 */
		private int UnregisterControl()
		{
			// Stream.ReadByte returns -1 at the end of the stream, which callers take as the end
			// of data.
			int n = currentNode.ReadByte();
			if (n == -1)
			{
				return -1;
			}

			return n;
		}
	}
}
