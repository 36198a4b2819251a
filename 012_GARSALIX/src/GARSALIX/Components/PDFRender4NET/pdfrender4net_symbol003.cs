/*
 * Converts between page space, in PDF points relative to a page box held as [left, bottom, right,
 * top], and device space, in pixels at a given resolution and scale and offset by a viewport, for
 * page rotations 0, 90, 180 and 270. The two point converters hold every per-rotation axis swap
 * and flip. The rect converters send one corner through them and size the rect with the scalar
 * helpers. /CropBox, /MediaBox, /Rotate and /Resources are read by walking up /Parent, and the
 * Graphics overloads build a GDI+ transform with the same axis handling in points.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GARSALIX.Components.PDFRender4NET {
    internal class pdfrender4net_symbol003 {
        /// <summary>
        /// Maps a page-space rect to a device rect. The corner given by
        /// pageRect.pdfrender4net_symbol00() and pdfrender4net_symbol01() goes through the
        /// page-to-device point converter, and pdfrender4net_symbol04() and
        /// pdfrender4net_symbol05() become whole pixels. Device y grows downward, so at rotation 0
        /// the mapped corner sits on the rect's lower edge and the top is origin y minus height.
        /// Rotations 90 and 270 swap width and height, and 180 and 270 extend left from the corner.
        /// Unlisted rotations keep the rotation-0 shape.
        /// </summary>
        internal static pdfrender4net_symbol00.pdfrender4net_symbol03 pdfrender4net_symbol00(global::pdfrender4net_symbol001.pdfrender4net_symbol051 pageRect, pdfrender4net_symbol00.pdfrender4net_symbol03 viewport, double resolution, double scale, int rotation, double[] pageBox) {
            global::pdfrender4net_symbol011.pdfrender4net_symbol01 origin = pdfrender4net_symbol01(new global::pdfrender4net_symbol011.pdfrender4net_symbol01(pageRect.pdfrender4net_symbol00(), pageRect.pdfrender4net_symbol01()), viewport, resolution, scale, rotation, pageBox);
            int width = pdfrender4net_symbol00(pageRect.pdfrender4net_symbol04(), resolution, scale);
            int height = pdfrender4net_symbol00(pageRect.pdfrender4net_symbol05(), resolution, scale);
            // Example: at resolution 96 and scale 1, a 72 by 36 point rect becomes 96 by 48
            // pixels; with the corner mapped to (10, 200), the device rect starts at (10, 152).
            pdfrender4net_symbol00.pdfrender4net_symbol03 result = new pdfrender4net_symbol00.pdfrender4net_symbol03(origin.pdfrender4net_symbol00(), origin.bqg() - height, width, height);
            if (rotation == 90) {
                result = new pdfrender4net_symbol00.pdfrender4net_symbol03(origin.pdfrender4net_symbol00(), origin.bqg(), height, width);
            }
            if (rotation == 180) {
                result = new pdfrender4net_symbol00.pdfrender4net_symbol03(origin.pdfrender4net_symbol00() - width, origin.bqg(), width, height);
            }
            if (rotation == -90 || rotation == 270) {
                result = new pdfrender4net_symbol00.pdfrender4net_symbol03(origin.pdfrender4net_symbol00() - height, origin.bqg() - width, height, width);
            }
            return result;
        }
        /// <summary>
        /// Maps a device rect back to a page rect. The corner at
        /// deviceRect.pdfrender4net_symbol00() and pdfrender4net_symbol01() goes through the
        /// device-to-page converter, and the pixel width and height become points without rounding.
        /// Page y grows upward, so at rotation 0 the device corner becomes the top edge and the
        /// rect reaches height below it. The result is built from two opposite corners, not from a
        /// corner and a size.
        /// </summary>
        internal static global::pdfrender4net_symbol001.pdfrender4net_symbol051 pdfrender4net_symbol00(pdfrender4net_symbol00.pdfrender4net_symbol03 deviceRect, pdfrender4net_symbol00.pdfrender4net_symbol03 viewport, double resolution, double scale, int rotation, double[] pageBox) {
            global::pdfrender4net_symbol011.pdfrender4net_symbol01 origin = pdfrender4net_symbol00(new global::pdfrender4net_symbol011.pdfrender4net_symbol01(deviceRect.pdfrender4net_symbol00(), deviceRect.pdfrender4net_symbol01()), viewport, resolution, scale, rotation, pageBox);
            double width = ciu(deviceRect.pdfrender4net_symbol02(), resolution, scale);
            double height = ciu(deviceRect.bpw(), resolution, scale);
            // Example: a 96 by 48 pixel rect at resolution 96 and scale 1, whose corner maps to
            // (100, 700), gives (100, 664, 172, 700).
            global::pdfrender4net_symbol001.pdfrender4net_symbol051 result = new global::pdfrender4net_symbol001.pdfrender4net_symbol051(origin.pdfrender4net_symbol00(), origin.bqg() - height, origin.pdfrender4net_symbol00() + width, origin.bqg());
            if (rotation == 90) {
                result = new global::pdfrender4net_symbol001.pdfrender4net_symbol051(origin.pdfrender4net_symbol00(), origin.bqg(), origin.pdfrender4net_symbol00() + height, origin.bqg() + width);
            }
            if (rotation == 180) {
                result = new global::pdfrender4net_symbol001.pdfrender4net_symbol051(origin.pdfrender4net_symbol00() - width, origin.bqg(), origin.pdfrender4net_symbol00(), origin.bqg() + height);
            }
            if (rotation == -90 || rotation == 270) {
                result = new global::pdfrender4net_symbol001.pdfrender4net_symbol051(origin.pdfrender4net_symbol00() - height, origin.bqg() - width, origin.pdfrender4net_symbol00(), origin.bqg());
            }
            return result;
        }
        /// <summary>
        /// Turns a device pixel into a page point. The pixel is first made relative to the
        /// viewport, with the axis swap or reversal its rotation needs. It is then divided back
        /// into points by resolution and scale and shifted by the box's lower-left corner. Unlisted
        /// rotations leave x and y at 0 and so return (pageBox[0], pageBox[1]).
        /// </summary>
        internal static global::pdfrender4net_symbol011.pdfrender4net_symbol01 pdfrender4net_symbol00(global::pdfrender4net_symbol011.pdfrender4net_symbol01 devicePoint, pdfrender4net_symbol00.pdfrender4net_symbol03 viewport, double resolution, double scale, int rotation, double[] pageBox) {
            global::pdfrender4net_symbol011.pdfrender4net_symbol01 result = new global::pdfrender4net_symbol011.pdfrender4net_symbol01(0d, 0d);
            double x = 0d;
            double y = 0d;
            if (rotation == 0) {
                x = devicePoint.pdfrender4net_symbol00() - viewport.pdfrender4net_symbol00();
                // Device y grows downward, so at rotation 0 y is measured up from the viewport's
                // bottom edge.
                y = viewport.pdfrender4net_symbol01() + viewport.bpw() - devicePoint.bqg();
            }
            if (rotation == 90) {
                x = devicePoint.bqg() - viewport.pdfrender4net_symbol01();
                y = devicePoint.pdfrender4net_symbol00() - viewport.pdfrender4net_symbol00();
            }
            if (rotation == 180) {
                x = viewport.pdfrender4net_symbol00() + viewport.pdfrender4net_symbol02() - devicePoint.pdfrender4net_symbol00();
                y = devicePoint.bqg() - viewport.pdfrender4net_symbol01();
            }
            if (rotation == -90 || rotation == 270) {
                x = viewport.pdfrender4net_symbol01() + viewport.bpw() - devicePoint.bqg();
                y = viewport.pdfrender4net_symbol00() + viewport.pdfrender4net_symbol02() - devicePoint.pdfrender4net_symbol00();
            }
            // Example: at rotation 0, resolution 144 and scale 2, a pixel 288 right of the
            // viewport's left edge gives 288 * 72 / 144 / 2 = 72 points, plus pageBox[0]. A zero
            // resolution or scale gives infinity or NaN rather than an exception.
            result.pdfrender4net_symbol00(x * 72d / resolution / scale + pageBox[0]);
            result.bqg(y * 72d / resolution / scale + pageBox[1]);
            return result;
        }
        /// <summary>
        /// Turns a page point into a device pixel, the reverse of the converter above. Offsets from
        /// the box's lower-left corner are scaled to pixels, and then the viewport corner is added.
        /// The two converters invert each other exactly only when the viewport's size matches the
        /// box's size in pixels. The reason is that the reverse direction measures reversed axes
        /// from the viewport's far edge, not from the box's.
        /// </summary>
        internal static global::pdfrender4net_symbol011.pdfrender4net_symbol01 pdfrender4net_symbol01(global::pdfrender4net_symbol011.pdfrender4net_symbol01 pagePoint, pdfrender4net_symbol00.pdfrender4net_symbol03 viewport, double resolution, double scale, int rotation, double[] pageBox) {
            global::pdfrender4net_symbol011.pdfrender4net_symbol01 result = new global::pdfrender4net_symbol011.pdfrender4net_symbol01(0d, 0d);
            double x = 0d;
            double y = 0d;
            double boxWidth = pageBox[2] - pageBox[0];
            double boxHeight = pageBox[3] - pageBox[1];
            if (rotation == 0) {
                x = scale * (pagePoint.pdfrender4net_symbol00() - pageBox[0]) * resolution / 72d;
                // Example: at rotation 0, with box [0, 0, 612, 792], scale 1 and resolution 72,
                // page point (100, 700) lands at (100, 92) before the viewport offset, since 792 -
                // 700 = 92.
                y = scale * (boxHeight - (pagePoint.bqg() - pageBox[1])) * resolution / 72d;
            }
            if (rotation == 90) {
                x = scale * (pagePoint.bqg() - pageBox[1]) * resolution / 72d;
                y = scale * (pagePoint.pdfrender4net_symbol00() - pageBox[0]) * resolution / 72d;
            }
            if (rotation == 180) {
                // For 180 and 270 the offset is measured back from the far edge of the box, relative
                // to pageBox[0] or pageBox[1] as in the 0 and 90 branches.
                x = scale * (boxWidth - (pagePoint.pdfrender4net_symbol00() - pageBox[0])) * resolution / 72d;
                y = scale * (pagePoint.bqg() - pageBox[1]) * resolution / 72d;
            }
            if (rotation == -90 || rotation == 270) {
                x = scale * (boxHeight - (pagePoint.bqg() - pageBox[1])) * resolution / 72d;
                y = scale * (boxWidth - (pagePoint.pdfrender4net_symbol00() - pageBox[0])) * resolution / 72d;
            }
            x = x + viewport.pdfrender4net_symbol00();
            y = y + viewport.pdfrender4net_symbol01();
            // Rounds by adding 0.5 and truncating. So 100.5 becomes 101, but values below -0.5
            // round toward zero, so -1.7 becomes -1.
            result.pdfrender4net_symbol00((double)(int)(x + 0.5));
            result.bqg((double)(int)(y + 0.5));
            return result;
        }
        /// <summary>
        /// Turns a page length into whole pixels, rounded as in the point converter; e.g. 72 points
        /// at resolution 96 and scale 1.5 gives 1.5 * 72 * 96 / 72 = 144.
        /// </summary>
        internal static int pdfrender4net_symbol00(double value, double resolution, double scale) {
            value = scale * value * resolution / 72d;
            return (int)(value + 0.5);
        }
        /// <summary>
        /// Turns a pixel length back into points with no rounding, the reverse of the helper above:
        /// 144 pixels at resolution 96 and scale 1.5 gives 72 * (144 / 96) / 1.5 = 72.
        /// </summary>
        internal static double ciu(double value, double resolution, double scale) {
            value = 72d * (value / resolution) / scale;
            return value;
        }
        /// <summary>
        /// Converts a rect given as x, y, width and height, measured from the top-left of the
        /// displayed, rotated page, into a [left, bottom, right, top] array in page box
        /// coordinates. Nothing is scaled, so the inputs must be in the same units as pageBox. Each
        /// branch undoes the display rotation: 0 flips y against the box height, 90 swaps the axes,
        /// 180 mirrors x against the box width, and 270 both swaps and mirrors.
        /// </summary>
        internal static double[] pdfrender4net_symbol00(double x, double y, double width, double height, double[] pageBox, int rotation) {
            double left = 0d;
            double bottom = 0d;
            double right = 0d;
            double top = 0d;
            double boxLeft = pageBox[0];
            double boxBottom = pageBox[1];
            double boxRight = pageBox[2];
            double boxTop = pageBox[3];
            double boxHeight = boxTop - boxBottom;
            double boxWidth = boxRight - boxLeft;
            if (rotation == 0) {
                // Example: box [0, 0, 612, 792] with x 100, y 50, width 200 and height 100 gives
                // bottom 792 - 50 - 100 = 642 and the array [100, 642, 300, 742].
                left = x;
                bottom = boxHeight - y - height;
                right = left + width;
                top = bottom + height;
            }
            if (rotation == 90) {
                left = y;
                bottom = x;
                right = left + height;
                top = bottom + width;
            }
            if (rotation == 180) {
                left = boxWidth - (x + width);
                bottom = y;
                right = left + width;
                top = bottom + height;
            }
            if (rotation == 270 || rotation == -90) {
                left = boxHeight - (y + height);
                bottom = boxWidth - (x + width);
                right = left + height;
                top = bottom + width;
            }
            double[] result;
            // The branches work in offsets from the box's lower-left corner, which is added here.
            // Unlisted rotations leave all four offsets at 0 and so return a zero-size rect at
            // that corner.
            double[] rect = new double[4];
            rect[0] = left + boxLeft;
            rect[1] = bottom + boxBottom;
            rect[2] = right + boxLeft;
            rect[3] = top + boxBottom;
            result = rect;
            return result;
        }
        /// <summary>
        /// Finds the page's box by walking from the page up its /Parent chain. At each level
        /// /CropBox is tried before /MediaBox, so a nearer /MediaBox wins over an ancestor's
        /// /CropBox. Returns null when no level has either.
        /// </summary>
        internal static double[] pdfrender4net_symbol00(global::pdfrender4net_symbol041.ag page) {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 box = null;
            while (true) {
                if (page == null) {
                    break;
                }
                box = page.pdfrender4net_symbol01("/CropBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (box == null) {
                    box = page.pdfrender4net_symbol01("/MediaBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                }
                if (box != null) {
                    break;
                }
                page = page.pdfrender4net_symbol01("/Parent", (global::pdfrender4net_symbol041.ag)null);
            }
            double[] values = null;
            if (box != null) {
                values = box.caf().cci();
            }
            return values;
        }
        /// <summary>
        /// Same inherited walk, but for /MediaBox alone, so any /CropBox is ignored; returns null
        /// when no level has one.
        /// </summary>
        internal static double[] pdfrender4net_symbol01(global::pdfrender4net_symbol041.ag page) {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 box = null;
            while (true) {
                if (page == null) {
                    break;
                }
                box = page.pdfrender4net_symbol01("/MediaBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (box != null) {
                    break;
                }
                page = page.pdfrender4net_symbol01("/Parent", (global::pdfrender4net_symbol041.ag)null);
            }
            double[] values = null;
            if (box != null) {
                values = box.caf().cci();
            }
            return values;
        }
        /// <summary>
        /// Reads /Rotate from the page or from its nearest ancestor that has it, defaulting to 0
        /// when none does. The value is truncated to int and not normalized, so 450 is returned as
        /// is and matches no rotation branch in this class.
        /// </summary>
        internal static int civ(global::pdfrender4net_symbol041.ag page) {
            int rotation = 0;
            global::pdfrender4net_symbol09.ai number = null;
            while (true) {
                if (page == null) {
                    break;
                }
                number = page.pdfrender4net_symbol01("/Rotate") as global::pdfrender4net_symbol09.ai;
                if (number != null) {
                    break;
                }
                page = page.pdfrender4net_symbol01("/Parent", (global::pdfrender4net_symbol041.ag)null);
            }
            if (number != null) {
                rotation = (int)number.pdfrender4net_symbol01();
            }
            return rotation;
        }
        /// <summary>
        /// Joins the page's content bytes into one array. /Contents is tried first as a single
        /// pdfrender4net_symbol02.pdfrender4net_symbol021, and otherwise as a
        /// pdfrender4net_symbol031.pdfrender4net_symbol021 whose items are walked in order. For
        /// each stream, pdfrender4net_symbol06() and its /Filter entry go to
        /// global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00, and any
        /// non-null bytes it returns are appended.
        /// </summary>
        internal static byte[] ciw(global::pdfrender4net_symbol041.ag page) {
            byte[] data = null;
            System.IO.MemoryStream buffer = new System.IO.MemoryStream();
            pdfrender4net_symbol02.pdfrender4net_symbol021 stream = page.pdfrender4net_symbol01("/Contents") as pdfrender4net_symbol02.pdfrender4net_symbol021;
            if (stream != null) {
                data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(stream.pdfrender4net_symbol06(), stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                if (data != null) {
                    buffer.Write(data, 0, data.Length);
                }
            } else {
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 streams = page.pdfrender4net_symbol01("/Contents") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (streams != null) {
                    for (int i = 0; i < streams.pdfrender4net_symbol01(); i = i + 1) {
                        stream = streams.pdfrender4net_symbol01(i) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                        if (stream.pdfrender4net_symbol06() != null) {
                            data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(stream.pdfrender4net_symbol06(), stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                            if (data != null) {
                                buffer.Write(data, 0, data.Length);
                                // A space byte follows each listed stream, so a token at the end
                                // of one stream cannot run into the first token of the next. The
                                // single-stream path writes no space.
                                buffer.WriteByte(32);
                            }
                        }
                    }
                }
            }
            // With no usable /Contents the buffer stays empty, so an empty array, not null, is
            // returned.
            data = buffer.ToArray();
            buffer.Close();
            buffer = null;
            return data;
        }
        /// <summary>
        /// Builds the page transform on pdfrender4net_symbol02.pdfrender4net_symbol03, passing the
        /// same offsets, y flip and angles, in the same order, as the
        /// System.Drawing.Drawing2D.Matrix overload below.
        /// </summary>
        internal static void pdfrender4net_symbol00(double left, double bottom, double right, double top, int rotation, pdfrender4net_symbol02.pdfrender4net_symbol03 matrix) {
            if (rotation == 0) {
                matrix.pdfrender4net_symbol00((double)((float)left * -1), (double)((float)top));
            }
            pdfrender4net_symbol02.pdfrender4net_symbol03 flip = new pdfrender4net_symbol02.pdfrender4net_symbol03(1d, 0d, 0d, -1d, 0d, 0d);
            matrix.pdfrender4net_symbol00(flip);
            if (rotation == 90) {
                matrix.pdfrender4net_symbol00(-bottom, left);
                matrix.pdfrender4net_symbol06(-90d);
            }
            if (rotation == 180) {
                matrix.pdfrender4net_symbol00(right, bottom);
                matrix.pdfrender4net_symbol06(180d);
            }
            if (rotation == 270 || rotation == -90) {
                matrix.pdfrender4net_symbol00(top, -right);
                matrix.pdfrender4net_symbol06(90d);
            }
        }
        /// <summary>
        /// Applies the page's box and inherited rotation to graphics. A page with neither /CropBox
        /// nor /MediaBox anywhere up its /Parent chain gets a 612 by 792 box at the origin.
        /// </summary>
        internal static void pdfrender4net_symbol00(global::pdfrender4net_symbol041.ag page, System.Drawing.Graphics graphics) {
            double[] box = global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol003.pdfrender4net_symbol00(page);
            if (box == null) {
                double[] defaultBox = new double[4];
                defaultBox[2] = 612d;
                defaultBox[3] = 792d;
                box = defaultBox;
            }
            // Reads /Rotate through /Parent with the inherited lookup above.
            int rotation = civ(page);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol003.pdfrender4net_symbol00(box[0], box[1], box[2], box[3], rotation, graphics);
        }
        /// <summary>
        /// Graphics.Transform hands back a copy, so the matrix is changed and then assigned back;
        /// without that assignment, graphics would keep its old transform.
        /// </summary>
        internal static void pdfrender4net_symbol00(double left, double bottom, double right, double top, int rotation, System.Drawing.Graphics graphics) {
            Matrix transform = graphics.Transform;
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol003.pdfrender4net_symbol00(left, bottom, right, top, rotation, transform);
            graphics.Transform = transform;
        }
        /// <summary>
        /// Builds the GDI+ transform from page points to points on the displayed page, with the
        /// same axis handling as the page-to-device converter but no resolution or scale. Each step
        /// is prepended, so it acts on points before every step added earlier and before whatever
        /// the matrix already held.
        /// </summary>
        internal static void pdfrender4net_symbol00(double left, double bottom, double right, double top, int rotation, System.Drawing.Drawing2D.Matrix matrix) {
            // Translate without an order argument also prepends, and the flip is prepended after
            // it, so at rotation 0 a point is flipped first and then moved: (x, y) becomes (x -
            // left, top - y). Example: box [0, 0, 612, 792] sends (0, 792) to (0, 0).
            if (rotation == 0) {
                matrix.Translate((float)left * -1f, (float)top);
            }
            System.Drawing.Drawing2D.Matrix flip = new System.Drawing.Drawing2D.Matrix(1f, 0f, 0f, -1f, 0f, 0f);
            matrix.Multiply(flip, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            // For rotated pages the rotation is prepended last, so it acts before the translate
            // and the flip. At 90, (x, y) ends at (y - bottom, x - left); at 180 at (right - x, y
            // - bottom); at 270 at (top - y, right - x). Each case places the box in non-negative
            // coordinates starting at the origin.
            if (rotation == 90) {
                matrix.Translate((float)bottom * -1f, (float)left, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                matrix.Rotate(-90f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            if (rotation == 180 || rotation == -180) {
                matrix.Translate((float)right, (float)bottom, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                matrix.Rotate(180f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            if (rotation == 270 || rotation == -90) {
                matrix.Translate((float)top, (float)right * -1f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                matrix.Rotate(90f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
        }
        /// <summary>
        /// Sets graphics up to draw page at zoom percent, shifted by offset pixels. Units switch to
        /// points, the offset is turned into points with the device DPI, and then zoom and the page
        /// transform are prepended. Because each step is prepended, page points are transformed
        /// first, then scaled by zoom, then offset, so the offset is not scaled by zoom.
        /// </summary>
        internal static void pdfrender4net_symbol00(System.Drawing.Graphics graphics, System.Drawing.Point offset, double zoom, global::pdfrender4net_symbol041.ag page) {
            graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            double x = (double)offset.X;
            double y = (double)offset.Y;
            if (x != 0d || y != 0d) {
                // Example: 96 pixels on a 96 DPI device become 72 points; a zero offset skips the
                // translation.
                x = x * 72d / (double)graphics.DpiX;
                y = y * 72d / (double)graphics.DpiY;
                graphics.TranslateTransform((float)x, (float)y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            // zoom is a percentage, so 150 scales by 1.5.
            graphics.ScaleTransform((float)zoom / 100f, (float)zoom / 100f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol003.pdfrender4net_symbol00(page, graphics);
        }
        /// <summary>
        /// Recomputes a [left, bottom, right, top] box for a further rotation applied over the
        /// page's own rotation. Each pair of values picks which box edge stays put, and 90 and 270
        /// swap width and height. A rotation of 0, or an unlisted one, returns the input array
        /// itself, not a copy; an unlisted page rotation returns a new all-zero array.
        /// </summary>
        internal static double[] pdfrender4net_symbol00(double[] box, int pageRotation, int rotation) {
            double[] result = new double[4];
            double left = box[0];
            double bottom = box[1];
            double right = box[2];
            double top = box[3];
            double width = right - left;
            double height = top - bottom;
            switch (pageRotation) {
                case 0: 
                    switch (rotation) {
                        case 0: 
                            result = box;
                            break;
                        case 90: 
                            // Example: box [0, 0, 612, 792] with page rotation 0 and rotation 90
                            // becomes [0, 792, 792, 1404], anchored at the old top-left with its
                            // sides swapped.
                            result[0] = left;
                            result[1] = top;
                            result[2] = result[0] + height;
                            result[3] = result[1] + width;
                            break;
                        case 180: 
                            result[0] = left - width;
                            result[1] = top;
                            result[2] = left;
                            result[3] = result[1] + height;
                            break;
                        case 270: 
                            result[0] = left - height;
                            result[1] = top - width;
                            result[2] = left;
                            result[3] = top;
                            break;
                        default: 
                            result = box;
                            break;
                    }
                    break;
                case 90: 
                    switch (rotation) {
                        case 0: 
                            result = box;
                            break;
                        case 90: 
                            result[0] = left - height;
                            result[1] = bottom;
                            result[2] = left;
                            result[3] = bottom + width;
                            break;
                        case 180: 
                            result[0] = left - width;
                            result[1] = bottom - height;
                            result[2] = left;
                            result[3] = bottom;
                            break;
                        case 270: 
                            result[0] = left;
                            result[1] = bottom - width;
                            result[2] = left + height;
                            result[3] = bottom;
                            break;
                        default: 
                            result = box;
                            break;
                    }
                    break;
                case 180: 
                    switch (rotation) {
                        case 0: 
                            result = box;
                            break;
                        case 90: 
                            result[0] = right - height;
                            result[1] = bottom - width;
                            result[2] = right;
                            result[3] = bottom;
                            break;
                        case 180: 
                            result[0] = right;
                            result[1] = bottom - height;
                            result[2] = right + width;
                            result[3] = bottom;
                            break;
                        case 270: 
                            result[0] = right;
                            result[1] = bottom;
                            result[2] = right + height;
                            result[3] = bottom + width;
                            break;
                        default: 
                            result = box;
                            break;
                    }
                    break;
                case 270: 
                    switch (rotation) {
                        case 0: 
                            result = box;
                            break;
                        case 90: 
                            result[0] = right;
                            result[1] = top - width;
                            result[2] = right + height;
                            result[3] = top;
                            break;
                        case 180: 
                            result[0] = right;
                            result[1] = top;
                            result[2] = right + width;
                            result[3] = top + height;
                            break;
                        case 270: 
                            result[0] = right - height;
                            result[1] = top;
                            result[2] = right;
                            result[3] = top + width;
                            break;
                        default: 
                            result = box;
                            break;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Gathers the resources in force for page by merging its own /Resources with each
        /// ancestor's while walking up /Parent. The merge keeps its first argument's entry when
        /// names clash, so the page, and then nearer ancestors, win over the same names further up.
        /// A page without /Resources starts from null, which the merge skips.
        /// </summary>
        internal static global::pdfrender4net_symbol041.ag cix(global::pdfrender4net_symbol041.ag page) {
            global::pdfrender4net_symbol041.ag resources = page.pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);
            for (global::pdfrender4net_symbol041.ag parent = page.pdfrender4net_symbol01("/Parent", (global::pdfrender4net_symbol041.ag)null); ; ) {
                if (parent == null) {
                    break;
                }
                global::pdfrender4net_symbol041.ag parentResources = parent.pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);
                resources = pdfrender4net_symbol013.pdfrender4net_symbol00(resources, parentResources);
                parent = parent.pdfrender4net_symbol01("/Parent", (global::pdfrender4net_symbol041.ag)null);
            }
            return resources;
        }
    }
}
