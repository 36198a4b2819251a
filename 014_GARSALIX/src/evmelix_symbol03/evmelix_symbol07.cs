/*
 * Holds the state of one write session: an id, the output stream, an incremental-update flag, a
 * partial-flush flag, a map from long keys to long values, a visited-object map keyed by ai, and
 * the last assigned object id. It has no logic of its own; callers read and set every member
 * through properties.
 */
using System.Collections.Generic;
using System.IO;
using evmelix_symbol021;
using evmelix_symbol08;
using evmelix_symbol02;
namespace evmelix_symbol03
{
    internal class evmelix_symbol07
    {
        private int sessionID;
        private Stream destinationStream;
        private bool isIncrementalUpdate;
        private bool isPartialFlush;
        /// <summary>
        /// Null until assigned through Xref, so callers must create it before adding entries.
        /// </summary>
        private Dictionary<long, long> xref;
        /// <summary>
        /// Null until assigned through VisitedObjects.
        /// </summary>
        private Dictionary<ai, bool> visitedObjects;
        private long lastAssignedObjectID;
        /// <summary>
        /// Only the id, stream and incremental flag are set here. IsPartialFlush starts false, both
        /// maps start null, and LastAssignedObjectID starts at 0.
        /// </summary>
        internal evmelix_symbol07(int sessionID, Stream destinationStream, bool isIncrementalUpdate)
        {
            this.sessionID = sessionID;
            this.destinationStream = destinationStream;
            this.isIncrementalUpdate = isIncrementalUpdate;
        }


        internal int SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }
        internal Stream DestinationStream
        {
            get { return destinationStream; }
            set { destinationStream = value; }
        }
        internal bool IsIncrementalUpdate
        {
            get { return isIncrementalUpdate; }
            set { isIncrementalUpdate = value; }
        }
        internal bool IsPartialFlush
        {
            get { return isPartialFlush; }
            set { isPartialFlush = value; }
        }
        internal Dictionary<long, long> Xref
        {
            get { return xref; }
            set { xref = value; }
        }



        internal Dictionary<ai, bool> VisitedObjects
        {
            get { return visitedObjects; }
            set { visitedObjects = value; }
        }

        internal long LastAssignedObjectID
        {
            get { return lastAssignedObjectID; }
            set { lastAssignedObjectID = value; }
        }


    }
}
