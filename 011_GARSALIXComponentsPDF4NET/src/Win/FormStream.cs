using System;
using System.Linq;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// GPOS lookup subtable with class definitions and anchor arrays
    /// </summary>
    internal class FormStream : StreamDesigner
    {
        private NetworkToken currentFont;
        private PageSite categoryEnabled;
        private PageSite caption;
        private PageSite userDataAvailable;
        private BuilderQueue[][] uriHandle;

        internal FormStream()
        {
        }
        /// <summary>
        /// Read GPOSLookupTable from a FontStream 
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <returns>GPOSLookupTable object</returns>
        internal static FormStream ChangeAction(Stream currentSession)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;
            FormStream table = new FormStream();
            table.containerID = ListMethod(currentSession, ref table.isValid); 	// Format Version (1,2 or 3)
            ushort classDefOffset1 = ListMethod(currentSession, ref table.isValid);		// Offset (Bytes from start of table) to the coverage table
            ushort classDefOffset2 = ListMethod(currentSession, ref table.isValid);		// Offset (Bytes from start of table) to ClassDef
            ushort mvtClassDef1Offset = ListMethod(currentSession, ref table.isValid);	// Offset (Bytes from start of table) to MvtClassDef Format 1 or 0 
            ushort mvtClassDef2Offset = ListMethod(currentSession, ref table.isValid);	// Offset (Bytes from start of table) to MvtClassDef Format 2 or 0 
            ushort subTableOffsetsCount = ListMethod(currentSession, ref table.isValid);	// Number of offsets in the array
            // The offsets array follows the six header fields directly and must be read before any
            // seek.
            ushort[] subtableOffsets = new ushort[subTableOffsetsCount];			// Offsets for each Entry/Exit subtable
            PrintGroup(currentSession, subtableOffsets, ref table.isValid);				// Read the array of offsets

            // Now read all the pairings
            if (classDefOffset1 > 0)
            {
                currentSession.Seek(start + classDefOffset1, SeekOrigin.Begin);
                table.currentFont = NetworkToken.ClearBookmark(currentSession);
            }
            if (classDefOffset2 > 0)
            {
                currentSession.Seek(start + classDefOffset2, SeekOrigin.Begin);
                table.categoryEnabled = PageSite.ClearBookmark(currentSession);
            }
            if (mvtClassDef1Offset > 0)
            {
                currentSession.Seek(start + mvtClassDef1Offset, SeekOrigin.Begin);
                table.caption = PageSite.ClearBookmark(currentSession);
            }
            if (mvtClassDef2Offset > 0)
            {
                currentSession.Seek(start + mvtClassDef2Offset, SeekOrigin.Begin);
                table.userDataAvailable = PageSite.ClearBookmark(currentSession);
            }
            // Now read in the offsets for the ExitEntry arrays.
            table.uriHandle = new BuilderQueue[subTableOffsetsCount][];
            for (int i = 0; i < subTableOffsetsCount; i++)
            {
                // A zero subtable offset leaves that slot null in the jagged array.
                if (subtableOffsets[i] != 0)
                {
                    currentSession.Seek(start + subtableOffsets[i], SeekOrigin.Begin);
                    // Now the Entry/Exit records
                    ushort count = ListMethod(currentSession, ref table.isValid);
                    ushort[] offsets = new ushort[count];
                    PrintGroup(currentSession, offsets, ref table.isValid);
                    // Now the Anchor records
                    table.uriHandle[i] = new BuilderQueue[count];
                    for (int j = 0; j < count; j++)
                    {
                        // Anchor offsets are relative to their own subtable, not to the lookup
                        // table, so the two offsets are added to the start.
                        long seek = currentSession.Seek(start + subtableOffsets[i] + offsets[j], SeekOrigin.Begin);
                        table.uriHandle[i][j] = BuilderQueue.ClearBookmark(currentSession);
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Return a string for debugging
        /// </summary>
        /// <returns>Debug description</returns>
        public override string ToString()
        {
            return "CmapMapping format4";
        }
    }

    /// <summary>
    /// Format 1 to 3 of GPOS lookup
    /// </summary>
    internal class FunctionCollection : StreamDesigner
    {
        private NetworkToken[] currentUserData;	// First coverage array
        private NetworkToken[] propStoreDisposed;	// Second coverage array
        private NetworkToken[] propStoreCount;	// Third coverage array

        private ushort[] lastData;	// Pairs of values, two per class

        internal FunctionCollection()
        {
        }

        /// <summary>
        /// Read GPOS lookup table from a FontStream
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <returns>GPOS lookup table object</returns>
        internal static FunctionCollection DisableAspect(Stream currentSession)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;
            FunctionCollection table = new FunctionCollection();
            table.containerID = ListMethod(currentSession, ref table.isValid); 	// Format Version of the sub table (should be 1 to 3)
            ushort countOffsets = ListMethod(currentSession, ref table.isValid);		// Number of offsets in the next array
            ushort[] offsetArray1 = new ushort[countOffsets];					// Array of offsets
            // All three offset arrays and the class pairs are read in sequence before any seek,
            // since the seeks lose the header position.
            PrintGroup(currentSession, offsetArray1, ref table.isValid);							// Read the array of offsets
            table.currentUserData = new NetworkToken[countOffsets];
            ushort countOffsets2 = ListMethod(currentSession, ref table.isValid);	// Number of offsets in the next array
            ushort[] offsetArray2 = new ushort[countOffsets2];					// Array of offsets
            PrintGroup(currentSession, offsetArray2, ref table.isValid);							// Read the array of offsets
            table.propStoreDisposed = new NetworkToken[countOffsets2];
            ushort countOffsets3 = ListMethod(currentSession, ref table.isValid);	// Number of offsets in the next array
            ushort[] offsetArray3 = new ushort[countOffsets3];					// Array of offsets
            PrintGroup(currentSession, offsetArray3, ref table.isValid);							// Read the array of offsets
            table.propStoreCount = new NetworkToken[countOffsets3];
            ushort mcount = ListMethod(currentSession, ref table.isValid);		// Class count
            // Two values are stored for each class, so a class count of 3 gives 6 ushorts.
            table.lastData = new ushort[mcount * 2];
            PrintGroup(currentSession, table.lastData, ref table.isValid);
            // Read the coverage tables now
            for (int i = 0; i < countOffsets; i++)
            {
                // Zero offsets leave null slots in the coverage arrays.
                if (offsetArray1[i] > 0)
                {
                    long seek = currentSession.Seek(start + offsetArray1[i], SeekOrigin.Begin);
                    table.currentUserData[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }
            for (int i = 0; i < countOffsets2; i++)
            {
                if (offsetArray2[i] > 0)
                {
                    currentSession.Seek(start + offsetArray2[i], SeekOrigin.Begin);
                    table.propStoreDisposed[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }
            for (int i = 0; i < countOffsets3; i++)
            {
                if (offsetArray3[i] > 0)
                {
                    currentSession.Seek(start + offsetArray3[i], SeekOrigin.Begin);
                    table.propStoreCount[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }
            return table;
        }
        /// <summary>
        /// Return a string for debugging
        /// </summary>
        /// <returns>Debug description</returns>
        public override string ToString()
        {
            return "MarkToMark";
        }
    }
}
