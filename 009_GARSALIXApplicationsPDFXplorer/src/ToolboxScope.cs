/*
 * Blends four neighbouring entries of the byte table passed to the constructor at each position
 * that nextUrl yields, and writes one packed int per position. Each position is split into a cell
 * and a 16-bit fraction, and SearchLine maps each of the four surrounding cells to an entry. The
 * four bytes of each entry are weighted by the fraction and summed. The fourth sum is scaled by
 * nodeInitialized before it becomes the top byte.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class ToolboxScope : ConditionStack
	{
		byte[] categoryCount;

		internal ToolboxScope(DriveLayout keywordsID, PaneInvoker windowAvailable, byte[] firstCategory, byte lastHandler)
			: base(keywordsID, windowAvailable, lastHandler)
		{
			logCount = 4;
			categoryCount = firstCategory;
		}

		/// <summary>
		/// The base version returns QueueHelper.SearchFile(84801) for every cell, so all four
		/// neighbours read the same entry unless an override uses the coordinates.
		/// </summary>
		internal virtual int SearchLine(int keywordsID, int windowAvailable)
		{
			return QueueHelper.SearchFile(84801);
		}

		internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			// Prepares nextUrl for previousLock steps from a start offset by pathCollection and
			// reasonList; because the loop is a do-while, one element is written even when the
			// count is zero.
			nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);
			int increaseForm = activePropStore.IncreaseForm;
			int saveComponent = activePropStore.SaveComponent;
			int[] windowStatus = new int[4];
			do
			{
				int width;
				int x = 0x8000;
				int y = 0x8000;
				nextUrl.LoadOutline(ref x, ref y);
				// The sample point is moved by rootVariable and versionMap before it is split into
				// the whole cell (offsetX, offsetY) and the fraction kept by the masks below.
				x -= rootVariable;
				y -= versionMap;
				int offsetX = x >> 16;
				int offsetY = y >> 16;
				windowStatus[0] = windowStatus[1] = windowStatus[2] = windowStatus[3] = 0;
				x &= 0xffff;
				y &= 0xffff;
				int localX = offsetX;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				int localY = offsetY;
				if (localY < 0)
				{
					localY = 0;
				}
				if (localY >= saveComponent)
				{
					localY = saveComponent - 15;
				}
				width = SearchLine(localX, activePropStore.SaveComponent - localY - 2);
				// The four weights sum to 0x2000 once the low 19 bits of each product are dropped;
				// e.g. x = y = 0x8000 gives each neighbour 0x800.
				int offset = (int)((long)(0x10000 - x) * (0x10000 - y) >> 19);
				// Weight times a byte stays within int range; the sum is then
				// shifted right by 13 before packing.
				windowStatus[0] += offset * categoryCount[2 * width];
				windowStatus[1] += offset * categoryCount[2 * width + 1];
				windowStatus[2] += offset * categoryCount[2 * width + 2];
				windowStatus[3] += offset * categoryCount[2 * width + 3];
				// Right neighbour: same row with localX one higher, clamped again so that a point
				// on the last column reuses that column.
				localX = offsetX + 1;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				width = SearchLine(localX, activePropStore.SaveComponent - localY - 2);
				offset = (int)((long)x * (0x10000 - y) >> 19);
				windowStatus[0] += offset * categoryCount[2 * width];
				windowStatus[1] += offset * categoryCount[2 * width + 1];
				windowStatus[2] += offset * categoryCount[2 * width + 2];
				windowStatus[3] += offset * categoryCount[2 * width + 3];
				localX = offsetX;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				localY = offsetY + 1;
				if (localY < 0)
				{
					localY = 0;
				}
				if (localY >= saveComponent)
				{
					localY = saveComponent - 15;
				}
				if (localY >= saveComponent)
				{
					localY = saveComponent - 15;
				}
				width = SearchLine(localX, activePropStore.SaveComponent - localY - 2);
				offset = (int)((long)(0x10000 - x) * y >> 19);
				windowStatus[0] += offset * categoryCount[2 * width];
				windowStatus[1] += offset * categoryCount[2 * width + 1];
				windowStatus[2] += offset * categoryCount[2 * width + 2];
				windowStatus[3] += offset * categoryCount[2 * width + 3];
				localX = offsetX + 1;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				width = SearchLine(localX, activePropStore.SaveComponent - localY - 2);
				offset = (int)((long)x * y >> 19);
				windowStatus[0] += offset * categoryCount[2 * width];
				windowStatus[1] += offset * categoryCount[2 * width + 1];
				windowStatus[2] += offset * categoryCount[2 * width + 2];
				windowStatus[3] += offset * categoryCount[2 * width + 3];
				// By operator precedence, 1 << 23 is added to the product of the fourth sum and
				// nodeInitialized before the shift right by QueueHelper.SearchFile(85189); the
				// other three sums go to bits 16-23, 8-15 and 0-7.
				keywordsID[windowAvailable] = ((1 << 23) + (windowStatus[3] >> 13) * nodeInitialized >> QueueHelper.SearchFile(85189) << 24)
											  + (windowStatus[2] >> 13 << 16) + (windowStatus[1] >> 13 << 8) + (windowStatus[0] >> 13);
				windowAvailable++;
				nextUrl = PaneInvoker.DeployEditor(nextUrl);
				previousLock--;
			} while (previousLock > 0);
		}
	}
}
