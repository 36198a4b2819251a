/*
 * Wraps a LineDictionary held by the ComponentStack base and exposes its settings as properties.
 * The AllocateNode, EnableWindow and SearchLine setters store the value and then call BuildDevice
 * with a QueueHelper.SearchFile value. GenerateRegistry and DisconnectBitmap store the value
 * without that call, and SelectResource is read-only.
 */
using DevExpress.XtraBars;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for MenuService.
	/// </summary>
	public class MenuService : ComponentStack
	{
		public MenuService(LineDictionary keywordID) : base(keywordID)
		{
		}

		private LineDictionary UncheckTextFile
		{
			get
			{
				return (LineDictionary)keywordsID;
			}
		}

		public int AllocateNode
		{
			get 
			{
				return UncheckTextFile.QuoteAssembly;
			}

			set 
			{
				// Both the store and the BuildDevice call run only when the result of comparing
				// old and new values matches a QueueHelper.SearchFile value. AllocateNode is
				// therefore the only setter here that can skip both.
				if ((UncheckTextFile.QuoteAssembly == value ? 1 : 0) == QueueHelper.SearchFile(59757))
				{
					UncheckTextFile.QuoteAssembly = value;
					BuildDevice((PackageSite)QueueHelper.SearchFile(59761), null);
				}
			}
		}

		public int[] EnableWindow
		{
			get
			{
				return UncheckTextFile.OrderTreeNode;
			}

			set
			{
				UncheckTextFile.OrderTreeNode = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59765), null);
            }
		}

		public DatabaseInfo SearchLine
		{
			get
			{
				return UncheckTextFile.SplitActivator;
			}

			set
			{
				UncheckTextFile.SplitActivator = value;
                BuildDevice((PackageSite)QueueHelper.SearchFile(59769), null);
            }
		}
	
		public DirectoryDesigner SelectResource
		{
			get 
			{
				return UncheckTextFile.SearchNode;
			}
		}

		public bool GenerateRegistry
		{
			get
			{
				return UncheckTextFile.DisposeDockingPane;
			}
			set
			{
				UncheckTextFile.DisposeDockingPane = value;
			}
		}
		
		public bool DisconnectBitmap
		{
			get
			{
				return UncheckTextFile.ExitIcon;
			}
			set
			{
				UncheckTextFile.ExitIcon = value;
			}
		}
	}
}
