using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Represents array object in PDF document.
    /// </summary>
    public class PDFCosArray : PDFCosObject
    {
        /// <summary>
        /// Last generation number applied by PublishDomain; a repeat call with the same generation
        /// returns early, which also stops endless recursion through shared or cyclic child
        /// objects.
        /// </summary>
        private int generation;

        private bool modified;

        private List<PDFCosObject> elements;

        /// <summary>
        /// Initializes an instance of the PDFCosArray class.
        /// </summary>
        public PDFCosArray()
            : this(new List<PDFCosObject>())
        {
        }

        /// <summary>
        /// Initializes an instance of the PDFCosArray class.
        /// </summary>
        /// <param name="items"></param>
        public PDFCosArray(params Double[] items)
            : this()
        {
            if (items == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565601));
            }
            for (int loop = 0; loop < items.Length; loop++)
            {
                elements.Add(new PDFCosNumber(items[loop]));
            }
        }

        /// <summary>
        /// Initializes an instance of the PDFCosArray class.
        /// </summary>
        /// <param name="array"></param>
        internal PDFCosArray(params PDFCosObject[] array)
            : this()
        {
            if (array == null) 
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565601));
            }
            elements.AddRange(array);
        }

        /// <summary>
        /// Initializes an instance of the PDFCosArray class.
        /// </summary>
        /// <param name="array"></param>
        internal PDFCosArray(List<PDFCosObject> array)
        {
            if (array == null) 
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565601));
            }
            this.elements = array;
            // A new array counts as modified until its state is reset for a generation.
            this.modified = true;
            // Sets the object type to Array.
            this.nextLock = PDFCosObjectType.Array;
        }

        /// <summary>
        /// Initializes an instance of the PDFCosArray class.
        /// </summary>
        /// <param name="array"></param>
        internal PDFCosArray(Int32[] array)
            : this()
        {
            if (array == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565601));
            }
            for (int loop = 0; loop < array.Length; loop++)
            {
                elements.Add(new PDFCosNumber(array[loop]));
            }
        }

        /// <summary>
        /// Gets or sets whether the array or any of its nested objects has been modified.
        /// </summary>
        internal bool EnableDockingPane 
        {
            get 
            {
                // Reports true if this array or any nested dictionary or array is modified,
                // searching depth first and stopping at the first hit.
                if (modified) 
                {
                    return modified;
                }
                for (int filter = 0; filter < elements.Count; filter++) 
                {
                    PDFCosDictionary dictionary = elements[filter] as PDFCosDictionary;
                    if (dictionary != null && dictionary.Type == PDFCosObjectType.Dictionary)
                    {
                        if (dictionary.EnableDockingPane)
                        {
                            return dictionary.EnableDockingPane;
                        }
                    }
                    else
                    {
                        PDFCosArray array = elements[filter] as PDFCosArray;
                        if (array != null) 
                        {
                            if(array.EnableDockingPane)
                            {
                                return array.EnableDockingPane;
                            }
                        }
                    }
                }
                return false;
            }
            set 
            {
                // Setting only changes this array's own flag; nested objects keep theirs.
                modified = value;
            }
        }

        /// <summary>
        /// Sets the modified state of the array and its nested objects for the given generation.
        /// </summary>
        /// <param name="value">value</param>
        internal void PublishDomain(Boolean value, Int32 generationNumber)
        {
            // Calls for an already visited generation return without changes, so each object is
            // touched once per generation.
            if (this.generation == generationNumber)
            {
                return;
            }

            this.modified = value;
            this.generation = generationNumber;

            for (int filter = 0; filter < elements.Count; filter++)
            {
                PDFCosDictionary dictionary = elements[filter] as PDFCosDictionary;
                if (dictionary != null)
                {
                    dictionary.PublishDomain(value, generationNumber);
                }
                else
                {
                    PDFCosArray array = elements[filter] as PDFCosArray;
                    if (array != null)
                    {
                        array.PublishDomain(value, generationNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the count of elements in the array.
        /// </summary>
        public int Length
        {
            get
            {
                return elements.Count;
            }
        }

        /// <summary>
        /// Gets or sets the array item at the specified index.
        /// </summary>
        /// <param name="index">Index of element to retrieve.</param>
        public PDFCosObject this[int index]
        {
            get
            {
                if (index < 0 || index >= elements.Count)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(29148));
                }
                return elements[index];
            }

            set
            {
                if (index < 0 || index >= elements.Count)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(29148));
                }
                // An array is never stored inside itself, so writing and comparing cannot recurse
                // forever; such an assignment is skipped silently.
                if (this != value)
                {
                    elements[index] = value;
                    modified = true;
                } 
            }
        }

        /// <summary>
        /// Adds an element to the end of the array.
        /// </summary>
        /// <param name="item">Object to be added to the array.</param>
        public void Add(PDFCosObject item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565462), TreeNodeStack.SortEmulator(565471));
            }
            if (this != item)
            {
                this.elements.Add(item);
                this.modified = true;
            }
        }

        /// <summary>
        /// Adds array to the end of this array.
        /// </summary>
        /// <param name="array">Array of PDF objects which will be added to this array.</param>
        public void AddRange(PDFCosArray array)
        { 
            if (array == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565512), TreeNodeStack.SortEmulator(565523));
            }
            
            for (int loop = 0, count = array.Length; loop < count; loop++) 
            { 
                Add(array[loop]);
            }
            // The array is marked modified even when the appended array was empty.
            modified = true;
        }

        /// <summary>
        /// Inserts a PDF object into the array at the specified index.
        /// </summary>
        /// <param name="index">Location of insertion.</param>
        /// <param name="item">PDF object to insert.</param>
        public void Insert(int index, PDFCosObject item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565462), TreeNodeStack.SortEmulator(565471));
            }

            if(this != item)
            {
                // The index is not range checked here; List.Insert throws for an index below zero
                // or above Length.
                this.elements.Insert(index, item);
                this.modified = true;
            }
        }

        /// <summary>
        /// Removes all elements from array.
        /// </summary>
        public void Clear() 
        { 
            // The array is marked modified even when it was already empty.
            elements.Clear(); 
            modified = true;
        }

        /// <summary>
        /// Removes a PDF object from the array at the specified index.
        /// </summary>
        /// <param name="index">Location of PDF object to be removed.</param>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= elements.Count)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(29148));
            }
            elements.RemoveAt(index);
            modified = true;
        }

        /// <summary>
        /// Removes a PDF object from array.
        /// </summary>
        /// <param name="obj">Object to remove.</param>
        public void Remove(PDFCosObject obj)
        {
            Boolean remove = elements.Remove(obj);
            // The array is marked modified even when the object was not found.
            this.modified = true;
        }

        /// <summary>
        /// Returns the index of the PDF object in the array.
        /// </summary>
        /// <param name="obj">Object to find.</param>
        public Int32 IndexOf(PDFCosObject obj)
        {
            return elements.IndexOf(obj);
        }

        /// <summary>
        /// Returns array item at the specified index.
        /// </summary>
        /// <param name="index">PDF object index.</param>
        internal PDFCosObject HideNetwork(Int32 index)
        {
            if (index < 0 || index >= elements.Count)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(29148));
            }
            return elements[index];
        }

        /// <summary>
        /// Gets element value by element index.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>element value</returns>
        public double GetElementAsNumber(Int32 index)
        {
            // Non-numeric elements read as 0 instead of throwing; an index out of range still
            // throws.
            PDFCosNumber result = HideNetwork(index) as PDFCosNumber;
            if (result == null)
            {
                return 0;
            }
            return result.Value;
        }

        /// <summary>
        /// Returns element value as Integer.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>element value</returns>
        internal Int32 HidePage(Int32 index)
        {
            PDFCosNumber result = HideNetwork(index) as PDFCosNumber;
            if (result == null)
            {
                return 0;
            }
            // The cast truncates toward zero, e.g. 2.7 gives 2 and -2.7 gives -2.
            return (Int32)result.Value;
        }

        /// <summary>
        /// Returns element value as String.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>element value</returns>
        public string GetElementAsString(Int32 index)
        {
            PDFCosObject result = HideNetwork(index);
            if (result != null)
            {
                return result.ToString();
            }
            return null;
        }

        /// <summary>
        /// Returns element value as Boolean.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>element value</returns>
        public Boolean GetElementAsBool(Int32 index)
        {
            PDFCosBoolean result = HideNetwork(index) as PDFCosBoolean;
            if (result == null)
            {
                return false;
            }
            return result.Value;
        }

        /// <summary>
        /// Places pdf object in the specified position.
        /// </summary>
        /// <param name="index">Position.</param>
        /// <param name="item">Object to place.</param>
        /// <param name="fillArray">Defines if we need to fill array till the specified position.</param>
        internal void SelectMenuItem(Int32 index, PDFCosObject item, Boolean fillArray)
        {
            if (item == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(565462), TreeNodeStack.SortEmulator(565471));
            }

            // An index past the end pads the gap with PDF null objects first, e.g. Length 2 with
            // index 4 adds nulls at 2, 3 and 4, and then the item replaces the one at 4.
            if (index < elements.Count) 
            {
                this[index] = item;
            }
            else if (index == elements.Count) 
            {
                Add(item);
            }
            else 
            {
                for (int loop = elements.Count; loop <= index; loop++) 
                {
                    Add(PDFCosNull.SortVector);
                }
                this[index] = item;
            }
        }

        /// <summary>
        /// Converts PDFCosArray numeric elements to array of Integers.
        /// </summary>
        /// <returns>numeric array in form of array of Integers</returns>
        internal int[] ExtractDrive()
        {
            int[] result = new int[elements.Count];
            for (int loop = 0; loop < result.Length; loop++)
            {
                PDFCosNumber number = elements[loop] as PDFCosNumber;
                if (number != null)
                {
                    // Non-numeric elements stay 0 in the result, and fractions are truncated.
                    result[loop] = (int)number.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts PDFCosArray numeric elements to array of Double.
        /// </summary>
        /// <returns>numeric array in form of array of Double</returns>
        internal double[] Search()
        {
            double[] result = new double[elements.Count];
            for (int loop = 0; loop < result.Length; loop++)
            {
                PDFCosNumber number = elements[loop] as PDFCosNumber;
                if (number != null)
                {
                    result[loop] = number.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// <see cref="SaveDirectory"/>
        /// </summary>
        /// <param name="context"><see cref="SaveDirectory"/></param>
        /// <param name="objectId"><see cref="SaveDirectory"/></param>
        internal override void SaveDirectory(MethodSite context, long objectId)
        {
            ToolboxService.SortEmulator(context.UncheckAspect, TreeNodeStack.SortEmulator(24852));
            for (int loop = 0; loop < elements.Count; loop++)
            {
                // Container dictionaries are written by their number as references instead of
                // inline, so objects shared between arrays are written only once.
                PDFCosDictionaryContainer indirectObject = elements[loop] as PDFCosDictionaryContainer;
                if (indirectObject != null)
                {
                    ToolboxService.ToggleFunction(context.UncheckAspect, indirectObject.FreeEditor);
                    ToolboxService.SortEmulator(context.UncheckAspect, TreeNodeStack.SortEmulator(565566));
                }
                else
                {
                    elements[loop].SaveDirectory(context, objectId);
                    ToolboxService.SortEmulator(context.UncheckAspect, TreeNodeStack.SortEmulator(17285));
                }
            }
            ToolboxService.SortEmulator(context.UncheckAspect, TreeNodeStack.SortEmulator(76613));
        }

        /// <summary>
        /// Resets state of the object.
        /// </summary>
        internal override void SortPartition()
        {
            // Each element is reset before the list is cleared, so the elements release their own
            // state as well.
            for (int loop = 0; loop < elements.Count; loop++)
            {
                elements[loop].SortPartition();
            }
            elements.Clear();
        }

        /// <summary>
        /// Creates the copy of the specified PDFCosArray element.
        /// </summary>
        internal override PDFCosObject TestBookmark()
        {
            PDFCosArray array = new PDFCosArray();
            for (int loop = 0; loop < elements.Count; loop++)
            {
                // Each element is copied deeply; the copy starts out modified because it is built
                // with Add.
                array.Add(elements[loop].TestBookmark());
            }
            return array;
        }

        /// <summary>
        /// Determines if the specified object is an identical copy of this PDFCosArray.
        /// </summary>
        /// <param name="objectToMatch">Object to match.</param>
        /// <returns>true if objectToMatch has the same data; otherwise false</returns>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            PDFCosArray array = objectToMatch as PDFCosArray;
            if (array == null)
            {
                return false;
            }
            if (array.Length != Length)
            {
                return false;
            }
            for (int loop = 0; loop < Length; loop++)
            {
                // Elements are compared in order, so arrays holding the same items in a different
                // order do not match.
                PDFCosObject obj1 = array.HideNetwork(loop);
                if (!HideNetwork(loop).IsLogicalMatch(obj1))
                {
                    return false;
                }
            }
            return true; 
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(TreeNodeStack.SortEmulator(24852));
            for (int loop = 0; loop < elements.Count; loop++)
            {
                PDFCosDictionaryContainer indirectObject = elements[loop] as PDFCosDictionaryContainer;
                if (indirectObject != null)
                {
                    // A zero value of the first number falls back to the second one.
                    builder.AppendFormat(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(565575), indirectObject.FreeEditor != 0 ? indirectObject.FreeEditor : indirectObject.ConnectDisk);
                }
                else 
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(565592), elements[loop].ToString());
                }
            }
            builder.Append(TreeNodeStack.SortEmulator(76613));
            return builder.ToString();
        }
    }
}
