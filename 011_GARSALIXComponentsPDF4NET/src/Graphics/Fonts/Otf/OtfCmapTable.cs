using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	/// <summary>
	/// DocumentModel used to store the charmap DocumentModel.
	/// </summary>
	/// <remarks>
	/// This class represents the charmap DocumentModel.<br/>
	/// For information on this class see the MSDN OTF specification.<br/>
	/// <br/>
	/// It is more info in http://www.microsoft.com/typography/otspec/cmap.htm.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfCmapTable : OtfTable
	{
		private ushort namesInstance;
		private ushort outputList;
		private OtfEncodingRecordTable[] addressInstance;

		/// <summary>
		/// Initializes the charmap DocumentModel.
		/// </summary>
		internal OtfCmapTable()
			: base()
		{
			tag = 0x636D6170; // field tag
		}

		/// <summary>
		/// Gets or sets the Version property of the charmap DocumentModel.
		/// </summary>
		/// <value>
		/// Table version number (Set to 0).
		/// </value>
		internal ushort ExtractPciture
		{
			get { return this.namesInstance; }
			set { this.namesInstance = value; }
		}

		/// <summary>
		/// Gets or sets the NumTables property of the charmap DocumentModel.
		/// </summary>
		/// <value>
		/// Number of encoding tables that follow.
		/// </value>
		internal ushort EditVector
		{
			get { return this.outputList; }
			set { this.outputList = value; }
		}

		/// <summary>
		/// Gets or sets the EncodingRecords property of the charmap DocumentModel.
		/// </summary>
		/// <value>
		/// The OtfEncodingRecordTable instances array.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfEncodingRecordTable[] EncodingRecords
		{
			get { return addressInstance; }
			set { addressInstance = value; }
		}

		/// <summary>
		/// Resolve a OtfEncodingRecordTable instance for the given platform id and encoding id.
		/// </summary>
		/// <param name="lastHandler">
		/// Platform encoding ID.</param>
		/// <param name="managerMap">
		/// Encoding id.
		/// </param>
		/// <returns>
		/// The OtfEncodingRecordTable instance.
		/// </returns>
		internal OtfEncodingRecordTable ResolveFile(ushort lastHandler, ushort managerMap)
		{
			// Returns the first record whose platform and encoding IDs both match, so among
			// duplicates the earliest wins; null when nothing matches.
			for (int i = 0; i < this.addressInstance.Length; ++i)
				if (this.addressInstance[i].PlatformID == lastHandler)
					if (this.addressInstance[i].EncodingID == managerMap)
						return this.addressInstance[i];

			return null;
		}

		/// <summary>
		/// Resolve the first OtfEncodingRecordTable instance that is not in the list of platform ids and encoding ids.
		/// </summary>
		/// <param name="lastHandler">
		/// Array with platform IDs and encoding IDs.</param>
		/// <returns>
		/// The OtfEncodingRecordTable instance.
		/// </returns>
		internal OtfEncodingRecordTable DisableSolution(ushort[] lastHandler)
		{
			// lastHandler is read as (platform, encoding) pairs and must have even length. For
			// example {3,1,0,3} excludes records (3,1) and (0,3). Returns the first record not
			// excluded, or null if all are.
			for (int i = 0; i < this.addressInstance.Length; ++i)
			{
				bool exists = false;
				for (int j = 0; j < lastHandler.Length; j += 2)
				{
					if (this.addressInstance[i].PlatformID == lastHandler[j])
						if (this.addressInstance[i].EncodingID == lastHandler[j + 1])
							exists = true;
				}

				if (!exists)
					return this.addressInstance[i];
			}

			return null;
		}


		/// <summary>
		/// Read the OtfCmapTable instance.
		/// </summary>
		/// <param name="lastHandler">
		/// Stream transaction.
		/// </param>
		/// <param name="managerMap">
		/// Length.
		///</param>
		/// <returns>
		/// OtfCmapTable
		///</returns>
		internal static OtfCmapTable SortDevice(Stream lastHandler, uint managerMap)
		{
			// Subtable offsets in the encoding records are relative to this table start; the Seek
			// below adds them to it.
			long offset = lastHandler.Position;

			OtfCmapTable ulValue = new OtfCmapTable();

			if (managerMap > 0)
			{
				ulValue.IsValid = (offset + (long)managerMap) <= lastHandler.Length;
			}

			ulValue.namesInstance = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.outputList = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

			// All encoding records are read back to back before any subtable seek, because the
			// seeks move the stream away from the record list.
			ulValue.addressInstance = new OtfEncodingRecordTable[ulValue.outputList];
			for (int i = 0; i < ulValue.outputList; i++)
			{
				ulValue.addressInstance[i] = OtfEncodingRecordTable.SortDevice(lastHandler, 0);
			}

			// Read the subtables
			for (int i = 0; i < ulValue.EditVector; ++i)
			{
				if (ulValue.EncodingRecords[i].CheckDevice < 0)
					continue;
				// A record whose offset lies at or past the stream end is skipped, so its
				// EncodingMap stays empty and its format keeps its default.
				if ((long)ulValue.EncodingRecords[i].CheckDevice >= lastHandler.Length)
					continue;

				lastHandler.Seek(offset + ulValue.EncodingRecords[i].CheckDevice, SeekOrigin.Begin);
				// The first ushort of each subtable is its format; formats not handled below leave
				// the map empty.
				ulValue.EncodingRecords[i].PublishDockingPane = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
				switch (ulValue.EncodingRecords[i].PublishDockingPane)
				{
					// Format 0: skip the length, read the language, then 256 one-byte glyph IDs
					// indexed by code.
					case 0:
					{
						// Array elements are unsigned bytes.
						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ulValue.EncodingRecords[i].EditPage = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

						for (ushort g = 0; g < 256; g++)
						{
							ulValue.EncodingRecords[i].EncodingMap[g] = OtfTable.BuildLine(lastHandler, ref ulValue.isValid);
						}
						break;
					}
					case 2:
					{
						// NOTE:
						// High bytes are subHeaderKeys. Useful for double byte encoding i.e. CJK Japanese, Chinese, Korean
						// Every subheader consists of:
						// first_code:     First valid low byte code
						// entry_count:    Number of valid low bytes
						// id_delta:       SIGNED _delta_. To get the character code add this to cmap index.
						// id_range_offset:This is NOT the file offset. It is a _BYTE_OFFSET_POINTER_.
						//                 Essentially this says at what byte location from the current position
						//                 start reading low byte values
						//                 cmapIndex = lowByte - firstCode
						// subheader_size: 8 bytes

						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ulValue.EncodingRecords[i].EditPage = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

						ushort[] encodingSubHeaderKeys = new ushort[256];
						int largest_subheader = 0;

						for (int k = 0; k < encodingSubHeaderKeys.Length; ++k)
						{
							encodingSubHeaderKeys[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
							// Subheader keys are byte offsets into 8-byte subheader records, so
							// key / 8 is the record index (key 16 gives subheader 2). The largest
							// index sets how many subheaders are read.
							largest_subheader = Math.Max(largest_subheader, encodingSubHeaderKeys[k] / 8);
						}

						ushort[] encodingSubHeader_firstCode = new ushort[largest_subheader + 1];
						ushort[] encodingSubHeader_entryCount = new ushort[largest_subheader + 1];
						short[] encodingSubHeader_deltaId = new short[largest_subheader + 1];
						ushort[] encodingSubOffset = new ushort[largest_subheader + 1];
						long[] encodingSubOffsetFileOffset = new long[largest_subheader + 1];

						for (int k = 0; k <= largest_subheader; ++k)
						{
							encodingSubHeader_firstCode[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
							encodingSubHeader_entryCount[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
							encodingSubHeader_deltaId[k] = OtfTable.SplitClient(lastHandler, ref ulValue.isValid);
							// The position of the range-offset field is taken before reading it,
							// because that offset counts from the field itself.
							encodingSubOffsetFileOffset[k] = lastHandler.Position;
							encodingSubOffset[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						}

						// Read the char map

						for (int k = 0; k <= largest_subheader; ++k)
						{
							int firstCode = encodingSubHeader_firstCode[k];
							for (int h = 0; h < encodingSubHeaderKeys.Length; ++h)
							{
								// Each high byte uses the subheader its key points to. Subheader 0
								// is applied only to high byte 0, so other high bytes whose key is
								// 0 get no entries.
								if (encodingSubHeaderKeys[h] / 8 != k || (k == 0 && h != 0))
									continue;
							long lastOffset = lastHandler.Seek(encodingSubOffsetFileOffset[k] + encodingSubOffset[k], SeekOrigin.Begin);

							for (int g = 0; g < encodingSubHeader_entryCount[k]; ++g)
							{
								// The map key is high byte * 256 + low byte. For example, high
								// byte 129, firstCode 64 and g = 2 give 33090.
								int utf8Index = (h * 256) + (firstCode + g);

								int charCode = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
								charCode += encodingSubHeader_deltaId[k] % 65536;

								ulValue.EncodingRecords[i].EncodingMap[(ushort)utf8Index] = charCode;
							}
							}
						} // largest_subheader
						break;
					}
					case 4:
					{
						int length = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ulValue.EncodingRecords[i].EditPage = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						// The stored field is twice the segment count; halving gives the count
						// used for the arrays. A stored 20 gives 10 entries per array.
						ushort segCountX2 = (ushort)(OtfTable.LoadResource(lastHandler, ref ulValue.isValid) / 2);
						// Search Range
						ushort searchRange = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						// Entry Selector
						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						// Range Shift
						ushort rangeShift = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ushort[] endCount = new ushort[segCountX2];
						ushort[] startCount = new ushort[segCountX2];
						int[] idDelta = new int[segCountX2];
						ushort[] idRangeOffset = new ushort[segCountX2];

						// End characterCode for each segment, last =0xFFFF
						int k;
						for (k = 0; k < segCountX2; ++k)
						{
							endCount[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						}

						// reservedPad
						// Pad = 0
						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

						int glyphCount = 0;

						for (k = 0; k < segCountX2; ++k)
						{
							// Starting characterCode for each segment
							startCount[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

							if (endCount[k] != 0xFFFF)
							{
								glyphCount += (endCount[k] - startCount[k] + 1);
							}
						}

						for (k = 0; k < segCountX2; ++k)
						{
							idDelta[k] = OtfTable.SplitClient(lastHandler, ref ulValue.isValid);
						}

						for (k = 0; k < segCountX2; ++k)
						{
							idRangeOffset[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						}

						// This is the character mapping table.
						// Take the subtable length and subtract the byte counts for the other chunks.
						int glyphIndexArrayLength = (segCountX2 * 8) + 16;

						int possibleMapLen = length - glyphIndexArrayLength;
						// A declared length shorter than the header clamps to zero, so the glyph
						// array is empty instead of getting a negative size.
						if (possibleMapLen <= 0) possibleMapLen = 0;

						// Read the char map
						ushort[] glyphIndexArray = new ushort[possibleMapLen / 2];

						for (k = 0; k < glyphIndexArray.Length; ++k)
						{
							glyphIndexArray[k] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						}

						int glyphCount1 = 0;

						// Form the map
						for (k = 0; k < segCountX2; ++k)
						{
							// Segments ending at 65535 are skipped, terminator included. Otherwise
							// the ushort mapIndex could never exceed endCount and the loop would
							// not end.
							if (endCount[k] == 0xFFFF)
								continue;

							for (ushort mapIndex = startCount[k]; mapIndex <= endCount[k]; ++mapIndex)
							{
								ushort unicodeIndex = 0;

								if (idRangeOffset[k] > 0)
								{
									// cc_table [idRangeOffset[k]/2 – (segCount-i) + (c – startCode)]
									// here  idRangeOffset[k]/2 relates to a record size
									// starting at the offset to where the value is found.
									// c – startCode works out the index....

									int glyphIndex = (idRangeOffset[k] + (k + 1) * 2) / 2 - (segCountX2 + 1) + (int)(mapIndex - startCount[k]);

									// An index outside the glyph array leaves the code mapped to
									// 0.
									if (glyphIndex >= 0 && glyphIndex < glyphIndexArray.Length)
									{
										// A stored 0 stays 0 without the delta; any other value
										// gets the delta, and the cast wraps the sum to 16 bits.
										unicodeIndex = glyphIndexArray[glyphIndex] == 0 ? (ushort)0 : (ushort)((glyphIndexArray[glyphIndex] + idDelta[k]) % 65536);
									}
								}
								else
								{
									// Without a range offset the delta applies to the code itself,
									// wrapped to 16 bits: code 10 with delta -20 gives 65526.
									unicodeIndex = (ushort)((mapIndex + idDelta[k]) % 65536);
								}
								ulValue.EncodingRecords[i].EncodingMap[(ushort)mapIndex] = unicodeIndex;

								// Codes from 61441 to 63743 are also entered under their low byte
								// (61505 also fills 65) unless that byte already has an entry, so
								// earlier entries win.
								if (mapIndex >= 61441 && mapIndex < 63744)
								{											// Form the char map.
									ushort localUtfMap = (ushort)(mapIndex & 0xFF);

									if (!ulValue.EncodingRecords[i].EncodingMap.ContainsKey(localUtfMap))
									{
										ulValue.EncodingRecords[i].EncodingMap[localUtfMap] = unicodeIndex;
									}
								}

								glyphCount1++;
							}
						}
						break;
					}
					case 6:
					{
						// Format 6: skip the length, read the language, then entryCount glyph IDs
						// for consecutive codes starting at firstCode. The ushort key cast wraps
						// codes past 65535.
						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ulValue.EncodingRecords[i].EditPage = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ushort firstCode = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						ushort entryCount = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

						for (ushort GlyphIndex = 0; GlyphIndex < entryCount; GlyphIndex++)
						{
							ulValue.EncodingRecords[i].EncodingMap[(ushort)(GlyphIndex + firstCode)] = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
						}
						break;
					}
					case 12:
					{
						OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

						UInt32 length = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
						// Format 12 has a 32-bit length after the skipped reserved ushort; a zero
						// length reads no groups.
						if (length > 0)
						{
							UInt32 language = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
							UInt32 nGroups = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);

							for (int GlyphIndex = 0; GlyphIndex < nGroups; GlyphIndex++)
							{
								UInt32 startCharCode = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
								int endCharCode = (int)OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
								int startGlyphID = (int)OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
								// Each group maps a code run to consecutive glyphs. Codes 100..102
								// with startGlyphID 7 map to 7, 8 and 9.
								for (int c = (int)startCharCode; c <= endCharCode; c++)
								{
									ulValue.EncodingRecords[i].EncodingMap[c] = startGlyphID;
									startGlyphID++;
								}
							}
						}
						break;
					}
				} // switch
			}

			return ulValue;
		}
	}
}
