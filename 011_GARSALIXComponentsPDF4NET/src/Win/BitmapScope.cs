/*
 * Parses a COLR table in three parts: a header, a run of base records and an array of layer
 * records. The two runs are located by offsets measured from the table's start. BitmapScope drives
 * the parse and calls StreamResolver.ClearBookmark for each base record and
 * DriveList.ClearBookmark for each layer record. Both calls pass a zero length, so neither checks
 * bounds on its own. Results are read back through OrderNode, keyed by each base record's
 * SortServer value, and AllocateProcess, indexed in file order.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BitmapScope : OtfTable
    {
        #region properties
        ushort addressCount;
        Dictionary<ushort, StreamResolver> idInstance;
        DriveList[] queueProcess;
        #endregion

        #region constructors
        internal BitmapScope()
            : base()
        {
            tag = OtfTableTag.Colr;
            idInstance = new Dictionary<ushort, StreamResolver>();
        }
        #endregion

        #region properties
        internal Dictionary<ushort, StreamResolver> OrderNode
        {
            get { return idInstance; }
        }
        internal DriveList[] AllocateProcess
        {
            get { return queueProcess; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Remembers the table start because both record offsets are relative to it and are turned
        /// into absolute seeks. The five header values must be read in this order, since each call
        /// takes the next value from the stream.
        /// </summary>
        internal static BitmapScope ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            long offset = currentSession.Position;
            BitmapScope loc = new BitmapScope();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.addressCount = OtfTable.ListMethod(currentSession, ref loc.isValid);      //version
            ushort numRanges = OtfTable.ListMethod(currentSession, ref loc.isValid);      //numBaseGlyphRecords
            uint offsetToBaseGlyphRecords = OtfTable.JoinAction(currentSession, ref loc.isValid);   //baseGlyphRecordsOffset
            uint offsetToLayerRecords = OtfTable.JoinAction(currentSession, ref loc.isValid);   //layerRecordsOffset
            ushort numLayerRecords = OtfTable.ListMethod(currentSession, ref loc.isValid);      //numLayerRecords
            // For example, a table start of 2000 and a base-record offset of 14 seeks to absolute
            // position 2014.
            long positionBaseGlyphRecords = currentSession.Seek(offset + offsetToBaseGlyphRecords, SeekOrigin.Begin);
            for (int i = 0; i < numRanges; i++)
            {
                StreamResolver record = StreamResolver.ClearBookmark(currentSession, 0);
                // Uses the indexer rather than Add, so a repeated SortServer value replaces the
                // earlier record instead of throwing.
                loc.idInstance[record.SortServer] = record;
            }
            // Sized from the header's layer count, so a count of zero yields an empty array rather
            // than null.
            loc.queueProcess = new DriveList[numLayerRecords];
            long positionLayerRecords = currentSession.Seek(offset + offsetToLayerRecords, SeekOrigin.Begin);
            for (int i = 0; i < numLayerRecords; i++)
            {
                loc.queueProcess[i] = DriveList.ClearBookmark(currentSession, 0);
            }

            return loc;
        }
        #endregion
    }

    #region classes
    /// <summary>
    /// One base record of three unsigned 16-bit values. BitmapScope files it in its dictionary
    /// under the first value, SortServer.
    /// </summary>
    internal class StreamResolver : OtfTable
    {
        #region fields
        ushort nextChild;
        ushort previousTimer;
        ushort elementEnabled;
        #endregion

        #region constructors
        internal StreamResolver()
            : base()
        { }
        #endregion

        #region properties
        internal ushort SortServer
        {
            get { return nextChild; }
        }
        internal ushort PublishMenuItem
        {
            get { return previousTimer; }
        }
        internal ushort OrderResource
        {
            get { return elementEnabled; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Has no seek of its own; it reads at the caller's current position, and consecutive calls
        /// walk the records back to back. A nonzero valuesDisposed only sets IsValid from whether
        /// that many bytes remain.
        /// </summary>
        internal static StreamResolver ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            StreamResolver loc = new StreamResolver();
            if (valuesDisposed > 0)
                loc.IsValid = currentSession.Position + valuesDisposed <= currentSession.Length;
            loc.nextChild = ListMethod(currentSession, ref loc.isValid);               //gid
            loc.previousTimer = ListMethod(currentSession, ref loc.isValid);               //firstLayerIndex
            loc.elementEnabled = ListMethod(currentSession, ref loc.isValid);               //numLayers

            return loc;
        }
        #endregion
    }
    #endregion
}
