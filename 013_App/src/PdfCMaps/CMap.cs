/*
 * Maps character codes from PDF font strings to CIDs using codespace ranges and a compacted list
 * of code ranges. ParseCMap builds a map from a CMap stream, and CreateIdentity builds one
 * directly; both add ranges and then call OptimizeRanges, which sorts and merges them and may move
 * per-code values into the shared ushort table. GetPredefinedCMap picks a loader by name.
 * ReadCharCode splits bytes into codes by the codespaces. LookupCid or DecodeCharCodes then
 * binary-search the sorted ranges, falling back to ReferenceCmap when no range holds the code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using App.Primitives;
using CMapMapping;
using ColorModels;
using Compression.Strategies;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfCMaps
{
	internal partial class CMap
	{
		private string cmapName;

		/// <summary>
		/// Fallback map: LookupCid and DecodeCharCodes recurse into it when no local range contains
		/// the code.
		/// </summary>
		private CMap parentCmap;

		private bool isHorizontal;

		private List<CodespaceRange> codespaceList;

		/// <summary>
		/// The binary searches in LookupCid and DecodeCharCodes need this list sorted by Low, which
		/// OptimizeRanges ensures, so ranges added later need another OptimizeRanges call before
		/// lookups.
		/// </summary>
		private List<CidRange> rangeList;

		/// <summary>
		/// Shared pool of ushort values: kind Two ranges index it by code - Low + Offset to get a
		/// CID, and kind Three ranges point at a count followed by that many values.
		/// </summary>
		private List<ushort> tableList;

		internal string Name
		{
			get
			{
				return cmapName;
			}
			set
			{
				cmapName = value;
			}
		}

		internal CMap ReferenceCmap
		{
			get
			{
				return parentCmap;
			}
			set
			{
				parentCmap = value;
			}
		}

		internal bool Horizontal
		{
			get
			{
				return isHorizontal;
			}
			set
			{
				isHorizontal = value;
			}
		}

		/// <summary>
		/// Returns the live list, so callers add codespaces to it directly, as CreateIdentity and
		/// ParseCMap do.
		/// </summary>
		internal List<CodespaceRange> Codespaces => codespaceList;

		internal List<CidRange> Ranges => rangeList;

		internal List<ushort> Table => tableList;

		internal CMap()
		{
			codespaceList = new List<CodespaceRange>();
			rangeList = new List<CidRange>();
			tableList = new List<ushort>();
		}

		/// <summary>
		/// Caps the table at 65536 entries so every index fits the ushort Offset of a range;
		/// returns false instead of adding when full.
		/// </summary>
		private bool TryAddTableEntry(ushort value)
		{
			if (tableList.Count >= 65536)
			{
				return false;
			}
			tableList.Add(value);
			return true;
		}

		/// <summary>
		/// Reversed bounds are dropped without error. Spans wider than 16383 are split recursively:
		/// the first piece covers low..low+16383 and the rest restarts at low+16383 with offset
		/// raised by 16383, so that code still maps to the same CID. E.g. 0..20000 at offset 100
		/// gives 0..16383 at 100 and 16383..20000 at 16483.
		/// </summary>
		internal void AddCidRange(ushort low, ushort high, CodeKind kind, ushort offset)
		{
			if (low > high)
			{
				return;
			}
			if (high - low > 16383u)
			{
				AddCidRange(low, (ushort)(low + 16383), kind, offset);
				AddCidRange((ushort)(low + 16383), high, kind, (ushort)(offset + 16383));
				return;
			}
			CidRange item = new CidRange
			{
				Low = low,
				Extent = (ushort)(high - low),
				Type = kind,
				Offset = offset
			};
			rangeList.Add(item);
		}

		/// <summary>
		/// A single code becomes kind Zero and a span kind One, which OptimizeRanges treats
		/// differently when merging.
		/// </summary>
		internal void AddMappedRange(ushort low, ushort high, ushort offset)
		{
			AddCidRange(low, high, ((high - low) == 0) ? CodeKind.Zero : CodeKind.One, offset);
		}

		/// <summary>
		/// Sorts by Low and compacts in place: last indexes the newest kept range, and each
		/// following range is either merged into it or copied to slot last+1. Only a range whose
		/// Low is exactly one past the kept range's High can merge.
		/// </summary>
		internal void OptimizeRanges()
		{
			if (rangeList.Count <= 1)
			{
				return;
			}
			rangeList.Sort(CidRange.CompareByLow);
			int last = 0;
			// Read once before the loop, so when the second range after sorting is of kind Three
			// every range is kept unmerged.
			CidRange secondRange = rangeList[1];
			for (int i = 1; i < rangeList.Count; i++)
			{
				CidRange current = rangeList[i];
				if (secondRange.Type == CodeKind.Three)
				{
					rangeList[++last] = current;
				}
				else if (rangeList[last].High + 1 == rangeList[i].Low)
				{
					// CIDs continue without a gap: the kept range's last CID plus one equals this
					// range's first CID. E.g. kept 0x20..0x21 at 5 ends at CID 6, so 0x22 at 7
					// continues it.
					if (rangeList[last].High - rangeList[last].Low + rangeList[last].Offset + 1 == rangeList[i].Offset)
					{
						// A Zero or One range extends into a plain One range, staying within the
						// 16383 span limit.
						if ((rangeList[last].Type == CodeKind.Zero || rangeList[last].Type == CodeKind.One) && rangeList[i].High - rangeList[last].Low <= 16383u)
						{
							rangeList[last].Type = CodeKind.One;
							rangeList[last].Extent = (ushort)(rangeList[i].High - rangeList[last].Low);
						}
						else if (rangeList[last].Type == CodeKind.Two && rangeList[i].Type == CodeKind.Zero && rangeList[i].High - rangeList[last].Low <= 16383u)
						{
							// A table range grows by appending this single code's CID at the next
							// table index.
							if (TryAddTableEntry(rangeList[i].Offset))
							{
								rangeList[last].Extent = (ushort)(rangeList[i].High - rangeList[last].Low);
							}
							else
							{
								rangeList[++last] = current;
							}
						}
						else if (rangeList[last].Type == CodeKind.Two && rangeList[i].Type == CodeKind.One)
						{
							rangeList[++last] = current;
						}
						else
						{
							rangeList[++last] = current;
						}
					}
					else if (rangeList[last].Type == CodeKind.Zero && rangeList[i].Type == CodeKind.Zero)
					{
						// Two single codes with unrelated CIDs become a table range: both CIDs are
						// appended and Offset points at the first. E.g. 0x41 to 9 and 0x42 to 3
						// store 9 and 3, and LookupCid reads table[Offset + code - 0x41]. Count <=
						// 65534 makes sure both entries fit before either is added.
						if (tableList.Count <= 65534 && TryAddTableEntry(rangeList[last].Offset) && TryAddTableEntry(rangeList[i].Offset))
						{
							rangeList[last].Type = CodeKind.Two;
							rangeList[last].Extent = (ushort)(rangeList[i].High - rangeList[last].Low);
							rangeList[last].Offset = (ushort)(tableList.Count - 2);
						}
						else
						{
							rangeList[++last] = current;
						}
					}
					else if (rangeList[last].Type == CodeKind.Two && rangeList[i].Type == CodeKind.Zero && rangeList[i].High - rangeList[last].Low <= 16383u)
					{
						// A single code with an unrelated CID after a table range is appended to
						// the same table, again limited to a span of 16383.
						if (TryAddTableEntry(rangeList[i].Offset))
						{
							rangeList[last].Extent = (ushort)(rangeList[i].High - rangeList[last].Low);
						}
						else
						{
							rangeList[++last] = current;
						}
					}
					else
					{
						rangeList[++last] = current;
					}
				}
				else
				{
					rangeList[++last] = current;
				}
			}
			// Drops the slots left behind after compaction.
			rangeList.RemoveRange(last + 1, rangeList.Count - last - 1);
		}

		/// <summary>
		/// Reads up to four big-endian bytes and, after each byte, checks the codespaces whose
		/// Length equals the bytes read so far; the first match wins. E.g. bytes 81 40 with a
		/// two-byte codespace 8140..9FFC give 0x8140 and length 2 unless a one-byte codespace
		/// already holds 0x81. With no match it consumes one byte and returns code 0.
		/// </summary>
		internal int ReadCharCode(byte[] data, int start, out int length)
		{
			int code = 0;
			int maxLength = Math.Min(data.Length - start, 4);
			for (int i = 0; i < maxLength; i++)
			{
				code = ((code << 8) | data[i + start]);
				for (int j = 0; j < codespaceList.Count; j++)
				{
					if (codespaceList[j].Length == i + 1 && code >= codespaceList[j].Low && code <= codespaceList[j].High)
					{
						length = i + 1;
						return code;
					}
				}
			}
			length = 1;
			return 0;
		}

		/// <summary>
		/// Kind Two reads the CID from the table, kind Three yields -1, and other kinds return code
		/// - Low + Offset; e.g. code 0x25 in a range from 0x20 at offset 100 gives 105. Codes
		/// outside every range go to ReferenceCmap, or give -1.
		/// </summary>
		internal int LookupCid(int code)
		{
			int low = 0;
			int high = rangeList.Count - 1;
			int middle;
			while (low <= high)
			{
				// Addition binds tighter than the shift, so this is (low + high) / 2.
				middle = low + high >> 1;
				if (code < rangeList[middle].Low)
				{
					high = middle - 1;
				}
				else
				{
					if (code <= rangeList[middle].High)
					{
						int cid = code - rangeList[middle].Low + rangeList[middle].Offset;
						if (rangeList[middle].Type == CodeKind.Two)
						{
							if (cid < 0 || cid >= tableList.Count)
							{
								return -1;
							}
							return tableList[cid];
						}
						if (rangeList[middle].Type == CodeKind.Three)
						{
							return -1;
						}
						return cid;
					}
					low = middle + 1;
				}
			}
			if (parentCmap != null)
			{
				return parentCmap.LookupCid(code);
			}
			return -1;
		}

		/// <summary>
		/// Same search as LookupCid, but writes values into result and returns how many were
		/// written, 0 for none. Kind Three ranges read a count at table[Offset] followed by that
		/// many values.
		/// </summary>
		internal int DecodeCharCodes(int code, int[] result)
		{
			int low = 0;
			int high = rangeList.Count - 1;
			int middle;
			while (low <= high)
			{
				middle = low + high >> 1;
				if (code < rangeList[middle].Low)
				{
					high = middle - 1;
				}
				else
				{
					if (code <= rangeList[middle].High)
					{
						int cid = code - rangeList[middle].Low + rangeList[middle].Offset;
						if (rangeList[middle].Type == CodeKind.Two)
						{
							if (cid < 0 || cid >= tableList.Count || result.Length < 1)
							{
								return 0;
							}
							result[0] = tableList[cid];
							return 1;
						}
						if (rangeList[middle].Type != CodeKind.Three)
						{
							if (result.Length < 1)
							{
								return 0;
							}
							result[0] = cid;
							return 1;
						}
						int tableOffset = rangeList[middle].Offset;
						if (tableOffset >= tableList.Count)
						{
							return 0;
						}
						// Copies no more than the stored count, the room in result, or the entries
						// left in the table; e.g. a count of 3 with a result of length 2 copies 2
						// values.
						int entryCount = Math.Min(Math.Min(tableList[tableOffset], result.Length), tableList.Count - tableOffset - 1);
						for (int j = 0; j < entryCount; j++)
						{
							result[j] = tableList[tableOffset + j + 1];
						}
						return entryCount;
					}
					low = middle + 1;
				}
			}
			if (parentCmap != null)
			{
				return parentCmap.DecodeCharCodes(code, result);
			}
			return 0;
		}

		/// <summary>
		/// Builds an identity map: one codespace of codeLength bytes over 0..65535, with every code
		/// mapped to an equal CID; AddMappedRange splits the span into pieces of at most 16383.
		/// </summary>
		internal static CMap CreateIdentity(bool horizontal, int codeLength)
		{
			CMap cmap = new CMap
			{
				Name = "Identity-" + (horizontal ? "H" : "V"),
				Horizontal = horizontal,
				Codespaces = 
				{
					new CodespaceRange((ushort)codeLength, 0, 65535)
				}
			};
			cmap.AddMappedRange(0, 65535, 0);
			cmap.OptimizeRanges();
			return cmap;
		}

		internal static CMap ParseCMap(PDFCosObject cosObject)
		{
			CMap cmap = new CMap();
			// Horizontal is always set here; nothing read from the stream changes it.
			cmap.Horizontal = true;
			byte[] tokenBuffer = new byte[16384];
			bool inCidChar = false;
			bool inCidRange = false;
			bool inCodespace = false;
			byte[] decodedStream = cosObject.DecodedStream;
			bool done = false;
			int length = 0;
			int count = 0;
			// Collects pairs of a parsed number and its token length: a codespace entry and a
			// cidchar entry each use two pairs, and a cidrange entry uses three.
			ushort[] values = new ushort[128];
			PdfCharacterHelper parser = new PdfCharacterHelper(new ByteArrayStream(decodedStream));
			PdfTokenType tokenType = PdfTokenType.EndOfFile;
			while (!done)
			{
				length = parser.ReadToken(tokenBuffer, out tokenType);
				if (length < 0)
				{
					done = true;
					break;
				}
				if (tokenType == PdfTokenType.EndOfFile)
				{
					done = true;
					break;
				}
				// Decoded only to compare with the block keywords; tokens outside the three blocks
				// leave the map unchanged.
				string token = Encoding.UTF8.GetString(tokenBuffer, 0, length).Trim();
				if (token == "begincodespacerange")
				{
					inCodespace = true;
					count = 0;
				}
				else if (token == "endcodespacerange")
				{
					inCodespace = false;
				}
				else if (token == "begincidchar")
				{
					inCidChar = true;
					count = 0;
				}
				else if (token == "begincidrange")
				{
					inCidRange = true;
					count = 0;
				}
				else if (token == "endcidchar")
				{
					inCidChar = false;
				}
				else if (token == "endcidrange")
				{
					inCidRange = false;
				}
				else if (inCodespace)
				{
					// Each codespace bound is read as a one- or two-byte string; the low bound's
					// token length becomes the codespace byte length.
					values[count++] = BytesToUShort(tokenBuffer, length);
					values[count++] = (ushort)length;
					if (count == 4)
					{
						cmap.Codespaces.Add(new CodespaceRange(values[1], values[0], values[2]));
						count = 0;
					}
				}
				else if (inCidChar || inCidRange)
				{
					if (tokenType == PdfTokenType.String)
					{
						values[count++] = BytesToUShort(tokenBuffer, length);
					}
					else
					{
						// A non-string token is read as a decimal CID.
						values[count++] = (ushort)ParseDecimal(tokenBuffer, length);
					}
					values[count++] = (ushort)length;
					if (count == 4)
					{
						if (inCidChar)
						{
							// A cidchar code and CID pair becomes a one-code kind Zero range.
							cmap.AddCidRange(values[0], values[0], CodeKind.Zero, values[2]);
							count = 0;
						}
						else if (!inCidRange)
						{
							count = 0;
						}
					}
					if (count == 6)
					{
						if (inCidRange)
						{
							// A cidrange gives the low code, the high code and the starting CID.
							cmap.AddCidRange(values[0], values[2], CodeKind.One, values[4]);
						}
						count = 0;
					}
				}
			}
			// Sorts and merges so that lookups can binary-search.
			cmap.OptimizeRanges();
			return cmap;
		}

		/// <summary>
		/// Reads one whitespace-delimited token: skips leading space, CR, LF and tab, then stops at
		/// the next one, at end of stream or when the buffer is full, and returns its byte count.
		/// </summary>
		private static int ReadToken(Stream stream, byte[] buffer)
		{
			int count = 0;
			int value = 0;
			bool started = false;
			while (count < buffer.Length)
			{
				value = stream.ReadByte();
				if (value == -1)
				{
					break;
				}
				if (value != 32 && value != 13 && value != 10 && value != 9)
				{
					buffer[count++] = (byte)value;
					started = true;
				}
				else if (started)
				{
					break;
				}
			}
			return count;
		}

		/// <summary>
		/// Big-endian value of a one- or two-byte token; other lengths give 0. E.g. 81 40 gives
		/// 256*0x81+0x40 = 0x8140.
		/// </summary>
		private static ushort BytesToUShort(byte[] data, int length)
		{
			ushort result = 0;
			if (length == 1)
			{
				result = data[0];
			}
			else if (length == 2)
			{
				result = (ushort)(256 * data[0] + data[1]);
			}
			return result;
		}

		/// <summary>
		/// Reads ASCII digits right to left with growing powers of ten, e.g. "123" gives 3 + 20 +
		/// 100.
		/// </summary>
		private static int ParseDecimal(byte[] data, int length)
		{
			int result = 0;
			int factor = 1;
			for (int i = length - 1; i >= 0; i--)
			{
				result += (data[i] - 48) * factor;
				factor *= 10;
			}
			return result;
		}

		/// <summary>
		/// Names include the leading slash of a PDF name. Several names share one loader, such as
		/// /GBK2K-V and /GBK2K-H, and any name not listed throws NotSupportedException.
		/// </summary>
		internal static CMap GetPredefinedCMap(string name)
		{
			CMap cMap;
			switch (name)
			{
			case "/GBK2K-V":
			case "/GBK2K-H":
				cMap = LoadGbk2kH();
				break;
			case "/KSC-EUC-H":
				cMap = LoadKscEucH();
				break;
			case "/GBK-EUC-H":
			case "/GBKp-EUC-H":
				cMap = LoadGbkEucH();
				break;
			case "/KSCpc-EUC-H":
				cMap = LoadKscpcEucH();
				break;
			case "/KSCms-UHC-H":
				cMap = LoadKscmsUhcH();
				break;
			case "/83pv-RKSJ-H":
				cMap = Load83pvRksjH();
				break;
			case "/90ms-RKSJ-H":
			case "/90ms-RKSJ-V":
				cMap = Load90msRksjH();
				break;
			case "/90msp-RKSJ-H":
				cMap = Load90mspRksjH();
				break;
			case "/UniKS-UCS2-H":
				cMap = LoadUniKsUcs2H();
				break;
			case "/UniGB-UCS2-H":
				cMap = LoadUniGbUcs2H();
				break;
			case "/UniGB-UCS2-V":
				cMap = CreateUniGbVertical();
				break;
			case "/UniGB-UTF16-H":
				cMap = LoadUniGbUtf16H();
				break;
			case "/UniJIS-UCS2-H":
			case "/UniJIS-UTF16-H":
				cMap = LoadUniJisUcs2H();
				break;
			case "/UniKS-UTF16-H":
				cMap = LoadUniKsUtf16H();
				break;
			case "/UniCNS-UCS2-H":
				cMap = LoadUniCnsUcs2H();
				break;
			case "/Adobe-GB1-UCS2":
				cMap = LoadAdobeGb1Ucs2();
				break;
			case "/UniCNS-UTF16-H":
				cMap = LoadUniCnsUtf16H();
				break;
			case "/Adobe-CNS1-UCS2":
				cMap = LoadAdobeCns1Ucs2();
				break;
			case "/UniJIS-UCS2-HW-H":
				cMap = CreateUniJisHorizontal();
				break;
			case "/Adobe-Korea1-UCS2":
				cMap = LoadAdobeKorea1Ucs2();
				break;
			case "/Adobe-Japan1-UCS2":
			case "/Adobe-Japan2-UCS2":
				cMap = LoadAdobeJapan1Ucs2();
				break;
			default:
				throw new NotSupportedException();
			}
			return cMap;
		}
	}
}
