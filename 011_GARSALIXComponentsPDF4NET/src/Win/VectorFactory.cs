/*
 * List of ProcessContext entries; ActionService builds both its group tree and its flattened leaf
 * list with it.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal sealed class VectorFactory : List<ProcessContext>
    {
        internal VectorFactory(ActionEditor currentSession)
            : base()
        {
        }
    }


}
