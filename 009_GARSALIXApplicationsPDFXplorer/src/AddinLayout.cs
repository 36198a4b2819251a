/*
 * Holds a rectangular byte buffer, stored row by row with a fixed-size group of bytes per cell,
 * and transforms it in place. CheckDialog sets the row length (urlLength), row count
 * (firstPropStore), the buffer and a bounds box (managerCache), and every constructor runs it. The
 * other overrides read those fields to blend or swap bytes within each group, mirror rows, copy a
 * sub-rectangle into a new instance, fill, scale one byte, or write the buffer to a stream.
 * DisposeDockingPane builds a TextFileTable with the same bounds from a weighted mix of each
 * group's bytes.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	class AddinLayout : DeviceSerializer
	{
		/// <summary>
		/// Delegates to the four-argument constructor, passing looked-up values as the box origin
		/// and the given pair as the extent.
		/// </summary>
		public AddinLayout(int keywordsID, int windowAvailable) : this(QueueHelper.SearchFile(73041), QueueHelper.SearchFile(73045), keywordsID, windowAvailable)
		{
		}

		public AddinLayout()
		{
			this.CheckDialog(QueueHelper.SearchFile(73049), QueueHelper.SearchFile(73053), QueueHelper.SearchFile(73057), QueueHelper.SearchFile(73061));
		}

		internal AddinLayout(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		/// <summary>
		/// The four-argument constructor runs first and allocates a zeroed buffer. A non-null array
		/// then replaces it by reference, so the caller and this instance share that storage. A
		/// null array keeps the fresh allocation.
		/// </summary>
		internal AddinLayout(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : this(windowAvailable, firstCategory, lastHandler, previousLock)
		{
			if (keywordsID != null)
				this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Example: CheckDialog(10, 20, 3, 4) sets urlLength to 3 and firstPropStore to 4, sizes
		/// the buffer to 12 cells times the group size, and sets managerCache to the box (10,
		/// 20)–(13, 24).
		/// </summary>
		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.nextUrl = (QueueHelper.SearchFile(72733) != 0);
			this.urlLength = firstCategory;
			this.firstPropStore = lastHandler;
			// The buffer length is urlLength × firstPropStore × the group size. DisableAddin and
			// DisconnectBitmap depend on this product.
			this.keywordsID = new byte[firstCategory * lastHandler * QueueHelper.SearchFile(72737)];
			this.linePosition = QueueHelper.SearchFile(72741);
			this.urlCollection = (ServerTable)QueueHelper.SearchFile(72745);
			this.managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + this.urlLength, windowAvailable + this.firstPropStore);
		}

		internal override void SelectResource(int keywordsID)
		{
			AddinLayout global = this;
			// The array is created as OptionsCollection[] but held as FormLoader[]. Because of
			// array covariance, storing any other FormLoader subtype into uriSet later throws
			// ArrayTypeMismatchException.
			FormLoader[] array = new OptionsCollection[keywordsID];
			global.uriSet = array;
			for (int i = QueueHelper.SearchFile(72749); i < keywordsID; i += QueueHelper.SearchFile(72753))
			{
				// Each slot the loop visits gets its own OptionsCollection bound back to this
				// instance.
				this.uriSet[i] = new OptionsCollection(this);
			}
		}

		public override void ExitDevice()
		{
			// Only runs when ReplaceFunction is set. Otherwise the buffer is left untouched.
			if (this.ReplaceFunction)
			{
				int i = QueueHelper.SearchFile(72757);
				while (i < this.keywordsID.Length)
				{
					// travelRate is the byte at a looked-up offset within the current group. It
					// selects between the clear branch, the blend branch, or neither.
					int travelRate = (int)this.keywordsID[i + QueueHelper.SearchFile(72761)];
					if (travelRate < QueueHelper.SearchFile(72765))
					{
						if (travelRate == QueueHelper.SearchFile(72769))
						{
							// When travelRate hits the exact looked-up value, all four bytes of
							// the group are overwritten with one constant.
							int first = i;
							int second = i + QueueHelper.SearchFile(72773);
							int third = i + QueueHelper.SearchFile(72777);
							int fourth = i + QueueHelper.SearchFile(72781);
							byte value = (byte)QueueHelper.SearchFile(72785);
							this.keywordsID[fourth] = value;
							this.keywordsID[third] = value;
							this.keywordsID[second] = value;
							this.keywordsID[first] = value;
						}
						else
						{
							byte valueFormat = this.keywordsID[i];
							byte frequency = this.keywordsID[i + QueueHelper.SearchFile(72789)];
							byte windowsVista = this.keywordsID[i + QueueHelper.SearchFile(72793)];
							// Each of the first three bytes becomes (travelRate × byte + content)
							// shifted right. Here content = (constant − travelRate) × constant, so
							// smaller travelRate values pull the bytes further toward the constant
							// term.
							int content = (QueueHelper.SearchFile(72797) - travelRate) * QueueHelper.SearchFile(72801);
							valueFormat = (byte)(travelRate * (int)valueFormat + content >> QueueHelper.SearchFile(72805));
							frequency = (byte)(travelRate * (int)frequency + content >> QueueHelper.SearchFile(72809));
							windowsVista = (byte)(travelRate * (int)windowsVista + content >> QueueHelper.SearchFile(72813));
							this.keywordsID[i] = valueFormat;
							this.keywordsID[i + QueueHelper.SearchFile(72817)] = frequency;
							this.keywordsID[i + QueueHelper.SearchFile(72821)] = windowsVista;
							// After blending, the byte that held travelRate is reset to a fixed
							// value. A second pass over the same group would then fall outside the
							// blend range.
							this.keywordsID[i + QueueHelper.SearchFile(72825)] = (byte)QueueHelper.SearchFile(72829);
						}
					}
					i += QueueHelper.SearchFile(72833);
				}
			}
		}

		public override void AllocateTemplate()
		{
			// Loop bounds come from AttachToolbox and SaveConfig on the base type, not from
			// urlLength. Both must agree with the buffer layout, or the copies run past it.
			int halfHeight = this.AttachToolbox / QueueHelper.SearchFile(72837);
			int rowLength = this.SaveConfig * QueueHelper.SearchFile(72841);
			byte[] array = new byte[rowLength];
			for (int i = QueueHelper.SearchFile(72845); i < halfHeight; i += QueueHelper.SearchFile(72865))
			{
				// Row i goes to the scratch array, the row counted back from firstPropStore moves
				// into row i, and the scratch is written back there. This three-step swap mirrors
				// the order of the rows the loop visits.
				Buffer.BlockCopy(this.keywordsID, i * rowLength, array, QueueHelper.SearchFile(72849), rowLength);
				Buffer.BlockCopy(this.keywordsID, (this.firstPropStore - i - QueueHelper.SearchFile(72853)) * rowLength, this.keywordsID, i * rowLength, rowLength);
				Buffer.BlockCopy(array, QueueHelper.SearchFile(72857), this.keywordsID, (this.firstPropStore - i - QueueHelper.SearchFile(72861)) * rowLength, rowLength);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
		{
			// The new instance has its own zeroed buffer. Pixel data is copied only when
			// previousLock is true.
			AddinLayout global = new AddinLayout(keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock)
			{
				for (int i = QueueHelper.SearchFile(72869); i < lastHandler; i += QueueHelper.SearchFile(72885))
				{
					// The source offset is measured from the box origin in managerCache. Example:
					// origin (10, 20), urlLength 3, request (11, 21). Row 0 starts at ((21 − 20 +
					// 0) × 3 + (11 − 10)) × group size, which is 4 groups in.
					Array.Copy(this.keywordsID, ((windowAvailable - this.managerCache.windowAvailable + i) * this.urlLength + (keywordsID - this.managerCache.keywordsID)) * QueueHelper.SearchFile(72873), global.keywordsID, i * firstCategory * QueueHelper.SearchFile(72877), firstCategory * QueueHelper.SearchFile(72881));
				}
			}
			return global;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
		{
			// Writes the same four bytes into every group, overwriting the whole buffer.
			for (int i = QueueHelper.SearchFile(72889); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72905))
			{
				this.keywordsID[i] = keywordsID;
				this.keywordsID[i + QueueHelper.SearchFile(72893)] = windowAvailable;
				this.keywordsID[i + QueueHelper.SearchFile(72897)] = firstCategory;
				this.keywordsID[i + QueueHelper.SearchFile(72901)] = lastHandler;
			}
		}

		internal override void DisconnectBitmap(Stream keywordsID)
		{
			// Writes urlLength × firstPropStore × the group size bytes, so it depends on the
			// buffer being at least that long.
			keywordsID.Write(this.keywordsID, QueueHelper.SearchFile(72909), this.urlLength * this.firstPropStore * QueueHelper.SearchFile(72913));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EnableWindow(byte keywordsID)
		{
			for (int i = QueueHelper.SearchFile(72917); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72937))
			{
				// Rescales one byte of each group by the given factor: (constant + byte × factor),
				// shifted right.
				this.keywordsID[i + QueueHelper.SearchFile(72921)] = (byte)(QueueHelper.SearchFile(72925) + (int)this.keywordsID[i + QueueHelper.SearchFile(72929)] * (int)keywordsID >> QueueHelper.SearchFile(72933));
			}
		}

		public override void OpenStream()
		{
			// Exchanges the first byte of each group with the byte at a looked-up offset in the
			// same group.
			for (int i = QueueHelper.SearchFile(72941); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72953))
			{
				byte valueFormat = this.keywordsID[i];
				this.keywordsID[i] = this.keywordsID[i + QueueHelper.SearchFile(72945)];
				this.keywordsID[i + QueueHelper.SearchFile(72949)] = valueFormat;
			}
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable)
		{
			// Compares the size needed for the given extent with the buffer length. The boolean
			// returned is that comparison flag tested against a looked-up value.
			return (keywordsID * windowAvailable * QueueHelper.SearchFile(72957) > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(72961);
		}

		internal override void UncheckDevice(object keywordsID)
		{
			// A cast, not a copy: the object becomes the buffer itself. A non-byte[] argument
			// throws InvalidCastException.
			this.keywordsID = (byte[])keywordsID;
		}

		internal TextFileTable DisposeDockingPane()
		{
			// The result takes its origin and extent from managerCache, so it matches this
			// instance's bounds.
			TextFileTable encodedPassword = new TextFileTable(this.managerCache.keywordsID, this.managerCache.windowAvailable, this.managerCache.ToggleDialog, this.managerCache.ToggleAssistant);
			byte[] valueFormat = encodedPassword.JoinTextFile;
			int count = this.urlLength * this.firstPropStore;
			for (int i = QueueHelper.SearchFile(72965); i < count; i += QueueHelper.SearchFile(73033))
			{
				// Each output group gets one byte formed as a weighted sum of three input bytes
				// (weights from QueueHelper.ToggleAssistant), plus one byte copied straight from
				// the input.
				valueFormat[QueueHelper.SearchFile(72969) * i] = (byte)(QueueHelper.ToggleAssistant(72973) * (int)this.keywordsID[QueueHelper.SearchFile(72981) * i] + QueueHelper.ToggleAssistant(72985) * (int)this.keywordsID[QueueHelper.SearchFile(72993) * i + QueueHelper.SearchFile(72997)] + QueueHelper.ToggleAssistant(73001) * (int)this.keywordsID[QueueHelper.SearchFile(73009) * i + QueueHelper.SearchFile(73013)]);
				valueFormat[QueueHelper.SearchFile(73017) * i + QueueHelper.SearchFile(73021)] = this.keywordsID[QueueHelper.SearchFile(73025) * i + QueueHelper.SearchFile(73029)];
			}
			return encodedPassword;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
		{
			// The row length in bytes is managerCache.ToggleDialog × group size. Row keywordsID is
			// copied into windowAvailable starting at offset firstCategory.
			int count = this.managerCache.ToggleDialog * QueueHelper.SearchFile(73037);
			Buffer.BlockCopy(this.JoinTextFile, keywordsID * count, windowAvailable, firstCategory, count);
		}
	}
}
