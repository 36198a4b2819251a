/*
 * Holds a PDF dictionary as a Hashtable mapping key strings to PDFObject values. Typed getters
 * fall back to a caller-given default, and typed setters reuse an existing value object of the
 * matching type. Values that are PDFCosObject instances are written as "N 0 R" references, and
 * GetDictionary follows such a reference to its dictionary. Because a Hashtable is used, ToString,
 * Write, WriteXml and Keys list entries in no guaranteed order. WriteXmlExcluding and
 * GetObjectData can both leave out chosen keys.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;
using PdfUtilities;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFDictionary
	/// </summary>
	[Serializable]
	internal class PDFDictionary : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Set once the table is emptied, so later Clear calls on an empty table return early.
		/// </summary>
		private bool cleared;
		/// <summary>
		/// Keys are expected to carry their leading '/'. Write drops the first character before
		/// escaping and then adds '/' back, so every key needs at least one character.
		/// </summary>
		private Hashtable entries;

		public PDFDictionary()
		{
			entries = new Hashtable();
		}

		public PDFDictionary(Hashtable table)
		{
			// Keeps the caller's table itself rather than a copy.
			entries = table;
		}

		protected PDFDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			entries = new Hashtable();
			// "Keys" holds each name followed by ';', as in "/Type;/Size;", and every name is then
			// read back as its own entry. A key that itself contains ';' would be split apart.
			string keyList = info.GetString("Keys");
			string keyText = keyList;
			string[] keys = keyText.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string key in keys)
			{
				entries[key] = info.GetValue(key, typeof(PDFObject));
			}
		}

		public int Count()
		{
			return entries.Count;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
            builder.Append("<<");
			foreach (DictionaryEntry item in entries)
			{
				PDFCosObject cosObject = item.Value as PDFCosObject;
				if (cosObject != null)
				{
					// Indirect values are written as key, object number and "0 R", one entry per
					// line.
					builder.AppendFormat("{0} {1} 0 R\n", item.Key, cosObject.SerialNumber());
				}
				else
				{
					builder.AppendFormat("{0} {1}\n", item.Key, ((PdfObjectBase)item.Value).ToString());
				}
			}
			builder.Append(">>");
			return builder.ToString();
		}

		public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
            WriteString(stream, "<<");
			foreach (DictionaryEntry item in entries)
			{
				string key = (string)item.Key;
				// "/Type" becomes "/" plus the escaped form of "Type".
				key = "/" + StreamDecoder.EscapeName(key.Substring(1));
				PDFCosObject cosObject = item.Value as PDFCosObject;
				if (cosObject != null)
				{
					WriteString(stream, string.Format("{0} {1} 0 R\n", key, cosObject.SerialNumber()));
				}
				else
				{
					WriteString(stream, string.Format("{0} ", key));
					((PdfObjectBase)item.Value).Write(mode, securityHandler, stream, objectNumber);
					WriteString(stream, "\n");
				}
			}
            WriteString(stream, ">>");
		}

		public override void Clear()
		{
			if (cleared && entries.Count == 0)
			{
				return;
			}
			cleared = true;
			entries.Clear();
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			PDFDictionary copy = new PDFDictionary();
			foreach (DictionaryEntry item in entries)
			{
				PDFObject value = item.Value as PDFObject;
				// Every value must be a PDFObject. Assigning through the indexer drops a key whose
				// clone is null instead of storing null.
				copy[item.Key as string] = value.Clone(clonedObjects);
			}
			return copy;
		}

		public override PDFObject Copy(bool deep)
		{
			PDFDictionary copy = new PDFDictionary();
			foreach (DictionaryEntry item in entries)
			{
				PDFObject value = item.Value as PDFObject;
				// Same pattern as Clone, with the deep flag passed to every value.
				copy[item.Key as string] = value.Copy(deep);
			}
			return copy;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("dictionary");
			foreach (DictionaryEntry item in entries)
			{
				PDFObject value = item.Value as PDFObject;
				writer.WriteStartElement("key");
				// Each entry becomes a key element named after the key, for example name="/Type",
				// wrapping the value's own XML.
				writer.WriteAttributeString("name", item.Key as string);
				value.WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		internal void WriteXmlExcluding(XmlTextWriter writer, string[] excludedKeys)
		{
			writer.WriteStartElement("dictionary");
			foreach (DictionaryEntry item in entries)
			{
				string key = item.Key as string;
				// Exclusion is an exact, case-sensitive match against excludedKeys.
				if (Array.IndexOf(excludedKeys, key) == -1)
				{
					PDFObject value = item.Value as PDFObject;
					writer.WriteStartElement("key");
					writer.WriteAttributeString("name", key);
					value.WriteXml(writer);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		internal static PDFDictionary FromXml(XmlNode node)
		{
			PDFDictionary dictionary = new PDFDictionary();
			// A node not named "dictionary" yields an empty dictionary.
			if (node.Name == "dictionary")
			{
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					XmlNode keyNode = node.ChildNodes[i];
					// Child nodes without a name attribute are skipped, and so are empty names.
					if (keyNode.Attributes["name"] != null)
					{
						string key = keyNode.Attributes["name"].Value;
						if (key != "")
						{
							// A key element with no child is read as PDFNull.
							PDFObject value = new PDFNull();
							if ((keyNode.ChildNodes.Count > 0))
							{
								value = PDFObject.FromXmlNode(keyNode.ChildNodes[0]);
							}
							// For duplicate names the last one wins, and a null from FromXmlNode
							// removes the key through the indexer.
							dictionary[key] = value;
						}
					}
				}
			}
			return dictionary;
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// context.Context, when set, must be a string listing keys with ';' on both sides, as
			// in ";/Parent;/Kids;". The match looks for ';' + key + ';', so the first and last
			// keys also need the surrounding separators.
			string excludedKeys = context.Context != null ? (string)context.Context : "";
			string keyList = "";
			foreach (DictionaryEntry item in entries)
			{
				string key = (string)item.Key;
				if (excludedKeys.IndexOf(";" + key + ";") == -1)
				{
					keyList = keyList + key + ";";
					info.AddValue(key, (PDFObject)item.Value);
				}
			}
			info.AddValue("Keys", keyList);
		}

		/// <summary>
		/// Hides the base indexer, and assigning null removes the key instead of storing null.
		/// </summary>
		public new PDFObject this[string key]
		{
			get
			{
				return GetObject(key);
			}
			set
			{
				if (value != null)
				{
					SetObject(key, value);
				}
				else
				{
					Remove(key);
				}
			}
		}

		public string[] Keys()
		{
			// Returns a snapshot copy of the keys in unspecified order, so changes made afterwards
			// do not affect it.
			string[] keys = new String[entries.Count];
			entries.Keys.CopyTo(keys, 0);
			return keys;
		}

		internal PDFObject GetObject(string key)
		{
			// A missing key, or a stored value that is not a PDFObject, gives null.
			return entries[key] as PDFObject;
		}

		internal PDFArray GetArray(string key, PDFArray defaultValue)
		{
			// Only a direct PDFArray is returned; unlike GetDictionary, a reference is not
			// followed.
			PDFArray array = entries[key] as PDFArray;
			if (array != null)
			{
				return array;
			}
			return defaultValue;
        }

        #region 获取值

        public double GetDouble(string key, double defaultValue)
        {
            // The default applies to a missing key and to any non-number value, including a number
            // reached only through a PDFCosObject.
            PDFNumber number = entries[key] as PDFNumber;
            if (number != null)
                return number.Value;
            return defaultValue;
        }

        public double GetFloat(string key, double defaultValue)
        {
            PDFNumber number = entries[key] as PDFNumber;
            // Rounds to single precision, so 0.1 comes back as about 0.100000001490116.
            if (number != null)
                return (float)number.Value;
            return defaultValue;
        }

        public int GetInt(string key, int defaultValue)
        {
            PDFNumber number = entries[key] as PDFNumber;
            // Truncates toward zero: 7.8 gives 7.
            if (number != null)
                return (int)number.Value;
            return defaultValue;
        }

        public long GetLong(string key, long defaultValue)
        {
            PDFNumber number = entries[key] as PDFNumber;
            if (number != null)
                return (long)number.Value;
            return defaultValue;
        }

        public string GetString(string key, string defaultValue)
        {
            PDFObject value = entries[key] as PDFObject;
            // Any PDFObject value gives its ToString text, so a name gives its stored text.
            if (value != null)
                return value.ToString();
            return defaultValue;
        }

        public byte[] GetBytes(string key, byte[] defaultValue)
        {
            // Only a PDFString gives bytes; every other type gives the default.
            PDFString text = entries[key] as PDFString;
            if (text != null)
                return text.GetRawBytes();
            return defaultValue;
        }

        public bool GetBool(string key, bool defaultValue)
        {
            PDFBoolean flag = entries[key] as PDFBoolean;
            if (flag != null)
                return flag.Value;
            return defaultValue;
		}

        public PDFDictionary GetDictionary(string key, PDFDictionary defaultValue)
        {
            PDFDictionary dictionary = entries[key] as PDFDictionary;
            if (dictionary != null)
                return dictionary;
            else
            {
                // A PDFCosObject value is resolved through its Dictionary(); any other type gives
                // the default.
                PDFCosObject cosObject = entries[key] as PDFCosObject;
                if (cosObject != null)
                    return cosObject.Dictionary();
            }
            return defaultValue;
        }

		internal PDFCosObject GetCosObject(string key, PDFCosObject defaultValue)
        {
            PDFCosObject cosObject = entries[key] as PDFCosObject;
            if (cosObject != null)
                return cosObject;
            return defaultValue;
		}
		#endregion

		#region 设置值

		internal void SetObject(string key, PDFObject value)
        {
            // Unlike the indexer, does not treat null as removal: null is stored as the value.
            entries[key] = value;
        }

		public void SetDouble(string key, double value)
        {
            // An existing PDFNumber is changed in place, so any other holder of that same object
            // sees the new value. A value of another type is replaced.
            PDFNumber number = entries[key] as PDFNumber;
            if (number == null)
            {
                number = new PDFNumber();
                entries[key] = number;
            }
            number.Value = value;
        }

		/// <summary>
		/// Behaves exactly like SetDouble.
		/// </summary>
		public void SetNumber(string key, double value)
        {
            PDFNumber number = entries[key] as PDFNumber;
            if (number == null)
            {
                number = new PDFNumber();
                entries[key] = number;
            }
            number.Value = value;
        }

		public void SetInt(string key, int value)
        {
            PDFNumber number = entries[key] as PDFNumber;
            if (number == null)
            {
                number = new PDFNumber();
                entries[key] = number;
            }
            number.Value = value;
        }

		public void SetName(string key, string value)
        {
            // Same reuse-in-place rule as SetDouble, for names.
            PDFName name = entries[key] as PDFName;
            if (name == null)
            {
                name = new PDFName();
                entries[key] = name;                
            }
            name.Value = value;
        }

		public void SetNameValue(string key, string value)
        {
            PDFName name = entries[key] as PDFName;
            if (name == null)
            {
                name = new PDFName();
                entries[key] = name;                
            }
            name.Value = value;
        }

		public void SetDate(string key, DateTime value)
		{
			// The date is stored as a PDFString of the text FormatPdfDate produces.
			SetString(key, PdfStringUtilities.FormatPdfDate(value));
		}

		public void SetString(string key, string value)
        {
            // Null is stored as an empty string.
            if(value == null) 
                value = "";

            PDFString text = entries[key] as PDFString;
            if (text == null)
            {
                text = new PDFString();
                entries[key] = text;
            }
            text.Value = value;
            // SetRawBytes(null) runs after every assignment, including when an existing PDFString
            // is reused.
            text.SetRawBytes(null);
        }

		public void SetBool(string key, bool value)
        {
            PDFBoolean flag = entries[key] as PDFBoolean;
            if (flag == null)
            {
                flag = new PDFBoolean();
                entries[key] = flag;
            }
            flag.Value = value;
        }

		public void SetDictionary(string key, PDFDictionary value)
        {
            // Stores the given object itself, and a null argument is stored as a value rather than
            // removing the key.
            entries[key] = value;
        }

		public void SetCosObject(string key, PDFCosObject value)
        {
            entries[key] = value;
        }

		public void SetDoubleArray(string key, double[] values)
        {
            // An existing array is emptied and refilled, so other holders of it see the new
            // numbers. { 0, 0, 612, 792 } gives four PDFNumber items.
            PDFArray array = entries[key] as PDFArray;
            if (array == null)
            {
                array = new PDFArray();
                entries[key] = array;
            }
            else
            {
                array.Clear();
            }
            for (int i = 0; i < values.Length; i++)
            {
                PDFNumber number = new PDFNumber(values[i]);
                array.Add(number);
            }
        }

		public void SetArray(string key, PDFArray value)
        {
            entries[key] = value;
		}

		internal void Remove(string key)
		{
			// A missing key is a no-op.
			if (entries.ContainsKey(key))
			{
				entries.Remove(key);
			}
        }
        #endregion
	}
}
