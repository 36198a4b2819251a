/*
 * Holds a rectangular byte buffer, stored row by row in fixed-size groups per cell, with the same
 * CheckDialog setup and managerCache bounds box as the other byte-based type. Its overrides blend
 * groups by a control byte (OpenStream, ExitDevice), swap bytes within groups, stamp a three-byte
 * value over groups above a threshold (LoadConnection), and fill or copy sub-rectangles.
 * DisconnectBitmap writes the buffer one row at a time with each group's bytes reordered.
 * GenerateView reduces each group to a single byte, either a combination of three bytes or one
 * copied byte.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	class PathEventArgs : DeviceSerializer
	{
		/// <summary>
		/// Delegates with looked-up values as the box origin and the given pair as the extent.
		/// </summary>
		public PathEventArgs(int keywordsID, int windowAvailable) : this(QueueHelper.SearchFile(72373), QueueHelper.SearchFile(72377), keywordsID, windowAvailable)
		{
		}

		public PathEventArgs()
		{
			this.CheckDialog(QueueHelper.SearchFile(72381), QueueHelper.SearchFile(72385), QueueHelper.SearchFile(72389), QueueHelper.SearchFile(72393));
		}

		internal PathEventArgs(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		/// <summary>
		/// A non-null array replaces the zeroed allocation by reference and is shared with the
		/// caller. A null array keeps the fresh one.
		/// </summary>
		internal PathEventArgs(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : this(windowAvailable, firstCategory, lastHandler, previousLock)
		{
			if (keywordsID != null)
				this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Example: CheckDialog(0, 0, 5, 2) sets urlLength to 5 and firstPropStore to 2, sizes the
		/// buffer to 10 groups, and sets managerCache to the box (0, 0)–(5, 2).
		/// </summary>
		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			this.nextUrl = (QueueHelper.SearchFile(71913) != 0);
			this.urlLength = firstCategory;
			this.firstPropStore = lastHandler;
			this.keywordsID = new byte[firstCategory * lastHandler * QueueHelper.SearchFile(71917)];
			this.linePosition = QueueHelper.SearchFile(71921);
			this.urlCollection = (ServerTable)QueueHelper.SearchFile(71925);
			this.managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + this.urlLength, windowAvailable + this.firstPropStore);
		}

		internal override void SelectResource(int keywordsID)
		{
			PathEventArgs global = this;
			// OptionsCollection[] is held as FormLoader[]. Storing another FormLoader subtype into
			// uriSet throws ArrayTypeMismatchException.
			FormLoader[] array = new OptionsCollection[keywordsID];
			global.uriSet = array;
			for (int i = QueueHelper.SearchFile(71929); i < keywordsID; i += QueueHelper.SearchFile(71933))
			{
				this.uriSet[i] = new OptionsCollection(this);
			}
		}

		public override void LoadConnection(int keywordsID)
		{
			// partNumber holds up to three bytes extracted from the int by mask and shift, ready
			// to be copied into matching groups.
			byte[] partNumber = new byte[QueueHelper.SearchFile(71937)];
			partNumber[QueueHelper.SearchFile(71941)] = (byte)(keywordsID & QueueHelper.SearchFile(71945));
			partNumber[QueueHelper.SearchFile(71949)] = (byte)(keywordsID >> QueueHelper.SearchFile(71953) & QueueHelper.SearchFile(71957));
			partNumber[QueueHelper.SearchFile(71961)] = (byte)(keywordsID >> QueueHelper.SearchFile(71965) & QueueHelper.SearchFile(71969));
			// The loop bound is the full urlLength × firstPropStore × group-size length, so every
			// group is visited.
			for (int i = QueueHelper.SearchFile(71973); i < this.urlLength * this.firstPropStore * QueueHelper.SearchFile(71997); i += QueueHelper.SearchFile(71993))
			{
				// Only groups whose control byte exceeds the looked-up threshold are overwritten.
				// The rest keep their bytes.
				if (this.keywordsID[i + QueueHelper.SearchFile(71977)] > (uint)QueueHelper.SearchFile(71981))
				{
					Buffer.BlockCopy(partNumber, QueueHelper.SearchFile(71985), this.keywordsID, i, QueueHelper.SearchFile(71989));
				}
			}
		}

		public override void OpenStream()
		{
			// Does nothing unless ReplaceFunction is set.
			if (this.ReplaceFunction)
			{
				int i = QueueHelper.SearchFile(72001);
				while (i < this.keywordsID.Length)
				{
					int travelRate = (int)this.keywordsID[i + QueueHelper.SearchFile(72005)];
					if (travelRate < QueueHelper.SearchFile(72009))
					{
						// A control byte equal to the looked-up value clears all four bytes of the
						// group to one constant.
						if (travelRate == QueueHelper.SearchFile(72013))
						{
							int first = i;
							int second = i + QueueHelper.SearchFile(72017);
							int third = i + QueueHelper.SearchFile(72021);
							int fourth = i + QueueHelper.SearchFile(72025);
							byte value = (byte)QueueHelper.SearchFile(72029);
							this.keywordsID[fourth] = value;
							this.keywordsID[third] = value;
							this.keywordsID[second] = value;
							this.keywordsID[first] = value;
						}
						else
						{
							byte valueFormat = this.keywordsID[i];
							byte frequency = this.keywordsID[i + QueueHelper.SearchFile(72033)];
							byte windowsVista = this.keywordsID[i + QueueHelper.SearchFile(72037)];
							// Each of the first three bytes becomes (travelRate × byte + content)
							// shifted right. Here content = (constant − travelRate) × constant,
							// blending toward the constant term as travelRate falls.
							int content = (QueueHelper.SearchFile(72041) - travelRate) * QueueHelper.SearchFile(72045);
							windowsVista = (byte)(travelRate * (int)windowsVista + content >> QueueHelper.SearchFile(72049));
							frequency = (byte)(travelRate * (int)frequency + content >> QueueHelper.SearchFile(72053));
							valueFormat = (byte)(travelRate * (int)valueFormat + content >> QueueHelper.SearchFile(72057));
							this.keywordsID[i] = valueFormat;
							this.keywordsID[i + QueueHelper.SearchFile(72061)] = frequency;
							this.keywordsID[i + QueueHelper.SearchFile(72065)] = windowsVista;
							// The control byte is reset to a fixed value after blending, so it no
							// longer falls in the blend range.
							this.keywordsID[i + QueueHelper.SearchFile(72069)] = (byte)QueueHelper.SearchFile(72073);
						}
					}
					i += QueueHelper.SearchFile(72077);
				}
			}
		}

		/// <summary>
		/// Combines the blend with a byte swap. With ReplaceFunction set, groups in the blend range
		/// are blended and written back in a different order, and the rest get a plain swap.
		/// Without it, every group gets the plain swap.
		/// </summary>
		public override void ExitDevice()
		{
			if (this.ReplaceFunction)
			{
				int i = QueueHelper.SearchFile(72081);
				while (i < this.keywordsID.Length)
				{
					int travelRate = (int)this.keywordsID[i + QueueHelper.SearchFile(72085)];
					if (travelRate < QueueHelper.SearchFile(72089))
					{
						if (travelRate == QueueHelper.SearchFile(72093))
						{
							int first = i;
							int second = i + QueueHelper.SearchFile(72097);
							int third = i + QueueHelper.SearchFile(72101);
							int fourth = i + QueueHelper.SearchFile(72105);
							byte value = (byte)QueueHelper.SearchFile(72109);
							this.keywordsID[fourth] = value;
							this.keywordsID[third] = value;
							this.keywordsID[second] = value;
							this.keywordsID[first] = value;
						}
						else
						{
							byte valueFormat = this.keywordsID[i];
							byte frequency = this.keywordsID[i + QueueHelper.SearchFile(72113)];
							byte windowsVista = this.keywordsID[i + QueueHelper.SearchFile(72117)];
							int content = (QueueHelper.SearchFile(72121) - travelRate) * QueueHelper.SearchFile(72125);
							valueFormat = (byte)(travelRate * (int)valueFormat + content >> QueueHelper.SearchFile(72129));
							frequency = (byte)(travelRate * (int)frequency + content >> QueueHelper.SearchFile(72133));
							windowsVista = (byte)(travelRate * (int)windowsVista + content >> QueueHelper.SearchFile(72137));
							// Unlike OpenStream, the blended values are written back crosswise:
							// windowsVista goes to i and valueFormat goes to the later offset.
							this.keywordsID[i] = windowsVista;
							this.keywordsID[i + QueueHelper.SearchFile(72141)] = frequency;
							this.keywordsID[i + QueueHelper.SearchFile(72145)] = valueFormat;
							this.keywordsID[i + QueueHelper.SearchFile(72149)] = (byte)QueueHelper.SearchFile(72153);
						}
					}
					else
					{
						// Groups whose control byte is at or above the threshold are left
						// unblended but still have two bytes exchanged.
						byte valueFormat = this.keywordsID[i];
						this.keywordsID[i] = this.keywordsID[i + QueueHelper.SearchFile(72157)];
						this.keywordsID[i + QueueHelper.SearchFile(72161)] = valueFormat;
					}
					i += QueueHelper.SearchFile(72165);
				}
			}
			else
			{
				// Without ReplaceFunction, the swap is applied to every group with no blending.
				for (int i = QueueHelper.SearchFile(72169); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72181))
				{
					byte valueFormat = this.keywordsID[i];
					this.keywordsID[i] = this.keywordsID[i + QueueHelper.SearchFile(72173)];
					this.keywordsID[i + QueueHelper.SearchFile(72177)] = valueFormat;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
		{
			PathEventArgs global = new PathEventArgs(keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock)
			{
				for (int i = QueueHelper.SearchFile(72185); i < lastHandler; i += QueueHelper.SearchFile(72201))
				{
					// Offsets are measured from the managerCache origin and scaled by group size.
					// Each of the lastHandler rows copies firstCategory groups.
					Array.Copy(this.keywordsID, ((windowAvailable - this.managerCache.windowAvailable + i) * this.urlLength + (keywordsID - this.managerCache.keywordsID)) * QueueHelper.SearchFile(72189), global.keywordsID, i * firstCategory * QueueHelper.SearchFile(72193), firstCategory * QueueHelper.SearchFile(72197));
				}
			}
			return global;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
		{
			// Overwrites every group with the same four bytes.
			for (int i = QueueHelper.SearchFile(72205); i < this.keywordsID.Length; i += QueueHelper.SearchFile(72221))
			{
				this.keywordsID[i] = keywordsID;
				this.keywordsID[i + QueueHelper.SearchFile(72209)] = windowAvailable;
				this.keywordsID[i + QueueHelper.SearchFile(72213)] = firstCategory;
				this.keywordsID[i + QueueHelper.SearchFile(72217)] = lastHandler;
			}
		}

		internal override void DisconnectBitmap(Stream keywordsID)
		{
			int offset = QueueHelper.SearchFile(72225);
			// The scratch buffer holds exactly one row of groups and is written once per row.
			byte[] buffer = new byte[QueueHelper.SearchFile(72229) * this.urlLength];
			for (int j = QueueHelper.SearchFile(72233); j < this.firstPropStore; j += QueueHelper.SearchFile(72297))
			{
				// offset is recomputed at the start of each row, so rows are read independently of
				// where the previous row stopped.
				offset = QueueHelper.SearchFile(72237) * j * this.urlLength;
				for (int i = QueueHelper.SearchFile(72241); i < this.urlLength; i += QueueHelper.SearchFile(72289))
				{
					// The four bytes of each source group are placed into the scratch row in a
					// permuted order, with the byte at offset itself landing in the third slot.
					buffer[QueueHelper.SearchFile(72245) * i] = this.keywordsID[offset + QueueHelper.SearchFile(72249)];
					buffer[QueueHelper.SearchFile(72253) * i + QueueHelper.SearchFile(72257)] = this.keywordsID[offset + QueueHelper.SearchFile(72261)];
					buffer[QueueHelper.SearchFile(72265) * i + QueueHelper.SearchFile(72269)] = this.keywordsID[offset];
					buffer[QueueHelper.SearchFile(72273) * i + QueueHelper.SearchFile(72277)] = this.keywordsID[offset + QueueHelper.SearchFile(72281)];
					offset += QueueHelper.SearchFile(72285);
				}
				keywordsID.Write(buffer, QueueHelper.SearchFile(72293), buffer.Length);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override TextFileSite GenerateView(bool keywordsID)
		{
			// The output reuses this instance's position and size properties from the base type.
			// Its JoinTextFile length drives the loop.
			ReferenceQueue referenceQueue = new ReferenceQueue(this.OrderTreeNode, this.SplitActivator, this.SaveConfig, this.AttachToolbox);
			if (keywordsID)
			{
				for (int i = QueueHelper.SearchFile(72301); i < referenceQueue.JoinTextFile.Length; i += QueueHelper.SearchFile(72329))
				{
					// When keywordsID is true, each output byte is the sum of three bytes of the
					// matching group divided by a looked-up value.
					referenceQueue.JoinTextFile[i] = (byte)(((int)this.keywordsID[QueueHelper.SearchFile(72305) * i] + (int)this.keywordsID[QueueHelper.SearchFile(72309) * i + QueueHelper.SearchFile(72313)] + (int)this.keywordsID[QueueHelper.SearchFile(72317) * i + QueueHelper.SearchFile(72321)]) / QueueHelper.SearchFile(72325));
				}
			}
			else
			{
				for (int i = QueueHelper.SearchFile(72333); i < referenceQueue.JoinTextFile.Length; i += QueueHelper.SearchFile(72345))
				{
					// Otherwise one byte at a fixed offset in each group is copied as is.
					referenceQueue.JoinTextFile[i] = this.keywordsID[QueueHelper.SearchFile(72337) * i + QueueHelper.SearchFile(72341)];
				}
			}
			return referenceQueue;
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable)
		{
			// Compares the size needed for the extent with the buffer length. The flag is tested
			// against a looked-up value.
			return (keywordsID * windowAvailable * QueueHelper.SearchFile(72349) > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(72353);
		}

		internal override void UncheckDevice(object keywordsID)
		{
			// The object becomes the buffer itself. A non-byte[] argument throws
			// InvalidCastException.
			this.keywordsID = (byte[])keywordsID;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
		{
			int rowLength = this.managerCache.ToggleDialog * QueueHelper.SearchFile(72357);
			// Copies one row of managerCache.ToggleDialog groups, starting at row keywordsID, into
			// windowAvailable at offset firstCategory.
			Buffer.BlockCopy(this.JoinTextFile, keywordsID * rowLength, windowAvailable, firstCategory, rowLength);
			for (int i = firstCategory; i < rowLength + firstCategory; i += QueueHelper.SearchFile(72369))
			{
				// Within each copied group, two bytes are exchanged in the destination only; the
				// source buffer is unchanged.
				byte valueFormat = windowAvailable[i + QueueHelper.SearchFile(72361)];
				windowAvailable[i + QueueHelper.SearchFile(72365)] = windowAvailable[i];
				windowAvailable[i] = valueFormat;
			}
		}
	}
}
