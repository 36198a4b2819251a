/*
 * Keeps a grid of fixed-size entries in one flat byte array, row after row, with firstPropStore
 * rows of urlLength entries each. managerCache holds the grid's bounds on a page. CheckDialog must
 * run before anything else, because it sizes the array and sets the bounds that DeleteEditor,
 * DisconnectBitmap and DisableAddin read. The remaining methods rewrite entries in place or copy
 * regions out.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class TextFileTable : DeviceSerializer
	{
		internal TextFileTable (int keywordsID, int windowAvailable) : this (QueueHelper.SearchFile(76693), QueueHelper.SearchFile(76697), keywordsID, windowAvailable)
		{
            nextUrl = QueueHelper.SearchFile(76701) != 0;
        }

		internal TextFileTable ()
		{
			CheckDialog (QueueHelper.SearchFile(76705), QueueHelper.SearchFile(76709), QueueHelper.SearchFile(76713), QueueHelper.SearchFile(76717));
		}

		internal TextFileTable (int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			CheckDialog (keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		internal override void CheckDialog (int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.urlLength = firstCategory;
			this.firstPropStore = lastHandler;
            // The entry size SearchFile(76557) is also used by DisconnectBitmap, so the write
            // there covers exactly this array.
            this.keywordsID = new byte[firstCategory * lastHandler * QueueHelper.SearchFile(76557)];
            linePosition = QueueHelper.SearchFile(76561);
            urlCollection = (ServerTable)QueueHelper.SearchFile(76565);
			// The bounds run from the origin to the origin plus the sizes: origin (5, 8) with size
			// 10 by 4 gives (5, 8, 15, 12).
			this.managerCache = new ReferenceInfo (keywordsID, windowAvailable,
				keywordsID + this.urlLength, windowAvailable + this.firstPropStore);
		}

		internal override void SelectResource (int keywordsID)
		{
			uriSet = new EditorStack [keywordsID];
			for (int i = QueueHelper.SearchFile(76569); i < keywordsID; i += QueueHelper.SearchFile(76573))
			{
				uriSet [i] = new EditorStack (this);
			}
		}

		public override void AllocateNode (int keywordsID)
		{
            // Three fields are cut from keywordsID by shifts and masks. Their sum divided by
            // SearchFile(76597) is written into every entry whose byte at offset SearchFile(76605)
            // exceeds SearchFile(76609).
            byte a = (byte)((keywordsID >> QueueHelper.SearchFile(76577)) & QueueHelper.SearchFile(76581));
            byte b = (byte)((keywordsID >> QueueHelper.SearchFile(76585)) & QueueHelper.SearchFile(76589));
            byte c = (byte)(keywordsID & QueueHelper.SearchFile(76593));
            byte defeat = (byte)((a + b + c) / QueueHelper.SearchFile(76597));
            for (int i = QueueHelper.SearchFile(76601); i < this.urlLength * this.firstPropStore * QueueHelper.SearchFile(76617); i += QueueHelper.SearchFile(76613))
            {
                if (this.keywordsID[i + QueueHelper.SearchFile(76605)] > QueueHelper.SearchFile(76609))
                    this.keywordsID[i] = defeat;
            }
		}

		internal override void SearchLine ()
		{
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor (int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
		{
			var result = new TextFileTable (keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock)
			{
				for (int y = QueueHelper.SearchFile(76621); y < lastHandler; y += QueueHelper.SearchFile(76637))
				{
					// The source offset is measured from this grid's origin. With urlLength 10,
					// origin (0,0) and a request at (2,3), result row 0 is read from entry 3*10+2
					// = 32, times the entry size.
					Array.Copy (this.keywordsID, ((windowAvailable - this.managerCache.windowAvailable + y) * this.urlLength
					+ keywordsID - this.managerCache.keywordsID) * QueueHelper.SearchFile(76625), result.keywordsID, y * firstCategory * QueueHelper.SearchFile(76629), firstCategory * QueueHelper.SearchFile(76633));
				}
			}
			return result;
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override void CopyProcess (byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
		{
			// Every entry gets the same two bytes: the sum of the first three arguments divided by
			// SearchFile(76641), and lastHandler at offset SearchFile(76649).
			byte defeat = (byte)((keywordsID + windowAvailable + firstCategory) / QueueHelper.SearchFile(76641));
			for (int i = QueueHelper.SearchFile(76645); i < this.keywordsID.Length; i += QueueHelper.SearchFile(76653))
			{
				this.keywordsID [i] = defeat;
				this.keywordsID [i + QueueHelper.SearchFile(76649)] = lastHandler;
			}
		}

		internal override void DisconnectBitmap (Stream keywordsID)
		{
			keywordsID.Write (this.keywordsID, QueueHelper.SearchFile(76657), this.urlLength * this.firstPropStore * QueueHelper.SearchFile(76557));
		}

		internal override bool DisableAddin (int keywordsID, int windowAvailable)
		{
			// Tests whether keywordsID*windowAvailable entries of SearchFile(76661) bytes exceed
			// the array length, then compares that 1-or-0 result with SearchFile(76665).
			return (keywordsID * windowAvailable * QueueHelper.SearchFile(76661) > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(76665);
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override void EnableWindow (byte keywordsID)
		{
			for (int i = QueueHelper.SearchFile(76669); i < this.keywordsID.Length; i += QueueHelper.SearchFile(76689))
			{
                // One byte of each entry is scaled by keywordsID, with SearchFile(76677) added
                // before a right shift of SearchFile(76685). The math is done in int, so the
                // product does not wrap before the cast.
                this.keywordsID[i + QueueHelper.SearchFile(76673)] = (byte)((QueueHelper.SearchFile(76677) + (this.keywordsID[i + QueueHelper.SearchFile(76681)] * keywordsID)) >> QueueHelper.SearchFile(76685));
			}
		}
	}
}
