using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The handlers Node builds for the subtable kinds 0 to 6 and 8 of its NetworkQueue (kind 7 is
	/// DatabaseCollection's). They are nested here because the names Node uses stand for other
	/// classes elsewhere in 009 (AspectFactory is a number array there). Each keeps its subtable;
	/// the positioning step itself is in no file, so asking one throws.
	/// </summary>
	internal partial class Node
	{
		private abstract class Positioning : StoreManager
		{
			public override bool ToggleDialog(DiskSite keywordsID)
			{
				throw new NotSupportedException(GetType().Name + ": the positioning step of this subtable kind is in no file.");
			}
		}

		private sealed class AspectFactory : Positioning
		{
			internal readonly DomainContext Subtable;
			internal AspectFactory(DomainContext keywordsID) { Subtable = keywordsID; }
		}

		private sealed class SymbolCollection : Positioning
		{
			internal readonly NodeManager Subtable;
			internal SymbolCollection(NodeManager keywordsID) { Subtable = keywordsID; }
		}

		private sealed class MethodType : Positioning
		{
			internal readonly ImageSerializer Subtable;
			internal MethodType(ImageSerializer keywordsID) { Subtable = keywordsID; }
		}

		private sealed class EmulatorTree : Positioning
		{
			internal readonly StreamService Subtable;
			internal EmulatorTree(StreamService keywordsID) { Subtable = keywordsID; }
		}

		private sealed class DriveEventArgs : Positioning
		{
			internal readonly DomainType Subtable;
			internal DriveEventArgs(DomainType keywordsID) { Subtable = keywordsID; }
		}

		private sealed class EmulatorScope : Positioning
		{
			internal readonly ConfigEventArgs Subtable;
			internal EmulatorScope(ConfigEventArgs keywordsID) { Subtable = keywordsID; }
		}

		/// <summary>Kind 8: built from a fixed looked-up string, not from its entry.</summary>
		private sealed class OutlineTree : Positioning
		{
			internal readonly string Name;
			internal OutlineTree(string keywordsID) { Name = keywordsID; }
		}
	}
}
