/*
 * Holds one 12-byte record of six unsigned 16-bit values, read consecutively from a stream.
 * StreamList reads a run of these records, then uses the first value as a platform ID, the fourth
 * as a name ID, the fifth as a byte length and the sixth as an offset into its string storage. The
 * second and third values are stored but not used there.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MenuType : OtfTable
    {
        /// <summary>
        /// The constructor leaves the tag unset.
        /// </summary>
        internal MenuType()
        {
        }

        private ushort pathAvailable;
        private ushort @lock;
        private ushort versionToken;
        private ushort categoryID;
        private ushort dataPosition;
        private ushort userDataCollection;

        internal ushort FreeActivator
        {
            get { return pathAvailable; }
            set { pathAvailable = value; }
        }

        internal ushort AllocateVector
        {
            get { return @lock; }
            set { @lock = value; }
        }

        internal ushort OrderFunction
        {
            get { return versionToken; }
            set { versionToken = value; }
        }

        internal ushort NavigateSolution
        {
            get { return categoryID; }
            set { categoryID = value; }
        }

        internal ushort BuildActivator
        {
            get { return dataPosition; }
            set { dataPosition = value; }
        }

        internal ushort OpenRegistry
        {
            get { return userDataCollection; }
            set { userDataCollection = value; }
        }

        /// <summary>
        /// A managerMap of 0, as StreamList passes, skips the bounds check. Each call advances the
        /// stream by exactly 12 bytes.
        /// </summary>
        internal static MenuType SortDevice(Stream lastHandler, int managerMap)
        {
            long pos = lastHandler.Position;

            MenuType mt = new MenuType();

            if (managerMap > 0)
            {
                mt.IsValid = (pos + managerMap <= lastHandler.Length);
            }

            // Fields are filled in declaration order, so reordering these lines changes which
            // property receives which value.
            mt.pathAvailable = LoadResource(lastHandler, out mt.isValid);
            mt.@lock = LoadResource(lastHandler, out mt.isValid);
            mt.versionToken = LoadResource(lastHandler, out mt.isValid);
            mt.categoryID = LoadResource(lastHandler, out mt.isValid);
            mt.dataPosition = LoadResource(lastHandler, out mt.isValid);
            mt.userDataCollection = LoadResource(lastHandler, out mt.isValid);

            return mt;
        }
    }
}
