/*
 * Works out a font's text encoding from its PDF font dictionary, then splits the raw bytes of a
 * text string into PDFTextGlyph items. The constructor runs ResolvePartition once. A named
 * encoding is resolved through the name-based OpenIcon or, failing that, the given
 * PDFEncodingCollection. An encoding dictionary is resolved through the dictionary OpenIcon, which
 * applies its Differences. If a ToUnicode stream is present, the result is wrapped in a Package
 * that ResolveDisk fills via UncheckForm and ClearEditor. Each step writes the shared _encoding
 * field, which AddAddin then reads to decide how many bytes form one glyph.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class AssistantList
	{
		/// <summary>
		/// The resolution helpers write this field in place rather than returning a value, so it is
		/// the working value throughout ResolvePartition and the result AddAddin reads later.
		/// </summary>
		private PDFEncoding _encoding;

		#region 构造函数
		internal AssistantList(PDFCosDictionary fontDictionary, PDFEncodingCollection encodings)
		{
			this._encoding = ResolvePartition(fontDictionary, encodings);
		}
		#endregion

		internal PDFEncoding CloneServer
		{
			get { return this._encoding; }
		}

		/// <summary>
		/// Takes the code width from the runtime type of _encoding: one byte per glyph for
		/// CustomEncoding and the fallback, byte pairs for NullEncoding and TwoByteEncoding, and a
		/// mix for Package. PackageTable does its own split in UnregisterDisk. An empty array gives
		/// an empty list.
		/// </summary>
		internal List<PDFTextGlyph> AddAddin(byte[] activeManager)
		{
			List<PDFTextGlyph> tokens = new List<PDFTextGlyph>();
			if (this._encoding is CustomEncoding)
			{
				for (int i = 0; i < activeManager.Length; i++)
				{
					PDFTextGlyph glyph = new PDFTextGlyph();
					glyph.ResolveDisk = activeManager[i];
					glyph.Text = new string(this._encoding.GetUnicode(activeManager[i]));
					tokens.Add(glyph);
				}
			}
			else if (this._encoding is PackageTable)
			{
				PackageTable gb = this._encoding as PackageTable;
				tokens.AddRange(gb.UnregisterDisk(activeManager));
			}
			else if (this._encoding is Package)
			{
				Package t1 = this._encoding as Package;
				for (int i = 0; i < activeManager.Length; i++)
				{
					PDFTextGlyph glyph = new PDFTextGlyph();
					// A lone byte becomes the code only when InsertQueue accepts it; otherwise
					// ResolveDisk keeps the value a new PDFTextGlyph starts with, unless the pair
					// test below succeeds.
					if (t1.InsertQueue(activeManager[i]))
					{
						glyph.ResolveDisk = activeManager[i];
					}
					// A two-byte code wins over a one-byte one: if SaveEditor accepts the
					// big-endian pair, the second byte is consumed and the glyph is marked two
					// bytes wide. For bytes 0x81 0x40 the token is 0x81 * 256 + 0x40 = 33088.
					if (i + 1 < activeManager.Length)
					{
						int token = activeManager[i] * 256 + activeManager[i + 1];
						if (t1.SaveEditor(token))
						{
							i++;
							glyph.ResolveDisk = token;
							glyph.ClearEditor = 2;
						}
					}
					char[] c = this._encoding.GetUnicode(glyph.ResolveDisk);
					if (c != null)
					{
						glyph.Text = new string(c);
					}
					tokens.Add(glyph);
				}
			}
			else if (this._encoding is NullEncoding ||
					 this._encoding is TwoByteEncoding)
			{
				// An odd trailing byte is dropped by the integer division, so 5 bytes give 2
				// glyphs.
				for (int i = 0; i < activeManager.Length / 2; i++)
				{
					PDFTextGlyph glyph = new PDFTextGlyph();
					glyph.ClearEditor = 2;
					glyph.ResolveDisk = activeManager[2 * i] * 256 + activeManager[2 * i + 1];
					glyph.Text = new string(this._encoding.GetUnicode(glyph.ResolveDisk));
					tokens.Add(glyph);
				}
			}
			else
			{
				// Any other encoding maps each byte straight to the char of the same value,
				// without consulting _encoding.
				for (int i = 0; i < activeManager.Length; i++)
				{
					PDFTextGlyph glyph = new PDFTextGlyph();
					glyph.ResolveDisk = activeManager[i];
					glyph.Text = ((char)activeManager[i]).ToString();
					tokens.Add(glyph);
				}
			}
			return tokens;
		}

		//resolve
		/// <summary>
		/// 解析字体编码信息对象
		/// </summary>
		/// <returns>字体编码对象</returns>
		private PDFEncoding ResolvePartition(PDFCosDictionary activeManager, PDFEncodingCollection parentSyncObject)
		{
			// The field is cleared first because the OpenIcon overloads assign it only on a match;
			// the null test after the name lookup relies on this to detect an unknown name.
			this._encoding = null;

			//step[1] set default encoding !如果字体编码中没有指定编码方式，则设置默认编码方式
			bool isBuildInFont = false;
			if (activeManager[PDFNames.Encoding] != null)
			{
				PDFCosName cosName = activeManager[PDFNames.Encoding] as PDFCosName;
				if (cosName != null)
				{
					// isBuildInFont ends up true only for a named WinAnsiEncoding whose
					// FontDescriptor is missing or has none of FontFile, FontFile2 or FontFile3;
					// such a font keeps WinAnsi and its ToUnicode stream is ignored in step 2.
					isBuildInFont = cosName.Value == PDFNames.WinAnsiEncoding.Value;
					if (isBuildInFont)
					{
						PDFCosDictionary cosFontDescriptor = activeManager[PDFNames.FontDescriptor] as PDFCosDictionary;
						if (cosFontDescriptor != null)
						{
							PDFCosStream cosFontFile = cosFontDescriptor[PDFNames.FontFile] as PDFCosStream;
							PDFCosStream cosFontFile2 = cosFontDescriptor[PDFNames.FontFile2] as PDFCosStream;
							PDFCosStream cosFontFile3 = cosFontDescriptor[PDFNames.FontFile3] as PDFCosStream;
							isBuildInFont = (cosFontFile != null ? cosFontFile : (cosFontFile2 != null ? cosFontFile2 : cosFontFile3)) == null;
						}
					}
					// A name outside the OpenIcon switch leaves _encoding null, so the first
					// collection entry whose RegisterMethod equals the name is used instead.
					this.OpenIcon(cosName, false);
					if (this._encoding == null && parentSyncObject != null)
					{
						for (int i = 0; i < parentSyncObject.Count; i++)
						{
							if (cosName.Value == parentSyncObject[i].RegisterMethod)
							{
								this._encoding = parentSyncObject[i];
								break;
							}
						}
					}
				}
				else
				{
					PDFCosDictionary cosEncoding = activeManager[PDFNames.Encoding] as PDFCosDictionary;
					if (cosEncoding != null)
					{
						this.OpenIcon(cosEncoding);
					}
				}
			}
			else
			{
				this.OpenIcon(PDFNames.WinAnsiEncoding, false);
			}

			//step[2] set cmap encoding ! set default value and then if has tounicode stream , we should rewrite it!
			PDFCosStream toUnicodeStream = activeManager[PDFNames.ToUnicode] as PDFCosStream;
			// The encoding from step 1 becomes the base of the new Package; the base is null when
			// that encoding is not a CustomEncoding. ResolveDisk then adds the stream's mappings
			// to this Package.
			if (!isBuildInFont && toUnicodeStream != null)
			{
				this._encoding = new Package(this._encoding as CustomEncoding);
				this.ResolveDisk(toUnicodeStream);
			}
			return this._encoding;
		}

		/// <summary>
		/// Sets _encoding from a standard encoding or CMap name and leaves it unchanged for any
		/// other name. When useBaseFont is true, the single-byte names get a new instance instead
		/// of the Shared one, so the Differences added afterwards land on that new object. The CMap
		/// names ignore the flag.
		/// </summary>
		private void OpenIcon(PDFCosName cosName, bool useBaseFont)
		{
			string name = cosName.Value;
			switch (name)
			{
				case @"/StandardEncoding":
					{
						this._encoding = useBaseFont ? (PDFEncoding)new EmulatorFactory() :
							CodePageEncoding.Shared;
						break;
					}
				case @"/AdobeStandardEncoding":
					{
						this._encoding = useBaseFont ?
							(PDFEncoding)new EmulatorFactory() :
							CodePageEncoding.Shared;
						break;
					}
				case @"/WinAnsiEncoding":
					{
						this._encoding = useBaseFont ?
							(PDFEncoding)new EmulatorFactory() :
							CodePageEncoding.Shared;
						break;
					}
				case @"/PDFDocEncoding":
					{
						this._encoding = useBaseFont ?
                            new PdfDocEncoding() :
							PdfDocEncoding.Shared;
						break;
					}
				case @"/MacRomanEncoding":
					{
						this._encoding = useBaseFont ?
                            new MacRomanEncoding() :
							MacRomanEncoding.Shared;
						break;
					}
				// Every UCS2, UTF16 and Identity CMap name shares TwoByteEncoding.FindTreeNode,
				// which AddAddin then reads as two bytes per glyph.
				case @"/UniGB-UCS2-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniGB-UCS2-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniGB-UTF16-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniGB-UTF16-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniCNS-UCS2-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniCNS-UCS2-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniCNS-UTF16-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniCNS-UTF16-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UCS2-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UCS2-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UCS2-HW-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UCS2-HW-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UTF16-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniJIS-UTF16-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniKS-UCS2-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniKS-UCS2-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniKS-UTF16-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/UniKS-UTF16-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/Identity-H":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/Identity-V":
					{
						this._encoding = TwoByteEncoding.FindTreeNode;
						break;
					}
				case @"/90ms-RKSJ-H":
					{
						this._encoding = new DockingPaneProvider();
						break;
					}
				case @"/90ms-RKSJ-V":
					{
						this._encoding = new DockingPaneProvider();
						break;
					}
			}
		}

		private void OpenIcon(PDFCosDictionary activeManager)
		{
			PDFCosName cosName = activeManager[PDFNames.BaseEncoding] as PDFCosName;
			if (cosName == null)
			{
				cosName = PDFNames.WinAnsiEncoding;
			}
			this.OpenIcon(cosName, true);
			// A BaseEncoding name that the switch does not know leaves _encoding null; falling
			// back to WinAnsiEncoding keeps AddMapping below from running on null.
			if (this._encoding == null)
			{
				this.OpenIcon(PDFNames.WinAnsiEncoding, true);
			}
			// A number in Differences sets the current code, and each name maps that code and then
			// advances it. For [32 /space /A], code 32 maps to space and code 33 to A.
			PDFCosArray cosArray = activeManager[PDFNames.Differences] as PDFCosArray;
			if (cosArray != null)
			{
				int code = 0;
				for (int i = 0; i < cosArray.Length; i++)
				{
					PDFCosName elementPDFCosName = cosArray[i] as PDFCosName;
					if (elementPDFCosName != null)
					{
						// Removes the first character of the name value and any trailing .sc, so
						// /a.sc is looked up as a.
						string st = elementPDFCosName.Value.Substring(1);
						if (st.EndsWith(".sc"))
						{
							st = st.Remove(st.Length - 3);
						}
						char c;
						if (PDFAdobeGlyphList.CloneServer.TryGetValue(st, out c))
						{
							this._encoding.AddMapping(code, c.ToString());
						}
						else if (st.StartsWith("uni"))
						{
							st = st.Substring(3);
							// Only exactly four hex digits count, so uni0041 maps to char 0x41 and
							// uni00410042 maps nothing. Because the uni test runs first, such
							// names never fall through to the u branch.
							if (st.Length == 4)
							{
								int unicode = 0;
								if (int.TryParse(st, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out unicode))
								{
									this._encoding.AddMapping(code, ((char)unicode).ToString());
								}
							}
						}
						else if (st.StartsWith("u"))
						{
							st = st.Substring(1);
							if (st.Length > 0)
							{
								int unicode = 0;
								if (int.TryParse(st, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out unicode))
								{
									// BMP values map to one char except those in the range D800 to
									// DFFF. Values up to 10FFFF become a surrogate pair, so u1F600
									// yields two chars; larger values map nothing.
									if (unicode <= 0xffff)
									{
										if (unicode <= 0xd7ff || unicode >= 0xe000)
										{
											this._encoding.AddMapping(code, ((char)unicode).ToString());
										}
									}
									else if (unicode <= 0x10ffff)
									{
										this._encoding.AddMapping(code, char.ConvertFromUtf32(unicode));
									}
								}
							}
						}
						// The code advances for every name, whether or not a mapping was added.
						code++;
					}
					else
					{
						PDFCosNumber cosNumber = cosArray[i] as PDFCosNumber;
						if (cosNumber != null)
						{
							code = (int)cosNumber.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Tokenizes the CMap with StubToken and rebuilds each bfchar or bfrange entry in outBytes,
		/// writing hex tokens as digit pairs between the bytes 0x3C and 0x3E. bfPairWordsNumber
		/// counts the entry's hex operands. In bfchar, the second operand sends the entry to
		/// UncheckForm; in bfrange, the third operand or the end of a nameSet run sends it to
		/// ClearEditor. Resetting outIndex keeps one entry in the buffer at a time.
		/// </summary>
		private void ResolveDisk(PDFCosStream activeManager)
		{
			byte[] buffer = new byte[16384];
			byte[] outBytes = new byte[16384];
			int outIndex = 0;
			// Digit table, indexed by the high and low four bits of each byte.
			byte[] hex = new byte[]{ 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43,
                 0x44, 0x45, 0x46};
			bool isBFRange = false;
			bool isBFChar = false;

			PDFBlockStream bs = activeManager.DecodedStream as PDFBlockStream;
			bool isEndStream = false;
			int len = 0;
			int bfPairWordsNumber = 0;
			StubToken sp = new StubToken(bs);
			while (!isEndStream)
			{
				ToolbarResolver ct;
				// A negative length from BuildTextFile means input is exhausted.
				len = sp.OpenIcon.BuildTextFile(buffer, out ct);
				if (len < 0)
				{
					isEndStream = true;
					continue;
				}
				switch (ct)
				{
					case ToolbarResolver.fontSet:
					case ToolbarResolver.wrapperHeader:
						{
							isEndStream = true;
							break;
						}
					case ToolbarResolver.namesLength:
						{
							outBytes = ReserveBytes(outBytes, outIndex + 2 * len + 2);
							outBytes[outIndex++] = 0x3C;
							for (int i = 0; i < len; i++)
							{
								outBytes[outIndex++] = hex[buffer[i] / 16];
								outBytes[outIndex++] = hex[buffer[i] % 16];
							}
							outBytes[outIndex++] = 0x3E;
							bfPairWordsNumber++;
							// Outside bfchar and bfrange a pair of operands is discarded; inside
							// bfrange the entry waits for its third operand.
							if (bfPairWordsNumber == 2)
							{
								if (isBFChar)
								{
									this.UncheckForm(outBytes, outIndex);
									bfPairWordsNumber = 0;
									outIndex = 0;
									continue;
								}
								else if (!isBFRange)
								{
									bfPairWordsNumber = 0;
									outIndex = 0;
									continue;
								}
							}
							if (bfPairWordsNumber == 3)
							{
								if (isBFRange)
								{
									this.ClearEditor(outBytes, outIndex);
								}
								bfPairWordsNumber = 0;
								outIndex = 0;
								continue;
							}
							break;
						}
					case ToolbarResolver.nameSet:
						{
							// Appends raw nameSet bytes and re-encoded hex tokens until a
							// userDataDisposed, fontSet or wrapperHeader token arrives or input
							// ends; the stopping token is handled after the switch.
							while (len >= 0 && ct != ToolbarResolver.userDataDisposed && ct != ToolbarResolver.fontSet &&
								ct != ToolbarResolver.wrapperHeader)
							{
								if (ct == ToolbarResolver.nameSet)
								{
									outBytes = ReserveBytes(outBytes, outIndex + len);
									Array.Copy(buffer, 0, outBytes, outIndex, len);
									outIndex += len;
								}
								else if (ct == ToolbarResolver.namesLength)
								{
									outBytes = ReserveBytes(outBytes, outIndex + 2 * len + 2);
									outBytes[outIndex++] = 0x3C;
									for (int i = 0; i < len; i++)
									{
										outBytes[outIndex++] = hex[buffer[i] / 16];
										outBytes[outIndex++] = hex[buffer[i] % 16];
									}
									outBytes[outIndex++] = 0x3E;
								}
								len = sp.OpenIcon.BuildTextFile(buffer, out ct);
							}
							if (len < 0)
							{
								isEndStream = true;
								continue;
							}
							break;
						}
					case ToolbarResolver.firstColor:
						{
							string token = CodePageEncoding.Shared.Decode(buffer, 0, len);
							if (token == "beginbfchar")
							{
								isBFChar = true;
								bfPairWordsNumber = 0;
								outIndex = 0;
							}
							if (token == "beginbfrange")
							{
								isBFRange = true;
								bfPairWordsNumber = 0;
								outIndex = 0;
							}
							if (token == "endbfchar")
							{
								isBFChar = false;
							}
							if (token == "endbfrange")
							{
								isBFRange = false;
							}
							break;
						}
					default:
						{
							break;
						}
				}
				// Only userDataDisposed, fontSet and wrapperHeader tokens get past this point.
				if (ct != ToolbarResolver.userDataDisposed && ct != ToolbarResolver.fontSet &&
					ct != ToolbarResolver.wrapperHeader)
				{
					continue;
				}
				// Closes a nameSet run: appends its last bytes and sends the entry to ClearEditor
				// when inside bfrange.
				if (ct == ToolbarResolver.userDataDisposed)
				{
					outBytes = ReserveBytes(outBytes, outIndex + len);
					Array.Copy(buffer, 0, outBytes, outIndex, len);
					outIndex += len;
					if (isBFRange)
					{
						this.ClearEditor(outBytes, outIndex);
					}
					bfPairWordsNumber = 0;
					outIndex = 0;
					continue;
				}
				isEndStream = true;
			}
		}

		/// <summary>
		/// Doubles the size until it reaches required, keeping the contents: a 16384-byte buffer
		/// that needs 40000 grows to 32768 and then 65536. Callers must keep the returned array.
		/// </summary>
		private static byte[] ReserveBytes(byte[] bytes, int required)
		{
			if (required <= bytes.Length)
			{
				return bytes;
			}
			int size = bytes.Length;
			while (size < required)
			{
				size *= 2;
			}
			Array.Resize(ref bytes, size);
			return bytes;
		}

		/// <summary>
		/// Parses one rebuilt bfrange entry. The first two hex tokens become the low and high codes
		/// in begin, with their byte widths (digits / 2) in end. After that, each hex token is a
		/// destination whose digits are packed four at a time into UTF-16 chars, giving one list
		/// per token in characters.
		/// </summary>
		private void ClearEditor(byte[] activeManager, int parentSyncObject)
		{
			int[] begin = new int[2];
			int[] end = new int[2];
			int outIndex = 0;
			List<List<char>> characters = new List<List<char>>();
			List<char> avos = new List<char>();

			int value = 0;
			int bitCnt = 0;
			bool hexString = false;
			bool arrayTag = false;
			for (int i = 0; i < parentSyncObject; i++)
			{
				if (activeManager[i] == 0x3C)
				{
					hexString = true;
				}
				else if (activeManager[i] == 0x3E)
				{
					hexString = false;
					if (arrayTag)
					{
						// A destination whose digit count is not a multiple of four keeps its
						// partial last char, so <41> gives char 0x41.
						if (bitCnt > 0)
						{
							avos.Add((char)value);
							value = 0;
							bitCnt = 0;
						}
						characters.Add(avos);
						avos = new List<char>();
					}
					else
					{
						end[outIndex] = bitCnt / 2;
						begin[outIndex++] = value;
						if (outIndex >= 2)
						{
							arrayTag = true;
						}
					}
					value = 0;
					bitCnt = 0;
				}
				else if (activeManager[i] == 0x5B)
				{
					arrayTag = true;
				}
				else if (activeManager[i] == 0x5D)
				{
					arrayTag = false;
				}
				else if (hexString)
				{
					value = (value << 4) + ToolboxEditor.AddAddin(activeManager[i]);
					bitCnt++;
					if (bitCnt == 4 & arrayTag)
					{
						avos.Add((char)value);
						value = 0;
						bitCnt = 0;
					}
				}
			}
			int first = begin[0];
			int last = begin[1];
			// For a source width of 1 to 3 bytes, the high code is capped at that width's maximum:
			// <00> with <FFFF> has width 1, so last becomes 255.
			if (end[0] > 0 && end[0] < 4)
			{
				last = Math.Min(last, (1 << (8 * end[0])) - 1);
			}
			if (first < 0 || last < first)
			{
				return;
			}
			// A single destination acts as a start value whose last char is incremented per code,
			// so <20> <22> <0041> maps 0x20, 0x21 and 0x22 to A, B and C.
			if (characters.Count == 1)
			{
				List<char> chars = characters[0];
				if (chars.Count > 0)
				{
					int lastChar = chars[chars.Count - 1];
					// The long counter stops code++ from overflowing when last equals
					// int.MaxValue.
					for (long code = first; code <= last; code++)
					{
						int i = (int)code;
						string st = new string(chars.ToArray());
						this._encoding.AddMapping(i, st);
						(this._encoding as Package).DisableLine(i, end[0]);
						lastChar++;
						chars[chars.Count - 1] = (char)lastChar;
					}
				}
			}
			else
			{
				// With several destinations, each code takes the next one in order, and the loop
				// stops when either the range or the list runs out.
				for (long code = first; code <= last && code - first < characters.Count; code++)
				{
					int i = (int)code;
					string st = new string(characters[i - first].ToArray());
					this._encoding.AddMapping(i, st);
					(this._encoding as Package).DisableLine(i, end[0]);
				}
			}
		}

		/// <summary>
		/// Parses one rebuilt bfchar entry: the first hex token is the source code with its byte
		/// width, and the next token is the destination. A mapping is added only when exactly one
		/// destination was collected. Unlike ClearEditor, leftover digits short of four are
		/// dropped, so a two-digit destination maps to an empty string.
		/// </summary>
		private void UncheckForm(byte[] activeManager, int parentSyncObject)
		{
			int[] begin = new int[1];
			int[] end = new int[1];
			int outIndex = 0;
			List<List<char>> characters = new List<List<char>>();
			List<char> avos = new List<char>();

			int value = 0;
			int bitCnt = 0;
			bool hexString = false;
			bool arrayTag = false;
			for (int i = 0; i < parentSyncObject; i++)
			{
				if (activeManager[i] == 0x3C)
				{
					hexString = true;
				}
				else if (activeManager[i] == 0x3E)
				{
					hexString = false;
					if (arrayTag)
					{
						characters.Add(avos);
						avos = new List<char>();
					}
					else
					{
						end[outIndex] = bitCnt / 2;
						begin[outIndex++] = value;
						if (outIndex >= 1)
						{
							arrayTag = true;
						}
					}
					value = 0;
					bitCnt = 0;
				}
				else if (hexString)
				{
					value = (value << 4) + ToolboxEditor.AddAddin(activeManager[i]);
					bitCnt++;
					if (bitCnt == 4 & arrayTag)
					{
						avos.Add((char)value);
						value = 0;
						bitCnt = 0;
					}
				}
			}
			if (characters.Count == 1)
			{
				string st = new string(characters[0].ToArray());
				this._encoding.AddMapping(begin[0], st);
				(this._encoding as Package).DisableLine(begin[0], end[0]);
			}
		}
	}
}
