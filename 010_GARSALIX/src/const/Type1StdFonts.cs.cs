using System;
using System.Text;
using System.IO;

namespace @const
{
	/// <summary>
	/// Fixed header of a PFM file. Fields are read in file order with no padding, and wider
	/// integers are stored in ulong even though they are read as 32-bit values.
	/// </summary>
	internal class PfmHeader
	{
		public ushort Version;
		public ulong Checksum;
		public byte[] Reserved;
		public ushort Type;
		public ushort Points;
		public ushort VertRes;
		public ushort HorizRes;
		public ushort Ascent;
		public ushort InternalLeading;
		public ushort ExternalLeading;
		public byte Attribute;
		public byte Level;
		public byte Depth;
		public ushort Weight;
        public byte Kind;
		public ushort PixWidth;
		public ushort Width;
		public byte FontFlags;
		public ushort AverageWidth;
		public ushort BoundingRight;
		public byte FirstChar;
		public byte LastChar;
		public byte Spare1;
		public byte Spare2;
		public ushort WidthBytes;
		public ulong OffsetA;
		public ulong OffsetB;
		public ulong OffsetC;
		public ulong OffsetD;
		public ushort SizeFields;
		public ulong RecordOffset;
		public ulong WidthsOffset;
		public ulong Offset1;
		public ulong Offset2;
		public ulong Offset3;
		public ulong NameOffset;

		public PfmHeader()
		{
		}
	}
}

namespace @case
{
	internal class PfmReader
	{
		protected string filePath;

		internal PfmReader(string fileName)
		{
			filePath = fileName;
		}

