/*
 * Mutable pair of doubles, exposed as SearchFile and RebuildToolbar, with defaults taken from
 * looked-up constants.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class AssistantEditor
	{
		private double ResolvePane;

		private double HubColumn;

		public AssistantEditor()
		{
			ResolvePane = QueueHelper.ToggleAssistant(1434662);
			HubColumn = QueueHelper.ToggleAssistant(1434670);
		}

		public AssistantEditor(double path, double path_extent)
		{
			ResolvePane = path;
			HubColumn = path_extent;
		}

		public double SearchFile
		{
			get
			{
				return ResolvePane;
			}
			set
			{
				ResolvePane = value;
			}
		}

		public double RebuildToolbar
		{
			get
			{
				return HubColumn;
			}
			set
			{
				HubColumn = value;
			}
		}

		public override string ToString()
		{
			// This uses the current culture, unlike the invariant-culture ToString of
			// PartitionCollection, so the output follows the locale.
			return string.Format(LineManager.ExtractControl(415091), ResolvePane, HubColumn);
		}
	}
}
