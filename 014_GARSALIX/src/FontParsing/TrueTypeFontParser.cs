/*
 * Builds a Type1FontMetrics from a binary font file. It reads a fixed-layout header from the start
 * of the file, then seeks to three offsets that the header gives: extra metrics, a face name and a
 * width table. These values are mapped onto the AFM-style metrics, some directly and some derived
 * or fixed. The file is opened in Parse and closed once the widths have been read.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace FontParsing
{
	internal class TrueTypeFontParser
	{
		protected string fontPath;

		internal TrueTypeFontParser(string path)
		{
			this.fontPath = path;
		}

		internal Type1FontMetrics Parse()
		{
			FileStream fileStream;
			BinaryReader binaryReader;
			try
			{
				fileStream = new FileStream(this.fontPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				binaryReader = new BinaryReader(fileStream, Encoding.ASCII);
			}
			catch (Exception ex)
			{
				throw new Exception("Can not open file '" + this.fontPath + "' for reading. Error: " + ex.Message);
			}
			// ReadHeader depends on the stream being at position 0, as it is right after opening;
			// each later read seeks to an absolute offset.
			TrueTypeHeadTable header = this.ReadHeader(binaryReader);
			RecordHeader extMetrics = this.ReadExtendedMetrics(binaryReader, (long)header.HheaOffset);
			string faceName = this.ReadFaceName(binaryReader, (long)header.NameOffset);
			// An empty name falls back to the file name between the last backslash and the last
			// dot: 'fonts\\Sample.ttf' gives 'Sample'.
			if (faceName == "")
			{
				int start = this.fontPath.LastIndexOf("\\");
				start = ((start != -1) ? (start + 1) : 0);
				int end = this.fontPath.LastIndexOf(".");
				end = ((end != -1) ? end : this.fontPath.Length);
				faceName = this.fontPath.Substring(start, end - start);
			}
			int[] widths = this.ReadWidths(binaryReader, (long)header.HmtxOffset, header.FirstChar, header.LastChar);
			fileStream.Close();
			Type1FontMetrics metrics = new Type1FontMetrics();
			metrics.SetFontName(faceName);
			// Fixed pitch holds when bit 0 of PitchFlags is clear or when the smallest and largest
			// widths are equal.
			metrics.SetIsFixedPitch((header.PitchFlags & 1) == 0 || header.MinWidth == header.MaxWidth);
			metrics.SetAscender(header.Ascender);
			metrics.SetCapHeight(extMetrics.Width);
			metrics.SetDescender(extMetrics.Flags);
			// The box is derived, not read from the file. With Ascender 800, MaxWidth 1000 and
			// extMetrics.Flags 200 on a proportional font, it is {-100, -205, 1010, 805}.
			metrics.SetFontBBox(new double[]
			{
				(metrics.GetIsFixedPitch() ? -20 : -100),
				(-(extMetrics.Flags + 5)),
				(header.MaxWidth + 10),
				(header.Ascender + 5)
			});
			// Left is stored in tenths of a degree, so -120 gives an angle of -12.
			metrics.SetItalicAngle(extMetrics.Left / 10f);
			metrics.SetStdVW(80.0);
			metrics.SetXHeight(extMetrics.Height);
			metrics.SetFirstChar(header.FirstChar);
			metrics.SetLastChar(header.LastChar);
			double spaceWidth = 0.0;
			// widths is indexed from FirstChar. With FirstChar 32 and LastChar 126 it holds 95
			// entries, and widths[0] is the space width.
			for (int i = header.FirstChar; i <= header.LastChar; i++)
			{
				metrics.GetCharWidths()[i] = widths[i - header.FirstChar];
				if (i == 32)
				{
					spaceWidth = widths[i - header.FirstChar];
				}
			}
			metrics.SetSpaceWidth(spaceWidth);
			return metrics;
		}

		private TrueTypeHeadTable ReadHeader(BinaryReader reader)
		{
			return new TrueTypeHeadTable
			{
				Format = reader.ReadUInt16(),
				Checksum = reader.ReadUInt32(),
				Reserved = reader.ReadBytes(60),
				UnitsPerEm = reader.ReadUInt16(),
				CreatedHigh = reader.ReadUInt16(),
				CreatedLow = reader.ReadUInt16(),
				XMax = reader.ReadUInt16(),
				Ascender = reader.ReadUInt16(),
				YMin = reader.ReadUInt16(),
				YMax = reader.ReadUInt16(),
				MacStyle = reader.ReadByte(),
				LowestPpem = reader.ReadByte(),
				FontDirectionHint = reader.ReadByte(),
				IndexFormat = reader.ReadUInt16(),
				GlyphFormat = reader.ReadByte(),
				Descender = reader.ReadUInt16(),
				LineGap = reader.ReadUInt16(),
				PitchFlags = reader.ReadByte(),
				MinWidth = reader.ReadUInt16(),
				MaxWidth = reader.ReadUInt16(),
				FirstChar = reader.ReadByte(),
				LastChar = reader.ReadByte(),
				TypoFlag = reader.ReadByte(),
				Padding = reader.ReadByte(),
				GlyphCount = reader.ReadUInt16(),
				CmapOffset = reader.ReadUInt32(),
				GlyphOffset = reader.ReadUInt32(),
				LocaOffset = reader.ReadUInt32(),
				HeadOffset = reader.ReadUInt32(),
				Flags = reader.ReadUInt16(),
				HheaOffset = reader.ReadUInt32(),
				HmtxOffset = reader.ReadUInt32(),
				OsOffset = reader.ReadUInt32(),
				PostOffset = reader.ReadUInt32(),
				CvtOffset = reader.ReadUInt32(),
				NameOffset = reader.ReadUInt32()
			};
		}

		/// <summary>
		/// Seeks to the offset and reads twelve numbers plus a 12-byte block; Parse uses only
		/// Width, Height, Flags and Left.
		/// </summary>
		private RecordHeader ReadExtendedMetrics(BinaryReader reader, long offset)
		{
			reader.BaseStream.Seek(offset, SeekOrigin.Begin);
			return new RecordHeader
			{
				Version = reader.ReadUInt16(),
				Payload = reader.ReadBytes(12),
				Width = reader.ReadUInt16(),
				Height = reader.ReadUInt16(),
				Stride = reader.ReadUInt16(),
				Flags = reader.ReadUInt16(),
				Left = reader.ReadInt16(),
				Top = reader.ReadInt16(),
				Right = reader.ReadInt16(),
				Bottom = reader.ReadInt16(),
				MinX = reader.ReadInt16(),
				MinY = reader.ReadInt16(),
				MaxX = reader.ReadInt16()
			};
		}

		/// <summary>
		/// Reads a 256-byte field and keeps the ASCII bytes before the first zero. A field that
		/// begins with zero gives an empty string.
		/// </summary>
		private string ReadFaceName(BinaryReader reader, long offset)
		{
			reader.BaseStream.Seek(offset, SeekOrigin.Begin);
			byte[] bytes = reader.ReadBytes(256);
			int length = 0;
			while (length < bytes.Length && bytes[length] != 0)
			{
				length++;
			}
			return Encoding.ASCII.GetString(bytes, 0, length);
		}

		private int[] ReadWidths(BinaryReader reader, long offset, byte firstChar, byte lastChar)
		{
			// Rejects a reversed range, then reads lastChar - firstChar + 1 consecutive unsigned
			// 16-bit widths starting at the offset.
			if (lastChar < firstChar)
			{
				throw new Exception("The '" + this.fontPath + "' file has an invalid character range.");
			}
			int[] widths = new int[(lastChar - firstChar + 1)];
			reader.BaseStream.Seek(offset, SeekOrigin.Begin);
			for (int i = 0; i < widths.Length; i++)
			{
				widths[i] = reader.ReadUInt16();
			}
			return widths;
		}
	}
}
