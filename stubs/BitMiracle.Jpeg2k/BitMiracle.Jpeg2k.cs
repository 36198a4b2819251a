// Stand-in for the JPEG 2000 codec the renderer's JpxDecoder and 009's DatabaseInvoker call (BitMiracle Jpeg2000.Net over native
// OpenJPEG). The codec cannot be had, so opening an image throws NotSupportedException; only the members
// JpxDecoder calls are declared. No licence is checked or granted here.
using System;
using System.Collections.Generic;
using System.IO;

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

	public class J2kPixels
	{
		public int Count
		{
			get { return 0; }
		}

		public int this[int index]
		{
			get { throw new ArgumentOutOfRangeException(nameof(index)); }
		}
	}

	public class J2kComponent
	{
		public J2kPixels GetPixels()
		{
			return new J2kPixels();
		}
	}

	public class J2kImageData
	{
		public IList<J2kComponent> Components { get; } = new List<J2kComponent>();
	}

	public class J2kImage : IDisposable
	{
		public J2kImage(Stream stream, J2kOpenOptions options)
		{
			throw new NotSupportedException("JPEG 2000 (JPXDecode) images cannot be decoded: the codec is a stand-in.");
		}

		public J2kImage(Stream stream) : this(stream, null)
		{
		}

		public IList<J2kComponentInfo> ComponentsInfo { get; } = new List<J2kComponentInfo>();

		public J2kColorSpace ColorSpace
		{
			get { return J2kColorSpace.Unspecified; }
		}

		public int Width
		{
			get { return 0; }
		}

		public int Height
		{
			get { return 0; }
		}

		public J2kImageData Decode(J2kDecodingOptions options)
		{
			return new J2kImageData();
		}

		public void Dispose()
		{
		}
	}
}
