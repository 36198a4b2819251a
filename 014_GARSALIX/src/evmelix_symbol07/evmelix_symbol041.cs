/*
 * Keeps the state of an on-screen selection: page dictionary, selection and background bitmaps,
 * rectangle and mouse position. Static helpers draw a dotted frame around a rectangle and fill
 * eight square handles on it. Hit-testing maps a point to None, Move or one of eight resize
 * states, turned to match the page rotation, and the cursor helper maps such a state to a Windows
 * Forms cursor. Drawing and hit-testing share the handle size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Forms;

namespace evmelix_symbol07
{
    internal class evmelix_symbol041
    {
        /// <summary>
        /// Declares the gdi32 BitBlt call, which copies a width-by-height block from a source
        /// device context to a destination using the given raster operation.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, evmelix_symbol041.RasterOperation rop);

        private global::evmelix_symbol05.aj pageDictionary;
        private Bitmap selectionImage;
        private Bitmap backImage;
        private RectangleF selectionRectangle;
        private PointF mousePosition;

        public evmelix_symbol041 ()
        {
        }

        internal global::evmelix_symbol05.aj PageDictionary {
            get {
                return pageDictionary;
            }

            set {
                pageDictionary = value;
            }
        }

        public Bitmap SelectionImage {
            get {
                return selectionImage;
            }

            set {
                selectionImage = value;
            }
        }

        public Bitmap BackImage {
            get {
                return backImage;
            }

            set {
                backImage = value;
            }
        }

        public RectangleF SelectionRectangle {
            get {
                return selectionRectangle;
            }

            set {
                selectionRectangle = value;
            }
        }

        public PointF MousePosition {
            get {
                return mousePosition;
            }

            set {
                mousePosition = value;
            }
        }

        /// <summary>
        /// Draws two nested dotted rectangles outside the given one; the rectangle is a value copy,
        /// so the caller's is untouched. Example: 10,10,100,50 is first grown to 8,8,103,53 and
        /// drawn, then 7,7,105,55 is drawn.
        /// </summary>
        internal static void evmelix_symbol00 (Graphics graphics, RectangleF rectangle)
        {
            rectangle.X = rectangle.X - 2;
            rectangle.Y = rectangle.Y - 2;
            rectangle.Width = rectangle.Width + 3;
            rectangle.Height = rectangle.Height + 3;

            Pen pen = new Pen (Color.Black, -1);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            // Each short dash is followed by a gap three times its length, which gives a dotted
            // look.
            pen.DashPattern = new float[] { 1, 3 };

            int i;
            // Each pass moves one unit further out on every side, so the two outlines sit side by
            // side as a thicker frame.
            for (i = 0; i < 2; i++) {
                graphics.DrawRectangle (pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                rectangle.X = rectangle.X - 1;
                rectangle.Y = rectangle.Y - 1;
                rectangle.Width = rectangle.Width + 2;
                rectangle.Height = rectangle.Height + 2;
            }

            pen.Dispose ();
        }

        /// <summary>
        /// Fills eight black handleSize squares at the corners and edge midpoints. Right and bottom
        /// squares start at x + width - size + 1, so they extend one unit past the rectangle. With
        /// 0,0,100,50 and size 5, the top-right square starts at 96,0 and the bottom-middle at
        /// 47.5,46. The hit-test squares from GetResizeHandles sit one unit further in on those
        /// sides.
        /// </summary>
        internal static void evmelix_symbol01 (Graphics graphics, RectangleF rectangle)
        {
            Pen pen = new Pen (Color.Black, -1);

            float x = rectangle.X;
            float y = rectangle.Y;
            float width = rectangle.Width;
            float height = rectangle.Height;

            graphics.FillRectangle (Brushes.Black, x, y, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, (float)(x + width / 2 - handleSize / 2), y, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x + width - (float)handleSize + 1, y, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x, y + height - (float)handleSize + 1, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x + width / 2 - (float)handleSize / 2, y + height - (float)handleSize + 1, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x + width - (float)handleSize + 1, y + height - (float)handleSize + 1, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x, y + height / 2 - (float)handleSize / 2, (float)handleSize, (float)handleSize);
            graphics.FillRectangle (Brushes.Black, x + width - (float)handleSize + 1, y + height / 2 - (float)handleSize / 2, (float)handleSize, (float)handleSize);

            pen.Dispose ();
        }

        /// <summary>
        /// Move gets the four-way arrow, left and right resizes the horizontal arrow, top and
        /// bottom the vertical one, and corners the matching diagonal. DrawItem gets a cross and
        /// Link a hand, and any other state, None included, returns defaultCursor.
        /// </summary>
        internal static Cursor evmelix_symbol00 (global::evmelix_symbol06.evmelix_symbol041 state, Cursor defaultCursor)
        {
            Cursor cursor = defaultCursor;

            switch (state) {
            case global::evmelix_symbol06.evmelix_symbol041.Move:
                cursor = Cursors.SizeAll;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeLeft:
                cursor = Cursors.SizeWE;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeTopLeft:
                cursor = Cursors.SizeNWSE;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeTop:
                cursor = Cursors.SizeNS;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeTopRight:
                cursor = Cursors.SizeNESW;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeRight:
                cursor = Cursors.SizeWE;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeBottomRight:
                cursor = Cursors.SizeNWSE;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeBottom:
                cursor = Cursors.SizeNS;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.ResizeBottomLeft:
                cursor = Cursors.SizeNESW;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.DrawItem:
                cursor = Cursors.Cross;
                break;

            case global::evmelix_symbol06.evmelix_symbol041.Link:
                cursor = Cursors.Hand;
                break;
            }

            return cursor;
        }

        /// <summary>
        /// Returns None outside the rectangle and Move inside it. If resizable and the point is in
        /// a handle, handle index i becomes state i + 2 at 0 degrees, so the cast relies on states
        /// 2 to 9 following the handle order. Rotation shifts the index by 2, 4 or 6 modulo 8: at
        /// 90 degrees i = 0 gives 4, at 180 it gives 6, at 270 it gives 8. Any other rotation value
        /// leaves Move.
        /// </summary>
        internal static global::evmelix_symbol06.evmelix_symbol041 evmelix_symbol00 (PointF point, RectangleF rectangle, bool resizable, PDFPageRotation rotation)
        {
            global::evmelix_symbol06.evmelix_symbol041 result = global::evmelix_symbol06.evmelix_symbol041.None;

            // RectangleF.Contains excludes the right and bottom edges, so a point lying exactly on
            // them is outside.
            if (rectangle.Contains (point)) {
                result = global::evmelix_symbol06.evmelix_symbol041.Move;

                if (resizable) {
                    RectangleF[] handles = GetResizeHandles (rectangle, 0);

                    // There is no break, so when handles overlap the highest matching index wins;
                    // with size 5, middle handles overlap their neighbors once the side is under
                    // 15 units.
                    for (int i = 0; i < handles.Length; i++) {
                        if (handles[i].Contains (point)) {
                            switch (rotation) {
                            case PDFPageRotation.Rotate0Degrees:
                                result = (global::evmelix_symbol06.evmelix_symbol041)(i + 2);
                                break;

                            case PDFPageRotation.Rotate90Degrees:
                                result = (global::evmelix_symbol06.evmelix_symbol041)(((i + 2) % 8) + 2);
                                break;

                            case PDFPageRotation.Rotate180Degrees:
                                result = (global::evmelix_symbol06.evmelix_symbol041)(((i + 4) % 8) + 2);
                                break;

                            case PDFPageRotation.Rotate270Degrees:
                                result = (global::evmelix_symbol06.evmelix_symbol041)(((i + 6) % 8) + 2);
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds eight handleSize squares lying just inside the rectangle. Index 0 is the left
        /// middle, followed on screen by bottom-left, bottom, bottom-right, right, top-right, top
        /// and top-left.
        /// </summary>
        private static RectangleF[] GetResizeHandles (RectangleF rectangle, int offset)
        {
            RectangleF[] handles = new RectangleF[8];

            float x = rectangle.X;
            float y = rectangle.Y;
            float width = rectangle.Width;
            float height = rectangle.Height;
            float right = x + width;
            float bottom = y + height;

            handles[0] = new RectangleF (x, y + height / 2 - (float)handleSize / 2, (float)handleSize, (float)handleSize);
            handles[1] = new RectangleF (x, bottom - (float)handleSize, (float)handleSize, (float)handleSize);
            handles[2] = new RectangleF (x + width / 2 - (float)handleSize / 2, bottom - (float)handleSize, (float)handleSize, (float)handleSize);
            handles[3] = new RectangleF (right - (float)handleSize, bottom - (float)handleSize, (float)handleSize, (float)handleSize);
            handles[4] = new RectangleF (right - (float)handleSize, y + height / 2 - (float)handleSize / 2, (float)handleSize, (float)handleSize);
            handles[5] = new RectangleF (right - (float)handleSize, y, (float)handleSize, (float)handleSize);
            handles[6] = new RectangleF (x + width / 2 - (float)handleSize / 2, y, (float)handleSize, (float)handleSize);
            handles[7] = new RectangleF (x, y, (float)handleSize, (float)handleSize);

            return handles;
        }


        /// <summary>
        /// Side of each handle square in the rectangles' units; it is a double, so every use casts
        /// it to float.
        /// </summary>
        private static double handleSize = 5;

        /// <summary>
        /// Standard GDI raster-operation codes passed to BitBlt, each defining how source,
        /// destination and pattern pixels combine.
        /// </summary>
        private enum RasterOperation : int
        {
            SRCCOPY = 0xCC0020,

            SRCPAINT = 0xEE0086,

            SRCAND = 0x8800C6,

            SRCINVERT = 0x660046,

            SRCERASE = 0x440328,

            NOTSRCCOPY = 0x330008,

            NOTSRCERASE = 0x1100A6,

            MERGECOPY = 0xC000CA,

            MERGEPAINT = 0xBB0226,

            PATCOPY = 0xF00021,

            PATPAINT = 0xFB0A09,

            PATINVERT = 0x5A0049,

            DSTINVERT = 0x550009,

            BLACKNESS = 0x000042,

            WHITENESS = 0xFF0062
        }
    }
}
