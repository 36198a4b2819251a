/*
 * Samples a grid of cells, each logCount (4) bytes wide, by bilinear interpolation at each
 * position that nextUrl yields, and writes one packed int per position. The cells come from
 * GenerateView[0] of the ToolboxDesigner held in activePropStore.GenerateRegistry. Each position
 * is split into a whole cell and a 16-bit fraction. The four surrounding cells are weighted by
 * that fraction and summed, and the sums are scaled back to byte range and packed with
 * nodeInitialized as the top byte.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class Drive : ConditionStack
	{

		internal Drive(DriveLayout keywordsID, PaneInvoker windowAvailable, byte firstCategory)
			: base(keywordsID, windowAvailable, firstCategory)
		{
			logCount = 4;
		}

		internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			// Sets nextUrl up for previousLock steps from a start offset by pathCollection and
			// reasonList; because the loop is a do-while, a count of zero or less still writes one
			// element.
			nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);
			byte[] zero = (activePropStore.GenerateRegistry as ToolboxDesigner).GenerateView[0];
			int increaseForm = activePropStore.IncreaseForm;
			int saveComponent = activePropStore.SaveComponent;

			int[] windowStatus = new int[4];
			do
			{
				int m;
				int x = 0x8000;
				int y = 0x8000;
				nextUrl.LoadOutline(ref x, ref y);
				x -= rootVariable;
				y -= versionMap;
				int offsetX = x >> 16;
				int offsetY = y >> 16;
				windowStatus[0] = windowStatus[1] = windowStatus[2] = 0;
				// Once the whole parts are taken, only the low 16 bits stay as the fraction,
				// ranging from 0 to 0xFFFF.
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
				// Byte offset of the cell, in rows of increaseForm cells counted down from
				// SaveComponent - 2; e.g. SaveComponent 10, increaseForm 8, localY 0 and localX 3
				// give (8 * 8 + 3) * 4 = 268.
				m = ((activePropStore.SaveComponent - localY - 2) * increaseForm + localX) * logCount;
				// The weights for the four neighbours add up to 0x2000 once the low 19 bits of each
				// product are dropped, so an even blend gives each one a quarter.
				int offset = (int)((long)(0x10000 - x) * (0x10000 - y) >> 19);
				windowStatus[QueueHelper.SearchFile(86081)] += offset * zero[m];
				// The slot and the step for each channel come from QueueHelper.SearchFile, so
				// those values set which byte of the cell feeds which sum.
				m += QueueHelper.SearchFile(86085);
				windowStatus[QueueHelper.SearchFile(86089)] += offset * zero[m];
				m += QueueHelper.SearchFile(86093);
				windowStatus[QueueHelper.SearchFile(86097)] += offset * zero[m];
				localX = offsetX + 1;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				m = ((activePropStore.SaveComponent - localY - 2) * increaseForm + localX) * logCount;
				offset = (int)((long)x * (0x10000 - y) >> 19);
				windowStatus[QueueHelper.SearchFile(86129)] += offset * zero[m];
				m += QueueHelper.SearchFile(86133);
				windowStatus[QueueHelper.SearchFile(86137)] += offset * zero[m];
				m += QueueHelper.SearchFile(86141);
				windowStatus[QueueHelper.SearchFile(86145)] += offset * zero[m];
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
				m = ((activePropStore.SaveComponent - localY - 2) * increaseForm + localX) * logCount;
				offset = (int)((long)(0x10000 - x) * y >> 19);
				windowStatus[QueueHelper.SearchFile(86201)] += offset * zero[m];
				m += QueueHelper.SearchFile(86205);
				windowStatus[QueueHelper.SearchFile(86209)] += offset * zero[m];
				m += QueueHelper.SearchFile(86213);
				windowStatus[QueueHelper.SearchFile(86217)] += offset * zero[m];
				localX = offsetX + 1;
				if (localX < 0)
				{
					localX = 0;
				}
				if (localX >= increaseForm)
				{
					localX = increaseForm - 1;
				}
				m = ((activePropStore.SaveComponent - localY - 2) * increaseForm + localX) * logCount;
				offset = (int)((long)x * y >> 19);
				windowStatus[QueueHelper.SearchFile(86245)] += offset * zero[m];
				m += QueueHelper.SearchFile(86249);
				windowStatus[QueueHelper.SearchFile(86253)] += offset * zero[m];
				m += QueueHelper.SearchFile(86257);
				windowStatus[QueueHelper.SearchFile(86261)] += offset * zero[m];
				// Each sum is at most 255 * 0x2000, so shifting right by 13 brings it back to
				// 0..255; e.g. weights 0x1800 and 0x800 on bytes 100 and 200 give 1024000 >> 13 =
				// 125.
				keywordsID[windowAvailable] = (nodeInitialized << 24) + (windowStatus[2] >> 13 << 16) + (windowStatus[1] >> 13 << 8)
											 + (windowStatus[0] >> 13);
				windowAvailable++;
												 nextUrl = PaneInvoker.DeployEditor(nextUrl);
				previousLock--;
			} while (previousLock > 0);
		}
	}
}
