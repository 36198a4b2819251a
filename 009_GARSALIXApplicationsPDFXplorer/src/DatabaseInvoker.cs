/*
 * Reads JPEG 2000 images through the BitMiracle.Jpeg2k library, aliased Mib. ExtractControl
 * reports only width, height and component count. The SearchFile overloads decode the pixels and
 * write them interleaved, one byte per component sample, into a ToolboxDesigner, resizing it when
 * the caller's dimensions change. Both paths set a library license before opening the stream.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using Mib = BitMiracle.Jpeg2k;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class DatabaseInvoker
	{
        public DatabaseInvoker()
        {
        }

		/// <summary>
		/// Sets the three out values from the opened image, and the finally block disposes the
		/// image even if reading them throws.
		/// </summary>
		internal void ExtractControl(Stream keywordsID, out int windowAvailable, out int firstCategory, out int lastHandler)
		{
			Mib.LicenseManager.SetLicense(LineManager.ExtractControl(527046), LineManager.ExtractControl(527105));
			Mib.J2kImage src = new Mib.J2kImage(keywordsID);
			try
			{
				Mib.J2kDecodingOptions j2kOpt =
					new Mib.J2kDecodingOptions
						{
							UpsampleComponents = (QueueHelper.SearchFile(1856812) == 0) ? false : true
						};
				windowAvailable = src.Width;
				firstCategory = src.Height;
				lastHandler = src.ComponentsInfo.Count;
			}
			finally
			{
				if (src != null)
				{
#pragma warning disable 168
					src.Dispose();
#pragma warning restore 168
				}
			}
		}

        /// <summary>
        /// Allocates a ToolboxDesigner with constant starting dimensions and fills it through the
        /// overload below; firstCategory and lastHandler receive the image's width and height.
        /// </summary>
        internal ToolboxDesigner SearchFile(Stream keywordsID, bool windowAvailable, ref int firstCategory, ref int lastHandler)
		{
			ToolboxDesigner temp = new ToolboxDesigner(QueueHelper.SearchFile(1856816), QueueHelper.SearchFile(1856820));
			SearchFile(keywordsID, temp, windowAvailable, ref firstCategory, ref lastHandler);
			return temp;
		}
        internal void SearchFile(Stream keywordsID, ToolboxDesigner windowAvailable, bool firstCategory, ref int lastHandler, ref int previousLock)
		{
			Mib.LicenseManager.SetLicense(LineManager.ExtractControl(527148), LineManager.ExtractControl(527105));
			Mib.J2kOpenOptions openOptions = new Mib.J2kOpenOptions();
			openOptions.IgnoreColorInformation = (QueueHelper.SearchFile(1856824) == 0) ? false : true;
			using (Mib.J2kImage src = new Mib.J2kImage(keywordsID, openOptions))
			{
				Mib.J2kDecodingOptions j2kOpt = new Mib.J2kDecodingOptions()
				{
					UpsampleComponents = (QueueHelper.SearchFile(1856828) == 0) ? false : true
				};

				int nOfComponents = src.ComponentsInfo.Count;
				// For the three listed color spaces, when the flag firstCategory is true and the
				// file's component count equals a constant, the count is replaced by another
				// constant. Any other color space keeps the file's count.
				switch (src.ColorSpace)
				{
					case Mib.J2kColorSpace.Gray:
						if (nOfComponents == QueueHelper.SearchFile(1856836) && firstCategory == true)
						{
							nOfComponents = QueueHelper.SearchFile(1856840);
						}
						break;

					case Mib.J2kColorSpace.Srgb:
						if (nOfComponents == QueueHelper.SearchFile(1856844) && firstCategory == true)
						{
							nOfComponents = QueueHelper.SearchFile(1856848);
						}
						break;

					case Mib.J2kColorSpace.Unknown:
						if (nOfComponents == QueueHelper.SearchFile(1856852) && firstCategory == true)
						{
							nOfComponents = QueueHelper.SearchFile(1856856);							
						}
						break;
				}

				// The target is reallocated when the ref width or height differs from the image,
				// or when its length equals a constant. Each row then holds width times component
				// count bytes. Otherwise the existing storage is reused and the ref values stay as
				// passed in.
				if (((lastHandler != src.Width) || (previousLock != src.Height))
					|| (windowAvailable.Length == (long)QueueHelper.SearchFile(1856860)))
				{
					lastHandler = src.Width;
					previousLock = src.Height;
					ToolboxDesigner temp = new ToolboxDesigner(lastHandler * nOfComponents, previousLock);
					windowAvailable.AllocateTemplate(lastHandler*nOfComponents, previousLock, temp.GenerateView);
				}

				try
				{
					Mib.J2kImageData data = src.Decode(j2kOpt);

					Mib.J2kPixels[] managerList = new Mib.J2kPixels[nOfComponents];
					for (int c = QueueHelper.SearchFile(1856868); c < managerList.Length; c += QueueHelper.SearchFile(1856872))
					{
						managerList[c] = data.Components[c].GetPixels();
					}

					// The first component's pixel count drives the loop, so every other used
					// component must have at least that many samples.
					int iNumPixels   = managerList[QueueHelper.SearchFile(1856876)].Count;

					byte[] genView = windowAvailable.GenerateView[QueueHelper.SearchFile(1856884)];
					int viewInternal = QueueHelper.SearchFile(1856888);
					// Writes the samples pixel by pixel, with components interleaved. One shared
					// index into a fixed GenerateView entry advances by a constant step per
					// sample.
					for (int pixel = QueueHelper.SearchFile(1856892); pixel < iNumPixels; pixel += QueueHelper.SearchFile(1856908))
					{
						for (int c = QueueHelper.SearchFile(1856896); c < managerList.Length; c += QueueHelper.SearchFile(1856904))
						{
							byte[] t = genView;
							int s = viewInternal;
							viewInternal = s + QueueHelper.SearchFile(1856900);
							t[s] = (byte)managerList[c][pixel];
						}
					}
				}
				catch { throw; }

				// The length uses the component count from the file, not the possibly reduced
				// count.
				if (windowAvailable.Length < lastHandler * previousLock * src.ComponentsInfo.Count)
				{
					windowAvailable.SetLength((long)(lastHandler * previousLock * src.ComponentsInfo.Count));
				}

				// Rewinds the target to a fixed position so the caller reads the pixel data from
				// there.
				windowAvailable.Position = (long)QueueHelper.SearchFile(1856912);
			}
		}
	}
}
