/*
 * Records one cross-reference entry: an offset, a generation number and a one-character type, all
 * fixed at construction, plus a settable object the entry points to.
 */
using System;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace Compression.Symbols
{
	internal class XrefEntry
	{
		private long offset;

		private int generation;

		private char type;

		private PDFObject referencedObject;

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

		public PDFObject ReferencedObject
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

		public XrefEntry(long offset, int generation, char type)
		{
			this.offset = offset;
			this.generation = generation;
			this.type = type;
		}

		/// <summary>
		/// The referenced object is assigned, not cloned, so both entries share the same instance.
		/// </summary>
		public XrefEntry(XrefEntry other)
		{
			this.offset = other.offset;
			this.generation = other.generation;
			this.type = other.type;
			this.referencedObject = other.ReferencedObject;
		}
	}
}
