/*
 * Decodes a JPEG byte stream (baseline or progressive, 8-bit precision, one to four components)
 * into 8-bit component samples that callers pull in row order. The constructor only stores the
 * stream and fills a clamping table. PrintProject then parses marker segments up to the first scan
 * and picks one of two paths. Progressive images, and images whose first scan does not carry every
 * component, are decoded completely into full-size per-component planes: DisposePartition runs for
 * every scan, then ReduceCommand dequantizes, applies the inverse DCT, upsamples and converts
 * colour. Baseline images with a fully interleaved first scan are instead decoded one MCU row at a
 * time by QuoteContext into a strip buffer whenever the readers run out. PublishStore,
 * DisconnectGroup and DisableActivity share the cursor fields versionToken, firstUri, lastSession
 * and namesLength, so they need a successful PrintProject first and they all advance the same
 * position.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	using System;
	using System.IO;

	internal class FileList
	{
		/// <summary>
		/// True after a 0xC2 frame header and false after 0xC0/0xC1. Together with parentSyncObject
		/// it chooses between the full-plane path and the strip path.
		/// </summary>
		private bool activeManager;
		/// <summary>
		/// True when the current scan lists as many components as the frame. A baseline image whose
		/// first scan has this set is decoded strip by strip.
		/// </summary>
		private bool parentSyncObject;
		/// <summary>
		/// MCU width and height in pixels: the largest horizontal and vertical sampling factors
		/// times 8. For example, factors 2x2 and 1x1 give a 16x16 MCU.
		/// </summary>
		private int currentHandler;
		private int variableInstance;
		/// <summary>
		/// Width and height rounded up to a whole number of MCUs. For example, width 100 with a
		/// 16-pixel MCU gives (100 + 15) / 16 * 16 = 112. Planes and strip rows use parentUri as
		/// their row stride.
		/// </summary>
		private int parentUri;
		private int filterMap;
		/// <summary>
		/// Colour-conversion switch. It stays -1 until an Adobe APP14 segment sets it or
		/// PrintProject decides; any nonzero value converts 3- and 4-component samples after the
		/// inverse transform.
		/// </summary>
		private int addressInitialized;
		/// <summary>
		/// Set when an APP0 segment starts with JFIF and a zero byte. With three components this
		/// forces conversion.
		/// </summary>
		private bool generatorHeader;
		private bool fontSet;
		/// <summary>
		/// Restart interval in MCUs, read from the DRI segment; 0 means no restart markers are
		/// expected.
		/// </summary>
		private int reason;
		/// <summary>
		/// firstColor, colorPosition and rootFilter count the quantization, DC and AC tables
		/// defined, each raised to the highest id plus one. The quantization count rises only when
		/// ids arrive in sequence.
		/// </summary>
		private int firstColor;
		private int colorPosition;
		private int rootFilter;
		/// <summary>
		/// versionToken, firstUri and lastSession are the read cursor (component, column, row).
		/// namesLength is the row inside the current strip.
		/// </summary>
		private int versionToken;
		private int firstUri;
		private int lastSession;
		/// <summary>
		/// Image width and height as read from the frame header, in that order: colorDisposed is
		/// filled first from the stream. PrintProject can replace the height.
		/// </summary>
		private int rootContainer;
		private int namesLength;
		private int colorDisposed;
		/// <summary>
		/// Number of components, from 1 to 4; EditBookmark and GenerateXmlFile reset it to 0 when
		/// the header holds another count.
		/// </summary>
		private int dataLength;
		/// <summary>
		/// Stays 1 unless an Exif APP1 segment carries the tag looked up in UnregisterControl.
		/// </summary>
		private int lastWindow;
		/// <summary>
		/// optionsHeader counts the MCUs left before the next restart marker. optionsID holds the
		/// marker code expected next, cycling from 0xD0 to 0xD7.
		/// </summary>
		private int optionsHeader;
		private int optionsID;
		/// <summary>
		/// Blocks still covered by an end-of-band run in a progressive AC scan. ClearConnection
		/// consumes one per block.
		/// </summary>
		private int variableLength;
		/// <summary>
		/// logInstance holds the byte Find is taking bits from; messageHandle holds how many of its
		/// bits are still unread.
		/// </summary>
		private int logInstance;
		private int messageHandle;
		/// <summary>
		/// Source stream; every byte read goes through DeleteCondition except the APP1 payload in
		/// UnregisterControl.
		/// </summary>
		private System.IO.Stream variableMap;
		/// <summary>
		/// First argument of PrintProject. It selects CMYK-to-RGB conversion in buffer output and a
		/// 4-byte pixel for 3-component images.
		/// </summary>
		private bool pathHeader;
		/// <summary>
		/// Per-component frame data: id, horizontal and vertical sampling, quantization table
		/// index, and the running DC predictor in parentUri.
		/// </summary>
		private ServerTable[] valuesPosition = new ServerTable[4];
		/// <summary>
		/// Header of the scan being decoded: component count, included flags, DC/AC table
		/// selectors, spectral start and end, and successive-approximation bit positions.
		/// </summary>
		private ServerInfo lastCaption = new ServerInfo();
		/// <summary>
		/// Guards the clamp-table fill in the constructor. Because it is an instance field starting
		/// at 0, every instance fills its own table.
		/// </summary>
		private int reasonCount;
		/// <summary>
		/// Four quantization tables, each entry stored at its block position through nameCount.
		/// </summary>
		private short[][] containerToken = new short[4][];
		/// <summary>
		/// DC Huffman tables (wrapperHeader) and AC Huffman tables (keywordsAvailable), indexed by
		/// table id 0..3.
		/// </summary>
		private ResourceType[] wrapperHeader = new ResourceType[4];
		private ResourceType[] keywordsAvailable = new ResourceType[4];
		/// <summary>
		/// Strip buffer for the on-demand path: per component, up to 32 rows of parentUri samples.
		/// Sampling factors are limited to 4, so an MCU is at most 32 rows high.
		/// </summary>
		private int[][][] nameSet = new int[4][][];
		/// <summary>
		/// Full padded plane per component, parentUri * filterMap entries. It holds coefficients
		/// during scans and samples after ReduceCommand.
		/// </summary>
		private int[][] userDataDisposed = new int[4][];
		/// <summary>
		/// Clamp table read at keywordsPosition + v: it gives 0 for v from -256 to -1, v itself for
		/// 0..255, and 255 for 256..511.
		/// </summary>
		private int[] valuesToken = new int[768];
		/// <summary>
		/// These eight multipliers drive the fixed-point inverse transform in ShowPath.
		/// </summary>
		private const int filterID = 4017;
		private const int activeVersion = 799;
		private const int childNode = 3406;
		private const int wrapperInitialized = 2276;
		private const int optionsToken = 1567;
		private const int syncObjectToken = 3784;
		private const int categoryPosition = 5793;
		private const int pathInstance = 2896;
		/// <summary>
		/// These four multipliers are applied to chroma minus 128 and added to luminance shifted
		/// left by 16; adding 32768 and shifting right by 16 rounds the sum.
		/// </summary>
		private const int categoryCollection = 91881;
		private const int activeAddress = -22553;
		private const int sessionCount = -46802;
		private const int fontAvailable = 116130;
		/// <summary>
		/// Offset that lets valuesToken be indexed by negative values down to -256.
		/// </summary>
		private const int keywordsPosition = 256;

		/// <summary>
		/// Image width in pixels.
		/// </summary>
		internal int ExtractIcon { get { return this.rootContainer; } }

		/// <summary>
		/// Image height, or the override passed to PrintProject.
		/// </summary>
		internal int AllocateBuilder { get { return this.colorDisposed; } }

		internal int UncheckAddin { get { return this.dataLength; } }

		/// <summary>
		/// Value of the Exif tag found in APP1, or 1 when none was read.
		/// </summary>
		internal int DetachResource { get { return this.lastWindow; } }

		/// <summary>
		/// True once an Adobe APP14 segment has been accepted.
		/// </summary>
		internal bool ReplaceAction { get { return this.fontSet; } }

		/// <summary>
		/// Stores the stream without reading from it. PrintProject must be called before any
		/// samples are read.
		/// </summary>
		internal FileList(
			System.IO.Stream activeManager)
		{
			this.variableMap = activeManager;
			addressInitialized = -1;
			this.activeManager = this.parentSyncObject = false;
			this.rootContainer = this.colorDisposed = 0;
			lastWindow = 1;
			currentHandler = variableInstance = 0;
			dataLength = 0;
			versionToken = 0;
			firstUri = lastSession = namesLength = 0;
			// Only the 32 row slots are created here; PrintProject allocates the rows themselves.
			this.nameSet[0] = new int[32][];
			this.nameSet[1] = new int[32][];
			this.nameSet[2] = new int[32][];
			this.nameSet[3] = new int[32][];
			this.containerToken[0] = new short[64];
			this.containerToken[1] = new short[64];
			this.containerToken[2] = new short[64];
			this.containerToken[3] = new short[64];
			this.wrapperHeader[0] = new ResourceType();
			this.wrapperHeader[1] = new ResourceType();
			this.wrapperHeader[2] = new ResourceType();
			this.wrapperHeader[3] = new ResourceType();
			this.keywordsAvailable[0] = new ResourceType();
			this.keywordsAvailable[1] = new ResourceType();
			this.keywordsAvailable[2] = new ResourceType();
			this.keywordsAvailable[3] = new ResourceType();
			{
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 32; j++)
					{
						this.nameSet[i][j] = null;
					}
					this.userDataDisposed[i] = null;
				}
				// reasonCount is still 0 on every new instance, so this block runs for each
				// object.
				if (reasonCount == 0)
				{
					for (int i = -256; i < 0; i++)
					{
						valuesToken[FileList.keywordsPosition + i] = 0;
					}
					for (int i = 0; i < 256; i++)
					{
						// For example, valuesToken[256 + 37] = 37, while valuesToken[256 - 5] = 0
						// and valuesToken[256 + 300] = 255.
						valuesToken[FileList.keywordsPosition + i] = i;
					}
					for (int i = 256;
						i < 512;
						i++)
					{
						valuesToken[FileList.keywordsPosition + i] = 255;
					}
					reasonCount = 1;
				}
			}
		}

		/// <summary>
		/// Position inside a row-major 8x8 block for each coefficient in the order the stream
		/// delivers them. For example, entry 2 is 8, so the third value lands at row 1, column 0.
		/// </summary>
		private static int[] nameCount;

		static FileList()
		{
			nameCount = new int[]
			{
				0,
		1,
		8,
		16,
		9,
		2,
		3,
		10,
		17,
		24,
		32,
		25,
		18,
		11,
		4,
		5,
		12,
		19,
		26,
		33,
		40,
		48,
		41,
		34,
		27,
		20,
		13,
		6,
		7,
		14,
		21,
		28,
		35,
		42,
		49,
		56,
		57,
		50,
		43,
		36,
		29,
		22,
		15,
		23,
		30,
		37,
		44,
		51,
		58,
		59,
		52,
		45,
		38,
		31,
		39,
		46,
		53,
		60,
		61,
		54,
		47,
		55,
		62,
		63
			};
		}

		/// <summary>
		/// Parses headers up to the first scan and prepares decoding. The first argument sets
		/// pathHeader; a second argument of 0 or more replaces the image height. It returns false
		/// when the headers cannot be read, after marking every row as consumed.
		/// </summary>
		internal bool PrintProject(
			bool activeManager, int parentSyncObject)
		{
			// Every per-image flag and table count is reset, so one instance can be reused for a
			// new image on the same stream position.
			this.pathHeader = activeManager;
			this.activeManager = this.parentSyncObject = false;
			this.rootContainer = this.colorDisposed = 0;
			dataLength = 0;
			firstColor = 0;
			colorPosition = 0;
			rootFilter = 0;
			generatorHeader = false;
			fontSet = false;
			reason = 0;

			// On failure lastSession is set equal to the height, so PublishStore returns -1 and
			// DisconnectGroup writes nothing.
			if (!OpenBookmark())
			{
				lastSession = this.colorDisposed;
				return false;
			}

			if (parentSyncObject >= 0)
			{
				colorDisposed = parentSyncObject;
			}

			// A single component is always treated as 1x1 sampling, so its MCU is one 8x8 block
			// whatever the header says.
			if (dataLength == 1)
			{
				valuesPosition[0].parentSyncObject = valuesPosition[0].currentHandler = 1;
			}

			currentHandler = valuesPosition[0].parentSyncObject;
			variableInstance = valuesPosition[0].currentHandler;
			{
				for (int i = 1; i < dataLength; i++)
				{
					if (valuesPosition[i].parentSyncObject > currentHandler)
					{
						currentHandler = valuesPosition[i].parentSyncObject;
					}
					if (valuesPosition[i].currentHandler > variableInstance)
					{
						variableInstance = valuesPosition[i].currentHandler;
					}
				}

				// For example, maximum factors of 2 and 1 give an MCU of 16 by 8 pixels.
				currentHandler *= 8;
				variableInstance *= 8;
				// An Adobe segment has already set the transform value; otherwise three components
				// are converted unless their ids are 82, 71 and 66 without a JFIF segment, and
				// other counts are not converted.
				if (addressInitialized == -1)
				{
					if (dataLength == 3)
					{
						if (generatorHeader)
						{
							addressInitialized = 1;
						}
						else if (valuesPosition[0].activeManager == 82 && valuesPosition[1].activeManager == 71 && valuesPosition[2].activeManager == 66)
						{
							addressInitialized = 0;
						}
						else
						{
							addressInitialized = 1;
						}
					}
					else
					{
						addressInitialized = 0;
					}
				}
				// Progressive data, or a first scan missing components, needs the whole image in
				// memory before any sample can be returned.
				if (this.activeManager || !this.parentSyncObject)
				{
					this.parentUri = ((this.rootContainer) + (currentHandler) - 1) / (currentHandler) * (currentHandler);
					this.filterMap = ((this.colorDisposed) + (variableInstance) - 1) / (variableInstance) * (variableInstance);
					for (int i = 0; i < dataLength; i++)
					{
						// One plane per component, rounded up to whole MCUs so block writes never
						// cross the array end.
						userDataDisposed[i] = new int[(this.parentUri) * (this.filterMap)];
					}
					// Each pass resets the restart and predictor state, decodes one scan, then
					// reads headers up to the next scan. OpenBookmark returns false at the EOI
					// marker, which ends the loop.
					while (true)
					{
						// 208 is 0xD0, the first restart marker expected in every scan.
						optionsID = 208;
						RegisterWindow();
						DisposePartition();
						if (!OpenBookmark())
							break;
					}
					// Dequantization and the inverse transform run once, after all scans have
					// added their coefficients.
					ReduceCommand();
					// The cursor starts at component 0, column 0, row 0 for the readers.
					versionToken = 0;
					firstUri = 0;
					lastSession = 0;
				}
				else
				{
					this.parentUri = ((this.rootContainer) + (currentHandler) - 1) / (currentHandler) * (currentHandler);
					for (int i = 0; i < dataLength; i++)
					{
						for (int j = 0; j < variableInstance; j++)
						{
							// Each strip row spans the padded width, so a whole MCU row fits.
							nameSet[i][j] = new int[this.parentUri];
						}
					}
					versionToken = 0;
					firstUri = 0;
					lastSession = 0;
					// Setting the strip row to its end makes the first read call QuoteContext to
					// decode the first MCU row.
					this.namesLength = variableInstance;
					optionsID = 208;
					RegisterWindow();
				}
				return true;
			}
		}

		/// <summary>
		/// Writes every remaining pixel. When the second argument is true, the target must be a
		/// PDFImageStream and its first strip receives 3 bytes per pixel; otherwise raw component
		/// bytes go to the stream one row at a time.
		/// </summary>
		internal void DisableActivity(System.IO.Stream activeManager, bool parentSyncObject)
		{
			// A 3-component image read with pathHeader set still uses a 4-byte pixel, and its
			// fourth byte stays 0.
			int n = (dataLength == 3 && pathHeader) ? 4 : dataLength;

			if (parentSyncObject) // toBuffer
			{
				// We are writing to a memory buffer.
				byte[] scanLine = new byte[n]; // scanLine
				// The strip must hold at least width * height * 3 bytes.
				byte[] buffer = ((GARSALIX.Components.PDF4NET.Core.PDFImageStream)activeManager).Strips[0]; // buffer

				if (pathHeader)
				{
					// Converting CMYK to RGB.
					double r = 0, g = 0, b = 0; // r, g, b
					double[] cmyk = new double[4]; // cmyk
					byte R = 0, G = 0, B = 0; // R, G, B

					for (int p = 0; p < rootContainer * colorDisposed; p++) // p
					{
						DisconnectGroup(scanLine, 0);

						// Each byte is scaled to 0..1 before conversion; for example, 255 becomes
						// 1.0.
						cmyk[0] = scanLine[0] / 255.0;
						cmyk[1] = scanLine[1] / 255.0;
						cmyk[2] = scanLine[2] / 255.0;
						cmyk[3] = scanLine[3] / 255.0;

						GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(cmyk, 0, ref r, ref g, ref b);

						// Adding 0.5 rounds to the nearest byte; for example, r = 0.5 gives 128.
						R = (byte)((r * 255) + 0.5);
						G = (byte)((g * 255) + 0.5);
						B = (byte)((b * 255) + 0.5);

						buffer[3 * p] = R;
						buffer[3 * p + 1] = G;
						buffer[3 * p + 2] = B;
					}
				}
				else
				{
					for (int p = 0; p < rootContainer * colorDisposed; p++) // p
					{
						DisconnectGroup(scanLine, 0);

						buffer[3 * p] = scanLine[0];
						// A single component is copied into all three output bytes.
						buffer[3 * p + 1] = scanLine[n > 1 ? 1 : 0];
						buffer[3 * p + 2] = scanLine[n > 2 ? 2 : 0];
					}
				}
			}
			else // toStream
			{
				// This path does no colour conversion: each pixel is n raw component bytes.
				byte[] scanLine = new byte[n * rootContainer]; // scanLine

				for (int y = 0; y < colorDisposed; y++) // y
				{
					int p = 0; // p

					for (int x = 0; x < rootContainer; x++) // x
					{
						DisconnectGroup(scanLine, p);

						p += n;
					}

					activeManager.Write(scanLine, 0, scanLine.Length);
				}
			}
		}

		/// <summary>
		/// Drops the strip rows and planes. PrintProject must run again before more reads, because
		/// it is where they are allocated.
		/// </summary>
		internal void HideRegistry()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 32; j++)
				{
					nameSet[i][j] = null;
				}
				userDataDisposed[i] = null;
			}
		}

		/// <summary>
		/// Returns the next single component sample, with components varying fastest, then columns,
		/// then rows. It returns -1 after the last row or when decoding fails.
		/// </summary>
		internal int PublishStore()
		{
			if (lastSession >= colorDisposed)
			{
				return -1;
			}

			if (!activeManager && parentSyncObject)
			{
				// The strip is used up, so the next MCU row is decoded into it before reading.
				if (namesLength >= variableInstance)
				{
					// A decoding failure ends the image: the row cursor jumps to the height.
					if (!QuoteContext())
					{
						lastSession = colorDisposed;
						return -1;
					}

					versionToken = 0;
					firstUri = 0;
					namesLength = 0;
				}
				int result = nameSet[versionToken][namesLength][firstUri];
				if (++versionToken == dataLength)
				{
					versionToken = 0;
					if (++firstUri == rootContainer)
					{
						firstUri = 0;
						lastSession++;
						namesLength++;
						// After the last row the next marker is read and the result ignored.
						if (lastSession == colorDisposed)
						{
							bool w = ExtractAddin();
						}
					}
				}
				return result;
			}
			else
			{
				// In the plane path the sample sits at row * parentUri + column.
				int result = userDataDisposed[versionToken][lastSession * parentUri + firstUri];
				if (++versionToken == dataLength)
				{
					versionToken = 0;
					if (++firstUri == rootContainer)
					{
						firstUri = 0;
						lastSession++;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Writes all components of the next pixel into the array starting at the given offset,
		/// then moves to the next column, wrapping to the next row.
		/// </summary>
		internal void DisconnectGroup(byte[] activeManager, int parentSyncObject)
		{
			if (lastSession >= colorDisposed)
			{
				return;
			}

			if (this.activeManager || !this.parentSyncObject)
			{
				for (int i = 0; i < dataLength; i++)
				{
					// Values are already clamped to 0..255 by ReduceCommand, so the cast keeps
					// them intact.
					activeManager[i + parentSyncObject] = (byte)(userDataDisposed[i][lastSession * parentUri + firstUri]);
				}
				// The component cursor is reset, so a later PublishStore starts at component 0.
				versionToken = 0;
				if (++firstUri == rootContainer)
				{
					firstUri = 0;
					lastSession++;
				}
			}
			else
			{
				if (namesLength >= variableInstance)
				{
					if (!QuoteContext())
					{
						lastSession = colorDisposed;
						return;
					}
					versionToken = 0;
					firstUri = 0;
					namesLength = 0;
				}
				for (int i = 0; i < dataLength; i++)
				{
					activeManager[i + parentSyncObject] = (byte)(nameSet[i][namesLength][firstUri]);
				}
				versionToken = 0;
				if (++firstUri == rootContainer)
				{
					firstUri = 0;
					lastSession++;
					namesLength++;
					if (lastSession == colorDisposed)
					{
						ExtractAddin();
					}
				}
			}
		}

		/// <summary>
		/// Returns the sample PublishStore would return next without advancing the cursor, though
		/// it may still decode the next strip.
		/// </summary>
		private int ProcessStub()
		{
			if (lastSession >= colorDisposed)
			{
				return -1;
			}

			if (!activeManager && parentSyncObject)
			{
				if (namesLength >= variableInstance)
				{
					if (!QuoteContext())
					{
						lastSession = colorDisposed;
						return -1;
					}
					versionToken = 0;
					firstUri = 0;
					namesLength = 0;
				}
				return nameSet[versionToken][namesLength][firstUri];
			}
			else
			{
				return userDataDisposed[versionToken][lastSession * parentUri + firstUri];
			}
		}

		/// <summary>
		/// Clears the bit buffer so the next Find starts on a fresh byte. It also restarts the MCU
		/// countdown, zeroes every DC predictor and cancels any end-of-band run. It runs before
		/// each scan and after each restart marker.
		/// </summary>
		private void RegisterWindow()
		{
			messageHandle = 0;
			optionsHeader = reason;
			for (int i = 0; i < dataLength; i++)
			{
				valuesPosition[i].parentUri = 0;
			}
			variableLength = 0;
		}

		/// <summary>
		/// Decodes one MCU row of a baseline interleaved scan into the strip buffer. For each MCU
		/// it entropy-decodes, dequantizes and inverse-transforms every block, replicates samples
		/// for subsampled components, and converts colour. It returns false on a bad restart marker
		/// or bad entropy data.
		/// </summary>
		private bool QuoteContext()
		{
			int[] startOld = new int[64];
			int[] startNeg = new int[64];
			int p = 0;
			while (p < rootContainer)
			{
				// When the countdown reaches zero, the next marker must be the expected restart
				// code before decoding continues.
				if (reason > 0 && optionsHeader == 0)
				{
					if (JoinOptions() != optionsID)
					{
						return false;
					}
					// After 0xD7 the expected code wraps to 0xD0.
					if (++optionsID == 0xD8)
					{
						optionsID = 0xD0;
					}

					RegisterWindow();
				}

				for (int i = 0; i < dataLength; i++)
				{
					int h = valuesPosition[i].parentSyncObject;
					int v = valuesPosition[i].currentHandler;
					// hi is the pixel width one block covers and hh its replication factor. For
					// example, a 16-pixel MCU with a component factor of 1 gives hi = 16 and hh =
					// 2.
					int hi = currentHandler / h;
					int vi = variableInstance / v;
					int hh = hi >> 3;
					int hv = vi >> 3;

					// A component with factor 2 in a 16-pixel MCU gives hi = 8, so two blocks are
					// decoded side by side.
					for (int y0 = 0; y0 < variableInstance; y0 += vi)
					{
						for (int x0 = 0; x0 < currentHandler; x0 += hi)
						{
							if (!LoadNetwork(wrapperHeader[lastCaption.currentHandler[i]],
								keywordsAvailable[lastCaption.variableInstance[i]],
								ref valuesPosition[i].parentUri, startOld))
							{
								return false;
							}

							ShowPath(containerToken[valuesPosition[i].variableInstance], startOld, startNeg);

							// Full-resolution component: the 8x8 result is copied directly.
							if (hh == 1 && hv == 1)
							{
								for (int c = 0, j = 0; c < 8; c++, j += 8)
								{
									int[] t = nameSet[i][y0 + c];
									t[p + x0] = startNeg[j];
									t[p + x0 + 1] = startNeg[j + 1];
									t[p + x0 + 2] = startNeg[j + 2];
									t[p + x0 + 3] = startNeg[j + 3];
									t[p + x0 + 4] = startNeg[j + 4];
									t[p + x0 + 5] = startNeg[j + 5];
									t[p + x0 + 6] = startNeg[j + 6];
									t[p + x0 + 7] = startNeg[j + 7];
								}
							}
							else if (hh == 2 && hv == 2)
							{
								// Half-resolution in both directions: every sample fills a 2x2
								// square.
								for (int c = 0, j = 0; c < 16; c += 2, j += 8)
								{
									int[] t = nameSet[i][y0 + c];
									int[] t1 = nameSet[i][y0 + c + 1];
									t[p + x0] =
									t[p + x0 + 1] =
									t1[p + x0] =
									t1[p + x0 + 1] =
									startNeg[j];
									t[p + x0 + 2] =
									t[p + x0 + 3] =
									t1[p + x0 + 2] =
									t1[p + x0 + 3] =
									startNeg[j + 1];
									t[p + x0 + 4] =
									t[p + x0 + 5] =
									t1[p + x0 + 4] =
									t1[p + x0 + 5] =
									startNeg[j + 2];
									t[p + x0 + 6] =
									t[p + x0 + 7] =
									t1[p + x0 + 6] =
									t1[p + x0 + 7] =
									startNeg[j + 3];
									t[p + x0 + 8] =
									t[p + x0 + 9] =
									t1[p + x0 + 8] =
									t1[p + x0 + 9] =
									startNeg[j + 4];
									t[p + x0 + 10] =
									t[p + x0 + 11] =
									t1[p + x0 + 10] =
									t1[p + x0 + 11] =
									startNeg[j + 5];
									t[p + x0 + 12] =
									t[p + x0 + 13] =
									t1[p + x0 + 12] =
									t1[p + x0 + 13] =
									startNeg[j + 6];
									t[p + x0 + 14] =
									t[p + x0 + 15] =
									t1[p + x0 + 14] =
									t1[p + x0 + 15] =
									startNeg[j + 7];
								}
							}
							else
							{
								// Other factor combinations replicate each sample hh times across
								// and hv times down; for example, hh = 4 and hv = 1 gives 4x1
								// runs.
								int j = 0;
								int iy = 0;
								for (int y = 0; y < 8; y++) // y
								{
									int ix = 0; // ix
									int k = 0; // k

									for (int x = 0; x < 8; x++) // x
									{
										for (int l = 0; l < hv; l++) // l
										{
											for (int m = 0; m < hh; m++) // m
											{
												nameSet[i][y0 + iy + l][p + x0 + k + m] = startNeg[j];
											}
										}
										j++;
										ix++;
										k += hh;
									}
									iy += hv;
								}
							}
						}
					}
				}

				// One MCU is done, so the restart countdown drops by one.
				--optionsHeader;

				if (addressInitialized != 0)
				{
					if (dataLength == 3)
					{
						for (int v = 0; v < variableInstance; v++)
						{
							for (int u = 0; u < currentHandler; u++)
							{
								int temp = nameSet[0][v][p + u];
								int u1 = nameSet[1][v][p + u] - 128;
								int v1 = nameSet[2][v][p + u] - 128;
								// For example, Y = 100 with both chroma values at 128 gives zero
								// offsets, so r = (100 << 16 + 32768) >> 16 = 100 and the clamp
								// table returns 100.
								int r = ((temp << 16) + FileList.categoryCollection * v1 + 32768) >> 16;
								nameSet[0][v][p + u] = valuesToken[keywordsPosition + r];
								int g = ((temp << 16) + FileList.activeAddress * u1 + FileList.sessionCount * v1 + 32768) >> 16;
								nameSet[1][v][p + u] = valuesToken[keywordsPosition + g];
								int b = ((temp << 16) + FileList.fontAvailable * u1 + 32768) >> 16;
								nameSet[2][v][p + u] = valuesToken[keywordsPosition + b];
							}
						}
					}
					else if (dataLength == 4)
					{
						for (int v = 0; v < variableInstance; v++)
						{
							for (int u = 0; u < currentHandler; u++)
							{
								int temp = nameSet[0][v][p + u];
								int u1 = nameSet[1][v][p + u] - 128;
								int v1 = nameSet[2][v][p + u] - 128;
								int r = ((temp << 16) + FileList.categoryCollection * v1 + 32768) >> 16;
								// With four components the three converted values are inverted as
								// 255 minus the result, and the fourth component is left
								// unchanged.
								nameSet[0][v][p + u] = 255 - valuesToken[keywordsPosition + r];
								int g = ((temp << 16) + FileList.activeAddress * u1 + FileList.sessionCount * v1 + 32768) >> 16;
								nameSet[1][v][p + u] = 255 - valuesToken[keywordsPosition + g];
								int b = ((temp << 16) + FileList.fontAvailable * u1 + 32768) >> 16;
								nameSet[2][v][p + u] = 255 - valuesToken[keywordsPosition + b];
							}
						}
					}
				}

				// The next MCU starts currentHandler columns to the right.
				p += currentHandler;
			}

			return true;
		}

		/// <summary>
		/// Entropy-decodes one scan into the full planes. Each block is copied out, updated
		/// (overwritten in baseline, refined in progressive), and copied back. It stops early on a
		/// bad restart marker or bad data.
		/// </summary>
		private void DisposePartition()
		{
			int[] startTemp = new int[64];
			int h, v;

			// A scan with a single component is coded block by block, not MCU by MCU, so the unit
			// shrinks to one block of that component.
			if (lastCaption.parentSyncObject == 1)
			{
				int i = 0;
				for (; i < dataLength; i++) // i
				{
					if (lastCaption.activeManager[i])
					{
						break;
					}
				}

				// For example, a component with factor 1 in a 16-pixel MCU gives a 16-pixel-wide
				// unit holding one block.
				h = currentHandler / valuesPosition[i].parentSyncObject;
				v = variableInstance / valuesPosition[i].currentHandler;
			}
			else
			{
				h = currentHandler;
				v = variableInstance;
			}

			int p = 0;
			while (p < colorDisposed)
			{
				int q = 0;
				while (q < rootContainer)
				{
					if (reason > 0 && optionsHeader == 0)
					{
						if (JoinOptions() != optionsID)
						{
							return;
						}
						if (++optionsID == 0xD8)
						{
							optionsID = 0xD0;
						}

						RegisterWindow();
					}

					for (int i = 0; i < dataLength; i++) // i
					{
						if (lastCaption.activeManager[i])
						{
							int hi = valuesPosition[i].parentSyncObject;
							int vi = valuesPosition[i].currentHandler;
							int hj = currentHandler / hi;
							int vj = variableInstance / vi;
							int hk = vj >> 3;

							for (int y0 = 0; y0 < v; y0 += vj)
							{
								for (int x0 = 0; x0 < h; x0 += hj)
								{
									// Block rows sit hk plane rows apart, which leaves room for
									// the later upsampling in ReduceCommand.
									int[] t = userDataDisposed[i];
									int index = (p + y0) * parentUri + q + x0;
									for (int a = 0, j = 0; a < 8; a++, j += 8)
									{
										this.DoWork(t, index, startTemp, j);
										index += parentUri * hk;
									}

									// Progressive scans add bits to coefficients from earlier
									// scans, so the block must be read out first; baseline
									// decoding rewrites all 64 values.
									if (activeManager)
									{
										if (!ClearConnection(wrapperHeader[lastCaption.currentHandler[i]],
											 keywordsAvailable[lastCaption.variableInstance[i]],
											 ref valuesPosition[i].parentUri, startTemp))
										{
											return;
										}
									}
									else
									{
										if (!LoadNetwork(wrapperHeader[lastCaption.currentHandler[i]],
											 keywordsAvailable[lastCaption.variableInstance[i]],
											ref valuesPosition[i].parentUri, startTemp))
										{
											return;
										}
									}

									t = userDataDisposed[i];
									index = (p + y0) * parentUri + q + x0;
									for (int a = 0, j = 0; a < 8; a++, j += 8)
									{
										this.DoWork(startTemp, j, t, index);
										index += parentUri * hk;
									}
								}
							}
						}
					}

					// One MCU, or one block in a single-component scan, is done.
					--optionsHeader;

					q += h;
				}
				p += v;
			}
		}

		/// <summary>
		/// Decodes one baseline block: a DC difference added to the component predictor, then
		/// run-length coded AC values placed by nameCount. Unmentioned coefficients become 0. It
		/// returns false on a bad code.
		/// </summary>
		private bool LoadNetwork(ResourceType activeManager, ResourceType parentSyncObject, ref int currentHandler, int[] variableInstance)
		{
			int w = ViewStub(activeManager);

			if (w == 9999)
			{
				return false;
			}

			int diff;
			if (w > 0)
			{
				diff = PublishIcon(w);
				if (diff == 9999)
				{
					return false;
				}
			}
			else
			{
				diff = 0;
			}

			// The predictor is passed by reference, so the running DC value carries over to the
			// component's next block.
			variableInstance[0] = currentHandler += diff;

			for (int i = 1; i < 64; i++) // i
			{
				variableInstance[i] = 0;
			}

			for (int i = 1; i < 64;)
			{
				int r = 0; // r

				int msg = ViewStub(parentSyncObject);
				int temp;
				// Symbol 0xF0 skips 16 zero coefficients; up to three of them are merged with the
				// next symbol.
				while (msg == 0xF0 && r < 48)
				{
					r += 16;
					temp = ViewStub(parentSyncObject);
					msg = temp;
				}

				if (msg == 9999)
				{
					return false;
				}
				// Symbol 0 ends the block, and the remaining coefficients stay 0.
				if (msg == 0)
				{
					break;
				}

				r += (msg >> 4) & 15;
				w = (msg) & 15;

				diff = PublishIcon(w);
				if (diff == 9999)
				{
					return false;
				}

				// The high nibble gives the zeros to skip and the low nibble the bit size of the
				// value. For example, 0x23 skips two positions and reads a 3-bit value.
				i += r;
				if (i < 64)
				{
					int t = FileList.nameCount[i++]; // t
					variableInstance[t] = diff;
				}
			}

			return true;
		}

		/// <summary>
		/// Decodes one block of a progressive scan, adding to the existing coefficients. DC first
		/// and refinement passes, AC first passes, correction bits and end-of-band runs are handled
		/// using the scan's start, end and bit positions.
		/// </summary>
		private bool ClearConnection(ResourceType activeManager, ResourceType parentSyncObject, ref int currentHandler, int[] variableInstance)
		{
			int instance = lastCaption.parentUri; // instance
			if (instance == 0)
			{
				// On a first DC pass the decoded difference updates the predictor, and the shifted
				// predictor is added to coefficient 0.
				if (lastCaption.valuesPosition == 0)
				{
					int w = ViewStub(activeManager); // w
					if (w == 9999)
					{
						return false;
					}

					int diff; // diff
					if (w > 0)
					{
						diff = PublishIcon(w);
						if (diff == 9999)
						{
							return false;
						}
					}
					else
					{
						diff = 0;
					}

					// For example, a predictor of 12 with bit position 1 adds 24.
					variableInstance[0] += (currentHandler += diff) << lastCaption.lastCaption;
				}
				else
				{
					// A DC refinement pass adds one bit at the current position.
					int bit = Find(); // bit
					if (bit == -1)
					{
						return false;
					}

					variableInstance[0] += bit << lastCaption.lastCaption;
				}
				instance++;
			}

			// An end index of 0 means the scan carries only DC, so the block is finished.
			if (lastCaption.filterMap == 0)
			{
				return true;
			}

			// While an end-of-band run is active, the block gets only correction bits for
			// coefficients that are already nonzero.
			if (variableLength > 0)
			{
				for (; instance <= lastCaption.filterMap; instance++) // instance
				{
					int t = FileList.nameCount[instance]; // t
					if (variableInstance[t] != 0)
					{
						int bit = Find(); // bit
						if (bit == -1)
						{
							return false;
						}
						if (bit != 0)
						{
							// A set correction bit moves the value one step away from zero at the
							// current bit position.
							variableInstance[t] += (variableInstance[t] > 0 ? 1 : -1) << lastCaption.lastCaption;
						}
					}
				}
				variableLength--;
				return true;
			}

			while (instance <= lastCaption.filterMap)
			{
				int msg = ViewStub(parentSyncObject); // msg
				if (msg == 9999)
				{
					return false;
				}

				if (msg == 240)
				{
					for (int r = 0; r < 16;)
					{
						// The index is taken modulo 64 so it stays inside nameCount.
						int t = FileList.nameCount[instance++ % FileList.nameCount.Length]; // t
						if (variableInstance[t] == 0)
						{
							r++;
						}
						else
						{
							int bit = Find(); // bit
							if (bit == -1)
							{
								return false;
							}
							if (bit != 0)
							{
								variableInstance[t] += (variableInstance[t] > 0 ? 1 : -1) << lastCaption.lastCaption;
							}
						}
					}
				}
				else
				{
					// A zero low nibble starts an end-of-band run of 2^t plus t extra bits. For
					// example, t = 2 with bits 01 gives 1 + 4 = 5 blocks, one of them this block.
					if ((msg & 15) == 0)
					{
						int t = msg >> 4; // t
						int r; // r
						variableLength = 0;
						for (r = 0; r < t; r++)
						{
							int bit = Find(); // bit
							if (bit == -1)
							{
								return false;
							}

							variableLength = (variableLength << 1) | bit;
						}
						variableLength += 1 << t;

						for (; instance <= lastCaption.filterMap; instance++) // instance
						{
							t = FileList.nameCount[instance]; // t
							if (variableInstance[t] != 0)
							{
								int bit = Find(); // bit
								if (bit == -1)
								{
									return false;
								}
								if (bit != 0)
								{
									variableInstance[t] += (variableInstance[t] > 0 ? 1 : -1) << lastCaption.lastCaption;
								}
							}
						}
						variableLength--;
						return true;
					}
					else
					{
						// y is the count of zero-valued positions to pass before the new value.
						int y = (msg >> 4) & 15; // y

						int diff = PublishIcon(msg & 15); // diff
						if (diff == 9999)
						{
							return false;
						}

						int r = 0; // r
						int t; // t
						// Nonzero coefficients passed along the way get correction bits but do not
						// count toward the run; the loop stops on the (y + 1)-th zero position.
						do
						{
							t = FileList.nameCount[instance++ % FileList.nameCount.Length];
							while (variableInstance[t] != 0)
							{
								int bit = Find(); // bit
								if (bit == -1)
								{
									return false;
								}
								if (bit != 0)
								{
									variableInstance[t] += (variableInstance[t] > 0 ? 1 : -1) << lastCaption.lastCaption;
								}
								t = FileList.nameCount[instance++ % FileList.nameCount.Length];
							}
							r++;
						}
						while (r <= y);
						variableInstance[t] = diff << lastCaption.lastCaption;
					}

				}
			}

			return true;
		}

		/// <summary>
		/// Turns the full coefficient planes into samples, MCU by MCU over the padded size. It
		/// dequantizes, inverse-transforms, replicates subsampled blocks, clamps and
		/// colour-converts. It runs once after every scan has been decoded.
		/// </summary>
		private void ReduceCommand()
		{
			int[] startOld = new int[64];
			int[] startNeg = new int[64];
			int p = 0;
			while (p < filterMap)
			{
				int q = 0;
				while (q < parentUri)
				{
					for (int i = 0; i < dataLength; i++)
					{
						short[] newCategoryLine = containerToken[valuesPosition[i].variableInstance];
						int hi = valuesPosition[i].parentSyncObject;
						int vi = valuesPosition[i].currentHandler;
						int hj = currentHandler / hi;
						int vj = variableInstance / vi;
						int hh = hj >> 3;
						int hv = vj >> 3;
						for (int y0 = 0; y0 < variableInstance; y0 += vj)
						{
							for (int x0 = 0; x0 < currentHandler; x0 += hj)
							{
								int[] t = userDataDisposed[i];
								int index = (p + y0) * this.parentUri + q + x0;
								// Block rows are read with the same hv-row spacing that
								// DisposePartition used when storing them.
								for (int a = 0, j = 0; a < 8; a++, j += 8)
								{
									startOld[j] = t[index];
									startOld[j + 1] = t[index + 1];
									startOld[j + 2] = t[index + 2];
									startOld[j + 3] = t[index + 3];
									startOld[j + 4] = t[index + 4];
									startOld[j + 5] = t[index + 5];
									startOld[j + 6] = t[index + 6];
									startOld[j + 7] = t[index + 7];
									index += parentUri * hv;
								}

								ShowPath(newCategoryLine, startOld, startNeg);

								t = userDataDisposed[i];
								index = (p + y0) * parentUri + q + x0;
								// The written blocks overwrite the same region their coefficients
								// came from, so every block is gathered before its area is
								// written.
								if (hh == 1 && hv == 1)
								{
									for (int a = 0, j = 0; a < 8; a++, j += 8)
									{
										t[index] = startNeg[j] & 255;
										t[index + 1] = startNeg[j + 1] & 255;
										t[index + 2] = startNeg[j + 2] & 255;
										t[index + 3] = startNeg[j + 3] & 255;
										t[index + 4] = startNeg[j + 4] & 255;
										t[index + 5] = startNeg[j + 5] & 255;
										t[index + 6] = startNeg[j + 6] & 255;
										t[index + 7] = startNeg[j + 7] & 255;
										index += parentUri;
									}
								}
								else if (hh == 2 && hv == 2)
								{
									int i2 = index + parentUri;
									for (int a = 0, j = 0; a < 16; a += 2, j += 8)
									{
										t[index] =
										t[index + 1] =
										t[i2] =
										t[i2 + 1] = startNeg[j] & 255;
										t[index + 2] =
										t[index + 3] =
										t[i2 + 2] =
										t[i2 + 3] = startNeg[j + 1] & 255;
										t[index + 4] =
										t[index + 5] =
										t[i2 + 4] =
										t[i2 + 5] = startNeg[j + 2] & 255;
										t[index + 6] =
										t[index + 7] =
										t[i2 + 6] =
										t[i2 + 7] = startNeg[j + 3] & 255;
										t[index + 8] =
										t[index + 9] =
										t[i2 + 8] =
										t[i2 + 9] = startNeg[j + 4] & 255;
										t[index + 10] =
										t[index + 11] =
										t[i2 + 10] =
										t[i2 + 11] = startNeg[j + 5] & 255;
										t[index + 12] =
										t[index + 13] =
										t[i2 + 12] =
										t[i2 + 13] = startNeg[j + 6] & 255;
										t[index + 14] =
										t[index + 15] =
										t[i2 + 14] =
										t[i2 + 15] = startNeg[j + 7] & 255;
										index += parentUri << 1;
										i2 += parentUri << 1;
									}
								}
								else
								{
									int j = 0;
									int hI = 0;
									for (int y = 0; y < 8; y++) // y
									{
										int ix = 0; // ix
										int hJ = 0; // hJ
										for (int x = 0; x < 8; x++) // x
										{
											int k = index + hJ; // k
											for (int l = 0; l < hv; l++) // l
											{
												for (int zz = 0; zz < hh; zz++)
												{
													t[k + zz] = startNeg[j] & 255;
												}
												k += parentUri;
											}

											j++;
											ix++;
											hJ += hh;
										}
										index += parentUri * hv;
										hI += hv;
									}
								}
							}
						}
					}

					// Colour conversion matches QuoteContext but runs row by row over one MCU of
					// the planes.
					if (addressInitialized != 0)
					{
						if (dataLength == 3)
						{
							for (int v = 0; v < variableInstance; v++)
							{
								int[] YY = userDataDisposed[0]; // YY
								int iy = (p + v) * this.parentUri + q; // iy

								int[] UU = userDataDisposed[1]; // UU
								int iu = (p + v) * this.parentUri + q; // iu

								int[] VV = userDataDisposed[2]; // VV
								int iv = (p + v) * this.parentUri + q; // iv

								for (int u = 0; u < currentHandler; u++)
								{
									int tempY = YY[iy]; // tempY
									int tempU = UU[iu] - 128; // tempU
									int tempV = VV[iv] - 128; // tempV
									int yi = ((tempY << 16) + FileList.categoryCollection * tempV + 32768) >> 16; // yi
									YY[iy++] = valuesToken[keywordsPosition + yi];
									int ui = ((tempY << 16) + FileList.activeAddress * tempU + FileList.sessionCount * tempV + 32768) >> 16; // ui
									UU[iu++] = valuesToken[keywordsPosition + ui];
									int vi = ((tempY << 16) + FileList.fontAvailable * tempU + 32768) >> 16; // vi
									VV[iv++] = valuesToken[keywordsPosition + vi];
								}
							}
						}
						else if (dataLength == 4)
						{
							for (int v = 0; v < variableInstance; v++)
							{
								int[] KK = userDataDisposed[0]; // KK
								int ik = (p + v) * this.parentUri + q; // ik

								int[] CC = userDataDisposed[1]; // CC
								int ic = (p + v) * this.parentUri + q; // ic

								int[] YY = userDataDisposed[2]; // YY
								int iy = (p + v) * this.parentUri + q; // iy

								for (int u = 0; u < currentHandler; u++)
								{
									int pix = KK[ik]; // pix
									int pixU = CC[ic] - 128; // pixU
									int pixV = YY[iy] - 128; // pixV
									int pixY = ((pix << 16) + FileList.categoryCollection * pixV + 32768) >> 16; // pixY
									KK[ik++] = 255 - valuesToken[keywordsPosition + pixY];
									int pixU1 = ((pix << 16) + FileList.activeAddress * pixU + FileList.sessionCount * pixV + 32768) >> 16; // pixU1
									CC[ic++] = 255 - valuesToken[keywordsPosition + pixU1];
									int pixV1 = ((pix << 16) + FileList.fontAvailable * pixU + 32768) >> 16; // pixV1
									YY[iy++] = 255 - valuesToken[keywordsPosition + pixV1];
								}
							}
						}
					}

					q += currentHandler;
				}
				p += variableInstance;
			}

		}

		/// <summary>
		/// Multiplies the block by the quantization table, runs an 8x8 fixed-point inverse
		/// transform over rows and then columns, and writes clamped 0..255 samples into the third
		/// array. The input array is modified in place.
		/// </summary>
		private void ShowPath(short[] activeManager, int[] parentSyncObject, int[] currentHandler)
		{
			for (int i = 0; i < 64; i++) // i
			{
				parentSyncObject[i] *= activeManager[i];
			}

			for (int i = 0; i < 64; i += 8)
			{
				// A row whose seven later values are zero becomes eight copies of one scaled
				// value, which skips the full butterfly.
				if (parentSyncObject[i + 1] == 0 && parentSyncObject[i + 2] == 0
							&& parentSyncObject[i + 3] == 0 && parentSyncObject[i + 4] == 0
							&& parentSyncObject[i + 5] == 0 && parentSyncObject[i + 6] == 0
							&& parentSyncObject[i + 7] == 0)
				{
					int t = (FileList.categoryPosition * parentSyncObject[i] + 512) >> 10;
					parentSyncObject[i] = t;
					parentSyncObject[i + 1] = t;
					parentSyncObject[i + 2] = t;
					parentSyncObject[i + 3] = t;
					parentSyncObject[i + 4] = t;
					parentSyncObject[i + 5] = t;
					parentSyncObject[i + 6] = t;
					parentSyncObject[i + 7] = t;
				}
				else
				{
					int x0 = (FileList.categoryPosition * parentSyncObject[i] + 128) >> 8;
					int x1 = (FileList.categoryPosition * parentSyncObject[i + 4] + 128) >> 8;
					int x2 = parentSyncObject[i + 2];
					int x3 = parentSyncObject[i + 6];
					int x4 = (FileList.pathInstance * (parentSyncObject[i + 1] - parentSyncObject[i + 7]) + 128) >> 8;
					int x5 = (FileList.pathInstance * (parentSyncObject[i + 1] + parentSyncObject[i + 7]) + 128) >> 8;
					int x6 = parentSyncObject[i + 3] << 4;
					int x7 = parentSyncObject[i + 5] << 4;
					int t;

					t = (x0 - x1 + 1) >> 1;
					x0 = (x0 + x1 + 1) >> 1;
					x1 = t;
					t = (x2 * FileList.syncObjectToken + x3 * FileList.optionsToken + 128) >> 8;
					x2 = (x2 * FileList.optionsToken - x3 * FileList.syncObjectToken + 128) >> 8;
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
					t = (x4 * FileList.wrapperInitialized + x5 * FileList.childNode + 2048) >> 12;
					x4 = (x4 * FileList.childNode - x5 * FileList.wrapperInitialized + 2048) >> 12;
					x5 = t;
					t = (x6 * FileList.activeVersion + x7 * FileList.filterID + 2048) >> 12;
					x6 = (x6 * FileList.filterID - x7 * FileList.activeVersion + 2048) >> 12;
					x7 = t;
					parentSyncObject[i] = x0 + x5;
					parentSyncObject[i + 7] = x0 - x5;
					parentSyncObject[i + 1] = x1 + x7;
					parentSyncObject[i + 6] = x1 - x7;
					parentSyncObject[i + 2] = x2 + x6;
					parentSyncObject[i + 5] = x2 - x6;
					parentSyncObject[i + 3] = x3 + x4;
					parentSyncObject[i + 4] = x3 - x4;
				}
			}

			// The column pass uses the same butterfly with larger rounding shifts.
			for (int i = 0; i < 8; i++) // i
			{
				if (parentSyncObject[i + 8] == 0 && parentSyncObject[i + 16] == 0
							&& parentSyncObject[i + 24] == 0 && parentSyncObject[i + 32] == 0
							&& parentSyncObject[i + 40] == 0 && parentSyncObject[i + 48] == 0
							&& parentSyncObject[i + 56] == 0)
				{
					int t = (FileList.categoryPosition * parentSyncObject[i] + 8192) >> 14;
					parentSyncObject[i] = t;
					parentSyncObject[i + 8] = t;
					parentSyncObject[i + 16] = t;
					parentSyncObject[i + 24] = t;
					parentSyncObject[i + 32] = t;
					parentSyncObject[i + 40] = t;
					parentSyncObject[i + 48] = t;
					parentSyncObject[i + 56] = t;
				}
				else
				{
					int x0 = (FileList.categoryPosition * parentSyncObject[i] + 2048) >> 12;
					int x1 = (FileList.categoryPosition * parentSyncObject[i + 32] + 2048) >> 12;
					int x2 = parentSyncObject[i + 16];
					int x3 = parentSyncObject[i + 48];
					int x4 = (FileList.pathInstance * (parentSyncObject[i + 8] - parentSyncObject[i + 56]) + 2048) >> 12;
					int x5 = (FileList.pathInstance * (parentSyncObject[i + 8] + parentSyncObject[i + 56]) + 2048) >> 12;
					int x6 = parentSyncObject[i + 24];
					int x7 = parentSyncObject[i + 40];
					int t;

					t = (x0 - x1 + 1) >> 1;
					x0 = (x0 + x1 + 1) >> 1;
					x1 = t;
					t = (x2 * FileList.syncObjectToken + x3 * FileList.optionsToken + 2048) >> 12;
					x2 = (x2 * FileList.optionsToken - x3 * FileList.syncObjectToken + 2048) >> 12;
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
					t = (x4 * FileList.wrapperInitialized + x5 * FileList.childNode + 2048) >> 12;
					x4 = (x4 * FileList.childNode - x5 * FileList.wrapperInitialized + 2048) >> 12;
					x5 = t;
					t = (x6 * FileList.activeVersion + x7 * FileList.filterID + 2048) >> 12;
					x6 = (x6 * FileList.filterID - x7 * FileList.activeVersion + 2048) >> 12;
					x7 = t;
					parentSyncObject[i] = x0 + x5;
					parentSyncObject[i + 56] = x0 - x5;
					parentSyncObject[i + 8] = x1 + x7;
					parentSyncObject[i + 48] = x1 - x7;
					parentSyncObject[i + 16] = x2 + x6;
					parentSyncObject[i + 40] = x2 - x6;
					parentSyncObject[i + 24] = x3 + x4;
					parentSyncObject[i + 32] = x3 - x4;
				}
			}

			// The result is rounded by (x + 8) >> 4 and shifted by 128 through the clamp table.
			// For example, 0 maps to index 384 and gives 128; 2200 gives 138, index 522, which
			// clamps to 255.
			for (int i = 0; i < 64; i++) // i
			{
				int j = FileList.keywordsPosition + 128 + ((parentSyncObject[i] + 8) >> 4); // j
				if (j >= 0 && j < valuesToken.Length)
					currentHandler[i] = valuesToken[j];
			}
		}

		/// <summary>
		/// Decodes one Huffman symbol by extending the code one bit at a time and checking whether
		/// it falls inside the codes of that length. It returns 9999 on a read failure or after 16
		/// bits without a match.
		/// </summary>
		private int ViewStub(ResourceType activeManager)
		{
			short index = 0; // index
			int bit = 0; // bit

			do
			{
				int t = Find(); // t
				if (t == -1)
				{
					return 9999;
				}

				index = (short)((index << 1) + t);
				bit++;
				// For example, if length 2 has first code 0 and one code, bits 00 give 0 - 0 < 1
				// and return the first symbol of that length.
				if (index - activeManager.parentSyncObject[bit] < activeManager.currentHandler[bit])
				{
					index -= activeManager.parentSyncObject[bit];
					return activeManager.variableInstance[activeManager.activeManager[bit] + index];
				}
			}
			while (bit < 16);

			return 9999;
		}

		/// <summary>
		/// Reads the given number of bits as a signed value: results below half the range are
		/// negative. For example, 3 bits 010 give 2 - 7 = -5, and 110 gives 6. With 0 bits the
		/// shift count -1 is masked to 31, so 0 is returned.
		/// </summary>
		private int PublishIcon(int activeManager)
		{
			int n = 0;

			for (int i = 0; i < activeManager; i++) // i
			{
				int t = Find(); // t

				if (t == -1)
				{
					return 9999;
				}
				n = (n << 1) + t;
			}

			if (n < (1 << (activeManager - 1)))
			{
				n -= (1 << activeManager) - 1;
			}
			return n;
		}

		/// <summary>
		/// Returns the next bit, most significant first, or -1 at end of stream or when a marker
		/// appears in the data.
		/// </summary>
		private int Find()
		{
			if (messageHandle == 0)
			{
				int temp;
				if ((temp = DeleteCondition()) == -1)
				{
					return -1;
				}
				// A 0xFF byte is data only when followed by 0, possibly after further 0xFF fill
				// bytes; anything else is a marker and stops decoding.
				if (temp == 255)
				{
					int next;
					do
					{
						next = DeleteCondition();
					}
					while (next == 255);

					if (next != 0)
					{
						return -1;
					}
				}

				this.logInstance = temp;
				messageHandle = 8;
			}

			int bit = (this.logInstance >> (messageHandle - 1)) & 1; // bit
			messageHandle--;
			return bit;
		}

		/// <summary>
		/// Reads marker segments until a scan header is parsed, then returns true with the stream
		/// at the scan's first data byte. It returns false at EOI, at end of stream, on an
		/// unsupported marker, or when a segment fails.
		/// </summary>
		internal bool OpenBookmark()
		{
			int marker = 0; // marker
			bool associatedScale = false; // associatedScale

			while (!associatedScale)
			{
				marker = JoinOptions();
				// 0xC3 is in this range but matches no branch, so it returns false.
				if (marker >= 0xC0 && marker <= 0xC4) // startOfFrameMarker
				{
					if (marker == 0xC0 || marker == 0xC1) // startOfFrameMarkerB
					{
						if (!EditBookmark()) // processStartOfFrame
						{
							return false;
						}
					}
					else if (marker == 0xC2) // startOfFrameMarkerP
					{
						if (!GenerateXmlFile()) // processStartOfFrameP
						{
							return false;
						}
					}
					else if (marker == 0xC4) // huffmanTableMarker
					{
						if (!AddPage()) // processHuffmanTable
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else if (marker == 0xD9) // EOIMarker
				{
					return false;
				}
				else if (marker == 0xDA) // startOfScanMarker
				{
					if (!AttachPane()) // processStartOfScan
					{
						return false;
					}

					associatedScale = true;
				}
				else if (marker == 0xDB) // quantTableMarker
				{
					if (!BatchBuildVector()) // processQuantizationTable
					{
						return false;
					}
				}
				else if (marker == 0xDD) // setIntervalMarker
				{
					if (!PrintRegistry()) // processSetInterval
					{
						return false;
					}
				}
				else if (marker == 0xE0) // appOMarker
				{
					if (!FindFunction()) // processAPP0
					{
						return false;
					}
				}
				else if (marker == 0xE1) // appEMarker
				{
					// The APP1 segment is consumed here whether or not it holds Exif data.
					UnregisterControl(); // processAPP1
				}
				else if (marker == 0xEE) // appEEMarker
				{
					if (!CopyActivator()) // processAPPE
					{
						return false;
					}
				}
				else if (marker == 0xD8) // SOIMarker
				{
					// Empty
				}
				else
				{
					// Other application markers and any code from 0xE0 up are skipped by their
					// length, which counts its own two bytes.
					if (marker >= 0xE0) // appOMarker
					{
						for (int temp = EnableActivity() - 2, i = 0; i < temp; i++) // temp, i
						{
							int t = DeleteCondition(); // t
						}
					}
					else
					{
						// A -1 from end of stream also ends up here.
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Reads a baseline frame header: precision, height, width and each component's id,
		/// sampling and table index. It fails unless there are 1 to 4 components, 8-bit precision
		/// and valid component fields.
		/// </summary>
		private bool EditBookmark()
		{
			int length = EnableActivity(); // length
			int precision = DeleteCondition(); // precision

			this.colorDisposed = EnableActivity();
			this.rootContainer = EnableActivity();
			dataLength = DeleteCondition();

			if (dataLength <= 0 || dataLength > 4)
			{
				dataLength = 0;
				return false;
			}

			if (precision != 8)
			{
				return false;
			}

			for (int i = 0; i < dataLength; i++)
			{
				valuesPosition[i] = new ServerTable();
				valuesPosition[i].activeManager = DeleteCondition();
				int temp = DeleteCondition(); // temp
				valuesPosition[i].parentSyncObject = (temp >> 4) & 15;
				valuesPosition[i].currentHandler = temp & 15;
				valuesPosition[i].variableInstance = DeleteCondition();
				if (!HasValidComponent(valuesPosition[i]))
				{
					return false;
				}
			}

			// End of stream reads come back as -1, which is caught here.
			if (this.colorDisposed < 0 || this.rootContainer < 0)
			{
				return false;
			}

			this.activeManager = false;
			return true;
		}

		/// <summary>
		/// Reads a progressive frame header with the same layout and checks as EditBookmark, and
		/// marks the image progressive.
		/// </summary>
		private bool GenerateXmlFile()
		{
			int length = EnableActivity(); // length
			int precision = DeleteCondition(); // precision

			this.colorDisposed = EnableActivity();
			this.rootContainer = EnableActivity();
			dataLength = DeleteCondition();

			if (dataLength <= 0 || dataLength > 4)
			{
				dataLength = 0;
				return false;
			}

			if (precision != 8)
			{
				return false;
			}

			for (int i = 0; i < dataLength; i++)
			{
				valuesPosition[i] = new ServerTable();
				valuesPosition[i].activeManager = DeleteCondition();
				int temp = DeleteCondition(); // temp
				valuesPosition[i].parentSyncObject = (temp >> 4) & 15;
				valuesPosition[i].currentHandler = temp & 15;
				valuesPosition[i].variableInstance = DeleteCondition();
				if (!HasValidComponent(valuesPosition[i]))
				{
					return false;
				}
			}

			if (this.colorDisposed < 0 || this.rootContainer < 0)
			{
				return false;
			}

			this.activeManager = true;
			return true;
		}

		/// <summary>
		/// Sampling factors must be 1..4 and the quantization table index 0..3.
		/// </summary>
		private static bool HasValidComponent(ServerTable component)
		{
			return component.parentSyncObject >= 1 && component.parentSyncObject <= 4
				&& component.currentHandler >= 1 && component.currentHandler <= 4
				&& component.variableInstance >= 0 && component.variableInstance < 4;
		}

		/// <summary>
		/// Reads a scan header: which components take part and their DC/AC table ids, then spectral
		/// start and end and the two bit positions. It returns false on counts, lengths, ids or
		/// table ids that do not fit.
		/// </summary>
		private bool AttachPane()
		{
			int length = EnableActivity() - 2; // length
			lastCaption.parentSyncObject = DeleteCondition(); // parentSyncObject

			if (lastCaption.parentSyncObject <= 0 || lastCaption.parentSyncObject > 4)
			{
				lastCaption.parentSyncObject = 0;
				return false;
			}

			// For example, three components need a segment length of 12: 12 - 2 = 10, then 10 - 1
			// = 9 = 2 * 3 + 3.
			if (--length != 2 * (lastCaption.parentSyncObject) + 3)
			{
				return false;
			}

			this.parentSyncObject = lastCaption.parentSyncObject == dataLength;
			for (int i = 0; i < dataLength; i++)
			{
				lastCaption.activeManager[i] = false;
			}

			int t; // t
			int temp; // temp
			for (int i = 0; i < lastCaption.parentSyncObject; i++) // i
			{
				t = DeleteCondition();

				// Components usually appear in frame order, so the same index is tried before
				// searching by id.
				if (i < dataLength && t == valuesPosition[i].activeManager)
				{
					temp = i;
				}
				else
				{
					for (temp = 0; temp < dataLength; temp++)
					{
						if (t == valuesPosition[temp].activeManager)
						{
							break;
						}
					}

					if (temp == dataLength)
					{
						return false;
					}
				}
				lastCaption.activeManager[temp] = true;
				var next = DeleteCondition();
				if (next < 0 || ((next >> 4) & 15) >= 4 || (next & 15) >= 4)
				{
					return false;
				}
				lastCaption.currentHandler[temp] = (next >> 4) & 15;
				lastCaption.variableInstance[temp] = next & 15;
			}

			// Spectral start and end, then the high and low bit positions packed in one byte.
			lastCaption.parentUri = DeleteCondition();
			lastCaption.filterMap = DeleteCondition();
			temp = DeleteCondition();
			lastCaption.valuesPosition = (temp >> 4) & 15;
			lastCaption.lastCaption = temp & 15;

			return true;
		}

		/// <summary>
		/// Reads quantization tables until the segment length is used up. A high nibble of 1 means
		/// 16-bit entries; table ids must be below 4.
		/// </summary>
		private bool BatchBuildVector()
		{
			int length = EnableActivity() - 2;

			while (length > 0)
			{
				int t = DeleteCondition();
				int p = (t >> 4) & 15; // p
				t &= 15;

				if (p > 1 || t >= 4)
				{
					return false;
				}

				if (t == firstColor)
				{
					firstColor = t + 1;
				}

				for (int i = 0; i < 64; i++) // i
				{
					if (p != 0)
					{
						containerToken[t][FileList.nameCount[i]] = (short)EnableActivity();
					}
					else
					{
						containerToken[t][FileList.nameCount[i]] = (short)DeleteCondition();
					}
				}

				// A table takes 1 + 64 bytes, or 1 + 128 with 16-bit entries.
				if (p != 0)
				{
					length -= 129;
				}
				else
				{
					length -= 65;
				}
			}

			return true;
		}

		/// <summary>
		/// Reads Huffman tables until the segment length is used up. Bit 4 of the first byte
		/// selects an AC table, otherwise DC, and the id must be below 4.
		/// </summary>
		private bool AddPage()
		{
			int length = EnableActivity() - 2; // length

			while (length > 0)
			{
				int t = DeleteCondition();
				length--;

				if ((t & 15) >= 4)
				{
					return false;
				}

				ResourceType map; // map

				if ((t & 16) != 0)
				{
					t &= 15;
					if (t >= rootFilter)
					{
						rootFilter = t + 1;
					}

					map = keywordsAvailable[t];
				}
				else
				{
					t &= 15;
					if (t >= colorPosition)
					{
						colorPosition = t + 1;
					}

					map = wrapperHeader[t];
				}

				int temp = 0; // temp
				short key = 0; // key

				// For each code length this stores the symbol offset, first code and count. For
				// example, counts 0, 1, 5 give first codes 0, 0, 2 at lengths 1, 2, 3.
				for (int i = 1; i <= 16; i++) // i
				{
					int t1 = DeleteCondition(); // t1
					map.activeManager[i] = temp;
					map.parentSyncObject[i] = key;
					map.currentHandler[i] = (short)t1;
					temp += t1;
					key = (short)((key + t1) << 1);
				}

				length -= 16;

				// The symbol total must fit the table's symbol array before any symbol is stored.
				if (temp < 0 || temp > map.variableInstance.Length)
				{
					return false;
				}

				for (int i = 0; i < temp; i++) // i
				{
					map.variableInstance[i] = DeleteCondition();
				}

				length -= temp;
			}

			return true;
		}

		/// <summary>
		/// A restart-interval segment must have length 4; its value becomes the MCU count between
		/// restart markers.
		/// </summary>
		private bool PrintRegistry()
		{
			if (EnableActivity() != 4)
			{
				return false;
			}

			reason = EnableActivity();
			return true;
		}

		/// <summary>
		/// Reads APP0, notes whether it begins with JFIF and a zero byte, and skips the rest. It
		/// returns false at end of stream.
		/// </summary>
		private bool FindFunction()
		{
			char[] name = new char[5]; // name

			int length = EnableActivity(); // length
			length -= 2;

			if (length >= 5)
			{
				for (int i = 0; i < 5; i++) // i
				{
					int temp;
					if ((temp = DeleteCondition()) == -1)
					{
						return false;
					}
					name[i] = (char)temp;
				}

				length -= 5;

				if ((name[0] == 'J') && (name[1] == 'F') && (name[2] == 'I') && (name[3] == 'F') && (name[4] == 0))
				{
					generatorHeader = true;
				}
			}

			for (; length > 0; length--)
			{
				if (DeleteCondition() == -1)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads APP14: its first 12 bytes must contain "Adobe", or header parsing fails. The
		/// twelfth byte becomes the colour-transform value.
		/// </summary>
		private bool CopyActivator()
		{
			char[] name = new char[12]; // name

			int length = EnableActivity(); // length

			if (length < 14)
			{
				return false;
			}

			for (int i = 0; i < 12; i++) // i
			{
				int temp;
				if ((temp = DeleteCondition()) == -1)
				{
					return false;
				}
				name[i] = (char)temp;
			}

			string s = new string(name);
			if (s.IndexOf("Adobe") == -1)
			{
				return false;
			}

			addressInitialized = name[11];

			fontSet = true;

			// The length counts its two bytes plus the 12 already read, so the skip starts at 14.
			for (int i = 14; i < length; i++) // i
			{
				if (DeleteCondition() == -1)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Reads APP1 into memory and, when it holds Exif data, parses it as TIFF. A tag found in
		/// the first frame replaces lastWindow.
		/// </summary>
		private void UnregisterControl()
		{
			int _length;
			byte[] b = new byte[64];

			// The value includes the two length bytes, hence the subtraction.
			_length = GARSALIX.Components.PDF4NET.Services.PDFNumberReader.ReadUShort(variableMap, b);
			_length -= 2;

			byte[] marker = new byte[_length];

			int _pos = variableMap.Read(marker, 0, marker.Length);

			Stream stream = new MemoryStream(marker);

			stream.Read(b, 0, 4); //read for "Exif"

			if (!(b[0] == 0x45 &&
				b[1] == 0x78 &&
				b[2] == 0x69 &&
				b[3] == 0x66))
				return;

			// The two bytes after the Exif signature must be zero, or the segment is ignored.
			int IFDOffset = GARSALIX.Components.PDF4NET.Services.PDFNumberReader.ReadUShort(stream, b);

			if (IFDOffset != 0)
				return;

			long _tiffPosition = stream.Position;

			TiffFile exifService = new TiffFile();

			exifService.Load(stream, _tiffPosition, false, false);

			PackageStack oc = null;
			if (exifService.Frames[0].ChangeMemory.TryGetValue(NetworkService.colorPosition, out oc))
			{
				lastWindow = (int)oc.UncheckForm;
			}
		}

		/// <summary>
		/// Reads the next marker and reports whether it is 217 (0xD9, the EOI code named in
		/// OpenBookmark).
		/// </summary>
		private bool ExtractAddin()
		{
			if (JoinOptions() != 217)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Skips bytes until a 0xFF followed by a byte other than 0 or 0xFF, and returns that byte.
		/// For example, FF 00 FF FF D9 returns 0xD9. It returns -1 at end of stream.
		/// </summary>
		private int JoinOptions()
		{
			int temp;

			while (true)
			{
				temp = DeleteCondition();
				if (temp == 255 || temp == -1)
				{
					do
					{
						temp = DeleteCondition();
					}
					while (temp == 255);
					if (temp != 0)
					{
						break;
					}
				}
			}

			return temp;
		}

		/// <summary>
		/// Reads a big-endian 16-bit value, or -1 if either byte is missing. For example, bytes 01
		/// 2C give 300.
		/// </summary>
		private int EnableActivity()
		{
			int t = DeleteCondition(); // t
			if (t == -1)
			{
				return -1;
			}

			int next = DeleteCondition(); // next
			if (next == -1)
			{
				return -1;
			}

			return ((t << 8) + next);
		}

		/// <summary>
		/// Copies 8 consecutive values of t, starting at index, into startTemp starting at j;
		/// DisposePartition calls it in both directions.
		/// </summary>
		private void DoWork(int[] t, int index, int[] startTemp, int j)
		{
			int temp = index;
			startTemp[j] = t[temp];
			startTemp[j + 1] = t[temp + 1];
			startTemp[j + 2] = t[temp + 2];
			startTemp[j + 3] = t[temp + 3];
			startTemp[j + 4] = t[temp + 4];
			startTemp[j + 5] = t[temp + 5];
			startTemp[j + 6] = t[temp + 6];
			startTemp[j + 7] = t[temp + 7];
		}

		/// <summary>
		/// Returns the next byte as 0..255, or -1 at end of stream.
		/// </summary>
		private int DeleteCondition()
		{
			return variableMap.ReadByte();
		}
	}
}
