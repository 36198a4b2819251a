using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using System.IO.Compression;

namespace GARSALIX.Components.PDF4NET.Win
{
	#region Exceptions

/// <summary>
	/// Zlib exception.
	/// </summary>
	internal class ActivatorHelper : Exception
	{
		internal ActivatorHelper() : base() { }
		
		internal ActivatorHelper(string sMessage) : base(sMessage) { }
	}

	#endregion

	#region SelectionOptions

	/// <summary>
	/// Defines various static utility methods.
	/// </summary>
	internal class SelectionOptions
	{
		/// <summary>
		/// Performs an unsigned bitwise right shift with the specified number
		/// </summary>
		/// <param name="cc">Number to operate on</param>
		/// <param name="nn">Ammount of bits to shift by</param>
		/// <returns>The resulting number from the shift operation</returns>
		internal static int JoinConnection(int cc, int nn)
		{
			// Casting to uint makes the shift fill with zeros instead of the sign bit. For
			// example, -16 shifted by 28 gives 15 rather than -1.
			return (int)((uint)cc >> nn);
		}

		/// <summary>
		/// Reads a number of characters from the current source TextReader and writes
		/// the data to the target array at the specified index.
		/// </summary>
		/// <param name="sourceTextReader">The source TextReader to read from</param>
		/// <param name="target">Contains the array of characteres read from the source TextReader.</param>
		/// <param name="start">The starting index of the target array.</param>
		/// <param name="count">The maximum number of characters to read from the source TextReader.</param>
		/// <returns>
		/// The number of characters read. The number will be less than or equal to
		/// count depending on the data available in the source TextReader. Returns -1
		/// if the end of the stream is reached.
		/// </returns>
		internal static int ToggleFile(System.IO.TextReader sourceTextReader, byte[] target, int start, int count)
		{
			// Returns 0 bytes if not enough space in target
			if (target.Length == 0) return 0;	

			// The char array has the length of target, so start + count must not exceed
			// target.Length.
			char[] charArray = new char[target.Length];
			int bytesRead = sourceTextReader.Read(charArray, start, count);

			// Returns -1 if EOF
			if (bytesRead == 0) return -1;

			for (int index=start; index<start+bytesRead; index++)
				target[index] = (byte)charArray[index];

			return bytesRead;
		}

		/// <summary>
		/// Converts a string to an array of bytes
		/// </summary>
		/// <param name="sourceString">The string to be converted</param>
		/// <returns>The new array of bytes</returns>
		internal static byte[] FreePciture(string sourceString)
		{
			// Invalid sequences follow the encoding's replacement behaviour instead of throwing.
			return System.Text.UTF8Encoding.UTF8.GetBytes(sourceString);
        }

        /// <summary>
        /// Converts an array of bytes to an array of characters
        /// </summary>
        /// <param name="sourceString">The bytes to be converted</param>
        /// <returns>The new array of characters</returns>
        internal static char[] UncheckAssembly(byte[] sourceString)
        {
            return System.Text.UTF8Encoding.UTF8.GetChars(sourceString);
        }
	}

	#endregion
		
	#region ZlibConstants

	internal static class XmlFileStream
	{
		internal static readonly int currentSession = 0x0F;    // 15

		internal static readonly int valuesDisposed   = 0x13;        // 19
		
		internal static readonly int urlDisposed   = 0x1E;        // 30
		
		internal static readonly int messageInitialized   = 0x100;     // = 2^^8

		internal static readonly int nextNames = 0x1D;

		/// <summary>
		/// 0x100 + 1 + 0x1D = 256 + 1 + 29 = 286.
		/// </summary>
		internal static readonly int wrapperLength   = 0x100 + 1 + 0x1D;

		internal static readonly int urlCache = 7;

		internal static readonly int variableHeader = 16;

		internal static readonly int sessionID      = 17;

		internal static readonly int nameCount      = 18;
	}

	#endregion

	#region AssemblyContext
	/// <summary>
	/// Implements an ADLER-32 checksum compution as required by RFC 1950.
	/// </summary>
	internal sealed class AssemblyContext
	{
		/// <summary>
		/// The largest prime number smaller than 2^^16
		/// </summary>
		private static readonly uint Modulus = 65521;

