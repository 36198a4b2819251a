/*
 * Holds an ordered list of CosBase values and exposes them through typed getters, conversions to
 * numeric arrays and a rectangle, and output to a stream, to XML and to .NET runtime
 * serialization. Every typed getter goes through GetObject, which range-checks the index, then
 * casts with "as" and falls back to 0, false or null when the element has another type. Write and
 * ToString share one layout: elements separated by spaces inside brackets, with
 * pdfrender4net_symbol021 elements written as "n 0 R" from their pdfrender4net_symbol08 value. XML
 * round-trips through WriteXml and ReadXml, which rebuilds each child with CosBase.FromXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using RectangleF = pdfrender4net_symbol041.pdfrender4net_symbol08;
using System.Runtime.Serialization;
using Cos;

namespace CosObjects
{
    [Serializable]
    class CosArray : CosValue, ISerializable
    {
        #region COSArray Member Declarations
        /// <summary>
        /// Backing list in element order. Add and Insert refuse null, but the indexer setter and
        /// the list constructor store whatever they are given.
        /// </summary>
        private List<CosBase> objects;
        #endregion

        #region COSArray Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        internal CosArray()
        {
            objects = new List<CosBase>();
        }

        /// <summary>
        /// The caller's list is used directly, not copied, so later changes the caller makes to it
        /// show up in this array.
        /// </summary>
        internal CosArray(List<CosBase> items)
        {
            objects = items;
        }

        /// <summary>
        /// Wraps each double in an ai element in input order, so a four-value array gives Count 4.
        /// </summary>
        internal CosArray(double[] values)
            : this()
        {
            for (int i = 0; i < values.Length; i++)
            {
                objects.Add(new pdfrender4net_symbol09.ai(values[i]));
            }
        }

        /// <summary>
        /// Reads the layout GetObjectData writes: a "Count" entry, then one entry per element under
        /// the keys "0" to "Count-1".
        /// </summary>
        protected CosArray(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            objects = new List<CosBase>();

            int count = info.GetInt32("Count");
            for (int i = 0; i < count; i++)
            {
                CosBase c = (CosBase)info.GetValue(i.ToString(), typeof(CosBase));
                objects.Add(c);
            }
        }
        #endregion

        #region COSArray Methods
        public int Count
        {
            get
            {
                return objects.Count;
            }
        }

        public CosBase this[int index]
        {
            get
            {
                if (index < 0 || index >= objects.Count)
                    throw new ArgumentOutOfRangeException("index");
                return objects[index];
            }
            set
            {
                if (index < 0 || index >= objects.Count)
                    throw new ArgumentOutOfRangeException("index");
                objects[index] = value;
            }
        }

        public void Add(CosBase item)
        {
            if (item == null)
                throw new ArgumentNullException("item", "item cannot be null.");
            objects.Add(item);
        }

        /// <summary>
        /// Only null is checked here; the index range is left to List.Insert, which accepts 0 to
        /// Count inclusive, so Insert(Count, x) appends.
        /// </summary>
        public void Insert(int index, CosBase item)
        {
            if (item == null)
                throw new ArgumentNullException("item", "item cannot be null.");
            objects.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= objects.Count)
                throw new ArgumentOutOfRangeException("index");
            objects.RemoveAt(index);
        }

        /// <summary>
        /// Removes only the first element List.Remove treats as equal; nothing happens when none
        /// matches.
        /// </summary>
        public void Remove(CosBase item)
        {
            objects.Remove(item);
        }

        public int IndexOf(CosBase item)
        {
            return objects.IndexOf(item);
        }
        #endregion

        /// <summary>
        /// Shared range-checked accessor for all the typed getters below.
        /// </summary>
        internal CosBase GetObject(int index)
        {
            if (index < 0 || index >= objects.Count)
                throw new ArgumentOutOfRangeException("index");
            return objects[index];
        }

        /// <summary>
        /// Returns null instead of throwing when the element is not a CosArray.
        /// </summary>
        internal CosArray GetArray(int index)
        {
            CosArray array = GetObject(index) as CosArray;
            return array;
        }

        internal pdfrender4net_symbol02.pdfrender4net_symbol021 GetReference(int index)
        {
            pdfrender4net_symbol02.pdfrender4net_symbol021 value = GetObject(index) as pdfrender4net_symbol02.pdfrender4net_symbol021;
            return value;
        }

        /// <summary>
        /// Returns 0 for a non-ai element, so a wrong type cannot be told apart from a stored zero.
        /// </summary>
        internal double GetDouble(int index)
        {
            pdfrender4net_symbol09.ai value = GetObject(index) as pdfrender4net_symbol09.ai;
            if (value != null)
            {
                return value.pdfrender4net_symbol01();
            }
            return 0;
        }

        /// <summary>
        /// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
        /// </summary>
        internal int GetInt(int index)
        {
            pdfrender4net_symbol09.ai value = GetObject(index) as pdfrender4net_symbol09.ai;
            if (value != null)
            {
                return (int)value.pdfrender4net_symbol01();
            }
            return 0;
        }

        /// <summary>
        /// Uses the element's own ToString, so a CosBoolean gives "true" or "false" and a nested
        /// array gives its bracketed form.
        /// </summary>
        internal string GetString(int index)
        {
            CosBase value = GetObject(index);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Gives false both for a stored false and for an element that is not a CosBoolean.
        /// </summary>
        internal bool GetBoolean(int index)
        {
            CosBoolean value = GetObject(index) as CosBoolean;
            return (value != null && value.Value);
        }

        /// <summary>
        /// Returns an ag element directly; for a pdfrender4net_symbol021 element, it casts the
        /// result of its pdfrender4net_symbol06 with a hard cast, which throws InvalidCastException
        /// if that result is some other non-null type.
        /// </summary>
        internal pdfrender4net_symbol041.ag GetDictionary(int index)
        {
            pdfrender4net_symbol041.ag dictionary = GetObject(index) as pdfrender4net_symbol041.ag;
            if (dictionary != null)
            {
                return dictionary;
            }

            pdfrender4net_symbol02.pdfrender4net_symbol021 reference = GetObject(index) as pdfrender4net_symbol02.pdfrender4net_symbol021;
            if (reference != null)
            {
                return (pdfrender4net_symbol041.ag)reference.pdfrender4net_symbol06();
            }

            return null;
        }

        /// <summary>
        /// Expects every element to be ai; any other element leaves value null, and the call throws
        /// NullReferenceException.
        /// </summary>
        public int[] ToIntArray()
        {
            int[] ints = new int[objects.Count];
            for (int i = 0; i < ints.Length; i++)
            {
                pdfrender4net_symbol09.ai value = objects[i] as pdfrender4net_symbol09.ai;
                ints[i] = (int)value.pdfrender4net_symbol01();
            }
            return ints;
        }

        /// <summary>
        /// Each value passes through float before being stored as double, so 0.1 comes back as
        /// about 0.10000000149; non-ai elements stay 0.
        /// </summary>
        public double[] ToFloatArray()
        {
            double[] floats = new double[objects.Count];
            for (int i = 0; i < floats.Length; i++)
            {
                pdfrender4net_symbol09.ai value = objects[i] as pdfrender4net_symbol09.ai;
                if (value != null)
                {
                    floats[i] = (float)value.pdfrender4net_symbol01();
                }
            }
            return floats;
        }

        /// <summary>
        /// Keeps full double precision but, like ToIntArray, throws on any element that is not ai.
        /// </summary>
        public double[] ToDoubleArray()
        {
            double[] floats = new double[objects.Count];
            for (int i = 0; i < floats.Length; i++)
            {
                pdfrender4net_symbol09.ai value = objects[i] as pdfrender4net_symbol09.ai;
                floats[i] = value.pdfrender4net_symbol01();
            }
            return floats;
        }

        /// <summary>
        /// Each element is followed by a space, so the result looks like "[a b ]", and an empty
        /// array gives "[]". The generation after a pdfrender4net_symbol021 is written as 0.
        /// </summary>
        public override string ToString()
        {
            var buf = new StringBuilder();
            buf.Append("[");
            for (int i = 0; i < objects.Count; i++)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 rndValue = objects[i] as pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (rndValue != null)
                {
                    buf.AppendFormat("{0} 0 R ", rndValue.pdfrender4net_symbol08());
                }
                else
                {
                    buf.AppendFormat("{0} ",objects[i].ToString());
                }
            }
            buf.Append("]");
            return buf.ToString();
        }

        /// <summary>
        /// Returns null unless there are exactly four elements; each must be ai or the cast throws.
        /// Corners are swapped so the first pair is the smaller: [100 200 50 20] becomes llx 50,
        /// lly 20, urx 100, ury 200.
        /// </summary>
        public RectangleF ToRectangle()
        {
            RectangleF rectangle = null;
            if (objects.Count == 4)
            {
                double llx = (float)((pdfrender4net_symbol09.ai)objects[0]).pdfrender4net_symbol01();
                double lly = (float)((pdfrender4net_symbol09.ai)objects[1]).pdfrender4net_symbol01();
                double urx = (float)((pdfrender4net_symbol09.ai)objects[2]).pdfrender4net_symbol01();
                double ury = (float)((pdfrender4net_symbol09.ai)objects[3]).pdfrender4net_symbol01();
                if (urx < llx)
                {
                    double temp = llx;
                    llx = urx;
                    urx = temp;
                }
                if (ury < lly)
                {
                    double temp = lly;
                    lly = ury;
                    ury = temp;
                }
                rectangle = new RectangleF(llx, lly, urx, ury);
            }
            return rectangle;
        }

        /// <summary>
        /// Does not call base.Write, so objectNumber is left unchanged. The same objNum, crypt and
        /// offset are passed to every non-reference child, so nested arrays are written with
        /// identical parameters.
        /// </summary>
        public override void Write(int objNum, pdfrender4net_symbol06.pdfrender4net_symbol06 crypt, System.IO.Stream output, long offset)
        {
            WriteString(output, "[");
            for (int i = 0; i < objects.Count; i++)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 rndValue = objects[i] as pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (rndValue != null)
                {
                    WriteString(output, string.Format("{0} 0 R ", rndValue.pdfrender4net_symbol08()));
                }
                else
                {
                    objects[i].Write(objNum, crypt, output, offset);
                    WriteString(output, " ");
                }
            }
            WriteString(output, "]");
        }

        /// <summary>
        /// Only empties this list; the removed elements are not cleared themselves.
        /// </summary>
        public override void Clear()
        {
            objects.Clear();
        }

        /// <summary>
        /// The context table is passed down to each child without being read here; a child type
        /// that does not override this overload throws NotImplementedException from CosBase.
        /// </summary>
        public override CosBase Clone(Hashtable context)
        {
            CosArray ca = new CosArray();

            for (int i = 0; i < objects.Count; i++)
            {
                ca.Add(this[i].Clone(context));
            }

            return ca;
        }

        /// <summary>
        /// The list itself is always copied, whatever the value of deep; the flag only changes how
        /// each child clones itself.
        /// </summary>
        public override CosBase Clone(bool deep)
        {
            var ca = new CosArray();

            for (int i = 0; i < objects.Count; i++)
            {
                ca.Add(this[i].Clone(deep));
            }

            return ca;
        }

        /// <summary>
        /// Children whose type does not override WriteXml write nothing, because the CosBase
        /// version is empty, so they are missing when the XML is read back.
        /// </summary>
        internal override void WriteXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("array");
            for (int i = 0; i < objects.Count; i++)
            {
                this[i].WriteXml(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A node not named "array" gives an empty array. Children for which FromXml returns null,
        /// such as unknown element names, XML comments or unparsable numbers, are skipped, so the
        /// rebuilt array can be shorter.
        /// </summary>
        static internal CosBase ReadXml(System.Xml.XmlNode node)
        {
            CosArray arr = new CosArray();
            if (node.Name == "array")
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    var ca = CosBase.FromXml(node.ChildNodes[i]);
                    if (ca != null)
                        arr.Add(ca);
                }
            }
            return arr;
        }

        #region ISerializable Members

        /// <summary>
        /// Elements are stored under their index as a string key, next to "Count", for the
        /// protected constructor to read back in order.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Count", objects.Count);

            for (int i = 0; i < objects.Count; i++)
            {
                info.AddValue(i.ToString(), objects[i]);
            }
        }

        #endregion
    }
}
