/*
 * Internal callback that receives a source stream, a MethodStream and a long object number, and
 * returns nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void ConnectionFactory(System.IO.Stream sourceStream, MethodStream saveContext, long objectNumber);
}
