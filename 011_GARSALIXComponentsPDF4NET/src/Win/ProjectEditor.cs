/*
 * Delegate taking a source stream, a DirectoryList save context and a long object number, and
 * returning nothing.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
    delegate void ProjectEditor(System.IO.Stream sourceStream, DirectoryList saveContext, long objectNumber);
}
