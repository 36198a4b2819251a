/*
 * Draws a Data Matrix symbol through syncObjectToken. SelectEncoding picks an encoder, and the
 * data from GetData becomes codewords. FindSymbolSize picks a row of symbolSizes that can hold
 * them. AddErrorCorrection pads the codewords and appends Reed-Solomon bytes, interleaving them
 * when the row has more than one block. Render draws each region's border modules, then the data
 * modules in the layout from DataMatrixPlacement. GetActualWidth, GetActualHeight and Render each
 * re-encode the data and repeat the size lookup, so they agree only while data and settings stay
 * unchanged between calls.
 */
using System;
using GARSALIX.Components.PDF4NET.NetStandard;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFDataMatrixBarcode : PDF2DBarcode
	{
		private const int filterID = 301;
		private DataMatrixBarcodeSize barcodeSize;

		private DataMatrixEncoding dataEncoding;

		/// <summary>
		/// Order matters: Auto takes the first row whose CleanProject is at least the codeword
		/// count, and a fixed BarcodeSize indexes this array by its integer value. The 24 square
		/// rows come before the 6 rectangular ones, so Auto picks a rectangular row only when no
		/// square row before it fits.
		/// </summary>
		private static MemorySet[] symbolSizes = new MemorySet[]
		{
			new MemorySet(10, 10, 1, 1, 3, 5, 1, 3),
			new MemorySet(12, 12, 1, 1, 5, 7, 1, 5),
			new MemorySet(14, 14, 1, 1, 8, 10, 1, 8),
			new MemorySet(16, 16, 1, 1, 12, 12, 1, 12),
			new MemorySet(18, 18, 1, 1, 18, 14, 1, 18),
			new MemorySet(20, 20, 1, 1, 22, 18, 1, 22),
			new MemorySet(22, 22, 1, 1, 30, 20, 1, 30),
			new MemorySet(24, 24, 1, 1, 36, 24, 1, 32),
			new MemorySet(26, 26, 1, 1, 44, 28, 1, 44),
			new MemorySet(32, 32, 2, 2, 62, 36, 1, 62),
			new MemorySet(36, 36, 2, 2, 86, 42, 1, 86),
			new MemorySet(40, 40, 2, 2, 114, 48, 1, 114),
			new MemorySet(44, 44, 2, 2, 144, 56, 1, 144),
			new MemorySet(48, 48, 2, 2, 174, 68, 1, 174),
			new MemorySet(52, 52, 2, 2, 204, 84, 2, 102),
			new MemorySet(64, 64, 4, 4, 280, 112, 2, 140),
			new MemorySet(72, 72, 4, 4, 368, 144, 4, 92),
			new MemorySet(80, 80, 4, 4, 456, 192, 4, 114),
			new MemorySet(88, 88, 4, 4, 576, 224, 4, 144),
			new MemorySet(96, 96, 4, 4, 696, 272, 4, 174),
			new MemorySet(104, 104, 4, 4, 816, 336, 6, 136),
			new MemorySet(120, 120, 6, 6, 1050, 408, 6, 175),
			new MemorySet(132, 132, 6, 6, 1304, 496, 8, 163),
			new MemorySet(144, 144, 6, 6, 1558, 620, 10, 156),
			new MemorySet(8, 18, 1, 1, 5, 7, 1, 5),
			new MemorySet(8, 32, 2, 1, 10, 11, 1, 10),
			new MemorySet(12, 26, 1, 1, 16, 14, 1, 16),
			new MemorySet(12, 36, 2, 1, 22, 18, 1, 22),
			new MemorySet(16, 36, 2, 1, 32, 24, 1, 32),
			new MemorySet(16, 48, 2, 1, 49, 28, 1, 49)
		};

		public DataMatrixBarcodeSize BarcodeSize
		{
			get
			{
				return this.barcodeSize;
			}
			set
			{
				this.barcodeSize = value;
			}
		}
		public DataMatrixEncoding DataEncoding
		{
			get
			{
				return this.dataEncoding;
			}
			set
			{
				this.dataEncoding = value;
			}
		}
		public PDFDataMatrixBarcode()
		{
			// Automatic encoding selection runs only after DataEncoding is set to None, since the
			// default here is ASCII.
			this.barcodeSize = DataMatrixBarcodeSize.Auto;
			this.dataEncoding = DataMatrixEncoding.ASCII;
			base.QuietZones.Left = (this.QuietZones.Right = (this.QuietZones.Top = (this.QuietZones.Bottom = 1.0)));
		}
		protected override double GetActualWidth()
		{
			// Stays 0 when the encoded data fits no symbol size, so callers get a zero width
			// instead of an exception.
			double result = 0.0;
			byte[] codewords = this.EncodeData();
			MemorySet symbolSize = this.FindSymbolSize(codewords);
			if (symbolSize != null)
			{
				// If ConnectQueue is 10, RebuildMenuItem and JoinNetwork are 1 each and xDimension
				// is 2, the width is (10 + 1 + 1) * 2 = 24.
				result = symbolSize.ConnectQueue * this.xDimension + (double)(this.RebuildMenuItem + this.JoinNetwork) * this.xDimension;
			}
			return result;
		}
		protected override double GetActualHeight()
		{
			double result = 0.0;
			byte[] codewords = this.EncodeData();
			MemorySet symbolSize = this.FindSymbolSize(codewords);
			if (symbolSize != null)
			{
				// Built like the width from AddProcess, ExitMethod and ProcessAction, and likewise
				// 0 when nothing fits.
				result = symbolSize.AddProcess * this.xDimension + (double)(this.ExitMethod + this.ProcessAction) * this.xDimension;
			}
			return result;
		}
		/// <summary>
		/// Adds a position-dependent value from 1 to 253 and subtracts 254 when the sum passes 254.
		/// For example, position 4 gives 149 * 5 = 745, 745 % 253 = 239, plus 1 is 240, and 129 +
		/// 240 = 369 wraps to 115.
		/// </summary>
		public byte Randomize253State(int padCodeword, int position)
		{
			// Adding 1 makes the formula count positions from 1, while callers pass 0-based
			// indexes.
			int pseudoRandom = 149 * (position + 1) % 253 + 1;
			int value = padCodeword + pseudoRandom;
			if (value <= 254)
			{
				return (byte)value;
			}
			return (byte)(value - 254);
		}
		private DataMatrixEncoding SelectEncoding()
		{
			DataMatrixEncoding encoding = DataMatrixEncoding.ASCII;
			// None means choose automatically; any other value is used as given.
			if (this.dataEncoding != DataMatrixEncoding.None)
			{
				encoding = this.dataEncoding;
			}
			else
			{
				// Data made only of bytes 48 to 57 selects Numeric, and more than three bytes
				// above 127 selects Base256; anything else is ASCII. Empty data counts as all
				// digits and gets Numeric.
				bool isNumeric = true;
				bool useBase256 = false;
				int extendedCount = 0;
				byte[] data = this.GetData();
				for (int i = 0; i < data.Length; i++)
				{
					if (data[i] < 48 || data[i] > 57)
					{
						isNumeric = false;
					}
					if (data[i] > 127)
					{
						extendedCount++;
						if (extendedCount > 3)
						{
							useBase256 = true;
							// Stopping here leaves the choice unchanged, because a byte above 127
							// has already cleared isNumeric.
							break;
						}
					}
				}
				if (isNumeric)
				{
					encoding = DataMatrixEncoding.Numeric;
				}
				else if (useBase256)
				{
					encoding = DataMatrixEncoding.Base256;
				}
				else
				{
					encoding = DataMatrixEncoding.ASCII;
				}
			}
			return encoding;
		}
		private DataMatrixEncoder CreateEncoder(DataMatrixEncoding encoding)
		{
			DataMatrixEncoder result;
			// Only Base256 and Numeric get their own encoders; every other value falls back to
			// ASCII.
			if (encoding != DataMatrixEncoding.Base256)
			{
				if (encoding != DataMatrixEncoding.Numeric)
				{
					result = new DataMatrixAsciiEncoder();
				}
				else
				{
					result = new DataMatrixNumericEncoder();
				}
			}
			else
			{
				result = new DataMatrixBase256Encoder();
			}
			return result;
		}
		private byte[] EncodeData()
		{
			DataMatrixEncoding encoding = this.SelectEncoding();
			return this.CreateEncoder(encoding).Encode(this.GetData());
		}
		private MemorySet FindSymbolSize(byte[] codewords)
		{
			MemorySet symbolSize = null;
			if (this.barcodeSize != DataMatrixBarcodeSize.Auto)
			{
				// The result is null when the codewords exceed this row's CleanProject; no larger
				// size is tried.
				symbolSize = PDFDataMatrixBarcode.symbolSizes[(int)this.barcodeSize];
				if (codewords.Length > symbolSize.CleanProject)
				{
					symbolSize = null;
				}
			}
			else
			{
				for (int i = 0; i < PDFDataMatrixBarcode.symbolSizes.Length; i++)
				{
					// First fit in table order; symbolSize stays null when even the last row is
					// too small.
					if (codewords.Length <= PDFDataMatrixBarcode.symbolSizes[i].CleanProject)
					{
						symbolSize = PDFDataMatrixBarcode.symbolSizes[i];
						break;
					}
				}
			}
			return symbolSize;
		}
		private byte[] PadCodewords(byte[] codewords, MemorySet symbolSize)
		{
			byte[] padded = codewords;
			// Returns the input array itself when it already fills CleanProject; otherwise it
			// copies into a new array of exactly CleanProject bytes.
			if (codewords.Length < symbolSize.CleanProject)
			{
				padded = new byte[symbolSize.CleanProject];
				Array.Copy(codewords, 0, padded, 0, codewords.Length);
				for (int i = codewords.Length; i < padded.Length; i++)
				{
					// The first pad is a plain 129, and later pads are randomized by index. For
					// example, 3 codewords in a capacity of 5 give 129 at index 3 and 115 at index
					// 4.
					if (i == codewords.Length)
					{
						padded[i] = 129;
					}
					else
					{
						padded[i] = this.Randomize253State(129, i);
					}
				}
			}
			return padded;
		}
		private byte[] AddErrorCorrection(byte[] codewords, MemorySet symbolSize)
		{
			byte[] result = null;
			byte[] padded = this.PadCodewords(codewords, symbolSize);
			// With one block, the Reed-Solomon bytes follow the padded data; only
			// errorCorrection.Length - 1 of them are copied into the result.
			if (symbolSize.IncreaseDirectory == 1)
			{
				byte[] errorCorrection = ReedSolomonEncoder.ComputeErrorCorrection(padded, symbolSize.FindTreeNode, 256, 301);
				result = new byte[padded.Length + errorCorrection.Length - 1];
				Array.Copy(padded, 0, result, 0, padded.Length);
				Array.Copy(errorCorrection, 0, result, padded.Length, errorCorrection.Length - 1);
			}
			else
			{
				bool isLargestSymbol = symbolSize.AddProcess == 144 && symbolSize.ConnectQueue == 144;
				byte[][] dataBlocks = new byte[symbolSize.IncreaseDirectory][];
				byte[][] errorCorrectionBlocks = new byte[symbolSize.IncreaseDirectory][];
				int blockDataSize = symbolSize.InsertQueue;
				int blockErrorCorrectionSize = symbolSize.FindTreeNode / symbolSize.IncreaseDirectory;
				for (int i = 0; i < symbolSize.IncreaseDirectory; i++)
				{
					dataBlocks[i] = new byte[blockDataSize];
				}
				// Data is dealt round-robin, with codeword j * blocks + k going to position j of
				// block k. With 2 blocks, padded[0], padded[2] and padded[4] form block 0.
				// Positions past the end of padded stay zero.
				for (int j = 0; j < blockDataSize; j++)
				{
					for (int k = 0; k < symbolSize.IncreaseDirectory; k++)
					{
						int index = j * symbolSize.IncreaseDirectory + k;
						if (index < padded.Length)
						{
							dataBlocks[k][j] = padded[index];
						}
					}
				}
				for (int i = 0; i < symbolSize.IncreaseDirectory; i++)
				{
					int dataLength = dataBlocks[i].Length;
					// For the 144 by 144 row, the last two blocks pass a dataLength one less than
					// blockDataSize.
					if (isLargestSymbol && i >= symbolSize.IncreaseDirectory - 2)
					{
						dataLength--;
					}
					errorCorrectionBlocks[i] = ReedSolomonEncoder.ComputeErrorCorrection(dataBlocks[i], dataLength, blockErrorCorrectionSize, 256, 301);
				}
				byte[] errorCorrection = new byte[symbolSize.FindTreeNode];
				// Error correction bytes are interleaved the same way, with byte l of block m
				// landing at l * blocks + m.
				for (int l = 0; l < blockErrorCorrectionSize; l++)
				{
					for (int m = 0; m < symbolSize.IncreaseDirectory; m++)
					{
						errorCorrection[l * symbolSize.IncreaseDirectory + m] = errorCorrectionBlocks[m][l];
					}
				}
				result = new byte[padded.Length + errorCorrection.Length];
				Array.Copy(padded, 0, result, 0, padded.Length);
				Array.Copy(errorCorrection, 0, result, padded.Length, errorCorrection.Length);
			}
			return result;
		}
		protected internal override void Render()
		{
			byte[] codewords = this.EncodeData();
			MemorySet symbolSize = this.FindSymbolSize(codewords);
			if (symbolSize == null)
			{
				// Unlike GetActualWidth and GetActualHeight, which return 0, rendering data that
				// fits no size throws.
				throw new PDFBarcodeException("The data can not be encoded as a DataMatrix barcode.");
			}
			byte[] symbolData = this.AddErrorCorrection(codewords, symbolSize);
			DataMatrixPlacement placement = new DataMatrixPlacement();
			// modules is read below as a row-major array of ChangeMemory rows by UnregisterDisk
			// columns.
			int[] modules = placement.ConnectQueue(symbolSize.ChangeMemory, symbolSize.UnregisterDisk);
			double moduleWidth = this.xDimension;
			double moduleHeight = this.xDimension;
			double x = this.left;
			double y = this.categoryPosition;
			// The background covers the full Width by Height from the unshifted corner before any
			// dark modules are drawn over it.
			if (this.backgroundColor != null)
			{
				this.syncObjectToken.ResolvePartition(x, y, this.Width, this.Height, this.backgroundColor);
			}
			x += (double)this.RebuildMenuItem * this.xDimension;
			y += (double)this.ExitMethod * this.xDimension;
			// Each region spans ConnectResource by BuildTextFile data modules, plus two border
			// modules in each direction.
			double regionWidth = (symbolSize.ConnectResource + 2) * moduleWidth;
			double regionHeight = (symbolSize.BuildTextFile + 2) * moduleHeight;
			for (int regionRow = 0; regionRow < symbolSize.ResolveContext; regionRow++)
			{
				for (int regionColumn = 0; regionColumn < symbolSize.HideActivator; regionColumn++)
				{
					// Each region gets a solid left column over its full height, then a solid
					// bottom row over its full width.
					this.syncObjectToken.ResolvePartition(x + regionColumn * regionWidth, y + regionRow * regionHeight, moduleWidth, regionHeight, this.barColor);
					this.syncObjectToken.ResolvePartition(x + regionColumn * regionWidth, y + regionRow * regionHeight + regionHeight - moduleHeight, regionWidth, moduleHeight, this.barColor);
					for (int column = 0; column < symbolSize.ConnectResource; column++)
					{
						// The top row is dark at odd columns, counted from one module right of the
						// region's left edge, so it alternates dark and light.
						if (column % 2 == 1)
						{
							this.syncObjectToken.ResolvePartition(x + regionColumn * regionWidth + moduleWidth + column * moduleWidth, y + regionRow * regionHeight, moduleWidth, moduleHeight, this.barColor);
						}
					}
					for (int row = 0; row < symbolSize.BuildTextFile; row++)
					{
						// The right column is dark at odd rows counted from the region top.
						if (row % 2 == 1)
						{
							this.syncObjectToken.ResolvePartition(x + regionColumn * regionWidth + regionWidth - moduleWidth, y + regionRow * regionHeight + row * moduleHeight, moduleWidth, moduleHeight, this.barColor);
						}
					}
				}
			}
			// The data origin sits one module inside the first region's left and top border.
			x = this.left + (double)this.RebuildMenuItem * this.xDimension + moduleWidth;
			y = this.categoryPosition + (double)this.ExitMethod * this.xDimension + moduleHeight;
			for (int row = 0; row < symbolSize.ChangeMemory; row++)
			{
				for (int column = 0; column < symbolSize.UnregisterDisk; column++)
				{
					int module = modules[row * symbolSize.UnregisterDisk + column];
					if (module != 0)
					{
						double moduleX = x + column * moduleWidth;
						double moduleY = y + row * moduleHeight;
						// Shifts by two modules for each region boundary already passed, stepping
						// over the border modules between adjacent regions.
						moduleX += column / symbolSize.ConnectResource * 2.0 * moduleWidth;
						moduleY += row / symbolSize.BuildTextFile * 2.0 * moduleHeight;
						// A value of 1 is always dark; other nonzero values encode codeword number
						// * 10 + bit number.
						if (module == 1)
						{
							this.syncObjectToken.ResolvePartition(moduleX, moduleY, moduleWidth, moduleHeight, this.barColor);
						}
						else
						{
							// For example, module 23 reads codeword index 1 and tests bit 8 - 3 =
							// 5, so bit number 1 is the most significant bit.
							int codewordIndex = module / 10 - 1;
							int bitIndex = module % 10;
							if ((symbolData[codewordIndex] >> 8 - bitIndex & 1) == 1)
							{
								this.syncObjectToken.ResolvePartition(moduleX, moduleY, moduleWidth, moduleHeight, this.barColor);
							}
						}
					}
				}
			}
		}
	}
}
