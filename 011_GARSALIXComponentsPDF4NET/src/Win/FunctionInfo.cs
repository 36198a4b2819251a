using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Passes data between a base stream and a compression engine.
	/// </summary>
	internal class FunctionInfo
	{
		/// <summary>
		/// Reads data from the base stream, processes it and stores
		/// the result in <paramref name="buffer"/>.
		/// </summary>
		internal int ViewRegistry(byte[] buffer, int offset, int count)
		{
			// A zero-length request returns before any argument check, even when buffer is null.
			if (count == 0)
			{
				return 0;
			}
			// After end of input, algorithm 0 reports no more data. The other algorithm still runs
			// the codec to drain its output.
			if (endOfInput)
			{
				if (algorithm == 0)
				{
					return 0;
				}
			}
			if ((buffer == null))
			{
				throw new System.ArgumentNullException(FileAttribute.DisablePackage(75332));
			}
			if (count < 0)
			{
				throw new System.ArgumentOutOfRangeException(FileAttribute.DisablePackage(463079));
			}
			if (offset < buffer.GetLowerBound(0))
			{
				throw new System.ArgumentOutOfRangeException(FileAttribute.DisablePackage(81082));
			}
			if ((offset + count) > buffer.GetLength(0))
			{
				throw new System.ArgumentOutOfRangeException(FileAttribute.DisablePackage(463079));
			}
			
			int rc = 0;

			// Output goes straight into the caller's buffer. Input comes from workBuffer, which is
			// refilled only once the codec has consumed it (sessionList 0).
			codec.handlerAvailable = buffer;
			codec.currentData = offset;
			codec.lastFilter = count;
			codec.lastTimer = WorkBuffer;

			do
			{
				if (codec.sessionList == 0 && !endOfInput)
				{
					codec.reasonCount = 0;
					codec.sessionList = baseStream.Read(workBuffer, 0, workBuffer.Length);
					if (codec.sessionList == 0)
					{
						endOfInput = true;
					}
				}
				if (algorithm == 0)
				{
					rc = codec.OpenPage(flushMode);
				}
				else
				{
					rc = codec.QuoteSymbol(flushMode);
				}
				// Return codes outside 0..1 end the read with 0 rather than throwing.
				if (endOfInput && rc == -5)
				{
					return 0;
				}
				if ((rc < 0) || (rc > 1))
				{
					return 0;
				}
				// Stops when nothing was produced after end of input or end of stream (rc 1), so
				// the caller sees 0.
				if ((endOfInput || rc == 1) && codec.lastFilter == count)
				{
					break;
				}
			} while (codec.lastFilter > 0 && !endOfInput && rc == 0);

			// After input runs out, algorithm 0 gets one more call in handlerAvailable mode to
			// emit what it still holds.
			if (codec.lastFilter > 0)
			{
				if (endOfInput && algorithm == 0)
				{
					rc = codec.OpenPage(CommandDictionary.handlerAvailable);
					if ((rc < 0) || (rc > 1))
					{
						return 0;
					}
				}
			}

			// Bytes produced are the requested count minus the space left. For example, count 100
			// with 30 left returns 70.
			rc = count - codec.lastFilter;

			return rc;
		}

		/// <summary>
		/// Processes <paramref name="buffer"/> and writes the result to the base stream.
		/// </summary>
		internal int ListPciture(byte[] buffer, int offset, int count)
		{
			if (count == 0)
			{
				return 0;
			}
			// Reading Codec creates the engine on first use. Each pass fills workBuffer, which is
			// then written to baseStream.
			Codec.lastTimer = buffer;
			codec.reasonCount = offset;
			codec.sessionList = count;
			bool flush = false;
			do
			{
				codec.handlerAvailable = WorkBuffer;
				codec.currentData = 0;
				codec.lastFilter = workBuffer.Length;
				int rc;
				if (algorithm == 0)
				{
					rc = codec.OpenPage(flushMode);
				}
				else
				{
					rc = codec.QuoteSymbol(flushMode);
				}
				if (rc < 0 || rc > 1)
				{
					return 0;
				}
				baseStream.Write(workBuffer, 0, (workBuffer.Length - codec.lastFilter));
				// Loops until the input is used up while output space remained, or until a pass
				// produced nothing.
				flush = (codec.sessionList == 0 && codec.lastFilter != 0) || (workBuffer.Length - codec.lastFilter) == 0;
			} while (!flush);
			// Returns the number of input bytes left unconsumed.
			return codec.sessionList;
		}

		/// <summary>
		/// Flush remaining data to the base stream.
		/// </summary>
		internal void LoadBookmark()
		{
			// Uses the field, not Codec, so flushing never creates an engine.
			if (codec == null)
			{
				return;
			}
			bool flush = false;
			do
			{
				codec.handlerAvailable = WorkBuffer;
				codec.currentData = 0;
				codec.lastFilter = workBuffer.Length;
				int rc;
				if (algorithm == 0)
				{
					rc = codec.OpenPage(CommandDictionary.handlerAvailable);
				}
				else
				{
					rc = codec.QuoteSymbol(CommandDictionary.handlerAvailable);
				}
				if ((rc != 1 && rc != 0))
				{
					return;
				}
				if ((workBuffer.Length - codec.lastFilter) > 0)
				{
					baseStream.Write(workBuffer, 0, (workBuffer.Length - codec.lastFilter));
				}
				flush = (codec.sessionList == 0 && codec.lastFilter != 0) || (workBuffer.Length - codec.lastFilter) == 0;
			} while (!flush);

		}

		/// <summary>
		/// Release the compression engine.
		/// </summary>
		internal void CleanDrive()
		{
			if (Codec == null)
			{
				return;
			}
			if (algorithm == 0)
			{
				codec.GenerateActivity();
			}
			else
			{
				codec.FreeComponent();
			}
			codec = null;
		}
		internal FunctionInfo(System.IO.Stream stream, FunctionSerializer algorithm, ToolbarSite level)
		{
			flushMode = CommandDictionary.lastTimer;
			baseStream = stream;
			this.algorithm = algorithm;
			compressionLevel = level;
			// Reading Codec here creates and initializes the engine at construction.
			Codec.sessionList = 0;
		}
		int bufferSize = 16384;
		DeviceProvider codec;
		private DeviceProvider Codec
		{
			get
			{
				if (codec == null)
				{
					codec = new DeviceProvider();
					if (algorithm == FunctionSerializer.reasonCount)
					{
						int rc = codec.ReduceAction(true);
					}
					else
					{
						codec.timerCollection = config;
						codec.IncreaseMenu(compressionLevel, true);
					}
				}
				return codec;
			}
		}

		/// <summary>
		/// Internal buffer for input and output.
		/// </summary>
		byte[] workBuffer;
		private byte[] WorkBuffer
		{
			get
			{
				if (workBuffer == null)
				{
					workBuffer = new byte[bufferSize];
				}
				return workBuffer;
			}
		}

		/// <summary>
		/// Stream from which input data is read and to which output data is written.
		/// </summary>
		System.IO.Stream baseStream;

		/// <summary>
		/// Whether the end of the input data has been reached.
		/// </summary>
		bool endOfInput = false;

		/// <summary>
		/// The algorithm being used.
		/// </summary>
		FunctionSerializer algorithm;
		CommandDictionary flushMode;
		ConfigSet config;
		ToolbarSite compressionLevel;
	}
}
