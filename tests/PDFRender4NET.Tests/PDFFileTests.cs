using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.Dithering;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using GARSALIX.Components.PDFRender4NET.Printing;
using Xunit;

// As in the other test projects, whose Mono test hosts crashed now and then in native code while
// several test classes ran at once, the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
				// Decoders may widen the 1-bit frame (libgdiplus gives 24 bits), so the pixels are
				// checked: text makes black ones, and none is grey.
				using (Bitmap frame = new Bitmap(image))
				{
					Rectangle page = new Rectangle(0, 0, frame.Width, frame.Height);
					Assert.True(CountDark(frame, page) > 100);
					for (int y = 0; y < frame.Height; y += 3)
					{
						for (int x = 0; x < frame.Width; x += 3)
						{
							float brightness = frame.GetPixel(x, y).GetBrightness();
							Assert.True(brightness == 0f || brightness == 1f);
						}
					}
				}
			}
		}

		[Fact]
		public void GetPageImagesAsMultipageTiff_ToAFileNameHoldsEveryPage()
		{
			string colour = Path.Combine(Path.GetTempPath(), "PDFRender4NET.Tests.colour.tiff");
			string bw = Path.Combine(Path.GetTempPath(), "PDFRender4NET.Tests.bw.tiff");
			using (PDFFile file = OpenSample())
			{
				file.GetPageImagesAsMultipageTiff(colour, 36);
				file.GetBWPageImagesAsMultipageTiff(bw, 36);
			}
			foreach (string path in new[] { colour, bw })
			{
				using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
				{
					Assert.Equal(2, image.GetFrameCount(FrameDimension.Page));
				}
				File.Delete(path);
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

		[Fact]
		public void GetPageImage_DrawsAnnotationsAndFormFieldsAsAsked()
		{
			// A square with its own appearance (red), one whose appearance is built (blue) and a text
			// field built from /NeedAppearances (yellow background).
			using (PDFFile file = PDFFile.Open(Data("Annotations.pdf")))
			{
				file.GraphicEngine = PDFGraphicEngine.GdiPlus;
				using (Bitmap page = file.GetPageImage(0, 72, PDFPrintContent.Page))
				using (Bitmap annotations = file.GetPageImage(0, 72, PDFPrintContent.Page | PDFPrintContent.Annotations))
				using (Bitmap all = file.GetPageImage(0, 72, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields))
				{
					Assert.Equal(Color.White.ToArgb(), page.GetPixel(120, 167).ToArgb());
					Assert.Equal(Color.Red.ToArgb(), annotations.GetPixel(120, 167).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), annotations.GetPixel(350, 167).ToArgb());
					Assert.Equal(Color.White.ToArgb(), annotations.GetPixel(290, 377).ToArgb());
					Assert.Equal(Color.Yellow.ToArgb(), all.GetPixel(290, 377).ToArgb());
					Assert.True(CountDark(all, new Rectangle(72, 362, 100, 30)) > 20);
				}
			}
		}

		[Fact]
		public void GetPageImage_DrawsTextMarkupAnnotationsWithoutAppearanceAtTheirQuads()
		{
			// Quad points in the order the PDF creation library writes them (upper-left, upper-right,
			// lower-left, lower-right): an underline under (100,700)-(200,720), a strike-out through
			// (100,600)-(200,620).
			string markup = "<< /Type /Annot /Subtype /{0} /Rect [100 {1} 200 {2}] /C [1 0 0] /QuadPoints [100 {2} 200 {2} 100 {1} 200 {1}] >>";
			using (PDFFile file = OpenPage("/Annots [5 0 R 6 0 R]", "", string.Format(markup, "Underline", 700, 720), string.Format(markup, "StrikeOut", 600, 620)))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				Assert.True(CountRed(image, new Rectangle(100, 91, 100, 2)) > 50);
				Assert.Equal(0, CountRed(image, new Rectangle(100, 70, 100, 20)));
				Assert.True(CountRed(image, new Rectangle(100, 181, 100, 2)) > 50);
				Assert.Equal(0, CountRed(image, new Rectangle(100, 170, 100, 8)) + CountRed(image, new Rectangle(100, 186, 100, 8)));
			}
		}

		[Fact]
		public void GetPageImage_DrawsTheLabelOfADimensionLineWithoutColour()
		{
			// A dimension line without /C and without appearance, from (100,600) to (300,600), with a label.
			using (PDFFile file = OpenPage("/Annots [5 0 R]", "", "<< /Type /Annot /Subtype /Line /IT /LineDimension /Rect [80 560 320 640] /L [100 600 300 600] /BS << /W 1 >> /Contents (Label) >>"))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				Assert.True(CountDark(image, new Rectangle(80, 152, 240, 80)) > 20);
			}
		}

		[Fact]
		public void GetPageImage_DrawsListBoxItemsWithAutoFontSize()
		{
			// A list box without appearance whose /DA asks for auto size (0): its items are still written.
			using (PDFFile file = OpenPage("/Annots [5 0 R]", "", "<< /Type /Annot /Subtype /Widget /FT /Ch /T (list) /Opt [(Alpha) (Beta)] /Rect [100 600 300 700] /DA (/Helv 0 Tf 0 g) >>"))
			using (Bitmap image = file.GetPageImage(0, 72, PDFPrintContent.Page | PDFPrintContent.FormFields))
			{
				Assert.True(CountDark(image, new Rectangle(100, 92, 200, 40)) > 20);
			}
		}

		[Fact]
		public void GetPageImage_BuildsSquareAppearancesInGray()
		{
			// A square without /AP whose border and interior colours are gray (one component each).
			using (PDFFile file = OpenPage("/Annots [5 0 R]", "", "<< /Type /Annot /Subtype /Square /Rect [100 600 200 700] /C [0] /IC [0] >>"))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				Assert.True(CountDark(image, new Rectangle(120, 112, 60, 60)) > 3000);
			}
		}

		[Fact]
		public void GetPageImage_FillsPolygonsWithTheirInteriorColour()
		{
			// A polygon without /AP: blue border, red interior under the standard /IC key.
			using (PDFFile file = OpenPage("/Annots [5 0 R]", "", "<< /Type /Annot /Subtype /Polygon /Rect [100 600 200 700] /C [0 0 1] /IC [1 0 0] /Vertices [100 600 200 600 200 700 100 700] >>"))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				Assert.True(CountRed(image, new Rectangle(120, 112, 60, 60)) > 3000);
			}
		}

		[Fact]
		public void GetPageImage_DrawsRgbImagesOneToThreePixelsWide()
		{
			// 1x1 red; 2x1 red, green; 3x2 red, green, blue over blue, green, red; one 50-point cell a pixel.
			string image = "<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length {2} >>\nstream\n{3}\nendstream";
			string[] hex = { "FF0000>", "FF000000FF00>", "FF000000FF000000FF0000FF00FF00FF0000>" };
			using (PDFFile file = OpenPage("/Resources << /XObject << /A 5 0 R /B 6 0 R /C 7 0 R >> >>",
				"q 50 0 0 50 100 650 cm /A Do Q q 100 0 0 50 100 550 cm /B Do Q q 150 0 0 100 100 400 cm /C Do Q",
				string.Format(image, 1, 1, hex[0].Length, hex[0]), string.Format(image, 2, 1, hex[1].Length, hex[1]), string.Format(image, 3, 2, hex[2].Length, hex[2])))
			using (Bitmap page = file.GetPageImage(0, 72))
			{
				Color[] expected = { Color.Red, Color.Red, Color.Lime, Color.Red, Color.Lime, Color.Blue, Color.Blue, Color.Lime, Color.Red };
				Point[] centres = { new Point(125, 117), new Point(125, 217), new Point(175, 217), new Point(125, 317), new Point(175, 317), new Point(225, 317), new Point(125, 367), new Point(175, 367), new Point(225, 367) };
				for (int i = 0; i < centres.Length; i++)
				{
					// The pixels are smoothed into each other, so the cell centres are near their colour.
					Color c = page.GetPixel(centres[i].X, centres[i].Y);
					Assert.True(Math.Abs(c.R - expected[i].R) + Math.Abs(c.G - expected[i].G) + Math.Abs(c.B - expected[i].B) < 60, i + ": " + c);
				}
			}
		}

		[Fact]
		public void GetPageImage_DrawsTwoAndFourBitGrayImagesWithASoftMask()
		{
			// 4x1 grey ramps 0, 85, 170, 255 at 2 and 4 bits a sample, each with an opaque soft mask;
			// one 50-point cell a pixel.
			string image = "<< /Type /XObject /Subtype /Image /Width 4 /Height 1 /ColorSpace /DeviceGray /BitsPerComponent {0} /SMask 7 0 R /Filter /ASCIIHexDecode /Length {1} >>\nstream\n{2}\nendstream";
			using (PDFFile file = OpenPage("/Resources << /XObject << /A 5 0 R /B 6 0 R >> >>",
				"q 200 0 0 50 100 600 cm /A Do Q q 200 0 0 50 100 500 cm /B Do Q",
				string.Format(image, 2, 3, "1B>"), string.Format(image, 4, 5, "05AF>"),
				"<< /Type /XObject /Subtype /Image /Width 4 /Height 1 /ColorSpace /DeviceGray /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length 9 >>\nstream\nFFFFFFFF>\nendstream"))
			using (Bitmap page = file.GetPageImage(0, 72))
			{
				int[] expected = { 0, 85, 170, 255 };
				for (int i = 0; i < expected.Length; i++)
				{
					Color a = page.GetPixel(125 + 50 * i, 167), b = page.GetPixel(125 + 50 * i, 267);
					Assert.True(Math.Abs(a.R - expected[i]) < 30 && Math.Abs(b.R - expected[i]) < 30, i + ": " + a + " " + b);
				}
			}
		}

		[Fact]
		public void GetPageImage_DrawsOneTwoAndFourBitIndexedImagesWithASoftMaskInTheirColours()
		{
			// 2x1 indexed red, blue at 1, 2 and 4 bits a sample, each with an opaque soft mask; one
			// 50-point cell a pixel.
			string image = "<< /Type /XObject /Subtype /Image /Width 2 /Height 1 /ColorSpace [/Indexed /DeviceRGB 1 <FF00000000FF>] /BitsPerComponent {0} /SMask 8 0 R /Filter /ASCIIHexDecode /Length 3 >>\nstream\n{1}\nendstream";
			using (PDFFile file = OpenPage("/Resources << /XObject << /A 5 0 R /B 6 0 R /C 7 0 R >> >>",
				"q 100 0 0 50 100 600 cm /A Do Q q 100 0 0 50 100 500 cm /B Do Q q 100 0 0 50 100 400 cm /C Do Q",
				string.Format(image, 1, "40>"), string.Format(image, 2, "10>"), string.Format(image, 4, "01>"),
				"<< /Type /XObject /Subtype /Image /Width 2 /Height 1 /ColorSpace /DeviceGray /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length 5 >>\nstream\nFFFF>\nendstream"))
			using (Bitmap page = file.GetPageImage(0, 72))
			{
				for (int y = 167; y <= 367; y += 100)
				{
					Color red = page.GetPixel(125, y), blue = page.GetPixel(175, y);
					Assert.True(red.R > 200 && red.B < 60 && blue.R < 60 && blue.B > 200, y + ": " + red + " " + blue);
				}
			}
		}

		[Fact]
		public void GetPageImage_Draws16BitRgbImagesWithASoftMaskUnsheared()
		{
			// 4x2 at 16 bits a sample, rows red, green, blue, red over green, blue, red, green, with an
			// opaque soft mask; one 50-point cell a pixel.
			string[] samples = { "FFFF00000000", "0000FFFF0000", "00000000FFFF" };
			string hex = string.Concat(new[] { 0, 1, 2, 0, 1, 2, 0, 1 }.Select(i => samples[i])) + ">";
			using (PDFFile file = OpenPage("/Resources << /XObject << /A 5 0 R >> >>", "q 200 0 0 100 100 400 cm /A Do Q",
				"<< /Type /XObject /Subtype /Image /Width 4 /Height 2 /ColorSpace /DeviceRGB /BitsPerComponent 16 /SMask 6 0 R /Filter /ASCIIHexDecode /Length " + hex.Length + " >>\nstream\n" + hex + "\nendstream",
				"<< /Type /XObject /Subtype /Image /Width 4 /Height 2 /ColorSpace /DeviceGray /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length 17 >>\nstream\nFFFFFFFFFFFFFFFF>\nendstream"))
			using (Bitmap page = file.GetPageImage(0, 72))
			{
				Color[] expected = { Color.Red, Color.Lime, Color.Blue, Color.Red, Color.Lime, Color.Blue, Color.Red, Color.Lime };
				for (int i = 0; i < expected.Length; i++)
				{
					Color c = page.GetPixel(125 + 50 * (i % 4), 317 + 50 * (i / 4));
					Assert.True(Math.Abs(c.R - expected[i].R) + Math.Abs(c.G - expected[i].G) + Math.Abs(c.B - expected[i].B) < 60, i + ": " + c);
				}
			}
		}

		[Fact]
		public void GetPageImage_DrawsEmbeddedType1FontsAtTheirSize()
		{
			// "H" at 50 points in Nimbus Sans (fonts-urw-base35), embedded as /FontFile, whose
			// program's cleartext part ends after "eexec\r" and whose binary part ends at the 512 zeros.
			byte[] program = File.ReadAllBytes("/usr/share/fonts/type1/urw-base35/NimbusSans-Regular.t1");
			string text = Encoding.GetEncoding("ISO-8859-1").GetString(program);
			int length1 = text.IndexOf("eexec") + 6;
			int length3 = text.Length - text.IndexOf(new string('0', 512));
			using (PDFFile file = OpenPage("/Resources << /Font << /F1 5 0 R >> >>", "BT /F1 50 Tf 100 600 Td (H) Tj ET",
				"<< /Type /Font /Subtype /Type1 /BaseFont /NimbusSans-Regular /FirstChar 72 /LastChar 72 /Widths [722] /FontDescriptor 6 0 R >>",
				"<< /Type /FontDescriptor /FontName /NimbusSans-Regular /Flags 32 /FontBBox [-203 -307 1043 1000] /ItalicAngle 0 /Ascent 1000 /Descent -307 /CapHeight 729 /StemV 80 /FontFile 7 0 R >>",
				string.Format("<< /Length {0} /Length1 {1} /Length2 {2} /Length3 {3} >>\nstream\n{4}\nendstream", text.Length, length1, text.Length - length1 - length3, length3, text)))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				// The H stands in (100,600)-(136,636): dark inside, white around it.
				Assert.True(CountDark(image, new Rectangle(100, 156, 36, 36)) > 300);
				Assert.Equal(0, CountDark(image, new Rectangle(0, 0, 612, 150)) + CountDark(image, new Rectangle(150, 150, 462, 642)));
			}
		}

		[Fact]
		public void GetPageImage_DecodesEveryContentStreamFilter()
		{
			// Each page paints a blue square through another filter chain: Flate, LZW, ASCII85,
			// ASCIIHex with RunLength, ASCII85 with Flate.
			using (PDFFile file = PDFFile.Open(Data("Filters.pdf")))
			{
				file.GraphicEngine = PDFGraphicEngine.GdiPlus;
				for (int i = 0; i < file.PageCount; i++)
				{
					using (Bitmap image = file.GetPageImage(i, 72))
					{
						Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(200, 200).ToArgb());
						Assert.Equal(Color.White.ToArgb(), image.GetPixel(50, 50).ToArgb());
					}
				}
			}
		}

		[Fact]
		public void GetPageImage_StopsJpxImagesAtTheCodecLicenceCheck()
		{
			// A 16x16 JPEG 2000 codestream, red left half and blue right half, drawn at (50,50)-(150,150).
			// The codec refuses the renderer's licence key; the renderer gives up the image and draws the page without it.
			using (PDFFile file = PDFFile.Open(Data("Jpx.pdf")))
			{
				file.GraphicEngine = PDFGraphicEngine.GdiPlus;
				using (Bitmap image = file.GetPageImage(0, 72))
				{
					Assert.Equal(Color.White.ToArgb(), image.GetPixel(75, 100).ToArgb());
					Assert.Equal(Color.White.ToArgb(), image.GetPixel(125, 100).ToArgb());
				}
			}
		}

		[Fact]
		public void GetPageImage_PaintsPatternsAndShadingsInsideThePath()
		{
			// Left square: a tiling pattern of red and blue 10-point cells every 20 points; right
			// square: an axial shading pattern from green to magenta.
			using (PDFFile file = PDFFile.Open(Data("Patterns.pdf")))
			{
				file.GraphicEngine = PDFGraphicEngine.GdiPlus;
				using (Bitmap image = file.GetPageImage(0, 72))
				{
					Assert.Equal(Color.Red.ToArgb(), image.GetPixel(65, 195).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(75, 185).ToArgb());
					Assert.Equal(Color.White.ToArgb(), image.GetPixel(55, 195).ToArgb());
					Assert.True(image.GetPixel(225, 120).G > 200 && image.GetPixel(365, 120).G < 50);
					Assert.Equal(Color.White.ToArgb(), image.GetPixel(40, 120).ToArgb());
				}
			}
		}

		[Fact]
		public void Print_PlacesThePagesAsEachScalingModeAsks()
		{
			// Needs a default printer (CUPS with a PDF queue); the job goes to a PostScript file whose
			// page bounding boxes show where the Letter pages landed on the A4 sheets.
			System.Collections.Generic.List<int[]> sheets = PrintedBoxes(PageScaling.None);
			Assert.Equal(2, sheets.Count);
			int[] none = sheets[0];
			int[] fit = PrintedBoxes(PageScaling.FitToPrinterMargins)[0];
			int[] proportional = PrintedBoxes(PageScaling.FitToPrinterMarginsProportional)[0];
			int[] reduce = PrintedBoxes(PageScaling.ReduceToPrinterMargins)[0];
			// Fitting stretches the page to the taller, narrower sheet; proportional fitting keeps its
			// shape; reducing only shrinks the width, which does not fit.
			Assert.True(fit[3] - fit[1] > none[3] - none[1] + 30 && fit[2] - fit[0] < none[2] - none[0]);
			Assert.InRange((double)(proportional[2] - proportional[0]) / (proportional[3] - proportional[1]), 0.66, 0.70);
			Assert.True(reduce[2] - reduce[0] < none[2] - none[0] && reduce[3] - reduce[1] == none[3] - none[1]);
			// Two pages per sheet: one sheet, the pages side by side.
			int[] sheet = PrintedBoxes(PageScaling.MultiplePagesPerSheet).Single();
			Assert.True(sheet[2] - sheet[0] > none[2] - none[0]);
		}

		private static System.Collections.Generic.List<int[]> PrintedBoxes(PageScaling scaling)
		{
			string output = Path.Combine(Path.GetTempPath(), "PDFRender4NET.Tests." + scaling + ".ps");
			PrinterSettings printer = new PrinterSettings { PrintToFile = true, PrintFileName = output };
			PDFPrintSettings settings = new PDFPrintSettings(printer) { PageScaling = scaling, PaperSize = new PaperSize("A4", 827, 1169), Rows = 1, Columns = 2 };
			using (PDFFile file = OpenSample())
			{
				file.Print(settings);
			}
			string[] lines = File.ReadAllLines(output);
			File.Delete(output);
			return lines.Where(line => line.StartsWith("%%PageBoundingBox:"))
				.Select(line => line.Substring(18).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray()).ToList();
		}

		/// <summary>
		/// A one-page Letter PDF: the catalog, the page tree, the page with the given entries and its
		/// content, then the further objects as objects 5, 6, ...; the xref offsets are counted.
		/// </summary>
		private static PDFFile OpenPage(string pageEntries, string content, params string[] objects)
		{
			string[] all = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] " + pageEntries + " /Contents 4 0 R >>",
				"<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream" }.Concat(objects).ToArray();
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			StringBuilder xref = new StringBuilder("xref\n0 " + (all.Length + 1) + "\n0000000000 65535 f \n");
			for (int i = 0; i < all.Length; i++)
			{
				xref.AppendFormat("{0:D10} 00000 n \n", pdf.Length);
				pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, all[i]);
			}
			pdf.AppendFormat("{0}trailer\n<< /Size {1} /Root 1 0 R >>\nstartxref\n{2}\n%%EOF\n", xref, all.Length + 1, pdf.Length);
			PDFFile file = PDFFile.Open(new MemoryStream(Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString())));
			file.GraphicEngine = PDFGraphicEngine.GdiPlus;
			return file;
		}

		private static Stream Rewind(MemoryStream stream)
		{
			stream.Position = 0;
			return stream;
		}

		private static int CountRed(Bitmap image, Rectangle area)
		{
			int red = 0;
			for (int y = area.Top; y < area.Bottom; y++)
			{
				for (int x = area.Left; x < area.Right; x++)
				{
					Color c = image.GetPixel(x, y);
					if (c.R > 200 && c.G < 150 && c.B < 150)
					{
						red++;
					}
				}
			}
			return red;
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
