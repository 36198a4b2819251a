/*
 * Declares a callback that returns nothing and receives a Stream, a ConfigSite and a long object
 * number.
 */
using System.IO;

using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal delegate void AssemblyTable(
        Stream sourceStream, ConfigSite saveContext, long objectNumber
    );
}
