/*
 * Wraps one Image2 for output as J2kImageData. The static loaders peek at the first four bytes of
 * a stream to pick one of four importers. Instances report geometry and color space, and build
 * their component wrappers lazily. Output is single-use only for encoding: EncodeToStream sets a
 * flag that blocks a second encode and any later SaveToStream, while saving leaves the flag clear
 * and may be repeated.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using BitMiracle.Jpeg2k;

internal class ImageData
{
	private readonly Image2 image;

	private bool encoded;

	private ReadOnlyCollection<J2kImageComponent> components;

	public int X0 => (int)image.uint_0;

	public int Y0 => (int)image.uint_1;

	/// <summary>
	/// The subtraction is done in uint before the cast, e.g. uint_0 = 10 and uint_2 = 650 give 640.
	/// </summary>
	public int Width => (int)(image.uint_2 - image.uint_0);

	public int Height => (int)(image.uint_3 - image.uint_1);

	public J2kColorSpace ColorSpace => (J2kColorSpace)image.enum42_0;

	public ReadOnlyCollection<J2kImageComponent> Components
	{
		get
		{
			if (components == null)
			{
				// Built on first access and cached, so later reads return the same collection.
				CreateComponents();
			}
			return components;
		}
	}

	public ImageData(Image2 source)
	{
		BinaryHelper.ThrowIfNotReady();
		image = source;
	}

	public static J2kImageData LoadFile(string path, J2kImportOptions options)
	{
		using (FileStream stream = File.OpenRead(path))
		{
			return LoadStream(stream, options);
		}
	}

	public static J2kImageData LoadStream(Stream stream, J2kImportOptions options)
	{
		Func<Stream, J2kImportOptions, Image2> importer = GetImporter(stream);
		Image2 imported = importer(stream, options);
		ImageData data = new ImageData(imported);
		return new J2kImageData(data);
	}

	public void EncodeToFile(string path, J2kEncodingOptions options)
	{
		using (FileStream stream = File.Create(path))
		{
			EncodeToStream(stream, options);
		}
	}

	public void EncodeToStream(Stream stream, J2kEncodingOptions options)
	{
		if (encoded)
		{
			throw new J2kException("Can not encode this image data second time.");
		}
		// The flag is set before encoding starts, so an encode that throws still marks the data as
		// used.
		encoded = true;
		new J2kEncoder().Encode(image, stream, options);
	}

	public void SaveToFile(string path, J2kOutputFormat format)
	{
		using (FileStream stream = File.Create(path))
		{
			SaveToStream(stream, format);
		}
	}

	public void SaveToStream(Stream stream, J2kOutputFormat format)
	{
		if (encoded)
		{
			throw new J2kException("Can not save this image data because it was already used for encoding.");
		}
		switch (format)
		{
		case J2kOutputFormat.Bmp:
			BmpWriter.WriteBitmap(this, stream);
			break;
		case J2kOutputFormat.Tiff:
		{
			TiffWriter writer = new TiffWriter(this);
			writer.method_0(stream);
			break;
		}
		default:
			throw new J2kException("Can not save the image data. Unexpected output image format.");
		}
	}

	private static Func<Stream, J2kImportOptions, Image2> GetImporter(Stream stream)
	{
		// Reads four bytes and seeks back so the chosen importer starts at the original position;
		// the stream must support seeking.
		byte[] header = new byte[4];
		stream.Read(header, 0, header.Length);
		stream.Seek(-header.Length, SeekOrigin.Current);
		// Importers are tried in this fixed order and the first whose smethod_0 accepts the header
		// wins; if none matches, a J2kException is thrown.
		if (ImporterA.smethod_0(header))
		{
			return (source, options) => ImporterA.smethod_1(source, options);
		}
		if (ImporterB.smethod_0(header))
		{
			return (source, options) => ImporterB.smethod_1(source, options);
		}
		if (ImporterC.smethod_0(header))
		{
			return (source, options) => ImporterC.smethod_1(source, options);
		}
		if (ImporterD.smethod_0(header))
		{
			return (source, options) => ImporterD.smethod_1(source, options);
		}
		throw new J2kException("Can not import the image. Unsupported image type.");
	}

	private void CreateComponents()
	{
		J2kImageComponent[] items = new J2kImageComponent[image.class294_0.Length];
		for (int i = 0; i < items.Length; i++)
		{
			ComponentDescriptor descriptor = new ComponentDescriptor(image.class294_0[i]);
			items[i] = new J2kImageComponent(descriptor);
		}
		components = new ReadOnlyCollection<J2kImageComponent>(items);
	}
}
