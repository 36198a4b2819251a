/*
 * Holds a flat record of internal, mutable unsigned integers of 8, 16 and 64 bits plus one byte
 * array, with no methods, constructor logic or checks. Every field starts at zero or null and
 * takes its meaning only from the code that fills and reads it.
 */
namespace GARSALIX.Applications.PDFXplorer {
	internal class DeviceContext {
		internal ushort wrapperSet;
		internal ulong colorInitialized;
		/// <summary>
		/// No code here allocates this array, so it stays null until it is assigned.
		/// </summary>
		internal byte[] childCaption;
		internal ushort idInstance;
		internal ushort currentCategory;
		internal ushort containerHandle;
		internal ushort outputInitialized;
		internal ushort rootName;
		internal ushort managerID;
		internal ushort propStoreCount;
		internal byte syncObjectEnabled;
		internal byte activeCancel;
		internal byte outputHandle;
		internal ushort captionToken;
		internal byte messageMap;
		internal ushort valuesCount;
		internal ushort queryHeader;
		internal byte propStoreAvailable;
		internal ushort currentColor;
		internal ushort activeLog;
		internal byte namesToken;
		internal byte activeUserData;
		internal byte valuesCache;
		internal byte lastReason;
		internal ushort userDataPosition;
		internal ulong fontAvailable;
		internal ulong currentVersion;
		internal ulong activeWrapper;
		internal ulong syncObjectToken;
		internal ushort firstId;
		internal ulong valuesMap;
		internal ulong messageToken;
		internal ulong optionsDisposed;
		internal ulong dataPosition;
		internal ulong wrapperID;
		internal ulong logList;
	}
}
