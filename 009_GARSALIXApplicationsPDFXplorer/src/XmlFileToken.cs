/*
 * Parses a block-structured image file into a list of FormStream frames. DeployEditor checks the
 * header with LoadOutline, reads the screen descriptor and an optional global palette, then loops
 * over blocks. Extension blocks can set a transparent index for the next frame, image blocks
 * become frames, and a trailer or the end of the stream stops the loop. Frames share the global
 * palette unless they bring their own.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class XmlFileToken
    {
		private byte[] buffer;
		
		private LittleEndianNumberReader reader;
		private int width;
		private int height;
		private byte[] globalPalette;
		private byte colorResolution;

        /// <summary>
        /// Frames in file order, exposed through DeleteDomain; only frames whose OpenNetwork
        /// succeeded are added.
        /// </summary>
        private List<FormStream> frames;

		public XmlFileToken ()
		{
			buffer = new byte[QueueHelper.SearchFile (1117324)];
			frames = new List<FormStream>();
		}

		internal List<FormStream> DeleteDomain {
			get { return frames; }
		}

		/// <summary>
		/// Throws DialogSite when the header check fails or the global palette is shorter than
		/// announced. A failed frame ends parsing without an exception and keeps the frames already
		/// read.
		/// </summary>
		public void DeployEditor (Stream stream)
		{
			reader = new LittleEndianNumberReader (stream);

			if ((LoadOutline (stream) ? 1 : 0) == QueueHelper.SearchFile (1117120)) {
				throw new DialogSite (LineManager.ExtractControl (365716));
			}
			ReadScreenDescriptor (reader);

			if (globalPalette != null) {
				int bytesRead = stream.Read (globalPalette, QueueHelper.SearchFile (1117124), globalPalette.Length);
				if ((bytesRead == globalPalette.Length ? 1 : 0) == QueueHelper.SearchFile (1117128)) {
					throw new DialogSite (LineManager.ExtractControl (365759));
				}
			}

			// Pending transparency for the next frame; it is reset after each frame, so a control
			// block affects only one frame.
			int transparentIndex = QueueHelper.SearchFile (1117132);
			bool readBlocks = QueueHelper.SearchFile (1117136) != 0;
			while (readBlocks) {
				int blockType = stream.ReadByte ();
				if (blockType < 0) {
					break;
				}
				
				if (blockType == QueueHelper.SearchFile (1117140)) {
					int label = stream.ReadByte ();
					if (label <= QueueHelper.SearchFile (1117160)) {
						if (label == QueueHelper.SearchFile (1117164)) {
							transparentIndex = QueueHelper.SearchFile (1117196);
						} else if (label == QueueHelper.SearchFile (1117168)) {
							// Control block layout: size, flags, two delay bytes, transparent
							// index, then a terminator. The index is kept only when the flag test
							// shows transparency is on.
							int blockSize = stream.ReadByte ();
							int flags = stream.ReadByte ();
							int delayLow = stream.ReadByte ();
							int delayHigh = stream.ReadByte ();
							transparentIndex = stream.ReadByte ();
							if (((flags & QueueHelper.SearchFile (1117180)) == QueueHelper.SearchFile (1117184) ? 1 : 0) == QueueHelper.SearchFile (1117188)) {
								transparentIndex = QueueHelper.SearchFile (1117192);
							}
							stream.ReadByte ();
						}
					}
					// Every other label, including labels above the bound, has its sub-blocks
					// skipped so the stream lands on the next block.
					if (label != QueueHelper.SearchFile (1117168)) {
						SkipDataBlocks (stream);
					}
				} else if (blockType == QueueHelper.SearchFile (1117144)) {
					FormStream frame = new FormStream (colorResolution, transparentIndex, globalPalette);
					if (frame.OpenNetwork (stream)) {
						frames.Add (frame);
					} else {
						readBlocks = QueueHelper.SearchFile (1117152) != 0;
					}
					transparentIndex = QueueHelper.SearchFile (1117156);
				} else if (blockType == QueueHelper.SearchFile (1117148)) {
					readBlocks = QueueHelper.SearchFile (1117200) != 0;
				}
			}
		}

		/// <summary>
		/// Consumes size-prefixed sub-blocks until a zero or missing size byte, and returns early
		/// if the stream ends partway through a block.
		/// </summary>
		private static void SkipDataBlocks (Stream stream)
		{
			int size;
			while ((size = stream.ReadByte ()) > 0) {
				for (int i = 0; i < size; i++) {
					if (stream.ReadByte () < 0) {
						return;
					}
				}
			}
		}

		/// <summary>
		/// Reads a fixed-size header and accepts it only when four bytes match and the remaining
		/// bytes pass the nested test.
		/// </summary>
		internal static bool LoadOutline (Stream stream)
		{
			byte[] header = new byte[QueueHelper.SearchFile (1117204)];
			stream.Read (header, QueueHelper.SearchFile (1117208), QueueHelper.SearchFile (1117212));

			int result;
			if (header[QueueHelper.SearchFile (1117216)] == QueueHelper.SearchFile (1117220) && header[QueueHelper.SearchFile (1117224)] == QueueHelper.SearchFile (1117228) && header[QueueHelper.SearchFile (1117232)] == QueueHelper.SearchFile (1117236) && header[QueueHelper.SearchFile (1117240)] == QueueHelper.SearchFile (1117244)) {
				result = header[QueueHelper.SearchFile (1117248)] == QueueHelper.SearchFile (1117252) ? QueueHelper.SearchFile (1117276) : header[QueueHelper.SearchFile (1117256)] != QueueHelper.SearchFile (1117260) ? QueueHelper.SearchFile (1117272) : header[QueueHelper.SearchFile (1117264)] == QueueHelper.SearchFile (1117268) ? 1 : 0;
			} else {
				result = QueueHelper.SearchFile (1117280);
			}
			return result != 0;
		}
		
		private void ReadScreenDescriptor (LittleEndianNumberReader source)
		{
			width = source.RebuildToolbar ();
			height = source.RebuildToolbar ();
			
			byte flags = (byte)source.BuildFile ();

			bool hasGlobalPalette = (flags & QueueHelper.SearchFile (1117284)) == QueueHelper.SearchFile (1117288);
			int paletteSize = QueueHelper.SearchFile (1117292) << ((flags & QueueHelper.SearchFile (1117296)) + QueueHelper.SearchFile (1117300) & QueueHelper.SearchFile (1117304));
			if (hasGlobalPalette) {
				globalPalette = new byte[QueueHelper.SearchFile (1117308) * paletteSize];
			}
			
			// The colour resolution is a bit field taken from the flags, plus an offset.
			colorResolution = (byte)((flags >> QueueHelper.SearchFile (1117312) & QueueHelper.SearchFile (1117316)) + QueueHelper.SearchFile (1117320));
			
			// The background index and aspect ratio are read only to move the stream past the rest
			// of the descriptor.
			byte backgroundIndex = (byte)source.BuildFile ();
			int aspectRatio = source.BuildFile ();
		}
	}
}