		/// <summary>
		/// The largest number of bytes to process without the possibility of overflowing totals
		/// </summary>
		private static readonly int MaxBlockLength = 5552;

		/// <summary>
		/// Calculates the ADLER-32 checksum in accord with the RFC 1950 specification.
		/// </summary>
		/// <param name="checkSum">The ADLER-32 checkSum to be updated</param>
		/// <param name="values">The bytes to generate the checksum on</param>
		/// <param name="startoff">The starting index for checksum</param>
		/// <param name="length">The length of bytes to generate the checksum for</param>
		/// <returns>Calculates the checkSum</returns>
		internal static uint FreePciture(uint checkSum, byte[] values, int startoff, int length)
		{
			// A null array yields 1, the starting Adler-32 value, whatever checksum was passed in.
			if (values == null) return 1;

			// The low 16 bits hold the byte sum s1 and the high 16 bits hold the sum of sums s2.
			// Starting from 1 and adding the byte 97 gives s1 = 98 and s2 = 98, so the result is
			// 0x00620062.
			uint s1      = (uint)(checkSum & 0xffff);
			uint s2      = (uint)(checkSum >> 16) & 0xffff;

			while (length > 0)
			{
				// Blocks of at most 5552 bytes keep s2 from overflowing a uint before the modulo;
				// reducing only once per block is cheaper than once per byte.
				int min = length < MaxBlockLength ? length : MaxBlockLength;

				length -= min;
				while (--min >= 0)
				{
					s1 = unchecked(s1 + ((uint)(values[startoff++] & 0xff)));
					s2 = unchecked(s2 + s1);
				}
				s1 %= Modulus;
				s2 %= Modulus;
			}
			return (s2 << 16) | s1;
		}
	}
	#endregion

	#region AspectService

	/// <summary>
	/// Holds the buffers and the state of a compression or decompression stream.
	/// </summary>
	internal sealed class AspectService
	{
		/// <summary>
		/// The read buffer
		/// </summary>
		internal byte[] currentSession;

		/// <summary>
		/// The start of window in buffer.
		/// </summary>
		internal int valuesDisposed;

		/// <summary>
		/// The number of bytes left to read from buffer.
		/// </summary>
		internal int urlDisposed;

		/// <summary>
		/// The number of bytes read so far.
		/// </summary>
		internal long messageInitialized;

		/// <summary>
		/// The write buffer.
		/// </summary>
		internal byte[] nextNames;

		/// <summary>
		/// The start of window in write buffer.
		/// </summary>
		internal int wrapperLength;

		/// <summary>
		/// The free space left in the write buffer.
		/// </summary>
		internal int urlCache;

		/// <summary>
		/// The number of bytes written so far.
		/// </summary>
		internal long variableHeader;

		internal string sessionID;

		/// <summary>
		/// The compressor state.
		/// </summary>
		internal DatabaseQueue nameCount;

		/// <summary>
		/// The decompressor state.
		/// </summary>
		internal ConfigInfo	childQuery;

		/// <summary>
		/// The running checksum.
		/// </summary>
		internal uint lastName;
		
		/// <summary>
		/// The compression strategy.
		/// </summary>
		internal DiskDesigner currentData;

		/// <summary>
		/// The compression level.
		/// </summary>
		internal StoreResolver lineID = StoreResolver.sessionID;

		/// <summary>
		/// The window size in bits.
		/// </summary>
		internal int nameInstance = 15;

		internal AspectService()
		{
		}

		internal AspectService(BuilderTable iMode)
		{
			// BuilderTable.None sets up a compressor and BuilderTable.valuesDisposed sets up a
			// decompressor. Any other mode throws, and so does a nonzero return from either
			// initializer.
			if(iMode == BuilderTable.None)
			{
				if (HideMenuItem() != 0)
				{
					throw new ActivatorHelper(AddinList.ToggleFile(462899));
				}
			}
			else if(iMode == BuilderTable.valuesDisposed)
			{
				if (RebuildDeployment() != 0)
				{
					throw new ActivatorHelper(AddinList.ToggleFile(462960));
				}
			}
			else
			{
				throw new ActivatorHelper(AddinList.ToggleFile(463021));
			}
		}

