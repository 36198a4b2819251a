/*
 * Renders each page of one PDF to a bitmap and saves it as a PNG named by its zero-based index.
 */
using GARSALIX.Components.PDFRender4NET;

namespace GARSALIX.Samples.EvmeLix.PDF2Image
{
    class Program
    {
        static void Main(string[] args)
        {
            PDFFile file = PDFFile.Open(@"..\SupportFiles\MultiColumnTextAndImages.pdf");
            // The GDI+ engine; the default Quadrifoglio engine needs its native library.
            file.GraphicEngine = PDFGraphicEngine.GdiPlus;
            for (int i = 0; i < file.PageCount; i++)
            {
                System.Drawing.Bitmap image = file.GetPageImage(i, 96);
                // Relative name, so files land in the working directory: page 0 becomes page0.png.
                image.Save(string.Format("page{0}.png", i), System.Drawing.Imaging.ImageFormat.Png);
            }
            // Closed only after the loop, since every page is read from the open file.
            file.Dispose();
        }
    }
}
