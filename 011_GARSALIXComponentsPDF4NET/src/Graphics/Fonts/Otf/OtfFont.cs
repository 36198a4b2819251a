/*
 * Holds the parsed tables of one TrueType/OpenType font and uses them to turn characters into
 * glyph indices, look up glyph metrics, record which glyphs a document uses, draw glyph outlines
 * as PDF paths and build the PDF font dictionaries. Character lookup goes through GenerateWindow,
 * which tries several cmap subtables in turn and then applies at most one GSUB substitution.
 * ViewTextFile fills selectedGlyphs, which ExitTreeNode and SaveDirectory later hand on.
 * DisconnectDisk reads the 'glyf' and 'loca' tables, decodes points in ReadSimpleGlyph or
 * GetGlyphData and scales them to 1000 units per em in BuildGlyphPath. TestBookmark builds either
 * a simple TrueType font or a Type0/CIDFontType2 pair; the simple form writes the 256 widths that
 * SortPartition fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Services;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfFont
	{
		/// <summary>
		/// Set by TestBookmark to its forObject argument and read back through FormatActivity.
		/// </summary>
		bool outlineData = false;

		internal OtfFont()
		{
			// Keyed by the same integer table tag that GetFontTable receives.
			registryMap = new Dictionary<int, OtfTable>();
			// Shared scratch buffer passed to every PDFNumberReader short, ushort and F2Dot14 read
			// during glyph parsing.
			glyphBuffer = new byte[32];
			selectedGlyphs = new Dictionary<int, int[]>();
			// Glyph 0 is always present in the used-glyph map, paired with a one-element array
			// holding 0.
			selectedGlyphs[0] = new int[1];
		}

		internal bool FormatActivity
		{
			get
			{
				return outlineData;
			}
		}
		/// <summary>
		/// Backing store for GetFontTable; replacing it through PrintAssistant changes every later
		/// table lookup, including the 'name', 'kern', 'glyf' and 'loca' lookups.
		/// </summary>
		Dictionary<int, OtfTable> registryMap;

		byte[] glyphBuffer;

		PDFTrueTypeFontFeatures theGsubFontFeatures;

		internal PDFTrueTypeFontFeatures SplitWindow
		{
			get
			{
				return theGsubFontFeatures;
			}
			set
			{
				theGsubFontFeatures = value;
			}
		}

		internal Dictionary<int, OtfTable> PrintAssistant
		{
			get
			{
				return registryMap;
			}
			set
			{
				registryMap = value;
			}
		}
		OtfMaxpTable maxpTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfMaxpTable MaxpTable
		{
			get
			{
				return maxpTable;
			}
			internal set
			{
				maxpTable = value;
			}
		}

		OtfHmtxTable hmtxTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfHmtxTable HmtxTable
		{
			get
			{
				return hmtxTable;
			}
			internal set
			{
				hmtxTable = value;
			}
		}

		OtfCmapTable cmapTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfCmapTable CmapTable
		{
			get
			{
				return cmapTable;
			}
			internal set
			{
				cmapTable = value;
			}
		}

		OtfHeadTable headTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfHeadTable HeadTable
		{
			get
			{
				return headTable;
			}
			internal set
			{
				headTable = value;
			}
		}

		OtfHheaTable hheaTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfHheaTable HheaTable
		{
			get
			{
				return hheaTable;
			}
			internal set
			{
				hheaTable = value;
			}
		}

		OtfOS2Table os2Table;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfOS2Table Os2Table
		{
			get
			{
				return os2Table;
			}
			internal set
			{
				os2Table = value;
			}
		}

		OtfPostTable postTable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfPostTable PostTable
		{
			get
			{
				return postTable;
			}
			internal set
			{
				postTable = value;
			}
		}

		ConnectionInvoker fontProgManager;

		AssistantScope gsubTable;

		ContextOptions gposTable;

		ImageAttribute kernTable;

		internal ConnectionInvoker ReplaceBuilder
		{
			set
			{
				fontProgManager = value;
			}
		}

		internal AssistantScope DisableQueue
		{
			get
			{
				return gsubTable;
			}
			set
			{
				gsubTable = value;
			}
		}

		internal ContextOptions ReplaceStub
		{
			get
			{
				return gposTable;
			}
			set
			{
				gposTable = value;
			}
		}

		internal ImageAttribute RebuildCommand
		{
			get
			{
				return kernTable;
			}
			set
			{
				kernTable = value;
			}
		}

		internal string DisconnectCondition
		{
			get
			{
				// Falls back to the SortEmulator string when the font has no 'name' table or it is
				// not a StreamList.
				StreamList nameTable = GetFontTable(1851878757) as StreamList; // 'name'
				if (nameTable != null)
				{
					return nameTable.OrderDomain;
				}
				return TreeNodeStack.SortEmulator(71972); 
			}
		}

		/// <summary>
		/// Defaults to true; ExitTreeNode passes it into ControlEventArgs.SearchAssembly and stores
		/// whatever value comes back.
		/// </summary>
		bool showTextData = true;

		internal bool ShowTextFile
		{
			get
			{
				return showTextData;
			}
			set
			{
				showTextData = value;
			}
		}

		/// <summary>
		/// Maps a glyph index to the character codes that produced it; ViewTextFile writes it and
		/// ExitTreeNode and SaveDirectory read it.
		/// </summary>
		Dictionary<int, int[]> selectedGlyphs;

		/// <summary>
		/// Holds one width per code 0 to 255, filled by SortPartition and written as the Widths
		/// array by CreateSimpleFontCos.
		/// </summary>
		double[] glyphOffsets;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfTable GetFontTable(int tableTag)
		{
			// TryGetValue leaves table null when the tag is absent, so a missing table gives null
			// rather than an exception.
			OtfTable table = null;
			bool bResult = registryMap.TryGetValue(tableTag, out table);
			return table;
		}

		internal short FindControl(int mapCode, int localeID)
		{
			short shGlyphID = 0;
			//the key holds the first value in the high 16 bits and the second value in the low 16 bits
			uint mapCodeLocale = (uint)((mapCode << 16) + localeID);
			ImageAttribute kernData = GetFontTable(1801810542) as ImageAttribute; // 'kern'
			if (kernData == null)
			{
				return 0;
			}
			// Subtables are searched in order and the first one holding the key wins; no 'kern'
			// table or no match gives 0.
			for (int i = 0; i < kernData.ExtractProcess.Length; i++)
			{
				if (kernData.ExtractProcess[i].AttachDomain.TryGetValue(mapCodeLocale, out shGlyphID))
				{
					return shGlyphID;
				}
			}
			return 0;
		}

		internal int DisposeMemory(int glyphcode)
		{
			// Width lookup in hmtx CheckOptions; -1 is the value GenerateWindow returns for an
			// unmapped character.
			if (glyphcode == -1)
				return 750;//some default width
			// An index past the end reuses the last entry, e.g. length 3 and glyphcode 5 return
			// CheckOptions[2]; an empty array gives 750.
			if (glyphcode >= hmtxTable.CheckOptions.Length)
			{
				if (hmtxTable.CheckOptions.Length > 0)
					return hmtxTable.CheckOptions[hmtxTable.CheckOptions.Length - 1];
				return 750;
			}
			return hmtxTable.CheckOptions[glyphcode];

		}

		internal ushort CheckAssembly(int glyphcode)
		{
			// Same lookup pattern as DisposeMemory, but over ListNetwork and with 1536 as the
			// default for -1 or an empty array.
			if (glyphcode == -1)
			{
				return 1536;
			}
			if (glyphcode >= hmtxTable.ListNetwork.Length)
			{
				if (hmtxTable.ListNetwork.Length > 0)
					return hmtxTable.ListNetwork[hmtxTable.ListNetwork.Length - 1];
				return 1536;
			}
			return hmtxTable.ListNetwork[glyphcode];
		}

		internal int NavigateDomain(char s, PDFTrueTypeFontFeatures gSubFeatures)
		{
			// The char is widened to its int code, so this is GenerateWindow for BMP characters.
			return GenerateWindow(s, gSubFeatures);
		}

		internal int GenerateWindow(int s, PDFTrueTypeFontFeatures gSubFeatures)
		{
			int glyphcode = -1;
			// Without a cmap table nothing can be mapped, and the result stays -1.
			if (this.cmapTable == null)
				return glyphcode;
			// Subtable (3,1) is tried first; each later block runs only while glyphcode is still
			// -1, so the first subtable with the code decides.
			OtfEncodingRecordTable encodingTable = this.cmapTable.ResolveFile(3, 1);//doom proof it can be null anytime
			if (encodingTable != null)
			{
				if (encodingTable.EncodingMap.ContainsKey(s))
				{
					glyphcode = encodingTable.EncodingMap[s];
				}
				else
					if (s < 256)
					{
						// For codes below 256 missing from (3,1), the first char from
						// HideReference is tried as a second key in the same subtable.
						char[] hex = Win.ViewManager.FormatActivity.HideReference(s);
						if (encodingTable.EncodingMap.ContainsKey(hex[0]))
						{
							glyphcode = encodingTable.EncodingMap[hex[0]];
						}
					}
			}
			//ok now take a chance with 3 0 encoding record
			if (glyphcode == -1)
			{
				OtfEncodingRecordTable encodingTable1 = this.cmapTable.ResolveFile(3, 0);//doom proof it can be null anytime
				if (encodingTable1 != null)
				{
					if (encodingTable1.EncodingMap.ContainsKey(s))
					{
						glyphcode = encodingTable1.EncodingMap[s];
					}
				}
			}

			//ok now take a chance with 1 0 encoding record
			if (glyphcode == -1)
			{
				OtfEncodingRecordTable encodingTable1 = this.cmapTable.ResolveFile(1, 0);//doom proof it can be null anytime
				if (encodingTable1 != null)
				{
					if (encodingTable1.EncodingMap.ContainsKey(s))
					{
						glyphcode = encodingTable1.EncodingMap[s];
					}
				}
			}
			//ok now take a chance with 0 3 encoding record
			if (glyphcode == -1)
			{
				OtfEncodingRecordTable encodingTable1 = this.cmapTable.ResolveFile(0, 3);//doom proof it can be null anytime
				if (encodingTable1 != null)
				{
					if (encodingTable1.EncodingMap.ContainsKey(s))
					{
						glyphcode = encodingTable1.EncodingMap[s];
					}
				}
			}

			//ok now take a chance with 3 10 encoding record
			if (glyphcode == -1)
			{
				OtfEncodingRecordTable encodingTable1 = this.cmapTable.ResolveFile(3, 10);//doom proof it can be null anytime
				if (encodingTable1 != null)
				{
					if (encodingTable1.EncodingMap.ContainsKey(s))
					{
						glyphcode = encodingTable1.EncodingMap[s];
					}
				}
			}

			//ok fall back to sequence
			if (glyphcode == -1)
			{
				// Last resort: DisableSolution receives the same five platform/encoding pairs as
				// one flat list.
				OtfEncodingRecordTable encodingTable1 = this.cmapTable.DisableSolution(new ushort[] { 3, 1, 3, 0, 1, 0, 0, 3, 3, 10 });
				if (encodingTable1 != null)
				{
					if (encodingTable1.EncodingMap.ContainsKey(s))
					{
						glyphcode = encodingTable1.EncodingMap[s];
					}
				}

			}
			// gSubFeatures is dereferenced only once a glyph has been found. The else-if chain
			// applies at most one substitution, in priority order vertical, small caps for
			// uppercase, small caps for lowercase, then old-style figures.
			if (glyphcode != -1)
			{
				if (gSubFeatures.EnableVerticalGlyphs && gsubTable != null)
				{
					glyphcode = gsubTable.EditProject(glyphcode);
				}
				else if (gSubFeatures.EnableSmallCapsForUppercase && gsubTable != null)
				{
					glyphcode = gsubTable.RebuildMenuItem(glyphcode);
				}
				else if (gSubFeatures.EnableSmallCapsForLowercase && gsubTable != null)
				{
					glyphcode = gsubTable.BatchBuildView(glyphcode);
				}
				else if (gSubFeatures.EnableOldStyleFigures && gsubTable != null)
				{
					glyphcode = gsubTable.ReduceNode(glyphcode);
				}
			}
			return glyphcode;
		}

		internal int[] AllocateStore(int[] charCodes, PDFTrueTypeFontFeatures gSubFeatures)
		{
			// Unmapped characters stay -1 here and take part in the ligature pass as they are.
			int[] glyphcodes = new int[charCodes.Length];
			for (int i = 0; i < charCodes.Length; i++)
			{
				glyphcodes[i] = GenerateWindow(charCodes[i], gSubFeatures);
			}
			if (gSubFeatures.EnableStandardLigatures && gsubTable != null)
			{
				// ChangeStub works on ushort glyph ids, so a -1 entry becomes 65535 in this copy.
				ushort[] glyphcodesTemp = new ushort[glyphcodes.Length];
				for (int i = 0; i < glyphcodes.Length; i++)
				{
					glyphcodesTemp[i] = (ushort)glyphcodes[i];
				}
				glyphcodesTemp = gsubTable.ChangeStub(glyphcodesTemp);
				// ChangeStub may return a shorter array when ligatures merge glyphs; in that case
				// glyphcodes is rebuilt from the returned ids.
				if (glyphcodesTemp.Length != glyphcodes.Length)
				{
					glyphcodes = new int[glyphcodesTemp.Length];
					for (int i = 0; i < glyphcodes.Length; i++)
					{
						glyphcodes[i] = glyphcodesTemp[i];
					}
				}
			}
			return glyphcodes;
		}

		internal void ViewTextFile(int[] charCodes)
		{
			for (int i = 0; i < charCodes.Length; i++)
			{
				// Each given code becomes a key with the single value 42; the codes are not passed
				// through the cmap here.
				selectedGlyphs[charCodes[i]] = new int[] { 42 };
			}
		}

		internal void ViewTextFile(string text, PDFTrueTypeFontFeatures gSubFeatures)
		{
			int[] charCodes = SavePath(text);
			for (int i = 0; i < charCodes.Length; i++)
			{
				int glyphcode = GenerateWindow(charCodes[i], gSubFeatures);
				// Characters that map to no glyph are skipped. When two characters reach the same
				// glyph, the later one overwrites the earlier entry.
				if (glyphcode >= 0)
				{
					int[] tempchars;
					//handle for the windows 1252
					if (charCodes[i] >= 128 && charCodes[i] < 160)
					{
						// Codes 128 to 159 are stored as the first char of HideReference(code)
						// rather than the code itself.
						tempchars = new int[] { Win.ViewManager.FormatActivity.HideReference(charCodes[i])[0] };
					}
					else
					{
						tempchars = new int[] { charCodes[i] };
					}
					selectedGlyphs[glyphcode] = tempchars;
				}
			}
		}

		internal int[] SavePath(string text)
		{
			// UTF-32 uses four bytes per code point and combines surrogate pairs, so "A€" becomes
			// [65, 8364] and an emoji becomes one int.
			byte[] txtbytes = System.Text.Encoding.UTF32.GetBytes(text);
			int[] charCodes = new int[txtbytes.Length / 4];
			// BlockCopy copies raw bytes, so the ints equal the code points because Encoding.UTF32
			// writes little-endian bytes and the machine reads them the same way.
			System.Buffer.BlockCopy(txtbytes, 0, charCodes, 0, txtbytes.Length);
			return charCodes;
		}

		internal PDFBlockStream ExitTreeNode(PDFBlockStream patternStream)
		{
			ControlEventArgs extractImage = new ControlEventArgs(this,selectedGlyphs);
			// The flag must be set before CheckAssembly runs and is read back afterwards, so
			// changes made during that call persist in showTextData.
			extractImage.SearchAssembly = showTextData;
			PDFBlockStream glyphBuffer = extractImage.CheckAssembly();
			if (extractImage.BuildForm != null)
			{
				// When ControlEventArgs produces a BuildForm object, it is written into the
				// caller's stream; the returned block stream is a separate result.
				extractImage.BuildForm.WriteTo(patternStream);
			}
			showTextData = extractImage.SearchAssembly;
			return glyphBuffer;
		}
		/// <summary>
		/// Returns null when the 'glyf' or 'loca' table is missing, the index is out of range or
		/// the glyph data is 10 bytes or less.
		/// </summary>
		internal PDFPath DisconnectDisk(int glyphcode)
		{
			PDFPath gd = null;
			OtfGlyfTable glyfTable = GetFontTable(1735162214) as OtfGlyfTable; // 'glyf'
			OtfLocaTable locaTable = GetFontTable(1819239265) as OtfLocaTable; // 'loca'
			if (locaTable != null)
			{
				if (glyfTable != null)
				{
					uint[] glyphOffsets = locaTable.Offsets;
					try
					{
						// A glyph's size is the gap between its offset and the next, e.g. offsets
						// [0, 0, 40] give glyph 0 no data and glyph 1 forty bytes; the Length - 1
						// bound keeps glyphcode + 1 in range.
						if (glyphcode >= 0 && glyphOffsets != null && glyphcode < glyphOffsets.Length - 1
							&& (glyphOffsets[glyphcode + 1] - glyphOffsets[glyphcode]) > 10)
						{
							//the glyph is not empty 
							gd = new PDFPath();
							MemoryStream data = new MemoryStream(glyfTable.TableData);
							long iread = data.Seek(glyphOffsets[glyphcode], SeekOrigin.Begin); //go to that glyph data
							// After this read the stream sits on the bounding box, which is where
							// GetGlyphData expects to begin; ReadSimpleGlyph seeks again on its
							// own.
							short contourCount = PDFNumberReader.ReadShort(data, glyphBuffer);
							PDFMatrix m = new PDFMatrix();
							//checks to see if the glyph is composite or simple
							if (contourCount > 0)
							{
								//simple glyph
								this.ReadSimpleGlyph(data, glyphOffsets, glyphcode, gd, null);
							}
							else
							{
								// Any exception during decoding is caught, and gd is returned with
								// whatever was added before it.
								this.GetGlyphData(data, glyphOffsets, gd);// glyph is composite
							}
						}
					}
					catch { }
				}
			}
			return gd;
		}

		/// <summary>
		/// Seeks to the glyph itself, so it can be called again for each component of a composite
		/// glyph on the same stream; m, when given, transforms the points before the path is built.
		/// </summary>
		void ReadSimpleGlyph(Stream data, uint[] glyphOffsets, int glyphcode, PDFPath gd, PDFMatrix m)
		{
			if (glyphcode < 0 || glyphcode >= glyphOffsets.Length)
				return;
			//go to the correct glyph
			long iread = data.Seek(glyphOffsets[glyphcode], SeekOrigin.Begin);
			//read the number of contours

			short contourCount = PDFNumberReader.ReadShort(data, glyphBuffer);

			// Composite glyphs (count 0 or below) and counts over 128 are ignored, so a component
			// that is itself composite adds nothing.
			if (contourCount <= 0 || contourCount > 128)
			{
				return;
			}

			//skip the glyph bounding box
			PDFNumberReader.ReadShort(data, this.glyphBuffer);
			PDFNumberReader.ReadShort(data, this.glyphBuffer);
			PDFNumberReader.ReadShort(data, this.glyphBuffer);
			PDFNumberReader.ReadShort(data, this.glyphBuffer);
			PDFPoint[] limits = new PDFPoint[4] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
			int i;
			// Each entry is the index of the last point of a contour, so the final one plus one is
			// the total point count.
			ushort[] contourEnds = new ushort[contourCount];

			for (i = 0; i < contourCount; i++)
			{
				contourEnds[i] = PDFNumberReader.ReadUShort(data, this.glyphBuffer);
			}

			int instructionLength = PDFNumberReader.ReadUShort(data, this.glyphBuffer);

			// Hinting instructions are skipped, not run.
			data.Seek(instructionLength, SeekOrigin.Current); //jump over the instructions

			//read the x and y coordinates
			int totalPoints = contourEnds[contourEnds.Length - 1] + 1;
			// Four extra slots follow the real points; they are filled from limits after decoding.
			PDFPoint[] gPoints = new PDFPoint[totalPoints + 4]; //the last 4 points are the aux ones
			byte[] flagArray = new byte[totalPoints + 4];
			byte flg, jndex;
			for (i = 0; i < totalPoints; i++)
			{
				flg = (byte)PDFNumberReader.ReadByte(data);
				flagArray[i] = flg;
				gPoints[i] = new PDFPoint();
				// Flag bit 0x08 means the next byte repeats this flag, e.g. 0x09 followed by 3
				// gives four points flagged 0x09; the i < totalPoints guard stops a count that
				// runs past the last point.
				if ((flagArray[i] & 8) == 8) //repeat
				{
					jndex = (byte)(PDFNumberReader.ReadByte(data));
					while (jndex > 0)
					{
						i++;
						if (i < totalPoints)
						{
							//seems that for componentn glyph can be an overflow
							flagArray[i] = flg;
							gPoints[i] = new PDFPoint();
						}
						jndex--;
					}
				}
			}

			int prevValue = 0;
			int rawData = 0;
			for (i = 0; i < totalPoints; i++)
			{
				prevValue = 0;
				// 0x02 means a one-byte magnitude whose sign comes from 0x10 (set is positive).
				// Without 0x02, a set 0x10 means a delta of 0, otherwise a signed 16-bit delta
				// follows.
				if ((flagArray[i] & 2) != 0) //x short vector
				{
					prevValue = (PDFNumberReader.ReadByte(data));
					if ((flagArray[i] & 16) == 0) //x is same
					{
						prevValue = -prevValue;
					}
				}
				else
					if ((flagArray[i] & 16) == 0)
					{
						prevValue = PDFNumberReader.ReadShort(data, this.glyphBuffer);
					}
				// Coordinates are deltas, so X is the running sum, e.g. deltas 100, -20, 0 give X
				// values 100, 80, 80.
				rawData += prevValue;
				gPoints[i].X = rawData;
				// Clearing 0x02 and 0x10 leaves bit 0x01 as the only low bit, so BuildGlyphPath
				// sees flag & 3 as 1 for on-curve and 0 for off-curve.
				flagArray[i] = (byte)(flagArray[i] & ~0x12);
			}

			prevValue = 0;
			rawData = 0;
			for (i = 0; i < totalPoints; i++)
			{
				prevValue = 0;
				// Y uses 0x04 for the short form and 0x20 for sign or same-as-previous, and is
				// read only after every X value, following the glyf layout.
				if ((flagArray[i] & 4) != 0) //y short vector
				{
					prevValue = (PDFNumberReader.ReadByte(data));
					if ((flagArray[i] & 32) == 0) //y is same
					{
						prevValue = -prevValue;
					}
				}
				else
					if ((flagArray[i] & 32) == 0)
					{
						prevValue = PDFNumberReader.ReadShort(data, this.glyphBuffer);
					}
				rawData += prevValue;
				gPoints[i].Y = rawData;
				flagArray[i] = (byte)(flagArray[i] & ~0x12);
			}

			System.Array.Copy(limits, 0, gPoints, totalPoints, 4); // concat arrays


			totalPoints += 4;

			// The shift applies only when the first of the appended points has a non-zero X.
			if (limits[0].X != 0.0)
			{
				double dxload = limits[0].X;

				for (i = 0; i < totalPoints; i++)
				{
					gPoints[i].X = (gPoints[i].X - dxload);

				}
			}
			if (m != null)
			{
				// Applies the component's matrix to every point, including the four appended ones.
				m.TransformPoints(gPoints);

			}
			try
			{
				// A path that fails to build or add is dropped without affecting paths already
				// added to gd.
				PDFPath subGlyph = BuildGlyphPath(contourEnds, gPoints, flagArray);
				gd.AddPath(subGlyph);
			}
			catch { }
		}

		void GetGlyphData(Stream data, uint[] glyphOffsets, PDFPath gd)
		{
			OtfCompositeGlyph glyfCompound = null;
			ushort glyphflags = 0;
			List<OtfCompositeGlyph> glyfCompounds = new List<OtfCompositeGlyph>();
			// The component's bounding box is read only to advance the stream.
			short xmin = PDFNumberReader.ReadShort(data, this.glyphBuffer);
			short ymin = PDFNumberReader.ReadShort(data, this.glyphBuffer);
			short xmax = PDFNumberReader.ReadShort(data, this.glyphBuffer);
			short ymax = PDFNumberReader.ReadShort(data, this.glyphBuffer);
			do
			{
				glyfCompound = new OtfCompositeGlyph();
				glyfCompounds.Add(glyfCompound);
				glyphflags = PDFNumberReader.ReadUShort(data, this.glyphBuffer);
				glyfCompound.Flags = glyphflags;
				// Every component record starts with its flags and the index of the glyph it
				// places.
				glyfCompound.GlyphIndex = PDFNumberReader.ReadUShort(data, this.glyphBuffer);
				glyfCompound.XScale = 1;
				glyfCompound.YScale = 1;

				//argument1 and argument2 can be either uint8, int8, uint16 or int16. 
				if ((glyphflags & 0x01) == 0x01)
				{
					// Flag 0x01 selects 16-bit arguments; otherwise each argument is one byte read
					// as signed through the sbyte cast.
					glyfCompound.Argument1 = PDFNumberReader.ReadShort(data, this.glyphBuffer);
					glyfCompound.Argument2 = PDFNumberReader.ReadShort(data, this.glyphBuffer);
				}
				else
				{
					glyfCompound.Argument1 = (sbyte)(PDFNumberReader.ReadByte(data));
					glyfCompound.Argument2 = (sbyte)(PDFNumberReader.ReadByte(data));
				}
				// Scale flags are checked in order 0x08 (one F2Dot14 for both axes), 0x40
				// (separate X and Y), then 0x80 or the exact flags value 0x1107 (full 2x2 matrix).
				if ((glyphflags & 0x08) == 0x08)
				{
					glyfCompound.XScale = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer); //same scale for both X and Y
					glyfCompound.YScale = glyfCompound.XScale;
				}
				else
					if ((glyphflags & 0x40) == 0x40)
					{
						glyfCompound.XScale = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer); //separate scales for X and Y
						glyfCompound.YScale = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer);
					}
					else
						if ((glyphflags & 0x80) == 0x80 || glyphflags == 0x1107)
						{
							glyfCompound.XScale = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer); // 2x2 transformation matrix
							glyfCompound.Scale01 = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer);
							glyfCompound.Scale10 = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer);
							glyfCompound.YScale = PDFNumberReader.ReadF2Dot14(data, this.glyphBuffer);
						}
			} while ((glyphflags & 0x20) != 0); //more components
			// All records are read before any component is drawn, because ReadSimpleGlyph seeks
			// the shared stream elsewhere. Flag 0x20 on a record means another follows.
			double m0 = 1.0, m1 = 0, m2 = 0, m3 = 1.0, m4 = 0, m5 = 0;
			for (int i = 0; i < glyfCompounds.Count; i++)
			{
				glyfCompound = glyfCompounds[i];
				// With 0x02 set, the two arguments are used as the X and Y offset of the
				// component.
				if ((glyfCompound.Flags & 0x02) == 0x02)//args are X Y Values
				{
					m4 = (int)glyfCompound.Argument1;
					m5 = (int)glyfCompound.Argument2;
				}
				if (((glyfCompound.Flags & 0x08) == 0x08) || ((glyfCompound.Flags & 0x40) == 0x40))
				{
					m0 = glyfCompound.XScale;
					m3 = glyfCompound.YScale;
				}
				if (((glyfCompound.Flags & 0x80) == 0x80) || (glyfCompound.Flags == 0x1107))
				{
					m4 = glyfCompound.Argument1;
					m5 = glyfCompound.Argument2;
					m0 = glyfCompound.XScale;
					m1 = glyfCompound.Scale01;
					m2 = glyfCompound.Scale10;
					m3 = glyfCompound.YScale;
				}
				// m0 to m3 are the 2x2 part and m4, m5 the offset, e.g. scale 0.5 with arguments
				// 10, 20 gives (0.5, 0, 0, 0.5, 10, 20).
				PDFMatrix m = new PDFMatrix(m0, m1, m2, m3, m4, m5);
				ReadSimpleGlyph(data, glyphOffsets, glyfCompound.GlyphIndex, gd, m);
			}
		}
		// This method takes in the glyph data for several contours then creates and returns a path
		PDFPath BuildGlyphPath(ushort[] endPts, PDFPoint[] pts, byte[] flags)
		{
			// Converts font units to a 1000-unit em, e.g. 1024 at 2048 units per em becomes 500;
			// 2048 is assumed when there is no head table. Flag & 3 of 1 marks an on-curve point,
			// 0 a quadratic control point and 2 a cubic control point.
			PDFPath glyph = new PDFPath();
			double unitsPerEm = headTable != null ? (double)headTable.UnitsPerEm : 2048.0;
			int currContourPtIndex = 0;

			for (int currentContour = 0; currentContour < endPts.Length; currentContour++)
			{
				bool doneContour = true;//is true until it is proven otherwise

				int lastPtIndex = endPts[currentContour];

				//Get the starting point of the contour and the last point of it
				double startX = pts[currContourPtIndex].X;
				double startY = pts[currContourPtIndex].Y;

				double lastX = pts[lastPtIndex].X;
				double lastY = pts[lastPtIndex].Y;

				byte ptFlag = (byte)(flags[currContourPtIndex] & 3);
				// A contour that opens on a cubic control point cannot be drawn, so the whole
				// glyph yields null.
				if (ptFlag == 2)
				{
					return null;
				}

				if (ptFlag == 0)
				{
					// An off-curve first point needs an on-curve start: the last point when it is
					// on the curve, or else the midpoint of first and last.
					if ((flags[lastPtIndex] & 3) == 1)
					{
						//the first point is off the curve and the last point is on it so put the moveTo at the last point
						startX = lastX;
						startY = lastY;

						lastPtIndex--;  //this point has already been traversed so decrement it to keep from traversing it again
					}
					else
					{
						//the first and last points are off the curve so use their midpoint as the moveTo
						startX = (startX + lastX) / 2;
						// Example: first (0,0) and last (100,0), both off-curve, give a start of
						// (50,0).
						startY = (startY + lastY) / 2;
					}
					//step back so the first off curve point is traversed as well
					currContourPtIndex--;
				}

				glyph.StartSubpath(startX * 1000 / unitsPerEm, startY * 1000 / unitsPerEm);//this does a MoveTo

				//Loop though all the points in this contour
				while (currContourPtIndex < lastPtIndex)
				{
					// Each pass increments before reading, so the point at currContourPtIndex
					// itself was handled on the previous pass or as the start.
					currContourPtIndex++;

					ptFlag = (byte)(flags[currContourPtIndex] & 3);

					if (ptFlag == 1)
					{
						//make a line to the x, y of that point
						glyph.AddLineTo(pts[currContourPtIndex].X * 1000 / unitsPerEm, pts[currContourPtIndex].Y * 1000 / unitsPerEm);
					}
					else if (ptFlag == 0)
					{
						//several off curve points in a row are joined through their midpoints
						bool reachedOnCurve = false;
						// Consecutive off-curve points imply on-curve midpoints, e.g. controls
						// (0,100) and (100,100) curve first to (50,100).
						double controlX = pts[currContourPtIndex].X;
						double controlY = pts[currContourPtIndex].Y;

						while (currContourPtIndex < lastPtIndex)
						{
							currContourPtIndex++;
							ptFlag = (byte)(flags[currContourPtIndex] & 3);
							double nextX = pts[currContourPtIndex].X;
							double nextY = pts[currContourPtIndex].Y;

							if (ptFlag == 1)
							{
								glyph.SearchAssembly(controlX * 1000 / unitsPerEm, controlY * 1000 / unitsPerEm, nextX * 1000 / unitsPerEm, nextY * 1000 / unitsPerEm);
								reachedOnCurve = true;
								break;
							}
							if (ptFlag != 0)
							{
								return null;
							}
							double x = (controlX + nextX) / 2;//get the midpoint of the two points
							double y = (controlY + nextY) / 2;
							glyph.SearchAssembly(controlX * 1000 / unitsPerEm, controlY * 1000 / unitsPerEm, x * 1000 / unitsPerEm, y * 1000 / unitsPerEm);
							controlX = nextX;
							controlY = nextY;
						}
						if (reachedOnCurve)
						{
							continue;
						}
						//the contour ends with off curve points so curve back to the start
						glyph.SearchAssembly(controlX * 1000 / unitsPerEm, controlY * 1000 / unitsPerEm, startX * 1000 / unitsPerEm, startY * 1000 / unitsPerEm);
						// Having already curved back to the start, the contour skips the closing
						// line below.
						doneContour = false;
						break;
					}
					else
					{
						//two control points make a cubic curve
						if (currContourPtIndex + 1 > lastPtIndex || (flags[currContourPtIndex + 1] & 3) != 2)
						{
							// A cubic segment needs two consecutive flag-2 points followed by an
							// end point; anything else makes the glyph null.
							return null;
						}
						currContourPtIndex += 2;
						double c1X = pts[currContourPtIndex - 2].X;
						double c1Y = pts[currContourPtIndex - 2].Y;
						double c2X = pts[currContourPtIndex - 1].X;
						double c2Y = pts[currContourPtIndex - 1].Y;
						// When the two controls end the contour, the curve ends at the start point
						// and no closing line is added.
						if (currContourPtIndex <= lastPtIndex)
						{
							glyph.AddBezierTo(c1X * 1000 / unitsPerEm, c1Y * 1000 / unitsPerEm, c2X * 1000 / unitsPerEm, c2Y * 1000 / unitsPerEm, pts[currContourPtIndex].X * 1000 / unitsPerEm, pts[currContourPtIndex].Y * 1000 / unitsPerEm);
						}
						else
						{
							glyph.AddBezierTo(c1X * 1000 / unitsPerEm, c1Y * 1000 / unitsPerEm, c2X * 1000 / unitsPerEm, c2Y * 1000 / unitsPerEm, startX * 1000 / unitsPerEm, startY * 1000 / unitsPerEm);
							doneContour = false;
							break;
						}
					}
				}
				//if the contour hasnt been closed
				if (doneContour)
				{
					glyph.AddLineTo(startX * 1000 / unitsPerEm, startY * 1000 / unitsPerEm);
				}

				// The next contour starts right after this one's last point, ignoring the index
				// adjustments made above.
				currContourPtIndex = endPts[currentContour] + 1;
			}
			// Each contour began with its own StartSubpath; the path is closed once after all
			// contours are added.
			glyph.CloseSubpath();
			return glyph;
		}

		internal PDFCosStream SaveDirectory()
		{
			// Hands the whole used-glyph map to PDFFont.PublishProcess.
			return PDFFont.PublishProcess(selectedGlyphs);
		}

		internal PDFCosDictionaryContainer TestBookmark(bool forObject, bool forDescendant)
		{
			Guid guid = Guid.NewGuid();
			byte[] guidArray = guid.ToByteArray();

			int subnameID = 0;

			for (int i = 0; i < guidArray.Length; i++)
			{
				// Each GUID byte is weighted by 2^(15 - i), so byte 0 counts 32768 times and byte
				// 15 once; the sum only seeds Random.
				subnameID = subnameID + guidArray[i] * (1 << (15 - i));//16 byte guid
			}
			Random rnd = new Random(Environment.TickCount + subnameID);

			// Next(26) gives 0 to 25, so each value is a capital letter from A (65) to Z (90).
			int a1 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital
			int a2 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital
			int a3 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital
			int a4 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital
			int a5 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital
			int a6 = rnd.Next(26) + 65;//random char between 65 and 90  which are capital

			// With forObject false a fixed SortEmulator string is used and the six letters are
			// ignored; otherwise they are formatted into another SortEmulator string.
			string sFontName = !forObject ? TreeNodeStack.SortEmulator(177) : string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(71350),new object[]{
			(char)a1,(char)a2,(char)a3,
			(char)a4,(char)a5,(char)a6});

			string postscriptfontName = TreeNodeStack.SortEmulator(71972);
			StreamList nameTable = GetFontTable(1851878757) as StreamList; // 'name'
			if (nameTable != null)
			{
				postscriptfontName = nameTable.UncheckResource;
			}
			// forDescendant selects the Type0/CIDFontType2 structure; otherwise a simple TrueType
			// dictionary, which needs SortPartition to have filled glyphOffsets.
			PDFCosDictionaryContainer fontStreamCos = forDescendant ? CreateFontCos(sFontName,
				postscriptfontName) : CreateSimpleFontCos(sFontName, postscriptfontName);
			// Recorded after building, so FormatActivity reports the forObject value of the most
			// recent call.
			outlineData = forObject;

			return fontStreamCos;
		}

		internal void SortPartition()
		{
			// A default feature set is used, so widths come from unsubstituted glyphs.
			PDFTrueTypeFontFeatures emptyGSubFeatures = new PDFTrueTypeFontFeatures();//text features
			glyphOffsets = new double[256];
			for (int i = 0; i < 256; i++)
			{
				int glyphcode = NavigateDomain((char)i, emptyGSubFeatures);
				if (glyphcode != -1)
				{
					glyphOffsets[i] = DisposeMemory(glyphcode);
				}
				else
				{
					// A code with no glyph gets the width of the space glyph, or 0 when space is
					// not mapped either.
					glyphcode = NavigateDomain(' ', emptyGSubFeatures); //retry with space
					if (glyphcode != -1)
					{
						glyphOffsets[i] = DisposeMemory(glyphcode);
					}
					else
						glyphOffsets[i] = 0;
				}
			}
		}

		PDFCosDictionaryContainer CreateSimpleFontCos(string sFontName, string postscriptfontName)
		{
			PDFCosDictionaryContainer fontDescriptor = new PDFCosDictionaryContainer();
			fontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
			fontDescriptor[PDFNames.FontName] = new PDFCosName(sFontName + postscriptfontName);
			// Metrics are scaled to 1000 units per em and truncated, e.g. 1638 at 2048 units gives
			// 799; os2Table and headTable must both be set.
			fontDescriptor[PDFNames.CapHeight] = new PDFCosNumber((int)(this.os2Table.UncheckEditor * 1000.0 / this.headTable.UnitsPerEm));
			int mAscent = (int)(this.os2Table.STypoAscender * 1000.0 / this.headTable.UnitsPerEm);
			// A zero typographic ascender falls back to the same value used for CapHeight.
			if (mAscent == 0)
			{
				mAscent = (int)(this.os2Table.UncheckEditor * 1000.0 / this.headTable.UnitsPerEm);//for doom proofing
			}
			fontDescriptor[PDFNames.Ascent] = new PDFCosNumber(mAscent);
			fontDescriptor[PDFNames.Descent] = new PDFCosNumber((int)(this.os2Table.STypoDescender * 1000.0 / this.headTable.UnitsPerEm));
			fontDescriptor[PDFNames.Leading] = new PDFCosNumber((int)(this.os2Table.TypoLeading * 1000.0 / this.headTable.UnitsPerEm));
			fontDescriptor[PDFNames.StemV] = new PDFCosNumber(80);
			if (postTable != null)
			{
				fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(postTable.ClearTemplate);
			}
			else
			{
				fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(0);
			}

			double[] rect = new double[]{this.headTable.XMin*1000.0/this.headTable.UnitsPerEm, 
			this.headTable.YMin*1000.0/this.headTable.UnitsPerEm,   
			this.headTable.XMax*1000.0/this.headTable.UnitsPerEm, 
			this.headTable.YMax*1000.0/this.headTable.UnitsPerEm};


			fontDescriptor[PDFNames.FontBBox] = new PDFCosArray(rect);
			fontDescriptor[PDFNames.Flags] = new PDFCosNumber(this.FreeEditor);

			// The descriptor gets PDFCosNull.SortVector under this key, while the font dictionary
			// below gets a PackageType for this font.
			fontDescriptor[OptionsEventArgs.messageCount] = PDFCosNull.SortVector;

			PDFCosDictionaryContainer fontDict = new PDFCosDictionaryContainer();
			fontDict[PDFNames.Type] = PDFNames.Font;
			fontDict[PDFNames.Subtype] = PDFNames.TrueType;
			fontDict[PDFNames.BaseFont] = new PDFCosName(sFontName + postscriptfontName);
			fontDict[PDFNames.Name] = new PDFCosName(sFontName + postscriptfontName);
			// WinAnsiEncoding with FirstChar 0 and LastChar 255 matches the 256 entries
			// SortPartition writes into glyphOffsets.
			fontDict[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
			fontDict[PDFNames.FirstChar] = new PDFCosNumber(0);
			fontDict[PDFNames.LastChar] = new PDFCosNumber(255);
			PDFCosArray widthsArray = new PDFCosArray(this.glyphOffsets);//it has to be PDF width
			fontDict[PDFNames.Widths] = widthsArray;
			fontDict[PDFNames.FontDescriptor] = fontDescriptor;
			fontDict[OptionsEventArgs.messageCount] = new PackageType(this);

			return fontDict;
		}

		PDFCosDictionaryContainer CreateFontCos(string sFontName, string postscriptfontName)
		{
			PDFCosDictionaryContainer fontDict = new PDFCosDictionaryContainer();
			// This descriptor uses the same metrics as CreateSimpleFontCos and is attached to the
			// CIDFontType2 font below.
			fontDict[PDFNames.Type] = PDFNames.FontDescriptor;
			fontDict[PDFNames.FontName] = new PDFCosName(sFontName + postscriptfontName);
			fontDict[PDFNames.CapHeight] = new PDFCosNumber((int)(this.os2Table.UncheckEditor * 1000.0 / this.headTable.UnitsPerEm));
			int mAscent = (int)(this.os2Table.STypoAscender * 1000.0 / this.headTable.UnitsPerEm);
			if (mAscent == 0)
			{
				mAscent = (int)(this.os2Table.UncheckEditor * 1000.0 / this.headTable.UnitsPerEm);//for doom proofing
			}
			fontDict[PDFNames.Ascent] = new PDFCosNumber(mAscent);
			fontDict[PDFNames.Descent] = new PDFCosNumber((int)(this.os2Table.STypoDescender * 1000.0 / this.headTable.UnitsPerEm));
			fontDict[PDFNames.Leading] = new PDFCosNumber((int)(this.os2Table.TypoLeading * 1000.0 / this.headTable.UnitsPerEm));
			fontDict[PDFNames.StemV] = new PDFCosNumber(80);
			if (postTable != null)
			{
				fontDict[PDFNames.ItalicAngle] = new PDFCosNumber(postTable.ClearTemplate);
			}
			else
			{
				fontDict[PDFNames.ItalicAngle] = new PDFCosNumber(0);
			}

			double[] rect = new double[]{this.headTable.XMin*1000.0/this.headTable.UnitsPerEm,  this.headTable.YMin*1000.0/this.headTable.UnitsPerEm,   this.headTable.XMax*1000.0/this.headTable.UnitsPerEm, this.headTable.YMax*1000.0/this.headTable.UnitsPerEm};


			fontDict[PDFNames.FontBBox] = new PDFCosArray(rect);


			fontDict[PDFNames.Flags] = new PDFCosNumber(this.FreeEditor);

			fontDict[OptionsEventArgs.messageCount] = PDFCosNull.SortVector;

			PDFCosDictionary cidSystemInfo = new PDFCosDictionary();
			cidSystemInfo[PDFNames.Registry] = new PDFCosString(TreeNodeStack.SortEmulator(69512));
			cidSystemInfo[PDFNames.Ordering] = new PDFCosString(TreeNodeStack.SortEmulator(86458));
			cidSystemInfo[PDFNames.Supplement] = new PDFCosNumber(0);

			PDFCosDictionaryContainer subType2FontDict1 = new PDFCosDictionaryContainer();
			subType2FontDict1[PDFNames.Type] = PDFNames.Font;
			subType2FontDict1[PDFNames.Subtype] = PDFNames.CIDFontType2;
			subType2FontDict1[PDFNames.BaseFont] = new PDFCosName(sFontName + postscriptfontName);
			// With an Identity CIDToGIDMap, each CID is used directly as a glyph index.
			subType2FontDict1[PDFNames.CIDToGIDMap] = PDFNames.Identity;

			subType2FontDict1[PDFNames.CIDSystemInfo] = cidSystemInfo;

			subType2FontDict1[PDFNames.FontDescriptor] = fontDict;
			// The W array is left empty when the dictionary is built.
			subType2FontDict1[PDFNames.W] = new PDFCosArray();// make it empty

			subType2FontDict1[OptionsEventArgs.messageCount] = new PackageType(this);

			PDFCosDictionaryContainer subType2FontDict = new PDFCosDictionaryContainer();
			subType2FontDict[PDFNames.Type] = PDFNames.Font;
			subType2FontDict[PDFNames.Subtype] = PDFNames.Type0;
			subType2FontDict[PDFNames.BaseFont] = new PDFCosName(sFontName + postscriptfontName);
			// Identity-H makes each two-byte code in the text a CID, so the content can hold glyph
			// indices directly.
			subType2FontDict[PDFNames.Encoding] = PDFNames.IdentityH;

			PDFCosArray descendantsArr = new PDFCosArray();
			descendantsArr.Add(subType2FontDict1);
			// The Type0 font has exactly one descendant, the CIDFontType2 dictionary built above,
			// and is the object returned.
			subType2FontDict[PDFNames.DescendantFonts] = descendantsArr;

			subType2FontDict[OptionsEventArgs.messageCount] = new PackageType(this);

			return subType2FontDict;
		}

		internal int FreeEditor
		{
			get
			{
				// Builds PDF font descriptor flags: 1 fixed pitch, 4 symbolic, 0x20 nonsymbolic,
				// 0x40 italic, 0x40000 bold.
				int flags = 0;
				if (postTable != null)
				{
					if (postTable.RemoveDialog != 0)
					{
						flags |= 1; /* fixed pitch */
					}
				}
				//better check the font is symbolic or non-symbolic
				bool symbfnt = false;
				if (this.cmapTable != null)
				{
					// A font counts as symbolic only when it has a (3,0) cmap subtable, so exactly
					// one of 0x04 and 0x20 is set.
					if (this.cmapTable.ResolveFile(3, 0) != null)
					{
						symbfnt = true;
					}
				}
				flags |= symbfnt ? 0x04 : 0x20; /* bit3 for symbolic font or bit 6 for nonsymbolic font*/
				//Italic            bit7 64
				if ((headTable.ExitStore & 0x0002) != 0)
				{
					// Head bit 0x02 sets italic and bit 0x01 bold, e.g. a proportional nonsymbolic
					// italic font gives 0x20 | 0x40 = 96; headTable must be set.
					flags |= 0x40; /* italic */
				}
				//takes care of the bold attribute also
				if ((headTable.ExitStore & 0x0001) != 0)
				{
					flags |= 0x40000; /* bold */
				}
				return flags;
			}
		}
	}
}
