/*
 * Lookup type numbers 1 to 8; ServerService matches the type it reads against them to choose a
 * subtable parser and a display name.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ClientList
	{
        // OpenType GSUB List
        internal const ushort currentSession = 1;
        internal const ushort valuesDisposed = 2;
        internal const ushort urlDisposed = 3;
        internal const ushort messageInitialized = 4;
        internal const ushort nextNames = 5;
        internal const ushort wrapperLength = 6;
        internal const ushort urlCache = 7;
        internal const ushort variableHeader = 8;

		public ClientList()
		{
		}
	}
}
