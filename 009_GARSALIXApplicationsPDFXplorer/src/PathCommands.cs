namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Tests on the path commands that vertex sources give (ImageAttribute, QueueAttribute,
	/// PathGeneratorAdaptor). The command values are the ones ImageAttribute stores for a move, a line,
	/// a close and the end of the points (hidden numbers, read through the same lookups).
	/// </summary>
	internal static class PathCommands
	{
		internal static int Stop { get { return QueueHelper.SearchFile(89493); } }

		internal static int MoveTo { get { return QueueHelper.SearchFile(89525); } }

		internal static int LineTo { get { return QueueHelper.SearchFile(89529); } }

		internal static int Close { get { return QueueHelper.SearchFile(89593); } }

		/// <summary>The end of the path.</summary>
		internal static bool ExitProject(int command)
		{
			return command == Stop;
		}

		/// <summary>A move that starts a subpath.</summary>
		internal static bool CheckBookmark(int command)
		{
			return command == MoveTo;
		}

		/// <summary>Any point (a move or a line, with whatever flags a curve adds).</summary>
		internal static bool ListActivity(int command)
		{
			return !ExitProject(command) && !SortEmulator(command);
		}

		/// <summary>The close of a subpath.</summary>
		internal static bool SortEmulator(int command)
		{
			return command == Close;
		}
	}
}
