/*
 * Holds eight byte values that are set once by the constructor and read back through read-only
 * properties. One further property derives a value from the first three on every read.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class FormService
	{
		private byte activeManager;

		private byte parentSyncObject;

		private byte currentHandler;

		private byte variableInstance;

		private byte parentUri;

		private byte filterMap;

		private byte valuesPosition;

		private byte lastCaption;

		public byte AddProcess
		{
			get
			{
				return this.activeManager;
			}
		}

		public byte ConnectQueue
		{
			get
			{
				return this.parentSyncObject;
			}
		}

		public byte BuildTextFile
		{
			get
			{
				// The bytes are promoted to int, so the product minus the third value is exact
				// before the cast keeps only its low 8 bits. For example, 20*20-0 = 400 gives 144,
				// and 0*0-1 = -1 gives 255.
				return (byte)(this.activeManager * this.parentSyncObject - this.currentHandler);
			}
		}

		public byte ConnectResource
		{
			get
			{
				return this.currentHandler;
			}
		}

		public byte HideActivator
		{
			get
			{
				return this.variableInstance;
			}
		}

		public byte ResolveContext
		{
			get
			{
				return this.parentUri;
			}
		}

		public byte ChangeMemory
		{
			get
			{
				return this.filterMap;
			}
		}

		public byte UnregisterDisk
		{
			get
			{
				return this.valuesPosition;
			}
		}

		public byte CleanProject
		{
			get
			{
				return this.lastCaption;
			}
		}

		/// <summary>
		/// Arguments map one-to-one, in order, onto the fields. No value is checked, and nothing in
		/// this class assigns the fields again.
		/// </summary>
		public FormService(byte activeManager, byte parentSyncObject, byte currentHandler, byte variableInstance, byte parentUri, byte filterMap, byte valuesPosition, byte lastCaption)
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
	}
}
