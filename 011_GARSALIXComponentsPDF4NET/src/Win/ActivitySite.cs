using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class is used to store the form field entries read from FDF data.
    /// </summary>
    internal class ActivitySite : List<DriveContext>
    {
        /// <summary>
        /// Entries appear in the order in which the terminal fields are met during the depth-first
        /// walk of the FDF field tree.
        /// </summary>
        internal ActivitySite()
            : base()
        {
        }
    }
}
