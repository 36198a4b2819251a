/*
 * Turns image bytes from a stream into raw pixel bytes, either through System.Drawing or through a
 * JpegReader, using settings read from a PdfDictionary. The file also defines a few plain data
 * holders and a helper that pushes bytes through a ZlibStream. ProcessInvoker reads its settings
 * once, in the constructor. DeleteDomain may first copy the rest of a BitmapEventArgs input into a
 * fresh buffer, then decodes it and writes the pixel rows into the StreamBuffer it is given.
 * BookmarkDictionary is fed by either RebuildToolbar overload and is ended with ToggleDialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class ProcessInvoker
	{
		private PdfDictionary keywordsID;
		/// <summary>
		/// Read from the dictionary in the constructor. This value and previousLock help pick the
		/// decode path, and this value, firstCategory and lastHandler are all passed to
		/// JpegReader.FindDialog.
		/// </summary>
		private bool windowAvailable;
		private int firstCategory;
		private int lastHandler;

		/// <summary>
		/// Changed only through ToggleAssistant. When it or windowAvailable is true, a fixed value
		/// decides the decode path and the lastHandler argument is ignored.
		/// </summary>
		private bool previousLock;

		internal ProcessInvoker(PdfDictionary keywordsID)
		{
			this.keywordsID = keywordsID;

			// Kept as the default when neither the dictionary nor its nested entry supplies a
			// value.
			lastHandler = QueueHelper.SearchFile(1836389);

			// With a null dictionary, windowAvailable stays false and firstCategory stays zero,
			// while lastHandler keeps the default set above.
			if (this.keywordsID != null)
			{
				string skin = this.keywordsID.BuildEmulator(LineManager.ExtractControl(3031), "");

				windowAvailable = BuildFile(this.keywordsID);
				firstCategory = this.keywordsID.ToggleMemory(AspectSettings.valuesHeader, QueueHelper.SearchFile(1836393));

				// The nested entry is optional; only when it is a PdfDictionary does it override
				// the default in lastHandler.
				PdfDictionary c = this.keywordsID[AspectSettings.propStoreLength] as PdfDictionary;
				if (c != null)
				{
					lastHandler = c.ToggleMemory(AspectSettings.firstCategory, QueueHelper.SearchFile(1836397));
				}
			}
		}

		internal bool ToggleAssistant
		{
			get { return previousLock; }
			set { previousLock = value; }
		}

		/// <summary>
		/// Decodes into a new BitmapEventArgs and returns it, including when the decode ends early
		/// without writing anything.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal StreamBuffer DeleteDomain(Stream keywordsID, bool windowAvailable, bool firstCategory)
		{
			BitmapEventArgs ms = new BitmapEventArgs();
			DeleteDomain(keywordsID, (StreamBuffer)ms, windowAvailable, firstCategory);
			return ms;
		}

		[System.Security.SecuritySafeCritical]
		internal void DeleteDomain(System.IO.Stream keywordsID, StreamBuffer windowAvailable, bool firstCategory, bool lastHandler)
		{
			// shift down nested byte buffers
			BitmapEventArgs nb = (keywordsID as BitmapEventArgs);

			// Only a BitmapEventArgs input is scanned. Bytes are read one at a time while the loop
			// condition holds, and level counts them; reading one particular value ends the whole
			// call with no output.
			if (nb != null)
			{
				int level = QueueHelper.SearchFile(1836205);
				int hit = nb.Peek();

				while ((hit == QueueHelper.SearchFile(1836217) ? 1 : 0) == QueueHelper.SearchFile(1836221))
				{
					hit = nb.ReadByte();

					level += QueueHelper.SearchFile(1836209);

					if (hit == QueueHelper.SearchFile(1836213))
					{
						return;
					}
				}

				// When enough bytes were consumed, the position steps back and all remaining bytes
				// are copied into a new buffer. That buffer replaces the input and is rewound
				// before decoding.
				if (level > QueueHelper.SearchFile(1836225))
				{
					nb.Position = nb.Position - QueueHelper.SearchFile(1836229);

					byte[] data = new byte[QueueHelper.SearchFile(1836233)];
					BitmapEventArgs bytes2 = new BitmapEventArgs();

					int read = nb.Read(data, QueueHelper.SearchFile(1836237), data.Length);

					while (read > QueueHelper.SearchFile(1836249))
					{
						bytes2.Write(data, QueueHelper.SearchFile(1836241), read);

						read = nb.Read(data, QueueHelper.SearchFile(1836245), data.Length);
					}

					keywordsID = bytes2;
					keywordsID.Position = QueueHelper.SearchFile(1836253);
				}
			}

			// When the flags select it, the data is decoded through System.Drawing; otherwise it
			// goes to JpegReader.
			if ((byte)(!(!this.windowAvailable && !previousLock) ? QueueHelper.SearchFile(1836261) : ((lastHandler ? 1 : 0) == QueueHelper.SearchFile(1836257) ? 1 : 0)) != 0)
			{

				Bitmap bi = null;

				try
				{
					// Any exception from the Bitmap constructor ends the call with nothing written
					// to the output.
					bi = new Bitmap(keywordsID);
				}
				catch
				{
					return;
				}

				// Bytes per pixel are chosen from the pixel format. Each row is later written as
				// width * spp bytes, so any padding in the stride is dropped.
				int spp = (int)bi.PixelFormat == QueueHelper.SearchFile(1836265) ? QueueHelper.SearchFile(1836273) : QueueHelper.SearchFile(1836269);

				int width = bi.Width;
				int height = bi.Height;

				Rectangle rect = new Rectangle(QueueHelper.SearchFile(1836277), QueueHelper.SearchFile(1836281), width, height);
				// Locks the whole image in its own format. Scan0 then moves from row to row by
				// adding stride each time.
				BitmapData lockedData = bi.LockBits(rect, (ImageLockMode)QueueHelper.SearchFile(1836285), bi.PixelFormat);

				int stride = lockedData.Stride;
				byte[] row = new byte[stride];

				IntPtr p = lockedData.Scan0;

				if (spp == QueueHelper.SearchFile(1836289))
				{
					if (firstCategory)
					{
						// This branch needs the output to be a ToolboxDesigner, because the pixels
						// go into a buffer it exposes and not into the stream.
						ToolboxDesigner dpb = windowAvailable as ToolboxDesigner;

						byte[] dataBuffer = dpb.GenerateView[QueueHelper.SearchFile(1836293)];

						for (int y = QueueHelper.SearchFile(1836297); y < height; y += QueueHelper.SearchFile(1836333))
						{
							Marshal.Copy(p, row, QueueHelper.SearchFile(1836301), row.Length);

							for (int x = QueueHelper.SearchFile(1836305); x < width; x += QueueHelper.SearchFile(1836329))
							{
								// This is the row-major pixel number times a per-pixel step. For
								// example, with width 10, pixel x 3, y 2 is pixel 23, so its slots
								// start at 23 times that step.
								int idx = QueueHelper.SearchFile(1836309) * (y * width + x);
								// The three assignments copy bytes from each source pixel into the
								// buffer in a rearranged order.
								dataBuffer[idx] = row[spp * x + QueueHelper.SearchFile(1836313)];
								dataBuffer[idx + QueueHelper.SearchFile(1836317)] = row[spp * x + QueueHelper.SearchFile(1836321)];
								dataBuffer[idx + QueueHelper.SearchFile(1836325)] = row[spp * x];
							}

							p = new IntPtr(p.ToInt64() + stride);
						}
					}
					else
					{
						for (int y = QueueHelper.SearchFile(1836337); y < height; y += QueueHelper.SearchFile(1836365))
						{
							Marshal.Copy(p, row, QueueHelper.SearchFile(1836341), row.Length);

							for (int x = QueueHelper.SearchFile(1836345); x < width; x += QueueHelper.SearchFile(1836357))
							{
								// Swaps the first byte of each pixel with another of its bytes
								// inside the row copy only. The locked bitmap memory is left
								// unchanged.
								byte b = row[spp * x];
								row[spp * x] = row[spp * x + QueueHelper.SearchFile(1836349)];

								row[spp * x + QueueHelper.SearchFile(1836353)] = b;
							}

							windowAvailable.Write(row, QueueHelper.SearchFile(1836361), width * spp);
							
							p = new IntPtr(p.ToInt64() + stride);
						}
					}
				}
				else{
					for (int y = QueueHelper.SearchFile(1836369); y < height; y += QueueHelper.SearchFile(1836381))
					{
						// Other formats are copied row by row unchanged, again writing width * spp
						// bytes per row.
						Marshal.Copy(p, row, QueueHelper.SearchFile(1836373), stride);

						windowAvailable.Write(row, QueueHelper.SearchFile(1836377), width * spp);

						p = new IntPtr(p.ToInt64() + stride);
					}
				}

				// Releases the locked bits before the bitmap is disposed.
				bi.UnlockBits(lockedData);
				bi.Dispose();
			}
			else{
				JpegReader raw = new JpegReader(keywordsID);

				// On success CheckDeployment fills the output. Otherwise the output is set to a
				// fixed length instead.
				if (raw.FindDialog(this.windowAvailable, this.firstCategory, this.lastHandler))
				{
					raw.CheckDeployment(windowAvailable, firstCategory);
				}
				else
				{
					windowAvailable.SetLength(QueueHelper.SearchFile(1836385));
				}
			}
		}

	}

	/// <summary>
	/// Holds five integers and has no behaviour.
	/// </summary>
	internal class ActivatorTable
	{
		internal int keywordsID;
		internal int windowAvailable;
		internal int firstCategory;
		internal int lastHandler;
		internal int previousLock;
	}

	/// <summary>
	/// Holds data only; its arrays get fixed sizes when the object is created.
	/// </summary>
	public class ToolboxType
	{
		internal bool [] keywordsID = new bool[QueueHelper.SearchFile(1836401)];
		internal int[] firstCategory = new int[QueueHelper.SearchFile(1836405)];
		internal int[] lastHandler = new int[QueueHelper.SearchFile(1836409)];
		internal int windowAvailable;
		internal int previousLock;
		internal int uriSet;
		internal int urlCollection;
		internal int urlLength;
	}

	/// <summary>
	/// Holds data only; its four arrays get fixed sizes when the object is created.
	/// </summary>
	internal class NetworkToken
	{
		internal int[] keywordsID = new int[QueueHelper.SearchFile(1836413)];
		internal short[] windowAvailable = new short[QueueHelper.SearchFile(1836417)];
		internal short[] firstCategory = new short[QueueHelper.SearchFile(1836421)];
		internal int[] lastHandler = new int[QueueHelper.SearchFile(1836425)];
	}

	/// <summary>
	/// Passes its string to the IconOptions constructor and adds nothing else.
	/// </summary>
	public class ProcessLoader : IconOptions
	{
		public ProcessLoader(String keywordsID)
			: base(keywordsID)
		{
		}
	}

	/// <summary>
	/// Wraps a stream in a ZlibStream whose direction and mode are set in the constructor.
	/// </summary>
	internal class BookmarkDictionary
	{
		private Stream keywordsID;
		private ZlibStream windowAvailable;
		/// <summary>
		/// Chunk buffer reused by every call to the Stream overload of RebuildToolbar.
		/// </summary>
		private byte[] firstCategory = new byte[QueueHelper.SearchFile(1836449)];

		internal BookmarkDictionary(Stream keywordsID)
		{
			this.keywordsID = keywordsID;
			windowAvailable = new ZlibStream(keywordsID, (ZlibDirection)QueueHelper.SearchFile(1836453), (GroupContext)QueueHelper.SearchFile(1836457));
		}

		internal void RebuildToolbar(Stream keywordsID)
		{
			// Pushes the source through the ZlibStream one buffer at a time, for as long as Read
			// returns counts above the loop's bound.
			int read = keywordsID.Read(firstCategory, QueueHelper.SearchFile(1836429), firstCategory.Length);

			while (read > QueueHelper.SearchFile(1836441))
			{
				windowAvailable.Write(firstCategory, QueueHelper.SearchFile(1836433), read);

				read = keywordsID.Read(firstCategory, QueueHelper.SearchFile(1836437), firstCategory.Length);
			}
		}

		internal void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory)
		{
			// Writes the slice that starts at offset windowAvailable and is firstCategory bytes
			// long.
			int decodeBit = this.windowAvailable.Write(keywordsID, windowAvailable, firstCategory);
		}

		internal void ToggleDialog()
		{
			// Finish comes before Close so the zlib stream completes its output. Afterwards the
			// wrapped stream's position is reset.
			windowAvailable.Finish();
			windowAvailable.Close();
			keywordsID.Position = QueueHelper.SearchFile(1836445);
		}
	}
}
