// Stand-in for the licensed JPEG 2000 codec that the renderer's JpxDecoder, 005's NetStandard/CodeMappings.cs and 009's
// DatabaseInvoker call (BitMiracle Jpeg2000.Net over native OpenJPEG), which no registry serves. The licence check stays in
// force: this stand-in holds no valid key, so SetLicense refuses every key and no image is decoded behind it. Only the
// members its callers use are declared.
using System;
using System.Collections.Generic;
using System.IO;

namespace BitMiracle.Jpeg2k
{
	public static class LicenseManager
	{
		public static void SetLicense(string key, string owner)
		{
			throw new UnauthorizedAccessException("The JPEG 2000 codec licence key is not valid.");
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
		public int Count { get; }

		public int this[int index]
		{
			get { throw new UnauthorizedAccessException("The JPEG 2000 codec is not licensed."); }
		}
	}

	public class J2kComponent
	{
		public J2kPixels GetPixels()
		{
			throw new UnauthorizedAccessException("The JPEG 2000 codec is not licensed.");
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
			throw new UnauthorizedAccessException("The JPEG 2000 codec is not licensed.");
		}

		public J2kImage(Stream stream) : this(stream, null)
		{
		}

		public IList<J2kComponentInfo> ComponentsInfo { get; } = new List<J2kComponentInfo>();

		public J2kColorSpace ColorSpace { get; }

		public int Width { get; }

		public int Height { get; }

		public J2kImageData Decode(J2kDecodingOptions options)
		{
			throw new UnauthorizedAccessException("The JPEG 2000 codec is not licensed.");
		}

		public void Dispose()
		{
		}
	}
}