		/// <summary>
		/// Returns the adler-32 checksum of the processed data.
		/// </summary>
		internal int ClearTreeNode
		{
			get
			{
				// The checksum is reinterpreted as signed, so values above int.MaxValue come out
				// negative.
				return (int)lastName;
			}
		}

		/// <summary>
		/// Initializes the decompressor.
		/// </summary>
		internal int RebuildDeployment()
		{
			return RebuildDeployment(this.nameInstance);
		}

		/// <summary>
		/// Initializes the decompressor.
		/// </summary>
		internal int RebuildDeployment(bool nowrap)
		{
			return RebuildDeployment(this.nameInstance, nowrap);
		}

		/// <summary>
		/// Initializes the decompressor.
		/// </summary>
		internal int RebuildDeployment(int level)
		{
			// Here the value goes into nameInstance, the window size in bits, and the wrapper flag
			// defaults to true.
			this.nameInstance = level;

			return RebuildDeployment(level, true);
		}

		/// <summary>
		/// Initializes the decompressor.
		/// </summary>
		internal int RebuildDeployment(int level, bool iCol)
		{
			this.nameInstance = level;
			// The compressor and the decompressor are mutually exclusive. ListAssistant applies
			// the same guard from the other side.
			if (nameCount != null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462377));
			}

