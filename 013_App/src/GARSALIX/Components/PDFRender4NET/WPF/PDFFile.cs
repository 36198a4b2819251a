using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GARSALIX.Components.PDFRender4NET.WPF
{
	/// <summary>
	/// Image format of a page image returned as a stream.
	/// </summary>
	public enum PDFOutputImageFormat
	{
		Png,
		Tiff
	}

	/// <summary>
	/// The PDF file for callers that want page images as encoded streams (the WPF flavour of the API).
	/// Rendering goes through the GDI+ renderer of GARSALIX.Components.PDFRender4NET.PDFFile.
	/// </summary>
	public class PDFFile : IDisposable
	{
		private readonly GARSALIX.Components.PDFRender4NET.PDFFile file;

		private PDFFile(GARSALIX.Components.PDFRender4NET.PDFFile file)
		{
			this.file = file;
			this.file.GraphicEngine = PDFGraphicEngine.GdiPlus;
		}

		public static PDFFile Open(string fileName)
		{
			return new PDFFile(GARSALIX.Components.PDFRender4NET.PDFFile.Open(fileName));
		}

		public int PageCount
		{
			get { return this.file.PageCount; }
		}

		/// <summary>
		/// Renders a page at dpiX horizontally and dpiY vertically and returns it encoded in a MemoryStream.
		/// </summary>
		public Stream GetPageImage(int pageNumber, double dpiX, double dpiY, PDFOutputImageFormat format)
		{
			using (Bitmap page = this.file.GetPageImage(pageNumber, dpiX))
			{
				int height = (int)Math.Round(page.Height * dpiY / dpiX);
				using (Bitmap image = height == page.Height ? new Bitmap(page) : new Bitmap(page, page.Width, Math.Max(1, height)))
				{
					image.SetResolution((float)dpiX, (float)dpiY);
					MemoryStream stream = new MemoryStream();
					image.Save(stream, format == PDFOutputImageFormat.Tiff ? ImageFormat.Tiff : ImageFormat.Png);
					stream.Position = 0;
					return stream;
				}
			}
		}

		public void Dispose()
		{
			this.file.Dispose();
		}
	}
}
