/*
 * Carries the settings and bookkeeping for one output pass as plain get/set properties. These are
 * a session id, the destination stream, incremental-update and partial-flush flags, a long-to-long
 * Xref table, a visited set of PDFCosObject references, and the last assigned object id. The state
 * has no behaviour of its own; callers read and update it as the pass proceeds.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace Compression.Trees
{
	internal class WriterState
	{
		/// <summary>
		/// Only these three values are set here. IsPartialFlush starts false, LastAssignedObjectID
		/// starts at 0, and Xref and VisitedObjects stay null until a caller assigns them.
		/// </summary>
		internal WriterState(int sessionId, Stream destinationStream, bool isIncrementalUpdate)
		{
			this.sessionId = sessionId;
			this.destinationStream = destinationStream;
			this.isIncrementalUpdate = isIncrementalUpdate;
		}

		internal int SessionID
		{
			get
			{
				return this.sessionId;
			}
			set
			{
				this.sessionId = value;
			}
		}

		internal Stream DestinationStream
		{
			get
			{
				return this.destinationStream;
			}
			set
			{
				this.destinationStream = value;
			}
		}

		internal bool IsIncrementalUpdate
		{
			get
			{
				return this.isIncrementalUpdate;
			}
			set
			{
				this.isIncrementalUpdate = value;
			}
		}

		internal bool IsPartialFlush
		{
			get
			{
				return this.isPartialFlush;
			}
			set
			{
				this.isPartialFlush = value;
			}
		}

		internal Dictionary<long, long> Xref
		{
			get
			{
				return this.xref;
			}
			set
			{
				this.xref = value;
			}
		}

		/// <summary>
		/// Keyed by PDFCosObject. A dictionary like this lets an object already seen in the pass be
		/// detected before it is handled again.
		/// </summary>
		internal Dictionary<PDFCosObject, bool> VisitedObjects
		{
			get
			{
				return this.visitedObjects;
			}
			set
			{
				this.visitedObjects = value;
			}
		}

		/// <summary>
		/// Starts at 0 unless a caller sets it.
		/// </summary>
		internal long LastAssignedObjectID
		{
			get
			{
				return this.lastAssignedObjectId;
			}
			set
			{
				this.lastAssignedObjectId = value;
			}
		}

		private int sessionId;

		private Stream destinationStream;

		private bool isIncrementalUpdate;

		private bool isPartialFlush;

		private Dictionary<long, long> xref;

		private Dictionary<PDFCosObject, bool> visitedObjects;

		private long lastAssignedObjectId;
	}
}
