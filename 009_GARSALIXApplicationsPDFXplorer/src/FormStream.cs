/*
 * Holds one LZW-compressed indexed image frame. OpenNetwork parses its descriptor, an optional
 * local palette and the length-prefixed data blocks into compressedData. ListActivity then builds
 * a dictionary of PDF objects for the frame, calling DecodeImage to expand the codes into one byte
 * per pixel and to reorder rows when the frame is interlaced. The palette starts as the one passed
 * to the constructor and is replaced when the descriptor announces a local one, so ListActivity
 * relies on a successful OpenNetwork having run first.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class FormStream
	{
		private int left;
		private int top;
		private int width;
		private int height;
		private int colorResolution;
		private byte[] palette;
		private bool interlaced;
		private int minCodeSize;

		/// <summary>
		/// Palette index to mask out, or a sentinel meaning none; when it is set, ListActivity adds
		/// a two-entry mask that uses this index for both bounds.
		/// </summary>
		private int transparentIndex;
		/// <summary>
		/// Holds the data-block payloads joined end to end; DecodeImage reads codes from it,
		/// starting at the position OpenNetwork rewinds to.
		/// </summary>
		private BitmapEventArgs compressedData;

		internal FormStream (int colorResolution, int transparentIndex, byte[] palette)
		{
			this.colorResolution = colorResolution;
			this.transparentIndex = transparentIndex;
			this.palette = palette;
			compressedData = new BitmapEventArgs ();
		}
		
		internal int ToggleBitmap {
			get { return width; }
		}
		
		internal int IncreaseXmlFile {
			get { return height; }
		}
		
		/// <summary>
		/// Returns false when the local palette or a data block is shorter than announced, or when
		/// the code-size byte equals the stored sentinel; the caller then stops reading frames.
		/// </summary>
		internal bool OpenNetwork (Stream stream)
		{
			LittleEndianNumberReader reader = new LittleEndianNumberReader (stream);
			left = reader.RebuildToolbar ();
			top = reader.RebuildToolbar ();
			width = reader.RebuildToolbar ();
			height = reader.RebuildToolbar ();
			
			byte flags = (byte)reader.BuildFile ();

			// Flag bits say whether a local palette is present, give its entry count as a shift of
			// a base count, and mark interlacing.
			bool hasLocalPalette = (flags & QueueHelper.SearchFile (1117328)) == QueueHelper.SearchFile (1117332);
			int paletteSize = QueueHelper.SearchFile (1117336) << ((flags & QueueHelper.SearchFile (1117340)) + QueueHelper.SearchFile (1117344) & QueueHelper.SearchFile (1117348));
			if (hasLocalPalette) {
				palette = new byte[QueueHelper.SearchFile (1117352) * paletteSize];
			}
			interlaced = (flags & QueueHelper.SearchFile (1117356)) == QueueHelper.SearchFile (1117360);

			if (hasLocalPalette) {
				int paletteRead = stream.Read (palette, QueueHelper.SearchFile (1117364), palette.Length);
				if ((paletteRead == palette.Length ? 1 : 0) == QueueHelper.SearchFile (1117368)) {
					return QueueHelper.SearchFile (1117372) != 0;
				}
			}

			minCodeSize = stream.ReadByte ();
			
			if (minCodeSize == QueueHelper.SearchFile (1117376)) {
				return QueueHelper.SearchFile (1117380) != 0;
			}
			
			// Data arrives as blocks, each prefixed by a size byte. The loop stops at a size no
			// greater than the stored bound, and a block is copied to compressedData only when it
			// was read in full.
			int bytesRead = QueueHelper.SearchFile (1117384);
			int blockSize = stream.ReadByte ();
			byte[] bytes = new byte[QueueHelper.SearchFile (1117388)];
			while (blockSize > QueueHelper.SearchFile (1117404)) {
				bytesRead = stream.Read (bytes, QueueHelper.SearchFile (1117392), blockSize);
				if (bytesRead == blockSize) {
					compressedData.Write (bytes, QueueHelper.SearchFile (1117396), blockSize);
				} else {
					return QueueHelper.SearchFile (1117400) != 0;
				}

				blockSize = stream.ReadByte ();
			}
			
			// Rewinds so that DecodeImage starts reading at the first code.
			compressedData.Position = QueueHelper.SearchFile (1117408);
			return QueueHelper.SearchFile (1117412) != 0;
		}

		/// <summary>
		/// Both the pixel indexes and the palette become PDF streams through
		/// TemplateResolver.ToggleBitmap, and the colour-space array bundles two names, a
		/// highest-index number and the palette stream. palette must be non-null here because new
		/// MemoryStream rejects null; without a local palette, the global one from the constructor
		/// is used.
		/// </summary>
		internal ViewEditor ListActivity (bool option)
		{
			ViewEditor image = new ViewEditor ();
			
			image[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			image[AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			image[AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)ToggleBitmap);
			image[AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)IncreaseXmlFile);
			image[AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (QueueHelper.ToggleAssistant (1117416));

			image.UnregisterActivator = TemplateResolver.ToggleBitmap (DecodeImage ());
			
			if ((transparentIndex == QueueHelper.SearchFile (1117424) ? 1 : 0) == QueueHelper.SearchFile (1117428)) {
				PdfArray mask = new PdfArray ();
				mask.CheckDeployment (new PdfNumber ((double)transparentIndex));
				mask.CheckDeployment (new PdfNumber ((double)transparentIndex));
				
				image[AspectSettings.activeValues] = (PdfObject)mask;
			}

			ViewEditor paletteData = new ViewEditor ();
			paletteData[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			paletteData.UnregisterActivator = TemplateResolver.ToggleBitmap (new MemoryStream (palette));

			PdfArray colorSpace = new PdfArray ();
			colorSpace.CheckDeployment (AspectSettings.wrapperCount);
			colorSpace.CheckDeployment (AspectSettings.idToken);
			colorSpace.CheckDeployment (new PdfNumber ((double)(palette.Length / QueueHelper.SearchFile (1117432) - QueueHelper.SearchFile (1117436))));
			colorSpace.CheckDeployment (paletteData);
			image[AspectSettings.childPath] = (PdfObject)colorSpace;
			
			return image;
		}

		/// <summary>
		/// Variable-width LZW decoder. Codes are taken least-significant bit first from
		/// compressedData, the prefix and suffix tables hold the dictionary, and pixelStack
		/// collects one code's bytes in reverse so they can be popped one pixel per outer
		/// iteration. Decoding stops after width times height pixels, at the end code, at a code
		/// above nextCode, or when the table is full.
		/// </summary>
		private StreamBuffer DecodeImage ()
		{
			FixedCapacityStream output = new FixedCapacityStream (width * height);
			
			int pixelCount = width * height;
			int codeSize = minCodeSize + QueueHelper.SearchFile (1117440);
			int clearCode = QueueHelper.SearchFile (1117444) << (minCodeSize & QueueHelper.SearchFile (1117448));
			int endCode = clearCode + QueueHelper.SearchFile (1117452);
			int nextCode = endCode + QueueHelper.SearchFile (1117456);
			int code = QueueHelper.SearchFile (1117460);
			int oldCode = QueueHelper.SearchFile (1117464);
			int codeMask = (QueueHelper.SearchFile (1117468) << (codeSize & QueueHelper.SearchFile (1117472))) - QueueHelper.SearchFile (1117476);
			int bitCount = QueueHelper.SearchFile (1117480);
			int[] prefix = new int[QueueHelper.SearchFile (1117484)];
			int[] suffix = new int[QueueHelper.SearchFile (1117488)];
			int[] pixelStack = new int[QueueHelper.SearchFile (1117492)];
			int stackTop = QueueHelper.SearchFile (1117496);
			int pixelIndex = QueueHelper.SearchFile (1117500);
			int bitBuffer = QueueHelper.SearchFile (1117504);
			int firstChar = QueueHelper.SearchFile (1117508);
			int inCode = QueueHelper.SearchFile (1117512);
			
			// Seeds the root entries: each code below clearCode decodes to its own value and
			// carries the sentinel prefix that ends a chain walk.
			for (code = QueueHelper.SearchFile (1117516); code < clearCode; code += QueueHelper.SearchFile (1117524)) {
				prefix[code] = QueueHelper.SearchFile (1117520);
				suffix[code] = (byte)code;
			}
			
			while (pixelIndex < pixelCount) {
				// A new code is decoded only after every byte of the previous one has been popped.
				if (stackTop == QueueHelper.SearchFile (1117528)) {
					if (bitCount < codeSize) {
						// Places the next byte above the bits already held, so the lowest bits
						// always form the next code.
						bitBuffer += compressedData.ReadByte () << (bitCount & QueueHelper.SearchFile (1117532));
						bitCount += QueueHelper.SearchFile (1117536);
						continue;
					}
					code = bitBuffer & codeMask;
					bitBuffer = bitBuffer >> (codeSize & QueueHelper.SearchFile (1117540));
					bitCount -= codeSize;
					
					if (code > nextCode ? QueueHelper.SearchFile (1117544) != 0 : code == endCode) {
						break;
					}
					// A clear code resets the code width, the mask and the next free slot; the
					// code after it is then handled as a first code with no predecessor.
					if (code == clearCode) {
						codeSize = minCodeSize + QueueHelper.SearchFile (1117548);
						codeMask = (QueueHelper.SearchFile (1117552) << (codeSize & QueueHelper.SearchFile (1117556))) - QueueHelper.SearchFile (1117560);
						nextCode = clearCode + QueueHelper.SearchFile (1117564);
						oldCode = QueueHelper.SearchFile (1117568);
						continue;
					}
					if (oldCode == QueueHelper.SearchFile (1117572)) {
						pixelStack[stackTop] = suffix[code];
						stackTop += QueueHelper.SearchFile (1117576);
						oldCode = code;
						firstChar = code;
						continue;
					}
					inCode = code;
					// A code equal to nextCode is not in the table yet. It decodes as oldCode's
					// string followed by that string's first byte, so firstChar is pushed first
					// and oldCode is expanded in its place.
					if (code == nextCode) {
						pixelStack[stackTop] = (byte)firstChar;
						stackTop += QueueHelper.SearchFile (1117580);
						code = oldCode;
					}
					// Walks the prefix chain and pushes suffixes. For example, a code c whose
					// prefix is p, where p's prefix is the root q, pushes suffix[c] and suffix[p]
					// here, and suffix[q] is pushed below. Popping then returns q's byte first and
					// c's byte last.
					while (code > clearCode) {
						pixelStack[stackTop] = suffix[code];
						stackTop += QueueHelper.SearchFile (1117584);
						code = prefix[code];
					}
					firstChar = suffix[code];
					if (nextCode > QueueHelper.SearchFile (1117588)) {
						break;
					}
					pixelStack[stackTop] = suffix[code];
					stackTop += QueueHelper.SearchFile (1117592);
					// The new entry is oldCode's string followed by the first byte of the current
					// string.
					prefix[nextCode] = oldCode;
					suffix[nextCode] = firstChar;
					nextCode += QueueHelper.SearchFile (1117596);
					// Widens codes once nextCode equals codeMask plus a stored offset, but only
					// while nextCode stays under the upper limit.
					if (nextCode != codeMask + QueueHelper.SearchFile (1117600) ? QueueHelper.SearchFile (1117608) != 0 : nextCode < QueueHelper.SearchFile (1117604)) {
						codeSize += QueueHelper.SearchFile (1117612);
						codeMask = (QueueHelper.SearchFile (1117616) << (codeSize & QueueHelper.SearchFile (1117620))) - QueueHelper.SearchFile (1117624);
					}
					oldCode = inCode;
				}
				
				// Pops one byte per pass, so the output grows by exactly one pixel per iteration
				// until pixelCount is reached.
				stackTop -= QueueHelper.SearchFile (1117628);
				output.WriteByte ((byte)pixelStack[stackTop]);
				pixelIndex++;
			}
			
			// Rows were stored pass by pass. Each pass takes a start row and a row step from
			// passTable, and consecutive decoded rows are copied to start plus step times their
			// index within the pass.
			if (interlaced) {
				byte[] pixels = output.CopyProcess;
				byte[] reordered = new byte[pixelCount];
				
				int[] passTable = new int[QueueHelper.SearchFile (1117632)];
				QueueHelper.BuildFile (passTable, 1117636);
				int rowsInPass = QueueHelper.SearchFile (1117669);
				int sourceRow = QueueHelper.SearchFile (1117673);
				for (int pass = QueueHelper.SearchFile (1117677); pass < QueueHelper.SearchFile (1117733); pass += QueueHelper.SearchFile (1117729)) {
					// Computes this pass's row count from the height, the pass's start row and its
					// step.
					rowsInPass = (height - passTable[QueueHelper.SearchFile (1117681) * pass] + passTable[QueueHelper.SearchFile (1117685) * pass + QueueHelper.SearchFile (1117689)] - QueueHelper.SearchFile (1117693)) / passTable[QueueHelper.SearchFile (1117697) * pass + QueueHelper.SearchFile (1117701)];
					
					for (int row = QueueHelper.SearchFile (1117705); row < rowsInPass; row += QueueHelper.SearchFile (1117725)) {
						System.Buffer.BlockCopy (pixels, sourceRow * width, reordered, (passTable[QueueHelper.SearchFile (1117709) * pass] + passTable[QueueHelper.SearchFile (1117713) * pass + QueueHelper.SearchFile (1117717)] * row) * width, width);
						sourceRow += QueueHelper.SearchFile (1117721);
					}
				}
				
				// Copies the reordered rows back into pixels, the array obtained from output.
				System.Buffer.BlockCopy (reordered, QueueHelper.SearchFile (1117737), pixels, QueueHelper.SearchFile (1117741), pixelCount);
			}
			
			// Rewinds so the caller reads the pixel stream from its start.
			output.Position = QueueHelper.SearchFile (1117745);
			return output;
		}
	}
}
