/*
 * Turns System.Drawing bitmaps into ViewEditor objects whose entries record width, height and
 * format settings and whose UnregisterActivator holds the pixel data. SearchFile first selects the
 * requested frame of a multi-frame image. It then compares the PixelFormat and hands the bitmap to
 * one private builder: JPEG encoding, palette-indexed copies, packed rows for Group4Encoder, or a
 * split of interleaved bytes into color and alpha streams. Most builders lock the bitmap, copy the
 * locked bits into a managed buffer of height times the absolute stride, and write the wanted
 * bytes of each row to a stream, which several of them pass through TemplateResolver.ToggleBitmap.
 * ExtractControl works on an existing dictionary instead: it adds an opacity-based mask under the
 * valuesList key, or updates the one already there, the same key ToggleAssistant uses for its
 * alpha image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Holds only static methods and no fields, so each builder returns a new ViewEditor and shares
	/// nothing between calls except the AspectSettings values it stores.
	/// </summary>
	internal class ActionToken
	{
		/// <summary>
		/// Reads width and height from the dictionary through ToggleMemory, then either builds a
		/// new mask whose bytes all derive from opacity or edits the bytes of the mask already
		/// stored under valuesList.
		/// </summary>
		internal static void ExtractControl (ViewEditor dictionary, double opacity)
		{
			int width = dictionary.ToggleMemory (
				LineManager.ExtractControl (347902), QueueHelper.SearchFile (64469));
			int height = dictionary.ToggleMemory (
				LineManager.ExtractControl (347915), QueueHelper.SearchFile (64473));

			// An entry that is missing or is not a ViewEditor gives null, which takes the branch
			// that builds a fresh mask.
			ViewEditor softMask = dictionary [AspectSettings.valuesList] as ViewEditor;
			if (softMask is null)
			{
				BitmapEventArgs maskStream = new BitmapEventArgs ();
				// The loop bound is width * height, for example 5000 for a 100 x 50 image, and
				// every pass writes the same computed byte, so the new mask is uniform.
				for (int i =
					QueueHelper.SearchFile (64477); i < width * height; i +=
					QueueHelper.SearchFile (64497))
				{
					// The double result of the constant times opacity plus a constant is truncated
					// by the byte cast.
					maskStream.WriteByte ((byte)(
						QueueHelper.ToggleAssistant (64481) * opacity +
						QueueHelper.ToggleAssistant (64489)));
				}

				// The mask copies the parent's width and height so both describe the same pixel
				// grid.
				softMask = new ViewEditor ();
				softMask [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
				softMask [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
				softMask [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
					QueueHelper.ToggleAssistant (64501));
				softMask [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
				softMask [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
				softMask [AspectSettings.childPath] = (PdfObject)AspectSettings.filterLength;
				// The timer entry below is taken from GenerateDatabase after this assignment, so
				// it records the length of the processed data rather than of maskStream, and the
				// two steps must stay in this order.
				softMask.UnregisterActivator = TemplateResolver.ToggleBitmap (maskStream);
				softMask [AspectSettings.timer] = (PdfObject)new PdfNumber (
					(double)softMask.GenerateDatabase.Length);
				// Storing the mask on the parent means a later call finds it here and takes the
				// update branch instead of building another.
				dictionary [AspectSettings.valuesList] = softMask;
			}
			else
			{
				BitmapEventArgs eventArgs = softMask.Enable as BitmapEventArgs;
				// Computed once before the loop because it depends only on opacity.
				byte maskByte = 
					(byte)(QueueHelper.ToggleAssistant (64509) * opacity +
						QueueHelper.ToggleAssistant (64517));

				// Each pass looks at the byte at Position: if it compares above the threshold as
				// unsigned it is overwritten with maskByte, otherwise Position is moved forward by
				// one by hand, so both branches step one byte.
				for (int i =
					QueueHelper.SearchFile (64525);  i < eventArgs.Length; i +=
					QueueHelper.SearchFile (64533))
				{
					if ((uint)eventArgs.Peek () > (uint)QueueHelper.SearchFile (64529))
						eventArgs.WriteByte (maskByte);
					else
						eventArgs.Position += 1;
				}
				// The edited stream is processed and stored again, and the timer length is
				// refreshed because the stored data changed.
				softMask.UnregisterActivator = TemplateResolver.ToggleBitmap (eventArgs);

				softMask [AspectSettings.timer] = (PdfObject)new PdfNumber (
					(double)softMask.GenerateDatabase.Length);
			}
		}

		/// <summary>
		/// Forwards to the two-argument overload with a fixed frame value.
		/// </summary>
		internal static ViewEditor SearchFile (Bitmap image)
		{
			return SearchFile (image,
				QueueHelper.SearchFile (64537));
		}

		/// <summary>
		/// Returns null when the pixel format matches none of the tested values, because result is
		/// only set inside the matching branches.
		/// </summary>
		internal static ViewEditor SearchFile (Bitmap image, int frame)
		{
			ViewEditor result = null;

			// check if the image has frames
			Guid[] frameDimensionsGuids = image.FrameDimensionsList;

			// if the image has frames then take the specified frame by parameter
			if (frameDimensionsGuids != null
				? (uint)frame > (uint)QueueHelper.SearchFile (64541)
				: QueueHelper.SearchFile (64545) != 0)
			{
				// Each frame dimension is tried in turn; for example with frame 2, a dimension
				// holding 3 frames passes 2 < 3 and is selected, while one holding a single frame
				// is skipped.
				FrameDimension frameDimension;
				for (int i = QueueHelper.SearchFile (64549); i < frameDimensionsGuids.Length; i +=
					QueueHelper.SearchFile (64553))
				{
					// a GUID represents the frame dimension
					frameDimension = new FrameDimension (
						frameDimensionsGuids [i]);

					// calculate frame count
					int frameCount = image.GetFrameCount (frameDimension);

					if (frame < frameCount)
					{
						// choose the specified frame
						int result1 = image.SelectActiveFrame (
							frameDimension, frame);
						// Only the first dimension that holds the frame is used; if none does, the
						// image keeps its current active frame.
						break;
					}
				}
			}

			// The enum is compared as an int, first against range bounds and then against exact
			// values, so a new format has to go into the branch whose range covers it.
			int format = (int)image.PixelFormat;
			// Formats needing ToggleAssistant only set this flag, so that builder is called in one
			// place after all branches.
			bool isColor = false;

			if (format <= QueueHelper.SearchFile (64557))
			{
				if (format == QueueHelper.SearchFile (64561))
					result = RebuildToolbar (image);
				else if (format == QueueHelper.SearchFile (64565))
					isColor = true;
				else if (format == QueueHelper.SearchFile (64569))
					result = DeployEditor (image);
			}
			else if (format <= QueueHelper.SearchFile (64573))
			{
				if (format == QueueHelper.SearchFile (64577))
					result = DeleteDomain (image);
				else if (format == QueueHelper.SearchFile (64581))
					result = BuildFile (image);
			}
			else if (format == QueueHelper.SearchFile (64585) ||
				format == QueueHelper.SearchFile (64589))
			{
				isColor = true;
			}

			// hasAlpha is decided by comparing the pixel format with one value, and it alone
			// decides whether ToggleAssistant collects an alpha stream.
			if (isColor)
			{
				result = ToggleAssistant (image,
					((int)image.PixelFormat == QueueHelper.SearchFile (64593) ? 1 : 0) ==
						QueueHelper.SearchFile (64597));
			}
			return result;
		}

		/// <summary>
		/// Encodes the whole bitmap as JPEG into a new stream and stores that stream as written,
		/// without TemplateResolver.ToggleBitmap, and with reasonAvailable where the other builders
		/// set fontMap or childGenerator.
		/// </summary>
		private static ViewEditor RebuildToolbar (Bitmap image)
		{
			int width = image.Width;
			int height = image.Height;

			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (64601));

			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)AspectSettings.idToken;
			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.reasonAvailable;

			BitmapEventArgs stream = new BitmapEventArgs ();

			// The codec list is searched for the first entry whose FormatID equals
			// ImageFormat.Jpeg.Guid.
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders ();
			ImageCodecInfo jpegEncoder = null;
			for (int j =
				QueueHelper.SearchFile (64609); j < encoders.Length; j +=
				QueueHelper.SearchFile (64613))
			{
				ImageCodecInfo encoder = encoders [j];
				if (encoder.FormatID == ImageFormat.Jpeg.Guid)
				{
					jpegEncoder = encoder;
					break;
				}
			}
			// create an encoder parameters
			EncoderParameters encoderParam = new EncoderParameters (			
				QueueHelper.SearchFile (64617));

			// set JPEG quality
			EncoderParameter levelParam = new EncoderParameter (
				Encoder.Quality, (long)QueueHelper.SearchFile (64621));
			// The slot index must be below the size given to EncoderParameters, or this assignment
			// throws.
			encoderParam.Param [
				QueueHelper.SearchFile (64625)] = levelParam;

			// save the image to the stream as a JPEG file
			image.Save (stream, jpegEncoder, encoderParam);

			imgViewEditor.UnregisterActivator = stream;
			return imgViewEditor;
		}

		[SecuritySafeCritical]
		internal static ViewEditor ToggleDialog (Bitmap image)
		{
			int width = image.Width;
			int height = image.Height;

			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (64629));
			imgViewEditor [AspectSettings.categoryLength] = (PdfObject)new PdfString (
				LineManager.ExtractControl (347930));
			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)AspectSettings.filterLength;

			BitmapEventArgs eventArgs = new BitmapEventArgs ();
			Rectangle rect = 
			new Rectangle (
				QueueHelper.SearchFile (64637), 
				QueueHelper.SearchFile (64641), width, height);

			// The bits are locked in the image's own pixel format, so the copy holds the raw
			// stored bytes.
			BitmapData data = image.LockBits (rect,
				(ImageLockMode)QueueHelper.SearchFile (64645), image.PixelFormat);
			// Bottom-up bitmaps report a negative stride, so its absolute value sizes the buffer;
			// for example height 4 and stride -40 give a 160-byte buffer.
			int stride = data.Stride < QueueHelper.SearchFile (64649) ?
				-data.Stride : data.Stride;

			byte[] buffer = new byte[height * stride];

			Marshal.Copy(data.Scan0, buffer, QueueHelper.SearchFile (64653), buffer.Length);
			// Unlocked right after the copy, since the rest of the method reads only the managed
			// buffer and the palette.
			image.UnlockBits(data);

			for (int y =
				QueueHelper.SearchFile (64657); y < height; y +=
				QueueHelper.SearchFile (64661))
			{
				// Only the first width bytes of each row are written, which drops the row padding;
				// for example width 10 with stride 12 keeps 10 of every 12 bytes.
				eventArgs.Write (buffer, (y * stride), width);
			}

			// The stream is rewound so the second pass overwrites the indices just written with
			// their gray values.
			eventArgs.Position = (long)QueueHelper.SearchFile (64665);
			for (int x =
				QueueHelper.SearchFile (64669); x < eventArgs.Length; x += 
				QueueHelper.SearchFile (64689))
			{
				int index = eventArgs.Peek ();
				// The sum of the three channels is divided by a constant and has a constant added
				// before the truncating byte cast.
				byte gray = (byte)((
					image.Palette.Entries [index].R +
					image.Palette.Entries [index].G +
					image.Palette.Entries [index].B) /
					QueueHelper.ToggleAssistant (64673) +
					QueueHelper.ToggleAssistant (64681));
				eventArgs.WriteByte (gray);
			}

			imgViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (eventArgs);
			return imgViewEditor;
		}

		[SecuritySafeCritical]
		private static ViewEditor ToggleAssistant (
			Bitmap image, bool hasAlpha)
		{
			int width = image.Width;
			int height = image.Height;

			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (64693));
			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)AspectSettings.idToken;

			BitmapEventArgs eventArgs = new BitmapEventArgs ();
			BitmapEventArgs alphaArgs = new BitmapEventArgs ();
			Rectangle rect =
				new Rectangle (
				QueueHelper.SearchFile (64701), 
				QueueHelper.SearchFile (64705), width, height);

			BitmapData data = image.LockBits(rect,
				(ImageLockMode)QueueHelper.SearchFile (64709), image.PixelFormat);
			int stride = data.Stride < QueueHelper.SearchFile (64713) ?
				-data.Stride : data.Stride;
			// All offsets computed in the loop must stay within height times the absolute stride,
			// which holds only for the pixel formats that SearchFile sends here.
			byte[] buffer = new byte[height * stride];

			Marshal.Copy (data.Scan0, buffer, QueueHelper.SearchFile (
				64717), buffer.Length);

			for (int y =
				QueueHelper.SearchFile (64721); y < height; y +=
				QueueHelper.SearchFile (64761))
			{
				// Row start in the buffer, found with the absolute stride, so rows are read in the
				// order they lie in memory.
				int stridePos = y * stride;
				for (int x =
					QueueHelper.SearchFile (64725); x < width; x +=
					QueueHelper.SearchFile (64757))
				{
					// Alpha bytes go to their own stream so they can become a separate mask image
					// after the loop.
					if (hasAlpha)
						alphaArgs.WriteByte (buffer [
							stridePos +
								QueueHelper.SearchFile (64729) * x +
								QueueHelper.SearchFile (64733)]);

					eventArgs.WriteByte (buffer [
						stridePos +
							QueueHelper.SearchFile (64737) * x +
							QueueHelper.SearchFile (64741)]);
					eventArgs.WriteByte (buffer [
						stridePos +
							QueueHelper.SearchFile (64745) * x +
							QueueHelper.SearchFile (64749)]);
					eventArgs.WriteByte (buffer [
						stridePos +
							QueueHelper.SearchFile (64753) * x]);
				}
			}

			image.UnlockBits(data);

			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			imgViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (eventArgs);

			// Scans the alpha stream until the first byte that passes the test, which sets
			// useAlpha and stops the scan, so that one test decides whether the mask is attached.
			if (hasAlpha)
			{
				bool useAlpha =
					QueueHelper.SearchFile (64765) != 0;
				// The writes in the pixel loop moved Position, so it is set again before ReadByte
				// scans the bytes.
				alphaArgs.Position = (long)QueueHelper.SearchFile (64769);
				for (int i =
					QueueHelper.SearchFile (64773); i < alphaArgs.Length; i +=
					QueueHelper.SearchFile (64789))
				{
					if ((alphaArgs.ReadByte () ==
						QueueHelper.SearchFile (64777) ? 1 : 0) ==
						QueueHelper.SearchFile (64781))
					{
						useAlpha =
							QueueHelper.SearchFile (64785) != 0;
						break;
					}
				}

				// When kept, the alpha data becomes its own ViewEditor with the same width and
				// height, stored under valuesList, the key ExtractControl checks for an existing
				// mask.
				if (useAlpha)
				{
					// hold the alpha channel data in its own image
					ViewEditor imageViewEditor =
						new ViewEditor ();
					imageViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
					imageViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
					imageViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
						QueueHelper.ToggleAssistant (64793));
					imageViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
					imageViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
					imageViewEditor [AspectSettings.childPath] = (PdfObject)AspectSettings.filterLength;
					imageViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (alphaArgs);
					imgViewEditor [AspectSettings.valuesList] = (PdfObject)imageViewEditor;
				}
			}
			return imgViewEditor;
		}

		[SecuritySafeCritical]
		private static ViewEditor BuildFile (Bitmap image)
		{
			// find transparent pixel index
			int transparentIndex =
				QueueHelper.SearchFile (64801);

			// write palettes
			BitmapEventArgs eventArgs = new BitmapEventArgs ();
			// Each visited entry adds three bytes; the alpha channel is not written and only feeds
			// the transparent-index test.
			for (int i =
				QueueHelper.SearchFile (64805); i < image.Palette.Entries.Length; i +=
				QueueHelper.SearchFile (64817))
			{
				eventArgs.WriteByte (image.Palette.Entries [i].R);
				eventArgs.WriteByte (image.Palette.Entries [i].G);
				eventArgs.WriteByte (image.Palette.Entries [i].B);

				// set transparent pixel
				if (image.Palette.Entries [i].A != 0
					? QueueHelper.SearchFile (64813) != 0
					: transparentIndex == QueueHelper.SearchFile (64809))
				{
					// The test branches on whether A is nonzero, so opaque and non-opaque entries
					// are checked against different values before i is recorded.
					transparentIndex = i;
				}
			}

			// The palette stream is passed through TemplateResolver.ToggleBitmap and given
			// outputInitialized here, while DeleteDomain stores its palette stream unprocessed.
			ViewEditor paletteViewEditor = new ViewEditor ();
			paletteViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (eventArgs);
			paletteViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;

			PdfArray colorSpace = new PdfArray ();
			colorSpace.CheckDeployment (AspectSettings.wrapperCount);
			colorSpace.CheckDeployment (AspectSettings.idToken);
			// Built from the palette's entry count, not from the number of bytes written to the
			// palette stream.
			colorSpace.CheckDeployment (new PdfNumber ((double)(
				image.Palette.Entries.Length - QueueHelper.SearchFile (
				64821))));
			colorSpace.CheckDeployment (paletteViewEditor);

			int width = image.Width;
			int height = image.Height;

			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (
				64825));
			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)colorSpace;

			// if the palette contains a transparent entry then mask it
			if ((transparentIndex ==
				QueueHelper.SearchFile (64833) ? 1 : 0) ==
				QueueHelper.SearchFile (64837))
			{
				// The same transparentIndex goes into two slots, and the array is stored under
				// activeValues only when the index test passes.
				double[] alphaArray =
					new double[QueueHelper.SearchFile (
					64841)];
				alphaArray [
					QueueHelper.SearchFile (64845)] = transparentIndex;
				alphaArray [
					QueueHelper.SearchFile (64849)] = transparentIndex;

				PdfArray alphaHistogram = new PdfArray (alphaArray);
				imgViewEditor [AspectSettings.activeValues] = (PdfObject)alphaHistogram;
			}

			BitmapEventArgs stream = new BitmapEventArgs ();
			Rectangle rect =
				new Rectangle (
				QueueHelper.SearchFile (64853), 
				QueueHelper.SearchFile (64857), width, height);

			BitmapData data = image.LockBits(rect,
				(ImageLockMode)QueueHelper.SearchFile (64861), image.PixelFormat);
			int stride = data.Stride < QueueHelper.SearchFile (64865) ?
				-data.Stride : data.Stride;
			byte[] buffer = new byte[height * stride];

			Marshal.Copy(data.Scan0, buffer, QueueHelper.SearchFile (64869), buffer.Length);

			image.UnlockBits(data);

			for (int y =
				QueueHelper.SearchFile (64873); y < height; y +=
				QueueHelper.SearchFile (64877))
			{
				// Copies width bytes from each row start and skips the padding beyond them.
				stream.Write (buffer, y * stride,
					width);
			}

			imgViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (stream);

			return imgViewEditor;
		}

		[SecuritySafeCritical]
		private static ViewEditor DeleteDomain (Bitmap image)
		{
			// find transparent pixel
			int transparentIndex =
				QueueHelper.SearchFile (64881);

			// write palettes
			BitmapEventArgs eventArgs = new BitmapEventArgs ();
			for (int i =
				QueueHelper.SearchFile (64885); i < image.Palette.Entries.Length; i +=
				QueueHelper.SearchFile (64897))
			{
				eventArgs.WriteByte (image.Palette.Entries [i].R);
				eventArgs.WriteByte (image.Palette.Entries [i].G);
				eventArgs.WriteByte (image.Palette.Entries [i].B);

				// set transparent pixel
				if (image.Palette.Entries [i].A != 0
					? QueueHelper.SearchFile (64893) != 0
					: transparentIndex == QueueHelper.SearchFile (64889))
				{
					transparentIndex = i;
				}
			}

			ViewEditor paletteViewEditor = new ViewEditor ();
			paletteViewEditor.UnregisterActivator = eventArgs;

			PdfArray colorSpace = new PdfArray ();
			colorSpace.CheckDeployment (AspectSettings.wrapperCount);
			colorSpace.CheckDeployment (AspectSettings.idToken);
			colorSpace.CheckDeployment (new PdfNumber ((double)(
				image.Palette.Entries.Length - QueueHelper.SearchFile (
				64901))));
			colorSpace.CheckDeployment (paletteViewEditor);

			int width = image.Width;
			int height = image.Height;
			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (
				64905));
			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)colorSpace;

			if ((transparentIndex ==
				QueueHelper.SearchFile (64913) ? 1 : 0) ==
				QueueHelper.SearchFile (64917))
			{
				double[] alphaArray =
					new double[QueueHelper.SearchFile (
					64921)];
				alphaArray [
					QueueHelper.SearchFile (64925)] = transparentIndex;
				alphaArray [
					QueueHelper.SearchFile (64929)] = transparentIndex;

				PdfArray alphaHistogram = new PdfArray (alphaArray);
				imgViewEditor [AspectSettings.activeValues] = (PdfObject)alphaHistogram;
			}

			// size is (width plus a constant) divided by a constant, and integer division
			// truncates, so the added constant decides how a partial last byte is counted.
			int size =
				(width + QueueHelper.SearchFile (64933)) /
					QueueHelper.SearchFile (64937);
			BitmapEventArgs stream = new BitmapEventArgs ();

			Rectangle rect =
				new Rectangle (
				QueueHelper.SearchFile (64941), 
				QueueHelper.SearchFile (64945), width, height);

			BitmapData data = image.LockBits(rect,
				(ImageLockMode)QueueHelper.SearchFile (64949), image.PixelFormat);
			int stride = data.Stride <
				QueueHelper.SearchFile (64953) ? -data.Stride : data.Stride;
			byte[] buffer = new byte[height * stride];
			Marshal.Copy(data.Scan0, buffer, QueueHelper.SearchFile (
				64957), buffer.Length);

			image.UnlockBits(data);

			for (int y =
				QueueHelper.SearchFile (64961); y < height; y +=
				QueueHelper.SearchFile (64965))
			{
				// Only size bytes of each row are kept; the rest of the absolute stride is
				// skipped.
				stream.Write(buffer, y * stride, size);
			}
			imgViewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap (stream);

			return imgViewEditor;
		}

		/// <summary>
		/// Packs a 1-bit bitmap into tightly packed rows and has Group4Encoder encode them, adding
		/// decode parameters that give its width and height.
		/// </summary>
		[SecuritySafeCritical]
		private static ViewEditor DeployEditor (Bitmap image)
		{
			int width = image.Width;
			int height = image.Height;

			// This stride is the packed row length computed from width, separate from the bitmap's
			// cStride, so gray holds rows with no padding.
			int stride =
				(width + QueueHelper.SearchFile (64969)) /
					QueueHelper.SearchFile (64973);
			byte[] gray = new byte[stride * height];

			Rectangle rect =
				new Rectangle (
				QueueHelper.SearchFile (64977), 
				QueueHelper.SearchFile (64981), width, height);
			BitmapData data = image.LockBits(rect,
				(ImageLockMode)QueueHelper.SearchFile (64985), image.PixelFormat);
			int cStride = data.Stride <
				QueueHelper.SearchFile (64989) ? -data.Stride : data.Stride;
			byte[] buffer = new byte[height * cStride];
			Marshal.Copy(data.Scan0, buffer, QueueHelper.SearchFile (
				64993), buffer.Length);

			image.UnlockBits(data);

			for (int y =
				QueueHelper.SearchFile (64997); y < height; y +=
				QueueHelper.SearchFile (65001))
			{
				// Moves the first stride bytes of each bitmap row to its packed position y *
				// stride in gray.
				Array.Copy(buffer, y * cStride, gray, y * stride, stride);
			}

			ViewEditor imgViewEditor = new ViewEditor ();
			imgViewEditor [AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
			imgViewEditor [AspectSettings.rootFont] = (PdfObject)new PdfNumber ((double)width);
			imgViewEditor [AspectSettings.valuesHeader] = (PdfObject)new PdfNumber ((double)height);
			imgViewEditor [AspectSettings.addressDisposed] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (
				65005));

			PdfDictionary eventArgs = new PdfDictionary ();
			eventArgs [AspectSettings.messageCache] = (PdfObject)new PdfNumber ((double)width);
			eventArgs [AspectSettings.wrapperCollection] = (PdfObject)new PdfNumber ((double)height);
			eventArgs [AspectSettings.queryCollection] = (PdfObject)new PdfNumber (
				QueueHelper.ToggleAssistant (65013));

			// The boolean entry messageAvailable is added only when the R value of one palette
			// entry equals a given value.
			if (image.Palette.Entries [
				QueueHelper.SearchFile (65021)].R ==
				QueueHelper.SearchFile (65025))
			{
				eventArgs [AspectSettings.messageAvailable] = (PdfObject)new PdfBoolean (
					QueueHelper.SearchFile (65029) != 0);
			}
			// A one-slot-set double array is stored under categoryLength on the image itself, not
			// in the PdfDictionary stored under propStoreLength.
			double[] alpha = new double[QueueHelper.SearchFile (
				65033)];
			alpha [QueueHelper.SearchFile (65037)] =
				QueueHelper.ToggleAssistant (65041);

			PdfArray alphaHistogram = new PdfArray (alpha);
			imgViewEditor [AspectSettings.categoryLength] = (PdfObject)alphaHistogram;

			imgViewEditor [AspectSettings.outputInitialized] = (PdfObject)AspectSettings.childGenerator;
			imgViewEditor [AspectSettings.childPath] = (PdfObject)AspectSettings.filterLength;
			imgViewEditor [AspectSettings.propStoreLength] = (PdfObject)eventArgs;

			// The packed rows reach the encoder through a MemoryStream over gray, together with a
			// flag.
			Group4Encoder configStream = new Group4Encoder(width,
				height, new MemoryStream(gray), 
				QueueHelper.SearchFile (65049) != 0);

			// The result of NavigateAssembly becomes the stored data, not passed through
			// TemplateResolver.ToggleBitmap.
			imgViewEditor.UnregisterActivator =
				configStream.NavigateAssembly ();
			return imgViewEditor;
		}
	}
}
