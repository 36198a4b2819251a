/*
 * Declares shared static storage on the partial MethodScope class: flat char arrays, jagged char
 * arrays and string arrays, all without initializers, so every field is null until some code
 * assigns it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class MethodScope
	{
		#region Variables

		/// <summary>
		/// This is jagged: once allocated, each row is its own char array, can differ in length,
		/// and starts out null.
		/// </summary>
		internal static char[][] keywordsID;
		
		internal static char[] windowAvailable;
		
		internal static char[] firstCategory;
		
		internal static string[] lastHandler;
		
		internal static char[] previousLock;
		
		internal static string[] uriSet;
		
		internal static char[] urlCollection;
		
		internal static char[] urlLength;
		
		internal static char[][] firstPropStore;
		
		internal static char[][] linePosition;
		
		internal static char[][] managerCache;
		
		internal static char[][] activeWrapper;
		
		internal static char[][] nextUrl;
		
		internal static char[][] activePropStore;
		
		internal static char[][] rootVariable;
		
		internal static char[][] versionMap;
		
		internal static char[][] pathCollection;
		
		internal static char[][] reasonList;
		#endregion
	}
}
