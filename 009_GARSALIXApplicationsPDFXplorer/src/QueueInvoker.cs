/*
 * Wraps a StreamOptions object held in the AspectService base and exposes six of its members as
 * properties. The LoadConnection, OpenStream, GenerateView, AllocateTemplate and ReplaceFunction
 * setters store the value and then call SearchNode with a QueueHelper.SearchFile value. ToggleMenu
 * stores its value without reporting.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Windows.Forms;

	using DevExpress.XtraTreeList.Nodes;
	using DevExpress.XtraBars;

	public class QueueInvoker : AspectService
	{
		public QueueInvoker(StreamOptions keywordID) : base(keywordID)
		{
		}
	
		public StreamOptions UncheckDevice
		{
			// Uses as, so a previousLock of another type gives null, and every property below then
			// throws NullReferenceException.
			get	{ return previousLock as StreamOptions; }
		}

		public EmulatorList ToggleMenu
		{
			get
			{
				return UncheckDevice.CleanGroup;
			}

			set
			{
				UncheckDevice.CleanGroup = value;
			}
		}

		public string LoadConnection
		{
			get
			{
				return UncheckDevice.SortNetwork;
			}

			set
			{
				UncheckDevice.SortNetwork = value;
                // The value is stored before SearchNode runs, so the report already sees the new
                // string. TreeNodeContext.ExitDevice reads and writes this property.
                SearchNode((PackageSite)QueueHelper.SearchFile(59781), null);
			}
		}

		public RegistryType OpenStream
		{
			get
			{
				return UncheckDevice.IncreasePage;
			}

			set
			{
				UncheckDevice.IncreasePage = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59785), null);
			}
		}

		public AssistantEditor GenerateView
		{
			get
			{
				return UncheckDevice.ReduceDrive;
			}

			set
			{
				UncheckDevice.ReduceDrive = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59789), null);
            }
		}

		public IconAttribute AllocateTemplate
		{
			get
			{
				return UncheckDevice.HideClient;
			}

			set
			{
				UncheckDevice.HideClient = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59793), null);
            }
		}

		public ActivityEventArgs ReplaceFunction
		{
			get
			{
				return UncheckDevice.PublishSymbol;
			}

			set
			{
				UncheckDevice.PublishSymbol = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59797), null);
            }
		}
	}
}
