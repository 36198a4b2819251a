using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;
using System.Threading;

namespace PelviRio
{
    public class ImageHelper
    {
        private const int THUMBNAIL_WIDTH = 192;
        private const int THUMBNAIL_HEIGHT = 96;

        /// <summary>
        /// One shared cached bitmap. It is redrawn only when the current thread's culture tag
        /// differs from the one it was drawn for, since the text is the localized NO_IMAGE string.
        /// Callers get the same instance.
        /// </summary>
        public static Bitmap NoImageBitmap
        {
            get
            {
                // FYI: As new IETF we always gen this new image
                if (null == m_imageBitmap ||
                    !String.Equals(Thread.CurrentThread.CurrentCulture.IetfLanguageTag, m_ietfString))
                {
                    // Drawing the Bitmap will take sometime, followings things will help to get Bitmap.
                    // 1. Drawing the default no image one time, then cache it.

                    // Draw new no image bitmap
                    Bitmap imageBitmap = new Bitmap(ImageHelper.THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT);
                    Graphics ImageGraphic = Graphics.FromImage(imageBitmap);

                    //Draw a string inside the Bitmap
                    Font m_drawFont = new Font("Arial", 11, FontStyle.Regular);
                    SolidBrush m_drawBrush = new SolidBrush(Color.Gray);
                    // The background is filled before the text so the 192x96 bitmap is not
                    // transparent.
                    ImageGraphic.Clear(Color.White);

                    //avoid jagged, especially for small, grey text
                    ImageGraphic.TextRenderingHint = TextRenderingHint.SystemDefault;

                    //format the drawn string such that it is center aligned
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;

                    // The text is centered both ways within the full thumbnail area.
                    ImageGraphic.DrawString(Strings.NO_IMAGE, m_drawFont, m_drawBrush, new RectangleF(0, 0, ImageHelper.THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT), format);
                    Pen myPen = new Pen(Color.Gray, 1);
                    myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;     //doesn't really draw in PNG

                    m_imageBitmap = imageBitmap;
                    // The culture tag is stored with the bitmap so a later culture change triggers
                    // a redraw.
                    m_ietfString = Thread.CurrentThread.CurrentCulture.IetfLanguageTag;
                }

                return m_imageBitmap;
            }
        }

        static private Bitmap m_imageBitmap;
        static private string m_ietfString;
    }
}
