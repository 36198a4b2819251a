/*
 * Declares part of the partial WindowQueue class, a ControlStream subtype, as a set of fields and
 * no methods. Most fields are static and shared by every WindowQueue. Three are per instance:
 * currentValues, pathDisposed and pathCollection. The fields come in a few shapes: string-to-int
 * dictionaries, int arrays, jagged byte arrays, one jagged string array and one ConnectionInfo
 * array.
 */
#pragma warning disable 1591
#pragma warning disable 0169, 0414, 0649
#pragma warning disable 8632
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class WindowQueue : ControlStream
	{
		private static System.Collections.Generic.Dictionary<string, int> idLength;
		private static int[] dataInitialized;

		/// <summary>
		/// Jagged byte array, so each row is its own byte array and rows may differ in length.
		/// </summary>
		private static byte[][] childLog;

		private static int[] syncObjectCache;

		private static int[] containerToken;

		private static byte[][] lastOptions;

		/// <summary>
		/// Jagged string array: each element is a separate string array.
		/// </summary>
		private static string[][] rootPath;

		private static int[] userDataCount;

		private static int[] timerInstance;

		private static byte[][] parentNames;

		private static byte[][] lastUserData;

		private static int[] firstReason;

		/// <summary>
		/// Instance field, so each WindowQueue holds its own dictionary, unlike the static
		/// dictionaries declared around it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, int> currentValues;

		private static int[] sessionCount;

		private static int[] variableMap;

		private static int[] childTimer;

		private static int[] nameDisposed;

		private static int[] previousLog;

		/// <summary>
		/// Per-instance jagged byte array, kept apart from the static byte tables.
		/// </summary>
		private byte[][] pathDisposed;

		/// <summary>
		/// Per-instance array of ConnectionInfo elements.
		/// </summary>
		private ConnectionInfo[] pathCollection;

		private static int[] filterCount;

		private static int[] fontCount;

		private static int[] optionsToken;

		private static System.Collections.Generic.Dictionary<string, int> keywordsDisposed;

		private static System.Collections.Generic.Dictionary<string, int> queryDisposed;

		private static System.Collections.Generic.Dictionary<string, int> messageLength;

		private static byte[][] versionDisposed;

		private static System.Collections.Generic.Dictionary<string, int> propStoreCache;

		private static byte[][] lockAvailable;

		private static System.Collections.Generic.Dictionary<string, int> messageHandle;

		private static byte[][] session;

		private static System.Collections.Generic.Dictionary<string, int> lastCategory;

		private static byte[][] lastWindow;

		private static System.Collections.Generic.Dictionary<string, int> captionDisposed;

		private static byte[][] categoryID;

		private static System.Collections.Generic.Dictionary<string, int> timerMap;

		private static byte[][] versionSet;

		private static System.Collections.Generic.Dictionary<string, int> previousQuery;

		private static System.Collections.Generic.Dictionary<string, int> childNode;

		private static byte[][] activeName;

		private static System.Collections.Generic.Dictionary<string, int> messageInstance;

		private static byte[][] variableAvailable;

		private static System.Collections.Generic.Dictionary<string, int> activeLine;

		private static byte[][] firstCaption;

		private static System.Collections.Generic.Dictionary<string, int> filterPosition;

		/// <summary>
		/// Static like most fields here, so one array is shared by all instances.
		/// </summary>
		private static byte[][] colorCount;
	}
}
