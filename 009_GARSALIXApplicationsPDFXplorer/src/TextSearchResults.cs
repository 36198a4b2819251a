using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One hit of a text search (ImageLayout.ResolvePane): the searched text and the page parts
	/// that hold its words.
	/// </summary>
	public class TextSearchHit
	{
		private string text;
		private XmlFileContext pages;

		internal TextSearchHit(string text)
		{
			this.text = text;
		}

		public string SearchFile
		{
			get { return text; }
		}

		public XmlFileContext RebuildToolbar
		{
			get { return pages; }
			internal set { pages = value; }
		}

		/// <summary>
		/// Box around all page parts of the hit; null when none has corners.
		/// </summary>
		public IconCollection ToggleDialog
		{
			get
			{
				IconCollection box = null;
				if (pages != null)
				{
					foreach (DiskDesigner page in pages)
					{
						IconCollection part = page.BatchBuildToolbar;
						if (part == null) continue;
						if (box == null) box = new IconCollection(part);
						else box.LoadOutline(part);
					}
				}
				return box;
			}
		}
	}

	/// <summary>
	/// The hits of a text search (ImageLayout.ResolvePane).
	/// </summary>
	public sealed class TextSearchHits : ReadOnlyCollection<TextSearchHit>
	{
		internal TextSearchHits(IList<TextSearchHit> hits) : base(hits)
		{
		}
	}

	/// <summary>
	/// The paragraphs (ImageLayout.AttachView) or the words (ImageLayout.ExitProject) of a page's text.
	/// </summary>
	public sealed class PartitionTable : ReadOnlyCollection<ToolbarEditor>
	{
		internal PartitionTable(IList<ToolbarEditor> paragraphs) : base(paragraphs)
		{
		}
	}
}
