using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Passes data through unchanged.
    /// </summary>
    internal class NodeType : CipherBase
    {
        public NodeType()
        {
        }

        /// <summary>
        /// Returns the data unchanged.
        /// </summary>
        /// <param name="keywordsID">The data, represented in bytes.</param>
        /// <returns>The same byte array.</returns>
        internal override byte[] SearchLine(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // The same reference is returned, so later changes to the caller's array are visible
            // through the result.
            return keywordsID;
        }

        /// <summary>
        /// Returns the data unchanged.
        /// </summary>
        /// <param name="keywordsID">The data, represented in bytes.</param>
        /// <returns>The same byte array.</returns>
        internal override byte[] SelectResource(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            return keywordsID;
        }

        /// <summary>
        /// Copies all bytes of the source stream unchanged to the target stream.
        /// </summary>
        /// <param name="keywordsID">The source stream.</param>
        /// <param name="windowAvailable">The stream to write the bytes to.</param>
        internal override void ExitDevice(Stream keywordsID, Stream windowAvailable, int firstCategory, int lastHandler)
        {
            // The loop stops only when a read returns no more than the threshold; a short read
            // does not end it early.
            byte[] bUnchanged = new byte[QueueHelper.SearchFile(1687895)];

            int readBytes = keywordsID.Read(bUnchanged, QueueHelper.SearchFile(1687899), bUnchanged.Length);
            
            while(readBytes > QueueHelper.SearchFile(1687911))
            {
                windowAvailable.Write(bUnchanged, QueueHelper.SearchFile(1687903), readBytes);
                readBytes = keywordsID.Read(bUnchanged, QueueHelper.SearchFile(1687907), bUnchanged.Length);
            }
        }

        /// <summary>
        /// Returns the stream unchanged.
        /// </summary>
        /// <param name="keywordsID">Stream of data.</param>
        /// <returns>The same stream.</returns>
        internal override Stream SearchLine(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            // The caller gets the input stream itself, not a copy, with its position unchanged.
            return keywordsID;
        }
        
        /// <summary>
        /// Returns the stream unchanged.
        /// </summary>
        /// <param name="keywordsID">Stream of data.</param>
        /// <returns>The same stream.</returns>
        internal override Stream SelectResource(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            return keywordsID;
        }
    }
}
