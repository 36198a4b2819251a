/*
 * Carries the state of one document load. The id, source stream, security handler and keep-open
 * flag are given at construction. A formatter, an object offset table and a cross-reference offset
 * are assigned later. The offset table stays null until it is set or EnsureObjectCount is called.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Standards;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DocumentLoadContext
    {
        private PDFStandardFormatter formatter;
        private int id;
        private Stream stream;
        private PDFSecurityHandler securityHandler;
        private long[] objectOffsets;
        private long xrefOffset;
        private bool keepOpen;


        internal DocumentLoadContext(int id, Stream stream, PDFSecurityHandler securityHandler, bool keepOpen)
        {
            this.id = id;
            this.stream = stream;
            this.keepOpen = keepOpen;
            this.securityHandler = securityHandler;
        }

        internal PDFStandardFormatter Formatter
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

        internal int Id
        {
            get
            {
                return id;
            }
        }

        internal Stream Stream
        {
            get
            {
                return stream;
            }
        }

        internal PDFSecurityHandler SecurityHandler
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

        internal long[] ObjectOffsets
        {
            get
            {
                return objectOffsets;
            }
            set
            {
                objectOffsets = value;
            }
        }

        internal long XrefOffset
        {
            get
            {
                return xrefOffset;
            }
            set
            {
                xrefOffset = value;
            }
        }

        internal bool KeepOpen
        {
            get
            {
                return keepOpen;
            }
        }

        /// <summary>
        /// Sizes the table to maxObjectNumber + 1 so it can be indexed by object number, so 10
        /// gives indices 0 to 10. Existing entries are kept and new ones are 0. A smaller number
        /// truncates the table, and a null table is created. The number is cast to int first.
        /// </summary>
        internal void EnsureObjectCount(long maxObjectNumber)
        {
            Array.Resize<long>(ref objectOffsets, (int)maxObjectNumber + 1);
        }
    }
}
