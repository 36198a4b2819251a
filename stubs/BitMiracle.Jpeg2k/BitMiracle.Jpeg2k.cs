// Stand-in for the JPEG 2000 codec that the renderer's JpxDecoder, 005's NetStandard/CodeMappings.cs and 009's DatabaseInvoker
// call (BitMiracle Jpeg2000.Net over native OpenJPEG), which no registry serves. It hands decoding on to the served managed
// OpenJPEG port (PdfPig.Filters.Jpx.OpenJpeg); only the members its callers use are declared. No licence is checked or granted here.
using System;
using System.Collections.Generic;
using System.IO;
using OpenJpeg;

namespace BitMiracle.Jpeg2k
{
	public static class LicenseManager
	{
		public static void SetLicense(string key, string owner)
		{
		}
	}

	public class J2kOpenOptions
	{
		public bool IgnoreColorInformation { get; set; }
	}

	public class J2kDecodingOptions
	{
		public bool UpsampleComponents { get; set; }
	}

	public class J2kComponentInfo
	{
	}

	/// <summary>The samples of one component, row by row.</summary>
	public class J2kPixels
	{
		private readonly int[] samples;

		internal J2kPixels(int[] samples)
		{
			this.samples = samples;
		}

		public int Count
		{
			get { return this.samples.Length; }
		}

		public int this[int index]
		{
			get { return this.samples[index]; }
		}
	}

	public class J2kComponent
	{
		private readonly J2kPixels pixels;

		internal J2kComponent(int[] samples)
		{
			this.pixels = new J2kPixels(samples);
		}

		public J2kPixels GetPixels()
		{
			return this.pixels;
		}
	}

	public class J2kImageData
	{
		public IList<J2kComponent> Components { get; } = new List<J2kComponent>();
	}

	public class J2kImage : IDisposable
	{
		private readonly JPXImage image;

		public J2kImage(Stream stream, J2kOpenOptions options)
		{
			MemoryStream data = new MemoryStream();
			stream.CopyTo(data);
			data.Position = 0;
			// A raw codestream starts with the SOC marker FF 4F; anything else is read as a JP2 file.
			byte[] head = data.GetBuffer();
			CodecFormat format = data.Length > 1 && head[0] == 0xFF && head[1] == 0x4F ? CodecFormat.Jpeg2K : CodecFormat.Jpeg2P;
			CompressionInfo codec = new CompressionInfo(true, format);
			CIO cio = codec.OpenCIO(data, true);
			if (!codec.SetupDecoder(cio, new DecompressionParameters()) || !codec.ReadHeader(out this.image) || !codec.Decode(this.image))
			{
				throw new InvalidDataException("The JPEG 2000 image cannot be decoded.");
			}
			codec.EndDecompress();
			for (int i = 0; i < this.image.NumberOfComponents; i++)
			{
				this.ComponentsInfo.Add(new J2kComponentInfo());
			}
		}

		public J2kImage(Stream stream) : this(stream, null)
		{
		}

		public IList<J2kComponentInfo> ComponentsInfo { get; } = new List<J2kComponentInfo>();

		public J2kColorSpace ColorSpace
		{
			get
			{
				switch (this.image.ColorSpace)
				{
					case COLOR_SPACE.sRGB:
						return J2kColorSpace.Srgb;
					case COLOR_SPACE.GRAY:
						return J2kColorSpace.Gray;
					case COLOR_SPACE.CMYK:
						return J2kColorSpace.Cmyk;
					default:
						return J2kColorSpace.Unspecified;
				}
			}
		}

		public int Width
		{
			get { return this.image.Width; }
		}

		public int Height
		{
			get { return this.image.Height; }
		}

		public J2kImageData Decode(J2kDecodingOptions options)
		{
			J2kImageData result = new J2kImageData();
			foreach (OpenJpeg.Internal.ImageComp component in this.image.Components)
			{
				int[] samples = component.Data;
				if (options != null && options.UpsampleComponents && (component.Width != this.Width || component.Height != this.Height))
				{
					// A subsampled component is stretched to the image grid.
					samples = new int[this.Width * this.Height];
					for (int y = 0; y < this.Height; y++)
					{
						for (int x = 0; x < this.Width; x++)
						{
							samples[y * this.Width + x] = component.Data[Math.Min(y * component.Height / this.Height, component.Height - 1) * component.Width + Math.Min(x * component.Width / this.Width, component.Width - 1)];
						}
					}
				}
				result.Components.Add(new J2kComponent(samples));
			}
			return result;
		}

		public void Dispose()
		{
		}
	}
}
