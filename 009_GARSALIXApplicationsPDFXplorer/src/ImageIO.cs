/*
 * Turns an image's stored pixel data into display bytes: either one byte per pixel, or four bytes
 * per pixel with the fourth set to 255. The static factory picks a converter subclass from the
 * image's pixel format. When that format is Onlybw, it looks one level down at the wrapped
 * context's format, and for Unsign at its component count. Callers then ask for one pixel, by
 * linear index or by coordinates, or for a run of pixels along a row. Each read seeks the image's
 * shared stream to a computed offset before reading.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class CommandQueue : PcitureConverter
	{
		Dictionary<byte, int> lookup;
		/// <summary>
		/// Scratch array of normalized components, reused across calls so each pixel does not
		/// allocate it again.
		/// </summary>
		double[] components;
		int bytesPerPixel;


		internal CommandQueue(ContextSet image)
			: base(image)
		{
			this.lookup = new Dictionary<byte, int>();
			// Sets how many stored bytes make up one pixel, which fixes both the stream offsets
			// and the output spacing below.
			this.bytesPerPixel = image.RebuildMethod.FormatConfig;
			this.components = new double[bytesPerPixel];

		}


		internal override void ReplaceFunction(int x, int y, byte[] buffer, int offset)
		{
			byte[] data = new byte[this.bytesPerPixel];
			// Pixels are packed with no row padding. For example, width 10, x=2, y=1 and 3 bytes
			// per pixel give offset (1*10+2)*3 = 36.
			int position = (y * outputInitialized.EditDockingPane + x) * this.bytesPerPixel;
			outputInitialized.InsertGroup.Position = position;
			outputInitialized.InsertGroup.Read(data, 0, data.Length);
			for (int i = 0; i < data.Length; i += 1)
				this.components[i] = (data[i]) / (255.0);
			outputInitialized.RebuildMethod.SaveClient(this.components, 0, buffer, offset);
			// Byte offset+3 is forced opaque, so the buffer must hold at least four bytes from
			// offset.
			buffer[offset + 3] = 255;
		}


		internal override void ResolveControl(int x, int y, int count, byte[]
			buffer, int offset)
		{
			byte[] data = new byte[count * this.bytesPerPixel];
			outputInitialized.InsertGroup.Position = (y * outputInitialized.EditDockingPane + x) * this.bytesPerPixel;
			outputInitialized.InsertGroup.Read(data, 0, data.Length);

			// Copies the raw bytes without the color conversion used for single pixels, and
			// appends a 255 after each pixel. Output pixels are therefore bytesPerPixel+1 bytes
			// apart, for example 4 apart when 3 bytes are stored.
			int component = 0;
			for (int i = 0; i < count; i += 1)
			{
				component = 0;

				for (; component < this.bytesPerPixel; component += 1)
					buffer[offset + i * (this.bytesPerPixel + 1) + component] = data[i *
				this.bytesPerPixel + component];

				buffer[offset + i * (this.bytesPerPixel + 1) + component] = 255;
			}
		}
	}

	internal class QueueList : PcitureConverter
	{
		int stride;
		int position;


		internal QueueList(ContextSet image, bool fourByteOutput)
			: base(image)
		{
			// Bytes per row, rounded up for packed depths. For example, width 10 at 1 bit gives
			// (10+7)/8 = 2 bytes. A depth not listed leaves stride at 0.
			switch (image.DisconnectBitmap)
			{
				case 1:
					stride = (image.EditDockingPane + 7) / 8; break;
				case 2:
					stride = (image.EditDockingPane + 3) / 4; break;
				case 4:
					stride = (image.EditDockingPane + 1) / 2; break;
				case 8:
					stride = image.EditDockingPane; break;
				case 24:
					stride = 3 * image.EditDockingPane; break;
			}

			containerHandle = fourByteOutput;
		}


		internal override void ReplaceFunction(int x, int y, byte[] buffer, int offset)
		{
			ResolveControl(x, y, 1, buffer, offset);
		}


		internal override void ResolveControl(int x, int y, int count, byte[] buffer, int offset)
		{
			if (outputInitialized.DisconnectBitmap == 1)
			{
				// One extra byte is read because a run that starts partway into a byte can span
				// one more byte. For example, x=5 with count=8 covers bits 5 through 12, which is
				// 2 bytes.
				int length = (count + 7) / 8 + 1;
				byte[] data = new byte[length];
				this.position = y * this.stride + x / 8;
				outputInitialized.InsertGroup.Position = this.position;

				outputInitialized.InsertGroup.Read(data, 0, length);

				if (containerHandle == true)
				{
					int index = 0;
					for (int i = 0; i < count; i += 1)
					{
						// Bits are taken most significant first, and each bit becomes 0 or 255.
						// The index moves to the next byte when x crosses a multiple of 8. In
						// four-byte mode only bytes 0 and 3 of each pixel are written.
						buffer[offset + 4 * i] = (byte)(((data[index] >> ((7 - x % 8) & 0x07)) & 0x01) * 255);
						buffer[offset + 4 * i + 3] = 255;
						x++;

						if (x % 8 == 0 && x != 0)
							index++;
					}
				}
				else
				{
					int index = 0;
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + i] = (byte)(((data[index] >> ((7 - x % 8) & 0x07)) & 0x01) * 255);
						x++;

						if (x % 8 == 0 && x != 0)
							index++;
					}
				}
			}
			else if (outputInitialized.DisconnectBitmap == 2)
			{
				// Four 2-bit samples per byte, rounded up.
				int length = (count + 3) / 4;
				byte[] data = new byte[length];
				this.position = y * this.stride + x / 4;
				outputInitialized.InsertGroup.Position = this.position;

				outputInitialized.InsertGroup.Read(data, 0, length);

				if (containerHandle == true)
				{
					for (int i = 0; i < count; i += 1)
					{
						// Multiplying by 85 spreads the values 0 to 3 over 0, 85, 170 and 255.
						buffer[offset + 4 * i] = (byte)(((data[i / 4] >> ((2 * (3 - (x + i) % 4)) & 0x07)) & 0x03) * 85);
						buffer[offset + 4 * i + 3] = 255;
					}
				}
				else
				{
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + i] = (byte)(((data[i / 4] >> ((2 * (3 - (x + i) % 4)) & 0x07)) & 0x03) * 85);
					}
				}
			}
			else if (outputInitialized.DisconnectBitmap == 4)
			{
				int length = (count + 1) / 2;
				byte[] data = new byte[length];
				this.position = y * this.stride + x / 2;
				outputInitialized.InsertGroup.Position = this.position;

				outputInitialized.InsertGroup.Read(data, 0, length);

				if (containerHandle == true)
				{
					for (int i = 0; i < count; i += 1)
					{
						// Picks the high nibble for even i and the low nibble for odd i.
						buffer[offset + 4 * i] = (byte)((data[i / 2] >> ((4 * (1 - i % 2)) & 0x07)) & 0x0f);
						// Repeating the nibble in both halves maps 0 to 15 onto 0 to 255. For
						// example, 0xA becomes 0xAA.
						buffer[offset + 4 * i] = (byte)(buffer[offset + 4 * i] + (buffer[offset + 4 * i] << 4));
						buffer[offset + 4 * i + 3] = 255;
					}
				}
				else
				{
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + i] = (byte)((data[i / 2] >> ((4 * (1 - i % 2)) & 0x07)) & 0x0f);
						buffer[offset + i] = (byte)(buffer[offset + i] + (buffer[offset + i] << 4));
					}
				}
			}
			else if (outputInitialized.DisconnectBitmap == 8)
			{
				int length = count;
				byte[] data = new byte[length];
				this.position = y * this.stride + x;
				outputInitialized.InsertGroup.Position = this.position;

				outputInitialized.InsertGroup.Read(data, 0, length);

				if (containerHandle == true)
				{
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + 4 * i] = data[i];
						buffer[offset + 4 * i + 3] = 255;
					}
				}
				else
				{
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + i] = data[i];
					}

				}
			}
			else if (outputInitialized.DisconnectBitmap == 24)
			{
				int length = 3 * count;
				byte[] data = new byte[length];
				this.position = y * this.stride + x * 3;
				outputInitialized.InsertGroup.Position = this.position;

				outputInitialized.InsertGroup.Read(data, 0, length);

				if (containerHandle == true)
				{
					for (int i = 0; i < count; i += 1)
					{
						// Gray value from weights of 30, 59 and 11 percent. For example, the
						// triple (255, 0, 0) gives 7650/100 = 76.
						buffer[offset + 4 * i] = (byte)(((data[3 * i] * 30) + (data[3 * i + 1] * 59) +
							(data[3 * i + 2] * 11)) / 100);
						buffer[offset + 4 * i + 3] = 255;
					}
				}
				else
				{
					for (int i = 0; i < count; i += 1)
					{
						buffer[offset + i] = (byte)(((data[3 * i] * 30) + (data[3 * i + 1] * 59) +
							(data[3 * i + 2] * 11)) / 100);

					}
				}
			}
		}
	}

	/// <summary>
	/// Converts the pixel data of an image into display bytes.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public  abstract class PcitureConverter
	{
		/// <summary>
		/// Whether each pixel is written as four bytes with an opaque alpha.
		/// </summary>
		protected bool containerHandle;
		/// <summary>
		/// Image being converted.
		/// </summary>
		protected ContextSet outputInitialized;

		/// <summary>
		/// Starts in one-byte-per-pixel mode. The factory sets the real mode after construction.
		/// </summary>
		protected PcitureConverter(ContextSet image)
		{
			outputInitialized = image;
			containerHandle = false;
		}

		internal bool AddPage
		{
			get { return containerHandle; }
		}

		/// <summary>
		/// Provides access to the image being converted.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ContextSet DisableVector
		{
			get { return outputInitialized; }
			set { outputInitialized = value; }
		}

		/// <summary>
		/// A subclass that does not override this rejects single-pixel reads with
		/// NotSupportedException.
		/// </summary>
		internal virtual void ReplaceFunction(int x, int y, byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// A subclass that does not override this rejects run reads with NotSupportedException.
		/// </summary>
		internal virtual void ResolveControl(int x, int y, int
			count, byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		internal void FindStore(int pixelIndex, byte[] buffer, int offset)
		{
			// Splits a row-major index into coordinates. For example, width 10 and index 23 give
			// x=3, y=2.
			int x = pixelIndex % outputInitialized.EditDockingPane;
			int y = pixelIndex / outputInitialized.EditDockingPane;

			ReplaceFunction(x, y, buffer, offset);
		}

		/// <summary>
		/// Gets a converter for the specified image.
		/// </summary>
		/// <param name="image">Specifies the image to be converted.</param>
		/// <param name="fourByteOutput">Specifies whether each pixel is written as four bytes with an opaque alpha.</param>
		/// <returns>An instance of a converter.</returns>
		internal static PcitureConverter DetachEmulator(ContextSet image, bool fourByteOutput)
		{
			PcitureConverter converter = null;

			// An image with no format context is treated as Gray.
			FileScope format = FileScope.Gray;


			if (image.RebuildMethod != null)
			{
				format = image.RebuildMethod.RebuildMethod;

				// For Onlybw the decision moves to the format of the wrapped context.
				if (format == FileScope.Onlybw)
				{
					var context = image.RebuildMethod as DomainContext;
					format = context.OpenPartition.RebuildMethod;

					if (format == FileScope.Unsign)
					{
						// Component counts 1, 3 and 4 are mapped to the listed formats. Any other
						// count keeps Unsign.
						switch (context.ReplaceGroup)
						{
							case 1:
								format = FileScope.DeleteArea;
								break;
							case 3:
								format = FileScope.LicenseContext;
								break;
							case 4:
								format = FileScope.NpQueue;
								break;
						}
					}
				}
			}


			// Palette4, Gray and Palette8 share one converter type, as do Bw and Onlybw. Formats
			// not listed throw NotSupportedException.
			switch (format)
			{
				case FileScope.Palette4:
				case FileScope.Gray:
					converter = new MenuItemConverter(image);
					break;
				case FileScope.Bit:
					converter = new DriveScope(image);
					break;
				case FileScope.Bw:
				case FileScope.Onlybw:
					converter = new QueueList(image, fourByteOutput);
					break;

				case FileScope.RGB:
					converter = new PackageSerializer(image);
					break;

				case FileScope.CMYK:
					converter = new OutlineAttribute(image);
					break;
				case FileScope.Soft16:
					converter = new CommandQueue(image);
					break;

				case FileScope.Unsign:
					break;

				case FileScope.Palette8:
					converter = new MenuItemConverter(image);
					break;

				default:
					throw new NotSupportedException(@"Common\Enum\PixelFormats.Indexed1");
			}

			// Overwrites whatever flag the subclass constructor set, so the caller's argument
			// decides the output mode for every converter built here.
			converter.containerHandle = fourByteOutput;

			return converter;
		}
	}
}
