/*
 * Exception derived from ActivityStack with internal constructors, so code outside this assembly
 * can catch it but cannot construct it directly.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using System;
        using System.Windows.Forms;

        public class ResourceInvoker : ActivityStack
        {
                // Constructors.
                internal ResourceInvoker(string keywordsID) : this(keywordsID, null)
                {}

                /// <summary>
                /// Forwards the message and optional inner exception unchanged to ActivityStack.
                /// </summary>
                internal ResourceInvoker(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
