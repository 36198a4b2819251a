/*
 * Models a PDF destination as a COS array: the first element holds the page (a number in
 * PDFPageNumberDestination), the second is a name that selects the zoom mode, and the remaining
 * numbers mean different things depending on that mode. PDFPageDestination reads and writes Left,
 * Top, Right, Bottom and Zoom by mapping each one to an array index for the current mode. When the
 * mode has no such slot, reads return 0 and writes are dropped. Setting ZoomMode rewrites the mode
 * name and then resizes the array, so set coordinates after choosing the mode.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Destinations
{
    public abstract class PDFDestination
    {
        private PDFCosArray destinationArray;
        protected PDFDestinationType type;

        /// <summary>
        /// Starts with five entries. Under the XYZ layout, which ZoomMode also falls back to, they
        /// read as Left 0, Top 792 and a stored factor of 1, so Zoom reports 100.
        /// </summary>
        public PDFDestination()
        {
            destinationArray = new PDFCosArray();
            destinationArray.Add(PDFCosNull.SortVector);
            destinationArray.Add(PDFNames.XYZ);
            destinationArray.Add(new PDFCosNumber(0.0));
            destinationArray.Add(new PDFCosNumber(792.0));
            destinationArray.Add(new PDFCosNumber(1.0));
        }

        /// <summary>
        /// The setter replaces the whole array without resizing it, so the new array's length must
        /// already match the mode named in element 1.
        /// </summary>
        internal PDFCosArray ReduceFunction
        {
            get { return destinationArray; }
            set { this.destinationArray = value; }
        }

        public PDFDestinationType Type
        {
            get { return this.type; }
        }
    }

    public abstract class PDFPageDestination : PDFDestination
    {
        public PDFPageDestination()
        {
        }

        public PDFDestinationZoomMode ZoomMode
        {
            get
            {
                // Defaults to XYZ when element 1 is not a name or matches none of the strings
                // below, so a malformed array is read with the five-element XYZ layout.
                var result = PDFDestinationZoomMode.XYZ;
                var cosName = ReduceFunction[1] as PDFCosName;
                if (cosName != null)
                {
                    var value = cosName.Value;
                    if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407597))
                    {
                        result = PDFDestinationZoomMode.XYZ;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407606))
                    {
                        result = PDFDestinationZoomMode.Fit;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407615))
                    {
                        result = PDFDestinationZoomMode.FitH;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407626))
                    {
                        result = PDFDestinationZoomMode.FitV;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407637))
                    {
                        result = PDFDestinationZoomMode.FitB;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407648))
                    {
                        result = PDFDestinationZoomMode.FitR;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407659))
                    {
                        result = PDFDestinationZoomMode.FitBH;
                    }
                    else if (value == GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407672))
                    {
                        result = PDFDestinationZoomMode.FitBV;
                    }
                }
                return result;
            }
            set
            {
                // An unchanged mode is skipped so existing coordinates survive. A real change
                // keeps whatever elements survive the resize: switching [p, XYZ, 0, 792, 1] to
                // FitH trims it to [p, FitH, 0], and Top then reads 0.
                if (value != ZoomMode)
                {
                    // The new name is SortEmulator(177) followed by the enum member name, so the
                    // getter maps it back only when that text equals one of the strings it
                    // compares against.
                    ReduceFunction[1] = new PDFCosName(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(177) + value.ToString());
                    AdjustArrayLength();
                }
            }
        }

        /// <summary>
        /// Top sits at index 3 for XYZ, index 2 for FitH and FitBH, and index 5 for FitR; every
        /// other mode reads 0 and ignores writes.
        /// </summary>
        public virtual double Top
        {
            get
            {
                double result = 0;
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                        result = ReduceFunction.GetElementAsNumber(3);
                        break;
                    case PDFDestinationZoomMode.FitH:
                    case PDFDestinationZoomMode.FitBH:
                        result = ReduceFunction.GetElementAsNumber(2);
                        break;
                    case PDFDestinationZoomMode.FitR:
                        result = ReduceFunction.GetElementAsNumber(5);
                        break;
                }
                return result;
            }
            set
            {
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                        ReduceFunction[3] = new PDFCosNumber(value);
                        break;
                    case PDFDestinationZoomMode.FitH:
                    case PDFDestinationZoomMode.FitBH:
                        ReduceFunction[2] = new PDFCosNumber(value);
                        break;
                    case PDFDestinationZoomMode.FitR:
                        ReduceFunction[5] = new PDFCosNumber(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Left shares index 2 across XYZ, FitV, FitR and FitBV, which is the same slot FitH and
        /// FitBH use for Top.
        /// </summary>
        public double Left
        {
            get
            {
                double result = 0;
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                    case PDFDestinationZoomMode.FitV:
                    case PDFDestinationZoomMode.FitR:
                    case PDFDestinationZoomMode.FitBV:
                        result = ReduceFunction.GetElementAsNumber(2);
                        break;
                }
                return result;
            }
            set
            {
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                    case PDFDestinationZoomMode.FitV:
                    case PDFDestinationZoomMode.FitR:
                    case PDFDestinationZoomMode.FitBV:
                        ReduceFunction[2] = new PDFCosNumber(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Only FitR has a Bottom, at index 3; a FitR array is laid out as page, mode, left,
        /// bottom, right, top.
        /// </summary>
        public double Bottom
        {
            get
            {
                double result = 0;
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.FitR:
                        result = ReduceFunction.GetElementAsNumber(3);
                        break;
                }
                return result;
            }
            set
            {
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.FitR:
                        ReduceFunction[3] = new PDFCosNumber(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Right is index 4 under FitR, the same index XYZ uses for its zoom factor.
        /// </summary>
        public double Right
        {
            get
            {
                double result = 0;
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.FitR:
                        result = ReduceFunction.GetElementAsNumber(4);
                        break;
                }
                return result;
            }
            set
            {
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.FitR:
                        ReduceFunction[4] = new PDFCosNumber(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Exposed as a percentage while the array holds a factor: setting 150 stores 1.5 at index
        /// 4, and reading gives back 150. Negative values are clamped to 0, and non-XYZ modes read
        /// 0 and ignore writes.
        /// </summary>
        public double Zoom
        {
            get
            {
                double result = 0;
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                        result = ReduceFunction.GetElementAsNumber(4);
                        break;
                }
                return result*100;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                switch (ZoomMode)
                {
                    case PDFDestinationZoomMode.XYZ:
                        ReduceFunction[4] = new PDFCosNumber(value/100);
                        break;
                }
            }
        }

        /// <summary>
        /// Fits the array length to the new mode by trimming from the end or padding with zeros: 5
        /// entries for XYZ, 2 for Fit and FitB, and 3 for the single-coordinate modes.
        /// </summary>
        private void AdjustArrayLength()
        {
            switch (ZoomMode)
            {
                case PDFDestinationZoomMode.XYZ:
                    while (ReduceFunction.Length > 5)
                    {
                        ReduceFunction.RemoveAt(ReduceFunction.Length - 1);
                    }
                    while (ReduceFunction.Length < 5)
                    {
                        ReduceFunction.Add(new PDFCosNumber(0));
                    }
                    break;
                case PDFDestinationZoomMode.Fit:
                case PDFDestinationZoomMode.FitB:
                    while (ReduceFunction.Length > 2)
                    {
                        ReduceFunction.RemoveAt(ReduceFunction.Length - 1);
                    }
                    break;
                case PDFDestinationZoomMode.FitH:
                case PDFDestinationZoomMode.FitV:
                case PDFDestinationZoomMode.FitBH:
                case PDFDestinationZoomMode.FitBV:
                    while (ReduceFunction.Length > 3)
                    {
                        ReduceFunction.RemoveAt(ReduceFunction.Length - 1);
                    }
                    while (ReduceFunction.Length < 3)
                    {
                        ReduceFunction.Add(new PDFCosNumber(0));
                    }
                    break;
                // FitR only pads up to six entries; an array that is already longer keeps its
                // extra elements.
                case PDFDestinationZoomMode.FitR:
                    while (ReduceFunction.Length < 6)
                    {
                        ReduceFunction.Add(new PDFCosNumber(0));
                    }
                    break;
            }
        }
    }

    public class PDFPageNumberDestination : PDFPageDestination
    {
        public PDFPageNumberDestination()
        {
            type = PDFDestinationType.PageNumberDestination;
        }

        /// <summary>
        /// Wraps an existing array instead of the default one; the base constructor still builds
        /// its default array first, and this constructor then replaces it.
        /// </summary>
        internal PDFPageNumberDestination(PDFCosArray destinationArray)
        {
            ReduceFunction = destinationArray;
            type = PDFDestinationType.PageNumberDestination;
        }

        public int PageNumber
        {
            // Expects element 0 to be a PDFCosNumber and converts its value to int with a cast.
            get { return (int) (ReduceFunction[0] as PDFCosNumber).Value; }
            set
            {
                // Negative numbers are rejected; zero is accepted.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407685), GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(407706));
                }
                // Updates the existing number object in place when element 0 is one; otherwise
                // element 0 (such as the base constructor's default) is replaced with a new
                // number.
                var pDFCosNumber = ReduceFunction[0] as PDFCosNumber;
                if (pDFCosNumber == null)
                {
                    pDFCosNumber = new PDFCosNumber();
                    ReduceFunction[0] = pDFCosNumber;
                }
                pDFCosNumber.Value = value;
            }
        }
    }
}
