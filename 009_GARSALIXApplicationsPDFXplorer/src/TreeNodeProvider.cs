/*
 * Reads pixels from the image's stream, urlCollection.GenerateRegistry, into a caller's buffer.
 * Each pixel is found by seeking to its row-major offset, some bytes are read, and a fixed byte is
 * then written at a fixed position after them. DeployEditor repeats this along a row, seeking once
 * per pixel.
 */
using BitMiracle.Jpeg2000;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class TreeNodeProvider : ConfigContext
    {
        internal TreeNodeProvider(DriveLayout image)
            : base(image)
        {
        }

        internal override void DeleteDomain(int xLocation, int yLocation, byte[] bitmapData, int i)
        {
            // For an image 100 pixels wide, x=3 and y=2 give pixel index 203, multiplied by the
            // per-pixel byte count.
            int imageLocation = (yLocation * this.urlCollection.IncreaseForm + xLocation) * QueueHelper.SearchFile(94703);
            this.urlCollection.GenerateRegistry.Position = imageLocation;
            // Stream.Read may return fewer bytes than asked. result is not checked, so bytes it
            // did not fill keep their old values.
            int result = this.urlCollection.GenerateRegistry.Read(bitmapData, i, QueueHelper.SearchFile(94707));
            bitmapData[i + QueueHelper.SearchFile(94711)] = (byte)QueueHelper.SearchFile(94715);
        }

        internal override void DeployEditor(int tx, int ty, int width, byte[] bitmapData, int d)
        {
            int imageLocation = QueueHelper.SearchFile(94719);
            int j = QueueHelper.SearchFile(94723);
            // Each pass consumes one step of width, reads the pixel at (tx, ty) into output slot
            // j, then moves j and tx forward.
            while (width > QueueHelper.SearchFile(94763))
            {
                width -= QueueHelper.SearchFile(94759);
                imageLocation = (ty * this.urlCollection.IncreaseForm + tx) * QueueHelper.SearchFile(94727);
                this.urlCollection.GenerateRegistry.Position = imageLocation;
                int result = this.urlCollection.GenerateRegistry.Read(bitmapData, d + QueueHelper.SearchFile(94731) * j, QueueHelper.SearchFile(94735));
                bitmapData[d + QueueHelper.SearchFile(94739) * j + QueueHelper.SearchFile(94743)] = (byte)QueueHelper.SearchFile(94747);
                j += QueueHelper.SearchFile(94751);
                tx += QueueHelper.SearchFile(94755);
            }
        }
    }
}
