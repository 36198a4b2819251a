/*
 * Holds internal ushort, ulong and byte fields plus one byte array, with no logic of its own. A
 * new instance has every numeric field at zero and the array at null, so callers must assign the
 * fields before anything reads them.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class GroupToken
	{
		internal ushort currentSession;

		internal ulong valuesDisposed;

		/// <summary>
		/// This is the only reference field, and it stays null until it is assigned, unlike the
		/// value fields beside it.
		/// </summary>
		internal byte[] urlDisposed;

		internal ushort messageInitialized;

		internal ushort nextNames;

		internal ushort wrapperLength;

		internal ushort urlCache;

		internal ushort variableHeader;

		internal ushort sessionID;

		internal ushort nameCount;

		internal byte childQuery;

		internal byte lastName;

		internal byte lineID;

		internal ushort nameInstance;

		internal byte currentData;

		internal ushort idToken;

		internal ushort cancelInstance;

		internal byte versionLength;

		internal ushort lastOptions;

		internal ushort containerLength;

		internal byte timer;

		internal byte uriID;

		internal byte pathCollection;

		internal byte idID;

		internal ushort dataDisposed;

		internal ulong nextId;

		internal ulong childPropStore;

		internal ulong firstFont;

		internal ulong windowCollection;

		internal ushort currentNode;

		internal ulong colorEnabled;

		internal ulong addressCache;

		internal ulong queryCollection;

		internal ulong dataList;

		internal ulong messageLength;

		internal ulong urlMap;

		public GroupToken()
		{
		}
	}
}
