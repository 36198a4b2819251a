/*
 * Holds five named 32-bit integer constants and an empty constructor. The class has no instance
 * state of its own.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class MenuItemCollection
    {
        internal const int keywordsID = 0x49484452;
        internal const int windowAvailable = 0x504C5445;
        internal const int firstCategory = 0x49444154;
        internal const int lastHandler = 0x49454E44;
        internal const int previousLock = 0x74524E53;

        public MenuItemCollection()
        {
        }
    }
}
