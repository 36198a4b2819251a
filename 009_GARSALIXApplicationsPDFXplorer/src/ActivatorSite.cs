/*
 * Defines an exception type derived from ActivityStack, so a handler catching ActivityStack also
 * catches it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
        using System;
        using System.Windows.Forms;

        public class ActivatorSite : ActivityStack
        {
                /// <summary>
                /// Chains to the two-argument constructor with no inner exception.
                /// </summary>
                internal ActivatorSite(string keywordsID) : this(keywordsID, null)
                {}

                internal ActivatorSite(string keywordsID, Exception windowAvailable) : base(keywordsID, windowAvailable)
                {}
        }
}
