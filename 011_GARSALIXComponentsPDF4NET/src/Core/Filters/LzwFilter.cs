/*
 * Decodes LZW-compressed stream data and encodes data into LZW. The code table lives in
 * lzwDataLocal: for each entry, CleanMemory holds its last byte, ReduceFunction its first byte,
 * AddBuilder its length and SaveConfig the code of its prefix (-1 for single bytes).
 * SetDictionary, which the constructor calls, builds this table and picks a bit reader.
 * BeginDecode then copies the saved start state into the decoder fields before Decode runs. Decode
 * reads variable-width codes, grows the table, and writes each code's bytes by walking its prefix
 * chain.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
	/// <summary>
	/// Provides LZW decompression for Stream data.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LzwFilter
	{
		private GARSALIX.Components.PDF4NET.Win.VectorSettings lzwDataLocal;
		private BitStreamReader bitReader;
		private int m_initialCodeLength = 9;
		private int m_currentCode;
		private int m_currentCodeLength;
		private int m_firstCode;
		private int m_currentEntry;
		private int m_previousCodeLength;

		/// <summary>
		/// Initializes a new instance of the LzwFilter class.
		/// </summary>
		/// <param name="decodeParms">LZW decoding parameters.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LzwFilter(PDFCosDictionary decodeParms) : this(decodeParms, false)
		{
		}

		internal LzwFilter(PDFCosDictionary dictionary, bool useMSB)
		{
			SetDictionary(dictionary, useMSB);			
		}

		internal int InitialCodeLength
		{
			get { return m_initialCodeLength;}
			set {
				m_initialCodeLength = value;
				// lzwDataLocal always exists here, because the constructor calls SetDictionary
				// before any caller can reach this setter.
				lzwDataLocal.TestPartition = m_initialCodeLength;
			}
		}

		internal void SetDictionary(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dictionary, bool useMSB)
		{
			if (lzwDataLocal == null)
			{
				lzwDataLocal = new VectorSettings();
			}

			lzwDataLocal.CleanProcess = false;
			// InsertDisk is 1 unless the dictionary supplies another value. It moves the point at
			// which the code width grows; see the width check in Decode.
			lzwDataLocal.InsertDisk = (dictionary != null) ? dictionary.PrintSolution(TreeNodeStack.SortEmulator(412733), 1) : 1;
			for (int a = 0;a < 256;a++)
			{
				lzwDataLocal.OrderNetwork[a].CleanMemory = (byte)a;
				lzwDataLocal.OrderNetwork[a].ReduceFunction = (byte)a;
                lzwDataLocal.OrderNetwork[a].AddBuilder = 1;
				lzwDataLocal.OrderNetwork[a].SaveConfig = -1;
			}
			
			// Entries 256 and 257 are the clear and end codes. They and every later slot start
			// empty until Decode defines them.
			for (int a = 256;a < lzwDataLocal.OrderNetwork.Length;a++)
			{
				lzwDataLocal.OrderNetwork[a].CleanMemory = 0;
				lzwDataLocal.OrderNetwork[a].ReduceFunction = 0;
				lzwDataLocal.OrderNetwork[a].AddBuilder = 0;
				lzwDataLocal.OrderNetwork[a].SaveConfig = -1;
			}
			
			lzwDataLocal.TestPartition = InitialCodeLength;
			lzwDataLocal.HideReference = -1;
			// Decoding starts with 258 as the next free entry and -1 as the previous code, which
			// means "no code read since a clear".
			lzwDataLocal.DeleteToolbar = 258;
			lzwDataLocal.DetachQueue = -1;
			
			if (useMSB)
			{
				bitReader = new GARSALIX.Components.PDF4NET.Win.DirectoryInfo();
			}
			else
			{
				bitReader = new BitStreamReader();
			}
		}

		/// <summary>
		/// Decode stops as soon as the CleanProcess flag is set, so this resets it to let a later
		/// Decode call run.
		/// </summary>
		internal void CleanProcess()
		{
			lzwDataLocal.CleanProcess = false;
		}

		/// <summary>
		/// Should be called whenever begining decode a new block
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void BeginDecode()
		{
			m_currentCodeLength = lzwDataLocal.TestPartition;
			m_currentCode = lzwDataLocal.HideReference;
			m_firstCode = lzwDataLocal.DetachQueue;
			m_currentEntry = lzwDataLocal.DeleteToolbar;
			m_previousCodeLength = 0;
		}

		internal PDFBlockStream InsertDisk(Stream stream)
		{
			BeginDecode();

			PDFBlockStream decodedStream = new PDFBlockStream();

			Decode(stream, decodedStream);

			// The stream is rewound so the caller reads the decoded bytes from the start.
			decodedStream.Position = 0;

			return decodedStream;
		}

		/// <summary>
		/// Decodes LZW data form current stream to an output stream.
		/// </summary>
		/// <param name="stream">Stream to be decoded.</param>
		/// <param name="decodedStream">Output stream.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Decode(Stream stream, Stream decodedStream)
		{
			bitReader.ToggleFunction(stream);

			while (!lzwDataLocal.CleanProcess)
			{
				m_currentCode = bitReader.ReadBits(m_currentCodeLength);
				if (m_currentCode == -1)
					break;

				// When the input is exhausted and the reader holds no more bits, this last code is
				// still decoded and the loop then stops.
				if (stream.Length == stream.Position)
				{
					if (bitReader.NoMoreData)
					{
						lzwDataLocal.CleanProcess = true;
					}
				}

				// End-of-data code: it writes nothing and stops at once.
				if (m_currentCode == 257)
				{
					lzwDataLocal.CleanProcess = true;
					return;
				}


				// Clear code: the width drops back and the table restarts at 258. The next code is
				// read as a plain byte and adds no entry.
				if (m_currentCode == 256)
				{
					m_currentCodeLength = InitialCodeLength;
					m_currentEntry = 258;
					m_firstCode = -1;
					continue;
				}


				// After a clear only 0–255 are valid. Otherwise a code may be at most the entry
				// about to be defined. Any larger code ends decoding.
				if (m_currentCode > (m_firstCode == -1 ? 255 : m_currentEntry))
				{
					break;
				}

				if (m_firstCode == -1)
				{
					m_firstCode = m_currentCode;
				}
				else
				{
					// The table is full, so decoding stops here.
					if (m_currentEntry >= lzwDataLocal.OrderNetwork.Length)
					{
						break;
					}

					// The new entry is the previous code's string plus one byte. For the case code
					// == entry, that byte is the previous string's own first byte.
					lzwDataLocal.OrderNetwork[m_currentEntry].SaveConfig = m_firstCode;
					lzwDataLocal.OrderNetwork[m_currentEntry].ReduceFunction = lzwDataLocal.OrderNetwork[m_firstCode].ReduceFunction;
					lzwDataLocal.OrderNetwork[m_currentEntry].AddBuilder = (ushort)(lzwDataLocal.OrderNetwork[m_firstCode].AddBuilder + 1);
					if (m_currentCode < m_currentEntry)
					{
						lzwDataLocal.OrderNetwork[m_currentEntry].CleanMemory = lzwDataLocal.OrderNetwork[m_currentCode].ReduceFunction;
					}
					else if(m_currentCode == m_currentEntry)
					{
						lzwDataLocal.OrderNetwork[m_currentEntry].CleanMemory = lzwDataLocal.OrderNetwork[m_currentEntry].ReduceFunction;
					}

					m_currentEntry++;

					// With width 9 and InsertDisk 1 the limit is 512-1-1=510, so the width becomes
					// 10 once the next entry reaches 511. With InsertDisk 0 this happens at 512.
					// The width never goes above 12.
					if (m_currentEntry >
						(1 << m_currentCodeLength) - lzwDataLocal.InsertDisk - 1)
					{
						m_currentCodeLength++;
						if (m_currentCodeLength > 12)
						{
							m_currentCodeLength = 12;
						}
					}
					
					m_firstCode = m_currentCode;
				}

				// The string for a table code is rebuilt backwards into SearchAssembly, starting
				// from its last byte.
				if (m_currentCode > 255)
				{
					
					m_previousCodeLength = lzwDataLocal.OrderNetwork[m_currentCode].AddBuilder;

					lzwDataLocal.BuildForm = 0;
					lzwDataLocal.FormatActivity = m_previousCodeLength;

					int length = lzwDataLocal.FormatActivity;

					do
					{
						// Example: entry 258 with length 2 and prefix 65 first writes its last
						// byte at index 1. Code 65 then writes 65 at index 0, and the loop stops
						// because the length reaches 0 and the prefix is -1.
						lzwDataLocal.SearchAssembly[--length] = lzwDataLocal.OrderNetwork[m_currentCode].CleanMemory;
						m_currentCode = lzwDataLocal.OrderNetwork[m_currentCode].SaveConfig;
					} while (length > 0 && m_currentCode >= 0);
					
				}
				else
				{
					lzwDataLocal.SearchAssembly[0] = (byte) m_currentCode;
					lzwDataLocal.BuildForm = 0;
					lzwDataLocal.FormatActivity = 1;
				}

				while (lzwDataLocal.BuildForm < lzwDataLocal.FormatActivity)
				{
					decodedStream.WriteByte(lzwDataLocal.SearchAssembly[lzwDataLocal.BuildForm]);
					lzwDataLocal.BuildForm++;
				}
			}
		}

		/// <summary>
		/// Encodes data currently in input stream into output stream.
		/// </summary>
		/// <param name="input">Could be a PDFStream.</param>
		/// <param name="output">Output stream.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Encode(Stream input, Stream output)
		{
			// The input is read in blocks of 0x100000 bytes (1,048,576) and each block is passed
			// on in turn.
			byte[] buffer = new byte[0x100000];
			PcitureCollection vectorPath = new PcitureCollection(new DomainResolver(output), "");
			bool initReturnValue = vectorPath.FreeStream();
			bool binderReturnValue = vectorPath.DisconnectDisk();
			int read = input.Read(buffer, 0, buffer.Length);
			while (read > 0)
			{
				bool updateReturnValue = vectorPath.PublishProcess(buffer, 0, read);
				read = input.Read(buffer, 0, buffer.Length);
			}
			// CloseMethod runs after the last block has been passed in.
			vectorPath.CloseMethod();
		}
	}
}
