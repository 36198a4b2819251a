/*
 * Converts a string into a canonically composed form in three passes. First, each character is
 * expanded: characters 0xAC00 to 55203 are split arithmetically by DeleteToolbar, and others are
 * replaced through a table lookup when CleanProcess finds them. Next, TestPartition reorders runs
 * of non-zero class characters by the class that InsertDisk reads. Finally, the loop in
 * UncheckAspect merges each starter with later characters that are not blocked, using DetachQueue.
 * DetachQueue tries arithmetic composition first and then the StubManager tables. All state is
 * static and read-only.
 */
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class GroupFactory
	{
		private const int lastHandler   = 0xAC00;
	    private const int managerMap  = 0x1100; 
		private const int messageCount    = 0x1161;
		private const int managerPosition   = 0x11A7;
		private const int activeWindow  = 19;
		private const int urlDisposed   = 21; 
		private const int propStoreDisposed  = 28;
		/// <summary>
		/// Count of combinations for one first component, 21 * 28.
		/// </summary>
		private static readonly int previousAddress = urlDisposed * propStoreDisposed; // 588
		/// <summary>
		/// 19 * 588 = 11172 arithmetically decomposable codes, so valid offsets from 0xAC00 are 0
		/// to 11171.
		/// </summary>
		private static readonly int variableID = activeWindow * previousAddress;

		
		internal static string UncheckAspect(string lastHandler)
		{
			StringBuilder managerReference = new StringBuilder();

			int i = 0;
			while (i < lastHandler.Length)
			{
				char codeDump = lastHandler[i];

				// Codes 55204 to 55215 pass this test, but DeleteToolbar returns them unchanged
				// because their offset is at least variableID.
				if (codeDump >= GroupFactory.lastHandler && codeDump <= 55215)
				{
					managerReference.Append(DeleteToolbar(codeDump));
				}
				else
				{
					// -1 means there is no table entry, so the character is kept as is.
					int targetLookup = CleanProcess(codeDump);
					if (targetLookup == -1)
						managerReference.Append(codeDump);
					else
						managerReference.Append(AspectInvoker.lastHandler[targetLookup]);
				}
				++i;
			}

			TestPartition(managerReference);

			// propValue holds the class of the last character kept since the starter, and
			// codeLength holds the index of the current starter (class 0).
			int propValue = 0;
			int codeLength = 0;

			for (int k = 0; k < managerReference.Length; ++k)
			{
				int hashElement = InsertDisk(managerReference[k]);
				// A character can merge with the starter only if nothing between them has class 0
				// or the same class as it.
				if (k > 0 && (propValue == 0 || propValue != hashElement)) 
				{
					char seriesInstanceUid = managerReference[codeLength];
					char authorService = managerReference[k];

					int iterationCount = DetachQueue(seriesInstanceUid, authorService);
					if (iterationCount != -1)
					{
						managerReference[codeLength] = (char)iterationCount;
						managerReference.Remove(k, 1);
						// The merged character is removed, so k steps back and the same index is
						// examined again on the next iteration.
						--k;
						// If the removed character sat right after the starter, nothing
						// intervenes, so the blocking class resets to 0.
						if (k == codeLength) 
						{
							propValue = 0;
							continue;
						}
						propValue = InsertDisk(managerReference[k - 1]);
						continue;
					}
				}
				if (hashElement == 0)
					codeLength = k;
				propValue = hashElement;
			}
			return managerReference.ToString();
		}

		private static int CleanProcess(char lastHandler)
		{
			// BINARY SEARCH
			int command = 0;
			// OutlineSite.lastHandler holds sorted pairs of key and value; the search runs over
			// pair indices in the range command to numHandle, and stops when the midpoint no
			// longer moves.
			int numHandle = OutlineSite.lastHandler.Length / 2;

			while (true)
			{
				int manager = (command + numHandle) / 2;
				int deviceId = OutlineSite.lastHandler[manager * 2];
				if (lastHandler == deviceId)
				{
					return OutlineSite.lastHandler[manager * 2 + 1];
				}
				if (manager == command)
					return -1;

				if (lastHandler > deviceId)
					command = manager;
				else
					numHandle = manager;
			}
		}

		private static int InsertDisk(char lastHandler)
		{
			int codeLength = lastHandler >> 8;
			int newItem = lastHandler & 0xff;
			// This is a two-level table: the high byte picks a page, and a page index of -1 means
			// every code on that page has class 0.
			int keepZone = SymbolDictionary.managerMap[codeLength];
			if (keepZone > -1)
			{
				return SymbolDictionary.lastHandler[keepZone, newItem];
			}					
			return 0;
		}

		private static void TestPartition(StringBuilder lastHandler)
		{
			bool deviceList = false;
			while (!deviceList) 
			{
				deviceList = true;
				int exampleMethod = 0;
				if (lastHandler.Length > 0)
				{
					exampleMethod = InsertDisk(lastHandler[0]);
				}
				// When a lower non-zero class follows a higher one, that character is bubbled back
				// past every higher-class predecessor; the whole pass repeats until no swap
				// happens.
				for (int i = 0; i < lastHandler.Length - 1; ++i) 
				{
					int elementType = InsertDisk(lastHandler[i + 1]);
					if (elementType != 0 && exampleMethod > elementType) 
					{
						for (int k = i + 1; k > 0; --k) 
						{
							if (InsertDisk(lastHandler[k - 1]) <= elementType)
								break;

							char argument = lastHandler[k];
							lastHandler[k] = lastHandler[k - 1];
							lastHandler[k - 1] = argument;

							deviceList = false;
						}
						// The higher-class character now sits at i + 1, so its class becomes the
						// previous class for the next comparison.
						elementType = exampleMethod; 
					}
					exampleMethod = elementType;
				}
			}
		}

		private static int HideReference(char lastHandler)
		{
			if (lastHandler >> 8 >= StubManager.propStoreDisposed.Length)
				return -1;
			int methodCounts = StubManager.propStoreDisposed[lastHandler >> 8];
			if (methodCounts == -1)
				return -1;
			return StubManager.previousAddress[methodCounts, lastHandler & 0xFF];
		}

		private static int DetachQueue(char lastHandler, char managerMap)
		{
			int messageParameters = OrderNetwork(lastHandler, managerMap);
			if (messageParameters != -1)
				return messageParameters;

			int command1 = HideReference(lastHandler);
			// Codes in this index band have exactly one possible second character, stored with its
			// result.
			if (command1 >= StubManager.activeWindow && command1 < StubManager.urlDisposed)
			{
				return managerMap == StubManager.managerMap[command1 - StubManager.activeWindow, 0] ? StubManager.managerMap[command1 - StubManager.activeWindow, 1] : -1;
			}

			int command2 = HideReference(managerMap);
			if (command2 >= StubManager.urlDisposed)
			{
				return lastHandler == StubManager.messageCount[command2 - StubManager.urlDisposed, 0] ? StubManager.messageCount[command2 - StubManager.urlDisposed, 1] : -1;
			}

			// In the general case, the first index selects a row and the second index picks a
			// column; 0 means no composite.
			if (command1 >= 0 && command1 < StubManager.managerPosition && command2 >= StubManager.managerPosition && command2 < StubManager.activeWindow)
			{
				char[] classMethod = StubManager.lastHandler[command1];

				if (command2 - StubManager.managerPosition < classMethod.Length)
				{
					char commandCode = classMethod[command2 - StubManager.managerPosition];
					return commandCode == 0 ? -1 : commandCode;
				}
			}
			return -1;
		}

		private static string DeleteToolbar(char lastHandler)
		{
			// Example: offset 600 gives 0x1101, then 0x1161 + 12/28 = 0x1161, then 0x11A7 + 12.
			// The third character is omitted when the remainder is 0.
			int initializer = lastHandler - GroupFactory.lastHandler;
			if (initializer < 0 || initializer >= variableID)
				return lastHandler.ToString();

			StringBuilder value = new StringBuilder();

			int subList = GroupFactory.managerMap + initializer / previousAddress;
			int value1 = GroupFactory.messageCount + (initializer % previousAddress) / propStoreDisposed;
			int value2 = GroupFactory.managerPosition + initializer % propStoreDisposed;

			value.Append((char)subList);
			value.Append((char)value1);
			if (value2 != GroupFactory.managerPosition)
			{
				value.Append((char)value2);
			}
			return value.ToString();
		}

		private static int OrderNetwork(char lastHandler, char managerMap)
		{
			int sdkVersion = lastHandler - GroupFactory.managerMap;
			int equalValue;
			if (0 <= sdkVersion && sdkVersion < activeWindow)
			{
				// Example: 0x1101 and 0x1161 give 0xAC00 + (1 * 21 + 0) * 28 = 0xAC00 + 588.
				equalValue = managerMap - messageCount;
				if (0 <= equalValue && equalValue < urlDisposed)
				{
					return GroupFactory.lastHandler + (sdkVersion * urlDisposed + equalValue) * propStoreDisposed;
				}
			}

			int implementation = lastHandler - GroupFactory.lastHandler;
			// Only offsets that are multiples of 28 (no third component yet) accept a third
			// character; for example, 0xAC00 + 588 plus 0x11B3 gives 0xAC00 + 600.
			if (0 <= implementation && implementation < variableID && implementation % propStoreDisposed == 0)
			{
				int version = managerMap - managerPosition;
				if (0 <= version && version <= propStoreDisposed)
				{
					return (lastHandler + version);
				}
			}
			return -1;
		}

    }
}
