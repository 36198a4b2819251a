/*
 * Base exception type built on ApplicationException; ActivatorSite, DirectoryToken,
 * ResourceInvoker, ServerDictionary and SolutionStream derive from it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using Components;
        using System;
        using System.Windows.Forms;

        public class ActivityStack : ApplicationException
        {
                // Constructors.
                internal ActivityStack(string keywordsID) : this(keywordsID, null)
                {}

                /// <summary>
                /// keywordsID becomes the exception message and windowAvailable the inner
                /// exception, which may be null.
                /// </summary>
                internal ActivityStack(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
