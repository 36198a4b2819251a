/*
 * Builds a decoder for one PDF font from its font dictionary and uses it to turn raw string bytes
 * into glyph records or plain text. The constructor runs SaveConfig once. It picks an encoding
 * from /Encoding (a name, a dictionary with BaseEncoding and Differences, or a match in the
 * supplied collection), may wrap it in a NetworkList filled from a ToUnicode stream, and may
 * replace it based on descendant CIDSystemInfo. CleanMemory tokenizes that stream and passes each
 * rebuilt operand group to ReduceFunction, EditPath or UncheckAspect, which record code-to-string
 * mappings. FindProject and ToggleFunction branch on the stored encoding's runtime type to choose
 * one-byte, two-byte or variable-length codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NodeProvider
	{
		/// <summary>
		/// The one encoding chosen during construction; the decoding methods read it, and the
		/// private builders called by SaveConfig overwrite it in place.
		/// </summary>
		private PDFEncoding m_encoding;

		#region Construction & Destruction
		internal NodeProvider(PDFCosDictionary fontDict, PDFEncodingCollection encodingMap)
		{
			// SaveConfig assigns m_encoding as it works and returns that same field, so this
			// assignment stores the final object again.
			m_encoding = SaveConfig(fontDict, encodingMap);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Exposes the chosen encoding, which is null when no branch in SaveConfig produced one.
		/// </summary>
		internal PDFEncoding SortEmulator
		{
			get { return m_encoding; }
		}

		#endregion

		#region Public methods
		/// <summary>
		/// Each glyph carries its code in AddBuilder and its decoded text. Any encoding that
		/// matches none of the type tests, including a null one, falls through to the last branch,
		/// which turns each byte into the char with the same value.
		/// </summary>
		internal List<PDFTextGlyph> FindProject(byte[] bytes)
		{
			List<PDFTextGlyph> list = new List<PDFTextGlyph>();
			if (m_encoding is ConditionType)
			{
				for (int j = 0; j < bytes.Length; j++)
				{
					PDFTextGlyph textGlyph = new PDFTextGlyph();
					textGlyph.AddBuilder = bytes[j];
					textGlyph.Text = new string(m_encoding.HideReference(bytes[j]));
					list.Add(textGlyph);
				}
			}
			else if (m_encoding is EditorLoader)
			{
				EditorLoader pdfIdentityEncoding = m_encoding as EditorLoader;
				list.AddRange(pdfIdentityEncoding.InsertDisk(bytes));
			}
			else if (m_encoding is NetworkList)
			{
				NetworkList pdfCompositeFontEncoding = m_encoding as NetworkList;
				for (int j = 0; j < bytes.Length; j++)
				{
					PDFTextGlyph textGlyph = new PDFTextGlyph();
					// A byte accepted by DisableQueue is kept as a one-byte code, but the two-byte
					// test below can overwrite it, so an accepted two-byte code takes precedence.
					if (pdfCompositeFontEncoding.DisableQueue(bytes[j]))
					{
						textGlyph.AddBuilder = bytes[j];
					}
					if (j + 1 < bytes.Length)
					{
						// Big-endian pair, for example bytes 0x01 and 0x41 give 0x0141 = 321.
						int code = bytes[j] * 256 + bytes[j + 1];
						if (pdfCompositeFontEncoding.ReplaceStub(code))
						{
							// Skips the second byte of the pair; CleanMemory is set to 2 only for
							// glyphs built from two bytes.
							j++;
							textGlyph.AddBuilder = code;
							textGlyph.CleanMemory = 2;
						}
					}
					// If neither test accepted the byte, AddBuilder keeps the value a new
					// PDFTextGlyph starts with, and that value is what gets looked up; a null
					// result leaves Text unset.
					char[] chars = m_encoding.HideReference(textGlyph.AddBuilder);
					if (chars != null)
						textGlyph.Text = new string(chars);

					list.Add(textGlyph);
				}
			}
			else if (m_encoding is PageOptions || m_encoding is EditorStack)
			{
				// Fixed two-byte codes, for example 0x00 0x2A gives 42; an odd trailing byte is
				// ignored.
				for (int j = 0; j < bytes.Length / 2; j++)
				{
					PDFTextGlyph textGlyph = new PDFTextGlyph();
					textGlyph.CleanMemory = 2;
					textGlyph.AddBuilder = bytes[2 * j] * 256 + bytes[2 * j + 1];
					textGlyph.Text = new string(m_encoding.HideReference(textGlyph.AddBuilder));
					list.Add(textGlyph);
				}
			}
			else
			{
				for (int j = 0; j < bytes.Length; j++)
				{
					PDFTextGlyph textGlyph = new PDFTextGlyph();
					textGlyph.AddBuilder = bytes[j];
					textGlyph.Text = ((char)bytes[j]).ToString();
					list.Add(textGlyph);
				}
			}

			return list;
		}

		/// <summary>
		/// Applies the same per-encoding splitting as FindProject but appends only the decoded
		/// text, with no glyph records.
		/// </summary>
		internal string ToggleFunction(byte[] bytes)
		{
			StringBuilder text = new StringBuilder();
			if (m_encoding is ConditionType)
			{
				for (int j = 0; j < bytes.Length; j++)
				{
					text.Append(m_encoding.HideReference(bytes[j]));
				}
			}
			else if (m_encoding is EditorLoader)
			{
				EditorLoader pdfIdentityEncoding = m_encoding as EditorLoader;
				text.Append(pdfIdentityEncoding.SearchAssembly(bytes));
			}
			else
			{
				int cid = 0;
				if (m_encoding is NetworkList)
				{
					NetworkList pdfCompositeFontEncoding = m_encoding as NetworkList;
					for (int j = 0; j < bytes.Length; j++)
					{
						if (pdfCompositeFontEncoding.DisableQueue(bytes[j]))
						{
							cid = bytes[j];
						}
						if (j + 1 < bytes.Length)
						{
							int code = bytes[j] * 256 + bytes[j + 1];
							if (pdfCompositeFontEncoding.ReplaceStub(code))
							{
								j++;
								cid = code;
							}
						}
						char[] chars = m_encoding.HideReference(cid);
						if (chars != null)
							text.Append(chars);
					}
				}
				else if ((m_encoding is PageOptions) || (m_encoding is EditorStack))
				{
					// Same big-endian pairing as FindProject; an odd trailing byte is dropped.
					for (int j = 0; j < bytes.Length / 2; j++)
					{
						cid = bytes[2 * j] * 256 + bytes[2 * j + 1];
						text.Append(m_encoding.HideReference(cid));
					}
				}
				else
				{
					for (int j = 0; j < bytes.Length; j++)
						text.Append((char)bytes[j]);

				}
			}

			return text.ToString();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Resets the field first because the AddBuilder overloads assign m_encoding directly.
		/// isValid controls whether a ToUnicode stream is used later.
		/// </summary>
		private PDFEncoding SaveConfig(PDFCosDictionary fontDict, PDFEncodingCollection encodingMap)
		{
			m_encoding = null;

			bool isValid = false;
			string strEncoding = "";
			PDFCosName nameEncoding;
            if (fontDict[PDFNames.Encoding] != null)
            {
                nameEncoding = fontDict[PDFNames.Encoding] as PDFCosName;
                if (nameEncoding != null)
                {
                    strEncoding = nameEncoding.Value;
                    // Starts as true only for a WinAnsiEncoding name; every other name, and the
                    // dictionary form, leaves it false.
                    isValid = (strEncoding == PDFNames.WinAnsiEncoding.Value);

                    if (isValid)
                    {
                        PDFCosDictionary fontDescriptor = fontDict[PDFNames.FontDescriptor] as PDFCosDictionary;

                        if (fontDescriptor != null)
                        {
                            PDFCosStream fontFile = fontDescriptor[PDFNames.FontFile] as PDFCosStream;
                            PDFCosStream fontFile2 = fontDescriptor[PDFNames.FontFile2] as PDFCosStream;
                            PDFCosStream fontFile3 = fontDescriptor[PDFNames.FontFile3] as PDFCosStream;
                            // An embedded FontFile, FontFile2 or FontFile3 stream clears isValid,
                            // so an available ToUnicode map takes over.
                            isValid = ((fontFile == null) && (fontFile2 == null) && (fontFile3 == null));
                        }
                    }

                    // Maps recognized names. If AddBuilder leaves m_encoding null, the supplied
                    // collection is searched for the first entry whose FindControl equals the
                    // name.
                    this.AddBuilder(nameEncoding, false);

                    if (m_encoding == null && encodingMap != null)
                    {
                        for (int i = 0; i < encodingMap.Count; i++)
                        {
                            if (strEncoding == encodingMap[i].FindControl)
                            {
                                this.m_encoding = encodingMap[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Dictionary form: builds a base encoding and applies its Differences array.
                    PDFCosDictionary dict = fontDict[PDFNames.Encoding] as PDFCosDictionary;
                    if (dict != null)
                        this.AddBuilder(dict);
                }
            }
            else
            {
                // Without an /Encoding entry, the shared WinAnsi encoding is used.
                this.AddBuilder(PDFNames.WinAnsiEncoding, false);
            }


			PDFCosStream toUnicode = fontDict[PDFNames.ToUnicode] as PDFCosStream;

			// The current encoding is passed to NetworkList only when it is a ConditionType;
			// otherwise null is passed. CleanMemory must run after this, because its parsers cast
			// m_encoding to NetworkList.
			if (!isValid && toUnicode != null)
			{
                this.m_encoding = new NetworkList(this.m_encoding as ConditionType);
				this.CleanMemory(toUnicode);
			}

			// For one fixed encoding name with no ToUnicode stream, the first DescendantFonts
			// entry's registry and ordering are joined with a fixed separator and compared to one
			// fixed string. On a match, the shared ClientInvoker.FormatActivity instance replaces
			// the encoding.
			if (strEncoding == TreeNodeStack.SortEmulator(25207))
			{
				if (toUnicode == null &&
					fontDict[PDFNames.DescendantFonts] is PDFCosArray &&
					((PDFCosArray)fontDict[PDFNames.DescendantFonts])[0] is PDFCosDictionary)
				{
					// Reassigns only the local parameter; the caller's dictionary is not touched.
					fontDict = (PDFCosDictionary)((PDFCosArray)fontDict[PDFNames.DescendantFonts])[0];
					if (fontDict[PDFNames.CIDSystemInfo] is PDFCosDictionary)
					{
						PDFCosDictionary cidSystemInfo = (PDFCosDictionary)fontDict[PDFNames.CIDSystemInfo];
						string registry = cidSystemInfo.GetKeyValueAsString(PDFNames.Registry, "");
						string ordering = cidSystemInfo.GetKeyValueAsString(PDFNames.Ordering, "");
						if (registry + TreeNodeStack.SortEmulator(32926) + ordering == TreeNodeStack.SortEmulator(567443))
							this.m_encoding = ClientInvoker.FormatActivity;
					}
				}
			}

			return m_encoding;
		}

		/// <summary>
		/// Maps a recognized name to an encoding. When isBaseEncoding is true, the first three
		/// groups create a fresh instance, because the Differences pass then changes it through
		/// OrderNetwork; otherwise shared instances are used. The EditorStack and StoreProvider
		/// groups ignore the flag. An unrecognized name leaves m_encoding unchanged.
		/// </summary>
		private void AddBuilder(PDFCosName nameEncoding, bool isBaseEncoding)
		{
			string strEncoding = nameEncoding.Value;

			if (strEncoding != null)
			{
				if (strEncoding == TreeNodeStack.SortEmulator(567468) ||
					strEncoding == TreeNodeStack.SortEmulator(567538) ||
					strEncoding == TreeNodeStack.SortEmulator(71874))
				{
					this.m_encoding = isBaseEncoding ? (PDFEncoding)new CommandStack() : ViewManager.FormatActivity;
				}
				else if (strEncoding == TreeNodeStack.SortEmulator(415339))
				{
					this.m_encoding = isBaseEncoding ? (PDFEncoding)new ConditionStack() : ConditionStack.FormatActivity;
				}
				else if (strEncoding == TreeNodeStack.SortEmulator(414481))
				{
					this.m_encoding = isBaseEncoding ? (PDFEncoding)new ToolboxSerializer() : ToolboxSerializer.FormatActivity;
				}
				else if (strEncoding == TreeNodeStack.SortEmulator(563139) ||
					strEncoding == TreeNodeStack.SortEmulator(562698) ||
					strEncoding == TreeNodeStack.SortEmulator(69647) ||
					strEncoding == TreeNodeStack.SortEmulator(69734) ||
					strEncoding == TreeNodeStack.SortEmulator(69678) ||
					strEncoding == TreeNodeStack.SortEmulator(562982) ||
					strEncoding == TreeNodeStack.SortEmulator(69705) ||
					strEncoding == TreeNodeStack.SortEmulator(69618) ||
					strEncoding == TreeNodeStack.SortEmulator(563011) ||
					strEncoding == TreeNodeStack.SortEmulator(25207))
				{
					this.m_encoding = EditorStack.SplitWindow;
				}
				else if (strEncoding == TreeNodeStack.SortEmulator(567503) ||
					strEncoding == TreeNodeStack.SortEmulator(567583) ||
					strEncoding == TreeNodeStack.SortEmulator(567614) ||
					strEncoding == TreeNodeStack.SortEmulator(562955) ||
					strEncoding == TreeNodeStack.SortEmulator(567645) ||
					strEncoding == TreeNodeStack.SortEmulator(567672) ||
					strEncoding == TreeNodeStack.SortEmulator(567701) ||
					strEncoding == TreeNodeStack.SortEmulator(567730) ||
					strEncoding == TreeNodeStack.SortEmulator(567759) ||
					strEncoding == TreeNodeStack.SortEmulator(418887))
				{
					this.m_encoding = EditorStack.PrintAssistant;
				}
				else if (strEncoding == TreeNodeStack.SortEmulator(562828) ||
					strEncoding == TreeNodeStack.SortEmulator(562853))
				{
					this.m_encoding = new StoreProvider();
				}
			}
		}

		private void AddBuilder(PDFCosDictionary fontDctionary)
		{
			// A missing BaseEncoding defaults to WinAnsiEncoding.
			PDFCosName baseEncoding = fontDctionary[PDFNames.BaseEncoding] as PDFCosName;
			if (baseEncoding == null)
			{
				baseEncoding = PDFNames.WinAnsiEncoding;
			}
			this.AddBuilder(baseEncoding, true);

			// Differences mixes numbers and names: a number sets the current code, and each name
			// maps the current code and then advances it. For example, [32 /space /exclam] maps
			// code 32 to the glyph found for space and code 33 to the one for exclam.
			PDFCosArray differencesDictionary = fontDctionary[PDFNames.Differences] as PDFCosArray;
			if (differencesDictionary != null)
			{
				int i = 0;
				for (int j = 0; j < differencesDictionary.Length; ++j)
				{
					PDFCosName name = differencesDictionary[j] as PDFCosName;
					if (name != null)
					{
						// Drops the first character of the name value before any lookup.
						string str = name.Value.Substring(1);

						// When the name ends with a fixed suffix, its last three characters are
						// removed before lookup.
						if (str.EndsWith(TreeNodeStack.SortEmulator(567788)))
							str = str.Remove(str.Length - 3);

						char charAdobeGlyph;
						// The glyph list is tried first; the numeric forms below are used only
						// when the name is not in it.
						if (PDFAdobeGlyphList.SortEmulator.TryGetValue(str, out charAdobeGlyph))
						{
							this.m_encoding.OrderNetwork(i, charAdobeGlyph.ToString());
						}
						else if (str.StartsWith(TreeNodeStack.SortEmulator(464123)))
						{
							// After a fixed three-character prefix, exactly four hex digits are
							// required; for example "0041" gives 0x41, the char 'A'.
							str = str.Substring(3);
							if (str.Length == 4)
							{
								int charCode;

								if (int.TryParse(str,
													 NumberStyles.HexNumber, CultureInfo.InvariantCulture, out charCode))
								{
									this.m_encoding.OrderNetwork(i, ((char)charCode).ToString());
								}
							}
						}
						else if (str.StartsWith(TreeNodeStack.SortEmulator(87302)))
						{
							// After a fixed one-character prefix, hex of any length is accepted.
							str = str.Substring(1);
							if (str.Length > 0)
							{
								int charCode;

								if (int.TryParse(str,
													 NumberStyles.HexNumber, CultureInfo.InvariantCulture, out charCode))
								{
									if (charCode <= 0xffff)
									{
										// Values from 0xD800 to 0xDFFF are skipped because they
										// are lone surrogate values.
										if (charCode < 0xd800 || charCode > 0xdfff)
											this.m_encoding.OrderNetwork(i, ((char)charCode).ToString());
									}
									else if (charCode <= 0x10ffff)
									{
										// Values above 0xFFFF become a surrogate pair; for example
										// 0x1F600 yields a two-char string.
										this.m_encoding.OrderNetwork(i, Char.ConvertFromUtf32(charCode));
									}
								}
							}
						}
						// Advances for every name, even one that produced no mapping, so later
						// names keep their positions.
						++i;
					}
					else
					{
						PDFCosNumber number = differencesDictionary[j] as PDFCosNumber;
						if (number != null)
						{
							// A number restarts the code counter at that value.
							i = (int)number.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the ToUnicode stream as tokens through PaneSet and rebuilds each operand group in
		/// outputBuffer. Hex strings are rewritten as &lt;HEX&gt; text. Keyword tokens toggle three
		/// modes: isChar sends two-operand groups to UncheckAspect, isRange sends three-operand
		/// groups to ReduceFunction, and isCidRange sends groups to EditPath. j is the fill length
		/// and flagParse counts operands in the current group.
		/// </summary>
		private void CleanMemory(PDFCosStream stream)
		{
			int flagParse = 0;

			// Initial capacity only; GrowBuffer enlarges outputBuffer as needed.
			byte[] inputBuffer = new byte[16384];
			byte[] outputBuffer = new byte[16384];
			int j = 0;
			// Each byte is written as two uppercase hex digits; for example 0x3A becomes '3','A'.
			byte[] hex = { (byte)'0', (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6', (byte)'7',
						   (byte)'8', (byte)'9', (byte)'A', (byte)'B', (byte)'C', (byte)'D', (byte)'E', (byte)'F' };
			bool isRange = false;
			bool isCidRange = false;
			bool isChar = false;

			bool error = false;
			int count = 0;

			int pos = 0;
			int l = 0;

			PDFBlockStream blockStream = stream.DecodedStream as PDFBlockStream;

			PaneSet contentParser = new PaneSet(blockStream);

			while (error == false)
			{
				ProcessLoader input;
				// A negative count ends parsing at once.
				count = contentParser.SaveConfig.CleanProcess(inputBuffer, out input);
				if (count < 0)
				{
					error = true;
					return;
				}

				switch (input)
				{
					// These two token kinds end the loop.
					case ProcessLoader.dataList:
					case ProcessLoader.handlerCollection:
						error = true;
						continue;
					// In isCidRange mode, this token's bytes are copied raw and complete the
					// group. EditPath reads characters outside angle brackets as decimal digits.
					case ProcessLoader.lastHandler:
						if (isCidRange)
						{
							outputBuffer = GrowBuffer(outputBuffer, j + count);
							for (int i = 0; i < count; i++)
							{
								outputBuffer[j++] = inputBuffer[i];
							}
							EditPath(outputBuffer, j);
							flagParse = 0;
							j = 0;
						}
						continue;
					case ProcessLoader.rootUserData:
						// Reserves 2*count digits plus the two angle brackets.
						outputBuffer = GrowBuffer(outputBuffer, j + 2 * count + 2);
						outputBuffer[j++] = (byte)'<';
						for (l = 0; l < count; l++)
						{
							outputBuffer[j++] = hex[inputBuffer[l] / 0x10];
							outputBuffer[j++] = hex[inputBuffer[l] % 0x10];
						}
						outputBuffer[j++] = (byte)'>';
						flagParse++;
						// Two operands complete a char entry; with no mode active, the pair is
						// discarded.
						if (flagParse == 2)
						{
							if (isChar)
							{
								UncheckAspect(outputBuffer, j);
								flagParse = 0;
								j = 0;
							}
							else if (isRange == false && isCidRange == false)
							{
								flagParse = 0;
								j = 0;
							}
						}
						// A third operand completes a range entry.
						if (flagParse == 3)
						{
							if (isRange)
							{
								ReduceFunction(outputBuffer, j);
							}
							else if (isCidRange)
							{
								EditPath(outputBuffer, j);
							}

							flagParse = 0;
							j = 0;
						}
						continue;
					case ProcessLoader.outputHandle:
						// The token bytes are turned into text by
						// ViewManager.FormatActivity.DeleteToolbar and compared with six fixed
						// strings. The three matches that set a mode also discard any partial
						// group.
						string str = ViewManager.FormatActivity.DeleteToolbar(inputBuffer, 0, count);
						if (str == TreeNodeStack.SortEmulator(567795))
						{
							isChar = true;
							flagParse = 0;
							j = 0;
						}
						if (str == TreeNodeStack.SortEmulator(567818))
						{
							isRange = true;
							flagParse = 0;
							j = 0;
						}
						if (str == TreeNodeStack.SortEmulator(562563))
						{
							isCidRange = true;
							flagParse = 0;
							j = 0;
						}
						if (str == TreeNodeStack.SortEmulator(567843))
						{
							isChar = false;
						}
						if (str == TreeNodeStack.SortEmulator(567862))
						{
							isRange = false;
						}
						if (str == TreeNodeStack.SortEmulator(562611))
						{
							isCidRange = false;
						}

						continue;
					// Collects colorAvailable tokens raw and rootUserData tokens as hex until a
					// rootVersion token closes the run; other token kinds inside are skipped.
					// ReduceFunction treats '[' and ']' in the result as delimiters.
					case ProcessLoader.colorAvailable:
						while (input != ProcessLoader.rootVersion && input != ProcessLoader.dataList && input != ProcessLoader.handlerCollection)
						{
							if (input == ProcessLoader.colorAvailable)
							{
								outputBuffer = GrowBuffer(outputBuffer, j + count);
								System.Array.Copy(inputBuffer, 0, outputBuffer, j, count);
								j += count;
							}
							else if (input == ProcessLoader.rootUserData)
							{
								outputBuffer = GrowBuffer(outputBuffer, j + 2 * count + 2);
								outputBuffer[j++] = (byte)'<';
								for (pos = 0; pos < count; pos++)
								{
									outputBuffer[j++] = hex[inputBuffer[pos] / 0x10];
									outputBuffer[j++] = hex[inputBuffer[pos] % 0x10];
								}
								outputBuffer[j++] = (byte)'>';
							}

							count = contentParser.SaveConfig.CleanProcess(inputBuffer, out input);
						}

						if (input == ProcessLoader.rootVersion)
						{
							outputBuffer = GrowBuffer(outputBuffer, j + count);
							System.Array.Copy(inputBuffer, 0, outputBuffer, j, count);
							j += count;
							if (isRange)
							{
								ReduceFunction(outputBuffer, j);
							}
							flagParse = 0;
							j = 0;
							continue;
						}

						// The run ended on dataList or handlerCollection instead of rootVersion,
						// so parsing stops.
						error = true;
						continue;
					default:
						continue;
				}
			}
		}

		/// <summary>
		/// Returns the same array when it is already large enough, so callers must use the returned
		/// reference. For example, length 16384 with required 20000 grows to 32768.
		/// </summary>
		private static byte[] GrowBuffer(byte[] buffer, int required)
		{
			if (required > buffer.Length)
				Array.Resize(ref buffer, Math.Max(required, buffer.Length * 2));
			return buffer;
		}

		/// <summary>
		/// The first two hex operands are the start and end codes, and their digit count divided by
		/// two gives the code's byte length. Each later group of four hex digits is one UTF-16 char
		/// of a destination. For example, &lt;0020&gt;&lt;0022&gt;&lt;0041&gt; maps 0x20, 0x21 and
		/// 0x22 to "A", "B" and "C".
		/// </summary>
		private void ReduceFunction(byte[] inputBuffer, int countInput)
		{
			int[] startCode = new int[2];
			int[] startLength = new int[2];
			int flagParse = 0;
			List<List<char>> unicode = new List<List<char>>();
			List<char> subunicode = new List<char>();
			int unicodeIndex = 0;
			int index = 0;
			bool staFlag = false;
			bool unicodeFlag = false;

			for (int j = 0; j < countInput; j++)
			{
				if (inputBuffer[j] == '<')
				{
					staFlag = true;
					continue;
				}
				else if (inputBuffer[j] == '>')
				{
					staFlag = false;

					if (unicodeFlag)
					{
						// Flushes digits left over from a group shorter than four.
						if (index > 0)
						{
							subunicode.Add((char)unicodeIndex);
							unicodeIndex = 0;
							index = 0;
						}

						unicode.Add(subunicode);
						subunicode = new List<char>();
					}
					else if (flagParse < 2)
					{
						// Byte length of the code, for example <0020> has four digits and gives 2.
						startLength[flagParse] = index / 2; ;
						startCode[flagParse++] = unicodeIndex;

						if (flagParse >= 2)
						{
							unicodeFlag = true;
						}
					}
					unicodeIndex = 0;
					index = 0;
					continue;
				}
				else if (inputBuffer[j] == '[')
				{
					unicodeFlag = true;
					continue;
				}
				else if (inputBuffer[j] == ']')
				{
					unicodeFlag = false;
					continue;
				}

				if (staFlag)
				{
					// The value ViewAttribute.FindProject returns for the character is shifted in
					// as the next four bits.
					unicodeIndex = (unicodeIndex << 4) + ViewAttribute.FindProject(inputBuffer[j]);
					++index;
					if (index == 4 && unicodeFlag)
					{
						subunicode.Add((char)(unicodeIndex));
						unicodeIndex = 0;
						index = 0;
					}
				}
			}

			if (startCode[0] < 0)
				return;

			// The end code is capped at 0xFFFF.
			int lastCode = Math.Min(startCode[1], 0xFFFF);

			if (unicode.Count == 1)
			{
				if (unicode[0].Count > 0)
				{
					List<char> work = unicode[0];
					// With a single destination, only its last char is incremented for each
					// following code.
					int workIndex = work[work.Count - 1];
					for (int j = startCode[0]; j <= lastCode; j++)
					{

						string str = new string(work.ToArray());
						this.m_encoding.OrderNetwork(j, str);
						(this.m_encoding as NetworkList).RebuildCommand(j, startLength[0]);

						++workIndex;
						work[work.Count - 1] = (char)(workIndex);
					}
				}
			}
			else
			{
				// With an array, each element maps the next code; the loop stops at whichever runs
				// out first, the range or the elements.
				for (int j = startCode[0]; j <= lastCode && j - startCode[0] < unicode.Count; j++)
				{
					string str = new string(unicode[j - startCode[0]].ToArray());
					this.m_encoding.OrderNetwork(j, str);
					(this.m_encoding as NetworkList).RebuildCommand(j, startLength[0]);
				}
			}
		}

		/// <summary>
		/// Reads two hex operands as the code range and the decimal digits outside brackets as the
		/// first destination char. For example, &lt;0010&gt;&lt;0012&gt; followed by 100 maps codes
		/// 0x10 to 0x12 to chars 100, 101 and 102.
		/// </summary>
		private void EditPath(byte[] inputBuffer, int countInput)
		{
			int[] startCode = new int[2];
			int[] startLength = new int[2];
			int flagParse = 0;
			List<List<char>> unicode = new List<List<char>>();
			List<char> subunicode = new List<char>();
			int unicodeIndex = 0;
			int index = 0;
			bool staFlag = false;
			bool unicodeFlag = false;

			for (int j = 0; j < countInput; j++)
			{
				if (inputBuffer[j] == '<')
				{
					staFlag = true;
					continue;
				}
				else if (inputBuffer[j] == '>')
				{
					staFlag = false;

					if (unicodeFlag)
					{
						if (index > 0)
						{
							subunicode.Add((char)(unicodeIndex));
							unicodeIndex = 0;
							index = 0;
						}

						unicode.Add(subunicode);
						subunicode = new List<char>();
					}
					else
					{
						startLength[flagParse] = index / 2; ;
						startCode[flagParse++] = unicodeIndex;

						if (flagParse >= 2)
						{
							unicodeFlag = true;
						}
					}

					unicodeIndex = 0;
					index = 0;
					continue;
				}

				if (staFlag)
				{
					unicodeIndex = (unicodeIndex << 4) + ViewAttribute.FindProject(inputBuffer[j]);
					++index;
					if (index == 4 && unicodeFlag)
					{
						subunicode.Add((char)(unicodeIndex));
						unicodeIndex = 0;
						index = 0;
					}
				}
				else
				{
					// Characters outside brackets build a decimal number.
					unicodeIndex = unicodeIndex * 10 + ((byte)inputBuffer[j] - '0');
				}
			}

			if (startCode[0] < 0)
				return;

			int lastCode = Math.Min(startCode[1], 0xFFFF);

			for (int j = startCode[0]; j <= lastCode; j++)
			{
				// Uses the decimal value left after the loop as the base char.
				char ch = (char)(unicodeIndex + (j - startCode[0]));
				string str = ch.ToString();

				this.m_encoding.OrderNetwork(j, str);
				(this.m_encoding as NetworkList).RebuildCommand(j, startLength[0]);
			}
		}

		/// <summary>
		/// Reads one source code and its destination hex string, and records a mapping only when
		/// exactly one destination operand was collected. For example, &lt;03&gt;&lt;0041&gt; maps
		/// code 3, with byte length 1, to "A".
		/// </summary>
		private void UncheckAspect(byte[] inputBuffer, int countInput)
		{
			int[] startCode = new int[1];
			int[] startLength = new int[1];
			int flagParse = 0;
			List<List<char>> unicode = new List<List<char>>();
			List<char> subunicode = new List<char>();
			int unicodeIndex = 0;
			int index = 0;
			bool staFlag = false;
			bool unicodeFlag = false;

			for (int j = 0; j < countInput; j++)
			{
				if (inputBuffer[j] == '<')
				{
					staFlag = true;
					continue;
				}
				else if (inputBuffer[j] == '>')
				{
					staFlag = false;

					if (unicodeFlag)
					{
						unicode.Add(subunicode);
						subunicode = new List<char>();
					}
					else
					{
						startLength[flagParse] = index / 2; ;
						startCode[flagParse++] = unicodeIndex;

						if (flagParse >= 1)
						{
							unicodeFlag = true;
						}
					}

					unicodeIndex = 0;
					index = 0;
					continue;
				}

				if (staFlag)
				{
					unicodeIndex = (unicodeIndex << 4) + ViewAttribute.FindProject(inputBuffer[j]);
					++index;
					if (index == 4 && unicodeFlag)
					{
						subunicode.Add((char)(unicodeIndex));
						unicodeIndex = 0;
						index = 0;
					}
				}
			}

			if (unicode.Count == 1)
			{
				string str = new string(unicode[0].ToArray());
				this.m_encoding.OrderNetwork(startCode[0], str);
				(this.m_encoding as NetworkList).RebuildCommand(startCode[0], startLength[0]);
			}
		}
		#endregion
	}
}
