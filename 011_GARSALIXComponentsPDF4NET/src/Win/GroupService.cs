/*
 * Reads a record from the stream in order: a uint step, an inline BookmarkType, a count, then that
 * many 16-bit ids. DisconnectTextFile, a ConfigType override, answers with the position of an id
 * in that list multiplied by the step.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class GroupService : ConfigType
    {
        #region properties
        uint manager;
        BookmarkType currentVersion;
        ushort[] addressID;
        #endregion

        #region constructors
        internal GroupService()
            : base()
        { }
        #endregion

        #region methods
        internal static GroupService ClearBookmark(Stream currentSession)
        {
            GroupService loc = new GroupService();
            loc.manager = OtfTable.JoinAction(currentSession, ref loc.isValid);
            loc.currentVersion = BookmarkType.ClearBookmark(currentSession, 0);
            uint numGlyphs = OtfTable.JoinAction(currentSession, ref loc.isValid);
            long remaining = currentSession.Length - currentSession.Position;
            // Checks the remaining bytes before allocating: each id takes two bytes, so a count of
            // 1000 needs 2000 bytes left. A larger count marks the result invalid and uses an
            // empty array. The long cast keeps the doubling from overflowing uint.
            if ((long)numGlyphs * 2 > remaining)
            {
                loc.isValid = false;
                loc.addressID = new ushort[0];
            }
            else
            {
                loc.addressID = new ushort[numGlyphs];
            }
            OtfTable.PrintGroup(currentSession, loc.addressID, ref loc.isValid);
            return loc;
        }

        /// <summary>
        /// Only the first matching position is used. An id at index 3 with step 12 returns 36. An
        /// id that is absent returns 0, as does an id at index 0.
        /// </summary>
        internal override uint DisconnectTextFile(ushort currentSession, ushort valuesDisposed)
        {
            int index = System.Array.IndexOf(addressID, currentSession);
            if (index != -1)
                return (uint)(index * manager);
            return 0;
        }
        #endregion
    }
}
