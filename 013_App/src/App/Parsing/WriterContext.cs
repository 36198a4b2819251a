/*
 * Holds the state a writer shares while producing output: an id, the destination stream, an
 * optional security handler, an array of xref entries, a starting object number and an append
 * flag. Only the handler, the xref array and the start number can change after construction.
 */
using System;
using System.IO;
using PdfEncryption;

namespace App.Parsing
{
	internal class WriterContext
	{
		private int id;

		private Stream outputStream;

		private StandardSecurityHandler securityHandler;

		private long[] xrefEntries;

		private long startPdfObjectNumber;

		private bool isAppendMode;

		internal int ID
		{
			get
			{
				return this.id;
			}
		}

		internal Stream OutputStream
		{
			get
			{
				return this.outputStream;
			}
		}

		internal StandardSecurityHandler SecurityHandler
		{
			get
			{
				return this.securityHandler;
			}
			set
			{
				this.securityHandler = value;
			}
		}

		internal long[] XrefEntries
		{
			get
			{
				return this.xrefEntries;
			}
			set
			{
				this.xrefEntries = value;
			}
		}

		internal long StartPdfObjectNumber
		{
			get
			{
				return this.startPdfObjectNumber;
			}
			set
			{
				this.startPdfObjectNumber = value;
			}
		}

		internal bool IsAppendMode
		{
			get
			{
				return this.isAppendMode;
			}
		}

		internal WriterContext(int id, Stream outputStream, StandardSecurityHandler securityHandler, bool isAppendMode)
		{
			this.id = id;
			this.outputStream = outputStream;
			this.isAppendMode = isAppendMode;
			this.securityHandler = securityHandler;
		}

		/// <summary>
		/// Sizes the array so that index highestObjectNumber is valid; for example 7 gives 8 slots,
		/// 0 to 7. Array.Resize keeps existing values, fills new slots with zero, and creates the
		/// array when it is still null.
		/// </summary>
		internal void ResizeXrefEntries(long highestObjectNumber)
		{
			Array.Resize<long>(ref this.xrefEntries, (int)(highestObjectNumber + 1L));
		}
	}
}
