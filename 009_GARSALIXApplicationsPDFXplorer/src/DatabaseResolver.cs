/*
 * Keeps a rectangular buffer of ints, each int packing four byte-sized fields by shift and mask,
 * and transforms or serializes it. SearchNode is the single setup path: it sets row length, row
 * count, the buffer (allocated when none is given) and the managerCache bounds box, and every
 * constructor and CheckDialog end there. GenerateRegistry either blends and repacks each int or
 * reorders its fields. DisconnectBitmap unpacks ints into bytes in chunks for a stream.
 * DeleteEditor, CopyProcess and ToggleMenu copy, fill and extract rows using the same layout.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DatabaseResolver : ComponentInfo
	{
		/// <summary>
		/// Delegates with looked-up values as the box origin and the given pair as the extent.
		/// </summary>
		internal DatabaseResolver(int keywordsID, int windowAvailable) : this(QueueHelper.SearchFile(72709), QueueHelper.SearchFile(72713), keywordsID, windowAvailable)
		{
		}

		internal DatabaseResolver()
		{
			this.CheckDialog(QueueHelper.SearchFile(72717), QueueHelper.SearchFile(72721), QueueHelper.SearchFile(72725), QueueHelper.SearchFile(72729));
		}

		internal DatabaseResolver(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		/// <summary>
		/// The caller's array is stored by reference through SearchNode, not copied. A null array
		/// makes SearchNode allocate a zeroed one.
		/// </summary>
		internal DatabaseResolver(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			this.SearchNode(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock);
		}

		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			// Passing null forces SearchNode to allocate. The four arguments shift one place to
			// the right to fill SearchNode's origin and extent.
			this.SearchNode(null, keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		/// <summary>
		/// Example: SearchNode(null, 5, 7, 3, 2) sets urlLength to 3 and firstPropStore to 2,
		/// allocates int[6], and sets managerCache to the box (5, 7)–(8, 9).
		/// </summary>
		internal void SearchNode(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			this.nextUrl = (QueueHelper.SearchFile(72397) != 0);
			this.urlLength = lastHandler;
			this.firstPropStore = previousLock;
			this.keywordsID = keywordsID;
			if (keywordsID == null)
			{
				this.keywordsID = new int[lastHandler * previousLock];
			}
			this.linePosition = QueueHelper.SearchFile(72401);
			this.urlCollection = (ServerTable)QueueHelper.SearchFile(72405);
			this.managerCache = new ReferenceInfo(windowAvailable, firstCategory, windowAvailable + this.urlLength, firstCategory + this.firstPropStore);
		}

		internal override void GenerateRegistry()
		{
			// With ReplaceFunction set, each int is unpacked, blended and repacked. Otherwise only
			// the order of its four fields changes.
			if (this.ReplaceFunction)
			{
				for (int i = QueueHelper.SearchFile(72409); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72485))
				{
					byte valueFormat = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72413) & QueueHelper.SearchFile(72417));
					byte frequency = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72421) & QueueHelper.SearchFile(72425));
					byte windowsVista = (byte)(this.keywordsID[i] & QueueHelper.SearchFile(72429));
					// travelRate is taken by shifting alone, with no mask, so it is the int's top
					// field.
					byte travelRate = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72433));
					if (travelRate < QueueHelper.SearchFile(72437))
					{
						if (travelRate == QueueHelper.SearchFile(72441))
						{
							int blank = QueueHelper.SearchFile(72445);
							windowsVista = (byte)blank;
							frequency = (byte)blank;
							valueFormat = (byte)blank;
						}
						else
						{
							// Same blend as the byte-based types: each field becomes (travelRate ×
							// field + travelRate2) shifted right, with travelRate2 = (constant −
							// travelRate) × constant.
							int travelRate2 = (QueueHelper.SearchFile(72449) - (int)travelRate) * QueueHelper.SearchFile(72453);
							valueFormat = (byte)(travelRate * (int)valueFormat + travelRate2 >> QueueHelper.SearchFile(72457));
							frequency = (byte)(travelRate * (int)frequency + travelRate2 >> QueueHelper.SearchFile(72461));
							windowsVista = (byte)(travelRate * (int)windowsVista + travelRate2 >> QueueHelper.SearchFile(72465));
						}
					}
					// The repacked int puts a fixed constant where travelRate was, so a second
					// call treats the value differently.
					this.keywordsID[i] = ((int)windowsVista << QueueHelper.SearchFile(72469)) + ((int)frequency << QueueHelper.SearchFile(72473)) + ((int)valueFormat << QueueHelper.SearchFile(72477)) + QueueHelper.SearchFile(72481);
				}
			}
			else
			{
				for (int i = QueueHelper.SearchFile(72489); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72533))
				{
					byte travelRate = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72493) & QueueHelper.SearchFile(72497));
					byte valueFormat = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72501) & QueueHelper.SearchFile(72505));
					byte frequency = (byte)(this.keywordsID[i] >> QueueHelper.SearchFile(72509) & QueueHelper.SearchFile(72513));
					byte windowsVista = (byte)(this.keywordsID[i] & QueueHelper.SearchFile(72517));
					// Fields are read at one set of shifts and written back at another, reordering
					// them inside the int. The top-field value is added back unshifted.
					this.keywordsID[i] = ((int)windowsVista << QueueHelper.SearchFile(72521)) + ((int)frequency << QueueHelper.SearchFile(72525)) + ((int)valueFormat << QueueHelper.SearchFile(72529)) + (int)travelRate;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
		{
			DatabaseResolver global = new DatabaseResolver(keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock)
			{
				for (int i = QueueHelper.SearchFile(72537); i < lastHandler; i += QueueHelper.SearchFile(72541))
				{
					// Unlike the byte types there is no group-size factor: each int is one cell.
					// The source offset is (row from origin × urlLength + column from origin).
					Array.Copy(this.keywordsID, (windowAvailable - this.managerCache.windowAvailable + i) * this.urlLength + (keywordsID - this.managerCache.keywordsID), global.keywordsID, i * firstCategory, firstCategory);
				}
			}
			return global;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
		{
			// The four bytes are packed once into a single int, which is then stored in every
			// element.
			int color = ((int)lastHandler << QueueHelper.SearchFile(72545)) + ((int)keywordsID << QueueHelper.SearchFile(72549)) + ((int)windowAvailable << QueueHelper.SearchFile(72553)) + (int)firstCategory;
			for (int i = QueueHelper.SearchFile(72557); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72561))
			{
				this.keywordsID[i] = color;
			}
		}

		internal override void DisconnectBitmap(Stream keywordsID)
		{
			// chunk is the number of ints unpacked per write, capped by the buffer length so a
			// short buffer is handled in one pass.
			int chunk = Math.Min(QueueHelper.SearchFile(72565), this.keywordsID.Length);
			int remaining = this.keywordsID.Length;
			int source = QueueHelper.SearchFile(72569);
			int count = QueueHelper.SearchFile(72573);
			// The scratch buffer is allocated once at a fixed size, so it must hold the bytes of
			// the largest chunk.
			byte[] buffer = new byte[QueueHelper.SearchFile(72577)];
			while (remaining > QueueHelper.SearchFile(72669))
			{
				count = QueueHelper.SearchFile(72581);
				for (int i = QueueHelper.SearchFile(72585); i < chunk; i += QueueHelper.SearchFile(72653))
				{
					// Each int is split into four bytes by shift and mask and written into
					// consecutive buffer slots at count × group size.
					buffer[QueueHelper.SearchFile(72589) * count] = (byte)(this.keywordsID[source] >> QueueHelper.SearchFile(72593) & QueueHelper.SearchFile(72597));
					buffer[QueueHelper.SearchFile(72601) * count + QueueHelper.SearchFile(72605)] = (byte)(this.keywordsID[source] >> QueueHelper.SearchFile(72609) & QueueHelper.SearchFile(72613));
					buffer[QueueHelper.SearchFile(72617) * count + QueueHelper.SearchFile(72621)] = (byte)(this.keywordsID[source] >> QueueHelper.SearchFile(72625) & QueueHelper.SearchFile(72629));
					buffer[QueueHelper.SearchFile(72633) * count + QueueHelper.SearchFile(72637)] = (byte)(this.keywordsID[source] & QueueHelper.SearchFile(72641));
					// source is not reset between chunks, so each chunk resumes where the previous
					// one stopped.
					source += QueueHelper.SearchFile(72645);
					count += QueueHelper.SearchFile(72649);
				}
				keywordsID.Write(buffer, QueueHelper.SearchFile(72657), count * QueueHelper.SearchFile(72661));
				remaining -= chunk;
				// After each write, remaining shrinks by the chunk just written, and the next
				// chunk is capped at what is left.
				chunk = Math.Min(QueueHelper.SearchFile(72665), remaining);
			}
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable)
		{
			// Compares the cell count needed for the extent with the array length, with no
			// group-size factor. The result is that flag tested against a looked-up value.
			return (keywordsID * windowAvailable > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(72673);
		}

		internal override void UncheckDevice(object keywordsID)
		{
			// Stores the object itself as the buffer. A non-int[] argument throws
			// InvalidCastException.
			this.keywordsID = (int[])keywordsID;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
		{
			int rowLength = this.managerCache.ToggleDialog * QueueHelper.SearchFile(72677);
			// Buffer.BlockCopy works in bytes, so the row offset and length are byte counts
			// derived from managerCache.ToggleDialog.
			Buffer.BlockCopy(this.JoinTextFile, keywordsID * rowLength, windowAvailable, firstCategory, rowLength);
			for (int i = firstCategory; i < rowLength + firstCategory; i += QueueHelper.SearchFile(72705))
			{
				// Within each copied group, one byte is saved, two are shifted along, and the
				// saved byte goes into the last slot. This rotates the group's byte order in the
				// destination only.
				byte valueFormat = windowAvailable[i];
				windowAvailable[i] = windowAvailable[i + QueueHelper.SearchFile(72681)];
				windowAvailable[i + QueueHelper.SearchFile(72685)] = windowAvailable[i + QueueHelper.SearchFile(72689)];
				windowAvailable[i + QueueHelper.SearchFile(72693)] = windowAvailable[i + QueueHelper.SearchFile(72697)];
				windowAvailable[i + QueueHelper.SearchFile(72701)] = valueFormat;
			}
		}
	}
}
