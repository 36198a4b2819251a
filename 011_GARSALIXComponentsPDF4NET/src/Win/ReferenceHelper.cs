/*
 * Entry kinds numbered 0 to 4, with NORMAL as the zero default.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum ReferenceHelper

    internal enum ReferenceHelper
    {
        NORMAL = 0,
        BAD = 1,
        OBJSTM = 2,
        TYPE1 = 3,
        TYPE2 = 4
    }

    #endregion
}
