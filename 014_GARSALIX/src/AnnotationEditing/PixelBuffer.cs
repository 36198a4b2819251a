using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AnnotationEditing
{
	/// <summary>
	/// ARGB pixel array pinned in memory and shared by a main bitmap and any extra resolution
	/// bitmaps. Those bitmaps read the array directly, so it must stay pinned until all of them are
	/// disposed.
	/// </summary>
	internal class PixelBuffer : IDisposable
	{
		private bool disposed;

		private int[] pixels;

		private GCHandle pixelsHandle;

		private IntPtr pixelsAddress;

		private List<Bitmap> resolutionBitmaps;

		private Bitmap bitmap;

		private int width;

		private int height;

		internal Bitmap GetBitmap()
		{
			return this.bitmap;
		}

		internal int Width
		{
			get
			{
				return this.width;
			}
		}

		internal int Height
		{
			get
			{
				return this.height;
			}
		}

		/// <summary>
		/// Uses 0xFFFFFFFF as the fill value.
		/// </summary>
		internal PixelBuffer(int width, int height) : this(width, height, 4294967295u)
		{
		}

		internal PixelBuffer(int width, int height, uint fillColor)
		{
			this.width = width;
			this.height = height;
			// The stride is width * 4 because each pixel is one 32-bit int. For example, a width
			// of 100 gives a stride of 400 bytes.
			this.pixels = new int[width * height];
			this.pixelsHandle = GCHandle.Alloc(this.pixels, GCHandleType.Pinned);
			this.pixelsAddress = Marshal.UnsafeAddrOfPinnedArrayElement(this.pixels, 0);
			// Premultiplied like the bitmaps CreateResolutionBitmap makes: libgdiplus draws and reads
			// such bitmaps in the shared pixels themselves, where with straight alpha it works on a
			// converted copy (an opaque page is the same in both forms).
			this.bitmap = new Bitmap(width, height, width * 4, PixelFormat.Format32bppPArgb, this.pixelsAddress);
			// A bitmap over caller memory has no resolution under libgdiplus; it gets Windows' 96 dpi.
			if (this.bitmap.HorizontalResolution <= 0f)
			{
				this.bitmap.SetResolution(96f, 96f);
			}
			this.Fill((int)fillColor);
			this.resolutionBitmaps = new List<Bitmap>();
		}

		internal void Fill(int color)
		{
			for (int i = 0; i < this.pixels.Length; i++)
			{
				this.pixels[i] = color;
			}
		}

		/// <summary>
		/// The new bitmap shares the same pixels and is disposed by this buffer, so the caller must
		/// not use it after Dispose.
		/// </summary>
		internal Bitmap CreateResolutionBitmap(double horizontalResolution, double verticalResolution)
		{
			Bitmap resolutionBitmap = new Bitmap(this.width, this.height, this.width * 4, PixelFormat.Format32bppPArgb, this.pixelsAddress);
			resolutionBitmap.SetResolution((float)horizontalResolution, (float)verticalResolution);
			this.resolutionBitmaps.Add(resolutionBitmap);
			return resolutionBitmap;
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				// The bitmaps are disposed before the handle is freed, because they point into the
				// pinned array.
				for (int i = 0; i < this.resolutionBitmaps.Count; i++)
				{
					this.resolutionBitmaps[i].Dispose();
				}
				this.resolutionBitmaps.Clear();
				this.bitmap.Dispose();
				this.bitmap = null;
				this.pixelsHandle.Free();
				this.pixels = null;
				this.disposed = true;
			}
		}
	}
}
