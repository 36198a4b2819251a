/*
 * Wraps a byte array as a tree node and builds its encoded form once, in the constructor: a type
 * code byte, then the length bytes that ResolvePane returns for the content length, then the
 * content. DeleteDomain reports the size of that buffer, and ToString shows the content through
 * TreeNodeAttribute.ToggleAssistant.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ActivityTable : TreeNodeFactory
    {
        #region HIGH-LEVEL METHODS
        private byte[] keywordsID;

        internal ActivityTable(byte[] keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(33146));
            }
            lastHandler = (FormInfo)QueueHelper.SearchFile(47325);

            // The buffer is sized as a constant plus the content length plus however many bytes
            // ResolvePane needs to write that length.
            int totalLength = QueueHelper.SearchFile(47329) + keywordsID.Length;
            byte[] lengthBytes = ResolvePane(keywordsID.Length);
            totalLength += lengthBytes.Length;

            previousLock = new byte[totalLength];
            previousLock[QueueHelper.SearchFile(47333)] = (byte)lastHandler;
            Array.Copy(lengthBytes, QueueHelper.SearchFile(47337), previousLock, QueueHelper.SearchFile(47341), lengthBytes.Length);
            Array.Copy(keywordsID, QueueHelper.SearchFile(47345), previousLock, QueueHelper.SearchFile(47349) + lengthBytes.Length, keywordsID.Length);
            firstCategory = QueueHelper.SearchFile(47353) != 0;

            this.keywordsID = keywordsID;
        }
      
        internal override int DeleteDomain()
        {
            return previousLock.Length;
        }

        public override string ToString()
        {
            string extension = TreeNodeAttribute.ToggleAssistant(keywordsID);
            // Empty text skips the trim, so Substring never runs on a string with nothing to cut.
            if (extension != "")
            {
                extension = extension.Substring(QueueHelper.SearchFile(47317), extension.Length - QueueHelper.SearchFile(47321));
            }
            return extension;
        }
        #endregion

        /// <summary>
        /// Returns the stored array itself, not a copy; changing it does not update previousLock,
        /// which the constructor filled from its own copy of the bytes.
        /// </summary>
        public byte[] IncreaseXmlFile
        {
            get { return keywordsID; }
        }
    }//class
}//namespace
