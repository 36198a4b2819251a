using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of WindowInvoker (DockingPaneFieldAccess.cs): the text it encodes (PrintDevice), a start
	/// and a stop character, a name and the per-character table (nameInstance) that the subclass
	/// fills in EnableMemory, which the constructor runs. Its subclasses name a static class
	/// (FormScope) as their base, and no file holds it. Written from WindowInvoker.
	/// </summary>
	public abstract class CharacterTable
	{
		protected char generatorAvailable;
		protected char lineAvailable;
		protected string categorySet;
		internal Dictionary<char, EditorHelper> nameInstance = new Dictionary<char, EditorHelper>();

		protected CharacterTable()
		{
			EnableMemory();
		}

		public string PrintDevice { get; set; }

		protected abstract void EnableMemory();
	}
}
