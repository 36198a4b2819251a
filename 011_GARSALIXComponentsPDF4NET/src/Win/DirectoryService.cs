/*
 * Flags enum with a single member, USED_ONLY, using bit 1.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum DirectoryService

    [Flags()]
    internal enum DirectoryService
	{
		USED_ONLY = 1
	}

    #endregion
}
