/*
 * Holds the state of one output pass: an id, the output stream, an optional security handler, a
 * compression flag, the current formatter, a table of object offsets and a position counter. The
 * constructor fixes id, output and compress. The formatter, handler, offsets and position can be
 * replaced through properties. DetachQueue resizes the offsets table so that a given index is its
 * last slot.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Standards;
using System;
using System.IO;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MethodSite
    {
        private PDFStandardFormatter formatter;
        private int id;
        private Stream output;
        private PDFSecurityHandler securityHandler;
        /// <summary>
        /// Null until assigned through InsertDisk or sized by DetachQueue.
        /// </summary>
        private long[] offsets;
        private long position;
        private bool compress;
        internal MethodSite(int id, Stream output, PDFSecurityHandler securityHandler, bool compress)
        {
            this.id = id;
            this.output = output;
            this.compress = compress;
            this.securityHandler = securityHandler;
        }
        internal PDFStandardFormatter ReduceFunction
        {
            get
            {
                return this.formatter;
            }
            set
            {
                this.formatter = value;
            }
        }
        internal int EditPath
        {
            get
            {
                return this.id;
            }
        }
        internal Stream UncheckAspect
        {
            get
            {
                return this.output;
            }
        }
        internal PDFSecurityHandler CleanProcess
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
        internal long[] InsertDisk
        {
            get
            {
                return this.offsets;
            }
            set
            {
                this.offsets = value;
            }
        }
        internal long TestPartition
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }
        internal bool HideReference
        {
            get
            {
                return this.compress;
            }
        }
        internal void DetachQueue(long index)
        {
            // Array.Resize keeps the existing values, fills new slots with zero and creates the
            // array if it is null; index 9 yields 10 slots, and a smaller index shrinks the table.
            System.Array.Resize<long>(ref this.offsets, (int)index + 1);
        }
    }
}
