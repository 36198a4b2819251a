/*
 * Six internal kinds, NORMAL through TYPE3, numbered consecutively from zero.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum AspectQueue

    internal enum AspectQueue
	{        
		NORMAL = 0,
		BAS = 1,
		COMPRESSED = 2,
		TYPE1 = 3,
        TYPE2 = 4,
        TYPE3 = 5
    }

    #endregion
}
