using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	///      The PDFStream class is an abstract class that is the base of all streams writer, it operates as a dynamic buffer.
	///  </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public abstract class PDFStream : Stream
	{
		/// <summary>
		/// Initalizes a new instanse of the PDFStream class.
		/// </summary>
		public PDFStream()
		{
		}

		/// <summary>
		///     Look the next stream value without advance the read position
		/// </summary>
		/// <returns>
		///     An int representing the next character to be read, or -1 if there are no characters to be read.
		/// </returns>
		public virtual int Peek()
		{
			// The base has no buffer, so it always reports end of data; derived streams that hold
			// content must override this.
			return -1;
		}

		/// <summary>
		///     Write the content of the stream writer to an output stream.
		/// </summary>
		/// <param name="stream">The output stream.</param>
		public virtual void WriteTo(Stream stream)
		{
		}

		/// <summary>
		///     Creates a clone of the stream.
		/// </summary>
		/// <returns>
		///     A clone stream.
		/// </returns>
		public virtual PDFStream Clone()
		{
			// The base has nothing to copy and returns null; callers that clone through this type
			// must handle null unless the derived type overrides it.
			return null;
		}

		/// <summary>
		///     Converts the content of the stream to an array of byte
		/// </summary>
		/// <returns>
		///     An array of byte formed from the content of the stream
		/// </returns>
		public virtual byte[] ToArray()
		{
			// Returns null rather than an empty array when a derived type does not override this.
			return null;
		}
	}
}
