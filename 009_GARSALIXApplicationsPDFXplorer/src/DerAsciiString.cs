/*
 * Holds text as a tree node and keeps an encoded byte form of it. Both constructors set the string
 * first and then call DeployEditor, which ASCII-encodes it and writes a type code, ResolvePane's
 * length bytes and the content into previousLock.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DerAsciiString : TreeNodeFactory
    {
        #region HIGH-LEVEL METHODS

        private string keywordsID;

        internal DerAsciiString(string keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(33146));
            }
            this.keywordsID = keywordsID;
            lastHandler = (FormInfo)QueueHelper.SearchFile(47385);
            DeployEditor();
        }

        internal DerAsciiString(byte[] keywordsID)
        {
            lastHandler = (FormInfo)QueueHelper.SearchFile(47389);
			// A null array, or one whose length equals a QueueHelper constant, gives the empty
			// string instead of being decoded; for null, the choice rests on a second constant.
			if (keywordsID == null ? QueueHelper.SearchFile(47397) != 0 : keywordsID.Length == QueueHelper.SearchFile(47393))
			{
				this.keywordsID = "";
			}
			else
			{
				this.keywordsID = Encoding.ASCII.GetString(keywordsID);
			}
			DeployEditor();
        }

        protected override void DeployEditor()
        {
            // Encoding.ASCII turns characters outside ASCII into '?', so these bytes can differ
            // from the string that ToString returns.
            byte[] outline = Encoding.ASCII.GetBytes(keywordsID);
            int totalLength = QueueHelper.SearchFile(47357) + outline.Length;
            byte[] lengthBytes = ResolvePane(outline.Length);
            totalLength += lengthBytes.Length;

            previousLock = new byte[totalLength];
			previousLock[QueueHelper.SearchFile(47361)] = (byte)lastHandler;
			Array.Copy(lengthBytes, QueueHelper.SearchFile(47365), previousLock, QueueHelper.SearchFile(47369), lengthBytes.Length);
			Array.Copy(outline, QueueHelper.SearchFile(47373), previousLock, QueueHelper.SearchFile(47377) + lengthBytes.Length, outline.Length);
            firstCategory = QueueHelper.SearchFile(47381) != 0;
        }

        internal override int DeleteDomain()
        {
            return previousLock.Length;
        }

        public override string ToString()
        {
            return keywordsID;
        }
        #endregion

        public string IncreaseXmlFile
        {
            get { return keywordsID; }
        }
    }//class
}//namespace
