using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// An array in a PDF file. 
	/// </summary>
	public class PDFCosArray : PDFCosObject
	{
        /// <summary>
        /// Last pass key seen by UnregisterPlugin; a repeat call with the same key returns at once,
        /// which stops endless recursion when nested objects refer back to each other.
        /// </summary>
        private int syncKey;
        /// <summary>
        /// Local change flag. UpdateTemplate also reports true when any nested dictionary or array
        /// is flagged.
        /// </summary>
        private bool isDirty;
        private List<PDFCosObject> items;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosArray()
            : this(new List<PDFCosObject>())
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosArray(params double[] items)
            : this()
		{
            if (items == null)
            {
                // The single string argument becomes the parameter name, not the message, of the
                // exception.
                throw new ArgumentNullException("Items cannot be null");
            }

            for (int i = 0; i < items.Length; i++)
			{
				this.items.Add(new PDFCosNumber(items[i]));
			}
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PDFCosArray(params PDFCosObject[] items)
            : this()
        {
            if (items == null)
            {
                throw new ArgumentNullException("Items cannot be null");
            }

            // The items are added by reference, not copied, so later changes to them show through
            // this array.
            this.items.AddRange(items);
        }

        /// <summary>
        /// Constructor. Internal usage only.
        /// </summary>
        internal PDFCosArray(List<PDFCosObject> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("Items cannot be null");
            }

            // The given list is kept as the backing store, so the caller and this array share one
            // list.
            this.items = items;
            // A new array counts as changed until something clears the flag.
            this.isDirty = true;
            this.activeVersion = PDFCosObjectType.Array;
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		internal PDFCosArray(int[] items)
            : this()
		{
            if (items == null)
            {
                throw new ArgumentNullException("Items cannot be null");
            }

            for (int i = 0; i < items.Length; i++)
			{
				this.items.Add(new PDFCosNumber(items[i]));
			}
		}

		/// <summary>
		/// Specifies whether to update template when fonts used by a page, or contents of the page  are changed.
		/// </summary>
		internal bool UpdateTemplate
		{
			get
			{
                // If the local flag is set, the nested items are not examined.
                if (this.isDirty)
                {
                    return this.isDirty;
                }

                for (int i = 0; i < this.items.Count; i++)
                {
                    PDFCosDictionary dict = this.items[i] as PDFCosDictionary;
                    if (dict != null)
                    {
                        // Only plain dictionaries are checked here. A container reports a
                        // different Type, so a change inside an indirect object does not mark the
                        // array holding the reference.
                        if (dict.Type == PDFCosObjectType.Dictionary)
                        {
                            if (!dict.UpdateTemplate)
                            {
                                continue;
                            }

                            return dict.UpdateTemplate;
                        }
                    }
                    //Nested arrays
                    PDFCosArray array = this.items[i] as PDFCosArray;
                    // A nested array is checked recursively. Items that are neither dictionaries
                    // nor arrays never make the result true.
                    if (array != null)
                    {
                        if (array.UpdateTemplate)
                        {
                            return array.UpdateTemplate;
                        }
                    }
                }

                return false;
			}
			set
			{
                // Only the local flag is set. Nested objects keep their own flags;
                // UnregisterPlugin resets the whole tree.
                this.isDirty = value;
			}
		}

        /// <summary>
        /// Sets the update flag to the given value for this array and all nested dictionaries and arrays,
        /// once per key.
        /// </summary>
        /// <param name="value">the value of UpdateTemplate</param>
        /// <param name="key">the key of the current pass</param>
        internal void UnregisterPlugin(bool value, int key)
        {
            // Each array and dictionary is visited once per key, so shared or cyclic children are
            // handled a single time.
            if (this.syncKey == key)
            {
                return;
            }

            this.isDirty = value;
            // The key is recorded before the children are visited, so a cycle that leads back here
            // stops at the check above.
            this.syncKey = key;

            for (int i = 0; i < this.items.Count; i++)
            {
                PDFCosDictionary dict = this.items[i] as PDFCosDictionary;
                if (dict != null)
                {
                    dict.UnregisterPlugin(value, key);
                }
                else
                {
                    PDFCosArray array = this.items[i] as PDFCosArray;
                    if (array != null)
                    {
                        array.UnregisterPlugin(value, key);
                    }
                }
            }
        }

		/// <summary>
		/// Returns the number of items in the array.
		/// </summary>
		public int Length
		{
			get
			{
                return this.items.Count;
			}
		}

		/// <summary>
		/// Gets or sets the an item from the array.
		/// </summary>
		/// <param name="index">The index of the item in the array</param>
		/// <returns>The item in the array</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// Thrown if the index passed in is invalid.
		/// </exception>
		public PDFCosObject this[int index]
		{
			get
			{
				if (index < 0 || index >= this.items.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}

				return this.items[index];
			}
			set
			{
				if (index < 0 || index >= this.items.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				else
				{
                    // An array is never stored inside itself; such an assignment does nothing, and
                    // the flag stays unchanged.
                    if (!Object.ReferenceEquals(this, value))
                    {
                        this.items[index] = value;
                        this.isDirty = true;
                    }
				}
			}
		}

		/// <summary>
		/// Writes the specified item to the end of the array. Will throw a new ArgumentNullException if the item is null.
		/// </summary>
		/// <param name="item">The object that will be added.</param>
		public void Add(PDFCosObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}

            // Adding the array to itself does nothing, which keeps serialization and comparison
            // from recursing without end.
            if (!Object.ReferenceEquals(this, item))
            {
                this.items.Add(item);
                this.isDirty = true;
            }
		}

		/// <summary>
		/// Adds the given array at the end of the current array. 
		/// </summary>
		/// <param name="array">Array that will be added.</param>
		public void AddRange(PDFCosArray array)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array", "array cannot be null.");
			}
			for (int i = 0, count = array.Length; i < count; i++)
			{
				// Each element goes through Add, so a null element throws and the array itself is
				// skipped; elements added before the throw stay in place.
				this.Add(array[i]);
			}
			this.isDirty = true;
		}

		/// <summary>
		/// Inserts the given cos value object into the array at the specified location. 
		/// </summary>
		public void Insert(int index, PDFCosObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}
            if (!Object.ReferenceEquals(this, item))
            {
                // An index outside 0..Count makes List.Insert throw ArgumentOutOfRangeException.
                this.items.Insert(index, item);
                this.isDirty = true;
            }
		}

		/// <summary>
		/// Clears the contents of the array.
		/// </summary>
		public void Clear()
		{
            // Marks the array changed, like the other mutators.
            this.items.Clear();
            this.isDirty = true;
		}

        /// <summary>
        /// Removes an item from the array.
        /// </summary>
        /// <param name="index">The index of the object to remove.</param>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= this.items.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this.items.RemoveAt(index);
            this.isDirty = true;
        }


        /// <summary>
		/// Removes an item from the array.
		/// </summary>
		/// <param name="obj">The object to remove.</param>
		public void Remove(PDFCosObject obj)
		{
			// Matching follows the default Equals of the elements. The flag is set even when
			// nothing was removed.
			this.items.Remove(obj);
			this.isDirty = true;
		}

		/// <summary>
		/// Returns the index of the specified value in the array.
		/// </summary>
		public int IndexOf(PDFCosObject obj)
		{
			return this.items.IndexOf(obj);
		}

        /// <summary>
        /// Gets element in the specified index, checked against the list size.
        /// </summary>
        /// <param name="index">the element index</param>
        /// <returns>The element in the specified index</returns>
        internal PDFCosObject ReduceIcon(int index)
        {
            if (index < 0 || index >= this.items.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            // Does the same range check as the indexer, without marking the array changed.
            return this.items[index];            
        }
        /// <summary>
        /// Gets the number value of the spedcified index if found else zero.
        /// </summary>
        /// <param name="index">the element index</param>
        public double GetElementAsNumber(int index)
        {
            PDFCosNumber number = this.ReduceIcon(index) as PDFCosNumber;
            if (number != null)
                return number.Value;
            else
                return 0;
        }
        /// <summary>
        /// Gets the integer value of the spedcified index if found else zero.
        /// </summary>
        /// <param name="index">the element index</param>
        internal int ToggleDrive(int index)
        {
            // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
            PDFCosNumber number = this.ReduceIcon(index) as PDFCosNumber;
            if (number != null)
                return (int)number.Value;
            else
                return 0;
        }

        /// <summary>
        /// Gets the string value of the spedcified index if found else null.
        /// </summary>
        /// <param name="index">the element index</param>
        public string GetElementAsString(int index)
        {
            PDFCosObject obj = this.ReduceIcon(index);
            // The element is never null, because Add and the indexer reject null. A non-string
            // value gives its PDF text form, for example "true" or "12".
            if (obj != null)
                return obj.ToString();
            else
                return null;
        }

        /// <summary>
        /// Gets the boolean value of the spedcified index if found else false.
        /// </summary>
        /// <param name="index">the element index</param>
        public bool GetElementAsBool(int index)
        {
            PDFCosBoolean boolean = this.ReduceIcon(index) as PDFCosBoolean;
            if (boolean != null)
                return boolean.Value;
            else
                return false;
        }

        /// <summary>
        /// This will set a value in the array at the specified index. If the index is past the end of the array,
        /// the gap is filled with null objects.
        /// </summary>
        /// <param name="index">The index to set the array value at.</param>
        /// <param name="item">The item to set.</param>
        internal void JoinDockingPane(int index, PDFCosObject item, bool newEntry)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item", "item cannot be null.");
            }
            else if (index < this.items.Count)
            {
                // This indexer ignores an attempt to store the array inside itself.
                this[index] = item;
            }
            else if (index == this.items.Count)
            {
                this.Add(item);
            }
            else
            {
                // filling the gap with null objects
                for (int i = this.items.Count; i <= index; i++)
                {
                    // Example: with 2 items and index 4, the loop adds nulls at 2, 3 and 4, then
                    // index 4 is replaced, so Count becomes 5.
                    Add(PDFCosNull.AttachPane);
                }
                this[index] = item;
            }
        }

        /// <summary>
        /// Retrieves the elements of the array as integers; elements that are not numbers are zero.
        /// </summary>
        internal int[] ExtractIcon()
        {
            int[] indices = new int[this.items.Count];
            for (int i = 0; i < indices.Length; i++)
            {
                // Any element that is not a number is left as 0, so the result always has the same
                // length as the array.
                PDFCosNumber n = this.items[i] as PDFCosNumber;
                if (n != null)
                    indices[i] = (int)n.Value;
            }
            return indices;
        }
        internal PDFCosObject GetDirectObject(int index) { return this[index]; }
        internal PDFCosObject GetResolvedElement(int index) { return this[index]; }
        internal int GetInteger(int index) { return (int)((PDFCosNumber)this[index]).Value; }
        internal int GetInt(int index) { return GetInteger(index); }
        internal double[] ToArray() { return AllocateBuilder(); }
        internal double[] ToDoubleArray() { return AllocateBuilder(); }
        /// <summary>
        /// Retrieves the elements of the array as doubles; elements that are not numbers are zero.
        /// </summary>
        internal double[] AllocateBuilder()
        {
            double[] numbers = new double[this.items.Count];
            for (int i = 0; i < numbers.Length; i++)
            {
                PDFCosNumber n = this.items[i] as PDFCosNumber;
                if (n != null)
                    numbers[i] = n.Value;
            }
            return numbers;
        }


        /// <summary>
        /// Serializes PDF Array Object against the supplied options.
        /// </summary>
        /// <param name="options">the reference to applied serialization options</param>
        /// <param name="fileOffset">number of the enclosing indirect object</param>
        internal override void InsertTreeNode(QueueOptions options, long fileOffset)
		{
            // "["
            AspectType.CloneServer(options.ConnectQueue, "[");

            for (int i = 0; i < this.items.Count; i++)
            {
                // An indirect dictionary is written as a reference "N 0 R" rather than inline.
                // Generation 0 is always used.
                PDFCosDictionaryContainer dictCont = this.items[i] as PDFCosDictionaryContainer;
                if (dictCont != null)
                {
                    // DisableCondition is the object number assigned for this save.
                    AspectType.OpenIcon(options.ConnectQueue, dictCont.DisableCondition);
                    AspectType.CloneServer(options.ConnectQueue, "0 R "); //default generation
                }
                else
                {
                    // Each inline element is followed by a space, so the output ends with a space
                    // before "]", for example "[1 2 ]".
                    this.items[i].InsertTreeNode(options, fileOffset);
                    AspectType.CloneServer(options.ConnectQueue, " ");
                }
            }

            // "]"
            AspectType.CloneServer(options.ConnectQueue, "]");
		}

		internal override void EnablePciture()
		{
			// Each child is released first, and then the list is emptied. Shared children are
			// released for every holder.
			foreach (PDFCosObject obj in this.items)
			{
				obj.EnablePciture();
			}

			this.items.Clear();
		}

        internal override PDFCosObject ViewContext()
		{
			PDFCosArray cosArray = new PDFCosArray();

			foreach (PDFCosObject cosObject in this.items)
			{
				// Each child is copied through its own ViewContext, so the copy does not share
				// nested direct objects. Indirect objects may copy differently.
				cosArray.Add(cosObject.ViewContext());
			}

			return cosArray;
		}

		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosArray compareArray = objectToMatch as PDFCosArray;

			if (compareArray == null)
			{
				return false;
			}

			// Arrays of different lengths never match, whatever their contents.
			if (compareArray.Length != this.Length)
			{
				return false;
			}

			for (int i = 0; i < this.Length; i++)
			{
				PDFCosObject compareChild = compareArray.ReduceIcon(i);

				// Comparison goes element by element and in order, so the same items in another
				// order do not match.
				if (!this.ReduceIcon(i).IsLogicalMatch(compareChild))
				{
					return false;
				}
			}

			return true;
		}
        
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("[");

			for (int i = 0; i < this.Length; i++)
			{
				PDFCosDictionaryContainer cosRef = this.items[i] as PDFCosDictionaryContainer;

				if (cosRef != null)
				{
					// Before numbers are assigned, DisableCondition is 0, so the parsed number is
					// shown instead.
					sb.AppendFormat(CultureInfo.InvariantCulture, "{0} 0 R ", (cosRef.DisableCondition == 0) ? cosRef.ShowPath : cosRef.DisableCondition);
				}
				else
				{
					sb.AppendFormat(CultureInfo.InvariantCulture, "{0} ", this.items[i].ToString());
				}
			}

			sb.Append("]");

			return sb.ToString();
		}
	}
}