        /// <summary>
        /// Builds metrics from a PFM file. The header gives the offsets of the extended metrics,
        /// the face name and the width table, which are read in that order by seeking. Unlike the
        /// AFM path, there is no extension check.
        /// </summary>
        internal global::@catch.ConfiguredFontMetrics LoadFontMetrics()
		{
			//Open file for reading using binary reader
			FileStream pFileReader;
			BinaryReader pBinaryReader;
			try
			{
				pFileReader = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				pBinaryReader = new BinaryReader(pFileReader, Encoding.ASCII);
			}
			catch (Exception e)
			{
				throw new Exception("Can not open file '" + filePath + "' for reading. Error: " + e.Message);
			}

			//Read header
			global::@const.PfmHeader pHeader = ReadHeader(pBinaryReader);

			//Read BBX	data
            global::@abstract.ExtendedTextMetrics pBBXData = ReadExtendedMetrics(pBinaryReader, (long)pHeader.RecordOffset);

			//Read font name
			string pszFontName = ReadFontName(pBinaryReader, (long)pHeader.NameOffset);

			//Retrieve file name if pszFontName is empty
			if(pszFontName == "")
			{
				//PFM file does not hold name of font

				//Get first and last index of the font file name
				int iFirstIndex = filePath.LastIndexOf(@"\");
				iFirstIndex = (iFirstIndex==-1?0:iFirstIndex+1);
				int iLastIndex = filePath.LastIndexOf(".");
				iLastIndex = (iLastIndex==-1?filePath.Length:iLastIndex);

                //Get only file interested name
				pszFontName = filePath.Substring(iFirstIndex, iLastIndex-iFirstIndex);
			}

			//Read digitization data
			int[] aValues = ReadWidths(pBinaryReader, (long)pHeader.WidthsOffset, pHeader.FirstChar, pHeader.LastChar);

			//Close file
			pFileReader.Close();

			//Fill ConfiguredFontMetrics with retrieved data
            global::@catch.ConfiguredFontMetrics pConfiguredFontMetrics = new global::@catch.ConfiguredFontMetrics();
			pConfiguredFontMetrics.FontName = pszFontName;
			// The font counts as fixed pitch if flag bit 0 is clear or the average width equals the
			// maximum width.
			pConfiguredFontMetrics.IsFixedPitch = (((pHeader.FontFlags&0x0001)==0x0000) || pHeader.AverageWidth==pHeader.BoundingRight?true:false);
			pConfiguredFontMetrics.Ascender = pHeader.Ascent;
			pConfiguredFontMetrics.CapHeight = (float)pBBXData.CapHeight;
			pConfiguredFontMetrics.Descender = -(float)pBBXData.Bottom;
			// The bounding box is estimated from the metrics, not read from the file: left is -20
			// for fixed pitch and -100 otherwise, and the other sides add small margins. For
			// example Bottom 210 gives a box bottom of -215.
			pConfiguredFontMetrics.FontBBox.LLX = (pConfiguredFontMetrics.IsFixedPitch?-20:-100);
			pConfiguredFontMetrics.FontBBox.LLY = -(pBBXData.Bottom+5);
			pConfiguredFontMetrics.FontBBox.URX = pHeader.BoundingRight+10;
			pConfiguredFontMetrics.FontBBox.URY = pHeader.Ascent+5;
            // The stored value is divided by 10. For example -120 gives an angle of -12.
            pConfiguredFontMetrics.ItalicAngle = (float)pBBXData.OriginX/10;
			pConfiguredFontMetrics.StdVW = 80;
			pConfiguredFontMetrics.XHeight = (float)pBBXData.XHeight;

			//Fill widths
			pConfiguredFontMetrics.FirstChar = pHeader.FirstChar;
			pConfiguredFontMetrics.LastChar = pHeader.LastChar;
			float fAverageWidth = 0;
			for(int x=pHeader.FirstChar; x<=pHeader.LastChar; x++)
			{
                global::@byte.CharacterMetric c = new global::@byte.CharacterMetric();
				c.Code = x;
				// Every code from first char to last char gets an entry, so the list is in code
				// order with no gaps.
				c.Width = aValues[x-pHeader.FirstChar];

				//NOTE: There are no standard and max width properties
				//They are here just to show that std font can be trated same as other font.
				pConfiguredFontMetrics.CharsMetrics.Add(c);
				if (c.Code == ' ') fAverageWidth = c.Width;
			}			
			pConfiguredFontMetrics.AverageWidth = fAverageWidth;


			return pConfiguredFontMetrics;
		}

		/// <summary>
		/// Reads the header from the current position, which is the start of a newly opened stream.
		/// Every read is little-endian and sequential, so reordering or resizing a field shifts all
		/// later offsets.
		/// </summary>
		private global::@const.PfmHeader ReadHeader(BinaryReader pBinaryReader)
		{
			//Set reader to begining of file and read all PFM header fields
			//Note that even records have aligment 2
            global::@const.PfmHeader pHeader = new global::@const.PfmHeader();
			pHeader.Version = pBinaryReader.ReadUInt16();      //Version
			pHeader.Checksum = pBinaryReader.ReadUInt32();
			pHeader.Reserved = pBinaryReader.ReadBytes(60);  
			pHeader.Type = pBinaryReader.ReadUInt16();      //Type
			pHeader.Points = pBinaryReader.ReadUInt16();      //Points
			pHeader.VertRes = pBinaryReader.ReadUInt16();      //VertRes
			pHeader.HorizRes = pBinaryReader.ReadUInt16();      //HorizRes
			pHeader.Ascent = pBinaryReader.ReadUInt16();      //Ascent
			pHeader.InternalLeading = pBinaryReader.ReadUInt16();      //IntLeading
			pHeader.ExternalLeading = pBinaryReader.ReadUInt16();      //ExtLeading
			pHeader.Attribute = pBinaryReader.ReadByte();
			pHeader.Level = pBinaryReader.ReadByte();
			pHeader.Depth = pBinaryReader.ReadByte();
			pHeader.Weight = pBinaryReader.ReadUInt16();      //Weight
            pHeader.Kind = pBinaryReader.ReadByte();
			pHeader.PixWidth = pBinaryReader.ReadUInt16();      //PixWidth
			pHeader.Width = pBinaryReader.ReadUInt16();
			pHeader.FontFlags = pBinaryReader.ReadByte();
			pHeader.AverageWidth = pBinaryReader.ReadUInt16();      //AverageWidth
			pHeader.BoundingRight = pBinaryReader.ReadUInt16();
			pHeader.FirstChar = pBinaryReader.ReadByte();        //FirstChar
			pHeader.LastChar = pBinaryReader.ReadByte();        //LastChar
			pHeader.Spare1 = pBinaryReader.ReadByte();
			pHeader.Spare2 = pBinaryReader.ReadByte();
			pHeader.WidthBytes = pBinaryReader.ReadUInt16();      //WidthBytes

			pHeader.OffsetA = pBinaryReader.ReadUInt32();
			pHeader.OffsetB = pBinaryReader.ReadUInt32();
			pHeader.OffsetC = pBinaryReader.ReadUInt32();
			pHeader.OffsetD = pBinaryReader.ReadUInt32();
			pHeader.SizeFields = pBinaryReader.ReadUInt16();
			pHeader.RecordOffset = pBinaryReader.ReadUInt32();
			pHeader.WidthsOffset = pBinaryReader.ReadUInt32();
			pHeader.Offset1 = pBinaryReader.ReadUInt32();
			pHeader.Offset2 = pBinaryReader.ReadUInt32();
			pHeader.Offset3 = pBinaryReader.ReadUInt32();
			pHeader.NameOffset = pBinaryReader.ReadUInt32();

			return pHeader;
		}

        private global::@abstract.ExtendedTextMetrics ReadExtendedMetrics(BinaryReader pBinaryReader, long iPosition)
		{
			//Set reader to position and read all retrieved fields
			pBinaryReader.BaseStream.Seek(iPosition,SeekOrigin.Begin);
			global::@abstract.ExtendedTextMetrics pBBXData = new global::@abstract.ExtendedTextMetrics();
			pBBXData.Size = pBinaryReader.ReadUInt16();
			pBBXData.Payload = pBinaryReader.ReadBytes(12);
			pBBXData.CapHeight = pBinaryReader.ReadUInt16();
			pBBXData.XHeight = pBinaryReader.ReadUInt16();
			pBBXData.LowerAscent = pBinaryReader.ReadUInt16();
			pBBXData.Bottom = pBinaryReader.ReadUInt16();
			pBBXData.OriginX = pBinaryReader.ReadInt16();
			pBBXData.OriginY = pBinaryReader.ReadInt16();
			pBBXData.ExtentX = pBinaryReader.ReadInt16();
			pBBXData.ExtentY = pBinaryReader.ReadInt16();
			pBBXData.Angle = pBinaryReader.ReadInt16();
			pBBXData.UnderlineOffset = pBinaryReader.ReadInt16();
			pBBXData.UnderlineWidth = pBinaryReader.ReadInt16();
			return pBBXData;
		}

		private string ReadFontName(BinaryReader pBinaryReader, long iPosition)
		{
			//Set reader to position and read font name
			pBinaryReader.BaseStream.Seek(iPosition,SeekOrigin.Begin);
			// The name is read up to the first zero byte within 256 bytes. If the file ends
			// sooner, ReadBytes returns fewer bytes and the loop indexes past the array.
			byte[] aName = pBinaryReader.ReadBytes(256);
			int iIndex=0;
			for(;iIndex<256;iIndex++)
			{
				if (aName[iIndex]==0x0) break;
			}
			string s = Encoding.ASCII.GetString(aName,0,iIndex);
			return s;
		}

		private int[] ReadWidths(BinaryReader pBinaryReader, long iPosition, byte iFirstChar, byte iLastChar)
		{
			//Set reader to position and read array
			int[] aValues = new int[iLastChar-iFirstChar+1];
			pBinaryReader.BaseStream.Seek(iPosition,SeekOrigin.Begin);
			for(int i=0;i<aValues.Length;i++)
			{
				aValues[i] = pBinaryReader.ReadUInt16();
			}
			return aValues;
		}
	}
}
