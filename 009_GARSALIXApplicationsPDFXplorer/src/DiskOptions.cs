using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Optional-content item that a page's resources name: a group (StubInvoker) or a membership
	/// of groups (OutlineSettings), held with its dictionary. Written from the callers in
	/// CoordinateOperator, RegistryType, PartitionType, PluginInvoker, FileLayout and ControlLoader.
	/// </summary>
	public abstract class DiskOptions
	{
		private readonly PdfDictionary dictionary;

		protected DiskOptions(PdfDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		/// <summary>The item's dictionary.</summary>
		internal PdfDictionary RebuildToolbar { get { return this.dictionary; } }
	}

	/// <summary>An optional-content group.</summary>
	public class StubInvoker : DiskOptions
	{
		internal StubInvoker(PdfDictionary dictionary) : base(dictionary)
		{
		}

		/// <summary>The group's state, set from the configuration arrays that list it.</summary>
		internal ControlService DeleteDomain { get; set; }

		/// <summary>Set when the configuration's locked array lists the group.</summary>
		internal bool DeployEditor { get; set; }
	}

	/// <summary>A membership: the groups it names.</summary>
	public class OutlineSettings : DiskOptions
	{
		private readonly List<StubInvoker> groups = new List<StubInvoker>();

		internal OutlineSettings(PdfDictionary dictionary) : base(dictionary)
		{
		}

		internal List<StubInvoker> ToggleDialog { get { return this.groups; } }
	}

	/// <summary>
	/// A page's optional-content items. The flag is switched by ControlLoader around the
	/// replacement of an item by the document's shared copy.
	/// </summary>
	public class TreeNodeEditor : Collection<DiskOptions>
	{
		internal TreeNodeEditor(bool flag)
		{
			this.RebuildToolbar = flag;
		}

		internal bool RebuildToolbar { get; set; }

		/// <summary>
		/// The item whose dictionary the page's resource names list under the name (the names
		/// CoordinateOperator.NavigateStub gives), or null. FileLayout.DisableAddin looks up by it.
		/// </summary>
		internal DiskOptions this[PdfDictionary names, string name]
		{
			get
			{
				object dictionary = names == null ? null : names[name];
				foreach (DiskOptions item in this)
				{
					if (dictionary != null && (object)item.RebuildToolbar == dictionary)
						return item;
				}
				return null;
			}
		}
	}
	/// <summary>
	/// The document's optional-content properties (ClientSerializer.TestCondition): their
	/// dictionary and the groups registered with the document. ControlLoader creates it on first
	/// use; the other files name it AssistantCollection (MemoryTable) and PcitureService
	/// (ClientSettings, where that name is the font-metrics class).
	/// </summary>
	public class AssistantCollection
	{
		private readonly PdfDictionary dictionary = new PdfDictionary();
		private readonly PDFOptionalContentGroupList groups = new PDFOptionalContentGroupList();

		internal PdfDictionary BuildFile { get { return this.dictionary; } }

		internal PDFOptionalContentGroupList DeleteDomain { get { return this.groups; } }
	}

	/// <summary>The groups of a document, found by their dictionary.</summary>
	public class PDFOptionalContentGroupList : Collection<StubInvoker>
	{
		/// <summary>The group held with the given dictionary, or null.</summary>
		internal StubInvoker GetOptionalContentGroupForCosObject(PdfDictionary dictionary)
		{
			foreach (StubInvoker group in this)
			{
				if (group.RebuildToolbar == dictionary)
				{
					return group;
				}
			}
			return null;
		}
	}
}
