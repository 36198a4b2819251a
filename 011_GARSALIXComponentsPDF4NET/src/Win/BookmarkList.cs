/*
 * Stores the constructor's arguments in fields and derives a byte count from the bit count; the
 * remaining fields and the byte constants are declared here but not set by this constructor.
 */
using System.Collections.Generic;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal partial class BookmarkList
	{
		// fields
		private int M_AddressEnabled;
		private int M_CheckFlag;
		private int M_CurrentNode;
		private List<byte[]> M_DataHandle;
		private int M_Deserialized;
		private int M_FilterEnabled;
		private byte[] M_HandleHeader;
		// constants
		private const int M_Lock = 1;
		/// <summary>
		/// These two byte values, 11 and 12, continue the run of 0 through 10 declared below, so
		/// all thirteen byte constants are distinct.
		/// </summary>
		private const byte M_MessageSet = 11;
		private const byte M_NodesTable = 12;
		// constants
		private const byte M_DisplayName = 0;
		private const byte M_EventWatched = 1;
		private const byte M_Initialized = 2;
		private const byte M_AvailableDialog = 3;
		private const byte M_AvailableIsCreated = 4;
		private const byte M_DragEnabled = 5;
		private const byte M_LogConnection = 6;
		private const byte M_PackName = 7;
		private const byte M_SessionNodes = 8;
		private const byte M_CommandLayouts = 9;
		private const byte M_ToolbarTable = 10;
		private StubDesigner M_IndexTable;
		private int M_IndexWatcher;
		private int M_InitEnabled;
		private int M_InitialState;
		private int[] M_InitialWidgets;
		private int M_InputFactory;
		private int M_InputPerformance;
		private int M_InputPrevious;
		private int M_IntersectionSelected;
		private int M_IsCanceled;
		private int M_IsSuspended;
		private int M_IterationDialog;
		private byte[] M_KeyFilters;
		private int M_KeysCheck;
		private AssistantEventArgs M_LineProject;
		private int M_NameArchive;
		private int M_NamesHeader;
		private byte[] M_NextServer;
		// constructors
		internal BookmarkList(AssistantEventArgs args, int bitCount, int secondValue, int thirdValue, List<byte[]> buffers, int lastValue)
		{
			M_LineProject = args;
			M_AddressEnabled = bitCount;
			M_CheckFlag = secondValue;
			M_CurrentNode = thirdValue;
			// Keeps the caller's list reference rather than a copy, so later changes the caller
			// makes to that list show through this field.
			M_DataHandle = buffers;
			M_Deserialized = lastValue;
			// Rounds the bit count up to whole bytes: 12 bits gives (12 + 7) / 8 = 2, 16 gives 2,
			// and 0 gives 0.
			M_FilterEnabled = (bitCount + 7) / 8;
		}
	}
}
