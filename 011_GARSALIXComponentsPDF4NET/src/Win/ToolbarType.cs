using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{// class

    /// <summary>
    /// A data class to hold two ConfigDesigner instances.
    /// </summary>
    internal sealed class ToolbarType
    {

        private ConfigDesigner blockMaks;
        private ConfigDesigner iconMaks;

        /// <summary>
        /// Creates a new instance of the ToolbarType class.
        /// </summary>
        /// <param name="blockMaks">The first instance.</param>
        /// <param name="iconMaks">The second instance.</param>
        internal ToolbarType(ConfigDesigner blockMaks, ConfigDesigner iconMaks)
        {
            // No null checks; each argument is stored and later returned as passed.
            this.blockMaks = blockMaks;
            this.iconMaks = iconMaks;
        }

        /// <summary>
        /// Gets the first instance.
        /// </summary>
        internal ConfigDesigner UnregisterSolution()
        {
            return this.blockMaks;
        }

        /// <summary>
        /// Gets the second instance.
        /// </summary>
        internal ConfigDesigner ReduceGroup()
        {
            return this.iconMaks;
        }
    }// class

}// namespace
