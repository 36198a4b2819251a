/*
 * Exception derived from ActivityStack whose constructors are public, so code in other assemblies
 * may throw it too.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using System;
        using System.Windows.Forms;
        using Components;

        public class ServerDictionary : ActivityStack
        {
                /// <summary>
                /// Supplies null as the inner exception.
                /// </summary>
                public ServerDictionary(string keywordsID) : this(keywordsID, null)
                {}

                public ServerDictionary(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
