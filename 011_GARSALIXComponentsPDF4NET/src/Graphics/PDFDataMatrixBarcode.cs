/*
 * Works out the Data Matrix symbol for the barcode data and draws it as filled rectangles.
 * EncodeData chooses an encoder and turns the raw data into codewords. FindSymbolInfo then picks a
 * row of symbolTable, either the fixed BarcodeSize or, on Auto, the first row that fits. The
 * width, height and Render paths each repeat that encoding and lookup instead of caching it.
 * Render also pads the codewords, adds error correction, draws each region's border patterns, and
 * places the data modules using the position map returned by AssemblyStream.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a Data Matrix Barcode. 
	/// </summary>
	public class PDFDataMatrixBarcode : PDF2DBarcode
	{
		/// <summary>
		/// Passed with a field size of 256 to StoreInfo.SortEmulator for every error-correction
		/// call in AddErrorCorrection.
		/// </summary>
		const int DataMatrixGaloisPrimitive = 301;

		private DataMatrixBarcodeSize barcodeSize;
		private DataMatrixEncoding encoding;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFDataMatrixBarcode"/> class.
		/// </summary>
		public PDFDataMatrixBarcode()
		{
			barcodeSize = DataMatrixBarcodeSize.Auto; 
			encoding = DataMatrixEncoding.ASCII; 
			QuietZones.Left = 
				QuietZones.Right = 
				QuietZones.Top = 
				QuietZones.Bottom = 1;
		}

		#region Symbol Lookup Table


		/// <summary>
		/// Rows are searched in array order when BarcodeSize is Auto. A fixed BarcodeSize is used
		/// directly as an index, so the order of the enum values must match the order of these
		/// rows.
		/// </summary>
		private static AssistantList[] symbolTable = {
			new AssistantList(10, 10, 1, 1, 3, 5, 1, 3),
			new AssistantList(12, 12, 1, 1, 5, 7, 1, 5),
			new AssistantList(14, 14, 1, 1, 8, 10, 1, 8),
			new AssistantList(16, 16, 1, 1, 12, 12, 1, 12),
			new AssistantList(18, 18, 1, 1, 18, 14, 1, 18),
			new AssistantList(20, 20, 1, 1, 22, 18, 1, 22),
			new AssistantList(22, 22, 1, 1, 30, 20, 1, 30),
			new AssistantList(24, 24, 1, 1, 36, 24, 1, 32),
			new AssistantList(26, 26, 1, 1, 44, 28, 1, 44),
			new AssistantList(32, 32, 2, 2, 62, 36, 1, 62),
			new AssistantList(36, 36, 2, 2, 86, 42, 1, 86),
			new AssistantList(40, 40, 2, 2, 114, 48, 1, 114),
			new AssistantList(44, 44, 2, 2, 144, 56, 1, 144),
			new AssistantList(48, 48, 2, 2, 174, 68, 1, 174),
			new AssistantList(52, 52, 2, 2, 204, 84, 2, 102),
			new AssistantList(64, 64, 4, 4, 280, 112, 2, 140),
			new AssistantList(72, 72, 4, 4, 368, 144, 4, 92),
			new AssistantList(80, 80, 4, 4, 456, 192, 4, 114),
			new AssistantList(88, 88, 4, 4, 576, 224, 4, 144),
			new AssistantList(96, 96, 4, 4, 696, 272, 4, 174),
			new AssistantList(104, 104, 4, 4, 816, 336, 6, 136),
			new AssistantList(120, 120, 6, 6, 1050, 408, 6, 175),
			new AssistantList(132, 132, 6, 6, 1304, 496, 8, 163),
			new AssistantList(144, 144, 6, 6, 1558, 620, 10, 156),
			new AssistantList(8, 18, 1, 1, 5, 7, 1, 5),
			new AssistantList(8, 32, 2, 1, 10, 11, 1, 10),
			new AssistantList(12, 26, 1, 1, 16, 14, 1, 16),
			new AssistantList(12, 36, 2, 1, 22, 18, 1, 22),
			new AssistantList(16, 36, 2, 1, 32, 24, 1, 32),
			new AssistantList(16, 48, 2, 1, 49, 28, 1, 49)
		};

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets or sets the barcode size.
		/// </summary>
		public DataMatrixBarcodeSize BarcodeSize
		{
			get { return barcodeSize; }
			set { barcodeSize = value; }
		}

		/// <summary>
		/// Gets or sets the data encoding.
		/// </summary>
		/// <remarks>If Auto, it will be determined at runtime by the BarcodeData property's value.</remarks>
		public DataMatrixEncoding DataEncoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets the width of the actual.
		/// </summary>
		/// <returns></returns>
		protected override double GetActualWidth()
		{
			double retVal = 0;

			// The data is encoded again on every call, so the size tracks the current data and
			// settings. It returns 0 when no row can hold the codewords.
			byte[] dataToEncode = EncodeData();
			AssistantList aList = FindSymbolInfo(dataToEncode);
			if(aList != null)
				retVal = aList.UncheckAspect * xDimension + (DeleteAction + SaveAssembly) * xDimension;

			return retVal;
		}

		/// <summary>
		/// Gets the height of the actual.
		/// </summary>
		/// <returns></returns>
		protected override double GetActualHeight()
		{
			double retVal = 0;

			byte[] dataToEncode = EncodeData();
			AssistantList aList = FindSymbolInfo(dataToEncode);
			if(aList != null)
				retVal = aList.EditPath*xDimension + (PublishPage + DisposePath) * xDimension;
			return retVal;
		}

		#endregion

		#region Build DataMatrix Symbol

		/// <summary>
		/// Randoms the 253 encoding procedure.
		/// </summary>
		/// <param name="padCodeword">The padCW.</param>
		/// <param name="position">The Position.</param>
		/// <returns></returns>
		public byte Randomize253State(int padCodeword, int position)
		{
			// The modulo binds before the addition, so this is (149*(position+1)) % 253 + 1. For
			// example, position 5 gives 894 % 253 + 1 = 136, and padCodeword 129 plus 136 is 265,
			// which wraps to 11.
			int _253State = 149*(position + 1)%253 + 1;
			int tempVar = padCodeword + _253State;
			if(tempVar <= 254)
				return (byte) tempVar;
			else
				return (byte) (tempVar - 254);
	
		}

		//Determines which encoding to use for the data
		private DataMatrixEncoding DetermineEncoding()
		{
			DataMatrixEncoding retVal = DataMatrixEncoding.ASCII;

			if (encoding != DataMatrixEncoding.Auto)
				retVal = encoding;
			else
			{
				//Determine which encoding to use based on the data.
				bool numeric = true;
				// Set once a fourth byte above 127 is seen. Such a byte is never a digit, so
				// numeric is already false when the loop breaks.
				bool byte1 = false;
				int byteCount = 0;

				byte[] data = GetData();
				for(int i = 0; i < data.Length; i++)
				{
					if (data[i] < (byte)'0' || data[i] > (byte)'9')
						numeric = false;
					if (data[i] > 127)
					{
						byteCount++;
						if (byteCount > 3)
						{
							byte1 = true;
							break;
						}
					}
				}

				// Empty data leaves numeric true and selects Numeric. Numeric is tested before
				// Base256.
				if (numeric)
					retVal = DataMatrixEncoding.Numeric;
				else if (byte1)
					retVal = DataMatrixEncoding.Base256;
				else
					retVal = DataMatrixEncoding.ASCII;
			}

			return retVal;
		}

		private ToolbarLoader CreateEncoder(DataMatrixEncoding dataEncoding)
		{
			ToolbarLoader retVal = null;

			switch(dataEncoding)
			{
				case DataMatrixEncoding.Base256:
					retVal = new AssistantSerializer();
					break;
				case DataMatrixEncoding.Numeric:
					retVal = new ClientCollection();
					break;
				default:
					retVal = new FileDictionary();
					break;
			}

			return retVal;
		}

		private byte[] EncodeData ()
		{
			DataMatrixEncoding useEncoding = DetermineEncoding();
			ToolbarLoader encoder = CreateEncoder(useEncoding);
			return encoder.ShowPane(GetData());
		}

		private AssistantList FindSymbolInfo(byte[] data)
		{
			AssistantList retVal = null;
			
			// A fixed size is rejected, returning null, when the codewords exceed that row's
			// OrderNetwork, rather than falling back to a larger size.
			if (barcodeSize != DataMatrixBarcodeSize.Auto)
			{
				retVal = symbolTable[(int) barcodeSize];
				if (data.Length > retVal.OrderNetwork)
					retVal = null;
			}
			else
			{
				for (int i = 0; i < symbolTable.Length; i++)
				{
					if (data.Length <= symbolTable[i].OrderNetwork)
					{
						retVal = symbolTable[i];
						break;	
					}
				}
			}

			return retVal;
		}

		private byte[] PadData(byte[] data, AssistantList symbolInfo)
		{
			byte[] paddedData = data;
			// Data that already fills or exceeds OrderNetwork is returned as the same array, with
			// no copy.
			if (data.Length < symbolInfo.OrderNetwork)
			{
				paddedData = new byte[symbolInfo.OrderNetwork];
				Array.Copy(data, 0, paddedData, 0, data.Length);
				for (int i = data.Length; i < paddedData.Length; i++)
				{
					// The first pad is always a plain 129. Later pads are randomized by their
					// absolute index. For example, 3 codewords in a capacity of 5 give 129 at
					// index 3, then Randomize253State(129, 4) = 129 + 240 - 254 = 115 at index 4.
					if (i == data.Length)
						paddedData[i] = (byte)129;
					else
						paddedData[i] = Randomize253State(129, i);
				}
			}

			return paddedData;

		}

		private byte[] AddErrorCorrection(byte[] data, AssistantList symbolInfo)
		{
			byte[] retVal = null;

			byte[] paddedData = PadData(data, symbolInfo);

			// A single block takes all the padded data at once. Only the first ecc.Length - 1
			// entries of the result are appended.
			if (symbolInfo.BuildForm == 1)
			{
				byte[] ecc;
				ecc = StoreInfo.SortEmulator(paddedData, symbolInfo.SearchAssembly, 256, DataMatrixGaloisPrimitive);

				retVal = new byte[paddedData.Length + ecc.Length - 1];
				Array.Copy(paddedData, 0, retVal, 0, paddedData.Length);
				Array.Copy(ecc, 0, retVal, paddedData.Length, ecc.Length - 1);
			}
			else
			{
				// Only the 144 by 144 row takes this path. In it, the last two blocks pass one
				// fewer data codeword to SortEmulator.
				bool shortEcc = symbolInfo.EditPath == 144 && symbolInfo.UncheckAspect == 144;
				byte[][] encodingData = new byte[symbolInfo.BuildForm][];
				byte[][] ecc = new byte[symbolInfo.BuildForm][];
				int encodingLen = symbolInfo.FormatActivity; 
				int eccLen = symbolInfo.SearchAssembly/symbolInfo.BuildForm;

				for (int i = 0; i < symbolInfo.BuildForm;i++)
					encodingData[i] = new byte[encodingLen];

				int index;
				// Codewords are dealt out round-robin, so codeword index*BuildForm + j becomes
				// position index of block j. With 2 blocks, codewords 0, 2, 4 go to block 0 and
				// codewords 1, 3, 5 go to block 1. Slots beyond the padded length stay 0.
				for (index = 0; index < encodingLen; index++)
				{
					for (int j = 0; j < symbolInfo.BuildForm; j++)
					{
						int rIndex = index*symbolInfo.BuildForm + j;
						if (rIndex < paddedData.Length)
							encodingData[j][index] = paddedData[rIndex];
					}
				}

				for (int i = 0; i < symbolInfo.BuildForm; i++)
				{
					int numEccDataCW = encodingData[i].Length;
					if (shortEcc)
					{
						if (i >= (symbolInfo.BuildForm-2))
							numEccDataCW--;
					}
				
					ecc[i] = StoreInfo.SortEmulator(encodingData[i], numEccDataCW, eccLen, 256, DataMatrixGaloisPrimitive);
				}

				byte[] eccdata = new byte[symbolInfo.SearchAssembly];
				// The error-correction blocks are woven back together in the same round-robin
				// order, so entry i of block j lands at i*BuildForm + j.
				for (int i = 0; i < eccLen; i++)
				{
					for (int j = 0; j < symbolInfo.BuildForm; j++)
						eccdata[i*symbolInfo.BuildForm + j] = ecc[j][i];
				}

				retVal = new byte[paddedData.Length + eccdata.Length];
				Array.Copy(paddedData, 0, retVal, 0, paddedData.Length);
				Array.Copy(eccdata, 0, retVal, paddedData.Length, eccdata.Length);
			}

			return retVal;

		}

		#endregion

		#region Barcode Rendering

		/// <summary>
		/// Renders the barcode
		/// </summary>
		protected internal override void Render()
		{
			byte[] encodedData = EncodeData();
			AssistantList aList = FindSymbolInfo(encodedData);

			if (aList == null)
				throw new PDFBarcodeException(TreeNodeStack.SortEmulator(28577));

			byte[] codewords = AddErrorCorrection(encodedData, aList);
			AssemblyStream drawHelper = new AssemblyStream();
			// Returns one int per data module, row by row, with DeleteToolbar columns per row.
			int[] bitMap = drawHelper.UncheckAspect(aList.DetachQueue, aList.DeleteToolbar);

			double horzSymbolDim = xDimension;
			double vertSymbolDim = xDimension;

			double xpos = left;
			double ypos = pathInitialized; 

			// The background covers the full Width and Height, margins included, before anything
			// is offset.
			if (backgroundColor != null)
				parentTimer.ToggleFunction(xpos, ypos, Width, Height, backgroundColor);

			xpos += DeleteAction * xDimension;
			ypos += PublishPage * xDimension;
		
			// Each region spans its data modules plus two extra modules, one for the solid border
			// and one for the alternating border.
			double patternWidth = (aList.InsertDisk + 2) * horzSymbolDim;
			double patternHeight = (aList.CleanProcess + 2) * vertSymbolDim;

			for (int sp = 0; sp < aList.HideReference; sp++)
			{
				for (int wp = 0; wp < aList.TestPartition; wp++)
				{
					// A solid bar down the left side of the region, then a solid bar along its
					// bottom.
					parentTimer.ToggleFunction(xpos + wp*patternWidth, ypos + sp*patternHeight, 
													 horzSymbolDim, patternHeight, barColor);
					parentTimer.ToggleFunction(xpos + wp*patternWidth, 
														ypos + sp*patternHeight + patternHeight - vertSymbolDim, 
														patternWidth, vertSymbolDim, barColor);

					for (int g = 0; g < aList.InsertDisk; g++)
					{
						// Along the top, only odd g draws a module, at column g + 1, which leaves
						// alternating dark and light cells.
						if (g%2 == 1)
						{
							parentTimer.ToggleFunction(xpos + wp*patternWidth + horzSymbolDim + g*horzSymbolDim, 
															 ypos + sp*patternHeight, horzSymbolDim, vertSymbolDim, barColor);							
						}	
					}

					for (int r = 0; r < aList.CleanProcess; r++)
					{
						if (r%2 == 1)
						{
							parentTimer.ToggleFunction(xpos + wp*patternWidth + patternWidth - horzSymbolDim, 
															 ypos + sp*patternHeight + r * vertSymbolDim, 
															 horzSymbolDim, vertSymbolDim, barColor);
						}
					}
				}
			}

			// Data starts one module in from the left and top of the first region, just inside its
			// borders.
			xpos = left + DeleteAction * xDimension + horzSymbolDim;
			ypos = pathInitialized + PublishPage * xDimension + vertSymbolDim;
			for (int r = 0; r < aList.DetachQueue; r++)
			{
				for (int sp = 0; sp < aList.DeleteToolbar; sp++)
				{
					// A value of 0 leaves the module light, and 1 draws it dark. Any other value
					// encodes a codeword number times 10 plus a bit number.
					int _bit = bitMap[r*aList.DeleteToolbar + sp];
					if (_bit != 0)
					{
						double xLeft = xpos + sp * horzSymbolDim;
						double yTop = ypos + r * vertSymbolDim;

						// Skips the two border modules between neighbouring regions for each
						// region already passed.
						xLeft += ((sp/aList.InsertDisk) * 2 * horzSymbolDim);
						yTop += ((r/aList.CleanProcess) * 2 * vertSymbolDim);
						
						if (_bit == 1)
						{
							parentTimer.ToggleFunction(xLeft, yTop, horzSymbolDim, vertSymbolDim, barColor);
						}
						else
						{					
							// For example, 23 means codeword index 1 and bit 3, which is tested as
							// (codewords[1] >> 5) & 1. Bit 1 is therefore the most significant bit
							// and bit 8 the least significant.
							int codewordIndex = (_bit/10) - 1;
							int bitIndex =_bit % 10; 
							if ((((codewords[codewordIndex] >> 8-bitIndex) & 0x1) == 1))
							{
								parentTimer.ToggleFunction(xLeft, yTop, horzSymbolDim, vertSymbolDim, barColor);
							}
						}
					}
					

				}
			}

			

		}

		#endregion
	}
}
