/*
 * Holds a plain internal record of unsigned and signed 16-bit fields plus one byte array, with no
 * behaviour; each field stays zero or null until assigned.
 */
namespace GARSALIX.Applications.PDFXplorer {
	internal class DockingPaneInvoker {
		internal ushort wrapperSet;
		internal byte[] colorInitialized;
		internal ushort childCaption;
		internal ushort idInstance;
		internal ushort currentCategory;
		internal ushort containerHandle;
		internal short outputInitialized;
		internal short rootName;
		internal short managerID;
		internal short propStoreCount;
		internal short syncObjectEnabled;
		internal short activeCancel;
		internal short outputHandle;
	}
}
