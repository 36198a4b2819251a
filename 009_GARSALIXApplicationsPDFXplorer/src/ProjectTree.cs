/*
 * Base for descriptors that turn an image of category indices into packed descriptor values. The
 * constructor takes the width, the height and the first byte plane of the image. At each sample
 * point set up on nextUrl, GenerateRegistry averages a weighted window of categories through the
 * lookup table categoryCount. Subclasses supply pixel access by overriding SearchLine and
 * SelectResource.
 */
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Defines the fields and methods that are common for all descriptors that read category indices from an image.
	/// </summary>
	public class ProjectTree : ProjectStack
	{
        protected byte[] uriSet;
        protected int urlCollection;
        protected int urlLength;
        protected byte[] categoryCount;
        /// <summary>
        /// Shift that divides each product of two weights back down by 256.
        /// </summary>
        protected int firstPropStore = 8;

		internal ProjectTree(DriveLayout keywordsID, PaneInvoker windowAvailable, ProcessEventArgs firstCategory, byte[] lastHandler, byte previousLock):base(keywordsID, windowAvailable, firstCategory, previousLock)
		{
            logCount = 3; // used for building the descriptor array
            // Holds four bytes per category: the entries for category c sit at c*4 to c*4+3.
            categoryCount = lastHandler;

            urlCollection = keywordsID.IncreaseForm;
			urlLength = keywordsID.SaveComponent;
            uriSet = ((ToolboxDesigner)keywordsID.GenerateRegistry).GenerateView[0];
		}

		/// <summary>
		/// Overloaded method, has to be rewritten if needed.</summary>
		/// <param name="keywordsID">Column of current cell.</param>
		/// <param name="windowAvailable">Row of current cell.</param>
		internal virtual int SearchLine(int keywordsID, int windowAvailable)
		{
			return 0;
		}
		internal virtual void SelectResource(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock)
		{
		}

		/// <summary>
		/// Performs the actual descriptor calculation.
		/// </summary>
		internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);
			int[] data = new int[8];

			int segmentSize = (int)cancelAvailable.ToggleBitmap;
			// Window size in the same 8-fractional-bit units as the weight indices w and counter,
			// which stop once they reach it.
			int downSegment = segmentSize << 8; // size of segment in the histogram field
			int downX = segmentSize * windowMap >> 1;
			int downY = segmentSize * rootReason >> 1;
			short[] weightArray = cancelAvailable.IncreaseXmlFile;

			// The loop body runs at least once, even when previousLock is zero or less.
			do
			{
				int nextLock = 0;
                int next = 0;

                nextUrl.LoadOutline(ref nextLock, ref next);
                nextLock += rootVariable - downX;
                next += versionMap - downY;

                data[0] = data[1] = data[2] = data[3] = 0;

                #region average and variance
                int row = next >> 8; // /256
                // The fractional part of the position shifts where the weight index starts: with a
                // fraction of 64 and a lineID of 128, w starts at (192*128) >> 8 = 96.
                int w = ( 256 - (next & 0xFF))*lineID >> 8;
                int counterWeight = 0;
                int col = nextLock >> 8; // /256
                int v = ( 256 - (nextLock & 0xFF))*wrapperInitialized >> 8;
                int counter=v;
                // Rows are read flipped, so row 0 maps to the stored row urlLength - 1.
                int categoryId = SearchLine(col, urlLength - row - 1);
                int tmpCol = col;
                int tmpRow = row;
                int colWeight;
                while (true)
                {
                    colWeight = weightArray[w];
                    counter = v;
                    while (true)
                    {
                        // The combined weight is the product of the row and column weights,
                        // rounded by adding 128 before the shift.
                        int weight = (colWeight*weightArray[counter]+128)>>firstPropStore;
                        data[0] += categoryCount[categoryId*4+0]*weight;
                        data[1] += categoryCount[categoryId*4+1]*weight;
                        data[2] += categoryCount[categoryId*4+2]*weight;
                        data[3] += categoryCount[categoryId*4+3]*weight;
                        counterWeight+=weight;
                        counter+=wrapperInitialized; // Counter is redefined forthe next Segment

                        if (counter >= downSegment)
                        {
                            break;
                        }
                        tmpCol++;
                        categoryId = SearchLine(tmpCol, urlLength - tmpRow - 1);
                    }

                    w+=lineID;
                    if (w >= downSegment)
                    {
                        break;
                    }
                    tmpCol = col;
                    tmpRow++;
                    categoryId = SearchLine(tmpCol, urlLength - tmpRow - 1);
                }
                #endregion

                // Divides the weighted sums by the total weight to give averages.
                data[0] /= counterWeight;
                data[1] /= counterWeight;
                data[2] /= counterWeight;
                data[3] /= counterWeight;

                if (data[0]<0) data[0]=0;
                if (data[1]<0) data[1]=0;
                if (data[2]<0) data[2]=0;
                if (data[3]<0) data[3]=0;
                if (data[0]>63)
				{
					data[0]=63;
				}

				// Only the second channel is scaled, by nodeInitialized/256, before its clamp; the
				// other three are only clamped.
				data[1] = (data[1]*nodeInitialized+128) >> 8;
				if (data[1]>63)
				{
					data[1]=63;
				}
				if (data[2]>63)
				{
					data[2]=63;
				}
				if (data[3]>63)
				{
					data[3]=63;
				}

                // Each value is at most 63, so each one fills its own byte, with data[0] in the
                // top byte.
                keywordsID[windowAvailable] = 
                    (data[0]<<24)+
                    (data[1]<<16)+
                    (data[2]<<8)+
                    data[3];

                windowAvailable++;

                nextUrl = PaneInvoker.DeployEditor(nextUrl);
                previousLock--;
            } while (previousLock > 0);
			
		}
	}
}
