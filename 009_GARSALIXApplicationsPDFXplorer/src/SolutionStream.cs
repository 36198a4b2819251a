/*
 * Exception derived from ActivityStack; its message-only constructor is public, while the
 * constructor that wraps an inner exception stays internal.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using System;
        using System.Windows.Forms;
        using Components;

        public class SolutionStream : ActivityStack
        {
                public SolutionStream(string keywordsID) : this(keywordsID, null)
                {}

                /// <summary>
                /// Forwards to ActivityStack, keeping windowAvailable as the inner exception.
                /// </summary>
                internal SolutionStream(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
