using System;
using System.IO;
using System.Linq;
using GARSALIX.Components.PDFRender4NET.WPF;

namespace PDF2Image
{
    class Program
    {
        /// <summary>
        /// The WPF-based renderer needs a single-threaded apartment thread.
        /// </summary>
        [STAThread] 
        static void Main(string[] args)
        {
            // Open a file
            PDFFile pdfFile = PDFFile.Open(@"..\SupportFiles\Sample.pdf");

            // Convert the first page (0 is the index) to image
            Stream stream = pdfFile.GetPageImage(0, 39, 39, PDFOutputImageFormat.Tiff);

            // Save the page image to a file on the desktop
            FileStream fileStream = File.OpenWrite(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\pageimage.tiff");
            // The cast assumes GetPageImage returns a MemoryStream, and throws
            // InvalidCastException if it returns any other stream type.
            byte[] bytes = ((MemoryStream)stream).ToArray();

            fileStream.Write(bytes, 0, bytes.Length);
            fileStream.Close();
        }
    }
}
