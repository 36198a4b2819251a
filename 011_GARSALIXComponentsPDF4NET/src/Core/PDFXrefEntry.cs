/*
 * Holds one cross-reference entry: a byte offset, a generation number, a one-character type, and
 * optionally an attached object. Offset, generation and type are fixed at construction; only
 * ReferencedObject can be changed afterwards.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
    public class PDFXrefEntry
    {
        private long offset;
        private int generation;
        private char type;
        private PDFCosObject referencedObject;
        public PDFXrefEntry(long offset, int generation, char type)
        {
            this.offset = offset;
            this.generation = generation;
            this.type = type;
        }
        /// <summary>
        /// The copy takes the source's ReferencedObject value as it is, without making a new
        /// object; a null source throws NullReferenceException on the first field access.
        /// </summary>
        public PDFXrefEntry(PDFXrefEntry source)
        {
            this.offset = source.offset;
            this.generation = source.generation;
            this.type = source.type;
            this.referencedObject = source.ReferencedObject;
        }
        public long Offset
        {
            get
            {
                return this.offset;
            }
        }
        public int Generation
        {
            get
            {
                return this.generation;
            }
        }
        public char Type
        {
            get
            {
                return this.type;
            }
        }
        public PDFCosObject ReferencedObject
        {
            get
            {
                return this.referencedObject;
            }
            set
            {
                this.referencedObject = value;
            }
        }
    }
}
