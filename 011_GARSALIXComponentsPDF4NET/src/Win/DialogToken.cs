/*
 * Token kinds numbered from NONE at -1 up to DICT_OPEN at 6.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum DialogToken

    internal enum DialogToken
	{
		NONE = -1, 
		SPACE = 0, 
		SOLIDUS = 1, 
        LEFTBRACE = 2,
        RIGHTBRACE = 3,
        LEFTSQUAREBRAKET = 4,
        RIGHTSQUAREBRAKET = 5,
		DICT_OPEN = 6
	}

    #endregion
}
