/*
 * Ordered levels, NONE at 0 to HIGHEST at 4, so numeric comparison follows rank.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum DirectoryDictionary

    internal enum DirectoryDictionary
	{
        NONE = 0,
        LOW = 1,
        MEDIUM = 2,
        HIGH = 3,
        HIGHEST = 4
	}

    #endregion
}
