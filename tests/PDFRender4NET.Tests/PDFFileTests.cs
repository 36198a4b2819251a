using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.Dithering;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using Xunit;

namespace PDFRender4NET.Tests
{
	public class PDFFileTests
	{
		private static string Data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
		}

		private static PDFFile OpenSample()
		{
			PDFFile file = PDFFile.Open(Data("Sample.pdf"));
			file.GraphicEngine = PDFGraphicEngine.GdiPlus;
			return file;
		}

		[Fact]
		public void Open_ReadsThePageCount()
		{
			using (PDFFile file = OpenSample())
			{
				Assert.Equal(2, file.PageCount);
			}
		}

		[Fact]
		public void Open_ProtectedFile_NeedsTheUserPassword()
		{
			Assert.Throws<InvalidPasswordException>(() => PDFFile.Open(Data("Protected.pdf")));
			Assert.Throws<InvalidPasswordException>(() => PDFFile.Open(Data("Protected.pdf"), Encoding.ASCII.GetBytes("wrong")));
			using (PDFFile file = PDFFile.Open(Data("Protected.pdf"), Encoding.ASCII.GetBytes("secret")))
			{
				Assert.Equal(2, file.PageCount);
			}
		}

		[Fact]
		public void GetPageImage_RendersThePageAtTheResolution()
		{
			using (PDFFile file = OpenSample())
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				// A Letter page is 612 x 792 points.
				Assert.InRange(image.Width, 611, 613);
				Assert.InRange(image.Height, 791, 793);
				// The title text near the top-left is dark; the picture near the bottom is coloured.
				Assert.True(CountDark(image, new Rectangle(56, 20, 300, 20)) > 50);
				Color c = image.GetPixel(60, 792 - 45);
				Assert.False(c.R == c.G && c.G == c.B);
			}
		}

		[Fact]
		public void GetPageImagesAsMultipageTiff_HoldsOneColourFramePerPage()
		{
			using (PDFFile file = OpenSample())
			using (MemoryStream tiff = file.GetPageImagesAsMultipageTiff(36))
			using (Image image = Image.FromStream(Rewind(tiff)))
			{
				Assert.Equal(ImageFormat.Tiff.Guid, image.RawFormat.Guid);
				Assert.Equal(2, image.GetFrameCount(FrameDimension.Page));
				Assert.NotEqual(PixelFormat.Format1bppIndexed, image.PixelFormat);
			}
		}

		[Fact]
		public void GetBWPageImagesAsMultipageTiff_HoldsOneBlackAndWhiteFramePerPage()
		{
			using (PDFFile file = OpenSample())
			using (MemoryStream tiff = file.GetBWPageImagesAsMultipageTiff(36))
			using (Image image = Image.FromStream(Rewind(tiff)))
			{
				Assert.Equal(2, image.GetFrameCount(FrameDimension.Page));
				Assert.Equal(PixelFormat.Format1bppIndexed, image.PixelFormat);
			}
		}

		[Fact]
		public void GetBWPageImage_DitheringMixesBlackAndWhiteWhereThresholdingDoesNot()
		{
			// The picture's mid-tone cells are one colour each: a plain threshold makes each cell
			// uniform, an error-diffusion filter mixes black and white pixels inside a cell.
			Rectangle cell = new Rectangle(58, 792 - 56, 12, 12);
			using (PDFFile file = OpenSample())
			using (Bitmap threshold = file.GetBWPageImage(0, 72))
			using (Bitmap dithered = file.GetBWPageImage(0, 72, new PDFFloydSteinbergDitheringFilter()))
			{
				int ditheredDark = CountDark(dithered, cell);
				Assert.True(ditheredDark > 0 && ditheredDark < cell.Width * cell.Height);
				int thresholdDark = CountDark(threshold, cell);
				Assert.True(thresholdDark == 0 || thresholdDark == cell.Width * cell.Height);
			}
		}

		private static Stream Rewind(MemoryStream stream)
		{
			stream.Position = 0;
			return stream;
		}

		private static int CountDark(Bitmap image, Rectangle area)
		{
			int dark = 0;
			for (int y = area.Top; y < area.Bottom; y++)
			{
				for (int x = area.Left; x < area.Right; x++)
				{
					if (image.GetPixel(x, y).GetBrightness() < 0.5f)
					{
						dark++;
					}
				}
			}
			return dark;
		}
	}
}
