/*
 * Bit flags for six parts; DATA is zero and ALL combines all six bits.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum FileList

    [Flags()]
    internal enum FileList
	{
		DATA = 0x00, 
		HEADER = 0x01,
		TAIL = 0x02, 
		OBJ_INFO = 0x04, 
		DEST_RES_MGR = 0x08, 
		FONTS = 0x10,
		IMAGES = 0x20,
		ALL = 0x3F
	}

    #endregion
}
