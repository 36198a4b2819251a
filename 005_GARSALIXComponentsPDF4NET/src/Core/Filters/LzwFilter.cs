/*
 * Decodes and encodes LZW-compressed data as used by the PDF LZWDecode filter, honouring the
 * /EarlyChange decode parameter. The constructor fills a code table and starting values in a
 * shared state object. BeginDecode copies those values into the working fields. Decode then reads
 * variable-width codes from a bit reader and writes the expanded bytes to the output.
 * ConnectResource runs that sequence in one call and returns the result rewound to its start,
 * while encoding is handed to a separate encoder that is fed the input in large chunks.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
  /// <summary>
  /// Performs LZW decoding and encoding.
  ///</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public class LzwFilter
  {
    /// <summary>
    /// Holds the code table, the output scratch buffer, the done flag and the starting values that
    /// BeginDecode copies into the working fields.
    /// </summary>
    private LzwDecoderState parametersReader;
    private BitStreamReader bitStream;
    private int initialCodeLength = 9;
    private int codesCount;
    private int maxCodeLength = 12;
    private int clearTableCode = 256;
    private int eofCode = 257;
    /// <summary>
    /// oldCode holds the code just read and inCode the code before it, which is -1 right after a
    /// clear; chunk is the byte length of the last table entry expanded.
    /// </summary>
    private int codeLength, inCode, oldCode, chunk;

    ///<summary>LZW Loader constructor.</summary>
    ///<param name="decodeParms">Decode parameters.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public LzwFilter(PDFCosDictionary decodeParms) : this(decodeParms, false) { }
    internal LzwFilter(PDFCosDictionary parms, bool syncAccess)
    {
      ConfigureParameters(parms, syncAccess);
    }
		internal int InitialCodeLength
    {
      get { return this.initialCodeLength; }
      // Keeps the stored start width in step, so the next BeginDecode uses the new value.
      set { this.initialCodeLength = value; this.parametersReader.ResolveContext = this.initialCodeLength; }
    }
		internal void ConfigureParameters(PDFCosDictionary parms, bool syncAccess)
    {
      if (this.parametersReader == null) this.parametersReader = new LzwDecoderState();
      this.parametersReader.ConnectResource = false;
      // EarlyChange is 1 when no parameters are given; Decode subtracts it in the code-width test.
      this.parametersReader.HideActivator = parms == null ? 1 : parms.RegisterWindow("/EarlyChange", 1);
      // Codes 0 to 255 stand for themselves as one-byte strings with no predecessor.
      for(int i=0; i<256; i++)
      {
        this.parametersReader.Table[i].LastByte = (byte)i;
        this.parametersReader.Table[i].FirstByte = (byte)i;
        this.parametersReader.Table[i].Length = 1;
        this.parametersReader.Table[i].Previous = -1;
      }
      // Entries from 256 up are emptied; 256 and 257 are reserved for clear and end, so the first
      // free code is 258.
      for(int i=256; i<this.parametersReader.Table.Length; i++)
      {
        this.parametersReader.Table[i].LastByte = 0;
        this.parametersReader.Table[i].FirstByte = 0;
        this.parametersReader.Table[i].Length = 0;
        this.parametersReader.Table[i].Previous = -1;
      }
      this.parametersReader.ResolveContext = this.initialCodeLength;
      this.parametersReader.ChangeMemory = -1;
      this.parametersReader.CleanProject = 258;
      this.parametersReader.UnregisterDisk = -1;
      if (syncAccess)
        this.bitStream = new FileManager();
      else
        this.bitStream = new BitStreamReader();
    }
		internal void ConnectQueue(PDFCosDictionary parms, bool syncAccess) { ConfigureParameters(parms, syncAccess); }
		internal void BuildTextFile()
    {
			// Clears the done flag so Decode reads again; the table and widths are left as they
			// are.
			this.parametersReader.ConnectResource = false;
    }
		///<summary>Initialize the LZW decoder.</summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void BeginDecode()
    {
			// Must run before Decode; otherwise the width would still be 0 and the counters would
			// keep values from an earlier run.
			codeLength = parametersReader.ResolveContext;
      oldCode = parametersReader.ChangeMemory;
      inCode = parametersReader.UnregisterDisk;
      codesCount = parametersReader.CleanProject;
      chunk = 0;
    }
		internal PDFBlockStream ConnectResource(Stream sourceStream)
    {
      BeginDecode();
      PDFBlockStream decoded = new PDFBlockStream();
      Decode(sourceStream, decoded);
      // Rewinds so the caller reads the decoded bytes from the start.
      decoded.Position = 0;
      return decoded;
    }
    ///<summary>Does an LZW decode.</summary>
    ///<remarks>LZW streams can contain a FF EOF padding two bytes from the end,
    ///so FD, FE and FF are all valid codes in the middle of the data and
    ///the last few bytes cannot simply be stripped off as padding.</remarks>
    ///<param name="stream">Data stream.</param>
    ///<param name="decodedStream">Decoded data stream.</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void Decode(Stream stream, Stream decodedStream)
    {
      bitStream.ResolvePartition(stream);
      // The done flag, once set by the end code or the end of input, stays set across calls until
      // ConfigureParameters or BuildTextFile clears it.
      while(!parametersReader.ConnectResource)
      {
        oldCode = bitStream.ReadBits(codeLength);
        if (oldCode == -1)	
          break;
        
        // The input ends with this code: it is still decoded, and the loop then stops.
        if(stream.Length == stream.Position && bitStream.NoMoreData)
        {
          parametersReader.ConnectResource = true;
        }
        // bail on EOF
        if (oldCode == eofCode) 
        {
          parametersReader.ConnectResource = true;
          return;
        }

        if(oldCode == clearTableCode)
        {
          codeLength = initialCodeLength;
          codesCount = 258;
          inCode = -1;
        }
        else
        {
          // A code above the next free code cannot be decoded, and neither can a code equal to it
          // when there is no previous code to build it from, so decoding stops.
          if (oldCode > codesCount || (inCode == -1 && oldCode == codesCount))
          {
            break;
          }
          if (inCode == -1)
          {
            inCode = oldCode;
          }
          else
          {
            if (codesCount >= parametersReader.Table.Length)
            {
              break;
            }

            // The new entry is the previous code's string plus one byte, linked back through
            // Previous.
            parametersReader.Table[codesCount].Previous = inCode;

            parametersReader.Table[codesCount].FirstByte = parametersReader.Table[inCode].FirstByte;
            parametersReader.Table[codesCount].Length = (ushort)(parametersReader.Table[inCode].Length + 1);

            if(oldCode<codesCount)
            {
              // The added byte is the first byte of the current code's string.
              parametersReader.Table[codesCount].LastByte = parametersReader.Table[oldCode].FirstByte;
            }
            else if(oldCode==codesCount)
            {
              // When the current code is the entry being built, its first byte equals the previous
              // string's first byte, which was just copied.
              parametersReader.Table[codesCount].LastByte = parametersReader.Table[codesCount].FirstByte;
            }
            codesCount++;
            // With a 9-bit width and EarlyChange 1 the limit is 512-1-1=510, so once the next free
            // code reaches 511 the width becomes 10; with EarlyChange 0 the switch comes at 512.
            // The width is capped at 12.
            if (codesCount > (1 << codeLength) - parametersReader.HideActivator - 1)
            {
              codeLength++;
              if(codeLength > maxCodeLength)
              {
                codeLength = maxCodeLength;
              }
            }
            inCode = oldCode;
          }
          if (oldCode > 255)
          {
            chunk = parametersReader.Table[oldCode].Length;

            parametersReader.InsertQueue = 0;
            parametersReader.SaveEditor = chunk;
            
            // Walks the Previous links from the last byte back to the first, filling the scratch
            // buffer from its end so the bytes come out in order; an entry of length 3 fills slots
            // 2, 1 and 0.
            int i = parametersReader.SaveEditor;
            do
            {
              parametersReader.IncreaseDirectory[--i] = parametersReader.Table[oldCode].LastByte;
              oldCode = parametersReader.Table[oldCode].Previous;
            }while(oldCode>=0 && i>0);
          }
          else
          {
            parametersReader.IncreaseDirectory[0] = (byte)oldCode;
            parametersReader.InsertQueue = 0;
            parametersReader.SaveEditor = 1;
          }
          for (; parametersReader.InsertQueue < parametersReader.SaveEditor; parametersReader.InsertQueue++)
            decodedStream.WriteByte(parametersReader.IncreaseDirectory[parametersReader.InsertQueue]);
        }
      }
    }
		///<summary>Does an LZW encode.</summary>
    ///<param name="input">Data stream.</param>
    ///<param name="output">Encoded data stream.</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void Encode(Stream input, Stream output)
    {
			// The input is read in 1 MiB pieces and passed to the encoder until Read returns 0.
			byte[] data = new byte[1024 * 1024]; // 1M buffer size
			LzwEncoder comp = new LzwEncoder(new LzwBitWriter(output), "");
			comp.Reset();
			// A clear code is written before any data.
			comp.WriteClearCode();
			int read = input.Read(data, 0, data.Length);
			while(read > 0)
			{
				comp.Encode(data, 0, read);
				read = input.Read(data, 0, data.Length);
			}

			bool result = comp.Finish();
    }
  }
}
