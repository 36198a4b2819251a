using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Represents a collection of form fields.
    /// </summary>
    class FdfFieldCollection : List<FdfField>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        internal FdfFieldCollection()
        {
        }
    }
}
