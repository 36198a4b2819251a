/*
 * Extends Stream with Peek, WriteTo, Clone and ToArray, whose defaults are -1, a no-op,
 * NotSupportedException and null, for subclasses to override.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDFEngine.Core
{
	public abstract class PDFStream : Stream
	{
		public PDFStream()
		{
		}

		public virtual int Peek()
		{
			return -1;
		}

		public virtual void WriteTo(Stream stream)
		{
		}

		public virtual PDFStream Clone()
		{
			throw new NotSupportedException();
		}

		public virtual byte[] ToArray()
		{
			return null;
		}
	}
}
