using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Represents a collection of form fields.
    /// </summary>
    class CommandDesigner : List<FdfField>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        internal CommandDesigner()
        {
        }
    }
}