			childQuery = new ConfigInfo(iCol);
			return childQuery.ClearTreeNode(this, level);
		}

		/// <summary>
		/// Decompresses the available input.
		/// </summary>
		internal int Change(MethodInvoker sWidth)
		{
			if (childQuery == null)
				throw new ActivatorHelper(AddinList.ToggleFile(462521));

			return childQuery.RebuildDeployment(sWidth);
		}

		/// <summary>
		/// Ends decompression and releases the decompressor.
		/// </summary>
		internal int ExtractContext()
		{
			if (childQuery == null)
				throw new ActivatorHelper(AddinList.ToggleFile(462521));
			
			int rc = childQuery.SearchRegistry();
			// The decompressor is dropped whatever SearchRegistry returned, so every later
			// decompression call throws until it is reinitialized.
			childQuery = null;
			return rc;
		}

		/// <summary>
		/// Calls the ExtractContext method of the current decompressor.
		/// </summary>
		internal int RebuildProcess()
		{
			if (childQuery == null)
				throw new ActivatorHelper(AddinList.ToggleFile(462521));
			
			return childQuery.ExtractContext();
		}

		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		internal int HideMenuItem()
		{
			// Overloads without a flag pass true for the wrapper flag.
			return ListAssistant(true);
		}
		
		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		internal int HideMenuItem(StoreResolver cc)
		{
			lineID = cc;
			return ListAssistant(true);
		}		
		
		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		internal int HideMenuItem(StoreResolver cc, bool nowrap)
		{
			lineID = cc;
			return ListAssistant(nowrap);
		}		
		
		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		internal int HideMenuItem(StoreResolver cc, int level)
		{
			lineID = cc;
			nameInstance = level;
			return ListAssistant(true);
		}		

		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		internal int HideMenuItem(StoreResolver cc, int level, bool nowrap)
		{
			lineID = cc;
			nameInstance = level;
			return ListAssistant(nowrap);
		}

		/// <summary>
		/// Initializes the compressor.
		/// </summary>
		private int ListAssistant(bool iCol)
		{
			if (childQuery != null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462556));
			}

			nameCount = new DatabaseQueue();

			// The flag is set before ReduceSymbol runs, and OpenToolbar later reads it to decide
			// whether to update the checksum.
			nameCount.DeployPane = iCol;

			return nameCount.ReduceSymbol(this, this.lineID, this.nameInstance, this.currentData);
		}

		/// <summary>
		/// Compresses the available input.
		/// </summary>
		internal int SearchCommand(MethodInvoker sWidth)
		{
			if (nameCount == null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462700));
			}

			return nameCount.AddSolution(sWidth);
		}
		
		/// <summary>
		/// Releases the current DatabaseQueue instance.
		/// </summary>
		internal int DeletePath()
		{
			if (nameCount == null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462700));
			}
			
			// Dropping the compressor always reports 0. After this, every compressor call throws.
			nameCount = null;
			return 0;
		}

		/// <summary>
		/// Calls the CloneDomain method of the current DatabaseQueue instance.
		/// </summary>
		internal void ToggleMethod()
		{
			if (nameCount == null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462700));
			}

			nameCount.CloneDomain();
		}

		/// <summary>
		/// Changes the compression level and strategy of the current DatabaseQueue instance.
		/// </summary>
		internal int ReduceVector(StoreResolver ResourceGenerator, DiskDesigner Storers)
		{
			if (nameCount == null)
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462700));
			}

			return nameCount.SortResource(ResourceGenerator, Storers);
		}

		/// <summary>
		/// Passes the data to the current decompressor or compressor.
		/// </summary>
		internal int CleanVector(byte[] b)
		{
			// The decompressor is checked first. The initialization guards keep both from being
			// set at once.
			if (childQuery != null)
			{
				return childQuery.Change(b);
			}
			else if (nameCount != null)
			{
				return nameCount.GeneratePackage(b);
			}
			else
			{
				throw new ActivatorHelper(AddinList.ToggleFile(462735));
			}
		}

		/// <summary>
		/// Copies the pending output of the compressor to the write buffer.
		/// </summary>
		internal void IncreaseComponent()
		{
			// At most the pending byte count is copied, capped by the free space in the write
			// buffer. Any remainder stays pending for a later call.
			int size = nameCount.nextId;
			if (size > urlCache) size = urlCache;
			if (size == 0) return;

			// Both the source range and the destination range are checked before copying, so a
			// failed check leaves all counters unchanged.
			if	(
					(nameCount.idID.Length <= nameCount.dataDisposed) ||
					(nextNames.Length <= wrapperLength)
				||
					(nameCount.idID.Length < nameCount.dataDisposed + size) ||
					(nextNames.Length < wrapperLength + size)
				)
			{
				throw new ActivatorHelper(string.Format(AddinList.ToggleFile(462792), nameCount.idID.Length, nameCount.nextId));
			}
			
			Array.Copy(nameCount.idID, nameCount.dataDisposed, (System.Array)nextNames, wrapperLength, size);

			wrapperLength += size;
			nameCount.dataDisposed += size;
			variableHeader += size;
			urlCache -= size;
			nameCount.nextId -= size;

			// Once the pending output is drained, the read position is reset so the next output
			// starts at the front of the compressor's buffer.
			if(nameCount.nextId == 0) nameCount.dataDisposed = 0;
		}

		/// <summary>
		/// Reads up to the specified number of bytes from the read buffer
		/// </summary>
		internal int OpenToolbar(byte[] b, int off, int len)
		{
			int num = urlDisposed;

			if (num > len)
				num = len;

			// With no buffered input or a zero len, this returns 0 and leaves every counter and
			// the checksum untouched.
			if (num == 0) return 0;	// if EOF

			// Reduce the read counter
			urlDisposed -= num;

			// Update the running checksum if we're expected to
			if (nameCount.DeployPane)
			{
				// The checksum must run before valuesDisposed advances, because it reads the same
				// bytes that are about to be copied.
				lastName = AssemblyContext.FreePciture(lastName, currentSession, valuesDisposed, num);
			}
			
			// Continue to copy bytes from the buffer to the data vector
			Array.Copy(currentSession, valuesDisposed, b, off, num);
			valuesDisposed += num;
			messageInitialized += num;

			return num;
		}
	}

	#endregion

	#region GroupManager

	internal class GroupManager
    {
        private ReferenceEditor _inflator;

        internal GroupManager(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dict)
        {
            _inflator = null;
            if (dict != null)
            {
                // The global segments are decoded once here and then reused by every later call to
                // ToggleFile.
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream streamObject = dict[GARSALIX.Components.PDF4NET.Core.PDFNames.JBIG2Globals] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;

                if (streamObject != null)
                {
                    byte[] _raw = (streamObject.DecodedStream as GARSALIX.Components.PDF4NET.Core.PDFBlockStream).ToArray();

                    _inflator = ComponentContext.JoinConnection(PathContext.currentSession, null);
                    int rc = ComponentContext.UncheckAssembly(this._inflator, _raw);
                }
            }
        }

		internal GARSALIX.Components.PDF4NET.Core.PDFBlockStream ToggleFile(System.IO.Stream stream)
        {
            GARSALIX.Components.PDF4NET.Core.PDFBlockStream result = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();

            this.ToggleFile(stream, result);

            return result;
        }

		internal void ToggleFile(System.IO.Stream stream, GARSALIX.Components.PDF4NET.Core.PDFStream outputStream)
        {
            // The whole stream is sized from Length, so the stream must support Length.
            byte[] _raw = new byte[stream.Length];

            stream.Read(_raw, 0, _raw.Length);

            // Each decode is given the shared state built from the global segments in the
            // constructor, or null when the dictionary had none.
            ReferenceEditor _inflator = ComponentContext.JoinConnection(PathContext.currentSession, this._inflator);

            int rc = ComponentContext.UncheckAssembly(_inflator, _raw);
            int availableBytes = ControlInfo.ClearSymbol(_inflator);

            BookmarkInfo data = ControlInfo.RebuildDeployment(_inflator);

            for (int i = 0; i < data.messageInitialized.Length; i++)
            {
                // Each byte is bit-inverted, so every set pixel bit comes out clear and every
                // clear bit comes out set.
                data.messageInitialized[i] = (byte)(data.messageInitialized[i] ^ 0xFF);
            }
            outputStream.Write(data.messageInitialized, 0, data.messageInitialized.Length);
            // The position is rewound so the caller reads the decoded data from its start.
            outputStream.Position = 0;
        }
	}

	#endregion

	#region BuilderEditor

    internal class BuilderEditor
    {
        private int _totalIn;
        /// <summary>
        /// A ushort holds at most 16 buffered bits, so _bitsIn must stay at or below 16.
        /// </summary>
        private ushort _bitBuf;
        private byte _bitsIn;
        private byte _needbits;

        /// <summary>
		///  total bytes read so far
        /// </summary>
        internal int HideAssistant
        {
            get { return _totalIn; }
            set { _totalIn = value; }

        }

        /// <summary>
		/// bit buffer
        /// </summary>
        internal ushort ConnectAssistant
        {
            get { return _bitBuf; }
            set { _bitBuf = value; }
        }

        /// <summary>
		/// number of bits currently in bit buffer
        /// </summary>
        internal byte ClearDatabase
        {
            get { return _bitsIn; }
            set { _bitsIn = value; }
        }

        /// <summary>
		/// number of bits in current code
        /// </summary>
        internal byte TestDeployment
        {
            get { return _needbits; }
            set { _needbits = value; }
        }
    }

	#endregion
    
    #region ToolbarList

    internal class ToolbarList
    {
        internal byte[] currentSession;
        internal int valuesDisposed;
        internal int urlDisposed;
        internal int messageInitialized;
        private System.IO.Stream _output;


        internal ToolbarList(System.IO.Stream stream)
        {
            _output = stream;
            // The buffer is 64 KiB. urlDisposed is the start of valid data and messageInitialized
            // is its length.
            valuesDisposed = 1024 * 64;
            currentSession = new byte[valuesDisposed];
            urlDisposed = 0; /*start of currently valid data */
            messageInitialized = 0; /* length of valid data */
        }

        internal bool ConnectAssistant()
        {
            // Only the valid length is written, and both positions are reset afterwards so the
            // buffer is refilled from index 0. The method always returns true.
            if (messageInitialized > 0)
            {
                /* write bytes from current buffer to data vector */
                this._output.Write(currentSession, 0, messageInitialized);

                this.messageInitialized = 0;
                this.urlDisposed = 0;
            }

            return true;
        }

    }

	#endregion
}
