/*
 * Builds the text decoder for a PDF font from its font dictionary and then turns the raw bytes of
 * a shown string into PDFTextGlyph records, each holding a code and its Unicode text. Construction
 * first picks a base encoding from an Encoding name, an Encoding dictionary with Differences, or a
 * caller's custom encodings. When a ToUnicode stream is present, it then wraps that encoding in a
 * ResourceSerializer and fills it from the stream's single-code and range entries. All the helpers
 * write into one encoding field, so they only work in the order CreateEncoding calls them. The
 * file also holds an action dictionary wrapper whose properties write straight into its COS
 * dictionary, a 32-bit string hash, and several enums and constants.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ClientAttribute
	{
		/// <summary>
		/// Name ids resolved through FileAttribute.DisablePackage; an Encoding name equal to any of
		/// them gets the shared IconEditor.ReduceAction instance.
		/// </summary>
		private static readonly int[] SharedEncodingNameIds = new int[]
		{
			69778,
			566487,
			562399,
			566514,
			69749,
			566543,
			562368,
			566572,
			69662,
			566603,
			566632,
			566667,
			69691,
			566702,
			69722,
			566733,
			562339,
			566760,
			25251,
			418301
		};

		/// <summary>
		/// An Encoding name matching one of these ids gets a new SelectionInfo on every call.
		/// </summary>
		private static readonly int[] NewEncodingNameIds = new int[]
		{
			566789,
			566814
		};

		/// <summary>
		/// Written only during construction. It stays null when neither the built-in names nor the
		/// custom encodings matched, and a null value sends ConnectBuilder to its byte-as-char
		/// fallback.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding encoding;

		internal GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding DisablePackage
		{
			get
			{
				return encoding;
			}
		}

		internal ClientAttribute(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary fontDictionary, GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection customEncodings)
		{
			// CreateEncoding already stores into the field as it works; this assignment writes
			// back the same object it returns.
			this.encoding = CreateEncoding(fontDictionary, customEncodings);
		}

		/// <summary>
		/// Checks the concrete encoding type in a fixed order and uses the first match. The order
		/// matters if one of these types derives from another.
		/// </summary>
		internal System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> ConnectBuilder(byte[] codes)
		{
			System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> glyphs = new System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph>();
			// One glyph per byte; the byte is both the code and the lookup key.
			if (this.encoding is FileEditor)
			{
				for (int i = 0; i < codes.Length; i++)
				{
					GARSALIX.Components.PDF4NET.Content.PDFTextGlyph glyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
					glyph.ListBuilder = codes[i];
					glyph.Text = new string(this.encoding.ExtractPackage(codes[i]));
					glyphs.Add(glyph);
				}
				return glyphs;
			}
			if (this.encoding is StoreInfo)
			{
				StoreInfo storeInfo = this.encoding as StoreInfo;
				// StoreInfo does its own splitting of the bytes into glyphs, so this method only
				// copies its result.
				glyphs.AddRange(storeInfo.CleanDrive(codes));
				return glyphs;
			}
			if (this.encoding is ResourceSerializer)
			{
				// Codes may be one or two bytes long, as registered while the ToUnicode stream was
				// parsed.
				ResourceSerializer mappedEncoding = this.encoding as ResourceSerializer;
				for (int i = 0; i < codes.Length; i++)
				{
					GARSALIX.Components.PDF4NET.Content.PDFTextGlyph glyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
					if (mappedEncoding.FreeComponent(codes[i]))
					{
						glyph.ListBuilder = codes[i];
					}
					if (i + 1 < codes.Length)
					{
						// Big-endian pair, e.g. bytes 1 and 32 give 1*256+32 = 288. A registered
						// two-byte code wins over the one-byte code and consumes the next byte as
						// well.
						int code = codes[i] * 256 + codes[i + 1];
						if (mappedEncoding.BatchBuildVector(code))
						{
							i++;
							glyph.ListBuilder = code;
							glyph.QuoteAssistant = 2;
						}
					}
					// If neither test matched, ListBuilder keeps PDFTextGlyph's starting value,
					// and Text is set only when the lookup returns characters.
					char[] chars = this.encoding.ExtractPackage(glyph.ListBuilder);
					if (chars != null)
					{
						glyph.Text = new string(chars);
					}
					glyphs.Add(glyph);
				}
				return glyphs;
			}
			if (this.encoding is ReferenceType || this.encoding is IconEditor)
			{
				// Reads big-endian byte pairs; integer division drops an odd trailing byte, so 5
				// bytes yield 2 glyphs.
				for (int j = 0; j < codes.Length / 2; j++)
				{
					GARSALIX.Components.PDF4NET.Content.PDFTextGlyph glyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
					glyph.QuoteAssistant = 2;
					glyph.ListBuilder = codes[2 * j] * 256 + codes[2 * j + 1];
					glyph.Text = new string(this.encoding.ExtractPackage(glyph.ListBuilder));
					glyphs.Add(glyph);
				}
				return glyphs;
			}
			// Also reached when the encoding is null. Each byte becomes the UTF-16 unit of the
			// same value, e.g. 233 becomes U+00E9.
			for (int k = 0; k < codes.Length; k++)
			{
				GARSALIX.Components.PDF4NET.Content.PDFTextGlyph glyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
				glyph.ListBuilder = codes[k];
				glyph.Text = ((char)codes[k]).ToString();
				glyphs.Add(glyph);
			}
			return glyphs;
		}

		/// <summary>
		/// Resolves the font's encoding by the Encoding entry's kind: a name, a dictionary, or
		/// absent. It then layers ToUnicode mappings on top unless the font is a WinAnsi font
		/// without an embedded font file.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding CreateEncoding(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary fontDictionary, GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection customEncodings)
		{
			// Cleared first so that an unmatched name leaves null instead of an earlier value.
			this.encoding = null;
			bool usesStandardWinAnsi = false;
			if (fontDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] != null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName encodingName = fontDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;
				if (encodingName != null)
				{
					usesStandardWinAnsi = encodingName.Value == GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding.Value;
					if (usesStandardWinAnsi)
					{
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary fontDescriptor = fontDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
						if (fontDescriptor != null)
						{
							GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream fontFile = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
							GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream fontFile2 = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile2] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
							GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream fontFile3 = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile3] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
							// The flag stays true only when none of FontFile, FontFile2 or
							// FontFile3 is a stream; an embedded file turns it false. A font with
							// no descriptor keeps it true.
							usesStandardWinAnsi = ((fontFile != null) ? fontFile : ((fontFile2 != null) ? fontFile2 : fontFile3)) == null;
						}
					}
					// Shared instances are used because nothing on the name path writes
					// Differences into them.
					ApplyEncoding(encodingName, false);
					if (this.encoding == null && customEncodings != null)
					{
						// Custom encodings are searched only when no built-in name matched; the
						// first one with an equal GenerateActivity wins.
						for (int i = 0; i < customEncodings.Count; i++)
						{
							if (encodingName.Value == customEncodings[i].GenerateActivity)
							{
								this.encoding = customEncodings[i];
								break;
							}
						}
					}
				}
				else
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary encodingDictionary = fontDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (encodingDictionary != null)
					{
						ApplyEncoding(encodingDictionary);
					}
				}
			}
			else
			{
				// A missing Encoding defaults to WinAnsi, but the flag stays false, so a ToUnicode
				// stream is still applied.
				ApplyEncoding(GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding, false);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream toUnicode = fontDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ToUnicode] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
			if (!usesStandardWinAnsi && toUnicode != null)
			{
				// The wrap must come before ParseToUnicode, because ParseRange and
				// ParseCharMapping cast the field to ResourceSerializer to record code byte
				// lengths.
				this.encoding = new ResourceSerializer(this.encoding as FileEditor);
				ParseToUnicode(toUnicode);
			}
			return this.encoding;
		}

		/// <summary>
		/// Maps a decoded name to an encoding. createInstance picks a fresh, writable instance over
		/// the shared static one, which the Differences path needs because it writes mappings into
		/// the result. A name that matches nothing leaves the field untouched.
		/// </summary>
		private void ApplyEncoding(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName encodingName, bool createInstance)
		{
			string value = encodingName.Value;
			if (value == FileAttribute.DisablePackage(566407) || value == FileAttribute.DisablePackage(566442) || value == FileAttribute.DisablePackage(417118))
			{
				this.encoding = createInstance ? new FileDesigner() : TreeNodeTable.ReduceAction;
			}
			else if (value == FileAttribute.DisablePackage(414720))
			{
				this.encoding = createInstance ? new PluginAttribute() : PluginAttribute.ReduceAction;
			}
			else if (value == FileAttribute.DisablePackage(413862))
			{
				this.encoding = createInstance ? new ReferenceLayout() : ReferenceLayout.ReduceAction;
			}
			else if (IsOneOf(value, SharedEncodingNameIds))
			{
				this.encoding = IconEditor.ReduceAction;
			}
			else if (IsOneOf(value, NewEncodingNameIds))
			{
				this.encoding = new SelectionInfo();
			}
		}

		/// <summary>
		/// Linear scan; each id is decoded through FileAttribute.DisablePackage again on every
		/// call.
		/// </summary>
		private static bool IsOneOf(string value, int[] nameIds)
		{
			for (int i = 0; i < nameIds.Length; i++)
			{
				if (value == FileAttribute.DisablePackage(nameIds[i]))
				{
					return true;
				}
			}
			return false;
		}

		private void ApplyEncoding(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary encodingDictionary)
		{
			// BaseEncoding falls back to WinAnsi when absent or not a name.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName baseEncoding = encodingDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.BaseEncoding] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;
			if (baseEncoding == null)
			{
				baseEncoding = GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding;
			}
			ApplyEncoding(baseEncoding, true);
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray differences = encodingDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Differences] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (differences != null)
			{
				// Numbers in Differences set the next code and each name takes the current code,
				// then advances it. For example, 32 followed by two names maps 32 and 33. Names
				// before any number start at 0.
				int code = 0;
				for (int i = 0; i < differences.Length; i++)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName glyphName = differences[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;
					if (glyphName != null)
					{
						// Drops the first character of the stored name value before any lookup.
						string name = glyphName.Value.Substring(1);
						if (name.EndsWith(FileAttribute.DisablePackage(566839)))
						{
							// Strips the last three characters when the name ends with that
							// suffix.
							name = name.Remove(name.Length - 3);
						}
						char character;
						if (GARSALIX.Components.PDF4NET.Core.Encodings.PDFAdobeGlyphList.DisablePackage.TryGetValue(name, out character))
						{
							this.encoding.LoadBookmark(code, character.ToString());
						}
						else if (name.StartsWith(FileAttribute.DisablePackage(463537)))
						{
							name = name.Substring(3);
							if (name.Length == 4)
							{
								int unicode = 0;
								if (int.TryParse(name, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out unicode))
								{
									this.encoding.LoadBookmark(code, ((char)unicode).ToString());
								}
							}
						}
						else if (name.StartsWith(FileAttribute.DisablePackage(86743)))
						{
							// This form takes any number of hex digits after its one-character
							// prefix.
							name = name.Substring(1);
							if (name.Length > 0)
							{
								int codePoint = 0;
								if (int.TryParse(name, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out codePoint))
								{
									if (codePoint <= 65535)
									{
										// Values up to U+FFFF map to one char, skipping the
										// surrogate range D800–DFFF. Values up to U+10FFFF become
										// a surrogate pair through ConvertFromUtf32, and anything
										// above is ignored.
										if (codePoint < 55296 || codePoint > 57343)
										{
											this.encoding.LoadBookmark(code, ((char)codePoint).ToString());
										}
									}
									else if (codePoint <= 1114111)
									{
										this.encoding.LoadBookmark(code, char.ConvertFromUtf32(codePoint));
									}
								}
							}
						}
						// Advances even for names that could not be resolved, so later names keep
						// their positions.
						code++;
					}
					else
					{
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber startCode = differences[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber;
						if (startCode != null)
						{
							// A fractional number is truncated by the int cast.
							code = (int)startCode.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Tokenizes the decoded ToUnicode stream and rebuilds each entry as a text buffer. Hex
		/// string tokens are written back as hex digits between bytes 60 and 62. The buffer is
		/// handed to ParseCharMapping or ParseRange once a whole entry has been collected, and
		/// keyword tokens switch between the two block kinds.
		/// </summary>
		private void ParseToUnicode(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream toUnicodeStream)
		{
			// Both buffers start at 16384 bytes. Only mappingBuffer grows, through EnsureCapacity.
			byte[] tokenBuffer = new byte[16384];
			byte[] mappingBuffer = new byte[16384];
			int mappingLength = 0;
			// Indexed by a nibble 0–15; byte 42 writes entries 2 and 10.
			byte[] hexDigits = new byte[]
			{
				48,
				49,
				50,
				51,
				52,
				53,
				54,
				55,
				56,
				57,
				65,
				66,
				67,
				68,
				69,
				70
			};
			bool inRangeBlock = false;
			bool inCharBlock = false;
			GARSALIX.Components.PDF4NET.Core.PDFBlockStream blockStream = toUnicodeStream.DecodedStream as GARSALIX.Components.PDF4NET.Core.PDFBlockStream;
			bool done = false;
			int tokenLength = 0;
			int hexStringCount = 0;
			EditorLoader loader = new EditorLoader(blockStream);
			while (!done)
			{
				DeviceLoader tokenType;
				// A negative length ends parsing at once; mappings already recorded stay in the
				// encoding.
				tokenLength = loader.ReduceStore.ExtractPackage(tokenBuffer, out tokenType);
				if (tokenLength < 0)
				{
					return;
				}
				switch (tokenType)
				{
				case DeviceLoader.currentSyncObject:
				case DeviceLoader.timerCollection:
					// Either of these token types ends the loop.
					done = true;
					break;
				case DeviceLoader.namesLength:
					// Collects an array-form entry until a line token. namesLength tokens are
					// copied raw, so their bytes, including 91 and 93, reach ParseRange as they
					// are. Hex strings are rewritten as above, and other token types are dropped.
					while (tokenType != DeviceLoader.line && tokenType != DeviceLoader.currentSyncObject && tokenType != DeviceLoader.timerCollection)
					{
						if (tokenType == DeviceLoader.namesLength)
						{
							mappingBuffer = EnsureCapacity(mappingBuffer, mappingLength + tokenLength);
							System.Array.Copy(tokenBuffer, 0, mappingBuffer, mappingLength, tokenLength);
							mappingLength += tokenLength;
						}
						else if (tokenType == DeviceLoader.cancelAvailable)
						{
							mappingBuffer = EnsureCapacity(mappingBuffer, mappingLength + tokenLength * 2 + 2);
							mappingBuffer[mappingLength++] = 60;
							for (int i = 0; i < tokenLength; i++)
							{
								mappingBuffer[mappingLength++] = hexDigits[tokenBuffer[i] / 16];
								mappingBuffer[mappingLength++] = hexDigits[tokenBuffer[i] % 16];
							}
							mappingBuffer[mappingLength++] = 62;
						}
						tokenLength = loader.ReduceStore.ExtractPackage(tokenBuffer, out tokenType);
						if (tokenLength < 0)
						{
							return;
						}
					}
					if (tokenType == DeviceLoader.line)
					{
						mappingBuffer = EnsureCapacity(mappingBuffer, mappingLength + tokenLength);
						System.Array.Copy(tokenBuffer, 0, mappingBuffer, mappingLength, tokenLength);
						mappingLength += tokenLength;
						// The buffer is used only inside a range block; in every case the
						// collection state is reset.
						if (inRangeBlock)
						{
							ParseRange(mappingBuffer, mappingLength);
						}
						hexStringCount = 0;
						mappingLength = 0;
					}
					else
					{
						// The stream ended inside the entry, so the loop stops without using it.
						done = true;
					}
					break;
				case DeviceLoader.cancelAvailable:
					mappingBuffer = EnsureCapacity(mappingBuffer, mappingLength + tokenLength * 2 + 2);
					mappingBuffer[mappingLength++] = 60;
					for (int i = 0; i < tokenLength; i++)
					{
						mappingBuffer[mappingLength++] = hexDigits[tokenBuffer[i] / 16];
						mappingBuffer[mappingLength++] = hexDigits[tokenBuffer[i] % 16];
					}
					mappingBuffer[mappingLength++] = 62;
					hexStringCount++;
					// In a char block two strings complete an entry. Outside both blocks, pairs
					// are discarded. In a range block nothing happens yet, because it needs a
					// third string.
					if (hexStringCount == 2)
					{
						if (inCharBlock)
						{
							ParseCharMapping(mappingBuffer, mappingLength);
							hexStringCount = 0;
							mappingLength = 0;
						}
						else if (!inRangeBlock)
						{
							hexStringCount = 0;
							mappingLength = 0;
						}
					}
					// Three strings form a range entry. The count is reset even outside a range
					// block.
					if (hexStringCount == 3)
					{
						if (inRangeBlock)
						{
							ParseRange(mappingBuffer, mappingLength);
						}
						hexStringCount = 0;
						mappingLength = 0;
					}
					break;
				case DeviceLoader.wrapperEnabled:
					// The first two keywords open a block and reset the collected state; the last
					// two only clear their flag.
					string keyword = TreeNodeTable.ReduceAction.ListPciture(tokenBuffer, 0, tokenLength);
					if (keyword == FileAttribute.DisablePackage(566846))
					{
						inCharBlock = true;
						hexStringCount = 0;
						mappingLength = 0;
					}
					if (keyword == FileAttribute.DisablePackage(566869))
					{
						inRangeBlock = true;
						hexStringCount = 0;
						mappingLength = 0;
					}
					if (keyword == FileAttribute.DisablePackage(566894))
					{
						inCharBlock = false;
					}
					if (keyword == FileAttribute.DisablePackage(566913))
					{
						inRangeBlock = false;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Returns the same array when it already fits, otherwise a larger copy, so callers must
		/// store the result. At 16384 bytes, a need of 20000 gives 32768 and a need of 40000 gives
		/// 40000.
		/// </summary>
		private static byte[] EnsureCapacity(byte[] buffer, int required)
		{
			if (required > buffer.Length)
			{
				System.Array.Resize(ref buffer, System.Math.Max(buffer.Length * 2, required));
			}
			return buffer;
		}

		/// <summary>
		/// Reads a low bound, a high bound and then one destination or a bracketed list of
		/// destinations. It maps every code in the range and records the first bound's byte length
		/// for each code.
		/// </summary>
		private void ParseRange(byte[] data, int length)
		{
			int[] rangeBounds = new int[2];
			int[] codeByteLengths = new int[2];
			int boundCount = 0;
			System.Collections.Generic.List<System.Collections.Generic.List<char>> destinations = new System.Collections.Generic.List<System.Collections.Generic.List<char>>();
			System.Collections.Generic.List<char> current = new System.Collections.Generic.List<char>();
			int value = 0;
			int digitCount = 0;
			bool inHexString = false;
			bool inDestination = false;
			for (int i = 0; i < length; i++)
			{
				if (data[i] == 60)
				{
					inHexString = true;
				}
				else if (data[i] == 62)
				{
					inHexString = false;
					if (inDestination)
					{
						// Leftover digits short of four are still flushed as a final char here.
						if (digitCount > 0)
						{
							current.Add((char)value);
							value = 0;
							digitCount = 0;
						}
						destinations.Add(current);
						current = new System.Collections.Generic.List<char>();
					}
					else if (boundCount < 2)
					{
						// Byte length comes from the hex digit count, e.g. four digits give 2.
						// Bound digits are not cut at four, so longer bounds keep shifting into
						// one int.
						codeByteLengths[boundCount] = digitCount / 2;
						rangeBounds[boundCount++] = value;
						if (boundCount >= 2)
						{
							inDestination = true;
						}
					}
					value = 0;
					digitCount = 0;
				}
				else if (data[i] == 91)
				{
					// Bytes 91 and 93 can only come from raw-copied tokens, since rewritten hex
					// strings use only table bytes and 60 or 62.
					inDestination = true;
				}
				else if (data[i] == 93)
				{
					inDestination = false;
				}
				else if (inHexString)
				{
					value = (value << 4) + PluginType.ConnectBuilder(data[i]);
					digitCount++;
					// Destinations are split into one char per four digits, so an eight-digit
					// destination yields a two-char string such as a surrogate pair.
					if (digitCount == 4)
					{
						if (inDestination)
						{
							current.Add((char)value);
							value = 0;
							digitCount = 0;
						}
					}
				}
			}
			if (boundCount < 2)
			{
				return;
			}
			// Single destination: its last char is incremented per code. Bounds 32 and 34 with
			// last char 65 map 32, 33 and 34 to 65, 66 and 67. An empty destination maps nothing.
			if (destinations.Count == 1)
			{
				System.Collections.Generic.List<char> destination = destinations[0];
				if (destination.Count > 0)
				{
					int lastChar = (int)destination[destination.Count - 1];
					for (int j = rangeBounds[0]; j <= rangeBounds[1]; j++)
					{
						string bookmarkText = new string(destination.ToArray());
						this.encoding.LoadBookmark(j, bookmarkText);
						(this.encoding as ResourceSerializer).IncreaseMenu(j, codeByteLengths[0]);
						lastChar++;
						destination[destination.Count - 1] = (char)lastChar;
						// Stops before j++ would overflow and loop forever when the high bound is
						// int.MaxValue.
						if (j == int.MaxValue)
						{
							break;
						}
					}
					return;
				}
			}
			else
			{
				// List form: the n-th code gets the n-th destination, and the loop stops at the
				// shorter of the range and the list. Bounds 1 to 3 with two destinations leave
				// code 3 unmapped.
				for (int k = rangeBounds[0]; k <= rangeBounds[1] && k - rangeBounds[0] < destinations.Count; k++)
				{
					string bookmarkText2 = new string(destinations[k - rangeBounds[0]].ToArray());
					this.encoding.LoadBookmark(k, bookmarkText2);
					(this.encoding as ResourceSerializer).IncreaseMenu(k, codeByteLengths[0]);
				}
			}
		}

		/// <summary>
		/// Reads one source code followed by its destination. The first closing hex string switches
		/// to destination mode, so sourceCount never exceeds 1 in a well-formed pair.
		/// </summary>
		private void ParseCharMapping(byte[] data, int length)
		{
			int[] sourceCodes = new int[1];
			int[] codeByteLengths = new int[1];
			int sourceCount = 0;
			System.Collections.Generic.List<System.Collections.Generic.List<char>> destinations = new System.Collections.Generic.List<System.Collections.Generic.List<char>>();
			System.Collections.Generic.List<char> current = new System.Collections.Generic.List<char>();
			int value = 0;
			int digitCount = 0;
			bool inHexString = false;
			bool inDestination = false;
			for (int i = 0; i < length; i++)
			{
				if (data[i] == 60)
				{
					inHexString = true;
				}
				else if (data[i] == 62)
				{
					inHexString = false;
					if (inDestination)
					{
						destinations.Add(current);
						current = new System.Collections.Generic.List<char>();
					}
					else
					{
						// Byte length from the digit count, e.g. two digits give 1; only the first
						// bound's length is recorded.
						codeByteLengths[sourceCount] = digitCount / 2;
						sourceCodes[sourceCount++] = value;
						if (sourceCount >= 1)
						{
							inDestination = true;
						}
					}
					value = 0;
					digitCount = 0;
				}
				else if (inHexString)
				{
					value = (value << 4) + PluginType.ConnectBuilder(data[i]);
					digitCount++;
					if (digitCount == 4)
					{
						if (inDestination)
						{
							// Unlike ParseRange, leftover digits short of four are dropped when
							// the string closes.
							current.Add((char)value);
							value = 0;
							digitCount = 0;
						}
					}
				}
			}
			// Mapped only when exactly one destination was read.
			if (destinations.Count == 1)
			{
				string bookmarkText = new string(destinations[0].ToArray());
				this.encoding.LoadBookmark(sourceCodes[0], bookmarkText);
				(this.encoding as ResourceSerializer).IncreaseMenu(sourceCodes[0], codeByteLengths[0]);
			}
		}
	}
	/// <summary>
	/// Action wrapper whose properties write straight into the underlying COS action dictionary.
	/// </summary>
	internal class PluginDictionary : GARSALIX.Components.PDF4NET.Actions.PDFAction
	{
		protected ActivatorEditor lastFilter;

		internal ActivatorEditor ConnectTemplate
		{
			get
			{
				return lastFilter;
			}
			// Keeps the field and the dictionary entry in step; null removes the value by storing
			// null.
			set
			{
				lastFilter = value;
				if (lastFilter != null)
				{
					base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.R] = lastFilter.ConnectBuilder;
				}
				else
				{
					base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.R] = null;
				}
			}
		}

		internal GARSALIX.Components.PDF4NET.Annotations.PDFScreenAnnotation ConnectForm
		{
			// Stores value.BuildControl, so a null value throws before anything is written.
			set
			{
				base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.AN] = value.BuildControl;
			}
		}

		internal int ExtractPackage
		{
			get
			{
				// The getter reads through RebuildContext with a default of 0, while the setter
				// writes a PDFCosNumber under PDFNames.OP.
				return base.CosAction.RebuildContext(FileAttribute.DisablePackage(75981), 0);
			}
			set
			{
				base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.OP] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
			}
		}

		/// <summary>
		/// The chained constructor runs first, while the new container has no R entry. Assigning
		/// through ConnectTemplate afterwards writes the new editor into the dictionary as well.
		/// </summary>
		internal PluginDictionary()
			: this(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer())
		{
			base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Action;
			base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.Rendition;
			ConnectTemplate = new ActivatorEditor();
			ExtractPackage = 0;
			base.CosAction[GARSALIX.Components.PDF4NET.Core.PDFNames.Next] = null;
		}

		internal PluginDictionary(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary actionDictionary)
			: base(actionDictionary)
		{
			// lastFilter stays null unless the R entry is a PDFCosDictionaryContainer.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary = actionDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.R] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer;
			if (dictionary != null)
			{
				lastFilter = new ActivatorEditor(dictionary);
			}
		}
	}
	internal sealed class MethodSettings
	{
		/// <summary>
		/// 32-bit FNV-1a over UTF-16 code units. null gives 0, an empty string gives the offset
		/// basis 2166136261, and the multiply depends on unchecked uint wraparound.
		/// </summary>
		internal static uint ExitControl(string text)
		{
			uint hash = 0u;
			if (text != null)
			{
				hash = 2166136261u;
				for (int i = 0; i < text.Length; i++)
				{
					hash = ((uint)text[i] ^ hash) * 16777619u;
				}
			}
			return hash;
		}
	}
	internal interface ActivatorSet
	{
		long Number
		{
			get;
			set;
		}

		bool ProcessObject(object saveContext);

		long AssignObjectNumber(object saveContext, long objectNumber);

		long AssignObjectNumberNoCheck(object saveContext, long objectNumber);

		void Write(object saveContext, long objectNumber);

		void WriteNoCheck(object saveContext, long objectNumber);
	}
	[System.Flags]
	internal enum ActivityInfo
	{
		lastTimer = 0,
		reasonCount = 1,
		sessionList = 2,
		categoryList = 3,
		handlerAvailable = 4,
		currentData = 5,
		lastFilter = 6
	}
	internal enum ActivitySet
	{
		lastTimer,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable,
		currentData
	}
	internal static class BitmapDesigner
	{
		internal const int lastTimer = 15;

		internal const int reasonCount = 15;

		internal const int sessionList = 0;

		internal const int categoryList = 1;

		internal const int handlerAvailable = 2;

		internal const int currentData = -2;

		internal const int lastFilter = -3;

		internal const int captionSet = -5;

		internal const int urlInitialized = 16384;

		internal const int keywordsToken = 1024;
	}
	internal enum BookmarkService
	{
		lastTimer = 2,
		reasonCount,
		sessionList,
		categoryList
	}
	internal enum CommandDictionary
	{
		lastTimer,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable
	}
	internal enum ConditionFactory
	{
		lastTimer = -1,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable,
		currentData,
		lastFilter,
		captionSet
	}
	internal enum ConfigSet
	{
		lastTimer,
		reasonCount,
		sessionList
	}
	internal enum ControlAttribute
	{
		lastTimer,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable,
		currentData,
		lastFilter,
		captionSet = 8
	}
	/// <summary>
	/// Values follow declaration order. ParseToUnicode stops on currentSyncObject or
	/// timerCollection and collects namesLength, line and cancelAvailable tokens. It reads keywords
	/// from wrapperEnabled, so inserting a member shifts every later value.
	/// </summary>
	internal enum DeviceLoader
	{
		lastTimer,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable,
		currentData,
		lastFilter,
		captionSet,
		urlInitialized,
		keywordsToken,
		currentSyncObject,
		versionHandle,
		uriCache,
		wrapperEnabled,
		timerCollection,
		handlerEnabled,
		messageSet,
		containerLength,
		namesLength,
		line,
		keywordsSet,
		wrapperDisposed,
		parentReason,
		cancelAvailable
	}
	internal enum DockingPaneEditor
	{
		lastTimer,
		reasonCount
	}
	internal enum DockingPaneEventArgs
	{
		lastTimer,
		reasonCount,
		sessionList,
		categoryList,
		handlerAvailable
	}
}
