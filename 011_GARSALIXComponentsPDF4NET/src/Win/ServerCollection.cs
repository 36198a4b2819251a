using BitMiracle.Jpeg2k;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Decodes JPEG 2000 image data.
	/// </summary>
	internal class ServerCollection
	{
		/// <summary>
		/// Read the size and the number of components of the image
		/// in <paramref name="inputStream"/>.
		/// </summary>
		internal void CleanVector(
			Stream inputStream, out int width, out int height, out int componets)
		{
			LicenseManager.SetLicense(
				FileAttribute.DisablePackage(463140),
				FileAttribute.DisablePackage(463199));
			J2kImage ji = new J2kImage(inputStream);
			try
			{
				var ddo = new J2kDecodingOptions
				{
					UpsampleComponents = true
				};

				width = ji.Width;
				height = ji.Height;
				componets = ji.ComponentsInfo.Count;
			}
			finally
			{
				ji?.Dispose();
			}
		}
		/// <summary>
		/// Decode the input stream to a new image stream.
		/// </summary>
		/// <returns>A PDFImageStream instance.</returns>
		internal GARSALIX.Components.PDF4NET.Core.PDFImageStream DisablePackage(
			Stream inputStream, bool removeAlphaChannel,
			ref int width, ref int height)
		{
			GARSALIX.Components.PDF4NET.Core.PDFImageStream m = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(1, 1);
			DisablePackage(inputStream, m, removeAlphaChannel, ref width, ref height);
			return m;
		}
		/// <summary>
		/// Decode the input stream to the specified data stream.
		/// </summary>
		/// <param name="inputStream">The input stream.</param>
		/// <param name="decodedStream">Use to store the decoded data.</param>
		internal void DisablePackage(
			Stream inputStream, GARSALIX.Components.PDF4NET.Core.PDFImageStream decodedStream, 
			bool removeAlphaChannel,
			ref int width, ref int height)
		{
			LicenseManager.SetLicense(
				FileAttribute.DisablePackage(463242),
				FileAttribute.DisablePackage(463199));

			var ji = new J2kOpenOptions { };
			ji.IgnoreColorInformation = true;

			using (J2kImage i = new J2kImage(inputStream, ji))
			{
				var ddo = new J2kDecodingOptions
				{
					UpsampleComponents = true
				};
				int componets = i.ComponentsInfo.Count;
				var cs = i.ColorSpace;
				// Reset componets. The contribution set may be not include alpha component.
				switch (cs)
				{
					case J2kColorSpace.Srgb:
						if (componets == 4 && removeAlphaChannel)
							componets = 3;
						break;
					case J2kColorSpace.Cmyk:
						if (componets == 5 && removeAlphaChannel)
							componets = 4;
						break;
					case J2kColorSpace.Gray:
						if (componets == 2 && removeAlphaChannel)
							componets = 1;
						break;
				}
				if (width != i.Width || height != i.Height || decodedStream.Length <= 0)
				{
					width = i.Width;
					height = i.Height;
					var stm = new GARSALIX.Components.PDF4NET.Core.PDFImageStream(
						width * componets, height);
					decodedStream.SetStrips(width * componets, height, stm.Strips);
				}
				try
				{
					J2kImageData id = i.Decode(ddo);
					// Construct componets arr.
					J2kPixels[] cmpts = new J2kPixels[componets];
					for (int i0 = 0; i0 < cmpts.Length; i0++)
					{
						cmpts[i0] = id.Components[i0].GetPixels();
					}
					// Iterator index of temporary byte map.
					int cmpts0 = cmpts[0].Count;
					int indexCmpts = 0;
					byte[] dest = decodedStream.Strips[0];
					long totalCount = 0;
					// All componets
					for (long i0 = 0; i0 < cmpts0; i0++)
					{
						indexCmpts = 0;
						for (; indexCmpts < cmpts.Length; indexCmpts++)
						{
							dest[totalCount++] =
								(byte)cmpts[indexCmpts][(int)i0];
						}
					} // loop
				}
				catch
				{
					throw;
				}
				if (decodedStream.Length < width * height * i.ComponentsInfo.Count)
				{
					decodedStream.SetLength(width * height * i.ComponentsInfo.Count);
				}
				decodedStream.Position = 0;
			} // end of using
		}
	}
}
