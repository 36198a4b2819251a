/*
 * State and message codes numbered 0 to 30 in declaration order, except MESSAGE, which reuses 21
 * from FILLMSG. The two compare equal, so converting 21 back to a name may give either label.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum FileEventArgs

    internal enum FileEventArgs
    {
        NORMAL = 0,
        INC = 1,
        RECOVER1 = 2,
        RECOVER2 = 3,
        T3FONT = 4,
        LAST_ENTRY = 5,
        CATALOG = 6,
        SEEN = 7, 
        FILEOFFSET = 8, 
        ENDOFFILE = 9, 
        TRAILER = 10, 
        ERROR = 11, 
        STARTXREF = 12, 
        XREF = 13, 
        NEEDED = 14,
        NEHMEN = 15, 
        NOGOOD = 16, 
        DONE = 17,
        CHANGED = 18,
        PAGETREEMSG = 19, 
        BADPASSWORD = 20,
        FILLMSG = 21,
        OBJSTMNUM = 22,
        STM_INDEX_OBJNUM = 23,
        STM_INDEX_OFFSET = 24,
        CLAIMED = 25,
        PRE_TEST = 26,
        LINEARIZED = 27,
        HINT = 28,
        XREFSTREAM = 29,
        UPDATED = 30,
        MESSAGE = 21
    }

    #endregion
}
