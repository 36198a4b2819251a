namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.IO;

    /// <summary>
    /// Pass-through transform that leaves the data unchanged.
    /// </summary>
    internal class EditorOptions : LineInvoker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditorOptions" /> class.
        /// </summary>
        public EditorOptions()
        {
        }

        /// <summary>
        /// Returns the data unchanged.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>System.Byte[].</returns>
        internal override byte[] ListDatabase(byte[] data, int offset, int count)
        {
            // The same array instance is returned, with offset and count ignored. Callers that
            // change the result also change the input.
            return data;
        }

        /// <summary>
        /// Returns the data unchanged.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>System.Byte[].</returns>
        internal override byte[] AttachWindow(byte[] data, int offset, int count)
        {
            return data;
        }

        /// <summary>
        /// Copies the input stream to the output stream.
        /// </summary>
        /// <param name="source">The input stream.</param>
        /// <param name="destination">The output stream.</param>
        /// <param name="length">The length.</param>
        /// <param name="remaining">The remaining bytes.</param>
        internal override void RegisterSymbol(Stream source, Stream destination, int length, int remaining)
        {
            // The copy runs until the source is exhausted. The length and remaining arguments do
            // not limit how much is copied.
            byte[] buffer = new byte[(int)FileStream.ProcessOutline(1459292)];
            int read = source.Read(buffer, FileStream.ProcessOutline(1459296), buffer.Length);
            while (read > FileStream.ProcessOutline(1459308)) {
                destination.Write(buffer, FileStream.ProcessOutline(1459300), read);
                read = source.Read(buffer, FileStream.ProcessOutline(1459304), buffer.Length);
            }
        }

        /// <summary>
        /// Returns the stream unchanged.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>Stream.</returns>
        internal override Stream ListDatabase(Stream stream, int offset, int count)
        {
            // The stream is returned as is, not wrapped, so disposing the result disposes the
            // input.
            return stream;
        }

        /// <summary>
        /// Returns the stream unchanged.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>Stream.</returns>
        internal override Stream AttachWindow(Stream stream, int offset, int count)
        {
            return stream;
        }
    }
}
