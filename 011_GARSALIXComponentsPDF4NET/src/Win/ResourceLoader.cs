/*
 * Pairs a UInt16 with a list of NodeTable items; the list is created empty with each instance.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ResourceLoader
    {
        internal UInt16 cancelCache;
        internal List<NodeTable> messageLength = new List<NodeTable>();
    }
}
