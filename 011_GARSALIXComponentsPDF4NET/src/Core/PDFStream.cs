using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Core
{
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Base for the library's internal streams. It adds peek, copy-out, clone, array and encrypt
    /// hooks on top of Stream.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class PDFStream : Stream
    {
        #region Variables Declaration
        #endregion

        #region Methods Implementation

        public PDFStream()
        {
        }

        /// <summary>
        /// Peeks this instance.
        /// </summary>
        /// <returns>The next byte value or returns -1 if there is no remaining value.</returns>
        public virtual int Peek()
        {
            // The default reports that no byte is available. A subclass must override this to
            // support peeking.
            return -1;
        }

        /// <summary>
        /// Writes the stream to the specified output stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void WriteTo(Stream stream)
        {
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Returns the clone stream created for this PDF stream.</returns>
        public virtual PDFStream Clone()
        {
            // The default returns null rather than throwing, so callers have to check the result.
            return null;
        }

        /// <summary>
        /// To the array.
        /// </summary>
        /// <returns>Gets the byte[] corresponding to this stream.</returns>
        public virtual byte[] ToArray()
        {
            // The default returns null. A subclass that can hold its whole content in an array
            // overrides this.
            return null;
        }
        
        /// <summary>
        /// Encrypts the specified security handler.
        /// </summary>
        /// <param name="securityHandler">The security handler.</param>
        /// <param name="objectNumber">The object number.</param>
        /// <param name="generationNumber">The generation number.</param>
        /// <returns>An encrypted stream of this current stream.</returns>
        public virtual PDFStream Encrypt(PDFSecurityHandler securityHandler, int objectNumber, int generationNumber)
        {
            // Encryption is optional per stream type. Streams that do not override this throw on
            // use.
            throw new NotSupportedException();
        }

        #endregion
    }
}
