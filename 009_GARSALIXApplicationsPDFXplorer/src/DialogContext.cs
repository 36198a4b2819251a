/*
 * Wraps a QueueDictionary as the payload of a content-stream operator, optionally linked to an
 * owning GroupTree that is exposed read-only as BuildTreeNode. InsertPath has the dictionary write
 * its own bytes through CleanRegistry and then writes the operator's mapped string.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DialogContext : ToolbarSet
	{
		private QueueDictionary dictionary;

		private GroupTree tree;

		public QueueDictionary BatchBuildClient
		{
			get
			{
				return dictionary;
			}
			set
			{
				dictionary = value;
			}
		}

		public GroupTree BuildTreeNode => tree;

		public DialogContext()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429587))
		{
		}

		/// <summary>
		/// Public callers cannot supply an owner, so the owner is left null here.
		/// </summary>
		public DialogContext(QueueDictionary value)
			: this(value, null)
		{
			dictionary = value;
		}

		internal DialogContext(QueueDictionary value, GroupTree owner)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429591))
		{
			dictionary = value;
			tree = owner;
		}

		internal override void InsertPath(Stream stream)
		{
			// With no dictionary nothing is written at all, not even the operator string.
			if (dictionary != null)
			{
				// The ready FindAssembly bytes are used when present; only when they are null are
				// bytes derived from CopyComponent through MethodLayout.DetachSolution.
				byte[] data = (dictionary.FindAssembly != null) ? dictionary.FindAssembly : MethodLayout.DetachSolution(dictionary.CopyComponent);
				dictionary.CleanRegistry(stream, data);
				base.InsertPath(stream);
			}
		}
	}
}
