/*
 * Encodes the barcode's data into a DataMatrix symbol and draws it with barcodeRenderer. Data from
 * GetData goes through ChooseEncoding, which takes the fixed Encoding or detects one.
 * CreateDataMatrixEncoder then builds the matching transform, and FindSuitableSymbol picks an
 * entry of the symbols table. Render pads the codewords and appends Reed-Solomon check bytes
 * through PrepareForPrinting, then draws region borders and the modules laid out by ModulePlacer.
 * GetActualWidth and GetActualHeight repeat the same encoding and symbol lookup without drawing,
 * so they match Render only while the data, SymbolSize and Encoding stay unchanged between calls.
 */
using System;

using GARSALIX.Components.EvmeLix.Graphics;
using Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a DataMatrix barcode.
	/// </summary>
	/// <remarks>
	/// <para>
	///     DataMatrix is a twodimensional matrix barcode 
	///     consisting of black and white "cells" or modules 
	///     arranged in either a square or rectangular pattern. 
	///     The information to be encoded can be text or raw data. 
	///     Usual data size is from a few bytes up to 1556 bytes.
	/// </para>
	/// <para>
	///     There are several industry standards for DataMatrix barcodes, 
	///     including ISO/IEC 16022:2006 Information Technology. 
	///     The DataMatrix barcode supports 24 sizes of square symbols, 
	///     and six sizes of rectangular.
	/// </para>
	/// </remarks>
	public class PDFDataMatrixBarcode : PDFBidimensionalBarcode
	{
		#region Fields
		/// <summary>
		/// Auto lets FindSuitableSymbol choose the smallest fitting table entry; any other value is
		/// used directly as an index into symbols.
		/// </summary>
		private DataMatrixSymbolSize symbolSize = DataMatrixSymbolSize.Auto;
		/// <summary>
		/// Defaults to ASCII rather than Auto, so the content detection in ChooseEncoding only runs
		/// when Auto is set explicitly.
		/// </summary>
		private DataMatrixEncoding encoding = DataMatrixEncoding.ASCII;

		/// <summary>
		/// Shared by every instance and searched in this order by FindSuitableSymbol, so the first
		/// entry with enough capacity wins. A fixed SymbolSize casts its enum value to an index
		/// here, so the enum order must line up with this table.
		/// </summary>
		private static SymbolInfo[] symbols = new SymbolInfo[]{
				new SymbolInfo(10, 10, 1, 1, 3, 5, 1, 3),
				new SymbolInfo(12, 12, 1, 1, 5, 7, 1, 5),
				new SymbolInfo(14, 14, 1, 1, 8, 10, 1, 8),
				new SymbolInfo(16, 16, 1, 1, 12, 12, 1, 12),
				new SymbolInfo(18, 18, 1, 1, 18, 14, 1, 18),
				new SymbolInfo(20, 20, 1, 1, 22, 18, 1, 22),
				new SymbolInfo(22, 22, 1, 1, 30, 20, 1, 30),
				new SymbolInfo(24, 24, 1, 1, 36, 24, 1, 32),
				new SymbolInfo(26, 26, 1, 1, 44, 28, 1, 44),
				new SymbolInfo(32, 32, 2, 2, 62, 36, 1, 62),
				new SymbolInfo(36, 36, 2, 2, 86, 42, 1, 86),
				new SymbolInfo(40, 40, 2, 2, 114, 48, 1, 114),
				new SymbolInfo(44, 44, 2, 2, 144, 56, 1, 144),
				new SymbolInfo(48, 48, 2, 2, 174, 68, 1, 174),
				new SymbolInfo(52, 52, 2, 2, 204, 84, 2, 102),
				new SymbolInfo(64, 64, 4, 4, 280, 112, 2, 140),
				new SymbolInfo(72, 72, 4, 4, 368, 144, 4, 92),
				new SymbolInfo(80, 80, 4, 4, 456, 192, 4, 114),
				new SymbolInfo(88, 88, 4, 4, 576, 224, 4, 144),
				new SymbolInfo(96, 96, 4, 4, 696, 272, 4, 174),
				new SymbolInfo(104, 104, 4, 4, 816, 336, 6, 136),
				new SymbolInfo(120, 120, 6, 6, 1050, 408, 6, 175),
				new SymbolInfo(132, 132, 6, 6, 1304, 496, 8, 163),
				new SymbolInfo(144, 144, 6, 6, 1558, 620, 10, 156),
				new SymbolInfo(8, 18, 1, 1, 5, 7, 1, 5),
				new SymbolInfo(8, 32, 2, 1, 10, 11, 1, 10),
				new SymbolInfo(12, 26, 1, 1, 16, 14, 1, 16),
				new SymbolInfo(12, 36, 2, 1, 22, 18, 1, 22),
				new SymbolInfo(16, 36, 2, 1, 32, 24, 1, 32),
				new SymbolInfo(16, 48, 2, 1, 49, 28, 1, 49)
			};
		#endregion

		#region Constructors
		/// <summary>
		/// Initialize a new DataMatrixBarcode.
		/// </summary>
		public PDFDataMatrixBarcode()
		{
			// Quiet zones are counted in modules and multiplied by xDimension when the size is
			// computed and when drawing.
			leftQuietZone =
			rightQuietZone =
			topQuietZone =
			bottomQuietZone = 1;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets size of DataMatrix symbol.
		/// </summary>
		public DataMatrixSymbolSize SymbolSize
		{
			get
			{
				return this.symbolSize;
			}
			set
			{
				this.symbolSize = value;
			}
		}

		/// <summary>
		/// Gets or sets encoding of DataMatrix symbols.
		/// </summary>
		public DataMatrixEncoding Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}
		#endregion

		#region BaseClass Overrides

		/// <summary>
		/// Gets actual barcode width.
		/// </summary>
		protected override double GetActualWidth()
		{
			// Stays 0 when no symbol can hold the data. Example: a symbol whose GetColumns() is 10,
			// xDimension 1 and quiet zones of 1 gives 12.
			double result = 0;
			byte[] data = GetEncodedData();
			SymbolInfo symbol = FindSuitableSymbol(data);
			if (symbol != null)
			{
				result = ((symbol.GetColumns()) *
					this.xDimension) + ((this.leftQuietZone +
					this.rightQuietZone) * this.xDimension);
			}
			return result;
		}
		
		/// <summary>
		/// Gets actual barcode height.
		/// </summary>
		protected override double GetActualHeight()
		{
			double result = 0;
			byte[] data = GetEncodedData();
			SymbolInfo symbol = FindSuitableSymbol(data);
			if (symbol != null)
			{
				// Height also uses xDimension, as Render does, so every module is square.
				result = ((symbol.GetRows()) *
					this.xDimension) + ((this.topQuietZone
					+ this.bottomQuietZone) * this.xDimension);
			}
			return result;
		}
		#endregion

		#region Codeword scrambling.
		/// <summary>
		/// Applies the algorithm for randomising code words from the 253 set.
		/// </summary>
		/// <param name="padCodeword">Unrandomized codeword.</param>
		/// <param name="position">Position of the codeword in the data stream
		/// (0-based).</param>
		/// <returns>Randomized codeword.</returns>
		public byte Randomize253State(int padCodeword, int position)
		{
			// Example for position 1: (149 * 2) % 253 is 45, plus 1 gives 46.
			int pseudoRandom = ((149 * (position + 1)) % 253) + 1;
			int randomed = padCodeword + pseudoRandom;
			// Sums above 254 wrap by subtracting 254. Example: pad 129 at position 5 gets 136,
			// giving 265, which becomes 11.
			if (randomed <= 254)
			{
				return (byte)randomed;
			}
			else
			{
				return (byte)(randomed - 254);
			}
		}
		#endregion

		#region Encoding and Error Correction

		private DataMatrixEncoding ChooseEncoding()
		{
			DataMatrixEncoding result = DataMatrixEncoding.ASCII;
			if (this.encoding !=
				DataMatrixEncoding.Auto)
			{
				result = this.encoding;
			}
			else
			{
				// Empty data leaves digitsOnly true, so it is given Numeric.
				bool digitsOnly = true;
				bool aboveLastAscii = false;
				int aboveLastAsciiCount = 0;
				byte[] data = GetData();
				for (int i = 0; i < data.Length; i++)
				{
					// Bytes 48 to 57 are the ASCII digits; any other byte rules out Numeric.
					if ((data[i] < 48) || (data[i] > 57))
					{
						digitsOnly = false;
						if (data[i] > 127)
						{
							aboveLastAsciiCount++;
							// Base256 is chosen only after a fourth byte above 127 is found; with
							// three or fewer the result stays ASCII. Breaking early is harmless
							// because digitsOnly is already false.
							if (aboveLastAsciiCount > 3)
							{
								aboveLastAscii = true;
								break;
							}
						}
					}
				}
				if (digitsOnly)
				{
					result = DataMatrixEncoding.Numeric;
				}
				else if (aboveLastAscii)
				{
					result = DataMatrixEncoding.Base256;
				}
				else
				{
					result = DataMatrixEncoding.ASCII;
				}
			}
			return result;
		}

		private IByteTransform CreateDataMatrixEncoder(DataMatrixEncoding encodingType)
		{
			IByteTransform dataMatrixEncoder = null;
			switch (encodingType)
			{
				// ASCII and any value without its own case fall through to ShiftEncoder.
				default:
					dataMatrixEncoder = 
						new ShiftEncoder();
					break;
				case DataMatrixEncoding.Base256:
					dataMatrixEncoder = 
						new PositionalScrambler();
					break;
				case DataMatrixEncoding.Numeric:
					dataMatrixEncoder =
						new NumericEncoder();
					break;
			}
			return dataMatrixEncoder;
		}
		
		/// <summary>
		/// Re-encodes from GetData on every call, so each size query and each Render repeats the
		/// full transform.
		/// </summary>
		private byte[] GetEncodedData()
		{
			DataMatrixEncoding chosenEncoding = 
				this.ChooseEncoding();
			IByteTransform dataMatrixEncoder = this.
				CreateDataMatrixEncoder(chosenEncoding);
			return dataMatrixEncoder.Transform(this.GetData());
		}

		private SymbolInfo FindSuitableSymbol(byte[] data)
		{
			SymbolInfo symbol = null;
			if (this.symbolSize !=
				DataMatrixSymbolSize.Auto)
			{
				symbol = symbols[(int)this.symbolSize];
				// A fixed size that is too small yields null rather than a larger symbol, so the
				// size methods return 0 and Render throws.
				if (data.Length > symbol.GetDataCodewords())
				{
					symbol = null;
				}
			}
			else
			{
				// Returns null when even the last entry is too small.
				for (int i = 0; i < symbols.Length; i++)
				{
					if (data.Length <= 
						symbols[i].GetDataCodewords())
					{
						symbol = symbols[i];
						break;
					}
				}
			}
			return symbol;
		}

		private byte[] PadTheData(byte[] data, SymbolInfo symbol)
		{
			byte[] paddedData = data;
			// Data that already fills the capacity is returned as the same array, unpadded.
			if (data.Length < symbol.GetDataCodewords())
			{
				paddedData = new byte[symbol.GetDataCodewords()];
				Array.Copy(data, 0, paddedData, 0, data.Length);
				for (int i = data.Length; i < paddedData.Length; 
					i++)
				{
					// Only the first pad codeword is plain 129; later ones are randomized by their
					// index. Example: 3 data codewords in a capacity of 5 give 129 at index 3 and
					// Randomize253State(129, 4) = 115 at index 4.
					if (i == data.Length)
					{
						paddedData[i] = 129;
					}
					else
					{
						paddedData[i] = this.Randomize253State(129, i);
					}
				}
			}
			return paddedData;
		}

		private byte[] PrepareForPrinting(
			byte[] data, SymbolInfo symbol)
		{
			byte[] fullData = null;
			byte[] paddedData = PadTheData(data, symbol);
			if (symbol.GetBlockCount() == 1)
			{
				// GenerateCheckBytes returns parityCount + 1 bytes, so the last byte is left out
				// when copying below.
				byte[] errorCorrectionBytes =
					ReedSolomonEncoder.EncodeReedSolomon(
					paddedData, symbol.GetErrorCodewords(),
					256, 301);

				fullData = new byte[paddedData.Length +
					errorCorrectionBytes.Length - 1];
				Array.Copy(paddedData, 0, fullData, 0, paddedData.Length);
				Array.Copy(errorCorrectionBytes, 0, fullData,
					paddedData.Length,
					errorCorrectionBytes.Length - 1);
			}
			else
			{
				// The 144x144 symbol is the only case in which the last two blocks encode one byte
				// less.
				bool specialDataRegion =
					((symbol.GetRows() == 144) &&
					(symbol.GetColumns() == 144));

				byte[][] blockData = 
					new byte[symbol.GetBlockCount()][];
				byte[][] encodedBlockData = 
					new byte[symbol.GetBlockCount()][];
				int blockDataLength = 
					symbol.GetBlockDataCodewords();
				// The error codewords are split evenly, so the table's error count must divide by
				// its block count.
				int encodedBlockDataLength =
					symbol.GetErrorCodewords() /
					symbol.GetBlockCount();

				int i;
				// Prepare for interleaving.
				for (i = 0; i < symbol.GetBlockCount(); i++)
				{
					blockData[i] = 
						new byte[blockDataLength];
				}
				int j;
				int k;
				int chain;
				// Codewords are dealt out round-robin: codeword j * blockCount + k goes to block k
				// at position j. With 2 blocks, codewords 0, 2, 4 fill block 0 and 1, 3, 5 fill
				// block 1.
				for (j = 0; j < blockDataLength; j++)
				{
					for (k = 0; k < symbol.GetBlockCount();
						k++)
					{
						chain = j * symbol.GetBlockCount() +
							k;
						if (chain < paddedData.Length)
						{
							blockData[k][j] = 
								paddedData[chain];
						}
					}
				}
				// Apply Reed-Solomon error correction.
				int bytesToEncode;
				for (j = 0; j < 
					symbol.GetBlockCount(); 
					j++)
				{
					bytesToEncode = 
						blockData[j].Length;
					if (specialDataRegion &&
						j >= 
						(symbol.GetBlockCount() - 2))
					{
						bytesToEncode--;
					}
					// Each block yields encodedBlockDataLength + 1 bytes; the extra last byte is
					// never read by the interleaving loop.
					encodedBlockData[j] = ReedSolomonEncoder.GenerateCheckBytes(
						blockData[j], 
						bytesToEncode,
						encodedBlockDataLength,
						256, 301);
				}
				// Place error correction bytes after data bytes.
				byte[] errorCorrectionBytes = new
					byte[symbol.GetErrorCodewords()];
				// Check bytes are interleaved the same way as data, so check byte j of block k
				// lands at j * blockCount + k.
				for (j = 0; j < encodedBlockDataLength; j++)
				{
					for (k = 0; k < symbol.GetBlockCount(); k++)
					{
						errorCorrectionBytes[(j * symbol.GetBlockCount()) + k] =
							encodedBlockData[k][j];
					}
				}

				// The padded data is copied in its original order, which already matches the
				// round-robin interleaving.
				fullData = new byte[paddedData.Length +
					errorCorrectionBytes.Length];
				Array.Copy(paddedData, 0, fullData, 0,
					paddedData.Length);
				Array.Copy(errorCorrectionBytes, 0, fullData,
					paddedData.Length, errorCorrectionBytes.Length);
			}
			return fullData;
		}
		#endregion

		protected internal override void Render()
		{
			byte[] data = GetEncodedData();
			SymbolInfo symbol = FindSuitableSymbol(data);
			if (symbol == null)
			{
				// Render needs a symbol and throws here, while the size methods report 0 for the
				// same input.
				throw new BarcodeEncodingException(
					"The data can not be encoded as a DataMatrix barcode.");
			}
			byte[] preparedData = 
				PrepareForPrinting(data, symbol);
			ModulePlacer placement = new ModulePlacer();
			// The returned array is read row-major as row * GetDataColumns() + column.
			int[] array = placement.PlaceModules(symbol.GetDataRows(), 
				symbol.GetDataColumns());
			placement = null;
			double xDimension = this.xDimension;
			// Uses xDimension again, so modules are square.
			double yDimension = this.xDimension;
			double ledtPosition = this.left;
			double topPosition = this.top;
			if (this.backColor != null)
			{
				// Fills the full Width by Height area, quiet zones included.
				barcodeRenderer.FillRectangle(ledtPosition, topPosition,
					this.Width, this.Height, backColor);
			}
			// The quiet zones are counted in modules, as in GetActualWidth.
			ledtPosition += this.leftQuietZone * xDimension;
			topPosition += this.topQuietZone * yDimension;
			// Each data region is drawn with a one-module border on every side. Example: if
			// GetRegionDataColumns() is 8 and xDimension is 1, a region block spans 10 units.
			double symbolWidth = (
				symbol.GetRegionDataColumns() + 2) * xDimension;
			double symbolHeight = (
				symbol.GetRegionDataRows() + 2) * yDimension;
			for (int row = 0; row < symbol.GetVerticalRegions(); row++)
			{
				for (int column = 0; column < symbol.GetHorizontalRegions(); 
					column++)
				{
					// Draws the solid left border of the region, then the solid bottom border on
					// the next call.
					barcodeRenderer.FillRectangle(ledtPosition + (column * symbolWidth), 
						topPosition + (row * symbolHeight),
						xDimension, symbolHeight, barColor);
					barcodeRenderer.FillRectangle(ledtPosition + (column * symbolWidth), 
						topPosition + (row * symbolHeight) + symbolHeight - yDimension,
						symbolWidth, yDimension, barColor);
					// Only odd offsets are filled, giving the alternating top row and right column
					// of each region.
					for (int i = 0; i < symbol.GetRegionDataColumns(); i++)
					{
						if (i % 2 == 1)
						{
							barcodeRenderer.FillRectangle(ledtPosition + (column * symbolWidth) 
								+ xDimension + (i * xDimension),
								topPosition + (row * symbolHeight), xDimension,
								yDimension, barColor);
						}
					}
					for (int j = 0; j < symbol.GetRegionDataRows(); j++)
					{
						if (j % 2 == 1)
						{
							barcodeRenderer.FillRectangle(ledtPosition + (column * symbolWidth) 
								+ symbolWidth - xDimension, 
								topPosition + (row * symbolHeight) + (j * yDimension),
								xDimension, yDimension, barColor);
						}
					}
				}
			}
			// Data modules start one module inside the quiet zone. Each further region along a
			// row or column adds two more modules for its borders.
			ledtPosition += xDimension;
			topPosition += yDimension;
			for (int row = 0; row < symbol.GetDataRows(); row++)
			{
				for (int column = 0; column < symbol.GetDataColumns(); 
					column++)
				{
					// 0 leaves the module empty and 1 fills it; any other value points into
					// preparedData.
					int bit = array[(row * symbol.GetDataColumns()) + 
						column];
					if (bit != 0)
					{
						double x = ledtPosition + (column * 
							xDimension);
						double y = topPosition + (row * yDimension);
						// Example: with 8 data columns per region, column 9 is in region 1 and
						// moves right by 2 modules.
						x += ((column / symbol.GetRegionDataColumns()) * 2 *
							xDimension);
						y += ((row / symbol.GetRegionDataRows()) * 2 * 
							yDimension);
						if (bit == 1)
						{
							barcodeRenderer.FillRectangle(x, y, xDimension,
								yDimension, barColor);
						}
						else
						{
							// Tens give the codeword index plus one and units the bit position
							// from the most significant bit. Example: 23 reads codeword 1, shifts
							// it right by 5 and tests the third bit from the top.
							int eccOff = ((bit / 10) - 1);
							int bitPos = bit % 10;
							byte eccByte = preparedData[eccOff];
							eccByte >>= (8 - bitPos);
							if ((eccByte & 0x01) == 1)
							{
								barcodeRenderer.FillRectangle(x, y, xDimension,
									yDimension, barColor);
							}
						}
					}
				}
			}
		}
	}
}
