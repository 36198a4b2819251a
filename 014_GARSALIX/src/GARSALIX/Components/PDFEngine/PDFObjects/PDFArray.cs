/*
 * Holds a PDF array as an ordered list of PDFObject items. It offers range-checked access, typed
 * readers, and conversions to int arrays, double arrays and rectangles. Items that are
 * PDFCosObject instances are treated as indirect references: ToString and Write emit them as "N 0
 * R" from SerialNumber, while every other item renders itself. Clone and Copy rebuild the list
 * item by item through each item's own Clone or Copy. WriteXml pairs with FromXml, and
 * GetObjectData pairs with the protected serialization constructor, to round-trip the contents.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFArray
	/// </summary>
	[Serializable]
	internal class PDFArray : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Backing list whose order is the array order in every output form.
		/// </summary>
		private System.Collections.Generic.List<PDFObject> items;

		internal PDFArray()
		{
			items = new System.Collections.Generic.List<PDFObject>();
		}

		/// <summary>
		/// Keeps the caller's list itself rather than a copy, so later changes made through either
		/// reference are seen by both.
		/// </summary>
		internal PDFArray(System.Collections.Generic.List<PDFObject> list)
		{
			items = list;
		}

		/// <summary>
		/// Each double becomes its own PDFNumber, so { 0, 0, 612, 792 } gives four items in that
		/// order.
		/// </summary>
		internal PDFArray(double[] values)
			: this()
		{
			for (int i = 0; i < values.Length; ++i)
			{
				items.Add(new PDFNumber(values[i]));
			}
		}

		protected PDFArray(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			items = new System.Collections.Generic.List<PDFObject>();

			// Reads Count first and then the items stored under the keys "0" to Count-1, matching
			// the layout GetObjectData writes.
			int count = info.GetInt32("Count");
			for (int i = 0; i < count; i++)
			{
				PDFObject item = (PDFObject)info.GetValue(i.ToString(), typeof(PDFObject));
				items.Add(item);
			}
		}

		public int Count()
		{
			return items.Count;
		}

		/// <summary>
		/// Both get and set reject indexes outside 0..Count-1, so the setter can only replace an
		/// item and never append one.
		/// </summary>
		public PDFObject this[int index]
		{
			get
			{
				if(index< 0 || index >= items.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				return items[index];
			}
			set
			{
				if(index< 0 || index >= items.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				items[index] = value;
			}
		}

		/// <summary>
		/// Null is rejected so that the loops in Write, Clone, Copy and WriteXml can call methods
		/// on every item added here.
		/// </summary>
		public void Add(PDFObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}
			items.Add(item);
		}

		public void Insert(int index, PDFObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}
			// List.Insert accepts 0..Count, where Count appends, and throws
			// ArgumentOutOfRangeException for any other index.
			items.Insert(index, item);
		}
        /// <summary>
        /// Remove item at index.
        /// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= items.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			items.RemoveAt(index);
		}

		public void Remove(PDFObject value)
		{
			// Removes only the first item that Equals value, and does nothing when there is none.
			items.Remove(value);
		}

		public int IndexOf(PDFObject value)
		{
			// Returns -1 when value is absent.
			return items.IndexOf(value);
		}

		internal PDFObject ItemAt(int index)
		{
			// The typed readers below all go through this check, so a bad index throws instead of
			// yielding their fallback value.
			if (index < 0 || index >= items.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return items[index];
		}

		internal PDFArray ArrayAt(int index)
		{
			// Returns null when the item exists but is not a PDFArray.
			PDFArray array = ItemAt(index) as PDFArray;
			return array;
		}
        /// <summary>
        /// Item as PDFCosObject.
        /// </summary>
		internal PDFCosObject CosObjectAt(int index)
		{
			PDFCosObject cosObject = ItemAt(index) as PDFCosObject;
			return cosObject;
		}

        /// <summary>
        /// Item as Double.
        /// </summary>
		internal double GetDouble(int index)
		{
			// A non-number item yields 0, which cannot be told apart from a stored zero.
			PDFNumber number = ItemAt(index) as PDFNumber;
			if (number != null)
			{
				return number.Value;
			}
			return 0;
		}
        /// <summary>
        /// Item as Int.
        /// </summary>
		internal int GetInt(int index)
		{
			PDFNumber number = ItemAt(index) as PDFNumber;
			if (number != null)
			{
				// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
				return (int)number.Value;
			}
			return 0;
		}

        /// <summary>
        /// Item as String.
        /// </summary>
		internal string GetString(int index)
		{
			PDFObject item = ItemAt(index);
			if (item != null)
			{
				// Uses the item's own text, so a nested array gives its "[...]" form and a number
				// its formatted digits.
				return item.ToString();
			}
			return null;
		}

		internal PDFDictionary GetDictionary(int index)
		{
			// A direct dictionary is returned as is, and a PDFCosObject is resolved through its
			// Dictionary(). Any other type gives null.
			PDFDictionary dictionary = ItemAt(index) as PDFDictionary;
			if (dictionary != null)
			{
				return dictionary;
			}
			PDFCosObject cosObject = ItemAt(index) as PDFCosObject;
			if (cosObject != null)
			{
				return cosObject.Dictionary();
			}
			return null;
		}

        /// <summary>
        /// Convert the PDFArray objects to an array of int values.
        /// </summary>
        /// <returns>An integer array containing the values of the PDFArray objects.</returns>
		public int[] ToIntArray()
		{
			int[] result = new int[items.Count];
			for (int i = 0; i < result.Length; ++i)
			{
				// Expects every item to be a PDFNumber; the result is read without a null check.
				PDFNumber number = items[i] as PDFNumber;
				result[i] = (int)number.Value;
			}
			return result;
		}

        /// <summary>
        /// Convert the PDFArray objects to an array of  double  values.
        /// </summary>
        /// <returns>double array containing the values of the PDFArray objects, rounded to float precision.</returns>
		public double[] ToDoubleArray()
		{
			double[] result = new double[items.Count];
			for (int i = 0; i < result.Length; ++i)
			{
				PDFNumber number = items[i] as PDFNumber;
				if (number != null)
				{
					// The float cast rounds to single precision, so a stored 0.1 comes back as
					// about 0.100000001490116. Non-number items stay 0.
					result[i] = (float)number.Value;
				}
			}
			return result;
		}
		/// <summary>
        /// Convert the PDFArray objects to an array of  double  values.
        /// </summary>
        /// <returns>double array containing the values of the PDFArray objects.</returns>
		public double[] ToRawDoubleArray()
		{
			double[] result = new double[items.Count];
			for (int i = 0; i < result.Length; ++i)
			{
				PDFNumber number = items[i] as PDFNumber;
				// Keeps full double precision but, like ToIntArray, expects every item to be a
				// PDFNumber.
				result[i] = number.Value;
			}
			return result;
		}

        /// <summary>
        /// ToString.
        /// </summary>
        /// <returns>String containing the values of the PDFArray objects.</returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("[");
			for (int i = 0; i < items.Count; i++)
			{
				PDFCosObject cosObject = items[i] as PDFCosObject;
				if (cosObject != null)
				{
					// The generation is always written as 0, and every item is followed by a
					// space, so a number 1 and a reference to object 2 give "[1 2 0 R ]".
					builder.AppendFormat("{0} 0 R ", cosObject.SerialNumber());
				}
				else
				{
					builder.AppendFormat("{0} ", items[i].ToString());
				}
			}
            builder.Append("]");
			return builder.ToString();
		}

        /// <summary>
        /// Only an array of exactly four items gives a rectangle; any other count returns null.
        /// Each of the four must be a PDFNumber, and each value is rounded to float precision.
        /// </summary>
        public PdfRectangle ToRectangle()
		{
			PdfRectangle rectangle = null;
			if (items.Count == 4)
			{
				double left = (float)(items[0] as PDFNumber).Value;
				double bottom = (float)(items[1] as PDFNumber).Value;
				double right = (float)(items[2] as PDFNumber).Value;
				double top = (float)(items[3] as PDFNumber).Value;

				// Normalises the corners: [100 200 0 0] becomes left 0, bottom 0, right 100, top
				// 200.
				if (right < left)
				{
					double swapX = left;
					left = right;
					right = swapX;
				}
				if (top < bottom)
				{
					double swapY = bottom;
					bottom = top;
					top = swapY;
				}
				rectangle = new PdfRectangle(left, bottom, right, top);
			}
			return rectangle;
		}

        /// <summary>
        /// Uses the same layout as ToString. Non-reference items write themselves and receive the
        /// same mode, security handler and object number, so nested values are encoded in the
        /// context of the enclosing object.
        /// </summary>
        public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
            WriteString(stream, "[");
			for (int i = 0; i < items.Count; i++)
			{
				PDFCosObject cosObject = items[i] as PDFCosObject;
				if (cosObject != null)
				{
					WriteString(stream, string.Format("{0} 0 R ", cosObject.SerialNumber()));
				}
				else
				{
					items[i].Write(mode, securityHandler, stream, objectNumber);
					WriteString(stream, " ");
				}
			}
			WriteString(stream, "]");
		}

		public override void Clear()
		{
			// Empties the list in place, so any holder of a list shared through the list
			// constructor sees it empty too.
			items.Clear();
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			PDFArray copy = new PDFArray();
			for (int i = 0; i < items.Count; i++)
			{
				// The same clonedObjects table is passed to every item, and Add throws if an
				// item's clone is null.
				copy.Add(this[i].Clone(clonedObjects));
			}
			return copy;
		}

		public override PDFObject Copy(bool deep)
		{
			PDFArray copy = new PDFArray();
			for (int i = 0; i < items.Count; ++i)
			{
				// The deep flag is passed unchanged to every item.
				copy.Add(this[i].Copy(deep));
			}
			return copy;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			// Writes one array element with one child per item, in order.
			writer.WriteStartElement("array");
			for (int i = 0; i < items.Count; i++)
			{
				this[i].WriteXml(writer);
			}
			writer.WriteEndElement();
		}

		internal static PDFObject FromXml(XmlNode node)
		{
			PDFArray array = new PDFArray();
			// A node not named "array" yields an empty array rather than null.
			if (node.Name == "array")
			{
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					PDFObject item = PDFObject.FromXmlNode(node.ChildNodes[i]);
					// Children for which FromXmlNode returns null are dropped, so the result can
					// have fewer items than the node has children.
					if (item != null)
						array.Add(item);
				}
			}
			return array;
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Writes the count plus one entry per item named by its index, which is the layout the
			// serialization constructor reads.
			info.AddValue("Count", items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				info.AddValue(i.ToString(), items[i]);
			}
		}
	}
}
