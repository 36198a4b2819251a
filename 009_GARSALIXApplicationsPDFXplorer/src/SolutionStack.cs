/*
 * Parses an uncompressed bitmap-style image from a stream into RGB pixel bytes and then describes
 * it as a ToolboxCollection. GenerateOutline must run first. It checks the header, reads the
 * width, row count and bits per pixel, reads a palette for 1, 4 and 8 bits, and writes the rows
 * into childLock in the order set by the sign of the row count. For 32-bit pixels the fourth byte
 * goes into a separate parentValues stream. PublishPciture then reads these fields and rewinds
 * childLock, and UnregisterPage is a standalone check of the first 12 bytes against a fixed
 * signature.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class SolutionStack
	{		
		/// <summary>
		/// Pixel width of the image.
		/// </summary>
		private int nextValues;
		/// <summary>
		/// Row count, stored positive once parsing is done.
		/// </summary>
		private int keywordsToken;
		/// <summary>
		/// Bits per pixel as read from the header.
		/// </summary>
		private int addressPosition;
		/// <summary>
		/// Palette stored as RGB triplets, filled only for 1, 4 and 8 bits.
		/// </summary>
		private byte[] outputCache;		

		/// <summary>
		/// Holds the fourth byte of each 32-bit pixel and stays null for other depths;
		/// PublishPciture uses this to decide whether to attach a second entry.
		/// </summary>
		private ServerLoader parentValues;
		/// <summary>
		/// Receives the unpacked pixel rows.
		/// </summary>
		private ServerLoader childLock;

		internal SolutionStack() 
		{ 				
			childLock = new ServerLoader();										
		}

		internal void GenerateOutline(Stream nextValues)
		{
			// 0. Create BinaryReader
			BinaryReader br = new BinaryReader(nextValues);

			// 1. Check file header
			int start = br.ReadInt16();
			// The stream must start with this 16-bit value, which BinaryReader reads
			// little-endian.
			if (start != 0x000c)
			{
				throw new SolutionFactory("Wrong file header");
			}

			// Skip 4 bytes
			br.ReadBytes(4);

			// get the location of image data
			int headerLength = br.ReadInt32();
			// headerLength is the offset where the pixel rows begin, and every row seek below is
			// made relative to it.
			int skipLength = br.ReadInt32();

			// get image dimension information
			this.nextValues = br.ReadInt32();
			keywordsToken = br.ReadInt32();
			// Bounds the width so that later multiplications by 4 fit in an int, and rejects a row
			// count larger than the number of bytes after the header.
			long available = nextValues.Length - headerLength;
			if (this.nextValues < 0 || this.nextValues > int.MaxValue / 4 ||
				Math.Abs((long)keywordsToken) > Math.Max(available, 0L))
			{
				throw new SolutionFactory("Wrong image dimensions");
			}
			// xo lists the source row indices in output order: -3 gives 0,1,2, while 3 gives
			// 2,1,0.
			int[] xo = new int[Math.Abs(keywordsToken)];
			if (keywordsToken < 0)
			{
				// increasing i
				keywordsToken = -keywordsToken;
				for (int i = 0; i < keywordsToken; ++i)
				{
					xo[i] = i;
				}
			}
			else
			{
				// decreasing i
				for (int i = 0; i < keywordsToken; ++i)
				{
					xo[i] = keywordsToken - i - 1;
				}
			}
			int  numberChars = br.ReadInt16();
			addressPosition = br.ReadInt16();
			// For the supported depths, checks that the padded row size times the row count fits
			// in the available bytes; for example, width 10 at 24 bits gives (240+7)/8 = 30 bytes,
			// padded up to 32.
			if (keywordsToken > 0 && (addressPosition == 1 || addressPosition == 4 || addressPosition == 8 ||
				addressPosition == 16 || addressPosition == 24 || addressPosition == 32))
			{
				long rowBytes = ((((long)this.nextValues * addressPosition + 7) / 8) + 3) & ~3L;
				if (rowBytes > available / keywordsToken)
				{
					throw new SolutionFactory("Wrong image dimensions");
				}
			}
			// Skips 24 header bytes that come before the palette.
			byte[] usePalette = br.ReadBytes(3 * 8);
			
			if (addressPosition == 1 || addressPosition == 4 || addressPosition == 8)
			{
				// The palette has 2^bits entries of four bytes each; the three colour bytes are
				// stored in reverse order, and the fourth byte is dropped.
				int n = (int)(Math.Pow(2, addressPosition));
				outputCache = new byte[3 * n];
				for (int i = 0; i < n; ++i)
				{
					outputCache[3 * i + 2] = br.ReadByte();
					outputCache[3 * i + 1] = br.ReadByte();
					outputCache[3 * i] = br.ReadByte();
					byte ignore = br.ReadByte(); // reserved it is zero
				}
			}
			
			// Reading the palette leaves the stream past the header fields, so this seeks back to
			// the pixel data.
			nextValues.Seek(headerLength, SeekOrigin.Begin);
			switch (addressPosition)
			{
				case 1:
					// Eight pixels fit in each byte. Rows are padded to a multiple of 4 bytes in
					// the file, but only the bz unpadded bytes are written; for example, width 20
					// gives 3 bytes, read as 4.
					int initialSize1 = (this.nextValues + 7) / 8;
					int bz = initialSize1;
					if ((initialSize1 % 4) != 0)
					{
						initialSize1 = initialSize1 + ((4 - (initialSize1 % 4)));
					}
					byte[] buffer1 = new byte[initialSize1];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						childLock.Write(buffer1, 0, bz);
					}
					break; 
				case 4:
					// Two pixels per byte, rounded up.
					initialSize1 = (this.nextValues + 1) / 2;
					int bs = initialSize1;
					if ((initialSize1 % 4) != 0)
					{
						initialSize1 = initialSize1 + ((4 - (initialSize1 % 4)));
					}
					buffer1 = new byte[initialSize1];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						childLock.Write(buffer1, 0, bs);
					}
					break;
				case 8:
					initialSize1 = this.nextValues;
					if ((initialSize1 % 4) != 0)
					{
						initialSize1 = initialSize1 + ((4 - (initialSize1 % 4)));
					}
					buffer1 = new byte[initialSize1];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						childLock.Write(buffer1, 0, this.nextValues);
					}
					break;
				case 16:
					// Each pixel is two little-endian bytes holding three 5-bit components. Each
					// component is scaled to the range 0–255 and truncated, so 31 gives 255 and 16
					// gives 131.
					initialSize1 = 2 * this.nextValues;
					if ((initialSize1 % 4) != 0)
					{
						initialSize1 = initialSize1 + ((4 - (initialSize1 % 4)));
					}
					buffer1 = new byte[initialSize1];
					byte[] tmpData1 = new byte[3 * this.nextValues];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						for (int j = 0; j < this.nextValues; j++)
						{
							int k = 2 * j;
							int cj = 3 * j;
							// the byte pair gets split into its components
							// each component has 5 significant bits
							int tm = buffer1[k] + (buffer1[k + 1] * 256);
							// The first output byte comes from bits 10–14.
							tmpData1[cj + 0] = (byte)(((tm & 0x7C00) >> 10) / 31.0 * 255.0);
							tmpData1[cj + 1] = (byte)(((tm & 0x3E0) >> 5) / 31.0 * 255.0);
							tmpData1[cj + 2] = (byte)((tm & 0x1F) / 31.0 * 255.0);
						}
						childLock.Write(tmpData1, 0 /* no offset */, tmpData1.Length);
					}
					break;
				case 24:
					initialSize1 = 3 * this.nextValues;
					if ((initialSize1 % 4) != 0)
					{
						initialSize1 = initialSize1 + ((4 - (initialSize1 % 4)));
					}
					buffer1 = new byte[initialSize1];
					tmpData1 = new byte[3 * this.nextValues];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						for (int j = 0; j < this.nextValues; j++)
						{
							int k = 3 * j;
							int cj = 3 * j;
							// Reverses the three bytes of each pixel into output order.
							tmpData1[cj] = buffer1[k + 2];
							tmpData1[cj + 1] = buffer1[k + 1];
							tmpData1[cj + 2] = buffer1[k];
						}
						childLock.Write(tmpData1, 0 /* no offset */, tmpData1.Length);
					}
					break;
				case 32:
					parentValues = new ServerLoader();
					// Four bytes per pixel is always a multiple of 4, so this case needs no
					// padding step.
					initialSize1 = 4 * this.nextValues;
					buffer1 = new byte[initialSize1];
					tmpData1 = new byte[3 * this.nextValues];
					byte[] depend1 = new byte[this.nextValues];
					foreach (int i in xo)
					{
						nextValues.Seek(headerLength + (i * initialSize1), SeekOrigin.Begin);
						nextValues.Read(buffer1, 0, initialSize1);
						for (int j = 0; j < this.nextValues; j++)
						{
							int k = 4 * j;
							int cj = 3 * j;
							tmpData1[cj] = buffer1[k + 2];
							tmpData1[cj + 1] = buffer1[k + 1];
							tmpData1[cj + 2] = buffer1[k];
							// The fourth byte of each pixel goes to parentValues, one byte per
							// pixel.
							depend1[j] = buffer1[k + 3];
						}
						childLock.Write(tmpData1, 0 /* no offset */, tmpData1.Length);
						parentValues.Write(depend1, 0 /* no offset */, depend1.Length);
					}
					break;
			}
		}

		internal ToolboxCollection PublishPciture()
		{
			ToolboxCollection target = new ToolboxCollection();

			target[ConfigDictionary.filterPosition] = ConfigDictionary.windowInitialized;
			// image dimensions
			target[ConfigDictionary.childData] = new LineTable(this.nextValues);
			target[ConfigDictionary.lockEnabled] = new LineTable(this.keywordsToken);
			// Depths above 8 are recorded as 8 bits per component.
			target[ConfigDictionary.nextUserData] = new LineTable(addressPosition <= 8 ? addressPosition : 8);
			// GenerateOutline leaves the pixel stream at its end, so it is rewound before being
			// handed to LoadMenu.
			childLock.Position = 0;
			switch (addressPosition) 
			{
				case 1:
				{
					// For 1 bit, builds a four-item AspectStack whose last item wraps the palette
					// bytes.
					AspectStack test = new AspectStack();

					test.DisposeActivity(ConfigDictionary.propStoreMap);
					test.DisposeActivity(ConfigDictionary.valuesSet);
					test.DisposeActivity(new LineTable(1));
					test.DisposeActivity(new FunctionHelper(outputCache));
					target[ConfigDictionary.captionEnabled] = test;
					break;
				}
				case 4:
				case 8:
				{
					ProjectTable test = new ProjectTable();

					test.OpenPage = new EditorInfo();
					// 3 << bits equals the palette byte length, so 8 bits gives 768, which matches
					// the length of outputCache.
					test.QuoteBitmap = 3 << (addressPosition & 0x1f);
					test.UncheckEditor = outputCache;

					target[ConfigDictionary.captionEnabled] = test.ExitPlugin;
					break;
				}
				case 16:
				case 24:
				case 32:
					target[ConfigDictionary.captionEnabled] = ConfigDictionary.valuesSet;
					break;
			}
			target[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
			target.ResolveAction = EmulatorTree.LoadMenu(childLock);

			// Only a 32-bit image sets parentValues, so only then is a second 8-bit entry built
			// from the fourth bytes and attached to the main one.
			if (parentValues != null)
			{
				ToolboxCollection mPhoto = new ToolboxCollection();
				mPhoto[ConfigDictionary.childData] = new LineTable(this.nextValues);
				mPhoto[ConfigDictionary.lockEnabled] = new LineTable(this.keywordsToken);
				mPhoto[ConfigDictionary.nextUserData] = new LineTable(8);
				mPhoto[ConfigDictionary.filterPosition] = ConfigDictionary.windowInitialized;
				mPhoto[ConfigDictionary.captionEnabled] = ConfigDictionary.parentSession;
				mPhoto[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
				mPhoto.ResolveAction = EmulatorTree.LoadMenu(parentValues);

				target[ConfigDictionary.activeKeywords] = mPhoto;
			}
			return target;
		}

		/// <summary>
		/// Reads up to 12 bytes, which advances the stream, and returns true only when all twelve
		/// match the fixed signature.
		/// </summary>
		internal static bool UnregisterPage(Stream nextValues) 
		{
			byte[] id = new byte[12];
			int bytesRead = nextValues.Read(id, 0, 12);
			return 
				id[00] == 0x00 && id[01] == 0x00 && id[02] == 0x0c &&
				id[03] == 0x6a && id[04] == 0x50 && id[05] == 0x20 &&
				id[06] == 0x20 && id[07] == 0x0d && id[08] == 0x0a &&
				id[09] == 0x87 && id[10] == 0x0a && id[11] == 0x02;
		}
	}
}
