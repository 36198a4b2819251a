namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using System.IO;
	using System.Resources;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Graphics;
	#region Delegates
	
	/// <summary>
	/// Pane Loader
	/// </summary>
	/// <param name="sourceStream">Source Stream</param>
	/// <param name="saveContext">Save Context</param>
	/// <param name="objectNumber">Object Number</param>
	internal delegate void PaneLoader(Stream sourceStream, SolutionDesigner saveContext, long objectNumber);
	#endregion
	#region Enumerators

	/// <summary>
	/// Menu Item Manager
	/// </summary>
	internal enum MenuItemManager
	{
		pathDisposed = 0,

		dataHeader = 1,

		uriHeader = 2,

		fontEnabled = 3,

		childWrapper = 4
	}

	/// <summary>
	/// Menu Item
	/// </summary>
	internal enum MenuItemSerializer
	{
		pathDisposed = 0,

		dataHeader = 1,

		uriHeader = 2,

		fontEnabled = 3,

		childWrapper = 4,

		variableHeader = 5
	}

	/// <summary>
	/// Memory Settings
	/// </summary>
	internal enum MemorySettings
	{
		pathDisposed = 0,

		dataHeader = 1
	}

	/// <summary>
	/// Options Tree
	/// </summary>
	internal enum OptionsTree
	{
		pathDisposed = 0,

		dataHeader = 1,

		uriHeader = 2
	}

	/// <summary>
	/// Tree Node
	/// </summary>
	internal static class TreeNodeDictionary
	{
		/// <summary>
		/// pathDisposed and dataHeader are equal: 0xF and 15 are the same value.
		/// </summary>
		internal const int pathDisposed = 0xF;

		internal const int dataHeader = 15;

		internal const int uriHeader = 0;

		internal const int fontEnabled = 1;

		internal const int childWrapper = 2;

		internal const int variableHeader = -2;

		internal const int firstColor = -3;

		internal const int syncObjectEnabled = -5;

		/// <summary>
		/// 0x4000 and 0x400 are separate bits, so they can be combined without overlap.
		/// </summary>
		internal const int nextTimer = 0x4000;

		internal const int nameHeader = 0x400;
	}

	/// <summary>
	/// Xml File
	/// </summary>
	internal enum XmlFileLoader
	{
		pathDisposed = 0,

		dataHeader = 1,

		uriHeader = 2,

		fontEnabled = 3,

		childWrapper = 4
	}

	/// <summary>
	/// Plugin Collection Interface
	/// </summary>
	internal interface PackageList : PluginCollection
	{
		int ClearConnection{get;}

		int ShowAddin{get;}

		/// <summary>
		/// Views a Menu Item
		/// </summary>
		SelectionAttribute ViewMenuItem(int col, int row);

		/// <summary>
		/// Builds a Solution
		/// </summary>
		NetworkSet BatchBuildSolution(int col, int row, int depth, SelectionAttribute settings, NetworkSet addin);
			
		/// <summary>
		/// Builds a Toolbox
		/// </summary>
		NetworkSet BatchBuildToolbox(int col, int row, int depth, SelectionAttribute settings, NetworkSet addin);
	}
	#endregion
}
