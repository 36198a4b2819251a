/*
 * Mutable pair of doubles kept in internal fields, so code in the assembly can use them directly
 * as well as through SearchFile and RebuildToolbar.
 */
using System;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PartitionCollection
	{
		internal double keywordsID;

		internal double windowAvailable;

		/// <summary>
		/// The defaults come from looked-up constants, not from 0.
		/// </summary>
		public PartitionCollection()
		{
			keywordsID = QueueHelper.ToggleAssistant(1434646);
			windowAvailable = QueueHelper.ToggleAssistant(1434654);
		}

		public PartitionCollection(double path, double path_extent)
		{
			keywordsID = path;
			windowAvailable = path_extent;
		}

		/// <summary>
		/// The copy is independent of the source because both values are doubles.
		/// </summary>
		public PartitionCollection(PartitionCollection path)
		{
			if (path == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(415080));
			}
			
			keywordsID = path.keywordsID;
			windowAvailable = path.windowAvailable;
		}

		public double SearchFile
		{
			get
			{
				return keywordsID;
			}
			set
			{
				keywordsID = value;
			}
		}

		public double RebuildToolbar
		{
			get
			{
				return windowAvailable;
			}
			set
			{
				windowAvailable = value;
			}
		}

		/// <summary>
		/// Formats both values with the invariant culture so the output does not depend on the
		/// locale.
		/// </summary>
		public override string ToString()
		{
			CultureInfo rule_space = CultureInfo.InvariantCulture;
			string iconName = LineManager.ExtractControl(415007);
			
			object[] path = new object[QueueHelper.SearchFile(1434634)];
			
			path[QueueHelper.SearchFile(1434638)] = keywordsID;
			path[QueueHelper.SearchFile(1434642)] = windowAvailable;
			return string.Format(rule_space, iconName, path);
		}
	}
}
