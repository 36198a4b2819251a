using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GARSALIX.Components.PDFRender4NET;
using Xunit;

namespace PDFRender4NET.Tests
{
	public class Issue54RendererTests
	{
		[Fact]
		public void GetPageImage_ReadsAType1EncodingEndedByPlainDef()
		{
			// Standard Symbols (fonts-urw-base35) has its own encoding; here it ends with "def" alone.
			string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes("/usr/share/fonts/type1/urw-base35/StandardSymbolsPS.t1"));
			text = text.Replace("readonly def\n/UniqueID", "def\n/UniqueID");
			int length1 = text.IndexOf("eexec") + 6;
			int length3 = text.Length - text.IndexOf(new string('0', 512));
			Task<int> render = Task.Run(() =>
			{
				using (PDFFile file = OpenPage("/Resources << /Font << /F1 5 0 R >> >>", "BT /F1 50 Tf 100 600 Td (a) Tj ET",
					"<< /Type /Font /Subtype /Type1 /BaseFont /StandardSymbolsPS /FirstChar 97 /LastChar 97 /Widths [631] /FontDescriptor 6 0 R >>",
					"<< /Type /FontDescriptor /FontName /StandardSymbolsPS /Flags 4 /FontBBox [-180 -293 1090 1010] /ItalicAngle 0 /Ascent 1010 /Descent -293 /CapHeight 673 /StemV 85 /FontFile 7 0 R >>",
					string.Format("<< /Length {0} /Length1 {1} /Length2 {2} /Length3 {3} >>\nstream\n{4}\nendstream", text.Length, length1, text.Length - length1 - length3, length3, text)))
				using (Bitmap image = file.GetPageImage(0, 72))
				{
					return CountDark(image, new Rectangle(95, 150, 50, 50));
				}
			});
			// The alpha (code 97) is drawn; the parse used to loop for ever after the encoding.
			Assert.True(render.Wait(TimeSpan.FromSeconds(60)));
			Assert.True(render.Result > 200);
		}

		[Fact]
		public void GetPageImage_RaisesTintsToAFractionalExponent()
		{
			// White to red with N 0.5: tint 0.25 gives 0.25^0.5 = 0.5, so green and blue are half.
			using (PDFFile file = OpenPage("/Resources << /ColorSpace << /CS0 [/Separation /Spot /DeviceRGB << /FunctionType 2 /Domain [0 1] /C0 [1 1 1] /C1 [1 0 0] /N 0.5 >>] >> >>",
				"/CS0 cs 0.25 scn 100 100 200 200 re f"))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				Color c = image.GetPixel(200, 792 - 200);
				Assert.InRange(c.G, 110, 145);
			}
		}

		[Fact]
		public void GetPageImage_DrawsACompositeGlyphComponentWithoutScaleUnscaled()
		{
			// DejaVu Sans Mono Bold: glyph 209 (d caron) is a scaled caron, then glyph 71 (d) without
			// a scale, at the origin. Its lower half, below the caron, is the d as drawn alone.
			string font = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSansMono-Bold.ttf"));
			using (PDFFile file = OpenPage("/Resources << /Font << /F1 5 0 R >> >>", "BT /F1 400 Tf 50 400 Td <0047> Tj 300 0 Td <00D1> Tj ET",
				"<< /Type /Font /Subtype /Type0 /BaseFont /DejaVuSansMono-Bold /Encoding /Identity-H /DescendantFonts [6 0 R] >>",
				"<< /Type /Font /Subtype /CIDFontType2 /BaseFont /DejaVuSansMono-Bold /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> /DW 602 /CIDToGIDMap /Identity /FontDescriptor 7 0 R >>",
				"<< /Type /FontDescriptor /FontName /DejaVuSansMono-Bold /Flags 4 /FontBBox [-446 -394 731 1041] /ItalicAngle 0 /Ascent 760 /Descent -240 /CapHeight 729 /StemV 80 /FontFile2 8 0 R >>",
				string.Format("<< /Length {0} /Length1 {0} >>\nstream\n{1}\nendstream", font.Length, font)))
			using (Bitmap image = file.GetPageImage(0, 72))
			{
				int dark = 0, differing = 0;
				for (int y = 792 - 550; y < 792 - 380; y++)
				{
					for (int x = 40; x < 300; x++)
					{
						bool d = image.GetPixel(x, y).GetBrightness() < 0.5f;
						dark += d ? 1 : 0;
						differing += d != image.GetPixel(x + 300, y).GetBrightness() < 0.5f ? 1 : 0;
					}
				}
				Assert.True(dark > 5000);
				Assert.True(differing < 50, differing.ToString());
			}
		}

		/// <summary>A one-page Letter PDF, as PDFFileTests.OpenPage makes it.</summary>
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

		private static int CountDark(Bitmap image, Rectangle area)
		{
			int dark = 0;
			for (int y = area.Top; y < area.Bottom; y++)
			{
				for (int x = area.Left; x < area.Right; x++)
				{
					dark += image.GetPixel(x, y).GetBrightness() < 0.5f ? 1 : 0;
				}
			}
			return dark;
		}
	}
}
