/*
 * Five option and status codes numbered 0 to 4 in order.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum StoreTree

    internal enum StoreTree
	{
        SHOWPAGEMSG = 0,
        APIOPTION = 1,
        InitOK = 2,
        USEROPTION = 3,
        LOG = 4
	}

    #endregion
}
