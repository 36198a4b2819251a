/*
 * Decodes a JPEG byte array into 8-bit samples that a caller pulls one at a time. DecodeImage
 * first parses the header segments through ReadMarkers, then takes one of two routes. A
 * non-progressive image whose scan covers every component is decoded lazily, one strip of MCU rows
 * at a time, by DecodeStrip as ReadSample needs it. Any other image has each scan's coefficients
 * gathered into whole-image planes by DecodeScan, which TransformPlanes then turns into pixels.
 * Both routes share the bit reader (ReadBit, DecodeHuffman, ReceiveExtend), InverseDct and the
 * clamp table, and both convert colour per MCU. DecodeImage must run before ReadSample, which
 * yields the components of each pixel in turn, left to right and top to bottom, and -1 once all
 * rows are read.
 */
using System;

namespace App.Jpeg
{
	/// <summary>
	/// Keeps all decoding state in fields, so one instance decodes one image, and its methods
	/// depend on DecodeImage having run before ReadSample.
	/// </summary>
	class JpegDecoder
	{
		/// <summary>
		/// Set by ReadProgressiveFrame. Together with interleaved, it decides between the streaming
		/// path and the whole-plane path.
		/// </summary>
		private bool progressive;
		/// <summary>
		/// True when the latest scan header names every frame component.
		/// </summary>
		private bool interleaved;
		/// <summary>
		/// Size of one MCU in samples: the largest sampling factors times 8, computed in
		/// DecodeImage.
		/// </summary>
		private int mcuWidth;
		private int mcuHeight;
		/// <summary>
		/// Image size rounded up to whole MCUs. Rows of stripRows and planes are this wide, so
		/// blocks at the right and bottom edges fit.
		/// </summary>
		private int paddedWidth;
		private int paddedHeight;
		/// <summary>
		/// -1 asks DecodeImage to choose. 0 leaves components as decoded, and any other value sends
		/// three- and four-component images through the colour conversion. An Adobe segment
		/// overwrites it.
		/// </summary>
		private int colorTransform;
		private bool hasJfif;
		private bool hasAdobe;
		/// <summary>
		/// Maps a coefficient's position in transmission order to its index in the row-major 8x8
		/// block. The table and block readers store through it, so tables and blocks are kept in
		/// natural order.
		/// </summary>
		private static int[] zigZag = new int[] {
			0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 
			12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28, 
			35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 
			58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
		};
		/// <summary>
		/// Number of MCUs between restart markers, or 0 when the image has none.
		/// </summary>
		private int restartInterval;
		private int quantTableCount;
		private int dcTableCount;
		private int acTableCount;
		private byte[] data;
		/// <summary>
		/// Position of the next value ReadSample returns: component, column and image row. stripRow
		/// is the row within the current strip.
		/// </summary>
		private int sampleComponent;
		private int sampleX;
		private int sampleY;
		private int stripRow;
		/// <summary>
		/// Countdown of MCUs until the next restart marker is due.
		/// </summary>
		private int restartsLeft;
		/// <summary>
		/// Code of the restart marker expected next. It cycles 208 to 215 and then wraps back to
		/// 208.
		/// </summary>
		private int nextRestartMarker;
		/// <summary>
		/// Number of further blocks in the current progressive end-of-band run. These blocks get
		/// only correction bits.
		/// </summary>
		private int endOfBandRun;
		/// <summary>
		/// Current entropy-coded byte and how many of its bits, counted from the top, are still
		/// unread.
		/// </summary>
		private int bitBuffer;
		private int bitsLeft;
		private int position;
		private int clampReady;
		private int width;
		private int height;
		private int componentCount;
		/// <summary>
		/// Up to four frame components, filled by the frame readers. The int_4 of each is the DC
		/// predictor passed by ref to the block decoders and cleared by ResetRestart.
		/// </summary>
		private ComponentInfo [] components;
		private ScanInfo scan;
		/// <summary>
		/// Four tables of 64 factors in natural order. Each component picks one through its int_3.
		/// </summary>
		private short [][] quantTables;
		private HuffmanTable [] dcTables;
		private HuffmanTable [] acTables;
		/// <summary>
		/// Per component, mcuHeight rows of paddedWidth samples for the strip being streamed. The
		/// 32 slots suffice because sampling factors of at most 4 give an mcuHeight of at most 32.
		/// </summary>
		private int [][][] stripRows;
		/// <summary>
		/// Whole-image buffers, one per component, for the non-streaming path. They hold
		/// coefficients until TransformPlanes overwrites them with samples.
		/// </summary>
		private int [][] planes;
		private int[] clampTable;

