/*
 * Holds an image as rows of four-byte pixels, since logCount is 4. It averages three values into
 * each pixel's first byte, scales the fourth byte and cuts out rectangular slices. Sizing is left
 * to the base CheckDialog, and SelectResource attaches one Network per requested index to this
 * instance.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class DeploymentEventArgs : ProjectDictionary<byte>
	{
		/// <summary>
		/// The origin is fixed at (24, 3), and the two arguments become the width and the height.
		/// </summary>
		internal DeploymentEventArgs(int keywordsID, int windowAvailable) : this(24, 3, keywordsID, windowAvailable) { }

		internal DeploymentEventArgs() : this(4, 0, 0, 0) { }

		internal DeploymentEventArgs(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) : this(null, keywordsID, windowAvailable, firstCategory, lastHandler) {
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DeploymentEventArgs(byte[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock) {
			urlCollection = ServerTable.EnumerateSupport;
			logCount = 4;
			if (keywordsID == null) {
				CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
			}
			nextUrl = QueueHelper.SearchFile(75809) != 0;
			linePosition = QueueHelper.SearchFile(75813);
		}

		internal override void SelectResource(int keywordsID) {
			uriSet = new Network[keywordsID];
			for (int i = 0; i < keywordsID; i++) {
				uriSet[i] = new Network(this);
			}
		}

		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
			base.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler){
			// Integer average of the first three arguments: (30, 60, 90) gives 60, which goes into
			// byte 0 of each pixel, while byte 3 takes lastHandler.
			byte val = (byte)((keywordsID + windowAvailable + firstCategory) / 3);
			byte[][] bitmap = JoinTextFile;
			for (int j = 0; j < bitmap.Length; j++) {
				byte[] pixels = bitmap[j];
				for (int i = 0; i < pixels.Length; i+=logCount) {
					pixels[i + 0] = val;
					pixels[i + 3] = lastHandler;
				}
			}
		}

		public override void AllocateNode(int keywordsID) {
			// Splits the packed value by bit ranges: 0x336699 gives 51, 102 and 153, which average
			// to 102.
			byte r = (byte)((keywordsID >> 16) & 0xFF);
			byte g = (byte)((keywordsID >>  8) & 0xFF);
			byte b = (byte)((keywordsID      ) & 0xFF);
			byte avg = (byte)((r + g + b) / 3);
			for (int i = 0; i < urlLength*firstPropStore*4; i+=4) {
				byte[][] bitmap = JoinTextFile;
				for (int j = 0; j < bitmap.Length; j++) {
					byte[] pixels = bitmap[j];
					for (int k = 0; k < pixels.Length; k+=logCount) {
						if (pixels[k + 3] > 0x40) {
							pixels[k + 0] = avg;
						}
					}
				}
			}
		}

		internal override void SearchLine() { }

		internal override bool DisableAddin(int keywordsID, int windowAvailable) {
			byte[][] bitmap = JoinTextFile;
			// Compares the first row with keywordsID pixels of four bytes each.
			return bitmap.Length < windowAvailable || bitmap[0].Length < (keywordsID * logCount);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock) {
			DeploymentEventArgs slice = new DeploymentEventArgs(keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock) {
				byte[][] bitmap = JoinTextFile;
				byte[][] sliceBitmap = slice.JoinTextFile;
				for (int j = 0; j < lastHandler; j++) {
					// The source row and byte offset are relative to managerCache. With
					// managerCache at keywordsID 24 and windowAvailable 3, a slice at (30, 5) that
					// is two wide copies 8 bytes from row 2, starting at byte 24.
					Array.Copy(bitmap[windowAvailable - managerCache.windowAvailable + j], (keywordsID - managerCache.keywordsID)*4, sliceBitmap[j], 0, firstCategory*4);
				}
			}
			return slice;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EnableWindow(byte keywordsID) {
			byte[][] bitmap = JoinTextFile;
			for (int j = 0; j < bitmap.Length; j++) {
				byte[] pixels = bitmap[j];
				for (int i = 0; i < pixels.Length; i+=4) {
					// Scales byte 3 by keywordsID / 256 plus a bias: 200 at factor 128 gives (255
					// + 25600) >> 8 = 100, and 255 at factor 255 stays 255.
					pixels[i + 3] = (byte)((255 + pixels[i + 3] * keywordsID) >> 8);
				}
			}
		}
	}
}
