/*
 * Defines MenuType, a typed view over a MethodStack dictionary. The parameterless constructor
 * creates a new StoreInfo tagged under lastNode and gives it a default DiskQueue. The other
 * constructor wraps an existing dictionary and rebuilds a DiskQueue, PartitionEditor and
 * EmulatorFactory from whatever entries it finds. Each setter stores the typed object and writes
 * its underlying data back into the dictionary, so the two stay in step.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System;
	using System.ComponentModel.Design;
	using System.IO;

	#endregion

	//===============================
	// CLASS: MenuType
	//===============================
	public class MenuType
	{
		#region Members

		private MethodStack					wrapperSet;
		private DiskQueue					 colorInitialized;
		private PartitionEditor					childCaption;
		private EmulatorFactory					idInstance;

		#endregion

		//================================
		// Constructor: MenuType()
		//================================
		public MenuType()
		{
			wrapperSet = new StoreInfo();
			wrapperSet[ActivitySite.lastNode] = ActivitySite.messageCount;

			// Assigning through the property rather than the field also writes the queue's data
			// into the dictionary.
			AllocateMenu = new DiskQueue(FileStream.AllocateMenu(13248), FileStream.AllocateMenu(13256), FileStream.AllocateMenu(13264), FileStream.AllocateMenu(13272));
		}

		//================================
		// Constructor: MenuType()
		//================================
		internal MenuType(MethodStack wrapperSet)
		{
			this.wrapperSet = wrapperSet;

			// Entries absent from the dictionary leave the matching field null; no defaults are
			// created on this path.
			AspectFactory queueData = wrapperSet[ActivitySite.logAvailable] as AspectFactory;

			if (queueData != null)
			{
				colorInitialized = new DiskQueue();
				colorInitialized.FindCondition = queueData;
			}

			MethodStack partitionData = wrapperSet[ActivitySite.rootLock] as MethodStack;

			if (partitionData != null)
			{
				childCaption = PartitionEditor.OrderClient(partitionData);
			}

			MethodStack emulatorData = wrapperSet[ActivitySite.url] as MethodStack;

			if (emulatorData != null)
			{
				idInstance = new EmulatorFactory(emulatorData);
			}
		}

		#region Leaders

		internal MethodStack AllocateStub
		{
			get
			{
				return wrapperSet;
			}
		}

		public DiskQueue AllocateMenu
		{
			get
			{
				return colorInitialized;
			}

			set
			{
				// A null queue is rejected; the other two properties accept null and then clear
				// their dictionary entry instead.
				if (value == null)
				{
					throw new System.ArgumentNullException(DeploymentProvider.FindCondition(24749));
				}
				else
				{
					colorInitialized	 = value;
					wrapperSet[ActivitySite.logAvailable] = value.FindCondition;
				}
			}
		}

		//===============================
		// Property: GenerateLine
		//===============================
		public string GenerateLine
		{
			get
			{
				// The getter reads by a string key with a null default, so it yields null when no
				// value is stored; the setter wraps non-null text in a QueueDictionary.
				return wrapperSet.ClearProject(DeploymentProvider.FindCondition(24762), null);
			}

			set
			{
				if (value != null)
				{
					wrapperSet[ActivitySite.wrapperList] = new QueueDictionary(value);
				}
				else
				{
					wrapperSet[ActivitySite.wrapperList] = null;
				}
			}
		}

		public PartitionEditor ReplaceFunction
		{
			get
			{
				return childCaption;
			}

			set
			{
				childCaption = value;

				if (childCaption != null)
				{
					wrapperSet[ActivitySite.rootLock] = childCaption.LoadDrive;
				}
				else
				{
					wrapperSet[ActivitySite.rootLock] = null;
				}
			}
		}

		public EmulatorFactory ResolveControl
		{
			get
			{
				return idInstance;
			}

			set
			{
				idInstance = value;

				if (idInstance != null)
				{
					wrapperSet[ActivitySite.url] = idInstance.FindCondition;
				}
				else
				{
					wrapperSet[ActivitySite.url] = null;
				}
			}
		}

		#endregion
	}
}
