/*
 * Decodes a JPEG byte stream into 8-bit samples per component, for frames marked 0xC0 or 0xC1 and
 * for progressive frames marked 0xC2. ChangeFile must run first. It parses segments through
 * ListToolbox up to the first scan header and derives the MCU geometry and colour transform. For
 * progressive or non-interleaved images it then decodes every scan into whole-image coefficient
 * buffers and runs TransformImage. For interleaved sequential images it instead prepares one MCU
 * row of line buffers, which DecodeMcuRow refills on demand. DisconnectForm, SaveComponent and
 * PublishContext then read samples through one shared row, column and component cursor.
 */
using System;
using System.IO;


namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Decodes baseline and progressive JPEG streams into pixel data.
	/// </summary>
	internal class PluginResolver
	{
		/// <summary>
		/// Set from the frame marker: true after a 0xC2 frame header, false after 0xC0 or 0xC1.
		/// </summary>
		private bool progressive;
		/// <summary>
		/// True when the scan header lists as many components as the frame. Together with a
		/// non-progressive frame this selects the streaming MCU-row mode instead of whole-image
		/// buffering.
		/// </summary>
		private bool allComponentsInScan;
		private int mcuWidth;
		private int mcuHeight;
		/// <summary>
		/// Width and height rounded up to whole MCUs, so every block write, including replicated
		/// subsampled pixels, stays inside the component buffers.
		/// </summary>
		private int paddedWidth;
		private int paddedHeight;
		/// <summary>
		/// -1 means undecided. ChangeFile settles it from the JFIF, component identifiers or Adobe
		/// byte; any nonzero value enables the YCbCr to RGB step after decoding.
		/// </summary>
		private int colorTransform;
		private bool isJfif;
		private bool isAdobe;
		/// <summary>
		/// Number of MCUs between restart markers from the 0xDD segment; 0 disables restart
		/// handling. restartsToGo counts down from it and nextRestartMarker cycles through 0xD0 to
		/// 0xD7.
		/// </summary>
		private int restartInterval;
		private int quantTableCount;
		private int dcTableCount;
		private int acTableCount;
		private int currentComponent;
		private int currentColumn;
		private int currentRow;
		private int mcuRowLine;
		private int restartsToGo;
		private int nextRestartMarker;
		/// <summary>
		/// Remaining blocks of a progressive end-of-band run that carry only refinement bits for
		/// already nonzero coefficients.
		/// </summary>
		private int endOfBandRun;
		/// <summary>
		/// The current entropy-coded byte and how many of its bits, taken most significant first,
		/// ReadBit has not yet returned.
		/// </summary>
		private int bitBuffer;
		private int bitsLeft;
		private System.IO.Stream input;
		private bool convertCmyk;
		/// <summary>
		/// Fixed-point IDCT rotation constants scaled by 4096: cosines and sines of multiples of
		/// pi/16, and sqrt(2) with its half.
		/// </summary>
		private const int Cos1 = 4017;
		private const int Sin1 = 799;
		private const int Cos3 = 3406;
		private const int Sin3 = 2276;
		private const int Sin2 = 1567;
		private const int Cos2 = 3784;
		private const int Sqrt2 = 5793;
		private const int HalfSqrt2 = 2896;
		/// <summary>
		/// YCbCr to RGB factors scaled by 65536. For example 91881 / 65536 is about 1.402, the Cr
		/// weight in red.
		/// </summary>
		private const int CrToR = 91881;
		private const int CbToG = - 22553;
		private const int CrToG = - 46802;
		private const int CbToB = 116130;
		/// <summary>
		/// Offset into rangeLimit so that rangeLimit[RangeOffset + v] clamps v to 0..255 for v from
		/// -256 to 511.
		/// </summary>
		private const int RangeOffset = 256;
		private int rangeLimitReady;
		private int width;
		private int height;
		private int componentCount;
		private int orientation;
		/// <summary>
		/// Per-component frame data from the frame header: identifier in pathDisposed, horizontal
		/// and vertical sampling factors in dataHeader and uriHeader, and quantization table index
		/// in fontEnabled.
		/// </summary>
		private DirectoryStack[] components = new DirectoryStack[4];
		/// <summary>
		/// Current scan header: component count, per-component membership flags and Huffman table
		/// indices, spectral range, and successive-approximation bit positions.
		/// </summary>
		private PaneLayout scan = new PaneLayout();
		/// <summary>
		/// Four quantization tables held in natural row-major order, because ReadQuantizationTables
		/// stores each entry through zigZag. This lets InverseDct multiply element by element.
		/// </summary>
		private short[][] quantTables;
		private BuilderDesigner[] dcTables;
		private BuilderDesigner[] acTables;
		/// <summary>
		/// Streaming mode line buffers: per component, up to 32 lines (largest sampling factor 4
		/// times 8) of paddedWidth samples covering one MCU row.
		/// </summary>
		private int[][][] mcuRowBuffers;
		/// <summary>
		/// Buffered mode: one paddedWidth by paddedHeight array per component. It holds quantized
		/// coefficients while scans are decoded and pixel samples after TransformImage.
		/// </summary>
		private int[][] imageBuffers;
		/// <summary>
		/// Clamp table of 768 entries: the first 256 are 0, the next 256 are the identity, the last
		/// 256 are 255.
		/// </summary>
		private int[] rangeLimit;

		/// <summary>
		/// Maps a position in the coded zigzag sequence to its row-major index in an 8x8 block. For
		/// example, entry 2 is 8, so the third coded coefficient lands in row 1, column 0.
		/// </summary>
		private static int[] zigZag = new int[]{0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28, 35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63};

		/// <param name="stream">Input stream.
		/// </param>
		internal PluginResolver(System.IO.Stream stream)
		{
			this.input = stream;
			// -1 lets ChangeFile tell whether an Adobe segment has already chosen the transform.
			colorTransform = - 1;
			progressive = allComponentsInScan = false;
			width = height = 0;
			orientation = 1;
			mcuWidth = mcuHeight = 0;
			quantTables = new short[4][];
			for (int i = 0; i < 4; i++)
			{
				quantTables[i] = new short[64];
			}
			dcTables = new BuilderDesigner[]{new BuilderDesigner(), new BuilderDesigner(), new BuilderDesigner(), new BuilderDesigner()};
			acTables = new BuilderDesigner[]{new BuilderDesigner(), new BuilderDesigner(), new BuilderDesigner(), new BuilderDesigner()};
			// Only the row arrays are created here; ChangeFile allocates the line arrays once the
			// padded width is known.
			mcuRowBuffers = new int[4][][];
			mcuRowBuffers[0] = new int[32][];
			mcuRowBuffers[1] = new int[32][];
			mcuRowBuffers[2] = new int[32][];
			mcuRowBuffers[3] = new int[32][];
			imageBuffers = new int[4][];
			componentCount = 0;

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 32; j++)
				{
					mcuRowBuffers[i][j] = null;
				}
				imageBuffers[i] = null;
			}
			currentComponent = 0;
			currentColumn = 0;
			currentRow = 0;
			mcuRowLine = 0;
			// rangeLimitReady is an instance field that starts at 0, so each new instance fills
			// the table.
			rangeLimit = new int[256 + 512];
			if (rangeLimitReady == 0)
			{
				// Three ranges: indices 0..255 become 0, 256..511 become 0..255, and 512..767
				// become 255.
				for (int i = - 256; i < 0; i++)
				{
					rangeLimit[RangeOffset + i] = 0;
				}
				for (int i = 0; i < RangeOffset; i++)
				{
					rangeLimit[RangeOffset + i] = i;
				}
				for (int i = RangeOffset; i < 512; i++)
				{
					rangeLimit[RangeOffset + i] = 255;
				}
				rangeLimitReady = 1;
			}
		}

		/// <returns>Image width in pixels.
		/// </returns>
		internal int FindFunction
		{
			get
			{
				return width;
			}

		}
		/// <returns>Image height in pixels.
		/// </returns>
		internal int FormatNetwork
		{
			get
			{
				return height;
			}

		}
		/// <returns>Number of color components.
		/// </returns>
		internal int ResolveTemplate
		{
			get
			{
				return componentCount;
			}

		}
		/// <returns>Exif orientation, 1 when the file holds none.
		/// </returns>
		internal int ReducePane
		{
			get
			{
				return orientation;
			}

		}
		/// <returns>True if the file contains an Adobe marker segment.
		/// </returns>
		internal bool DisconnectDrive
		{
			get
			{
				return isAdobe;
			}

		}

		/// <param name="cmyk">True if the decoded samples are CMYK values.
		/// </param>
		/// <param name="heightOverride">Number of rows to decode, or a negative value to use the frame height.
		/// </param>
		internal void  ChangeFile(bool cmyk, int heightOverride)
		{
			// Clears the per-image header state before parsing. colorTransform is left as is, so a
			// value set by an Adobe segment during parsing survives.
			convertCmyk = cmyk;
			progressive = allComponentsInScan = false;
			width = height = 0;
			componentCount = 0;
			quantTableCount = 0;
			dcTableCount = 0;
			acTableCount = 0;
			isJfif = false;
			isAdobe = false;
			restartInterval = 0;
			// With no usable scan, the cursor is put at the end so the pixel readers return
			// nothing.
			if (!ListToolbox())
			{
				currentRow = height;
				return ;
			}
			// Applied after the header is parsed, so decoding loops and reads stop at the
			// overridden row count.
			if (heightOverride >= 0)
				height = heightOverride;
			// A lone component is treated as unsubsampled whatever factors the header gave, giving
			// an 8x8 MCU.
			if (componentCount == 1)
				components[0].dataHeader = components[0].uriHeader = 1;
			// The MCU spans the largest sampling factors times 8. For example, Y at 2x2 with Cb
			// and Cr at 1x1 gives a 16x16 MCU.
			mcuWidth = components[0].dataHeader;
			mcuHeight = components[0].uriHeader;
			for (int i = 1; i < componentCount; i++)
			{
				if (components[i].dataHeader > mcuWidth)
					mcuWidth = components[i].dataHeader;
				if (components[i].uriHeader > mcuHeight)
					mcuHeight = components[i].uriHeader;
			}
			mcuWidth *= 8;
			mcuHeight *= 8;
			// JFIF three-component images are converted from YCbCr. Three components with
			// identifiers 82, 71 and 66 are left unconverted, and other three-component images are
			// converted. Other component counts get no transform unless an Adobe segment set one.
			if (colorTransform == - 1)
			{
				if (componentCount == 3)
				{
					if (isJfif)
					{
						colorTransform = 1;
					}
					else if (components[0].pathDisposed == 82 && components[1].pathDisposed == 71 && components[2].pathDisposed == 66)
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
			// Progressive or non-interleaved images are decoded completely into imageBuffers
			// before any pixel can be read.
			if (progressive || !allComponentsInScan)
			{
				// Example: width 100 and mcuWidth 16 give (100 + 15) / 16 * 16 = 112.
				paddedWidth = (width + mcuWidth - 1) / mcuWidth * mcuWidth;
				paddedHeight = (height + mcuHeight - 1) / mcuHeight * mcuHeight;
				for (int i = 0; i < componentCount; i++)
				{
					imageBuffers[i] = new int[paddedWidth * paddedHeight];
				}
				// Each pass decodes the scan just announced by ListToolbox. The loop ends when
				// ListToolbox meets the end-of-image marker or an unsupported segment.
				do 
				{
					nextRestartMarker = 208;
					ResetDecoder();
					DecodeScan();
				}
				while (ListToolbox());
				// Turns the accumulated coefficients into samples only after all scans, because
				// progressive scans refine the same coefficients several times.
				TransformImage();
				currentComponent = 0;
				currentColumn = 0;
				currentRow = 0;
			}
			else
			{
				// Streaming mode holds only one MCU row per component, each line paddedWidth wide.
				paddedWidth = (width + mcuWidth - 1) / mcuWidth * mcuWidth;
				for (int i = 0; i < componentCount; i++)
				{
					for (int j = 0; j < mcuHeight; j++)
					{
						mcuRowBuffers[i][j] = new int[paddedWidth];
					}
				}
				currentComponent = 0;
				currentColumn = 0;
				currentRow = 0;
				// Starting at mcuHeight makes the first pixel request decode the first MCU row.
				mcuRowLine = mcuHeight;
				nextRestartMarker = 208;
				ResetDecoder();
			}
		}

		/// <summary>
		/// Writes the decoded pixels. If isIndexed is set, the pixels are stored as ARGB values
		/// in the buffer of the ARGB stream; otherwise the samples are written to the stream row by row.
		/// </summary>
		/// <param name="jfif">Stream to write to.
		/// </param>
		/// <param name="isIndexed"> controls whether the pixels are stored as ARGB values
		/// or written as raw samples.
		/// </param>
		internal void PublishContext(System.IO.Stream jfif, bool isIndexed)
		{
			// Emits width times height pixels through SaveComponent, so it consumes the shared
			// cursor from its current position.
			int k = 0;
			int numberOfComponents;
			// For a three-component image flagged as CMYK, four bytes per pixel are reserved.
			if (componentCount == 3 && convertCmyk)
				numberOfComponents = 4;
			else
				numberOfComponents = componentCount;

			if (isIndexed)
			{
				byte[] image = new byte[numberOfComponents];
				// The stream must be a PDFArgbStream; its int buffer receives one packed pixel per
				// image pixel in row order.
				int[] argb = (jfif as GARSALIX.Components.PDF4NET.Core.PDFArgbStream).Buffer;

				if (convertCmyk)
				{
					double r;
					double g;
					double b;
					double[] c;
					
					short rT;
					short gt;
					short bt;
					int r1;
					int g1;
					int b1;

					
					r = 0;
					g = 0;
					b = 0;
					c = new double[4];
					rT = 0;
					gt = 0;
					bt = 0;
					
					// Each sample is scaled to 0..1 before ConvertCmykToRgb, and each returned
					// channel is scaled back to 0..255 with rounding.
					for (int i = 0; i < width * height; i++)
					{
						SaveComponent(image, 0);

						c[0] = image[0] / 255.0;
						c[1] = image[1] / 255.0;
						c[2] = image[2] / 255.0;
						c[3] = image[3] / 255.0;
						GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(c,0,ref r,ref g,ref b);
						rT = (byte)(r * 255.0D + 0.5D);
						gt = (byte)(g * 255.0D + 0.5D);
						bt = (byte)(b * 255.0D + 0.5D);
						
						r1 = rT;
						g1 = gt;
						b1 = bt;

						// -16777216 is 0xFF000000, an opaque alpha, with red, green and blue
						// packed into the lower 24 bits.
						argb[k] = (- 16777216 + (r1<<16) + (g1<<8) + b1);
						k++;
					}
				}
				else
				{
					for (int i = 0; i < width * height; i++)
					{

						SaveComponent(image, 0);

						// Grayscale fills red, green and blue with the single sample.
						if (numberOfComponents == 1)
							argb[k] = (- 16777216 + (image[0]<<16) + (image[0]<<8) + image[0]);
						else
							argb[k] = (- 16777216 + (image[0]<<16) + (image[1]<<8) + image[2]);
						k++;
					}
				}
			}
			else
			{
				// Raw mode writes one buffer per row, with all component samples of a pixel kept
				// together.
				byte[] line = new byte[numberOfComponents * width];
				int l;
				for (int i = 0; i < height; i++)
				{
					for (l = 0; l < width; l++)
					{
						SaveComponent(line, l * numberOfComponents);
					}
					jfif.Write(line, 0, line.Length);
				}
			}
		}

		/// <summary>
		/// discards the current cached jpeg image
		/// </summary>
		internal void  ExtractImage()
		{			
			// Drops the sample buffers; the parsed header fields and the cursor are kept.
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 32; j++)
				{
					mcuRowBuffers[i][j] = null;
				}
				imageBuffers[i] = null;
			}
		}

		/// <returns> uncorrected value 0 - 255, or -1 when all rows have been read
		/// </returns>
		internal int DisconnectForm()
		{
			// Returns one component sample per call, cycling through the components of a pixel,
			// then the columns, then the rows.
			if (currentRow >= height)
				return - 1;
			int value;
			// Buffered mode reads straight from the fully decoded component arrays.
			if (progressive || !allComponentsInScan)
			{
				value = imageBuffers[currentComponent][currentRow * paddedWidth + currentColumn];
				if (++currentComponent == componentCount)
				{
					currentComponent = 0;
					if (++currentColumn == width)
					{
						currentColumn = 0;
						currentRow++;
					}
				}
			}
			else
			{
				// Streaming mode decodes the next MCU row once all lines of the current one have
				// been handed out. A decode failure ends the image by moving the cursor to height.
				if (mcuRowLine >= mcuHeight)
				{
					if (!DecodeMcuRow())
					{
						currentRow = height;
						return - 1;
					}
					currentComponent = 0;
					currentColumn = 0;
					mcuRowLine = 0;
				}
				value = mcuRowBuffers[currentComponent][mcuRowLine][currentColumn];
				if (++currentComponent == componentCount)
				{
					currentComponent = 0;
					if (++currentColumn == width)
					{
						currentColumn = 0;
						currentRow++;
						mcuRowLine++;
						if (currentRow == height)
						{
							// After the last row, the end-of-image marker is read from the stream.
							ReadEndOfImage();
						}
					}
				}
			}
			return value;
		}

		/// <summary>Gets next pixel and stores it in the argument buffer.
		/// 
		/// </summary>
		/// <param name="buffer">Buffer to store an array of color channel values of the
		/// next pixel.
		/// </param>
		/// <param name="offset">Offset in the buffer at which to start storing component values.
		/// 
		/// </param>
		internal void  SaveComponent(byte[] buffer, int offset)
		{
			// Same cursor and refill rules as DisconnectForm, but writes all components of one
			// pixel at offset and then moves to the next column.
			if (currentRow >= height)
			{
				return ;
			}

			if (progressive || !allComponentsInScan)
			{
				for (int i = 0; i < componentCount; i++)
				{
					buffer[offset + i] = (byte) (imageBuffers[i][(currentRow * paddedWidth) + currentColumn]);
				}
				currentComponent = 0;
				if (++currentColumn == width)
				{
					currentColumn = 0;
					++currentRow;
				}
			}
			else
			{
				if (mcuRowLine >= mcuHeight)
				{
					if (!DecodeMcuRow())
					{
						currentRow = height;
						return ;
					}
					currentComponent = 0;
					currentColumn = 0;
					mcuRowLine = 0;
				}
				for (int i = 0; i < componentCount; i++)
				{
					buffer[offset + i] = (byte)(mcuRowBuffers[i][mcuRowLine][currentColumn]);
				}
				currentComponent = 0;
				if (++currentColumn == width)
				{
					currentColumn = 0;
					++currentRow;
					mcuRowLine++;
					if (currentRow == height)
					{
						ReadEndOfImage();
					}
				}
			}
		}

		/// <summary>
		/// Called at the start of each scan and after each restart marker: drops buffered bits,
		/// reloads the restart countdown, zeroes every component's DC predictor and clears any
		/// end-of-band run.
		/// </summary>
		private void  ResetDecoder()
		{
			bitsLeft = 0;
			restartsToGo = restartInterval;
			for (int i = 0; i < componentCount; i++)
				components[i].childWrapper = 0;
			endOfBandRun = 0;
		}

		/// <summary>
		/// Decodes one row of interleaved MCUs into mcuRowBuffers, upsampling subsampled components
		/// and converting colour in place. It returns false when a restart marker does not match or
		/// the entropy data fails.
		/// </summary>
		private bool DecodeMcuRow()
		{
			int[] block = new int[64];
			int[] coef = new int[64];
			int[] componentBuffer;
			int row;
			int i;
			
			// The variable row here is the horizontal pixel offset, advanced one MCU at a time
			// across the image width.
			for (row = 0; row < width; row += mcuWidth)
			{
				// When the countdown reaches 0, the next marker must be the expected restart
				// marker. The marker number wraps from 0xD7 back to 0xD0.
				if (restartInterval > 0 && restartsToGo == 0)
				{
					if (ReadMarker() != nextRestartMarker)
					{
						return false;
					}
					if (++nextRestartMarker == 0xD8)
					{
						nextRestartMarker = 0xD0;
					}
					ResetDecoder();
				}
				for (int i1 = 0; i1 < componentCount; i1++)
				{
					// scaleWidth and scaleHeight are the pixel area one 8x8 block covers; hRatio
					// and vRatio are the replication factors. Example in a 16x16 MCU: Y at 2x2
					// gives 8 and ratio 1, four blocks; Cb at 1x1 gives 16 and ratio 2, one block
					// whose samples each fill a 2x2 square.
					int h = components[i1].dataHeader;
					int v = components[i1].uriHeader;
					int scaleWidth = mcuWidth / h;
					int scaleHeight = mcuHeight / v;
					int hRatio = scaleWidth / 8;
					int vRatio = scaleHeight / 8;
					int j, k, temp, tempIndex;
					int middle;
					int column;
					int v8;
					for (v8 = 0; v8 < mcuHeight; v8 += scaleHeight)
					{
						for (int h8 = 0; h8 < mcuWidth; h8 += scaleWidth)
						{
							// Blocks are taken in the interleaved order inside the MCU, left to
							// right and then top to bottom per component. Each component's DC
							// predictor carries over between blocks.
							if (!DecodeBaselineBlock(dcTables[scan.uriHeader[i1]], acTables[scan.fontEnabled[i1]], ref components[i1].childWrapper, block))
							{
								return false;
							}
							InverseDct(quantTables[components[i1].fontEnabled], block, coef);
							// Unsubsampled blocks are copied row by row.
							if (hRatio == 1 && vRatio == 1)
							{
								for (i = 0,j = 0; i < 8; ++i,j+=8)
								{
									componentBuffer = mcuRowBuffers[i1][v8 + i];
									componentBuffer[row + h8 + 0] = coef[j + 0];
									componentBuffer[row + h8 + 1] = coef[j + 1];
									componentBuffer[row + h8 + 2] = coef[j + 2];
									componentBuffer[row + h8 + 3] = coef[j + 3];
									componentBuffer[row + h8 + 4] = coef[j + 4];
									componentBuffer[row + h8 + 5] = coef[j + 5];
									componentBuffer[row + h8 + 6] = coef[j + 6];
									componentBuffer[row + h8 + 7] = coef[j + 7];
								}
							}
							else if (hRatio == 2 && vRatio == 2)
							{
								// Fast path for 2x2 replication: each output sample is written to
								// two columns of two adjacent lines.
								for (i = 0,j = 0; i < 16; i+=2,j+=8)
								{
									componentBuffer = mcuRowBuffers[i1][v8 + i];
									int [] cBuffer = mcuRowBuffers[i1][v8 + i + 1];
									cBuffer[row + h8 + 0] = 
										cBuffer[row + h8 + 1] = 
										componentBuffer[row + h8 + 0] = 
										componentBuffer[row + h8 + 1] = coef[j + 0];
									cBuffer[row + h8 + 2] = 
										cBuffer[row + h8 + 3] = 
										componentBuffer[row + h8 + 2] = 
										componentBuffer[row + h8 + 3] = coef[j + 1];
									cBuffer[row + h8 + 4] = 
										cBuffer[row + h8 + 5] = 
										componentBuffer[row + h8 + 4] = 
										componentBuffer[row + h8 + 5] = coef[j + 2];
									cBuffer[row + h8 + 6] = 
										cBuffer[row + h8 + 7] = 
										componentBuffer[row + h8 + 6] = 
										componentBuffer[row + h8 + 7] =coef[j + 3];
									cBuffer[row + h8 + 8] = 
										cBuffer[row + h8 + 9] = 
										componentBuffer[row + h8 + 8] = 
										componentBuffer[row + h8 + 9] = coef[j + 4];
									cBuffer[row + h8 + 10] = 
										cBuffer[row + h8 + 11] = 
										componentBuffer[row + h8 + 10] = 
										componentBuffer[row + h8 + 11] = coef[j + 5];
									cBuffer[row + h8 + 12] = 
										cBuffer[row + h8 + 13] = 
										componentBuffer[row + h8 + 12] = 
										componentBuffer[row + h8 + 13] = coef[j + 6];
									cBuffer[row + h8 + 14] = 
										cBuffer[row + h8 + 15] = 
										componentBuffer[row + h8 + 14] = 
										componentBuffer[row + h8 + 15] = coef[j + 7];
								}
							}
							else
							{
								// General replication for other ratios, writing each coefficient
								// into a vRatio by hRatio rectangle.
								for (i = 0,j = 0, temp = 0; i < 8; ++i,temp += vRatio)
								{
									for (k = 0,tempIndex = 0; k < 8; ++k,tempIndex += hRatio,++j)
									{
										for (middle = 0; middle < vRatio; ++middle)
										{
											for (column = 0; column < hRatio; ++column)
											{
												mcuRowBuffers[i1][v8 + temp + middle][row + h8 + tempIndex + column] = coef[j];
											}
										}
									}
								}
							}
						}
					}
				}
				// One MCU has been consumed toward the restart interval.
				restartsToGo--;

				// Conversion runs per MCU, after all its components are decoded, because every
				// pixel needs Y, Cb and Cr together.
				if (colorTransform != 0)
				{
					if (componentCount == 3)
					{
						for (int v8 = 0; v8 < mcuHeight; v8++)
						{
							for (int h8 = 0; h8 < mcuWidth; h8++)
							{
								int y = mcuRowBuffers[0][v8][row + h8];
								int cb = mcuRowBuffers[1][v8][row + h8] - 128;
								int cr = mcuRowBuffers[2][v8][row + h8] - 128;

								// Adding 1 << 15 before the shift rounds. Example: y = 100 and cr
								// = 10 give (6553600 + 918810 + 32768) >> 16 = 114.
								int r = (y << 16) + CrToR * cr + (1 << 15) >> 16;
								mcuRowBuffers[0][v8][row + h8] = rangeLimit[RangeOffset + r];
								int g = (y << 16) + CbToG * cb + CrToG * cr + (1 << 15) >> 16;
								mcuRowBuffers[1][v8][row + h8] = rangeLimit[RangeOffset + g];
								int b = (y << 16) + CbToB * cb + (1 << 15) >> 16;
								mcuRowBuffers[2][v8][row + h8] = rangeLimit[RangeOffset + b];
							}
						}
					}
					else if (componentCount == 4)
					{
						for (int v8 = 0; v8 < mcuHeight; v8++)
						{
							for (int h8 = 0; h8 < mcuWidth; h8++)
							{
								int y = mcuRowBuffers[0][v8][row + h8];
								int cb = mcuRowBuffers[1][v8][row + h8] - 128;
								int cr = mcuRowBuffers[2][v8][row + h8] - 128;

								int r = (y << 16) + CrToR * cr + (1 << 15) >> 16;
								// With four components the converted channels are inverted; the
								// fourth component is left as decoded.
								mcuRowBuffers[0][v8][row + h8] = 255 - rangeLimit[RangeOffset + r];
								int g = (y << 16) + CbToG * cb + CrToG * cr + (1 << 15) >> 16;
								mcuRowBuffers[1][v8][row + h8] = 255 - rangeLimit[RangeOffset + g];
								int b = (y << 16) + CbToB * cb + (1 << 15) >> 16;
								mcuRowBuffers[2][v8][row + h8] = 255 - rangeLimit[RangeOffset + b];
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Decodes one scan into imageBuffers as quantized coefficients, through the baseline or
		/// progressive block decoder. Coefficients are read back before each block so progressive
		/// passes add to earlier results.
		/// </summary>
		private void  DecodeScan()
		{
			int[] coef = new int[64];

			int i, j, row, pos;
			int h, v;
			int v8, h8;
			int[] component;
			int scaleWidth, scaleHeight;

			// A single-component scan is not interleaved, so it steps by that component's own
			// block area rather than by the whole MCU.
			if (scan.dataHeader == 1)
			{
				for (i = 0; i < componentCount; ++i)
				{
					if (scan.pathDisposed[i])
						break;
				}
				scaleWidth = mcuWidth / components[i].dataHeader;
				scaleHeight = mcuHeight / components[i].uriHeader;
			}
			else
			{
				scaleWidth = mcuWidth;
				scaleHeight = mcuHeight;
			}

			// On the first failed block or mismatched restart marker the method returns and leaves
			// the rest of the scan undecoded. ChangeFile then looks for the next marker.
			for (v = 0; v < height; v += scaleHeight)
			{
				for (h = 0; h < width; h += scaleWidth)
				{
					// Restart handling matches DecodeMcuRow: expect the next 0xD0..0xD7 marker,
					// then reset the entropy state.
					if (restartInterval > 0 && restartsToGo == 0)
					{
						if (ReadMarker() != nextRestartMarker)
						{
							return ;
						}
						if (++nextRestartMarker == 0xD8)
							nextRestartMarker = 0xD0;
						ResetDecoder();
					}
					for (i = 0; i < componentCount; ++i)
					{
						if (scan.pathDisposed[i])
						{
							int blockWidth = mcuWidth / components[i].dataHeader;
							int blockHeight = mcuHeight / components[i].uriHeader;
							int vRatio = blockHeight / 8;
							// Only components flagged by the current scan header are decoded.
							for (v8 = 0; v8 < scaleHeight; v8 += blockHeight)
							{
								for (h8 = 0; h8 < scaleWidth; h8 += blockWidth)
								{
									component = imageBuffers[i];
									// Coefficients are stored in an 8x8 pattern at the block's
									// top-left: 8 consecutive columns, with rows vRatio lines
									// apart. TransformImage reads this same layout back.
									pos = (v + v8) * paddedWidth + (h + h8);
									for (row = 0, j = 0; row < 8; ++row, j += 8)
									{
										coef[j] = component[pos];
										coef[j + 1] = component[pos + 1];
										coef[j + 2] = component[pos + 2];
										coef[j + 3] = component[pos + 3];
										coef[j + 4] = component[pos + 4];
										coef[j + 5] = component[pos + 5];
										coef[j + 6] = component[pos + 6];
										coef[j + 7] = component[pos + 7];
										pos += paddedWidth * vRatio;
									}
									// The block is loaded first, so refinement scans update
									// existing coefficients instead of replacing them.
									if (progressive)
									{
										if (!DecodeProgressiveBlock(dcTables[scan.uriHeader[i]], acTables[scan.fontEnabled[i]], ref components[i].childWrapper, coef))
										{
											return ;
										}
									}
									else
									{
										if (!DecodeBaselineBlock(dcTables[scan.uriHeader[i]], acTables[scan.fontEnabled[i]], ref components[i].childWrapper, coef))
										{
											return ;
										}
									}
									// The updated coefficients go back to the same positions for
									// the next scan or for TransformImage.
									component = imageBuffers[i];
									pos = (v + v8) * paddedWidth + (h + h8);
									for (row = 0, j = 0; row < 8; ++row, j += 8)
									{
										component[pos] = coef[j];
										component[pos + 1] = coef[j + 1];
										component[pos + 2] = coef[j + 2];
										component[pos + 3] = coef[j + 3];
										component[pos + 4] = coef[j + 4];
										component[pos + 5] = coef[j + 5];
										component[pos + 6] = coef[j + 6];
										component[pos + 7] = coef[j + 7];
										pos += paddedWidth * vRatio;
									}
								}
							}
						}
					}
					// For a single-component scan each step is one block, so the restart count
					// runs per block here.
					restartsToGo--;
				}
			}
		}

		/// <summary>
		/// Decodes one sequential block: a Huffman-coded DC difference added to prevDC, then run
		/// and size coded AC values placed through zigZag. It returns false when a bit or Huffman
		/// read fails, using the 9999 sentinel.
		/// </summary>
		private bool DecodeBaselineBlock(BuilderDesigner dcTable, BuilderDesigner acTable, ref int prevDC, int[] coef)
		{
			int s;
			int r, t;
			int f;
			int j;
			int coefNum = 0;

			// The DC symbol is the bit length of the difference; length 0 means the difference is
			// 0.
			s = DecodeHuffman(dcTable);
			if (s == 9999)
				return false;
			if (s > 0)
			{
				r = ReceiveExtend(s);
				if (r == 9999)
					return false;
			}
			else
				r = 0;
			// The predictor is updated in place through ref, so the next block of the same
			// component continues from this DC value.
			coef[coefNum] = (prevDC = prevDC + r);

			// Coefficients not mentioned in the stream must be zero, so the whole AC range is
			// cleared first.
			for (coefNum = 1; coefNum < 64; ++coefNum)
				coef[coefNum] = 0;

			for (coefNum = 1; coefNum < 64; )
			{
				s = DecodeHuffman(acTable);
				t = 0;
				// Consecutive 0xF0 symbols each add 16 to the zero run; at most three are folded
				// in this way.
				while ((s == 0xf0) && (t<48))
				{
					t += 16;
					s = DecodeHuffman(acTable);
				}
				if (s == 9999)
					return false;
				// Symbol 0 ends the block; the remaining coefficients stay zero.
				if (s == 0)
					break;
				// High nibble is the zero run and low nibble is the bit length of the value.
				// Example: 0x32 skips three zeros and then reads a 2-bit value.
				t += s >> 4 & 0xf;
				f = s & 0xf;
				r = ReceiveExtend(f);
				if (r == 9999)
					return false;
				// A run reaching past index 63 drops the value instead of writing out of range.
				coefNum += t;
				if (coefNum < 64)
				{
					j = zigZag[coefNum++];
					coef[j] = r;
				}
			}
			return true;
		}

		/// <summary>
		/// Handles one block of a progressive scan: DC first or refinement when the start index is
		/// 0, then AC first or refinement within the spectral range. Values are shifted left by the
		/// successive-approximation position, and endOfBandRun is carried between blocks.
		/// </summary>
		private bool DecodeProgressiveBlock(BuilderDesigner dcTable, BuilderDesigner acTable, ref int prevDC, int[] coef)
		{
			int s;
			int r;
			int k;
			int run;
			int coefNum;

			// scan.childWrapper holds the spectral start and scan.variableHeader the spectral end,
			// as ReadScanHeader stored them.
			coefNum = scan.childWrapper;
			if (coefNum == 0)
			{
				// scan.firstColor of 0 marks a first DC pass that decodes a difference; otherwise
				// one refinement bit is added.
				if (scan.firstColor == 0)
				{
					s = DecodeHuffman(dcTable);
					if (s == 9999)
						return false;
					if (s > 0)
					{
						r = ReceiveExtend(s);
						if (r == 9999)
							return false;
					}
					else
						r = 0;
					// The decoded DC is shifted by the low bit position before being added to the
					// coefficient.
					coef[0] += ((prevDC = prevDC + r) << scan.syncObjectEnabled);
				}
				else
				{
					r = ReadBit();
					if (r == - 1)
						return false;
					coef[0] += (r << scan.syncObjectEnabled);
				}
				++coefNum;
			}
			// An end index of 0 means a DC-only scan, so there is nothing more in this block.
			if (scan.variableHeader == 0)
				return true;
			// Inside an end-of-band run, only correction bits for coefficients that are already
			// nonzero are read, one bit each.
			if (endOfBandRun > 0)
			{
				while (coefNum <= scan.variableHeader)
				{
					int j = zigZag[coefNum++];
					if (coef[j] != 0)
					{
						k = ReadBit();
						if (k == - 1)
							return false;
						if (k != 0)
							coef[j] += (1 << scan.syncObjectEnabled);
					}
				}
				endOfBandRun--;
				return true;
			}
			// Walks the spectral band until its end index, handling zero-run, end-of-band and
			// value symbols.
			while (coefNum <= scan.variableHeader)
			{
				s = DecodeHuffman(acTable);
				if (s == 9999)
					return false;
				// 0xF0 skips 16 zero-history coefficients and reads correction bits for nonzero
				// ones passed along the way.
				if (s == 0xf0)
				{
					int i = 0;
					while (i < 16)
					{
						int j = zigZag[coefNum++];
						if (coef[j] != 0)
						{
							k = ReadBit();
							if (k == - 1)
								return false;
							if (k != 0)
								coef[j] += (1 << scan.syncObjectEnabled);
						}
						else
							++i;
					}
				}
				else
				{
					// A low nibble of 0 starts an end-of-band run of 2^run plus run extra bits.
					// Example: 0x20 followed by bits 01 gives 4 + 1 = 5 blocks, this one included.
					if ((s & 0xf) == 0)
					{
						run = s >> 4;
						endOfBandRun = 0;
						for (int i = 0; i < run; ++i)
						{
							k = ReadBit();
							if (k == - 1)
								return false;
							endOfBandRun = (endOfBandRun << 1) | k;
						}
						// This block's remaining nonzero coefficients still get their correction
						// bits before the run counter is decremented.
						endOfBandRun += 1 << run;
						while (coefNum <= scan.variableHeader)
						{
							int j = zigZag[coefNum++];
							if (coef[j] != 0)
							{
								k = ReadBit();
								if (k == - 1)
									return false;
								if (k != 0)
									coef[j] += (1 << scan.syncObjectEnabled);
							}
						}
						endOfBandRun--;
						break;
					}
					else
					{
						// For a value symbol, run counts zero-history coefficients to skip,
						// refining any nonzero ones met on the way.
						run = s >> 4 & 0xf;
						r = ReceiveExtend(s & 0xf);
						if (r == 9999)
							return false;

						int i = 0;
						int j;
						// The loop stops on the (run + 1)th coefficient that is still zero, and
						// the new value goes there.
						do 
						{
							j = zigZag[coefNum++];
							while (coef[j] != 0)
							{
								k = ReadBit();
								if (k == - 1)
									return false;
								if (k != 0)
									coef[j] += (1 << scan.syncObjectEnabled);
								j = zigZag[coefNum++];
							}
						}
						while (++i <= run);
						coef[j] = r << scan.syncObjectEnabled;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// After all scans, converts each block of each component in imageBuffers from coefficients
		/// to samples, one MCU at a time. It upsamples in place and then applies the colour
		/// transform to the whole MCU.
		/// </summary>
		private void  TransformImage()
		{
			int[] block = new int[64];
			int[] coef = new int[64];

			int rowScaled, row;
			
			int i, k;
			short[] qtable;
			int v, h, v8;

			// Covers the padded area, so every block written by DecodeScan is transformed.
			for (rowScaled = 0; rowScaled < paddedHeight; rowScaled += mcuHeight)
			{
				for (row = 0; row < paddedWidth; row += mcuWidth)
				{
					for (int i1 = 0; i1 < componentCount; ++i1)
					{
						qtable = quantTables[components[i1].fontEnabled];
						int cw = components[i1].dataHeader;
						int ch = components[i1].uriHeader;
						int scaleWidth = mcuWidth / cw;
						int scaleHeight = mcuHeight / ch;
						int wRatio = scaleWidth / 8;
						int hRatio = scaleHeight / 8;

						int pos;
						for (v8 = 0; v8 < mcuHeight; v8 += scaleHeight)
						{
							for (int h8 = 0; h8 < mcuWidth; h8 += scaleWidth)
							{
								int[] componentBuffer = imageBuffers[i1];
								// Reads back the sparse coefficient layout from DecodeScan. Here
								// hRatio is the vertical line spacing, computed from scaleHeight.
								int position = (rowScaled + v8) * paddedWidth + (row + h8);
								for (v = 0, pos = 0; v < 8; ++v, pos += 8)
								{
									block[pos] = componentBuffer[position];
									block[pos + 1] = componentBuffer[position + 1];
									block[pos + 2] = componentBuffer[position + 2];
									block[pos + 3] = componentBuffer[position + 3];
									block[pos + 4] = componentBuffer[position + 4];
									block[pos + 5] = componentBuffer[position + 5];
									block[pos + 6] = componentBuffer[position + 6];
									block[pos + 7] = componentBuffer[position + 7];
									position += paddedWidth * hRatio;
								}

								// All 64 coefficients are in block before any output is written,
								// because the upsampled output overwrites the same positions.
								InverseDct(qtable, block, coef);

								componentBuffer = imageBuffers[i1];
								position = (rowScaled + v8) * paddedWidth + (row + h8);
								// Copy, 2x2 replication or general replication, as in
								// DecodeMcuRow; each sample is masked to its low 8 bits.
								if (wRatio == 1 && hRatio == 1)
								{
									for (v = 0, pos = 0; v < 8; ++v, pos += 8)
									{										
										componentBuffer[position] = coef[pos] & 0xFF;
										componentBuffer[position + 1] = coef[pos + 1]& 0xFF;
										componentBuffer[position + 2] = coef[pos + 2]& 0xFF;
										componentBuffer[position + 3] = coef[pos + 3]& 0xFF;
										componentBuffer[position + 4] = coef[pos + 4]& 0xFF;
										componentBuffer[position + 5] = coef[pos + 5]& 0xFF;
										componentBuffer[position + 6] = coef[pos + 6]& 0xFF;
										componentBuffer[position + 7] = coef[pos + 7]& 0xFF;
										position += paddedWidth;
									}
								}
								else if (wRatio == 2 && hRatio == 2)
								{
									int row2 = position + paddedWidth;
									for (v = 0, pos = 0; v < 16; v += 2, pos += 8)
									{
										componentBuffer[position] = componentBuffer[position + 1]=
											componentBuffer[row2] = componentBuffer[row2 + 1]= coef[pos + 0]& 0xFF;
										componentBuffer[position + 2] = componentBuffer[position + 3]=
											componentBuffer[row2 + 2] = componentBuffer[row2 + 3]= coef[pos + 1]& 0xFF;
										componentBuffer[position + 4] = componentBuffer[position + 5]=
											componentBuffer[row2 + 4] = componentBuffer[row2 + 5]= coef[pos + 2]& 0xFF;
										componentBuffer[position + 6] = componentBuffer[position + 7]=
											componentBuffer[row2 + 6] = componentBuffer[row2 + 7]= coef[pos + 3]& 0xFF;
										componentBuffer[position + 8] = componentBuffer[position + 9]=
											componentBuffer[row2 + 8] = componentBuffer[row2 + 9]= coef[pos + 4]& 0xFF;
										componentBuffer[position + 10] = componentBuffer[position + 11]=
											componentBuffer[row2 + 10] = componentBuffer[row2 + 11]= coef[pos + 5]& 0xFF;
										componentBuffer[position + 12] = componentBuffer[position + 13]=
											componentBuffer[row2 + 12] = componentBuffer[row2 + 13]= coef[pos + 6]& 0xFF;
										componentBuffer[position + 14] = componentBuffer[position + 15]=
											componentBuffer[row2 + 14] = componentBuffer[row2 + 15]= coef[pos + 7]& 0xFF;
										position += paddedWidth * 2;
										row2 += paddedWidth * 2;
									}
								}
								else
								{
									for (v = 0, pos = 0; v < 8; ++v)
									{
										for (h = 0; h < 8; ++h)
										{
											int tempPos = position + h * wRatio;
											for (i = 0; i < hRatio; ++i)
											{
												for (k = 0; k < wRatio; ++k)
												{
													componentBuffer[tempPos + k] = coef[pos]& 0xFF;
												}
												tempPos += paddedWidth;
											}
											pos++;
										}
										position += paddedWidth * hRatio;
									}
								}
							}
						}
					}
					// Same fixed-point conversion and CMYK-style inversion as the streaming path,
					// applied to this MCU's rectangle in the whole-image buffers.
					if (colorTransform != 0)
					{
						if (componentCount == 3)
						{
							for (v = 0; v < mcuHeight; v++)
							{
								int[] yComponent = imageBuffers[0];
								int yPos = (rowScaled + v) * paddedWidth + row;
								int[] cbComponent = imageBuffers[1];
								int cbPos = (rowScaled + v) * paddedWidth + row;
								int[] crComponent = imageBuffers[2];
								int crPos = (rowScaled + v) * paddedWidth + row;
								for (h = 0; h < mcuWidth; h++)
								{
									int y = yComponent[yPos];
									int cb = cbComponent[cbPos] - 128;
									int cr = crComponent[crPos] - 128;

									int r = (y << 16) + CrToR * cr + (1 << 15) >> 16;
									yComponent[yPos++] = rangeLimit[RangeOffset + r];
									int g = (y << 16) + CbToG * cb + CrToG * cr + (1 << 15) >> 16;
									cbComponent[cbPos++] = rangeLimit[RangeOffset + g];
									int b = (y << 16) + CbToB * cb + (1 << 15) >> 16;
									crComponent[crPos++] = rangeLimit[RangeOffset + b];
								}
							}
						}
						else if (componentCount == 4)
						{
							for (v = 0; v < mcuHeight; v++)
							{
								int[] yComponent = imageBuffers[0];
								int yPos = (rowScaled + v) * paddedWidth + row;
								int[] cbComponent = imageBuffers[1];
								int cbPos = (rowScaled + v) * paddedWidth + row;
								int[] crComponent = imageBuffers[2];
								int crPos = (rowScaled + v) * paddedWidth + row;
								for (h = 0; h < mcuWidth; h++)
								{
									int y = yComponent[yPos];
									int cb = cbComponent[cbPos] - 128;
									int cr = crComponent[crPos] - 128;

									int r = (y << 16) + CrToR * cr + (1 << 15) >> 16;
									yComponent[yPos++] = 255 - rangeLimit[RangeOffset + r];
									int g = (y << 16) + CbToG * cb + CrToG * cr + (1 << 15) >> 16;
									cbComponent[cbPos++] = 255 - rangeLimit[RangeOffset + g];
									int b = (y << 16) + CbToB * cb + (1 << 15) >> 16;
									crComponent[crPos++] = 255 - rangeLimit[RangeOffset + b];
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dequantizes inbuf in place, so the caller's coefficients are overwritten. It runs a
		/// fixed-point 8-point transform over rows and then columns, and writes clamped 0..255
		/// samples to outbuf.
		/// </summary>
		private void  InverseDct(short[] qtbl, int[] inbuf, int[] outbuf)
		{
			int rowTwo;
			int tmp0, tmp1, tmp2, tmp3;
			int tmp10, tmp11, tmp12, tmp13;
			int z1;
			int temp;

			// Both arrays are in natural order, so dequantizing is an element-wise product.
			for (int i = 0; i < 64; i++)
				inbuf[i] *= qtbl[i];
			
			// First pass: one row of 8 per step. Each butterfly stage halves its sums with
			// rounding (+1 >> 1), which keeps intermediate values bounded.
			for (int i = 0; i < 64; i += 8)
			{
				/* Due to quantization, we will usually find that many of the input
				* coefficients are zero, especially the AC terms.  We can exploit this
				* by short-circuiting the IDCT calculation for any column in which all
				* the AC terms are zero.  In that case each output is equal to the
				* DC coefficient (with scale factor as needed).
				* With typical images and quantization tables, half or more of the
				* column DCT calculations can be simplified this way.
				*/
				
				if (inbuf[i + 1] == 0 && inbuf[i + 2] == 0 && inbuf[i + 3] == 0 && inbuf[i + 4] == 0 && inbuf[i + 5] == 0 && inbuf[i + 6] == 0 && inbuf[i + 7] == 0)
				{
					/* AC terms all zero */
					
					temp = (Sqrt2 * inbuf[i] + 512) >> 10;
					
					inbuf[i] = temp;
					inbuf[i + 1] = temp;
					inbuf[i + 2] = temp;
					inbuf[i + 3] = temp;
					inbuf[i + 4] = temp;
					inbuf[i + 5] = temp;
					inbuf[i + 6] = temp;
					inbuf[i + 7] = temp;
				}
				else
				{
					/* Even part */
					
					tmp0 = (Sqrt2 * inbuf[i]+128) >> 8;
					tmp1 = (Sqrt2 * inbuf[i + 4]+128) >> 8;
					
					tmp2 = inbuf[i + 2];
					tmp3 = inbuf[i + 6];
					
					z1 = (HalfSqrt2 * (inbuf[i + 1] - inbuf[i + 7]) + 128) >> 8;
					tmp13 = (HalfSqrt2 * (inbuf[i + 1] + inbuf[i + 7]) + 128) >> 8;
					
					tmp11 = inbuf[i + 3] << 4;
					tmp12 = inbuf[i + 5] << 4;
					
					tmp10 = tmp0 - tmp1 + 1 >> 1;
					tmp0 = tmp0 + tmp1 + 1 >> 1;
					tmp1 = tmp10;
					
					tmp10 = (tmp2*Cos2 + tmp3*Sin2 + (1 << 7)) >> 8;
					tmp2 = (tmp2 * Sin2 - tmp3 * Cos2 + (1 << 7)) >> 8;
					tmp3 = tmp10;
					
					tmp10 = z1 - tmp12 + 1 >> 1;
					z1 = z1 + tmp12 + 1 >> 1;
					tmp12 = tmp10;
					
					tmp10 = tmp13 + tmp11 + 1 >> 1;
					tmp11 = tmp13 - tmp11 + 1 >> 1;
					tmp13 = tmp10;
					
					tmp10 = tmp0 - tmp3 + 1 >> 1;
					tmp0 = tmp0 + tmp3 + 1 >> 1;
					tmp3 = tmp10;
					
					tmp10 = tmp1 - tmp2 + 1 >> 1;
					tmp1 = tmp1 + tmp2 + 1 >> 1;
					tmp2 = tmp10;
					
					tmp10 = (z1 * Sin3 + tmp13 * Cos3 + (1 << 11)) >> 12;
					z1 = (z1 * Cos3 - tmp13 * Sin3 + (1 << 11)) >> 12;
					tmp13 = tmp10;
					
					tmp10 = (tmp11*Sin1 + tmp12*Cos1 + (1 << 11)) >> 12;
					tmp11 = (tmp11*Cos1 - tmp12*Sin1 + (1 << 11)) >> 12;
					tmp12 = tmp10;
					
					/* Final output stage: inputs are tmp0..tmp3, tmp10..tmp13 */
					
					inbuf[i] = tmp0 + tmp13;
					inbuf[i + 7] = tmp0 - tmp13;
					
					inbuf[i + 1] = tmp1 + tmp12;
					inbuf[i + 6] = tmp1 - tmp12;
					
					inbuf[i + 2] = tmp2 + tmp11;
					inbuf[i + 5] = tmp2 - tmp11;
					
					inbuf[i + 3] = tmp3 + z1;
					inbuf[i + 4] = tmp3 - z1;
				}
			}
			
			// Second pass over the 8 columns, elements 8 apart, with larger shifts to remove the
			// remaining fixed-point scale.
			for (int i = 0; i < 8; i++)
			{
				if (inbuf[i + 8] == 0 && inbuf[i + 16] == 0 && inbuf[i + 24] == 0 && inbuf[i + 32] == 0 && inbuf[i + 40] == 0 && inbuf[i + 48] == 0 && inbuf[i + 56] == 0)
				{
					/* AC terms all zero */
					
					temp = (Sqrt2 * inbuf[i] + 8192) >> 14;
					
					inbuf[i] = temp;
					inbuf[i + 8] = temp;
					inbuf[i + 16] = temp;
					inbuf[i + 24] = temp;
					inbuf[i + 32] = temp;
					inbuf[i + 40] = temp;
					inbuf[i + 48] = temp;
					inbuf[i + 56] = temp;
				}
				else
				{
					/* Even part */
					
					tmp0 = (Sqrt2 * inbuf[i] + 2048) >> 12;
					tmp1 = (Sqrt2 * inbuf[i + 32]+2048) >> 12;
					
					tmp2 = inbuf[i + 16];
					tmp3 = inbuf[i + 48];
					
					z1 = (HalfSqrt2 * (inbuf[i + 8] - inbuf[i + 56]) + 2048) >> 12;
					tmp13 = (HalfSqrt2 * (inbuf[i + 8] + inbuf[i + 56]) + 2048) >> 12;
					
					tmp11 = inbuf[i + 24];
					tmp12 = inbuf[i + 40];
					
					tmp10 = tmp0 - tmp1 + 1 >> 1;
					tmp0 = tmp0 + tmp1 + 1 >> 1;
					tmp1 = tmp10;
					
					tmp10 = (tmp2*Cos2 + tmp3*Sin2 + (1 << 11)) >> 12;
					tmp2 = (tmp2 * Sin2 - tmp3 * Cos2 + (1 << 11)) >> 12;
					tmp3 = tmp10;
					
					tmp10 = z1 - tmp12 + 1 >> 1;
					z1 = z1 + tmp12 + 1 >> 1;
					tmp12 = tmp10;
					
					tmp10 = tmp13 + tmp11 + 1 >> 1;
					tmp11 = tmp13 - tmp11 + 1 >> 1;
					tmp13 = tmp10;
					
					tmp10 = tmp0 - tmp3 + 1 >> 1;
					tmp0 = tmp0 + tmp3 + 1 >> 1;
					tmp3 = tmp10;
					
					tmp10 = tmp1 - tmp2 + 1 >> 1;
					tmp1 = tmp1 + tmp2 + 1 >> 1;
					tmp2 = tmp10;
					
					tmp10 = (z1 * Sin3 + tmp13 * Cos3 + (1 << 11)) >> 12;
					z1 = (z1 * Cos3 - tmp13 * Sin3 + (1 << 11)) >> 12;
					tmp13 = tmp10;
					
					tmp10 = (tmp11*Sin1 + tmp12*Cos1 + (1 << 11)) >> 12;
					tmp11 = (tmp11*Cos1 - tmp12*Sin1 + (1 << 11)) >> 12;
					tmp12 = tmp10;
					
					/* Final output stage: inputs are tmp0..tmp3, tmp10..tmp13 */
					
					inbuf[i] = tmp0 + tmp13;
					inbuf[i + 56] = tmp0 - tmp13;
					
					inbuf[i + 8] = tmp1 + tmp12;
					inbuf[i + 48] = tmp1 - tmp12;
					
					inbuf[i + 16] = tmp2 + tmp11;
					inbuf[i + 40] = tmp2 - tmp11;
					
					inbuf[i + 24] = tmp3 + z1;
					inbuf[i + 32] = tmp3 - z1;
				}
			}
			
			/* Scale and descale to 0-255 range for output in buffer */
			
			for (int i = 0; i < 64; i++)
			{
				// Rounds away 4 fractional bits. The 384 combines RangeOffset 256 with the +128
				// level shift, so 0 maps to sample 128. An index outside the table leaves
				// outbuf[i] unchanged.
				rowTwo = 384 + ((inbuf[i] + 8) >> 4);
				if (rowTwo >= 0 && rowTwo < rangeLimit.Length)
					outbuf[i] = rangeLimit[rowTwo];
			}
		}

		/// <summary>
		/// Canonical Huffman decode, reading one bit at a time for up to 16 bits. It returns the
		/// symbol, or 9999 when input ends or no code matches.
		/// </summary>
		private int DecodeHuffman(BuilderDesigner ht)
		{
			short i = 0;
			int j;
			int l = 0;
			do 
			{
				if ((j = ReadBit()) == - 1)
					return 9999;
				i = (short)((i << 1) + j);
				l++;
				// dataHeader[l] is the first code of length l, uriHeader[l] the number of codes of
				// that length, and pathDisposed[l] the index of their first symbol. A code matches
				// when its offset from the first code is below the count.
				if (i - ht.dataHeader[l] < ht.uriHeader[l])
				{
					i = (short)(i - ht.dataHeader[l]);
					return ht.fontEnabled[ht.pathDisposed[l] + i];
				}
			}
			while (l < 16);
			return 9999;
		}

		/// <summary>
		/// Reads i raw bits as a JPEG magnitude value. Values below 2^(i-1) are negative, obtained
		/// by subtracting 2^i - 1.
		/// </summary>
		private int ReceiveExtend(int i)
		{
			int j1 = 0;
			for (int i1 = 0; i1 < i; i1++)
			{
				int j;
				if ((j = ReadBit()) == - 1)
					return 9999;
				j1 = (j1 << 1) + j;
			}
			// Example: i = 3 and bits 010 give 2, which is below 4, so 2 - 7 = -5; bits 101 stay
			// 5.
			if (j1 < 1 << i - 1)
				j1 -= (1 << i) - 1;
			return j1;
		}

		/// <summary>
		/// Returns the next entropy-coded bit, most significant first, or -1 at end of stream or on
		/// a marker.
		/// </summary>
		private int ReadBit()
		{
			if (bitsLeft == 0)
			{
				int j;
				if ((j = ReadByte()) == - 1)
					return - 1;
				// A 0xFF byte must be followed by 0, a stuffed zero byte, after any fill 0xFF
				// bytes. Any other byte is a marker, so -1 is returned.
				if (j == 0xff)
				{
					int stuffed;
					do 
					{
						stuffed = ReadByte();
					}
					while (stuffed == 0xff);
					if (stuffed != 0)
						return - 1;
				}
				bitBuffer = j;
				bitsLeft = 8;
			}
			// bitsLeft = 8 selects bit 7 first, then bit 6, and so on.
			int bit = bitBuffer >> bitsLeft - 1 & 1;
			bitsLeft--;
			return bit;
		}

		/// <summary>
		/// Reads segments until a scan header is read (true), or until end of image, end of stream,
		/// an unsupported marker or a failed segment (false). Frame, table, restart, JFIF, Exif and
		/// Adobe segments update the decoder state on the way.
		/// </summary>
		internal bool ListToolbox()
		{
			int marker1, len;
			
			marker1 = 0;
			
			bool moreData = false;

			while (!moreData)
			{
				marker1 = ReadMarker();
				// ReadMarker returns -1 at end of stream, which reaches the final else branch
				// below and ends parsing.
				if (marker1 > 0xC4)
				{
					switch (marker1)
					{
						
						case 0xD8: 
							break;
						
						case 0xD9: 
							return false;
						
						case 0xDA: 
							if (! ReadScanHeader())
								return false;
							moreData = true;
							break;
						
						case 0xDB: 
							if (! ReadQuantizationTables())
								return false;
							break;
						
						case 0xDD: 
							if (!ReadRestartInterval())
								return false;
							break;
						
						case 0xE0: 
							if (! ReadJfifSegment())
								return false;
							break;
						
						case 0xE1: 
							ReadExifSegment();
							break;
						
						case 0xEE: 
							if (!ReadAdobeSegment())
								return false;
							break;
						
						// Other markers from 0xE0 upward are skipped using their length field.
						// Remaining unhandled markers above 0xC4, such as other frame types, stop
						// parsing.
						default: 
							if (marker1 >= 0xE0)
							{
								len = ReadUInt16() - 2;
								for (int i = 0; i < len; i++)
									ReadByte();
							}
							else
							{
								return false;
							}
							break;
						
					}
				}
				else
				{
					// 0xC0 and 0xC1 share the sequential parser; 0xC3 and lower values other than
					// those listed are rejected.
					if (marker1 == 0xC0 || marker1 == 0xC1)
					{
						if (! ReadBaselineFrame())
							return false;
					}
					else if (marker1 == 0xC2)
					{
						if (! ReadProgressiveFrame())
							return false;
					}
					else if (marker1 == 0xC4)
					{
						if (! ReadHuffmanTables())
							return false;
					}
					else
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Reads a sequential frame header: sample precision, which must be 8, then height, width,
		/// and 1 to 4 component entries.
		/// </summary>
		private bool ReadBaselineFrame()
		{
			int i;
			
			// The segment length is read and not used; the fields are read by fixed layout.
			ReadUInt16();
			int b = ReadByte();
			height = ReadUInt16();
			width = ReadUInt16();
			componentCount = ReadByte();
			
			if (componentCount <= 0 || componentCount > 4)
			{
				componentCount = 0;
				return false;
			}
			
			if (b != 8)
			{
				return false;
			}
			
			for (i = 0; i < componentCount; ++i)
			{
				components[i] = new DirectoryStack();
				components[i].pathDisposed = ReadByte();
				int td = ReadByte();
				// The high nibble is the horizontal sampling factor and the low nibble the
				// vertical one.
				components[i].dataHeader = (td >> 4) & 0xF;
				components[i].uriHeader = td & 0xF;
				components[i].fontEnabled = ReadByte();
			}
			
			progressive = false;
			return true;
		}

		/// <summary>
		/// Same layout and checks as ReadBaselineFrame; only the progressive flag differs.
		/// </summary>
		private bool ReadProgressiveFrame()
		{
			int i;
			ReadUInt16();
			
			int a = ReadByte();
			
			height = ReadUInt16();
			width = ReadUInt16();
			
			componentCount = ReadByte();   // no. of components in frame
			
			
			if (componentCount <= 0 || componentCount > 4)
			{
				componentCount = 0;
				return false;
			}
			
			if (a != 8)
			{
				return false;
			}
			
			for (i = 0; i < componentCount; ++i)
			{
				components[i] = new DirectoryStack();
				components[i].pathDisposed = ReadByte();
				int td = ReadByte();
				components[i].dataHeader = td >> 4 & 0xf;
				components[i].uriHeader = td & 0xf;
				components[i].fontEnabled = ReadByte();
			}
			
			progressive = true;
			return true;
		}

		/// <summary>
		/// Reads a scan header, marks which frame components it contains with their DC and AC table
		/// indices, and stores the spectral range and successive-approximation nibbles.
		/// </summary>
		private bool ReadScanHeader()
		{
			int len;
			int m, c, i, j;

			len = ReadUInt16() - 2;
			scan.dataHeader = ReadByte();
			
			if (scan.dataHeader <= 0 || scan.dataHeader > 4)
			{
				scan.dataHeader = 0;
				return false;
			}
			
			len--;
			
			// After the count byte, the remaining length must be two bytes per component plus
			// three trailing bytes.
			if (len != (scan.dataHeader * 2 + 3))
			{
				return false;
			}
			
			// Equal counts select the interleaved streaming path in ChangeFile when the frame is
			// not progressive.
			allComponentsInScan = scan.dataHeader == componentCount;
			
			for (i = 0; i < componentCount; ++i)
			{
				scan.pathDisposed[i] = false;
			}
			
			for (j = 0; j < scan.dataHeader; ++j)
			{
				c = ReadByte();
				// Fast path when the scan lists components in frame order; otherwise the
				// identifier is searched, and an unknown identifier rejects the scan.
				if (c == components[j].pathDisposed)
				{
					i = j;
				}
				else
				{
					for (i = 0; i < componentCount; ++i)
					{
						if (c == components[i].pathDisposed)
							break;
					}
					if (i == componentCount)
						return false;
				}
				scan.pathDisposed[i] = true;
				
				m = ReadByte(); /* Huffman tables for a scan*/
				scan.uriHeader[i] = (m >> 4) & 0xF; /* DC Entropy coding table */
				scan.fontEnabled[i] = m & 0xF; /* AC Entropy coding table */
			}
			// Spectral start and end, then high and low successive-approximation positions, as
			// DecodeProgressiveBlock uses them.
			scan.childWrapper = ReadByte();
			scan.variableHeader = ReadByte();
			m = ReadByte(); /* Successive approximation bit pos */
			scan.firstColor = (m >> 4) & 0xF;
			scan.syncObjectEnabled = m & 0xF;
			return true;
		}

		/// <summary>
		/// Reads one or more quantization tables from a 0xDB segment. Precision 0 entries are one
		/// byte and precision 1 entries are two; other precisions or table indices 4 and up fail.
		/// </summary>
		private bool ReadQuantizationTables()
		{
			int len = ReadUInt16() - 2;
			
			while (len > 0)
			{
				int i;
				int qi = ReadByte();
				int tq = (qi & 0xF0) >> 4;
				qi &= 0xF;
				
				if (tq > 1 || qi >= 4)
					return false;
				
				// The count grows only when a table index equals the current count.
				if (qi == quantTableCount)
					quantTableCount = qi + 1;
				
				// Entries arrive in zigzag order and are stored in natural order.
				for (i = 0; i < 64; ++i)
				{
					if (tq != 0)
						quantTables[qi][zigZag[i]] = (short)ReadUInt16();
					else
						quantTables[qi][zigZag[i]] = (short) (ReadByte());
				}
				// 1 index byte plus 64 entries of 1 or 2 bytes each.
				if (tq != 0)
					len -= 129;
				else
					len -= 65;
			}
			
			return true;
		}

		/// <summary>
		/// Reads one or more Huffman tables from a 0xC4 segment into the four DC or four AC slots.
		/// It builds the first-code, count and first-symbol arrays that DecodeHuffman uses.
		/// </summary>
		private bool ReadHuffmanTables()
		{
			BuilderDesigner ht;
			int len, i;
			int count;
			len = ReadUInt16() - 2;
			
			while (len > 0)
			{
				int ti = ReadByte();
				len--;
				
				if ((ti & 0xF) >= 4)
					return false;
				// Bit 0x10 of the class and index byte selects an AC table; otherwise a DC table.
				if ((ti & 0x10) != 0)
				{
					ti = ti & 0xF;
					if (ti >= acTableCount)
						acTableCount = ti + 1;
					ht = acTables[ti];
				}
				else
				{
					ti = ti & 0xF;
					if (ti >= dcTableCount)
						dcTableCount = ti + 1;
					ht = dcTables[ti];
				}
				short code = 0;
				count = 0;

				// Canonical code assignment: each length's first code follows the previous
				// length's codes, doubled. Example: counts 0 and 2 for lengths 1 and 2 give codes
				// 00 and 01, and length 3 starts at 4.
				for (i = 1; i <= 16; i++)
				{
					int li = ReadByte();
					ht.pathDisposed[i] = count;
					ht.dataHeader[i] = code;
					ht.uriHeader[i] = (short)li;
					count += li;
					
					code = (short)((code + li) << 1);
				}
				len -= 16;
				
				for (i = 0; i < count; i++)
				{
					ht.fontEnabled[i] = ReadByte();
				}
				len -= count;
			}
			return true;
		}

		/// <summary>
		/// The segment length must be 4; the next two bytes become the restart interval.
		/// </summary>
		private bool ReadRestartInterval()
		{
			if (ReadUInt16() != 4)
				return false;
			restartInterval = ReadUInt16();
			return true;
		}

		/// <summary>
		/// Reads a 0xE0 segment and sets isJfif when its first five bytes are the JFIF identifier.
		/// The rest of the segment is skipped.
		/// </summary>
		private bool ReadJfifSegment()
		{
			int length, i;
			char[] text = new char[5];
			length = ReadUInt16();
			length -= 2;
			if (length >= 5)
			{
				for (i = 0; i < 5; i++)
				{
					int udata;
					if ((udata = ReadByte()) == - 1)
						return false;
					text[i] = (char) udata;
				}
				length -= 5;
				if (text[0] == 'J' && text[1] == 'F' && text[2] == 'I' && text[3] == 'F' && text[4] == '\u0000')
				{
					isJfif = true;
				}
			}
			
			while (length > 0)
			{
				if (ReadByte() == - 1)
					return false;
				--length;
			}
			return true;
		}

		/// <summary>
		/// Reads a 0xEE segment of at least 14 bytes. If its first 12 bytes contain "Adobe", the
		/// twelfth byte becomes colorTransform and the rest is skipped; otherwise parsing fails.
		/// </summary>
		private bool ReadAdobeSegment()
		{
			int length, i;
			char[] buffer = new char[12];
			
			length = ReadUInt16();
			if (length < 14)
				return false;
			
			for (i = 0; i < 12; i++)
			{
				int udata;
				if ((udata = ReadByte()) == - 1)
					return false;
				buffer[i] = (char) udata;
			}
			System.String str = new System.String(buffer);
			
			if (str.IndexOf("Adobe") == - 1)
			{
				return false;
			}
			// Any nonzero value here later enables the YCbCr conversion in the decode paths.
			colorTransform = (int) buffer[11];
			isAdobe = true;
			
			// length counts its own two bytes plus the 12 already read, so skipping starts at 14.
			for (i = 14; i < length; i++)
			{
				if (ReadByte() == - 1)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Reads a 0xE1 segment into memory and, when it starts with "Exif" and two zero bytes,
		/// parses the rest with ContextScope. Any mismatch just returns.
		/// </summary>
		private void ReadExifSegment()
		{
			byte[] buf = new byte[64];
			byte[] tiff;
			System.IO.MemoryStream tiffStream;
			int length = GARSALIX.Components.PDF4NET.Services.PDFNumberReader.ReadUShort(input, buf) - 2;
			tiff = new byte[length];
			input.Read(tiff, 0, tiff.Length);
			tiffStream = new System.IO.MemoryStream(tiff);
			System.IO.Stream aa = tiffStream;

			aa.Read(buf, 0, 4);
			if (! (buf[0] == ('E' & 0xFF) && buf[1] == ('x' & 0xFF) && buf[2] == ('i' & 0xFF) && buf[3] == ('f' & 0xFF)))
			{
				return ;
			}
			if (GARSALIX.Components.PDF4NET.Services.PDFNumberReader.ReadUShort(aa, buf) != 0)
			{
				return ;
			}
			
			long startpos = aa.Position;
			ContextScope tiffReader = new ContextScope();
			tiffReader.DetachIcon(aa, startpos, false, false);
			NodeConverter orientationField;
			
			// The value under StreamInfo.handlerDisposed in the first PrintReference entry, if
			// present, becomes orientation, which ReducePane returns; it otherwise stays 1.
			if (tiffReader.PrintReference[0].ConnectCommand.TryGetValue(StreamInfo.handlerDisposed, out orientationField))
			{
				orientation = (int) orientationField.ViewSelection;
			}
		}

		/// <summary>
		/// Expects the end-of-image marker; the result is not used by the pixel readers.
		/// </summary>
		private bool ReadEndOfImage()
		{
			int marker;
			marker = ReadMarker();
			if (marker != 0xD9)
				return false;
			return true;
		}

		/// <summary>
		/// Skips bytes up to a 0xFF, skips fill 0xFF bytes, and repeats when the following byte is
		/// 0, a stuffed byte. At end of stream it returns -1.
		/// </summary>
		private int ReadMarker()
		{
			int marker;
			do 
			{
				while ((marker = ReadByte()) != 0xff)
				{
					if (marker == - 1)
						break;
				}
				do 
				{
					marker = ReadByte();
				}
				while (marker == 0xff);
			}
			while (marker == 0);
			return marker;
		}

		/// <summary>
		/// Big-endian 16-bit read; -1 if either byte is missing.
		/// </summary>
		private int ReadUInt16()
		{
			int data1 = ReadByte();
			if (data1 == - 1)
				return - 1;
			int data2 = ReadByte();
			if (data2 == - 1)
				return - 1;
			return (data1 << 8) + data2;
		}

		/// <summary>
		/// Returns the byte value 0..255, or -1 at end of stream.
		/// </summary>
		private int ReadByte()
		{
			return input.ReadByte();
		}
	}
}
