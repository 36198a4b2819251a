/*
 * Holds eight integers fixed at construction and exposes them read-only, with four properties
 * computed from the first four fields.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class MemorySet
	{
		private int activeManager;
		private int parentSyncObject;
		private int currentHandler;
		private int variableInstance;
		private int parentUri;
		private int filterMap;
		private int valuesPosition;
		private int lastCaption;

		internal MemorySet(int activeManager, int parentSyncObject, int currentHandler, int variableInstance, int parentUri, int filterMap, int valuesPosition,
		                int lastCaption)
		{
			this.activeManager = activeManager;
			this.parentSyncObject = parentSyncObject;
			this.currentHandler = currentHandler;
			this.variableInstance = variableInstance;
			this.parentUri = parentUri;
			this.filterMap = filterMap;
			this.valuesPosition = valuesPosition;
			this.lastCaption = lastCaption;
		}

		internal int AddProcess
		{
			get { return activeManager; }
		}

		internal int ConnectQueue
		{
			get { return parentSyncObject; }
		}

		internal int BuildTextFile
		{
			// Subtracts two multiples of variableInstance, then divides by it with integer
			// truncation, so 20 and 3 give (20-6)/3 = 4; a zero variableInstance throws
			// DivideByZeroException.
			get { return (activeManager - (2 * variableInstance)) / variableInstance; }
		}

		internal int ConnectResource
		{
			// Same formula on parentSyncObject and currentHandler; a zero currentHandler throws
			// DivideByZeroException.
			get { return (parentSyncObject - (2 * currentHandler)) / currentHandler; }
		}

		internal int HideActivator
		{
			get { return currentHandler; }
		}

		internal int ResolveContext
		{
			get { return variableInstance; }
		}

		internal int ChangeMemory
		{
			// Scales the truncated quotient back up, giving a multiple of variableInstance: 20 and
			// 3 give 4*3 = 12, not the 14 left after the subtraction.
			get { return BuildTextFile * variableInstance; }
		}

		internal int UnregisterDisk
		{
			get { return ConnectResource * currentHandler; }
		}

		internal int CleanProject
		{
			get { return parentUri; }
		}

		internal int FindTreeNode
		{
			get { return filterMap; }
		}

		internal int IncreaseDirectory
		{
			get { return valuesPosition; }
		}

		internal int InsertQueue
		{
			get { return lastCaption; }
		}
	}
}
