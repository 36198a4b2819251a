using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// PDFFunction is the abstract base class for all functions types.
    /// </summary>
    public abstract class PDFFunction
    {
        PDFCosDictionary cosFunction;


        /// <summary>
        /// Creates a PDFFunction from existing PDFCosDictionary
        /// </summary>
        internal PDFFunction(PDFCosDictionary cosFunction)
        {
            this.cosFunction = cosFunction;
        }

        /// <summary>
        /// Constructor of PDFFunctions, which could be called only by derived subclasses.
        /// </summary>
        public PDFFunction()
        {
            this.cosFunction = new PDFCosDictionaryContainer();
        }


        /// <summary>
        /// Underlying dictionary; PDFFunctionCollection uses its identity to keep the PDF array in
        /// step.
        /// </summary>
        internal PDFCosDictionary CleanMemory
        {
            get { return cosFunction; }
            set { cosFunction = value; }
        }


        /// <summary>
        /// Domain and Range hold min/max pairs, so a 4-value Domain gives 2 inputs.
        /// </summary>
        internal int ReduceFunction
        {
            get { return this.Domain == null ? 0 : this.Domain.Length / 2; }
        }

        /// <summary>
        /// Virtual so that derived function types can work out their output count another way when
        /// Range is absent.
        /// </summary>
        internal virtual int SaveConfig
        {
            get { return this.Range == null ? 0 : this.Range.Length / 2; }
        }

        /// <summary>
        /// Gets or sets dictionary array, represents Domain of PDF Function.
        /// </summary>
        public double[] Domain
        {
            get
            {
                double[] function = null;
                PDFCosArray array = (cosFunction[PDFNames.Domain] as PDFCosArray);
                if (array != null)
                {
                    function = array.Search();
                }
                return function;
            }
            set
            {
                // Domain is required for every function, so it cannot be cleared.
                if (value == null)
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(79253));
                cosFunction[PDFNames.Domain] = new PDFCosArray(value);
            }
        }


        /// <summary>
        /// Gets or sets dictionary array, represents Range of PDF Function.
        /// </summary>
        public double[] Range
        {
            get
            {
                double[] function = null;
                PDFCosArray array = (cosFunction[PDFNames.Range] as PDFCosArray);
                if (array != null)
                {
                    function = array.Search();
                }
                return function;
            }
            set
            {
                // Range may be removed by setting null.
                if (value != null)
                    cosFunction[PDFNames.Range] = new PDFCosArray(value);
                else
                    cosFunction[PDFNames.Range] = null;
            }
        }

        /// <summary>
        /// Creates PDFFunction form existing PDFCosDictionary.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PDFFunction CreateFromCosFunction(PDFCosDictionary cosFunction)
        {
            PDFFunction function = null;

            // A missing function type yields -1 and so null; type 1 and unknown types also return
            // null.
            switch ((int)cosFunction.PrintSolution(TreeNodeStack.SortEmulator(91714), -1))
            {
                case -1:
                    break;
                case 0:
                    function = new PDFSampleFunction(cosFunction);
                    break;
                case 2:
                    function = new PDFExponentialFunction(cosFunction);
                    break;
                case 3:
                    function = new PDFStitchingFunction(cosFunction);
                    break;
                case 4:
                    function = new PDFPostScriptFunction(cosFunction);
                    break;
            }
            return function;
        }

        internal virtual void AddBuilder(PDFColorSpace colorSpace)
        {
        }


        /// <summary>
        /// Calculates function results for specified input.
        /// </summary>
        /// <param name="input">Input parameters.</param>
        /// <returns>Calculated results.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual double[] Calculate(double[] input)
        {
            return null;
        }
    }

    /// <summary>
    /// Holds collection of built PDFFunction objects.
    /// </summary>
    public class PDFFunctionCollection : Collection<PDFFunction>
    {
        PDFCosArray cosArray;

        /// <summary>
        /// Wraps the existing array without copying it; the base insert is used so that loading
        /// does not add the entries to the array again.
        /// </summary>
        internal PDFFunctionCollection(PDFCosArray cosArray)
        {
            this.cosArray = cosArray;

            for (int i = 0; i < cosArray.Length; i++)
            {
                PDFCosDictionaryContainer objDictionary = cosArray[i] as PDFCosDictionaryContainer;
                if (objDictionary == null)
                {
                    // Falls back to the raw entry, which may need converting to a dictionary
                    // container first.
                    PDFCosDictionary cDict = cosArray.HideNetwork(i) as PDFCosDictionary;
                    if (cDict != null)
                        objDictionary = cDict.UpdateSelection();
                }
                if (objDictionary != null)
                {
                    PDFFunction function = PDFFunction.CreateFromCosFunction(objDictionary);
                    // Skipped entries shift indices, so a list index can differ from the array
                    // index after a non-dictionary entry.
                    base.InsertItem(i, function);
                }
            }
        }


        /// <summary>
        /// Ensures that array is proper.
        /// </summary>
        protected override void InsertItem(int index, PDFFunction newItem)
        {
            base.InsertItem(index, newItem);

            // update cos array:
            if (cosArray.IndexOf(newItem.CleanMemory) == -1)
            {
                cosArray.Insert(index, newItem.CleanMemory);
            }
        }

        /// <summary>
        /// Ensures that array is proper.
        /// </summary>
        protected override void SetItem(int index, PDFFunction newItem)
        {
            base.SetItem(index, newItem);

            // update cos array:
            cosArray[index] = newItem.CleanMemory;
        }

        /// <summary>
        /// Ensures that array is proper.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            PDFFunction removedItem = this[index];
            base.RemoveItem(index);

            // Removal is by dictionary identity, not index, because the two indices can differ.
            cosArray.Remove(removedItem.CleanMemory);
        }

        /// <summary>
        /// Ensures that array is proper.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();

            cosArray.Clear();
        }



    }
}
