namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The page view that FileService (the content panel) talks back to: it marks the box of the item
	/// picked in the item tree and shows the overlay of the node picked in the object tree. Both hosts
	/// of a FileService register themselves through FileService.SortEmulator: CommandDictionary and
	/// StubStack (whose own call-backs are SearchAssistant and PublishAddin).
	/// </summary>
	internal interface IContentViewHost
	{
		void JoinTextFile(IconCollection box);

		void FindDialog(ProjectManager overlay);
	}

	public partial class CommandDictionary : IContentViewHost
	{
		void IContentViewHost.JoinTextFile(IconCollection box) { JoinTextFile(box); }

		void IContentViewHost.FindDialog(ProjectManager overlay) { FindDialog(overlay); }
	}

	public partial class StubStack : IContentViewHost
	{
		void IContentViewHost.JoinTextFile(IconCollection box)
		{
			SearchAssistant(box == null ? null : new WindowSettings(box.ToggleDialog, box.ToggleAssistant, box.BuildFile, box.DeleteDomain));
		}

		void IContentViewHost.FindDialog(ProjectManager overlay) { PublishAddin(overlay); }
	}
}
