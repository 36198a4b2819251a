/*
 * Groups integer constants in a struct that declares no fields, so the values are read through the
 * type name and its instances carry no data. Most of the values are large 32-bit integers, with a
 * few small ones such as 0, 1, 7, 16, 17 and 256 among them. Several names share a value:
 * firstColor, wrapperCache and handlerDisposed are all 0, and nameHeader and lockAvailable are
 * both 1. Names that share a value cannot appear together as case labels in one switch.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using GARSALIX.Components.PDF4NET.Core.Cos;
	#region ToolboxConst
	internal struct ToolboxFactory
	{		
		internal const int pathDisposed = 1651532643;

		internal const int dataHeader = 1919251299;

		internal const int uriHeader = 1667523942;

		internal const int fontEnabled = 1668246642;

		internal const int childWrapper = 1668112752;

		internal const int variableHeader = 1785737827;

		internal const int firstColor = 0;

		internal const int syncObjectEnabled = 17;

		internal const int nextTimer = 16;

		internal const int nameHeader = 1;

		internal const int wrapperCache = 0;

		internal const int timerInitialized = 1919251300;

		internal const int childAddress = 1718909296;

		internal const int handlerHandle = 1785737760;

		internal const int lastCancel = 1768449138;

		internal const int currentHandler = 7;

		internal const int handlerDisposed = 0;

		internal const int lockAvailable = 1;

		internal const int outputAvailable = 256;

		internal const int handlerInitialized = 1685074537;

		internal const int currentQuery = 1785737832;

		internal const int lastMessage = 1783636000;

		internal const int propStoreDisposed = 1885564018;

		internal const int nodeEnabled = 1920099697;

		internal const int firstValues = 1919251232;

		internal const int handlerSet = 1970433056;

		internal const int outputCount = 1970628964;

		internal const int filterMap = 1969843814;

		internal const int categoryInstance = 1969451892;

		internal const int sessionHeader = 2020437024;
	}
	#endregion
}
