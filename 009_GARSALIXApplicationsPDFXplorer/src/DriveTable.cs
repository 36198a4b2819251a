/*
 * Settable container of ten values: an ActivityEventArgs, a TemplateContext, six doubles, a bool
 * and a NodeQueue. Each value is exposed through a property with no checks.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DriveTable
	{
		private ActivityEventArgs LineOrder;

		private TemplateContext LineBorder;

		private double LineStretch;

		private double LineJumpstop;

		private double LineCustomize;

		private double LineOpenstroke;

		private double LinePerforation;

		private double LineTension;

		private bool TearOutline;

		private NodeQueue LineBranch;

		/// <summary>
		/// Neither constructor sets LineTension or LineBranch, so they stay 0 and null until
		/// ResolvePane or JoinStub assigns them.
		/// </summary>
		public DriveTable()
		{
			// The first two fields are cast from looked-up integers.
			LineOrder = (ActivityEventArgs)QueueHelper.SearchFile(1434994);
			LineBorder = (TemplateContext)QueueHelper.SearchFile(1434998);
			LineStretch = QueueHelper.ToggleAssistant(1435002);
			LineJumpstop = QueueHelper.ToggleAssistant(1435010);
			LineCustomize = QueueHelper.ToggleAssistant(1435018);
			LineOpenstroke = QueueHelper.ToggleAssistant(1435026);
			LinePerforation = QueueHelper.ToggleAssistant(1435034);
			TearOutline = QueueHelper.SearchFile(1435042) != 0;
		}

		/// <summary>
		/// Copies the eight values the default constructor sets, reading them through the source's
		/// properties. A null argument throws NullReferenceException because there is no check.
		/// </summary>
		public DriveTable(DriveTable path)
		{
			LineOrder = path.ToggleBitmap;
			LineBorder = path.IncreaseXmlFile;
			LineStretch = path.OpenNetwork;
			LineJumpstop = path.ListActivity;
			LineCustomize = path.AttachView;
			LineOpenstroke = path.ExitProject;
			LinePerforation = path.CheckBookmark;
			TearOutline = path.OpenOutline;
		}

		public ActivityEventArgs ToggleBitmap
		{
			get
			{
				return LineOrder;
			}
			set
			{
				LineOrder = value;
			}
		}

		public TemplateContext IncreaseXmlFile
		{
			get
			{
				return LineBorder;
			}
			set
			{
				LineBorder = value;
			}
		}

		public double OpenNetwork
		{
			get
			{
				return LineStretch;
			}
			set
			{
				LineStretch = value;
			}
		}

		public double ListActivity
		{
			get
			{
				return LineJumpstop;
			}
			set
			{
				LineJumpstop = value;
			}
		}

		public double AttachView
		{
			get
			{
				return LineCustomize;
			}
			set
			{
				LineCustomize = value;
			}
		}

		public double ExitProject
		{
			get
			{
				return LineOpenstroke;
			}
			set
			{
				LineOpenstroke = value;
			}
		}

		public double CheckBookmark
		{
			get
			{
				return LinePerforation;
			}
			set
			{
				LinePerforation = value;
			}
		}

		public double ResolvePane
		{
			get
			{
				return LineTension;
			}
			set
			{
				LineTension = value;
			}
		}

		public bool OpenOutline
		{
			get
			{
				return TearOutline;
			}
			set
			{
				TearOutline = value;
			}
		}

		public NodeQueue JoinStub
		{
			get
			{
				return LineBranch;
			}
			set
			{
				LineBranch = value;
			}
		}
	}
}
