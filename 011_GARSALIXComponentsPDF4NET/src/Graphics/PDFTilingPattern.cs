/*
 * Holds a tiling pattern as a form XObject whose content stream dictionary doubles as the pattern
 * dictionary. The constructor writes the fixed tiling entries and sets the steps equal to the cell
 * size, and subclasses then add PaintType. Drawing goes through Canvas, while XStep, YStep and
 * Matrix read and write entries in that same dictionary, so replacing PatternContainer changes
 * what all of them see.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public abstract class PDFTilingPattern : PDFPattern
    {
        protected PDFFormXObject patternContainer;

        public PDFTilingPattern(double width, double height)
        {
            this.patternContainer = new PDFFormXObject(width, height);

            this.patternContainer.ContentStreamContainer[Core.PDFNames.Type] = Core.PDFNames.Pattern;
            // Type becomes Pattern and Subtype is set to null, so the form's dictionary is written
            // as a pattern dictionary.
            this.patternContainer.ContentStreamContainer[Core.PDFNames.Subtype] = null;
            this.patternContainer.ContentStreamContainer[Core.PDFNames.PatternType] = new Core.Cos.PDFCosNumber(1d);
            this.patternContainer.ContentStreamContainer[Core.PDFNames.TilingType] = new Core.Cos.PDFCosNumber(1d);

            // The steps start equal to the cell size, so a 20 by 10 cell repeats every 20 units
            // across and every 10 units down, with no gap.
            this.patternContainer.ContentStreamContainer[Core.PDFNames.XStep] = new Core.Cos.PDFCosNumber(width);
            this.patternContainer.ContentStreamContainer[Core.PDFNames.YStep] = new Core.Cos.PDFCosNumber(height);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PDFFormXObject PatternContainer
        {
            get
            {
                return this.patternContainer;
            }

            set
            {
                // Replacing the container changes what Canvas, Width, Height, the steps and the
                // matrix return, since all of them read it.
                this.patternContainer = value;
            }
        }

        internal override Core.Cos.PDFCosDictionaryContainer PatternDictionary
        {
            get
            {
                return this.patternContainer.ContentStreamContainer;
            }
        }

        public PDFCanvas Canvas
        {
            get
            {
                return this.patternContainer.Canvas;
            }
        }

        public double Width
        {
            get
            {
                return this.patternContainer.Width;
            }
        }

        public double Height
        {
            get
            {
                return this.patternContainer.Height;
            }
        }

        public double XStep
        {
            get
            {
                // Reads the stored step with 0 passed as the fallback value; the setter writes
                // under PDFNames.XStep.
                return this.patternContainer.ContentStreamContainer.DeleteDomain(TreeNodeStack.SortEmulator(76227), 0d);
            }
            set
            {
                this.patternContainer.ContentStreamContainer[Core.PDFNames.XStep] = new Core.Cos.PDFCosNumber(value);
            }
        }

        public double YStep
        {
            get
            {
                return this.patternContainer.ContentStreamContainer.DeleteDomain(TreeNodeStack.SortEmulator(76240), 0d);
            }
            set
            {
                this.patternContainer.ContentStreamContainer[Core.PDFNames.YStep] = new Core.Cos.PDFCosNumber(value);
            }

        }

        public PDFMatrix Matrix
        {
            get
            {
                PDFMatrix m = null;

                PDFCosArray array = patternContainer.ContentStreamContainer[PDFNames.Matrix] as PDFCosArray;
                if (array != null)
                {
                    m = new PDFMatrix(array.Search());
                }

                return m;
            }

            set
            {
                PDFCosArray arr = null;
                if (value != null)
                {
                    // The array holds M11, M12, M21, M22, TX and TY in that order; the getter
                    // rebuilds the matrix from the same array, and a null value stores null
                    // instead.
                    arr = new PDFCosArray(new double[] { value.M11, value.M12, value.M21, value.M22, value.TX, value.TY });
                }

                this.patternContainer.ContentStreamContainer[PDFNames.Matrix] = arr;
            }
        }

    }
}
