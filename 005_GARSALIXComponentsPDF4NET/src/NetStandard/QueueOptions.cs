/*
 * Holds the state for one save pass: an id, the stream given at construction, the security
 * handler, the object compression flag, an offsets table and a position. Callers can replace the
 * formatter, handler, offsets table and position after construction.
 */
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Standards;
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class QueueOptions
	{
		private PDFStandardFormatter formatter;

		private int processId;

		private Stream stream;

		private PDFSecurityHandler securityHandler;

		private long[] offsets;

		private long position;

		private bool enableObjectCompression;

		internal PDFStandardFormatter UncheckForm
		{
			get
			{
				return formatter;
			}
			set
			{
				formatter = value;
			}
		}

		internal int AddProcess
		{
			get
			{
				return processId;
			}
		}

		internal Stream ConnectQueue
		{
			get
			{
				return stream;
			}
		}

		internal PDFSecurityHandler BuildTextFile
		{
			get
			{
				return securityHandler;
			}
			set
			{
				securityHandler = value;
			}
		}

		internal long[] ConnectResource
		{
			get
			{
				return offsets;
			}
			set
			{
				offsets = value;
			}
		}

		internal long HideActivator
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		internal bool ResolveContext
		{
			get
			{
				return enableObjectCompression;
			}
		}

		internal QueueOptions(int processId, Stream inputStream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
		{
			this.processId = processId;
			stream = inputStream;
			this.enableObjectCompression = enableObjectCompression;
			this.securityHandler = securityHandler;
		}

		/// <summary>
		/// Grows or shrinks the offsets table to offset + 1 entries so that index offset is valid,
		/// keeping the entries that still fit; Array.Resize creates the array when it is still
		/// null, so offset 9 gives 10 slots.
		/// </summary>
		internal void ChangeMemory(long offset)
		{
			Array.Resize(ref offsets, (int)(offset + 1));
		}
	}
}
