/*
 * Abstract DeploymentProvider that keeps raw bytes in keywordsID. The constructor clears
 * sessionCount and sets two inherited fields to looked-up values.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class Pane : DeploymentProvider
	{
		protected byte[] keywordsID;

		public Pane()
		{
			sessionCount = null;
			lastCategory = QueueHelper.ToggleAssistant(1274285);
			previousLog = QueueHelper.ToggleAssistant(1274293);
		}

		public byte[] HideWindow
		{
			get { return this.keywordsID; }
			set { this.keywordsID = value; }
		}

		/// <summary>
		/// Prefers bytes set through HideWindow. Otherwise it resolves bytes from sessionCount
		/// through StreamInfo.SortEmulator, and it returns null when neither is set.
		/// </summary>
		protected byte[] AttachDirectory()
		{
			if (keywordsID != null)
				return keywordsID;
			if (sessionCount != null)
				return StreamInfo.SortEmulator.ResolvePane(sessionCount);
			return null;
		}

		protected internal override bool ProcessActivity(string text)
		{
			return false;
		}
	}
}
