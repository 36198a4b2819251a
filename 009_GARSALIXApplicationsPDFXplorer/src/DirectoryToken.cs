/*
 * Exception type derived from ActivityStack that adds no members and only forwards its message and
 * inner exception.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using System;
        using System.Windows.Forms;

        public class DirectoryToken : ActivityStack
        {
                /// <summary>
                /// Passes null as the inner exception.
                /// </summary>
                internal DirectoryToken(string keywordsID) : this(keywordsID, null)
                {}

                internal DirectoryToken(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
