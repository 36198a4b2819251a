/*
 * Defines an exception type that only passes its message string to the base Exception.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class AssemblyService : Exception
    {
        internal AssemblyService(string keywordsID) : base(keywordsID)
        {
        }
    }
}
