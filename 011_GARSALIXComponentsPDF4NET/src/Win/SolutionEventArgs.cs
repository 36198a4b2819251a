/*
 * List of DeploymentProvider entries, one per leaf field found by GroupDesigner.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SolutionEventArgs : List<DeploymentProvider>
    {
        internal SolutionEventArgs()
            : base()
        {
        }
    }
}
