/*
 * An ordered list of CommandContext entries, filled depth first by
 * BookmarkDictionary.CleanProcess.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.Collections.Generic;

    internal class DockingPaneDictionary : List<CommandContext>
    {
        internal DockingPaneDictionary()
        {
        }
    }
}
