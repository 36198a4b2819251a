/*
 * Base for barcode symbologies. It holds position, colors, quiet zones, module sizes and the
 * encoded text, and supplies two helpers that subclasses combine to draw. GetBarsArray turns a bit
 * pattern into lengths of runs of equal bits, and RenderBars walks those runs, filling every other
 * one as a rectangle through the shared AnnotationDrawer, which writes into whatever ContentWriter
 * was passed to AttachContext. Width, Height, validation and rendering are virtual hooks that the
 * base answers with zero, true or nothing, so subclasses override them to produce output.
 */
using System;

using GARSALIX.Components.EvmeLix.Graphics;
using Rendering.Encoding;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public abstract class PDFBarcode
    {
        /// <summary>
        /// Defaults are a white background, black bars and text, the module sizes below, and a
        /// quiet zone of 2 on every side.
        /// </summary>
        public PDFBarcode()
        {
            this.backColor = new PDFRgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue);
            this.barColor = new PDFRgbColor(0, 0, 0);
            this.textColor = new PDFRgbColor(0, 0, 0);
            this.barcodeRenderer = new AnnotationDrawer();
            this.xDimension = 0.864f;
            this.yDimension = 40.0;
            this.leftQuietZone = (this.rightQuietZone = (this.topQuietZone = (this.bottomQuietZone = 2.0)));
        }

        /// <summary>
        /// Hands the content writer to the drawer that RenderBars fills its rectangles with.
        /// </summary>
        internal void AttachContext(ContentWriter contentWriter)
        {
            this.barcodeRenderer.SetContext(contentWriter);
        }

        public double Left
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = value;
            }
        }

        public double Top
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = value;
            }
        }

        /// <summary>
        /// Width and Height are computed by the subclass through GetActualWidth and GetActualHeight
        /// and have no setters; the base reports 0.
        /// </summary>
        public double Width
        {
            get
            {
                return this.GetActualWidth();
            }
        }

        public double Height
        {
            get
            {
                return this.GetActualHeight();
            }
        }

        public PDFColor BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }

        public PDFColor BarColor
        {
            get
            {
                return this.barColor;
            }
            set
            {
                this.barColor = value;
            }
        }

        public PDFColor TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;
            }
        }

        public string Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // Validation runs before assignment, so a rejected value leaves the previous Data
                // untouched. The base check accepts any string, including null.
                if (!this.ValidateData(value))
                {
                    throw new ArgumentOutOfRangeException("Data", "Data contains characters that are not accepted by the barcode specification or the data does not have the required length.");
                }
                this.data = value;
            }
        }

        public double LeftQuietZone
        {
            get
            {
                return this.leftQuietZone;
            }
            set
            {
                this.leftQuietZone = value;
            }
        }

        public double RightQuietZone
        {
            get
            {
                return this.rightQuietZone;
            }
            set
            {
                this.rightQuietZone = value;
            }
        }

        public double TopQuietZone
        {
            get
            {
                return this.topQuietZone;
            }
            set
            {
                this.topQuietZone = value;
            }
        }

        public double BottomQuietZone
        {
            get
            {
                return this.bottomQuietZone;
            }
            set
            {
                this.bottomQuietZone = value;
            }
        }

        public double XDimension
        {
            get
            {
                return this.xDimension;
            }
            set
            {
                // Zero or negative module sizes throw instead of being clamped.
                if (value <= 0.0)
                {
                    throw new ArgumentOutOfRangeException("XDimension", "XDimension can not be less than or equal to zero.");
                }
                this.xDimension = value;
            }
        }

        public virtual double YDimension
        {
            get
            {
                return this.yDimension;
            }
            set
            {
                if (value <= 0.0)
                {
                    throw new ArgumentOutOfRangeException("YDimension", "YDimension can not be less than or equal to zero.");
                }
                this.yDimension = value;
            }
        }

        protected virtual void Initialize()
        {
        }

        protected virtual double GetActualWidth()
        {
            return 0.0;
        }

        protected virtual double GetActualHeight()
        {
            return 0.0;
        }

        /// <summary>
        /// Called by the Data setter; subclasses override it to enforce their character set and
        /// length.
        /// </summary>
        protected internal virtual bool ValidateData(string rawData)
        {
            return true;
        }

        protected internal virtual void Render()
        {
        }

        internal virtual double DrawCharacter(char character, double x, double y, double width, double height)
        {
            return 0.0;
        }

        /// <summary>
        /// Draws one rectangle for every other run, starting with a bar when evenIsBar is true, and
        /// returns the total width covered by bars and gaps alike. For runs [1, 2, 1], barWidth 0.5
        /// and evenIsBar true, it fills 0.5 at left, skips 1.0, fills 0.5 at left+1.5, and returns
        /// 2.0.
        /// </summary>
        protected internal double RenderBars(byte[] bars, double left, double top, double barWidth, double barHeight, bool evenIsBar)
        {
            double result = left;
            bool flag = evenIsBar;
            for (int i = 0; i < bars.Length; i++)
            {
                if (flag)
                {
                    this.barcodeRenderer.FillRectangle(left, top, bars[i] * barWidth, barHeight, this.barColor);
                }
                // The position advances for gaps as well as bars, since every run takes up its
                // width either way.
                left += bars[i] * barWidth;
                flag = !flag;
            }
            return left - result;
        }

        /// <summary>
        /// Converts the lowest bitCount bits of bitCode into the lengths of runs of equal bits. The
        /// array is filled from the end backward, so the most significant run comes first, and a
        /// positive stopBarWidth takes the last slot. barCount must equal the number of runs,
        /// because each run writes one slot. Example: bitCode 6 (binary 0110), bitCount 4, barCount
        /// 3, stop 0; read from the low end the bits are 0,1,1,0, giving runs stored as [1, 2, 1].
        /// </summary>
        protected internal byte[] GetBarsArray(int bitCode, byte bitCount, int barCount, byte stopBarWidth)
        {
            byte[] array = new byte[(stopBarWidth > 0) ? (barCount + 1) : barCount];
            int num = array.Length - 1;
            if (stopBarWidth > 0)
            {
                array[num] = stopBarWidth;
                num--;
            }
            byte b = 0;
            // Seeding the comparison with bit 0 makes the first bit extend a run instead of
            // closing an empty one.
            int num2 = bitCode & 1;
            for (int i = 0; i < bitCount; i++)
            {
                int num3 = bitCode >> i & 1;
                if (num3 == num2)
                {
                    b += 1;
                }
                else
                {
                    // A change of bit closes the current run into the next slot toward the front
                    // and starts a new run of length 1.
                    array[num] = b;
                    num--;
                    b = 1;
                }
                num2 = num3;
            }
            // The final run is never closed inside the loop, so it is written here into the
            // remaining front slot.
            array[num] = b;
            return array;
        }

        /// <summary>
        /// Shared drawer created in the constructor; every bar rectangle goes through it.
        /// </summary>
        internal AnnotationDrawer barcodeRenderer;

        protected double left;

        protected double top;

        protected PDFColor backColor;

        protected PDFColor barColor;

        protected PDFColor textColor;

        protected string data;

        protected double leftQuietZone;

        protected double rightQuietZone;

        protected double topQuietZone;

        protected double bottomQuietZone;

        protected double xDimension;

        protected double yDimension;
    }
}
