/*
 * Encodes a text string as a Code 128 barcode, choosing among the A, B and C code sets as it goes
 * and inserting switch or shift codes where the data changes character class. GetDataToEncode
 * rebuilds the shared lastContainer table on every call. That table maps each emitted character,
 * made distinct by GetUniqueSymbol, to its symbol entry, and also holds the start, stop and check
 * character entries. GetCheckSumSymbols calls GetDataToEncode again and recomputes the weighted
 * modulo 103 sum from that table, using the firstUserData offset saved during encoding to find the
 * check character's key. Because lastContainer is cleared at the start of each encoding, whatever
 * is read from it belongs to the most recent call.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a barcode following Code128 specifications
	/// </summary>
	public class PDFCode128Barcode : PDF1DBarcode
	{
		/// <summary>
		/// When true, the check character is returned as the key it was stored under in
		/// lastContainer (sum plus firstUserData) rather than looked up by value through
		/// GetSymbolByValue; the parameterless constructor sets it to true.
		/// </summary>
		protected bool isMixedBarcode;
		/// <summary>
		/// Offset between the check sum value and the unique key the check character entry was
		/// stored under, set at the end of each non-empty encoding. Example: a sum of 5 whose key 5
		/// is already taken gets key 261, so the offset is 256, and 5 + 256 gives that key back.
		/// </summary>
		private int firstUserData;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode128Barcode"/> class.
		/// </summary>
		public PDFCode128Barcode()
			: base()
		{
			// Ten units of quiet zone on each side of the bars.
			this.QuietZones.Left = this.QuietZones.Right = 10;
			isMixedBarcode = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFCode128Barcode"/> class.
		/// </summary>
		/// <param name="data">The data to encode.</param>
		public PDFCode128Barcode(string data)
			: this()
		{
			this.Data = data;
		}

		/// <summary>
		/// Builds the minimum data to fill a barcode.
		/// </summary>
		protected override void Initialize()
		{
			// The stop symbol set here is replaced by GetDataToEncode, which assigns both
			// startSymbol and stopSymbol for each encoding.
			this.stopSymbol = (char)255; //stop character ÿ
			this.allowedSymbols = TreeNodeStack.SortEmulator(31623); //all the available characters for this barcode
			intercharacterGapSize = 0;
			enableCheckSum = true;
			showCheckSum = false;
		}

		/// <summary>
		/// Gets the character used for check sum.
		/// </summary>
		/// <returns>The character used for check sum</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// When check sums are disabled the method returns null instead of an array.
			if (enableCheckSum)
			{
				//the data to encode
				string dataToEncode = GetDataToEncode(data);

				// The start symbol counts once, then each encoded character's value is multiplied
				// by its 1-based position, so switch and shift codes are weighted like data.
				// Example: start value 104 followed by entries of value 33 and 34 gives 104 + 33*1
				// + 34*2 = 205, and 205 % 103 = 102.
				int dataSum = lastContainer[startSymbol].AddBuilder;
				for (int i = 0; i < dataToEncode.Length; i++)
				{
					// Characters without an entry in the table add nothing to the sum.
					if (lastContainer.ContainsKey(dataToEncode[i]))
						dataSum = dataSum + lastContainer[dataToEncode[i]].AddBuilder * (i + 1);
				}
				dataSum = dataSum % 103;
				char dataSumSymbol = '\0';
				if (isMixedBarcode)
				{
					// Turns the sum back into the unique key under which GetDataToEncode stored
					// the check character entry.
					dataSumSymbol = (char)(dataSum + firstUserData);
				}
				else
				{
					// Without the mixed mode, the check character is the symbol this instance maps
					// to the sum's value.
					dataSumSymbol = GetSymbolByValue(dataSum);
				}
				return new char[] { dataSumSymbol }; 
			}
			return null;
		}

		/// <summary>
		///Gets the actual data string that will be transformed in its machine readable format.
		/// </summary>
		/// <param name="originalData">The original data string.</param>
		/// <returns></returns>
		protected override string GetDataToEncode(string originalData)
		{
			// Running weighted sum, seeded with the start value of the chosen code set (103, 104
			// or 105) and reduced modulo 103 at the end, mirroring the sum in GetCheckSumSymbols.
			int dataSum = 0;
			//current data position
			int currentDataPosition = 0;
			VectorResolver insertValuePair = null;
			//symbols mod
			PDFCode128ABarcode symbolModeA = new PDFCode128ABarcode();
			PDFCode128BBarcode symbolModeB = new PDFCode128BBarcode();
			PDFCode128CBarcode symbolModeC = new PDFCode128CBarcode();
			//clear our previously encoded data symbols
			lastContainer.Clear();
			// Null or empty data still yields start, stop and check entries from mode A, with the
			// check entry under the key '\0', and an empty encoded string.
			if (String.IsNullOrEmpty(originalData))
			{
				//we start with Code128A
				this.startSymbol = symbolModeA.lastHandler;
				lastContainer[symbolModeA.lastHandler] = symbolModeA.InsertBuilder[symbolModeA.lastHandler];
				//we end with stop symbol 
				this.stopSymbol = symbolModeA.managerMap;
				lastContainer[symbolModeA.managerMap] = symbolModeA.InsertBuilder[symbolModeA.managerMap];
				//at the end add the check sum symbol			
				lastContainer['\0'] = symbolModeA.InsertBuilder['\0'];
				return "";
			}
			else if (originalData.Length == 1)
			{
				// A single character is encoded in mode A if that set contains it, otherwise in
				// mode B; the returned string is the raw character, which is also its key in
				// lastContainer.
				if (symbolModeA.BuildAssistant.IndexOf(originalData[0]) != -1)
				{
					dataSum = 103;
					this.startSymbol = symbolModeA.lastHandler;
					lastContainer[symbolModeA.lastHandler] = symbolModeA.InsertBuilder[symbolModeA.lastHandler];
					//we end with stop character
					this.stopSymbol = symbolModeA.managerMap;
					lastContainer[symbolModeA.managerMap] = symbolModeA.InsertBuilder[symbolModeA.managerMap];
					lastContainer[originalData[0]] = symbolModeA.InsertBuilder[originalData[0]];
					insertValuePair = symbolModeA.InsertBuilder[originalData[0]];
					// With one character its weight is 1, so the check value is (start value +
					// character value) % 103; for example, 103 + 33 = 136 gives 33.
					dataSum = (dataSum + insertValuePair.AddBuilder * 1) % 103;
					char dataSumSymbol = symbolModeA.GetSymbolByValue(dataSum);
					// The check entry gets a key that does not clash with the start, stop or data
					// keys already stored.
					char firstUserData = GetUniqueSymbol((char)dataSum);
					this.firstUserData = firstUserData - dataSum;
					lastContainer[firstUserData] = symbolModeA.InsertBuilder[dataSumSymbol];
					return originalData;
				}
				else
				{
					dataSum = 104;
					this.startSymbol = symbolModeB.lastHandler;
					lastContainer[symbolModeB.lastHandler] = symbolModeB.InsertBuilder[symbolModeB.lastHandler];
					//we end with stop character
					this.stopSymbol = symbolModeB.managerMap;
					lastContainer[symbolModeB.managerMap] = symbolModeB.InsertBuilder[symbolModeB.managerMap];
					lastContainer[originalData[0]] = symbolModeB.InsertBuilder[originalData[0]];
					insertValuePair = symbolModeB.InsertBuilder[originalData[0]];
					dataSum = (dataSum + insertValuePair.AddBuilder * 1) % 103;
					char dataSumSymbol = symbolModeB.GetSymbolByValue(dataSum);
					char firstUserData = GetUniqueSymbol((char)dataSum);
					this.firstUserData = firstUserData - dataSum;
					lastContainer[firstUserData] = symbolModeB.InsertBuilder[dataSumSymbol];
					return originalData;
				}
			}
			else
			{
				//placeholder with start symbol
				string dataSymbols = "";

				currentDataPosition = 0;
				StringBuilder encodedData = new StringBuilder();
				int indexOfSymbol = 1;
				// Start set selection, in order: two leading digits start in C, two characters
				// both in set B start in B, both in set A start in A, then B if the first
				// character fits it, otherwise A. Only the first one or two characters are
				// consumed here.
				if (char.IsDigit(originalData[0])&&char.IsDigit(originalData[1]))
				{
					dataSymbols = TreeNodeStack.SortEmulator(31891); //symbol mode C
					dataSum = 105;
					this.startSymbol = symbolModeC.lastHandler;
					lastContainer[symbolModeC.lastHandler] = symbolModeC.InsertBuilder[symbolModeC.lastHandler];
					// Two digit characters become one value from 0 to 99, e.g. "42" gives 4 * 10 +
					// 2 = 42, used both as the table index and as the base for the unique key.
					char currentDataSymbol = (char)(((originalData[0] - '0') * 10) + (originalData[1] - '0'));
					char insertSybol = GetUniqueSymbol(currentDataSymbol);
					lastContainer[insertSybol] = symbolModeC.InsertBuilder[currentDataSymbol];
					encodedData.Append(insertSybol);
					currentDataPosition += 2;

					insertValuePair = symbolModeC.InsertBuilder[currentDataSymbol];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
				}
				else if (symbolModeB.BuildAssistant.IndexOf(originalData[0]) != -1
					&& symbolModeB.BuildAssistant.IndexOf(originalData[1]) != -1)
				{
					dataSymbols = TreeNodeStack.SortEmulator(12053); //symbol mode B
					dataSum = 104;
					this.startSymbol = symbolModeB.lastHandler;
					lastContainer[symbolModeB.lastHandler] = symbolModeB.InsertBuilder[symbolModeB.lastHandler];
					char currentDataSymbol = GetUniqueSymbol(originalData[0]);
					lastContainer[currentDataSymbol] = symbolModeB.InsertBuilder[originalData[0]];
					encodedData.Append(currentDataSymbol);

					currentDataSymbol = GetUniqueSymbol(originalData[1]);
					lastContainer[currentDataSymbol] = symbolModeB.InsertBuilder[originalData[1]];
					encodedData.Append(currentDataSymbol);

					currentDataPosition += 2;

					insertValuePair = symbolModeB.InsertBuilder[originalData[0]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
					insertValuePair = symbolModeB.InsertBuilder[originalData[1]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
				}
				else if (symbolModeA.BuildAssistant.IndexOf(originalData[0]) != -1
					&& symbolModeA.BuildAssistant.IndexOf(originalData[1]) != -1)
				{
					dataSymbols = TreeNodeStack.SortEmulator(14188); //symbol mode A
					dataSum = 103;
					this.startSymbol = symbolModeA.lastHandler;
					lastContainer[symbolModeA.lastHandler] = symbolModeA.InsertBuilder[symbolModeA.lastHandler];
					char currentDataSymbol = GetUniqueSymbol(originalData[0]);
					lastContainer[currentDataSymbol] = symbolModeA.InsertBuilder[originalData[0]];
					encodedData.Append(currentDataSymbol);

					currentDataSymbol = GetUniqueSymbol(originalData[1]);
					lastContainer[currentDataSymbol] = symbolModeA.InsertBuilder[originalData[1]];
					encodedData.Append(currentDataSymbol);
					currentDataPosition += 2;
					insertValuePair = symbolModeA.InsertBuilder[originalData[0]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;

					insertValuePair = symbolModeA.InsertBuilder[originalData[1]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
				}
				else if (symbolModeB.BuildAssistant.IndexOf(originalData[0]) != -1)
				{
					dataSymbols = TreeNodeStack.SortEmulator(12053);
					//symbol mode B
					dataSum = 104;
					this.startSymbol = symbolModeB.lastHandler;
					lastContainer[symbolModeB.lastHandler] = symbolModeB.InsertBuilder[symbolModeB.lastHandler];
					char currentDataSymbol = GetUniqueSymbol(originalData[0]);
					lastContainer[currentDataSymbol] = symbolModeB.InsertBuilder[originalData[0]];
					encodedData.Append(currentDataSymbol);
					currentDataPosition++;
					insertValuePair = symbolModeB.InsertBuilder[originalData[0]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
				}
				else
				{
					dataSymbols = TreeNodeStack.SortEmulator(14188); //symbol mode A
					dataSum = 103;
					this.startSymbol = symbolModeA.lastHandler;
					lastContainer[symbolModeA.lastHandler] = symbolModeA.InsertBuilder[symbolModeA.lastHandler];
					char currentDataSymbol = GetUniqueSymbol(originalData[0]);
					lastContainer[currentDataSymbol] = symbolModeA.InsertBuilder[originalData[0]];
					encodedData.Append(currentDataSymbol);
					currentDataPosition++;
					insertValuePair = symbolModeA.InsertBuilder[originalData[0]];
					dataSum += insertValuePair.AddBuilder * indexOfSymbol;
					indexOfSymbol++;
				}

				// Each pass either consumes input or emits a latch code that changes dataSymbols
				// without advancing, so the next pass encodes the same position in the new set.
				// indexOfSymbol grows once per emitted character, so weights follow output
				// positions.
				while (currentDataPosition < originalData.Length)
				{
					if (dataSymbols == TreeNodeStack.SortEmulator(14188)) //if symbol mode A 
					{
						// Counts the run of digits starting at the current position.
						int nextNumbers = 0;
						while (currentDataPosition + nextNumbers < originalData.Length)
						{
							if (!char.IsDigit(originalData[currentDataPosition + nextNumbers]))
								break;
							nextNumbers++;
						}
						// A run of four or more digits latches to mode C; shorter runs stay in the
						// current set. Example: "AB12" stays in B, while "AB1234" emits A and B,
						// then the C latch, then the pairs 12 and 34.
						if (nextNumbers >= 4)
						{
							//take all this four then switch to symbol mode C
							dataSymbols = TreeNodeStack.SortEmulator(31891);//symbol mode C
							encodedData.Append((char)252); //switch to C
							lastContainer[(char)252] =
								symbolModeA.InsertBuilder[(char)252];

							insertValuePair = symbolModeA.InsertBuilder[(char)252];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							continue;
						}
						if (symbolModeA.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
						{
							char currentDataSymbol = GetUniqueSymbol(originalData[currentDataPosition]);
							encodedData.Append(currentDataSymbol);
							lastContainer[currentDataSymbol] =
								symbolModeA.InsertBuilder[originalData[currentDataPosition]];
							insertValuePair = symbolModeA.InsertBuilder[originalData[currentDataPosition]];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							currentDataPosition++;
						}
						else if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
						{
							// A character found only in set B latches to B when the next character
							// is also in B; if it is the last character or the next one is not in
							// B, a single shift code plus the character is emitted and the mode
							// stays A.
							if (currentDataPosition + 1 < originalData.Length)
							{
								if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition + 1]) != -1)
								{
									//switch to mode B
									dataSymbols = TreeNodeStack.SortEmulator(12053);
									encodedData.Append((char)251); //switch to B
									lastContainer[(char)251] =
										symbolModeA.InsertBuilder[(char)251];

									insertValuePair = symbolModeA.InsertBuilder[(char)251];
									dataSum += insertValuePair.AddBuilder * indexOfSymbol;
									indexOfSymbol++;
									continue;
								}
							}
							//switch using shift
							encodedData.Append((char)244); //shift to B
							lastContainer[(char)244] =
								symbolModeA.InsertBuilder[(char)244];
							char currentDataSymbol = GetUniqueSymbol(originalData[currentDataPosition]);
							encodedData.Append(currentDataSymbol);
							lastContainer[currentDataSymbol] =
								symbolModeB.InsertBuilder[originalData[currentDataPosition]];
							insertValuePair = symbolModeA.InsertBuilder[(char)244];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							insertValuePair = symbolModeB.InsertBuilder[originalData[currentDataPosition]];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							currentDataPosition++;
						}
					}
					else if (dataSymbols == TreeNodeStack.SortEmulator(12053)) //if symbol mode B 
					{
						int nextNumbers = 0;
						while (currentDataPosition + nextNumbers < originalData.Length)
						{
							if (!char.IsDigit(originalData[currentDataPosition + nextNumbers]))
								break;
							nextNumbers++;
						}
						// Same four-digit rule as in mode A.
						if (nextNumbers >= 4)
						{
							//take all this four then switch to symbol mode C
							dataSymbols = TreeNodeStack.SortEmulator(31891);//symbol mode C
							encodedData.Append((char)252); //switch to C
							lastContainer[(char)252] =
								symbolModeB.InsertBuilder[(char)252];

							insertValuePair = symbolModeB.InsertBuilder[(char)252];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							continue;
						}
						if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
						{
							char currentDataSymbol = GetUniqueSymbol(originalData[currentDataPosition]);
							encodedData.Append(currentDataSymbol);
							lastContainer[currentDataSymbol] =
								symbolModeB.InsertBuilder[originalData[currentDataPosition]];
							insertValuePair = symbolModeB.InsertBuilder[originalData[currentDataPosition]];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							currentDataPosition++;
						}
						else if (symbolModeA.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
						{
							// Mirror of the mode A case: latch to A when two A characters follow,
							// otherwise shift for one character.
							if (currentDataPosition + 1 < originalData.Length)
							{
								if (symbolModeA.BuildAssistant.IndexOf(originalData[currentDataPosition + 1]) != -1)
								{
									//switch to mode A
									dataSymbols = TreeNodeStack.SortEmulator(14188);
									encodedData.Append((char)250); //switch to A
									lastContainer[(char)250] =
										symbolModeB.InsertBuilder[(char)250];

									insertValuePair = symbolModeB.InsertBuilder[(char)250];
									dataSum += insertValuePair.AddBuilder * indexOfSymbol;
									indexOfSymbol++;
									continue;
								}
							}
							//switch using shift
							encodedData.Append((char)244); //shift to A
							lastContainer[(char)244] =
								symbolModeB.InsertBuilder[(char)244];
							char currentDataSymbol = GetUniqueSymbol(originalData[currentDataPosition]);
							encodedData.Append(currentDataSymbol);
							lastContainer[currentDataSymbol] =
								symbolModeA.InsertBuilder[originalData[currentDataPosition]];
							insertValuePair = symbolModeB.InsertBuilder[(char)244];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							insertValuePair = symbolModeA.InsertBuilder[originalData[currentDataPosition]];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
							currentDataPosition++;
						}
					}
					else if (dataSymbols == TreeNodeStack.SortEmulator(31891))//if symbol mode C
					{
						// In mode C a pair of digits is consumed as one value; otherwise a latch
						// code to B or A is emitted without advancing.
						if (currentDataPosition + 1 < originalData.Length)
						{
							if (char.IsDigit(originalData[currentDataPosition])
								&& char.IsDigit(originalData[currentDataPosition + 1]))
							{
								char currentDataSymbol = (char)(((originalData[currentDataPosition] - '0') * 10) +
									(originalData[currentDataPosition + 1] - '0'));
								char insertSybol = GetUniqueSymbol(currentDataSymbol);
								lastContainer[insertSybol] = symbolModeC.InsertBuilder[currentDataSymbol];
								encodedData.Append(insertSybol);
								currentDataPosition += 2;
								insertValuePair = symbolModeC.InsertBuilder[currentDataSymbol];
								dataSum += insertValuePair.AddBuilder * indexOfSymbol;
								indexOfSymbol++;
								continue;
							}
						}
						// With at least two characters left, B is chosen when both the current and
						// the next character are in set B.
						if (currentDataPosition + 1 < originalData.Length)
						{
							if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
							{
								if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition + 1]) != -1)
								{
									//switch to mode B
									dataSymbols = TreeNodeStack.SortEmulator(12053);
									encodedData.Append((char)251); //switch to B
									lastContainer[(char)251] =
										symbolModeC.InsertBuilder[(char)251];

									insertValuePair = symbolModeC.InsertBuilder[(char)251];
									dataSum += insertValuePair.AddBuilder * indexOfSymbol;
									indexOfSymbol++;
									continue;
								}
							}
						}
						// Otherwise, with two or more characters left, latches to A when the
						// current character is in set A.
						if (currentDataPosition + 1 < originalData.Length)
						{
							if (symbolModeA.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
							{
								if (symbolModeA.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
								{
									//switch to mode A
									dataSymbols = TreeNodeStack.SortEmulator(14188);
									encodedData.Append((char)250); //switch to A
									lastContainer[(char)250] =
										symbolModeC.InsertBuilder[(char)250];

									insertValuePair = symbolModeC.InsertBuilder[(char)250];
									dataSum += insertValuePair.AddBuilder * indexOfSymbol;
									indexOfSymbol++;
									continue;
								}
							}
						}
						// Reached with one character left or when the earlier tests fail: latches
						// to B if the character is in set B, else to A; the character itself is
						// emitted on the next pass.
						if (symbolModeB.BuildAssistant.IndexOf(originalData[currentDataPosition]) != -1)
						{
							//switch to mode B
							dataSymbols = TreeNodeStack.SortEmulator(12053);
							encodedData.Append((char)251); //switch to B
							lastContainer[(char)251] =
								symbolModeC.InsertBuilder[(char)251];

							insertValuePair = symbolModeC.InsertBuilder[(char)251];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
						}
						else
						{
							//switch to mode A
							dataSymbols = TreeNodeStack.SortEmulator(14188);
							encodedData.Append((char)250); //switch to A
							lastContainer[(char)250] =
								symbolModeC.InsertBuilder[(char)250];

							insertValuePair = symbolModeC.InsertBuilder[(char)250];
							dataSum += insertValuePair.AddBuilder * indexOfSymbol;
							indexOfSymbol++;
						}
					}
				}
				// Here the check value's entry is looked up in the mode A table whichever set the
				// data started in, and the stop entry likewise comes from mode A.
				dataSum = dataSum % 103;
				char dataSumSymbol = symbolModeA.GetSymbolByValue(dataSum);
				char firstUserData = GetUniqueSymbol((char)dataSum);
				// Saved so GetCheckSumSymbols can turn its recomputed sum back into this key.
				this.firstUserData = firstUserData - dataSum;
				lastContainer[firstUserData] = symbolModeA.InsertBuilder[dataSumSymbol];
				this.stopSymbol = symbolModeA.managerMap;
				lastContainer[symbolModeA.managerMap] = symbolModeA.InsertBuilder[symbolModeA.managerMap];
				return encodedData.ToString();
			}
		}

		/// <summary>
		/// Returns a key not yet present in lastContainer by adding 256 until one is free, so
		/// repeated characters each keep their own entry. Example: a second 'A' (65) becomes 321
		/// and a third 577; because the result is a char, the additions wrap modulo 65536.
		/// </summary>
		private char GetUniqueSymbol(char symbol)
		{
			while (lastContainer.ContainsKey(symbol))
				symbol += (char)256;
			return symbol;
		}
	}
}
