using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a base class for rendering barcode inside the PDF document.
    /// </summary>
    public abstract class PDFBarcode
    {
        /// <summary>
        /// Drawing calls go through this helper, and the canvas it draws on is read and replaced
        /// through ToggleDirectory.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Win.ConfigHelper parentTimer;
        protected double left;
        internal double pathInitialized = 0.0;
        /// <summary>
        /// The default colours are a white background with black bars and black text.
        /// </summary>
        protected PDFColor backgroundColor = new PDFRgbColor(255, 255, 255);
        protected PDFColor barColor = new PDFRgbColor(0, 0, 0);
        protected PDFColor textColor = new PDFRgbColor(0, 0, 0);
        protected string data;
        PDFBarcodeQuietZones quietZones = new PDFBarcodeQuietZones();
        internal PDFCanvas ToggleDirectory
        {
            get { return this.parentTimer.SortEmulator; }
            set { this.parentTimer.SortEmulator = value; }
        }
        internal double DeleteAction
        {
            get { return this.quietZones.Left; }
        }
        internal double SaveAssembly
        {
            get { return this.quietZones.Right; }
        }
        internal double PublishPage
        {
            get { return this.quietZones.Top; }
        }
        internal double DisposePath
        {
            get { return this.quietZones.Bottom; }
        }
        internal double InsertRegistry
        {
            get { return this.left; }
            set { this.left = value; }
        }

        internal double AddRegistry
        {
            get { return this.pathInitialized; }
            set { this.pathInitialized = value; }
        }
        /// <summary>
        /// Default bar width and bar height, in points. XDimension and YDimension only accept
        /// values greater than zero.
        /// </summary>
        protected double xDimension = 0.864;
        protected double yDimension = 50.0;

        /// <summary>
        /// Creates an instance of the <see cref="PDFBarcode"/> class.
        /// </summary>
        public PDFBarcode()
        {
            this.parentTimer = new GARSALIX.Components.PDF4NET.Win.ConfigHelper();
            // Every quiet zone starts at 3.0. The zones object is shared, so callers can change it
            // through QuietZones but cannot replace it.
            this.quietZones.Left = this.quietZones.Right = this.quietZones.Top = this.quietZones.Bottom = 3.0;
        }

        #region public properties

        /// <summary>
        /// Gets actual barcode container width. You should call this method only after the barcode is initialized by calling Initialize() method.
        /// </summary>
        public double Width
        {
            get
            {
                return this.GetActualWidth();
            }
        }

        /// <summary>
        /// Gets actual barcode container height. You should call this method only after the barcode is initialized by calling Initialize() method.
        /// </summary>
        public double Height
        {
            get
            {
                return this.GetActualHeight();
            }
        }
        /// <summary>
        /// Gets or sets background color.
        /// </summary>
        public PDFColor BackgroundColor
        {
            get { return this.backgroundColor; }
            set { this.backgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets bar color.
        /// </summary>
        public PDFColor BarColor
        {
            get { return this.barColor; }
            set { this.barColor = value; }
        }

        /// <summary>
        /// Gets or sets bar code font color.
        /// </summary>
        public PDFColor TextColor
        {
            get { return this.textColor; }
            set { this.textColor = value; }
        }

        /// <summary>
        /// Gets or sets data that should be encoded.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Occurs when data string contains not allowed characters.
        /// </exception> 
        public string Data
        {
            get { return this.data; }
            set
            {
                // The check runs before the field is assigned, so a rejected value leaves the
                // previous data in place. Null is passed on to ValidateData as it is.
                if (!this.ValidateData(value))
                {
                    throw new ArgumentOutOfRangeException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(180), GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(31002));
                }
                this.data = value;
            }
        }

        /// <summary>
        /// Gets quite zones.
        /// </summary>
        public PDFBarcodeQuietZones QuietZones
        {
            get { return this.quietZones; }
        }

        /// <summary>
        /// Gets or sets X dimension in points.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Occurs when specified value is not positive number.
        /// </exception> 
        public double XDimension
        {
            get { return this.xDimension; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(31127), GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(31148));
                }
                this.xDimension = value;
            }
        }

        /// <summary>
        /// Gets or sets Y dimension in points.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Occurs when specified value is not positive number.
        /// </exception> 
        public virtual double YDimension
        {
            get { return this.yDimension; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(31245), GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(31266));
                }
                this.yDimension = value;
            }
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Performs initialization tasks. Should be overriden in derived class.
        /// </summary>
        protected virtual void Initialize() { }

        /// <summary>
        /// Calculates actual barcode container width. Should be overriden in derived class.
        /// </summary>
        protected virtual double GetActualWidth() { return 0; }

        /// <summary>
        /// Calculates actual barcode container height. Should be overriden in derived class.
        /// </summary>
        protected virtual double GetActualHeight() { return 0; }

        /// <summary>
        /// Determines whether the specified data can be encoded by barcode. Should be overriden in derived class.
        /// </summary>
        /// <param name="rawData">Data to check.</param>
        /// <returns>true if the data can be encoded; false if the data cannot be encoded.</returns>
        protected internal virtual bool ValidateData(string rawData) { return true; }

        /// <summary>
        /// Renders barcode data. Should be overriden in derived class.
        /// </summary>
        protected internal virtual void Render() { }

        /// <summary>
        /// The base version draws nothing and returns 0. A derived class that draws one symbol is
        /// expected to return the width that symbol took.
        /// </summary>
        internal virtual double ExtractDrive(char symbol, double left, double top, double barWidth, double barHeight)
        {
            return 0;
        }
        /// <summary>
        /// Renders the bars starting at the specified position and returns the total width of the rendered bars.
        /// </summary>
        protected internal double RenderBars(byte[] bars, double left, double top, double barWidth, double barHeight, bool evenIsBar)
        {
            // Bars and gaps alternate from one element to the next. evenIsBar decides whether
            // element 0 is drawn or is only a gap.
            double startX = left;
            bool isBar = evenIsBar;
            for (int i = 0; i < bars.Length; i++)
            {
                if (isBar)
                {
                    // Only bar elements are drawn. A gap just moves the position, so the
                    // background shows through.
                    this.parentTimer.ToggleFunction(left, top, bars[i] * barWidth, barHeight, this.barColor);
                }
                left += bars[i] * barWidth;
                isBar = !isBar;
            }
            // The result is the total width of all elements, gaps included. For example, {1,2,1}
            // with barWidth 0.864 gives 3.456.
            return left - startX;
        }

        /// <summary>
        /// Get bars width array for selected bit code.
        /// </summary>
        /// <param name="bitCode">Bit code</param>
        /// <param name="bitCount">Bit count</param>
        /// <param name="barCount">Bar count</param>
        /// <param name="stopBarWidth">Stop bar width. If stop bar is not required, should be set to 0.</param>
        /// <returns>Value of bars width in num of unit.</returns>
        protected internal byte[] GetBarsArray(int bitCode, byte bitCount, int barCount, byte stopBarWidth)
        {
            // When a stop bar is wanted it takes one extra slot at the end of the array.
            byte[] bars = new byte[stopBarWidth > 0 ? barCount + 1 : barCount];
            // The array is filled from the end backwards, so bit 0 ends up in the last element,
            // just before any stop bar.
            int index = bars.Length - 1;
            if (stopBarWidth > 0)
            {
                bars[index] = stopBarWidth;
                index--;
            }
            byte counter = 0;
            // The first run starts from the value of bit 0, so the count for bit 0 is added inside
            // the loop.
            int currentBit = bitCode & 1;
            for (int r = 0; r < bitCount; r++)
            {
                // Bits are read from least significant upward. Each change of value closes the
                // current run and stores its length.
                int nextBit = (bitCode >> r) & 1;
                if (nextBit == currentBit)
                {
                    counter++;
                }
                else
                {
                    bars[index] = counter;
                    index--;
                    counter = 1;
                }
                currentBit = nextBit;
            }
            // The last run is stored after the loop. For example, bitCode 0b0011 with bitCount 4
            // gives {2,2}. If the code has fewer runs than barCount, the leading elements stay 0.
            bars[index] = counter;
            return bars;
        }
        #endregion
    }
}