		/// <summary>
		/// Only sets up buffers and defaults. Nothing is read from data until DecodeImage.
		/// </summary>
		internal JpegDecoder(byte[] data, int colorTransform)
		{
			this.data = data;
			this.colorTransform = colorTransform;
			this.components = new ComponentInfo[4];
			this.scan = new ScanInfo();
			this.stripRows = new int[4][][];
			this.stripRows[0] = new int[32][];
			this.stripRows[1] = new int[32][];
			this.stripRows[2] = new int[32][];
			this.stripRows[3] = new int[32][];
			this.planes = new int[4][];
			this.clampTable = new int[768];
			this.quantTables = new short[4][];
			this.quantTables[0] = new short[64];
			this.quantTables[1] = new short[64];
			this.quantTables[2] = new short[64];
			this.quantTables[3] = new short[64];
			this.dcTables = new HuffmanTable[4];
			this.acTables = new HuffmanTable[4];
			this.dcTables[0] = new HuffmanTable();
			this.dcTables[1] = new HuffmanTable();
			this.dcTables[2] = new HuffmanTable();
			this.dcTables[3] = new HuffmanTable();
			this.acTables[0] = new HuffmanTable();
			this.acTables[1] = new HuffmanTable();
			this.acTables[2] = new HuffmanTable();
			this.acTables[3] = new HuffmanTable();
			this.interleaved = false;
			this.progressive = false;
			this.height = 0;
			this.width = 0;
			this.mcuWidth = (this.mcuHeight = 0);
			this.componentCount = 0;
			this.sampleComponent = 0;
			this.sampleY = (this.stripRow = (this.sampleX = 0));
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 32; j++)
				{
					this.stripRows[i][j] = null;
				}
				this.planes[i] = null;
			}
			// Fills clampTable so that clampTable[256 + v] is 0 for negative v, v for 0..255 and
			// 255 for 256..511. Callers add 256 or 384 to a signed value to clamp it without
			// branching. Example: clampTable[256 + 300] is 255.
			if (this.clampReady == 0)
			{
				for (int k = -256; k < 0; k++)
				{
					this.clampTable[256 + k] = 0;
				}
				for (int l = 0; l < 256; l++)
				{
					this.clampTable[256 + l] = l;
				}
				for (int m = 256; m < 512; m++)
				{
					this.clampTable[256 + m] = 255;
				}
				this.clampReady = 1;
			}
		}


		internal int Width
		{
			get
			{
				return this.width;
			}
		}

		internal int Height
		{
			get
			{
				return this.height;
			}
		}

		internal int ComponentCount()
		{
			return this.componentCount;
		}

		/// <summary>
		/// Resets the header state, parses up to the first scan and prepares whichever decoding
		/// path the frame needs. On a parse failure or an oversized image it sets sampleY to
		/// height, so ReadSample returns -1 at once.
		/// </summary>
		internal void DecodeImage()
		{
			this.position = 0;
			this.interleaved = false;
			this.progressive = false;
			this.height = 0;
			this.width = 0;
			this.componentCount = 0;
			this.quantTableCount = 0;
			this.dcTableCount = 0;
			this.acTableCount = 0;
			this.hasJfif = false;
			this.hasAdobe = false;
			this.restartInterval = 0;
			if (!this.ReadMarkers())
			{
				this.sampleY = this.height;
				return;
			}
			// A single component is coded one block per MCU whatever its sampling factors say, so
			// they are forced to 1. HasValidFrame does not check them in this case.
			if (this.componentCount == 1)
			{
				ComponentInfo component;
				(component = this.components[0]).int_2 = 1;
				component.int_1 = 1;
			}
			// MCU size comes from the largest factors. Example: Y at 2x2 and two chroma components
			// at 1x1 give a 16x16 MCU, where Y has four 8x8 blocks and each chroma block is
			// stretched by 2 both ways.
			this.mcuWidth = this.components[0].int_1;
			this.mcuHeight = this.components[0].int_2;
			for (int i = 1; i < this.componentCount; i++)
			{
				if (this.components[i].int_1 > this.mcuWidth)
				{
					this.mcuWidth = this.components[i].int_1;
				}
				if (this.components[i].int_2 > this.mcuHeight)
				{
					this.mcuHeight = this.components[i].int_2;
				}
			}
			this.mcuWidth *= 8;
			this.mcuHeight *= 8;
			// Automatic choice, used only when neither the constructor nor an Adobe segment gave a
			// value. Three components are converted unless there is no JFIF segment and their
			// identifiers are 82, 71 and 66. Any other count is left unconverted.
			if (this.colorTransform == -1)
			{
				if (this.componentCount == 3)
				{
					if (this.hasJfif)
					{
						this.colorTransform = 1;
					}
					else if (this.components[0].int_0 == 82 && this.components[1].int_0 == 71 && this.components[2].int_0 == 66)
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
			// Streaming path: only one strip is held. stripRow starts at mcuHeight, so the first
			// ReadSample call decodes the first strip.
			if (!this.progressive && this.interleaved)
			{
				// Rounds up to a whole MCU. Example: width 100 with mcuWidth 16 gives (115 / 16) *
				// 16 = 112.
				this.paddedWidth = (this.width + this.mcuWidth - 1) / this.mcuWidth * this.mcuWidth;
				for (int i = 0; i < this.componentCount; i++)
				{
					for (int j = 0; j < this.mcuHeight; j++)
					{
						this.stripRows[i][j] = new int[this.paddedWidth];
					}
				}
				this.sampleComponent = 0;
				this.sampleX = 0;
				this.sampleY = 0;
				this.stripRow = this.mcuHeight;
				this.nextRestartMarker = 208;
				this.ResetRestart();
				return;
			}
			this.paddedWidth = (this.width + this.mcuWidth - 1) / this.mcuWidth * this.mcuWidth;
			this.paddedHeight = (this.height + this.mcuHeight - 1) / this.mcuHeight * this.mcuHeight;
			// The planes are single int arrays, so a padded area above int.MaxValue cannot be
			// indexed. The decode is abandoned instead.
			if ((long)this.paddedWidth * this.paddedHeight > int.MaxValue)
			{
				this.sampleY = this.height;
				return;
			}
			for (int i = 0; i < this.componentCount; i++)
			{
				this.planes[i] = new int[this.paddedWidth * this.paddedHeight];
			}
			// Each pass decodes one scan's data into the planes. ReadMarkers then parses up to the
			// next scan header and returns false at the end marker or on a failure, which ends the
			// loop. Progressive scans add to what earlier scans left, which is why samples are
			// only produced afterwards.
			do
			{
				this.nextRestartMarker = 208;
				this.ResetRestart();
				this.DecodeScan();
			}
			while (this.ReadMarkers());
			this.TransformPlanes();
			this.sampleComponent = 0;
			this.sampleX = 0;
			this.sampleY = 0;
		}

		/// <summary>
		/// Returns the next sample in 0..255, or -1 after the last row or once decoding has failed.
		/// Values come out component by component within a pixel: a three-component image yields
		/// its three values for pixel (0,0), then for (1,0), and so on.
		/// </summary>
		internal int ReadSample()
		{
			if (this.sampleY >= this.height)
			{
				return -1;
			}
			int result;
			if (!this.progressive && this.interleaved)
			{
				// A new strip is decoded when every row of the previous one has been handed out.
				if (this.stripRow >= this.mcuHeight)
				{
					if (!this.DecodeStrip())
					{
						this.sampleY = this.height;
						return -1;
					}
					this.sampleComponent = 0;
					this.sampleX = 0;
					this.stripRow = 0;
				}
				result = this.stripRows[this.sampleComponent][this.stripRow][this.sampleX];
				if (++this.sampleComponent == this.componentCount)
				{
					this.sampleComponent = 0;
					if (++this.sampleX == this.width)
					{
						this.sampleX = 0;
						this.sampleY++;
						this.stripRow++;
						// After the last image row, the marker that follows is consumed.
						if (this.sampleY == this.height)
						{
							this.ReadEndMarker();
						}
					}
				}
			}
			else
			{
				// Planes are indexed with paddedWidth, and sampleX stops at width, so padding
				// samples are never returned.
				result = this.planes[this.sampleComponent][this.sampleY * this.paddedWidth + this.sampleX];
				if (++this.sampleComponent == this.componentCount)
				{
					this.sampleComponent = 0;
					if (++this.sampleX == this.width)
					{
						this.sampleX = 0;
						this.sampleY++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Called at the start of each scan and after each restart marker. It drops unread bits of
		/// the current byte, since entropy data restarts on a byte boundary. It also reloads the
		/// MCU countdown, clears every DC predictor and ends any end-of-band run.
		/// </summary>
		private void ResetRestart()
		{
			this.bitsLeft = 0;
			this.restartsLeft = this.restartInterval;
			for (int i = 0; i < this.componentCount; i++)
			{
				this.components[i].int_4 = 0;
			}
			this.endOfBandRun = 0;
		}

		/// <summary>
		/// Decodes one row of MCUs straight into stripRows and converts their colour. Returns false
		/// when a block fails or the expected restart marker is missing, and ReadSample then ends
		/// the image.
		/// </summary>
		private bool DecodeStrip()
		{
			int[] coefficients = new int[64];
			int[] samples = new int[64];
			for (int i = 0; i < this.width; i += this.mcuWidth)
			{
				if (this.restartInterval > 0 && this.restartsLeft == 0)
				{
					if (this.ReadMarker() != this.nextRestartMarker)
					{
						return false;
					}
					// After marker 215, the next expected marker is 208 again.
					if (++this.nextRestartMarker == 216)
					{
						this.nextRestartMarker = 208;
					}
					this.ResetRestart();
				}
				for (int j = 0; j < this.componentCount; j++)
				{
					int horizontal = this.components[j].int_1;
					int vertical = this.components[j].int_2;
					// blockWidth and blockHeight are the area one 8x8 block of this component
					// covers in the MCU, and scaleX and scaleY are how often each sample is
					// repeated. Example: in a 16x16 MCU, a 1x1 component has blockWidth 16 and
					// scaleX 2.
					int blockWidth = this.mcuWidth / horizontal;
					int blockHeight = this.mcuHeight / vertical;
					int scaleX = blockWidth / 8;
					int scaleY = blockHeight / 8;
					for (int k = 0; k < this.mcuHeight; k += blockHeight)
					{
						for (int l = 0; l < this.mcuWidth; l += blockWidth)
						{
							// The coefficients array is reused. DecodeBlockBaseline rewrites all
							// 64 entries, and InverseDct overwrites them while producing samples.
							if (!this.DecodeBlockBaseline(this.dcTables[this.scan.int_1[j]], this.acTables[this.scan.int_2[j]], ref this.components[j].int_4, coefficients))
							{
								return false;
							}
							this.InverseDct(this.quantTables[this.components[j].int_3], coefficients, samples);
							if (scaleX == 1 && scaleY == 1)
							{
								int row = 0;
								int index = 0;
								while (row < 8)
								{
									int[] line = this.stripRows[j][k + row];
									line[i + l] = samples[index];
									line[i + l + 1] = samples[index + 1];
									line[i + l + 2] = samples[index + 2];
									line[i + l + 3] = samples[index + 3];
									line[i + l + 4] = samples[index + 4];
									line[i + l + 5] = samples[index + 5];
									line[i + l + 6] = samples[index + 6];
									line[i + l + 7] = samples[index + 7];
									row++;
									index += 8;
								}
							}
							else if (scaleX == 2 && scaleY == 2)
							{
								int row = 0;
								int index = 0;
								while (row < 16)
								{
									int[] line = this.stripRows[j][k + row];
									int[] next = this.stripRows[j][k + row + 1];
									line[i + l] = (line[i + l + 1] = (next[i + l] = (next[i + l + 1] = samples[index])));
									line[i + l + 2] = (line[i + l + 3] = (next[i + l + 2] = (next[i + l + 3] = samples[index + 1])));
									line[i + l + 4] = (line[i + l + 5] = (next[i + l + 4] = (next[i + l + 5] = samples[index + 2])));
									line[i + l + 6] = (line[i + l + 7] = (next[i + l + 6] = (next[i + l + 7] = samples[index + 3])));
									line[i + l + 8] = (line[i + l + 9] = (next[i + l + 8] = (next[i + l + 9] = samples[index + 4])));
									line[i + l + 10] = (line[i + l + 11] = (next[i + l + 10] = (next[i + l + 11] = samples[index + 5])));
									line[i + l + 12] = (line[i + l + 13] = (next[i + l + 12] = (next[i + l + 13] = samples[index + 6])));
									line[i + l + 14] = (line[i + l + 15] = (next[i + l + 14] = (next[i + l + 15] = samples[index + 7])));
									row += 2;
									index += 8;
								}
							}
							else
							{
								int index = 0;
								int row = 0;
								int offsetY = 0;
								while (row < 8)
								{
									int column = 0;
									int offsetX = 0;
									while (column < 8)
									{
										for (int m = 0; m < scaleY; m++)
										{
											for (int n = 0; n < scaleX; n++)
											{
												this.stripRows[j][k + offsetY + m][i + l + offsetX + n] = samples[index];
											}
										}
										index++;
										column++;
										offsetX += scaleX;
									}
									row++;
									offsetY += scaleY;
								}
							}
						}
					}
				}
				// restartsLeft goes negative when restarts are off, but it is only tested when
				// restartInterval is above 0.
				this.restartsLeft--;
				// Converts the MCU just written, in place, with coefficients scaled by 65536.
				// Adding 32768 before the 16-bit shift rounds to nearest, and clampTable keeps
				// results in 0..255. Example: luma 100 with both chroma values 128 (0 after
				// centring) gives 100 for all three.
				if (this.colorTransform != 0)
				{
					if (this.componentCount == 3)
					{
						for (int k = 0; k < this.mcuHeight; k++)
						{
							for (int l = 0; l < this.mcuWidth; l++)
							{
								int luma = this.stripRows[0][k][i + l];
								int cb = this.stripRows[1][k][i + l] - 128;
								int cr = this.stripRows[2][k][i + l] - 128;
								this.stripRows[0][k][i + l] = this.clampTable[256 + ((luma << 16) + 91881 * cr + 32768 >> 16)];
								this.stripRows[1][k][i + l] = this.clampTable[256 + ((luma << 16) + -22553 * cb + -46802 * cr + 32768 >> 16)];
								this.stripRows[2][k][i + l] = this.clampTable[256 + ((luma << 16) + 116130 * cb + 32768 >> 16)];
							}
						}
					}
					else if (this.componentCount == 4)
					{
						for (int k = 0; k < this.mcuHeight; k++)
						{
							for (int l = 0; l < this.mcuWidth; l++)
							{
								int luma = this.stripRows[0][k][i + l];
								int cb = this.stripRows[1][k][i + l] - 128;
								int cr = this.stripRows[2][k][i + l] - 128;
								this.stripRows[0][k][i + l] = 255 - this.clampTable[256 + ((luma << 16) + 91881 * cr + 32768 >> 16)];
								this.stripRows[1][k][i + l] = 255 - this.clampTable[256 + ((luma << 16) + -22553 * cb + -46802 * cr + 32768 >> 16)];
								this.stripRows[2][k][i + l] = 255 - this.clampTable[256 + ((luma << 16) + 116130 * cb + 32768 >> 16)];
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Decodes one scan of the whole-plane path. Each block's current coefficients are loaded
		/// from its plane, updated by the progressive or baseline block decoder, and written back,
		/// so later scans build on earlier ones. It stops early on a missing restart marker or a
		/// failed block, leaving the rest of the scan undecoded.
		/// </summary>
		private void DecodeScan()
		{
			int[] coefficients = new int[64];
			int stepX;
			int stepY;
			// A one-component scan has a single block per MCU, so the loops step by that
			// component's block size. Example: in a 16x16 MCU, chroma at 1x1 steps by 16 and Y at
			// 2x2 steps by 8.
			if (this.scan.int_0 == 1)
			{
				int first;
				for (first = 0; first < this.componentCount; first++)
				{
					if (this.scan.bool_0[first])
					{
						break;
					}
				}
				stepX = this.mcuWidth / this.components[first].int_1;
				stepY = this.mcuHeight / this.components[first].int_2;
			}
			else
			{
				stepX = this.mcuWidth;
				stepY = this.mcuHeight;
			}
			// Bounded by the image size, not the padded size, so only blocks that overlap the
			// image are read from the scan.
			for (int y = 0; y < this.height; y += stepY)
			{
				for (int x = 0; x < this.width; x += stepX)
				{
					if (this.restartInterval > 0 && this.restartsLeft == 0)
					{
						if (this.ReadMarker() != this.nextRestartMarker)
						{
							return;
						}
						if (++this.nextRestartMarker == 216)
						{
							this.nextRestartMarker = 208;
						}
						this.ResetRestart();
					}
					for (int c = 0; c < this.componentCount; c++)
					{
						if (this.scan.bool_0[c])
						{
							int horizontal = this.components[c].int_1;
							int vertical = this.components[c].int_2;
							int blockWidth = this.mcuWidth / horizontal;
							int blockHeight = this.mcuHeight / vertical;
							// A block's coefficients sit in the first 8 columns of every scaleY-th
							// plane row of the block's area. TransformPlanes reads them back from
							// the same layout. With scaleY 1, they fill the 8x8 area itself.
							int scaleY = blockHeight / 8;
							for (int by = 0; by < stepY; by += blockHeight)
							{
								for (int bx = 0; bx < stepX; bx += blockWidth)
								{
									int[] plane = this.planes[c];
									int offset = (y + by) * this.paddedWidth + (x + bx);
									int row = 0;
									int index = 0;
									while (row < 8)
									{
										coefficients[index] = plane[offset];
										coefficients[index + 1] = plane[offset + 1];
										coefficients[index + 2] = plane[offset + 2];
										coefficients[index + 3] = plane[offset + 3];
										coefficients[index + 4] = plane[offset + 4];
										coefficients[index + 5] = plane[offset + 5];
										coefficients[index + 6] = plane[offset + 6];
										coefficients[index + 7] = plane[offset + 7];
										offset += this.paddedWidth * scaleY;
										row++;
										index += 8;
									}
									bool decoded = this.progressive
										? this.DecodeBlockProgressive(this.dcTables[this.scan.int_1[c]], this.acTables[this.scan.int_2[c]], ref this.components[c].int_4, coefficients)
										: this.DecodeBlockBaseline(this.dcTables[this.scan.int_1[c]], this.acTables[this.scan.int_2[c]], ref this.components[c].int_4, coefficients);
									if (!decoded)
									{
										return;
									}
									plane = this.planes[c];
									offset = (y + by) * this.paddedWidth + (x + bx);
									row = 0;
									index = 0;
									while (row < 8)
									{
										plane[offset] = coefficients[index];
										plane[offset + 1] = coefficients[index + 1];
										plane[offset + 2] = coefficients[index + 2];
										plane[offset + 3] = coefficients[index + 3];
										plane[offset + 4] = coefficients[index + 4];
										plane[offset + 5] = coefficients[index + 5];
										plane[offset + 6] = coefficients[index + 6];
										plane[offset + 7] = coefficients[index + 7];
										offset += this.paddedWidth * scaleY;
										row++;
										index += 8;
									}
								}
							}
						}
					}
					this.restartsLeft--;
				}
			}
		}

		/// <summary>
		/// Decodes one block of a non-progressive scan into block in natural order. Returns false
		/// when a helper reports 9999. The DC value is the predictor plus a decoded difference, and
		/// the predictor is updated through ref so the next block of the same component builds on
		/// it.
		/// </summary>
		private bool DecodeBlockBaseline(HuffmanTable dcTable, HuffmanTable acTable, ref int predictor, int[] block)
		{
			int symbol;
			if ((symbol = this.DecodeHuffman(dcTable)) == 9999)
			{
				return false;
			}
			int value;
			if (symbol > 0)
			{
				if ((value = this.ReceiveExtend(symbol)) == 9999)
				{
					return false;
				}
			}
			else
			{
				value = 0;
			}
			value = (predictor += value);
			block[0] = value;
			int i;
			for (i = 1; i < 64; i++)
			{
				block[i] = 0;
			}
			i = 1;
			while (i < 64)
			{
				int run = 0;
				symbol = this.DecodeHuffman(acTable);
				// Symbol 240 adds 16 to the run with no value. At most three are gathered before
				// the following symbol is handled.
				while (symbol == 240 && run < 48)
				{
					run += 16;
					symbol = this.DecodeHuffman(acTable);
				}
				if (symbol == 9999)
				{
					return false;
				}
				// Symbol 0 ends the block, so the remaining coefficients stay 0.
				if (symbol == 0)
				{
					break;
				}
				// The high nibble is the number of positions to skip, and the low nibble is the
				// bit length of the value. Example: symbol 0x21 skips two positions and then reads
				// a 1-bit value of -1 or 1.
				run += symbol >> 4 & 15;
				if ((value = this.ReceiveExtend(symbol & 15)) == 9999)
				{
					return false;
				}
				i += run;
				// A run that goes past the last position stores nothing, and the loop then ends.
				if (i < 64)
				{
					block[zigZag[i++]] = value;
				}
			}
			return true;
		}

		/// <summary>
		/// Applies one progressive scan to a block's existing coefficients, for zigzag positions
		/// int_3 to int_4, with new values and correction bits shifted left by int_6. The AC part
		/// serves a band's first pass and its refinements alike, because correction bits are read
		/// only for coefficients that are already nonzero.
		/// </summary>
		private bool DecodeBlockProgressive(HuffmanTable dcTable, HuffmanTable acTable, ref int predictor, int[] block)
		{
			int index;
			if ((index = this.scan.int_3) == 0)
			{
				// With int_5 at 0, a full DC difference is added to the predictor. Otherwise one
				// bit is read and added at the current bit position.
				if (this.scan.int_5 == 0)
				{
					int symbol;
					if ((symbol = this.DecodeHuffman(dcTable)) == 9999)
					{
						return false;
					}
					int value;
					if (symbol > 0)
					{
						if ((value = this.ReceiveExtend(symbol)) == 9999)
						{
							return false;
						}
					}
					else
					{
						value = 0;
					}
					block[0] += (predictor += value) << this.scan.int_6;
				}
				else
				{
					int bit;
					if ((bit = this.ReadBit()) == -1)
					{
						return false;
					}
					block[0] += bit << this.scan.int_6;
				}
				// Moves past the DC position, so a band that starts at 0 continues with position
				// 1.
				index++;
			}
			// A band ending at 0 is DC only, so no AC symbols follow for this block.
			if (this.scan.int_4 == 0)
			{
				return true;
			}
			// While an end-of-band run is active, the block gets no new values. Only the nonzero
			// coefficients in the band receive one correction bit each.
			if (this.endOfBandRun > 0)
			{
				while (index <= this.scan.int_4)
				{
					int coefficient = zigZag[index++];
					if (block[coefficient] != 0)
					{
						int bit;
						if ((bit = this.ReadBit()) == -1)
						{
							return false;
						}
						if (bit != 0)
						{
							block[coefficient] += 1 << this.scan.int_6;
						}
					}
				}
				this.endOfBandRun--;
				return true;
			}
			while (index <= this.scan.int_4)
			{
				int symbol;
				if ((symbol = this.DecodeHuffman(acTable)) == 9999)
				{
					return false;
				}
				// Symbol 240 skips 16 zero coefficients and refines each nonzero one passed on the
				// way.
				if (symbol == 240)
				{
					int zeros = 0;
					while (zeros < 16)
					{
						if (index >= 64)
						{
							return false;
						}
						int coefficient = zigZag[index++];
						if (block[coefficient] == 0)
						{
							zeros++;
						}
						else
						{
							int bit;
							if ((bit = this.ReadBit()) == -1)
							{
								return false;
							}
							if (bit != 0)
							{
								block[coefficient] += 1 << this.scan.int_6;
							}
						}
					}
				}
				else if ((symbol & 15) == 0)
				{
					int runBits = symbol >> 4;
					this.endOfBandRun = 0;
					for (int i = 0; i < runBits; i++)
					{
						int bit;
						if ((bit = this.ReadBit()) == -1)
						{
							return false;
						}
						this.endOfBandRun = (this.endOfBandRun << 1 | bit);
					}
					this.endOfBandRun += 1 << runBits;
					while (index <= this.scan.int_4)
					{
						int coefficient = zigZag[index++];
						if (block[coefficient] != 0)
						{
							int bit;
							if ((bit = this.ReadBit()) == -1)
							{
								return false;
							}
							if (bit != 0)
							{
								block[coefficient] += 1 << this.scan.int_6;
							}
						}
					}
					this.endOfBandRun--;
					return true;
				}
				else
				{
					// A run/size symbol skips run zero coefficients, refining the nonzero ones
					// passed, then stores the value at the next zero coefficient. Example: run 2
					// puts the value at the third zero coefficient reached.
					int run = symbol >> 4 & 15;
					int value;
					if ((value = this.ReceiveExtend(symbol & 15)) == 9999)
					{
						return false;
					}
					int coefficient = zigZag[index++];
					int zeros = 0;
					for (;;)
					{
						while (block[coefficient] != 0)
						{
							int bit;
							if ((bit = this.ReadBit()) == -1)
							{
								return false;
							}
							if (bit != 0)
							{
								block[coefficient] += 1 << this.scan.int_6;
							}
							if (index >= 64)
							{
								return false;
							}
							coefficient = zigZag[index++];
						}
						if (++zeros > run)
						{
							break;
						}
						if (index >= 64)
						{
							return false;
						}
						coefficient = zigZag[index++];
					}
					block[coefficient] = value << this.scan.int_6;
				}
			}
			return true;
		}

		/// <summary>
		/// Turns every block in the planes, padding included, from coefficients into samples one
		/// MCU at a time, then converts that MCU's colour. All 64 coefficients are copied out
		/// before the samples are written over the same area, so no value still needed is lost.
		/// </summary>
		private void TransformPlanes()
		{
			int[] coefficients = new int[64];
			int[] samples = new int[64];
			for (int i = 0; i < this.paddedHeight; i += this.mcuHeight)
			{
				for (int j = 0; j < this.paddedWidth; j += this.mcuWidth)
				{
					for (int k = 0; k < this.componentCount; k++)
					{
						short[] quantTable = this.quantTables[this.components[k].int_3];
						int horizontal = this.components[k].int_1;
						int vertical = this.components[k].int_2;
						int blockWidth = this.mcuWidth / horizontal;
						int blockHeight = this.mcuHeight / vertical;
						int scaleX = blockWidth / 8;
						int scaleY = blockHeight / 8;
						for (int l = 0; l < this.mcuHeight; l += blockHeight)
						{
							for (int x = 0; x < this.mcuWidth; x += blockWidth)
							{
								int[] plane = this.planes[k];
								int offset = (i + l) * this.paddedWidth + (j + x);
								int row = 0;
								int index = 0;
								while (row < 8)
								{
									coefficients[index] = plane[offset];
									coefficients[index + 1] = plane[offset + 1];
									coefficients[index + 2] = plane[offset + 2];
									coefficients[index + 3] = plane[offset + 3];
									coefficients[index + 4] = plane[offset + 4];
									coefficients[index + 5] = plane[offset + 5];
									coefficients[index + 6] = plane[offset + 6];
									coefficients[index + 7] = plane[offset + 7];
									offset += this.paddedWidth * scaleY;
									row++;
									index += 8;
								}
								this.InverseDct(quantTable, coefficients, samples);
								plane = this.planes[k];
								offset = (i + l) * this.paddedWidth + (j + x);
								if (scaleX == 1 && scaleY == 1)
								{
									row = 0;
									index = 0;
									while (row < 8)
									{
										plane[offset] = (samples[index] & 255);
										plane[offset + 1] = (samples[index + 1] & 255);
										plane[offset + 2] = (samples[index + 2] & 255);
										plane[offset + 3] = (samples[index + 3] & 255);
										plane[offset + 4] = (samples[index + 4] & 255);
										plane[offset + 5] = (samples[index + 5] & 255);
										plane[offset + 6] = (samples[index + 6] & 255);
										plane[offset + 7] = (samples[index + 7] & 255);
										offset += this.paddedWidth;
										row++;
										index += 8;
									}
								}
								else if (scaleX == 2 && scaleY == 2)
								{
									// next tracks the second row of each 2x2 pair, two rows below
									// offset after each step.
									int next = offset + this.paddedWidth;
									row = 0;
									index = 0;
									while (row < 16)
									{
										plane[offset] = (plane[offset + 1] = (plane[next] = (plane[next + 1] = (samples[index] & 255))));
										plane[offset + 2] = (plane[offset + 3] = (plane[next + 2] = (plane[next + 3] = (samples[index + 1] & 255))));
										plane[offset + 4] = (plane[offset + 5] = (plane[next + 4] = (plane[next + 5] = (samples[index + 2] & 255))));
										plane[offset + 6] = (plane[offset + 7] = (plane[next + 6] = (plane[next + 7] = (samples[index + 3] & 255))));
										plane[offset + 8] = (plane[offset + 9] = (plane[next + 8] = (plane[next + 9] = (samples[index + 4] & 255))));
										plane[offset + 10] = (plane[offset + 11] = (plane[next + 10] = (plane[next + 11] = (samples[index + 5] & 255))));
										plane[offset + 12] = (plane[offset + 13] = (plane[next + 12] = (plane[next + 13] = (samples[index + 6] & 255))));
										plane[offset + 14] = (plane[offset + 15] = (plane[next + 14] = (plane[next + 15] = (samples[index + 7] & 255))));
										offset += this.paddedWidth * 2;
										next += this.paddedWidth * 2;
										row += 2;
										index += 8;
									}
								}
								else
								{
									index = 0;
									row = 0;
									while (row < 8)
									{
										int column = 0;
										int shift = 0;
										while (column < 8)
										{
											int target = offset + shift;
											for (int m = 0; m < scaleY; m++)
											{
												for (int n = 0; n < scaleX; n++)
												{
													plane[target + n] = (samples[index] & 255);
												}
												target += this.paddedWidth;
											}
											index++;
											column++;
											shift += scaleX;
										}
										offset += this.paddedWidth * scaleY;
										row++;
									}
								}
							}
						}
					}
					// Same fixed-point conversion as in DecodeStrip, applied to the whole MCU once
					// all its components hold samples.
					if (this.colorTransform != 0)
					{
						if (this.componentCount == 3)
						{
							for (int l = 0; l < this.mcuHeight; l++)
							{
								int[] first = this.planes[0];
								int firstIndex = (i + l) * this.paddedWidth + j;
								int[] second = this.planes[1];
								int secondIndex = (i + l) * this.paddedWidth + j;
								int[] third = this.planes[2];
								int thirdIndex = (i + l) * this.paddedWidth + j;
								for (int x = 0; x < this.mcuWidth; x++)
								{
									int luma = first[firstIndex];
									int cb = second[secondIndex] - 128;
									int cr = third[thirdIndex] - 128;
									first[firstIndex++] = this.clampTable[256 + ((luma << 16) + 91881 * cr + 32768 >> 16)];
									second[secondIndex++] = this.clampTable[256 + ((luma << 16) + -22553 * cb + -46802 * cr + 32768 >> 16)];
									third[thirdIndex++] = this.clampTable[256 + ((luma << 16) + 116130 * cb + 32768 >> 16)];
								}
							}
						}
						else if (this.componentCount == 4)
						{
							for (int l = 0; l < this.mcuHeight; l++)
							{
								int[] first = this.planes[0];
								int firstIndex = (i + l) * this.paddedWidth + j;
								int[] second = this.planes[1];
								int secondIndex = (i + l) * this.paddedWidth + j;
								int[] third = this.planes[2];
								int thirdIndex = (i + l) * this.paddedWidth + j;
								for (int x = 0; x < this.mcuWidth; x++)
								{
									int luma = first[firstIndex];
									int cb = second[secondIndex] - 128;
									int cr = third[thirdIndex] - 128;
									first[firstIndex++] = 255 - this.clampTable[256 + ((luma << 16) + 91881 * cr + 32768 >> 16)];
									second[secondIndex++] = 255 - this.clampTable[256 + ((luma << 16) + -22553 * cb + -46802 * cr + 32768 >> 16)];
									third[thirdIndex++] = 255 - this.clampTable[256 + ((luma << 16) + 116130 * cb + 32768 >> 16)];
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dequantizes block in place (both are in natural order), runs a fixed-point 1-D transform
		/// over each row and then each column, and writes 64 clamped samples. block is overwritten,
		/// so callers reload or rebuild it before its next use.
		/// </summary>
		private void InverseDct(short [] quantTable, int[] block, int[] samples)
		{
			for (int i = 0; i < 64; i++)
			{
				block[i] *= (int)quantTable[i];
			}
			for (int i = 0; i < 64; i += 8)
			{
				// A row whose seven AC terms are zero transforms to a constant, so it is filled
				// with the scaled DC term and the butterflies are skipped. The column pass has the
				// same shortcut.
				if (block[i + 1] == 0 && block[i + 2] == 0 && block[i + 3] == 0 && block[i + 4] == 0 && block[i + 5] == 0 && block[i + 6] == 0 && block[i + 7] == 0)
				{
					int dc = 5793 * block[i] + 512 >> 10;
					block[i] = (block[i + 1] = (block[i + 2] = (block[i + 3] = (block[i + 4] = (block[i + 5] = (block[i + 6] = (block[i + 7] = dc)))))));
				}
				else
				{
					// Even and odd inputs are combined in separate butterfly stages, each halving
					// with +1 rounding. Outputs k and 7 - k then take the sum and difference of
					// the same two terms.
					int v0 = 5793 * block[i] + 128 >> 8;
					int v4 = 5793 * block[i + 4] + 128 >> 8;
					int v2 = block[i + 2];
					int v6 = block[i + 6];
					int v7 = 2896 * (block[i + 1] - block[i + 7]) + 128 >> 8;
					int v1 = 2896 * (block[i + 1] + block[i + 7]) + 128 >> 8;
					int v3 = block[i + 3] << 4;
					int v5 = block[i + 5] << 4;
					int t = v0 - v4 + 1 >> 1;
					v0 = v0 + v4 + 1 >> 1;
					v4 = t;
					t = v2 * 3784 + v6 * 1567 + 128 >> 8;
					v2 = v2 * 1567 - v6 * 3784 + 128 >> 8;
					v6 = t;
					t = v7 - v5 + 1 >> 1;
					v7 = v7 + v5 + 1 >> 1;
					v5 = t;
					t = v1 + v3 + 1 >> 1;
					v3 = v1 - v3 + 1 >> 1;
					v1 = t;
					t = v0 - v6 + 1 >> 1;
					v0 = v0 + v6 + 1 >> 1;
					v6 = t;
					t = v4 - v2 + 1 >> 1;
					v4 = v4 + v2 + 1 >> 1;
					v2 = t;
					t = v7 * 2276 + v1 * 3406 + 2048 >> 12;
					v7 = v7 * 3406 - v1 * 2276 + 2048 >> 12;
					v1 = t;
					t = v3 * 799 + v5 * 4017 + 2048 >> 12;
					v3 = v3 * 4017 - v5 * 799 + 2048 >> 12;
					v5 = t;
					block[i] = v0 + v1;
					block[i + 7] = v0 - v1;
					block[i + 1] = v4 + v5;
					block[i + 6] = v4 - v5;
					block[i + 2] = v2 + v3;
					block[i + 5] = v2 - v3;
					block[i + 3] = v6 + v7;
					block[i + 4] = v6 - v7;
				}
			}
			for (int i = 0; i < 8; i++)
			{
				if (block[i + 8] == 0 && block[i + 16] == 0 && block[i + 24] == 0 && block[i + 32] == 0 && block[i + 40] == 0 && block[i + 48] == 0 && block[i + 56] == 0)
				{
					int dc = 5793 * block[i] + 8192 >> 14;
					block[i] = (block[i + 8] = (block[i + 16] = (block[i + 24] = (block[i + 32] = (block[i + 40] = (block[i + 48] = (block[i + 56] = dc)))))));
				}
				else
				{
					int v0 = 5793 * block[i] + 2048 >> 12;
					int v4 = 5793 * block[i + 32] + 2048 >> 12;
					int v2 = block[i + 16];
					int v6 = block[i + 48];
					int v7 = 2896 * (block[i + 8] - block[i + 56]) + 2048 >> 12;
					int v1 = 2896 * (block[i + 8] + block[i + 56]) + 2048 >> 12;
					int v3 = block[i + 24];
					int v5 = block[i + 40];
					int t = v0 - v4 + 1 >> 1;
					v0 = v0 + v4 + 1 >> 1;
					v4 = t;
					t = v2 * 3784 + v6 * 1567 + 2048 >> 12;
					v2 = v2 * 1567 - v6 * 3784 + 2048 >> 12;
					v6 = t;
					t = v7 - v5 + 1 >> 1;
					v7 = v7 + v5 + 1 >> 1;
					v5 = t;
					t = v1 + v3 + 1 >> 1;
					v3 = v1 - v3 + 1 >> 1;
					v1 = t;
					t = v0 - v6 + 1 >> 1;
					v0 = v0 + v6 + 1 >> 1;
					v6 = t;
					t = v4 - v2 + 1 >> 1;
					v4 = v4 + v2 + 1 >> 1;
					v2 = t;
					t = v7 * 2276 + v1 * 3406 + 2048 >> 12;
					v7 = v7 * 3406 - v1 * 2276 + 2048 >> 12;
					v1 = t;
					t = v3 * 799 + v5 * 4017 + 2048 >> 12;
					v3 = v3 * 4017 - v5 * 799 + 2048 >> 12;
					v5 = t;
					block[i] = v0 + v1;
					block[i + 56] = v0 - v1;
					block[i + 8] = v4 + v5;
					block[i + 48] = v4 - v5;
					block[i + 16] = v2 + v3;
					block[i + 40] = v2 - v3;
					block[i + 24] = v6 + v7;
					block[i + 32] = v6 - v7;
				}
			}
			// Column results are divided by 16 with rounding. The 384 offset is 256 for clampTable
			// plus 128 to shift signed samples up. Example: a result of 0 gives index 384 and
			// sample 128, while -2048 gives -128, index 256 and sample 0.
			for (int i = 0; i < 64; i++)
			{
				samples[i] = this.clampTable[384 + (block[i] + 8 >> 4)];
			}
		}

		/// <summary>
		/// Reads a code bit by bit and checks after each bit whether the code falls in that
		/// length's range from ReadHuffmanTables. short_0 is the first code, short_1 the count, and
		/// int_0 where the symbols begin in int_1. Returns 9999 after 16 bits without a match or
		/// when bits run out.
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
				int offset = code - table.short_0[length];
				if (offset >= 0 && offset < table.short_1[length])
				{
					return table.int_1[table.int_0[length] + offset];
				}
				if (length >= 16)
				{
					return 9999;
				}
			}
			return 9999;
		}

		/// <summary>
		/// Reads length bits as an unsigned number and maps the lower half of the range to
		/// negatives. Example: length 3 with bits 010 gives 2, which is below 4, so 2 - 7 = -5;
		/// bits 110 give 6. Returns 9999 if a bit cannot be read.
		/// </summary>
		private int ReceiveExtend(int length)
		{
			int value = 0;
			for (int i = 0; i < length; i++)
			{
				int bit;
				if ((bit = this.ReadBit()) == -1)
				{
					return 9999;
				}
				value = (value << 1) + bit;
			}
			if (value < 1 << length - 1)
			{
				value -= (1 << length) - 1;
			}
			return value;
		}

		/// <summary>
		/// Returns the next entropy-coded bit, most significant first, or -1 at end of data or when
		/// a marker interrupts. A 255 followed by 0 is the data byte 255 with the 0 dropped. Any
		/// other byte after the 255s is a marker, and it is consumed here.
		/// </summary>
		private int ReadBit()
		{
			if (this.bitsLeft == 0)
			{
				int value;
				if ((value = this.ReadByte()) == -1)
				{
					return -1;
				}
				if (value == 255)
				{
					int next;
					do
					{
						next = this.ReadByte();
					}
					while (next == 255);
					if (next != 0)
					{
						return -1;
					}
				}
				this.bitBuffer = value;
				this.bitsLeft = 8;
			}
			int result = this.bitBuffer >> this.bitsLeft - 1 & 1;
			this.bitsLeft--;
			return result;
		}

		/// <summary>
		/// Parses segments until a scan header is read, returning true with the scan set up. It
		/// returns false at the end marker, at end of data, when a segment reader fails, or on an
		/// unhandled marker below 224. Tables and the restart interval read here stay in effect for
		/// all later scans.
		/// </summary>
		private bool ReadMarkers()
		{
			bool scanFound = false;
			while (!scanFound)
			{
				int marker = this.ReadMarker();
				switch (marker)
				{
					case -1:
						return false;
					case 192:
					case 193:
						if (this.ReadBaselineFrame())
						{
							continue;
						}
						return false;
					case 194:
						if (this.ReadProgressiveFrame())
						{
							continue;
						}
						return false;
					case 196:
						if (this.ReadHuffmanTables())
						{
							continue;
						}
						return false;
					// This marker has no length field and needs no action.
					case 216:
						continue;
					case 217:
						return false;
					case 218:
						if (!this.ReadScanHeader())
						{
							return false;
						}
						scanFound = true;
						continue;
					case 219:
						if (this.ReadQuantTables())
						{
							continue;
						}
						return false;
					case 221:
						if (this.ReadRestartInterval())
						{
							continue;
						}
						return false;
					case 224:
						if (this.ReadJfifSegment())
						{
							continue;
						}
						return false;
					case 238:
						if (this.ReadAdobeSegment())
						{
							continue;
						}
						return false;
				}
				// Unhandled markers of 224 and above are skipped using their length word.
				if (marker < 224)
				{
					return false;
				}
				int length = this.ReadWord() - 2;
				for (int i = 0; i < length; i++)
				{
					this.ReadByte();
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the frame header: a discarded length word, a precision that must be 8, height,
		/// width, and 1 to 4 components of three bytes each. Each sampling byte is split into int_1
		/// from the high nibble and int_2 from the low one, and int_3 picks the quantization table.
		/// </summary>
		private bool ReadBaselineFrame()
		{
			this.ReadWord();
			int precision = this.ReadByte();
			this.height = this.ReadWord();
			this.width = this.ReadWord();
			this.componentCount = this.ReadByte();
			if (this.componentCount > 0 && this.componentCount <= 4)
			{
				if (precision != 8)
				{
					return false;
				}
				for (int i = 0; i < this.componentCount; i++)
				{
					this.components[i] = new ComponentInfo();
					this.components[i].int_0 = this.ReadByte();
					int sampling = this.ReadByte();
					this.components[i].int_1 = sampling >> 4 & 15;
					this.components[i].int_2 = sampling & 15;
					this.components[i].int_3 = this.ReadByte();
				}
				if (!this.HasValidFrame())
				{
					this.componentCount = 0;
					return false;
				}
				this.progressive = false;
				return true;
			}
			this.componentCount = 0;
			return false;
		}

		/// <summary>
		/// Same layout and checks as ReadBaselineFrame. It also marks the image progressive, so
		/// DecodeImage uses the whole-plane path and DecodeScan calls DecodeBlockProgressive.
		/// </summary>
		private bool ReadProgressiveFrame()
		{
			this.ReadWord();
			int precision = this.ReadByte();
			this.height = this.ReadWord();
			this.width = this.ReadWord();
			this.componentCount = this.ReadByte();
			if (this.componentCount > 0 && this.componentCount <= 4)
			{
				if (precision != 8)
				{
					return false;
				}
				for (int i = 0; i < this.componentCount; i++)
				{
					this.components[i] = new ComponentInfo();
					this.components[i].int_0 = this.ReadByte();
					int sampling = this.ReadByte();
					this.components[i].int_1 = sampling >> 4 & 15;
					this.components[i].int_2 = sampling & 15;
					this.components[i].int_3 = this.ReadByte();
				}
				if (!this.HasValidFrame())
				{
					this.componentCount = 0;
					return false;
				}
				this.progressive = true;
				return true;
			}
			this.componentCount = 0;
			return false;
		}

		/// <summary>
		/// Rejects a zero size and quantization table indices of 4 or more. For more than one
		/// component, it also rejects sampling factors outside 1 to 4, which keeps mcuHeight within
		/// the 32 row slots of stripRows.
		/// </summary>
		private bool HasValidFrame()
		{
			if (this.width <= 0 || this.height <= 0)
			{
				return false;
			}
			for (int i = 0; i < this.componentCount; i++)
			{
				ComponentInfo component = this.components[i];
				if (component.int_3 < 0 || component.int_3 >= 4)
				{
					return false;
				}
				if (this.componentCount > 1 && (component.int_1 < 1 || component.int_1 > 4 || component.int_2 < 1 || component.int_2 > 4))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the component count (int_0), then an identifier and a table-selector byte per
		/// component, then three bytes for the band and bit positions. bool_0 marks the frame
		/// components the scan covers, and int_1 and int_2 hold their DC and AC table indices by
		/// frame position.
		/// </summary>
		private bool ReadScanHeader()
		{
			int length = this.ReadWord() - 2;
			this.scan.int_0 = this.ReadByte();
			if (this.scan.int_0 > 0 && this.scan.int_0 <= 4 && this.scan.int_0 <= this.componentCount)
			{
				// The rest must be two bytes per component plus three. Example: three components
				// need a length word of 12, and 12 - 2 - 1 = 9 = 2 * 3 + 3.
				if (--length != 2 * this.scan.int_0 + 3)
				{
					return false;
				}
				this.interleaved = (this.scan.int_0 == this.componentCount);
				for (int i = 0; i < this.componentCount; i++)
				{
					this.scan.bool_0[i] = false;
				}
				for (int i = 0; i < this.scan.int_0; i++)
				{
					int id;
					int index;
					// Components usually appear in frame order, so position i is tried before
					// searching.
					if ((id = this.ReadByte()) == this.components[i].int_0)
					{
						index = i;
					}
					else
					{
						for (index = 0; index < this.componentCount; index++)
						{
							if (id == this.components[index].int_0)
							{
								break;
							}
						}
						if (index == this.componentCount)
						{
							return false;
						}
					}
					this.scan.bool_0[index] = true;
					int tables = this.ReadByte();
					if ((tables >> 4 & 15) >= 4 || (tables & 15) >= 4)
					{
						return false;
					}
					this.scan.int_1[index] = (tables >> 4 & 15);
					this.scan.int_2[index] = (tables & 15);
				}
				// int_3 and int_4 are the first and last zigzag positions DecodeBlockProgressive
				// works on. The next byte's nibbles become int_5 and the shift int_6.
				this.scan.int_3 = this.ReadByte();
				this.scan.int_4 = this.ReadByte();
				int approximation = this.ReadByte();
				this.scan.int_5 = (approximation >> 4 & 15);
				this.scan.int_6 = (approximation & 15);
				if (this.progressive && (this.scan.int_3 < 0 || this.scan.int_4 > 63))
				{
					return false;
				}
				return true;
			}
			this.scan.int_0 = 0;
			return false;
		}

		/// <summary>
		/// A segment may hold several tables. The high nibble of each info byte picks 8-bit (0) or
		/// 16-bit (1) entries, and the low nibble picks the slot. Each table uses 1 + 64 or 1 + 128
		/// bytes of the length, and the loop ends when the length is used up.
		/// </summary>
		private bool ReadQuantTables()
		{
			int length = this.ReadWord() - 2;
			while (length > 0)
			{
				int info = this.ReadByte();
				int precision = (info >> 4 & 15);
				int table = (info & 15);
				if (precision > 1 || table >= 4)
				{
					return false;
				}
				if (table == this.quantTableCount)
				{
					this.quantTableCount = table + 1;
				}
				for (int i = 0; i < 64; i++)
				{
					if (precision != 0)
					{
						this.quantTables[table][zigZag[i]] = (short)this.ReadWord();
					}
					else
					{
						this.quantTables[table][zigZag[i]] = (short)this.ReadByte();
					}
				}
				if (precision != 0)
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
		/// A segment may hold several tables. Bit 16 of the info byte picks the AC set, and the low
		/// nibble picks the slot. Each length's first code is the previous first code plus its
		/// count, doubled. Example: counts 0, 1, 5 for lengths 1 to 3 give length 2 the code 0 and
		/// length 3 the codes 2 to 6.
		/// </summary>
		private bool ReadHuffmanTables()
		{
			int length = this.ReadWord() - 2;
			while (length > 0)
			{
				int info = this.ReadByte();
				length--;
				if ((info & 15) >= 4)
				{
					return false;
				}
				HuffmanTable table;
				if ((info & 16) != 0)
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
				short code = 0;
				int total = 0;
				for (int i = 1; i <= 16; i++)
				{
					int count;
					table.int_0[i] = total;
					table.short_0[i] = code;
					table.short_1[i] = (short)(count = this.ReadByte());
					total += count;
					code = (short)((code + count) << 1);
				}
				length -= 16;
				if (total > table.int_1.Length)
				{
					return false;
				}
				for (int i = 0; i < total; i++)
				{
					table.int_1[i] = this.ReadByte();
				}
				length -= total;
			}
			return true;
		}

		/// <summary>
		/// The segment must be exactly 4 bytes, length word included. The value it holds is the
		/// number of MCUs between restart markers.
		/// </summary>
		private bool ReadRestartInterval()
		{
			int length = this.ReadWord();
			if (length != 4)
			{
				return false;
			}
			this.restartInterval = this.ReadWord();
			return true;
		}

		/// <summary>
		/// Sets hasJfif when the payload starts with the bytes 'J', 'F', 'I', 'F' and 0, then skips
		/// the rest. Segments shorter than five payload bytes are skipped without a check.
		/// </summary>
		private bool ReadJfifSegment()
		{
			char[] signature = new char[5];
			int length = this.ReadWord();
			length -= 2;
			if (length >= 5)
			{
				for (int i = 0; i < 5; i++)
				{
					int value;
					if ((value = this.ReadByte()) == -1)
					{
						return false;
					}
					signature[i] = (char) value;
				}
				length -= 5;
				if (signature[0] == 'J' && signature[1] == 'F' && signature[2] == 'I' && signature[3] == 'F' && signature[4] == 0)
				{
					this.hasJfif = true;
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
		/// Needs a length of at least 14 (the length word plus 12 header bytes) and "Adobe" within
		/// those 12 bytes, or the whole parse fails. The last header byte replaces colorTransform,
		/// and the remaining length - 14 bytes are skipped.
		/// </summary>
		private bool ReadAdobeSegment()
		{
			char[] header = new char[12];
			int length;
			if ((length = this.ReadWord()) < 14)
			{
				return false;
			}
			for (int i = 0; i < 12; i++)
			{
				int value;
				if ((value = this.ReadByte()) == -1)
				{
					return false;
				}
				header[i] = (char) value;
			}
			if (new string(header).IndexOf("Adobe") == -1)
			{
				return false;
			}
			this.colorTransform = (int) header[11];
			this.hasAdobe = true;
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
		/// Reads the next marker and reports whether it is 217, the code at which ReadMarkers
		/// stops.
		/// </summary>
		private bool ReadEndMarker()
		{
			int marker;
			if ((marker = this.ReadMarker()) != 217)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Skips bytes up to a 255, then past any further 255s, and returns the byte after them. A
		/// 0 there is stuffed data, so the search goes on. At end of data, ReadByte's -1 falls
		/// through the same path and is returned.
		/// </summary>
		private int ReadMarker()
		{
			for (;;)
			{
				int value = this.ReadByte();
				if (value == 255 || value == -1)
				{
					do
					{
						value = this.ReadByte();
					}
					while (value == 255);
					if (value != 0)
					{
						return value;
					}
				}
			}
		}

		/// <summary>
		/// Big-endian 16-bit read that returns -1 if either byte is missing. Example: bytes 1 and
		/// 44 give 300.
		/// </summary>
		private int ReadWord()
		{
			int high;
			if ((high = this.ReadByte()) == -1)
			{
				return -1;
			}
			int low;
			if ((low = this.ReadByte()) == -1)
			{
				return -1;
			}
			return (high << 8) + low;
		}

		/// <summary>
		/// Returns the byte at position and advances, or returns -1 without advancing at the end of
		/// data.
		/// </summary>
		private int ReadByte()
		{
			if (this.position >= this.data.Length)
			{
				return -1;
			}
			byte[] array = this.data;
			int index = this.position;
			this.position = index + 1;
			return array[index];
		}
	}
}
