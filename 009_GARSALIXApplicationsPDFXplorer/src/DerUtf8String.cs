/*
 * Holds text as a tree node and keeps a UTF-8 encoded byte form of it. Both constructors set the
 * string first and then call DeployEditor, which encodes it and writes a type code, ResolvePane's
 * length bytes and the content into previousLock.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DerUtf8String : TreeNodeFactory
    {
        #region HIGH-LEVEL METHODS
        private string keywordsID;

        internal DerUtf8String(string keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(33146));
            }
            lastHandler = (FormInfo)QueueHelper.SearchFile(47545);

            this.keywordsID = keywordsID;
            DeployEditor();
        }

        internal DerUtf8String(byte[] keywordsID)
        {
            lastHandler = (FormInfo)QueueHelper.SearchFile(47549);

			// A null array, or one whose length equals a QueueHelper constant, gives the empty
			// string instead of being decoded; for null, the choice rests on a second constant.
			if (keywordsID == null ? QueueHelper.SearchFile(47557) != 0 : keywordsID.Length == QueueHelper.SearchFile(47553))
			{
				this.keywordsID = "";
			}
			else
			{
				this.keywordsID = Encoding.UTF8.GetString(keywordsID);
			}
			DeployEditor();
        }

        protected override void DeployEditor()
        {
            // Invalid UTF-8 in the bytes given to the array constructor decodes to U+FFFD, so
            // re-encoding here can yield different bytes than were read.
            byte[] outline = Encoding.UTF8.GetBytes(keywordsID);
            int totalLength = QueueHelper.SearchFile(47517) + outline.Length;
            byte[] lengthBytes = ResolvePane(outline.Length);
            totalLength += lengthBytes.Length;

            previousLock = new byte[totalLength];
			previousLock[QueueHelper.SearchFile(47521)] = (byte)lastHandler;
			Array.Copy(lengthBytes, QueueHelper.SearchFile(47525), previousLock, QueueHelper.SearchFile(47529), lengthBytes.Length);
			Array.Copy(outline, QueueHelper.SearchFile(47533), previousLock, QueueHelper.SearchFile(47537) + lengthBytes.Length, outline.Length);
            firstCategory = QueueHelper.SearchFile(47541) != 0;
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
