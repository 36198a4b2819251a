/*
 * Public static entry points that measure or lay out a string for an OptionsTree. ExtractControl
 * builds one node through NodeSettings.JoinStub and returns its LoadOutline measure with the
 * tree's SaveComponent. SearchFile, RebuildToolbar and ToggleDialog each have shorter overloads
 * that pack their numbers and flag into a DriveTable and forward to the DriveTable overload. That
 * overload gets a ResourceLoader from ResourceLoader.AttachView and calls its DeployEditor to get
 * the item list. RebuildToolbar and ToggleDialog then size that list as items plus the gaps
 * between them.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DialogSerializer
	{
		internal DialogSerializer()
		{
		}

		public static AssistantEditor ExtractControl(string keywordsID, OptionsTree windowAvailable)
		{
			NodeSettings service = NodeSettings.JoinStub(keywordsID, windowAvailable, (NodeQueue)QueueHelper.SearchFile(1436614));
			AssistantEditor packet_data = new AssistantEditor();
			// SearchFile receives the node's measure and RebuildToolbar receives the tree's
			// SaveComponent.
			packet_data.SearchFile = service.LoadOutline();
            packet_data.RebuildToolbar = windowAvailable.SaveComponent;
			return packet_data;
		}
		public static ClientConverter SearchFile(string keywordsID, OptionsTree windowAvailable, double firstCategory)
		{
			// The flag omitted by the caller is filled from a constant, and the call goes through
			// the four-argument overload.
			return DialogSerializer.SearchFile(keywordsID, windowAvailable, firstCategory, QueueHelper.SearchFile(1436618) != 0);
		}

		public static ClientConverter SearchFile(string keywordsID, OptionsTree windowAvailable , double firstCategory, bool lastHandler)
		{
			DriveTable packet_options = new DriveTable();
            packet_options.AttachView = firstCategory;
			packet_options.OpenOutline = lastHandler;
			return DialogSerializer.SearchFile(keywordsID, windowAvailable, packet_options);
		}

		public static ClientConverter SearchFile(string keywordsID, OptionsTree windowAvailable, DriveTable firstCategory)
		{
			// A null DriveTable is rejected before any loader is built. The ToggleDialog
			// DriveTable overload has no such check and would fail with NullReferenceException at
			// firstCategory.JoinStub.
			if (firstCategory == null) throw new ArgumentNullException(LineManager.ExtractControl(416940));
			// The DriveTable's JoinStub supplies the direction that ResourceLoader.AttachView
			// passes to the node it builds.
			ResourceLoader channel_factory = ResourceLoader.AttachView(keywordsID, windowAvailable, firstCategory.JoinStub);
			return channel_factory.DeployEditor(firstCategory);
		}
		public static double RebuildToolbar(string keywordsID, OptionsTree windowAvailable, double firstCategory)
		{
			return DialogSerializer.RebuildToolbar(keywordsID, windowAvailable, firstCategory, QueueHelper.SearchFile(1436622) != 0);
		}

		public static double RebuildToolbar(string keywordsID, OptionsTree windowAvailable, double firstCategory, bool lastHandler)
		{
			DriveTable packet_options = new DriveTable();
            packet_options.AttachView = firstCategory;
			packet_options.OpenOutline = lastHandler;
			return DialogSerializer.RebuildToolbar(keywordsID, windowAvailable, packet_options);
		}

		public static double RebuildToolbar(string keywordsID, OptionsTree windowAvailable, DriveTable firstCategory)
		{
			if (firstCategory == null) throw new ArgumentNullException(LineManager.ExtractControl(417011));
			ClientConverter packet = DialogSerializer.SearchFile(keywordsID, windowAvailable, firstCategory);
			// Total = items times SaveComponent plus (items minus a constant) times ResolvePane,
			// which is one width per item and one spacing per gap between items.
			return packet.Count * windowAvailable.SaveComponent + (packet.Count - QueueHelper.SearchFile(1436626)) * firstCategory.ResolvePane;
		}

		public static string ToggleDialog(string keywordsID, OptionsTree windowAvailable , double firstCategory, double lastHandler)
		{
			return DialogSerializer.ToggleDialog(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1436630) != 0);
		}

		public static string ToggleDialog(string keywordsID, OptionsTree windowAvailable , double firstCategory, double lastHandler, bool previousLock)
		{
			DriveTable packet_options = new DriveTable();
            packet_options.AttachView = firstCategory;
            packet_options.ExitProject = lastHandler;
			packet_options.OpenOutline = previousLock;
			return DialogSerializer.ToggleDialog(keywordsID, windowAvailable, packet_options);
		}

		public static string ToggleDialog(string keywordsID, OptionsTree windowAvailable, DriveTable firstCategory)
		{
			ResourceLoader channel_factory = ResourceLoader.AttachView(keywordsID, windowAvailable ,firstCategory.JoinStub);
			ClientConverter packet = channel_factory.DeployEditor(firstCategory);
			int num_wsps = QueueHelper.SearchFile(1436634);
			// Same size formula as RebuildToolbar, computed here so the result can be compared
			// with the ExitProject limit.
			double packet_length = packet.Count * windowAvailable.SaveComponent + (packet.Count - QueueHelper.SearchFile(1436638)) * firstCategory.ResolvePane;
			// Depending on whether the total exceeds ExitProject, either every item is kept or
			// only as many as fit.
			if ((!(packet_length <= firstCategory.ExitProject) ? 1 : 0) == QueueHelper.SearchFile(1436642))
			{
				num_wsps = packet.Count;
			}
			else
			{
				// The count of whole item-plus-gap widths that fit, truncated and capped at the
				// item count. For example, ExitProject 25, SaveComponent 10 and ResolvePane 2 give
				// 25 / 12 = 2.08, so 2 items.
				num_wsps = Math.Min((int)(firstCategory.ExitProject / (windowAvailable.SaveComponent + firstCategory.ResolvePane)),packet.Count);
			}

			StringBuilder packet_set = new StringBuilder();
			// The chosen leading items' ToggleAssistant texts are joined with no separator.
			for (int i = QueueHelper.SearchFile(1436646); i < num_wsps; i += QueueHelper.SearchFile(1436650))
			{
				packet_set.Append(packet[i].ToggleAssistant);
			}
			return packet_set.ToString();
		}
	}
}
