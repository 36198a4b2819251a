/*
 * Decodes category indices from an image whose pixels are packed at 1, 2, 4 or 8 bits. The base
 * constructor has already set the pixel bytes, width and height by the time this constructor
 * computes the mask, the entries per byte and the row stride. SearchLine reads one pixel and
 * SelectResource reads a clamped block, and both use the same byte-and-shift arithmetic.
 */
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Reads category indices from a packed image that holds 1, 2, 4 or 8 bits per pixel,
	/// i.e. for 2Bit one byte holds 4 entries.
	/// </summary>
	internal class PageQueue : ProjectTree
	{
		private int keywordsID;
		private int windowAvailable;
		private int firstCategory;
		private int firstValues;

		internal PageQueue(DriveLayout keywordsID, PaneInvoker windowAvailable, ProcessEventArgs firstCategory, byte[] lastHandler, byte previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock)
		{
            logCount = 3; // color descriptor defined
            firstValues = keywordsID.ExitDevice;
            // Entries per byte, for example 4 when each pixel takes 2 bits.
            this.windowAvailable = 8 / firstValues; // entries per byte
			switch(firstValues) // defines the masks used in the eval-function
			{
                // The stride rounds up so that a partly filled last byte still belongs to its row:
                // 1 bit per pixel and a width of 10 give (10+7)/8 = 2 bytes.
                case 1: this.keywordsID = 0x1; this.firstCategory = (urlCollection + 7) / 8;break;
                case 2: this.keywordsID = 0x3; this.firstCategory = (urlCollection + 3) / 4;break;
                case 4: this.keywordsID = 0xF; this.firstCategory = (urlCollection + 1) / 2;break;
                // In the 8-bit case one byte holds one entry, so the stride equals the width
                // in pixels.
                default: this.keywordsID = 0xFF; this.firstCategory = urlCollection; break;
			}
		}

		internal override int SearchLine(int keywordsID, int windowAvailable)
		{
			if (keywordsID < 0) 
			{
				keywordsID = 0;
			}
			if (keywordsID >= urlCollection)
			{
				keywordsID = urlCollection-1;
			}
			if (windowAvailable < 0) 
			{
				windowAvailable = 0;
			}
			if (windowAvailable >= urlLength)
			{
				windowAvailable = urlLength-1;
			}

			#region Direkt
			// Pixels are packed from the high bits down. For 2 bits and x = 5, the byte is at
			// row*stride + 1, the slot is 1, bitPosition is (4-1-1)*2 = 4, and the result is (byte
			// >> 4) & 0x3.
			int register = windowAvailable*firstCategory + keywordsID/this.windowAvailable;
			int lockCollection = keywordsID % this.windowAvailable;
			int bitPosition = (this.windowAvailable-1-lockCollection)*firstValues;
			return (uriSet[register]>>(bitPosition)) & this.keywordsID;
			#endregion
		}

		/// <summary>
		/// Copies a block firstCategory wide and lastHandler high, starting at column keywordsID
		/// and row windowAvailable, into previousLock row by row, with positions clamped so that
		/// edge pixels repeat; the parameter firstCategory hides the stride field.
		/// </summary>
		internal override void SelectResource(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock)
		{
			int width, height;
			int currentByteIndex;
			for (int i=0; i<lastHandler; i++)
			{
				height = windowAvailable+i;

				#region Checks position
				if (height < 0) 
				{
					height = 0;
				}
				else if (height >= urlLength)
				{
					height = urlLength-1;
				}
				#endregion
				for (int j=0; j<firstCategory; j++)
				{
					width = keywordsID+j;
 
					#region Checks position
					if (width < 0) 
					{
						width = 0;
					}
					else if (width >= urlCollection)
					{
						width = urlCollection-1;
					}
					#endregion

					currentByteIndex = height*this.firstCategory + width/this.windowAvailable;
					int lockCollection = width % this.windowAvailable;
					int bitPosition = (this.windowAvailable-1-lockCollection)*firstValues;
					previousLock[i*firstCategory+j] = (byte) ((uriSet[currentByteIndex]>>(bitPosition)) & this.keywordsID);
				}
			}
		}
	}
}
