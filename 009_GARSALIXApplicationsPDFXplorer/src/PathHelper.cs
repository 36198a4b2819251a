/*
 * Maps integer codes to bytes through one shared table and classifies DatabaseHelper values. The
 * static constructor fills nodeInitialized through QueueHelper.BuildFile before either method can
 * run. FormatTextFile reads its results from that table. DisableOutline is independent of the
 * table and only compares values.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class PathHelper
	{
		private const int keywordsID = 4;
		private const int windowAvailable = 5;
		private const int firstCategory = 3;
		private const int lastHandler = 3;
		private const int previousLock = 1;
		private const int uriSet = 2;
		private const int urlCollection = 7;
		private const int urlLength = 0;
		private const int firstPropStore = 8;
		private const int linePosition = 0;
		private const int managerCache = 739;
		private const int activeWrapper = 904;
		private const int nextUrl = 998;
		private const int activePropStore = 1050;
		private const int rootVariable = 1098;
		private const int versionMap = 1146;
		private const int pathCollection = 1182;
		private const int reasonList = 1338;
		private const int logCount = 1355;
		/// <summary>
		/// Byte table shared by every FormatTextFile lookup; its length and contents come from
		/// QueueHelper.
		/// </summary>
		internal static byte[] nodeInitialized;
		public PathHelper()
		{
		}
		static PathHelper()
		{
			byte[] array = new byte[QueueHelper.SearchFile(1523500)];
			QueueHelper.BuildFile(array, 1523504);
			nodeInitialized = array;
		}
		/// <summary>
		/// Picks a block by the code's high bits. It then tests the code against one or more pairs
		/// of values through RegistryConverter.ToggleDialog, and the matching pair sets the offset
		/// into nodeInitialized. A code that matches no block or pair falls through to a single
		/// default.
		/// </summary>
		internal static int FormatTextFile(int keywordsID)
		{
			// The shift puts nearby codes in one group, so each code is tested only against its
			// own group's pairs.
			int group = keywordsID >> QueueHelper.SearchFile(1523240);
			if (group <= QueueHelper.SearchFile(1523244))
			{
				if (group == 0)
				{
					if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523264), QueueHelper.SearchFile(1523268)))
					{
						// Each branch subtracts one value from the code and adds another, so
						// separate ranges of codes read separate parts of the one table.
						return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523272)];
					}
				}
				else if (group == 1)
				{
					if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523276), QueueHelper.SearchFile(1523280)))
					{
						return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523284) + QueueHelper.SearchFile(1523288)];
					}
				}
				else if (group == 2)
				{
					if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523292), QueueHelper.SearchFile(1523296)))
					{
						return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523300) + QueueHelper.SearchFile(1523304)];
					}
				}
				else if (group == QueueHelper.SearchFile(1523248))
				{
					if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523308), QueueHelper.SearchFile(1523312)))
					{
						return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523316) + QueueHelper.SearchFile(1523320)];
					}
				}
			}
			else if (group == QueueHelper.SearchFile(1523252))
			{
				// This group has four separate pairs, tested in order; the first one that matches
				// decides the result.
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523324), QueueHelper.SearchFile(1523328)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523332) + QueueHelper.SearchFile(1523336)];
				}
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523340), QueueHelper.SearchFile(1523344)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523348) + QueueHelper.SearchFile(1523352)];
				}
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523356), QueueHelper.SearchFile(1523360)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523364) + QueueHelper.SearchFile(1523368)];
				}
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523372), QueueHelper.SearchFile(1523376)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523380) + QueueHelper.SearchFile(1523384)];
				}
			}
			else if (group == QueueHelper.SearchFile(1523256))
			{
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523388), QueueHelper.SearchFile(1523392)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523396) + QueueHelper.SearchFile(1523400)];
				}
			}
			else if (group == QueueHelper.SearchFile(1523260))
			{
				if (RegistryConverter.ToggleDialog(keywordsID, QueueHelper.SearchFile(1523404), QueueHelper.SearchFile(1523408)))
				{
					return nodeInitialized[keywordsID - QueueHelper.SearchFile(1523412) + QueueHelper.SearchFile(1523416)];
				}
			}
			// Default result for codes that no tested pair accepts.
			return QueueHelper.SearchFile(1523420);
		}
		/// <summary>
		/// Classifies a DatabaseHelper value with nested comparisons. The comparisons first narrow
		/// the value to a band and then test it against two or three exact values; the band only
		/// limits which exact values are compared.
		/// </summary>
		internal static bool DisableOutline(DatabaseHelper keywordsID)
		{
			int value = (int)keywordsID;
			bool match;
			if (value <= QueueHelper.SearchFile(1523424))
			{
				if (value <= QueueHelper.SearchFile(1523428))
				{
					match = value == QueueHelper.SearchFile(1523432) || value == QueueHelper.SearchFile(1523436) || value == QueueHelper.SearchFile(1523440);
				}
				else
				{
					match = value == QueueHelper.SearchFile(1523444) || value == QueueHelper.SearchFile(1523448) || value == QueueHelper.SearchFile(1523452);
				}
			}
			else if (value <= QueueHelper.SearchFile(1523456))
			{
				match = value == QueueHelper.SearchFile(1523460) || value == QueueHelper.SearchFile(1523464) || value == QueueHelper.SearchFile(1523468);
			}
			else if (value <= QueueHelper.SearchFile(1523472))
			{
				match = value == QueueHelper.SearchFile(1523476) || value == QueueHelper.SearchFile(1523480);
			}
			else
			{
				match = value == QueueHelper.SearchFile(1523484) || value == QueueHelper.SearchFile(1523488);
			}
			// Both outcomes are QueueHelper values turned into bool, so which bool a match yields
			// is set there.
			return match ? QueueHelper.SearchFile(1523492) != 0 : QueueHelper.SearchFile(1523496) != 0;
		}
	}
}
