#pragma warning disable CSE0003 // Use expression-bodied members
namespace GARSALIX.Applications.PDFXplorer
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    #endregion Using Directives
    /// <summary>
    /// Base class for transforms applied to byte arrays and streams.
    /// </summary>
    public abstract class LineInvoker
    {
        /// <summary>
        /// This holds the data exposed through DisposeOptions. It is never copied on get or set.
        /// </summary>
        protected byte[] syncObjectEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineInvoker" /> class.
        /// </summary>
        public LineInvoker()
        {
        }

        /// <summary>
        /// Gets or sets the stored data.
        /// </summary>
        internal byte[] DisposeOptions
        {
            get
            {
                return this.syncObjectEnabled;
            }

            set
            {
                this.syncObjectEnabled = value;
            }
        }

        /// <summary>
        /// Resets the transform.
        /// </summary>
        internal virtual void RebuildMethod()
        {
        }

        /// <summary>
        /// Transforms the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>System.Byte[].</returns>
        internal virtual byte[] ListDatabase(byte[] data, int offset, int count)
        {
            // The default transforms return null. Only subclasses produce output.
            return null;
        }

        /// <summary>
        /// Transforms the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>System.Byte[].</returns>
        internal virtual byte[] AttachWindow(byte[] data, int offset, int count)
        {
            return null;
        }

        /// <summary>
        /// Prepares the transform.
        /// </summary>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        internal virtual void ReplaceWindow(int first, int second)
        {
        }

        /// <summary>
        /// Writes the specified data to the output stream.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <param name="output">The output stream.</param>
        internal virtual void InsertGroup(byte[] data, int offset, int count, Stream output)
        {
            // The default passes bytes straight to the output without transforming them.
            output.Write(data, offset, count);
        }

        /// <summary>
        /// Finishes writing to the output stream.
        /// </summary>
        /// <param name="output">The output stream.</param>
        internal virtual void IncreaseStub(Stream output)
        {
        }

        /// <summary>
        /// Transfers data from the input stream to the output stream.
        /// </summary>
        /// <param name="source">The input stream.</param>
        /// <param name="destination">The output stream.</param>
        /// <param name="length">The length.</param>
        /// <param name="remaining">The remaining bytes.</param>
        internal virtual void RegisterSymbol(Stream source, Stream destination, int length, int remaining)
        {
        }

        /// <summary>
        /// Wraps the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>Stream.</returns>
        internal virtual Stream ListDatabase(Stream stream, int offset, int count)
        {
            return null;
        }

        /// <summary>
        /// Wraps the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>Stream.</returns>
        internal virtual Stream AttachWindow(Stream stream, int offset, int count)
        {
            // By default no wrapping stream is provided. A null result means this transform offers
            // no stream form.
            return null;
        }

        /// <summary>
        /// Gets the associated store information.
        /// </summary>
        /// <returns>ReferenceManager.</returns>
        internal virtual ReferenceManager DisconnectBitmap()
        {
            // No store information exists at this level, so the base always returns null.
            return null;
        }
    }
}
