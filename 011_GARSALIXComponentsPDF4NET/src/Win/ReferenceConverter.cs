using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Glyph Substitution OpenType Table
    /// </summary>
    // This table is http://www.microsoft.com/typography/otspec/gsub.htm
    internal class ReferenceConverter : OtfTable
    {
        private TreeNodeSite idPosition;
        private ushort previousWindow;  /// Offset (in bytes) to the referenced table
        private ProjectProvider lockInstance;

        internal ReferenceConverter()
        {
        }

        #region Properties
        internal TreeNodeSite ConnectLine
        {
            get { return idPosition; }
            set { idPosition = value; }
        }
        internal ushort NavigateDialog
        {
            get { return previousWindow; }
            set { previousWindow = value; }
        }
        internal ProjectProvider SortConfig
        {
            get { return lockInstance; }
            set { lockInstance = value; }
        }
        #endregion

        /// <summary>
        /// Read a record from a FontStream 
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the table in bytes (0=ignore)</param>
        /// <param name="urlDisposed">Offset from start of stream to start of the parent table</param>
        /// <returns>Record object</returns>
        internal static ReferenceConverter ClearBookmark(Stream currentSession, int valuesDisposed, long urlDisposed)
        {
            ReferenceConverter record = new ReferenceConverter();
            if (valuesDisposed > 0)
                record.IsValid = (currentSession.Position + valuesDisposed) <= currentSession.Length;

            // The 32-bit value is cast straight to the enum, so values outside its defined members
            // are kept as they are.
            record.idPosition = (TreeNodeSite)JoinAction(currentSession, ref record.isValid);
            record.previousWindow = ListMethod(currentSession, ref record.isValid);

            // The position after the 6-byte record is saved, because the referenced table is read
            // elsewhere and the caller's loop expects the next record here.
            long oldstreampos = currentSession.Position;
            // The 16-bit offset is relative to the parent table start passed in, not to this
            // record.
            long seek = currentSession.Seek(urlDisposed + record.previousWindow, SeekOrigin.Begin);
            record.lockInstance = ProjectProvider.ClearBookmark(currentSession, 0);
            // The stream is restored so that sequential reading of the caller's record array
            // continues correctly.
            currentSession.Position = oldstreampos;
            return record;
        }
    }

    /// <summary>
    /// OpenType GSUB Lookup List Table
    /// </summary>
    /// <remarks>http://www.microsoft.com/typography/otspec/chapter2.htm</remarks>
    internal class ProjectProvider : OtfTable
    {
        private ushort previousData;
        private ushort cancelCache;
        private ushort nextWindow;	/// Number of entries in the array
        private ushort[] previousCancel;
        internal ProjectProvider()
        {
        }
        internal ushort FindActivator
        {
            get { return previousData; }
            set { previousData = value; }
        }
        internal ushort QuoteDevice
        {
            get { return cancelCache; }
            set { cancelCache = value; }
        }
        internal ushort JoinTreeNode
        {
            get { return nextWindow; }
            set { nextWindow = value; }
        }
        internal ushort[] HideProcess
        {
            get { return previousCancel; }
            set { previousCancel = value; }
        }

        /// <summary>
        /// Read GSUBLookup List from a FontStream
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the table in bytes (0=ignore)</param>
        /// <returns>Table object</returns>
        internal static ProjectProvider ClearBookmark(Stream currentSession, int valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;

            ProjectProvider table = new ProjectProvider();
            if (valuesDisposed > 0)
                table.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // The header holds three 16-bit fields, and the third one sets the length of the array
            // that follows.
            table.previousData = ListMethod(currentSession, ref table.isValid);
            table.cancelCache = ListMethod(currentSession, ref table.isValid);
            table.nextWindow = ListMethod(currentSession, ref table.isValid);
            // A count of zero gives an empty array and no array data is read.
            table.previousCancel = new ushort[table.nextWindow];
            PrintGroup(currentSession, table.previousCancel, ref table.isValid);

            return table;
        }
    }
    //===== Context

    internal class NodeService : OtfTable
    {
        private ushort firstLock;  /// Number of lookup tables	
        private SymbolContext[] lastQuery; /// Lookup tables

        internal NodeService()
        {
        }
        internal ushort ProcessQueue
        {
            get { return firstLock; }
            set { firstLock = value; }
        }
        internal SymbolContext[] UnregisterDirectory
        {
            get { return lastQuery; }
            set { lastQuery = value; }
        }

        /// <summary>
        /// Read GSUBLookupTable from a FontStream
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the table in bytes (0=ignore)</param>
        /// <returns>GSUBLookupTable object</returns>
        internal static NodeService ClearBookmark(Stream currentSession, int valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;

            NodeService table = new NodeService();
            if (valuesDisposed > 0)
                table.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // The lookup count comes first; each lookup record follows and is resolved relative to
            // this table's start.
            table.firstLock = ListMethod(currentSession, ref table.isValid);
            table.lastQuery = new SymbolContext[table.firstLock];
            for (int i = 0; i < table.firstLock; i++)
                table.lastQuery[i] = SymbolContext.ClearBookmark(currentSession, 0, start);

            return table;
        }
    }

    /// <summary>
    /// OpenType GSUB Lookup
    /// </summary>
    // http://www.microsoft.com/typography/otspec/chapter2.htm
    internal class SymbolContext : OtfTable
    {
        private QueueType syncObjectEnabled; // Different types of lookup
        private ushort timerID;          // Offset to the subtable
        private SolutionAttribute logPosition;             // Subtables

        internal SymbolContext()
        {
        }
        internal QueueType ProcessForm
        {
            get { return syncObjectEnabled; }
            set { syncObjectEnabled = value; }
        }
        internal ushort EditTextFile
        {
            get { return timerID; }
            set { timerID = value; }
        }
        internal SolutionAttribute RebuildQueue
        {
            get { return logPosition; }
            set { logPosition = value; }
        }

        internal static SymbolContext ClearBookmark(Stream currentSession, int valuesDisposed, long urlDisposed)
        {
            SymbolContext lookup = new SymbolContext();
            if (valuesDisposed > 0)
                lookup.IsValid = (currentSession.Position + valuesDisposed) <= currentSession.Length;

            // The lookup type is read as 32 bits and cast to the enum without range checking.
            lookup.syncObjectEnabled = (QueueType)JoinAction(currentSession, ref lookup.isValid);
            lookup.timerID = ListMethod(currentSession, ref lookup.isValid);

            // After the 6-byte record the position is saved, because reading the subtable seeks
            // away from the record array.
            long oldstreampos = currentSession.Position;
            // The subtable offset is relative to the table that owns the record array, which is
            // passed in by the caller.
            long seek = currentSession.Seek(urlDisposed + lookup.timerID, SeekOrigin.Begin);
            lookup.logPosition = SolutionAttribute.ClearBookmark(currentSession, 0);
            currentSession.Position = oldstreampos;
            return lookup;
        }

        public override string ToString()
        {
            return syncObjectEnabled.ToString();
        }
    }

    /// <summary>
    /// This is the Sequence Context Format 1 definition
    /// </summary>
    internal class SolutionAttribute : OtfTable
    {
        private ushort parentAddress;
        private ProjectProvider firstId;
        private ushort rootVariable;
        private ReferenceConverter[] parentTimer;

        internal SolutionAttribute()
        {
        }
        internal ushort ChangeCondition
        {
            get { return parentAddress; }
            set { parentAddress = value; }
        }
        internal ProjectProvider LoadStore
        {
            get { return firstId; }
            set { firstId = value; }
        }
        internal ushort ListPackage
        {
            get { return rootVariable; }
            set { rootVariable = value; }
        }
        internal ReferenceConverter[] HideDevice
        {
            get { return parentTimer; }
            set { parentTimer = value; }
        }

        /// <summary>
        /// Read Sequence Context Format 1 from a FontStream 
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the table in bytes (0=ignore)</param>
        /// <returns>SequenceContext object</returns>
        internal static SolutionAttribute ClearBookmark(Stream currentSession, int valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;
            SolutionAttribute table = new SolutionAttribute();
            if (valuesDisposed > 0)
                table.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // An offset of zero means there is no referenced table; the field then stays null.
            table.parentAddress = ListMethod(currentSession, ref table.isValid);
            // Read the referenced table if present
            if (table.parentAddress != 0)
            {
                // The position is saved so that the count and records can be read in sequence
                // after following the offset.
                long oldstreampos = currentSession.Position;
                long seek = currentSession.Seek(start + table.parentAddress, SeekOrigin.Begin);
                table.firstId = ProjectProvider.ClearBookmark(currentSession, 0);
                currentSession.Position = oldstreampos;
            }

            table.rootVariable = ListMethod(currentSession, ref table.isValid);
            table.parentTimer = new ReferenceConverter[table.rootVariable];
            for (int i = 0; i < table.rootVariable; i++)
            {
                // Each record resolves its offset against this table's start.
                table.parentTimer[i] = ReferenceConverter.ClearBookmark(currentSession, 0, start);
            }
            return table;
        }
    }

    /// <summary>
    /// Class definition table (format 1 or 2)
    /// </summary>
    internal class PageSite : OtfTable
    {
        // Starts after 2 byte format
        #region Members
        protected ushort containerID;
        #endregion

        #region Constructors
        public PageSite()
        {
        }
        #endregion

        #region Properties
        internal ushort ChangeDrive
        {
            get { return containerID; }
            set { containerID = value; }
        }
        #endregion

        /// <summary>
        /// Read Class Definition table from a stream
        /// </summary>
        /// <param name="currentSession">Stream to read from</param>
        /// <returns>Class def record or null for an unknown format</returns>
        internal static PageSite ClearBookmark(Stream currentSession)
        {
            bool valid = true;
            PageSite result = null;
            // The format selector is consumed here, so the format readers start right after it.
            ushort format = ListMethod(currentSession, ref valid);
            switch (format)
            {
                case 1: result = DeviceToken.HidePlugin(currentSession); break;
                case 2: result = ActivatorStack.ChangeAction(currentSession); break;
                // For an unknown format, null is returned; the cleared flag is local and is not
                // reported to the caller.
                default: valid = false; break;
            }
            return result;
        }

        /// <summary>
        /// Virtual method for getting a class from glyph id.
        /// </summary>
        /// <param name="currentSession">Glyph ID</param>
        /// <returns>Class or -1 if not found</returns>
        internal virtual int RebuildPackage(ushort currentSession) { return -1; }
    }

    // Class is a single block of sequential glyph id's, each glyph mapping to its own class
    internal class DeviceToken : PageSite
    {
        #region Members
        private ushort nextNode; /// Starting Glyph ID
        private ushort[] propStoreInstance;
        #endregion

        #region Constructors
        internal DeviceToken()
        {
            containerID = 1;
        }
        // Read a single class without the format
        internal static DeviceToken HidePlugin(Stream currentSession)
        {
            DeviceToken table = new DeviceToken();
            table.nextNode = ListMethod(currentSession, ref table.isValid);
            ushort count = ListMethod(currentSession, ref table.isValid);
            // The glyph array is allocated only if the header read succeeded; otherwise it stays
            // null.
            if (table.isValid)
            {
                table.propStoreInstance = new ushort[count];
                PrintGroup(currentSession, table.propStoreInstance, ref table.isValid);
            }
            return table;
        }
        #endregion

        #region Members
        internal override int RebuildPackage(ushort currentSession)
        {
            // The index is worked out in int, so a glyph below the start gives a negative index
            // instead of wrapping. For example, start 10 and glyph 12 give index 2.
            int index = (int)currentSession - nextNode;
            if (index >= 0 && index < propStoreInstance.Length)
                return propStoreInstance[index];
            return -1;
        }
        #endregion
    }

    // Class is a collection sequential glyph ids, each collection block mapping to a different class
    internal class ActivatorStack : PageSite
    {
        #region Members
        private ushort[] lineList; /// Collection of start,end,class entries
        #endregion

        #region Constructors
        internal ActivatorStack()
        {
            containerID = 2;
        }
        // Read a single class without the format
        internal static ActivatorStack ChangeAction(Stream currentSession)
        {
            ActivatorStack table = new ActivatorStack();
            ushort count = ListMethod(currentSession, ref table.isValid);
            if (table.isValid)
            {
                // Each range is three ushorts: start, end and class. A count of 4 allocates 12
                // values.
                table.lineList = new ushort[count * 3];
                PrintGroup(currentSession, table.lineList, ref table.isValid);
            }
            return table;
        }
        #endregion
        #region Members
        internal override int RebuildPackage(ushort currentSession)
        {
            // Ranges are scanned in order; the first range whose bounds hold the glyph decides its
            // class.
            for (int i = 0; i < lineList.Length; i += 3)
                if (lineList[i] <= currentSession && currentSession <= lineList[i + 1])
                    return lineList[i + 2];
            return -1;
        }
        #endregion
    }

    internal class NetworkToken : OtfTable
    {
        protected ushort rootKeywords;	/// Coverage data format

        public NetworkToken()
        {
        }

        internal ushort DisposeMenu
        {
            get { return rootKeywords; }
            set { rootKeywords = value; }
        }

        internal virtual void FindOptions(ushort[] currentSession)
        {
        }
        internal virtual int LoadRegistry(int currentSession)
        {
            return -1;
        }

        internal static NetworkToken ClearBookmark(Stream currentSession)
        {
            bool valid = true;
            NetworkToken result = null;
            // The format and the count are both read here, before the subclass is chosen, so the
            // data arrays start right after them.
            ushort format = ListMethod(currentSession, ref valid);
            ushort rangecount = ListMethod(currentSession, ref valid);
            int nArraySize = 0;

            switch (format)
            {
                case 1:
                    // Format 1 has one glyph ID per entry.
                    nArraySize = rangecount;
                    result = new BitmapHelper();
                    break;
                case 2:
                    // Format 2 stores start, end and start-index for each range, so the array is
                    // three times the range count.
                    nArraySize = rangecount * 3;
                    result = new ConnectionInfo();
                    break;
                default: valid = false; break;
            }
            //End create object

            // Now fill in the data
            if (nArraySize > 0)
            {
                ushort[] objSource = new ushort[nArraySize];
                PrintGroup(currentSession, objSource, ref valid);
                result.FindOptions(objSource);
            }

            return result;
        }
    }

    internal class ConnectionInfo : NetworkToken
    {
        private ushort[] nextName;		// Set the array
        internal ConnectionInfo()
        {
            rootKeywords = 2;
        }

        #region Members
        internal override void FindOptions(ushort[] currentSession)
        {
            nextName = currentSession;
        }
        internal override int LoadRegistry(int currentSession)
        {
            int res = -1;
            for (int i = 0; i < nextName.Length; i += 3)
                if (currentSession >= nextName[i] && currentSession <= nextName[i + 1])
                    res = nextName[i + 2] + currentSession - nextName[i];
            return res;
        }
        #endregion
    }

    internal class DriveManager : OtfTable
    {
        private ushort fontInstance;   // Format version
        private short generatorList;
        private short cancelLength;
        private ushort timerInstance;

        public DriveManager() { }

        internal static DriveManager ClearBookmark(Stream currentSession)
        {
            DriveManager table = new DriveManager();
            table.fontInstance = ListMethod(currentSession, ref table.isValid);     // Format Version Number (normally 1,2 or 3)
            table.generatorList = FindDirectory(currentSession, ref table.isValid);
            table.cancelLength = FindDirectory(currentSession, ref table.isValid);
            // Extra fields exist only in versions 2 and 3; other versions stop after the three
            // base fields.
            if (table.fontInstance == 2)
            { // Version 2 Extension
                table.timerInstance = ListMethod(currentSession, ref table.isValid);
            }
            else if (table.fontInstance == 3)
            { // Version 3 Extensions
                // These values are read only to move the stream past them.
                ushort reserved1 = ListMethod(currentSession, ref table.isValid);
                ushort reserved2 = ListMethod(currentSession, ref table.isValid);
            }
            return table;
        }
    }
}
