/*
 * Binds a FileLayout at construction and rejects null. ExtractControl then runs any
 * ComponentDictionary over it, setting AllocateNode before calling CheckBookmark, which reads that
 * object.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class PackageToken
    {
        private FileLayout keywordsID;

        public PackageToken(FileLayout keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(15868));
            }
            this.keywordsID = keywordsID;
        }

        public void ExtractControl(ComponentDictionary keywordsID)
        {
            keywordsID.AllocateNode = this.keywordsID;
            keywordsID.CheckBookmark();
        }
    }
}
