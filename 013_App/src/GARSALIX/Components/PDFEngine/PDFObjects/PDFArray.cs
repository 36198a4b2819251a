/*
 * An ordered list of PDF objects forming an array value. It provides typed accessors, conversion
 * to number arrays and a rectangle, and output as PDF syntax, XML and .NET serialization data.
 * Elements that are PDFCosObject instances are written as "N 0 R" references using their ObjectId,
 * while other elements are written inline through their own Write or ToString. Cloning builds a
 * fresh array and clones each element. XML reading goes through PDFObject.CreateFromXml, which
 * calls back into ParseArrayXml for nested arrays.
 */
using App.Fonts;
using App.Resources;
using Fonts.Parsing;
using System.Reflection;
using PdfEncryption;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	[Serializable]
	internal class PDFArray : PDFValueBase, ISerializable
	{
		internal PDFArray()
		{
			this.elements = new List<PDFObject>();
			this.cosKind = CosKind.Array;
		}

		/// <summary>
		/// Adopts the given list itself as the backing store, so later changes through either
		/// reference are visible in both.
		/// </summary>
		internal PDFArray(List<PDFObject> items) : this()
		{
			this.elements = items;
		}

		/// <summary>
		/// Wraps each double in a PDFNumber, keeping the input order.
		/// </summary>
		internal PDFArray(double[] values) : this()
		{
			for (int i = 0; i < values.Length; i++)
			{
				this.elements.Add(new PDFNumber(values[i]));
			}
		}

		/// <summary>
		/// Rebuilds the elements from Count and the entries keyed "0", "1" and so on that
		/// GetObjectData writes. This constructor does not chain to this(), so cosKind is set
		/// explicitly at the end.
		/// </summary>
		protected PDFArray(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			this.elements = new List<PDFObject>();
			int count = info.GetInt32("Count");
			for (int i = 0; i < count; i++)
			{
				PDFObject item = (PDFObject)info.GetValue(i.ToString(), typeof(PDFObject));
				this.elements.Add(item);
			}
			this.cosKind = CosKind.Array;
		}

		public int Length
		{
			get
			{
				return this.elements.Count;
			}
		}

		public PDFObject this[int index]
		{
			get
			{
				if (index < 0 || index >= this.elements.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				return this.elements[index];
			}
			set
			{
				if (index < 0 || index >= this.elements.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				this.elements[index] = value;
			}
		}

		/// <summary>
		/// Add and Insert reject null, so elements added this way can be dereferenced by Write,
		/// ToString and the clone methods.
		/// </summary>
		public void Add(PDFObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}
			this.elements.Add(item);
		}

		public void Insert(int index, PDFObject item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", "item cannot be null.");
			}
			// The index is not pre-checked here. The list allows 0 through Length, where Length
			// appends, and throws ArgumentOutOfRangeException outside that range.
			this.elements.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.elements.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			this.elements.RemoveAt(index);
		}

		/// <summary>
		/// Removes only the first equal element and does nothing if the item is absent.
		/// </summary>
		public void Remove(PDFObject item)
		{
			this.elements.Remove(item);
		}

		public int IndexOf(PDFObject item)
		{
			return this.elements.IndexOf(item);
		}

		internal PDFObject GetObject(int index)
		{
			if (index < 0 || index >= this.elements.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return this.elements[index];
		}

		internal PDFArray GetArray(int index)
		{
			return this.GetObject(index) as PDFArray;
		}

		internal PDFCosObject GetCosObject(int index)
		{
			return this.GetObject(index) as PDFCosObject;
		}

		/// <summary>
		/// A non-number element reads as 0.0 instead of failing, but an out-of-range index still
		/// throws.
		/// </summary>
		internal double GetDouble(int index)
		{
			PDFNumber number = this.GetObject(index) as PDFNumber;
			if (number != null)
			{
				return number.Value;
			}
			return 0.0;
		}

		/// <summary>
		/// The int cast truncates toward zero, so 3.9 gives 3 and -3.9 gives -3.
		/// </summary>
		internal int GetInt(int index)
		{
			PDFNumber number = this.GetObject(index) as PDFNumber;
			if (number != null)
			{
				return (int)number.Value;
			}
			return 0;
		}

		/// <summary>
		/// A null element yields null. Any other element yields its ToString text.
		/// </summary>
		internal string GetString(int index)
		{
			PDFObject item = this.GetObject(index);
			if (item != null)
			{
				return item.ToString();
			}
			return null;
		}

		internal bool GetBool(int index)
		{
			PDFBoolean boolean = this.GetObject(index) as PDFBoolean;
			return boolean != null && boolean.Value;
		}

		/// <summary>
		/// A dictionary element is returned as it is. Otherwise a PDFCosObject element yields its
		/// Dictionary property, and any other kind gives null.
		/// </summary>
		internal PDFDictionary GetDictionary(int index)
		{
			PDFDictionary dictionary = this.GetObject(index) as PDFDictionary;
			if (dictionary != null)
			{
				return dictionary;
			}
			if (this.GetObject(index) is PDFCosObject)
			{
				return ((PDFCosObject)this.GetObject(index)).Dictionary;
			}
			return null;
		}

		/// <summary>
		/// Requires every element to be a PDFNumber. Each value is truncated to int.
		/// </summary>
		public int[] ToIntArray()
		{
			int[] array = new int[this.elements.Count];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (int)(this.elements[i] as PDFNumber).Value;
			}
			return array;
		}

		/// <summary>
		/// Non-number elements stay 0.0. Each value passes through float, so it keeps only single
		/// precision.
		/// </summary>
		public double[] ToFloatArray()
		{
			double[] array = new double[this.elements.Count];
			for (int i = 0; i < array.Length; i++)
			{
				PDFNumber number = this.elements[i] as PDFNumber;
				if (number != null)
				{
					array[i] = (float)number.Value;
				}
			}
			return array;
		}

		/// <summary>
		/// Requires every element to be a PDFNumber, and keeps full double precision.
		/// </summary>
		public double[] ToDoubleArray()
		{
			double[] array = new double[this.elements.Count];
			for (int i = 0; i < array.Length; i++)
			{
				PDFNumber number = this.elements[i] as PDFNumber;
				array[i] = number.Value;
			}
			return array;
		}

		/// <summary>
		/// Each entry is followed by a space. An array holding one indirect object with ObjectId 7
		/// gives "[7 0 R ]".
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[");
			for (int i = 0; i < this.elements.Count; i++)
			{
				if (this.elements[i] is PDFCosObject)
				{
					stringBuilder.AppendFormat("{0} 0 R ", ((PDFCosObject)this.elements[i]).ObjectId);
				}
				else
				{
					stringBuilder.AppendFormat("{0} ", this.elements[i].ToString());
				}
			}
			stringBuilder.Append("]");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns null unless there are exactly four elements, all of which must be numbers.
		/// Coordinates are reordered so that left is at most right and bottom is at most top. For
		/// example, [10 20 5 8] gives left 5, bottom 8, right 10, top 20.
		/// </summary>
		public PdfRectangle GetRectangle()
		{
			PdfRectangle rectangle = null;
			if (this.elements.Count == 4)
			{
				double left = (float)(this.elements[0] as PDFNumber).Value;
				double bottom = (float)(this.elements[1] as PDFNumber).Value;
				double right = (float)(this.elements[2] as PDFNumber).Value;
				double top = (float)(this.elements[3] as PDFNumber).Value;
				if (right < left)
				{
					double swap = left;
					left = right;
					right = swap;
				}
				if (top < bottom)
				{
					double swap = bottom;
					bottom = top;
					top = swap;
				}
				rectangle = new PdfRectangle(left, bottom, right, top);
			}
			return rectangle;
		}

		/// <summary>
		/// Indirect elements are written as references with generation 0 and never inline. Other
		/// elements write themselves with the same object number, security handler and position,
		/// followed by a space.
		/// </summary>
		public override void Write(int objectNumber, StandardSecurityHandler securityHandler, Stream stream, long position)
		{
			this.WriteAscii(stream, "[");
			for (int i = 0; i < this.elements.Count; i++)
			{
				PDFCosObject cosObject = this.elements[i] as PDFCosObject;
				if (cosObject != null)
				{
					this.WriteAscii(stream, string.Format("{0} 0 R ", cosObject.ObjectId));
				}
				else
				{
					this.elements[i].Write(objectNumber, securityHandler, stream, position);
					this.WriteAscii(stream, " ");
				}
			}
			this.WriteAscii(stream, "]");
		}

		public override void Clear()
		{
			this.elements.Clear();
		}

		/// <summary>
		/// Builds a new array and clones each element with the same table. The new array itself is
		/// not recorded in clonedObjects.
		/// </summary>
		public override PDFObject Clone(Hashtable clonedObjects)
		{
			PDFArray array = new PDFArray();
			for (int i = 0; i < this.elements.Count; i++)
			{
				array.Add(this[i].Clone(clonedObjects));
			}
			return array;
		}

		/// <summary>
		/// Has the same structure as Clone, but passes the flag to each element's CloneWithOptions.
		/// </summary>
		public override PDFObject CloneWithOptions(bool option)
		{
			PDFArray array = new PDFArray();
			for (int i = 0; i < this.elements.Count; i++)
			{
				array.Add(this[i].CloneWithOptions(option));
			}
			return array;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("array");
			for (int i = 0; i < this.elements.Count; i++)
			{
				this[i].WriteXml(writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// A node not named "array" yields an empty array rather than null. Children that
		/// CreateFromXml returns null for, such as whitespace or comment nodes, are skipped.
		/// </summary>
		internal static PDFObject ParseArrayXml(XmlNode node)
		{
			PDFArray array = new PDFArray();
			if (node.Name == "array")
			{
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					PDFObject item = PDFObject.CreateFromXml(node.ChildNodes[i]);
					if (item != null)
					{
						array.Add(item);
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Stores Count plus one entry per element, keyed by its index as text, matching the
		/// serialization constructor.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Count", this.elements.Count);
			for (int i = 0; i < this.elements.Count; i++)
			{
				info.AddValue(i.ToString(), this.elements[i]);
			}
		}

		/// <summary>
		/// This may be the caller's own list when the list constructor was used.
		/// </summary>
		private List<PDFObject> elements;
	}
}
