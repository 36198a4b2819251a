using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class AssemblyTree
	{
		/// <summary>The reset after the leading items were split off (ListActivity).</summary>
		private void ResolvePane()
		{
			throw new NotSupportedException("AssemblyTree.ResolvePane: the reset after a split is in no file.");
		}

		/// <summary>The number of laid-out lines that fit the given height, and the height left.</summary>
		internal int JoinStub(double available, out double remainder)
		{
			throw new NotSupportedException("AssemblyTree.JoinStub: the line fitting rule is in no file.");
		}
	}

	public partial class ConfigDesigner
	{
		/// <summary>Lays out this paragraph at the given width, adding its items.</summary>
		internal void EnableWindow(double width, ImageType items)
		{
			throw new NotSupportedException("ConfigDesigner.EnableWindow: the paragraph line breaking is in no file.");
		}
	}
}
