/*
 * Holds an open stream plus a single-thread J2kDecoder that serves only metadata: size, color
 * space, component infos and tile layout, some of it cached lazily. Each decode call builds a
 * fresh J2kDecoder over the same stream and open options with the caller's thread count, and
 * decodes the whole image, one tile or a region. PostProcess then checks success, settles color
 * space, adjusts precision, optionally upsamples and converts to RGB, and wraps the result. Once
 * disposed, every public member except Dispose throws.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using BitMiracle.Jpeg2k;

internal class J2kDecoder2 : IDisposable
{
	private const string ObjectName = "J2kImage";

	private bool disposed;

	private Stream stream;

	private J2kOpenOptions openOptions;

	private J2kDecoder decoder;

	private CodingHeader header;

	private ReadOnlyCollection<J2kImageComponentInfo> componentInfos;

	private J2kTileInfo tileInfo;

	public CodecFormat Format
	{
		get
		{
			ThrowIfDisposed();
			return decoder.Enum41_0;
		}
	}

	public int Width
	{
		get
		{
			ThrowIfDisposed();
			return (int)(decoder.DecodedImage.uint_2 - decoder.DecodedImage.uint_0);
		}
	}

	public int Height
	{
		get
		{
			ThrowIfDisposed();
			return (int)(decoder.DecodedImage.uint_3 - decoder.DecodedImage.uint_1);
		}
	}

	public J2kColorSpace ColorSpace
	{
		get
		{
			ThrowIfDisposed();
			return (J2kColorSpace)decoder.DecodedImage.enum42_0;
		}
	}

	public ReadOnlyCollection<J2kImageComponentInfo> ComponentInfos
	{
		get
		{
			ThrowIfDisposed();
			if (componentInfos == null)
			{
				CreateComponentInfos();
			}
			return componentInfos;
		}
	}

	public int TileWidth
	{
		get
		{
			ThrowIfDisposed();
			return (int)Header.uint_2;
		}
	}

	public int TileHeight
	{
		get
		{
			ThrowIfDisposed();
			return (int)Header.uint_3;
		}
	}

	public int TileCount
	{
		get
		{
			ThrowIfDisposed();
			// The count is the product of uint_4 and uint_5, e.g. 3 and 2 give 6.
			return (int)(Header.uint_4 * Header.uint_5);
		}
	}

	public J2kTileInfo TileInfo
	{
		get
		{
			ThrowIfDisposed();
			if (tileInfo == null)
			{
				TileSettings settings = new TileSettings(Header.class305_0);
				tileInfo = new J2kTileInfo(settings);
			}
			return tileInfo;
		}
	}

	private CodingHeader Header
	{
		get
		{
			if (header == null)
			{
				// Read once from the codec on first use, then shared by all tile properties.
				header = decoder.Codec.method_20();
			}
			return header;
		}
	}

	public J2kDecoder2(Stream source, J2kOpenOptions options)
	{
		BinaryHelper.ThrowIfNotReady();
		// The caller's stream is wrapped, and the wrapper's constructor rewinds it to position 0.
		StreamWrapper wrapper = new StreamWrapper(source);
		Open(wrapper, options);
	}

	public J2kDecoder2(string path, J2kOpenOptions options)
	{
		BinaryHelper.ThrowIfNotReady();
		// This file stream is owned here and is closed by Dispose.
		FileStream file = File.OpenRead(path);
		Open(file, options);
	}

	public void Dispose()
	{
		if (!disposed)
		{
			decoder?.Dispose();
			decoder = null;
			stream?.Dispose();
			stream = null;
			disposed = true;
			GC.SuppressFinalize(this);
		}
	}

	public J2kImageData DecodeResolution(int tileIndex, J2kDecodingOptions options)
	{
		ThrowIfDisposed();
		// Each call builds and disposes its own decoder, leaving the metadata decoder in the field
		// as it was.
		using (J2kDecoder current = new J2kDecoder(stream, openOptions, options.ThreadCount))
		{
			bool decoded = current.DecodeTile(tileIndex);
			return PostProcess(current.DecodedImage, decoded, options);
		}
	}

	public J2kImageData Decode(J2kDecodingOptions options)
	{
		ThrowIfDisposed();
		using (J2kDecoder current = new J2kDecoder(stream, openOptions, options.ThreadCount))
		{
			bool decoded = current.Decode();
			return PostProcess(current.DecodedImage, decoded, options);
		}
	}

	public J2kImageData DecodeRegion(int x0, int y0, int x1, int y1, J2kDecodingOptions options)
	{
		ThrowIfDisposed();
		using (J2kDecoder current = new J2kDecoder(stream, openOptions, options.ThreadCount))
		{
			// Corners become origin plus size, e.g. (10,20)-(110,70) becomes a 100 by 50 region at
			// (10,20).
			bool decoded = current.DecodeRegion(x0, y0, x1 - x0, y1 - y0);
			return PostProcess(current.DecodedImage, decoded, options);
		}
	}

	private static J2kImageData PostProcess(Image2 image, bool decoded, J2kDecodingOptions options)
	{
		// A false result from any of the three decode paths becomes a J2kException here.
		if (!decoded)
		{
			throw new J2kException("Failed to decode JPEG 2000 image.");
		}
		ApplyColorSpace(image, options.ForceRgbColorSpace);
		if (options.ComponentPrecision != null)
		{
			ApplyPrecision(image, options.ComponentPrecision);
		}
		if (options.UpsampleComponents)
		{
			image = ComponentConverter.smethod_1(image);
		}
		if (options.ForceRgbColorSpace)
		{
			image = ComponentConverter.smethod_0(image);
		}
		ImageData data = new ImageData(image);
		return new J2kImageData(data);
	}

	private static void ApplyColorSpace(Image2 image, bool forceRgb)
	{
		// A non-sRGB image is relabelled sRGB when uint_4 is 3, component 0 has equal uint_0 and
		// uint_1, and component 1 has a uint_0 other than 1. Otherwise, a uint_4 of two or less
		// means grayscale.
		if (image.enum42_0 != ColorSpaceKind.Srgb && image.uint_4 == 3 && image.class294_0[0].uint_0 == image.class294_0[0].uint_1 && image.class294_0[1].uint_0 != 1)
		{
			image.enum42_0 = ColorSpaceKind.Srgb;
		}
		else if (image.uint_4 <= 2)
		{
			image.enum42_0 = ColorSpaceKind.Grayscale;
		}
		// At most one transform runs: sRGB always, sYCC only when RGB is forced, and YCC always.
		if (image.enum42_0 == ColorSpaceKind.Srgb)
		{
			ColorTransforms.smethod_0(image);
		}
		else if (image.enum42_0 == ColorSpaceKind.Sycc && forceRgb)
		{
			ColorTransforms.smethod_1(image);
		}
		else if (image.enum42_0 == ColorSpaceKind.Ycc)
		{
			ColorTransforms.smethod_2(image);
		}
		// When byte_0 is set, it is dropped and uint_5 is zeroed with it.
		if (image.byte_0 != null)
		{
			image.byte_0 = null;
			image.uint_5 = 0u;
		}
	}

	private static void ApplyPrecision(Image2 image, J2kImageComponentPrecision[] precisions)
	{
		for (int i = 0; i < image.uint_4; i++)
		{
			int index = i;
			// Components beyond the end of the array reuse its last entry, e.g. a single entry
			// applies to all three components.
			if (index >= precisions.Length)
			{
				index = precisions.Length - 1;
			}
			uint precision = (uint)precisions[index].Precision;
			// A precision of zero keeps the component's own uint_6. Modes other than Scale and
			// Clip leave the component unchanged.
			if (precision == 0)
			{
				precision = image.class294_0[i].uint_6;
			}
			switch (precisions[index].Mode)
			{
			case J2kPrecisionMode.Scale:
				ComponentConverter.smethod_3(image.class294_0[i], precision);
				break;
			case J2kPrecisionMode.Clip:
				ComponentConverter.smethod_2(image.class294_0[i], precision);
				break;
			}
		}
	}

	private void ThrowIfDisposed()
	{
		if (disposed)
		{
			throw new ObjectDisposedException(ObjectName);
		}
	}

	private void Open(Stream source, J2kOpenOptions options)
	{
		stream = source;
		openOptions = options;
		decoder = new J2kDecoder(source, options, 1);
	}

	private void CreateComponentInfos()
	{
		J2kImageComponentInfo[] items = new J2kImageComponentInfo[decoder.DecodedImage.class294_0.Length];
		for (int i = 0; i < items.Length; i++)
		{
			ComponentDescriptor descriptor = new ComponentDescriptor(decoder.DecodedImage.class294_0[i]);
			items[i] = new J2kImageComponentInfo(descriptor);
		}
		componentInfos = new ReadOnlyCollection<J2kImageComponentInfo>(items);
	}
}
