using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents encapsulation for PDF dictionary.
	/// </summary>
	public class PDFCosDictionary : PDFCosObject
	{
        private int syncKey;
        private bool isDirty;
        protected Dictionary<PDFCosName, PDFCosObject> items;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosDictionary()
            : base()
		{
            this.items = new Dictionary<PDFCosName, PDFCosObject>();
			this.isDirty = true;
            this.activeVersion = PDFCosObjectType.Dictionary;
		}

        /// <summary>
        /// Constructor. For internal usage only.
        /// </summary>
        internal PDFCosDictionary(params PDFCosObject[] pairs)
            : this()
        {
            // Arguments are taken as name/value pairs. An odd last argument is ignored, and a key
            // that is not a name becomes null, which makes Dictionary throw.
            for (int i = 0; i < pairs.Length / 2; i++)
            {
                this.items[pairs[2 * i] as PDFCosName] = pairs[2 * i + 1];
            }
        }

        /// <summary>
        /// Constructor. Internal usage only.
        /// </summary>
        internal PDFCosDictionary(Dictionary<PDFCosName, PDFCosObject> tmpData)
            : base()
        {
            // A supplied table is kept as the backing store, not copied. A null table gives an
            // empty one.
            this.items = tmpData ?? new Dictionary<PDFCosName, PDFCosObject>();
			// A dictionary built from existing entries starts out unchanged, unlike one created
			// from scratch.
			this.isDirty = false;
            this.activeVersion = PDFCosObjectType.Dictionary;
		}

		/// <summary>
		/// Specifies whether to update template when fonts used by a page, or contents of the page  are changed.
		/// </summary>
		internal bool UpdateTemplate
		{
			get
			{
                if (this.isDirty)
                {
                    return this.isDirty;
                }

                //If not set, delegates to nested objects.
                foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in this.items)
                {
                    PDFCosDictionary dict = entry.Value as PDFCosDictionary;
                    if (dict != null)
                    {
                        // Containers are skipped because their Type differs. Changes inside
                        // indirect objects are left to those objects' own writes.
                        if (dict.Type == PDFCosObjectType.Dictionary)
                        {
                            if (!dict.UpdateTemplate)
                            {
                                continue;
                            }
                            return dict.UpdateTemplate;
                        }
                    }
                    //nested arrays
                    PDFCosArray array = entry.Value as PDFCosArray;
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
                this.isDirty = value;
			}
		}

        internal Dictionary<PDFCosName, PDFCosObject> DetachResource
        {
            get
            {
                // This is the live backing table. Changes made through it bypass the change flag.
                return this.items;
            }
        }

		/// <summary>
		/// Gets the number of dictionary keys in the dictionary.
		/// </summary>
		public int Count
		{
			get
			{
				return this.items.Count;
			}
		}

		/// <summary>
		/// Gets an array of dictionary keys within the dictionary.
		/// </summary>
		public string[] Keys
		{
			get
			{
				// Key order follows the enumeration order of Dictionary and is not guaranteed.
				string[] _keys = new string[Count];

				int index = 0;
                foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in this.items)
                {
                    _keys[index] = entry.Key.Value;
                    index++;
                }
				return _keys;
			}
		}

		public PDFCosObject this[PDFCosName key]
		{
			get
			{
                if (this.items.ContainsKey(key))
                {
                    return this.items[key];
                }
                else
                {
                    return null;
                }
			}
			set
			{
				// Assigning null removes the key, so a dictionary never holds a null value.
				if (value != null)
				{
                    this.items[key] = value;
					this.isDirty = true;
				}
				else
				{
                    // Removing a key that is absent leaves the change flag as it is.
                    if (this.items.ContainsKey(key))
                    {
                        bool b = this.items.Remove(key);
                        this.isDirty = true;
                    }
				}
			}
		}

		/// <summary>
		/// Writes dictionary content as string into a string builder.
		/// </summary>
		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append("<<\n");
            foreach (KeyValuePair<PDFCosName, PDFCosObject> keyValuePair in this.items)
            {
                PDFCosDictionaryContainer cosRef = keyValuePair.Value as PDFCosDictionaryContainer;
                if (cosRef != null)
                {				
					// Indirect values are shown as references. The parsed number is used until a
					// save assigns one.
					buf.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} 0 R\n", keyValuePair.Key, (cosRef.DisableCondition == 0) ? cosRef.ShowPath : cosRef.DisableCondition);
                }
                else
                {
                    buf.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}\n", keyValuePair.Key, keyValuePair.Value.ToString());
                }
            }
			buf.Append(">>");

			return buf.ToString();
		}

        /// <summary>
        /// Sets the update flag to the given value for this dictionary and all nested dictionaries and arrays,
        /// once per key.
        /// </summary>
        /// <param name="value">the value of UpdateTemplate</param>
        /// <param name="key">the hashkey</param>
        internal void UnregisterPlugin(bool value, int key)
        {
            if (this.syncKey == key)
            {
                return;
            }

            this.isDirty = value;
            this.syncKey = key;

            foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in this.items)
            {
                PDFCosDictionary dict = entry.Value as PDFCosDictionary;
                if (dict != null)
                {
                    dict.UnregisterPlugin(value, key);
                }
                else
                {
                    PDFCosArray array = entry.Value as PDFCosArray;
                    if (array != null)
                    {
                        array.UnregisterPlugin(value, key);
                    }
                }
            }
        }
        /// <summary>
        /// Serializes the PDF Dictionary Object. Will lead to serializing container child to the PDF Stream
        /// </summary>
        /// <param name="options">the reference to applied serialization options</param>
        /// <param name="fileOffset">number of the enclosing indirect object</param>
        internal override void InsertTreeNode(QueueOptions options, long fileOffset)
		{
            // The dictionary content is always written inline here. The container override writes
            // it as a full indirect object.
            this.ReplaceAction(options, fileOffset);
		}

        internal void ReplaceAction(QueueOptions options, long fileOffset)
        {
            // "<<"
            AspectType.CloneServer(options.ConnectQueue, "<<");

            this.PrintProject(options, fileOffset);

            // ">>"
            AspectType.CloneServer(options.ConnectQueue, ">>");
        }

        internal void PrintProject(QueueOptions options, long fileOffset)
        {
            foreach (KeyValuePair<PDFCosName, PDFCosObject> keyValuePair in this.items)
            {
                // Each key is written through ResolveDisk and then a space, before its value.
                AspectType.CloneServer(options.ConnectQueue, DirectoryLoader.ResolveDisk(keyValuePair.Key.Value, true));

                options.ConnectQueue.WriteByte(32);

                RegistryFactory entry = keyValuePair.Value as RegistryFactory;

                // Any RegistryFactory value is written as "N 0 R" using its Number, never inline.
                if (entry != null)
                {
                    AspectType.OpenIcon(options.ConnectQueue, entry.Number);
                    AspectType.CloneServer(options.ConnectQueue, "0 R");
                }
                else
                {
                    keyValuePair.Value.InsertTreeNode(options, fileOffset);
                }
            }
        }

        public PDFCosObject this[string key]
		{
			get
			{
                // The string key is mapped to a name through PDFNames.GetMatchingName.
                PDFCosName cosName = PDFNames.GetMatchingName(key);

				return this[cosName];
			}
			set
			{
				// Format is checked only when a new key is added; a key that already exists is not
				// validated again.
				if (this[key] == null)
				{
					Validate(key);
				}

                PDFCosName cosName = PDFNames.GetMatchingName(key);

				this[cosName] = value;
			}
		}

		private void Validate(string key)
		{
			if (key == null || key.Length == 0)
			{
				throw new System.ArgumentNullException("Dictionary key cannot be null or empty.");
			}

			// Keys need the leading slash, as in "/Type".
			if (!key.StartsWith("/"))
			{
				throw new System.ArgumentException("Dictionary key must start with /.");
			}
		}

        /// <summary>
        /// Common helper method to lookup the dictionary for string object,
        /// with given key, if value not found provide default value.
        /// </summary>		
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>        
        internal byte[] HideRegistry(string key, byte[] defaultValue)
        {
            PDFCosString cosStr = this[key] as PDFCosString;
            if (cosStr != null)
                return cosStr.BinaryValue;
            else
                return defaultValue;
        }
        /// <summary>
        /// Common helper method to lookup the dictionary for array object,
        /// with given key, if value not found provide default value.
        /// </summary>
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal PDFCosArray PublishStore(string key, PDFCosArray defaultValue)
        {
            PDFCosArray cosArray = this[key] as PDFCosArray;
            if (cosArray != null)
                return cosArray;
            else
                return defaultValue;
        }
        /// <summary>
        /// Common helper method to lookup the dictionary for indirect dictionary object,
        /// with given key, if value not found provide default value.
        /// </summary>
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal PDFCosDictionaryContainer DisconnectGroup(string key, PDFCosDictionaryContainer defaultValue)
        {
            PDFCosDictionaryContainer cosDict = this[key] as PDFCosDictionaryContainer;
            if (cosDict != null)
                return cosDict;
            else
                return defaultValue;
        }
        internal string ReadString(string key, string defaultValue) { return QuoteContext(key, defaultValue); }
        internal PDFCosArray ReadArray(string key, PDFCosArray defaultValue) { return PublishStore(key, defaultValue); }
        internal bool AutoUpdate { get { return UpdateTemplate; } set { UpdateTemplate = value; } }
        internal object UpdateDevice(string key, string defaultValue) { return QuoteContext(key, defaultValue); }
        internal void ToggleCondition(string key) { LoadNetwork(key); }
        internal int TryGetInt(string key, int defaultValue) { return RegisterWindow(key, defaultValue); }
        internal int GetInteger(string key, int defaultValue) { return RegisterWindow(key, defaultValue); }
        internal string GetAsString(string key, string defaultValue) { return QuoteContext(key, defaultValue); }
        internal void Add(PDFCosName key, PDFCosObject value) { this[key] = value; }
        internal int GetInt(string key, int defaultValue) { return RegisterWindow(key, defaultValue); }
        internal double GetNumber(string key, double defaultValue) { return ProcessStub(key, defaultValue); }
        internal PDFCosArray GetArray(string key, PDFCosArray defaultValue) { return PublishStore(key, defaultValue); }
        /// <summary>The /DA string of this field dictionary or, inherited, of its nearest parent.</summary>
        internal string GetDefaultAppearance()
        {
            for (PDFCosDictionary d = this; d != null; d = d["/Parent"] as PDFCosDictionary)
            {
                string da = d.QuoteContext("/DA", null);
                if (da != null) return da;
            }
            return "";
        }
        internal bool GetBoolean(string key, bool defaultValue) { return DisposePartition(key, defaultValue); }
        internal T Get<T>(string key, T defaultValue)
        {
            object value;
            if (typeof(T) == typeof(string)) value = QuoteContext(key, (string)(object)defaultValue);
            else if (typeof(T) == typeof(double)) value = ProcessStub(key, (double)(object)defaultValue);
            else if (typeof(T) == typeof(int)) value = RegisterWindow(key, (int)(object)defaultValue);
            else if (typeof(T) == typeof(bool)) value = DisposePartition(key, (bool)(object)defaultValue);
            else value = this[key] is T ? this[key] : defaultValue;
            return (T)value;
        }
        internal string TryGetString(string key, string defaultValue) { return QuoteContext(key, defaultValue); }
        internal void RemoveItem(string key) { LoadNetwork(key); }
        internal void Remove(string key) { LoadNetwork(key); }
        internal bool ReadBoolean(string key, bool defaultValue) { return DisposePartition(key, defaultValue); }
        internal int GetAsInt(string key, int defaultValue) { return RegisterWindow(key, defaultValue); }
        internal Dictionary<PDFCosName, PDFCosObject> EntryList { get { return DetachResource; } }
        internal Dictionary<PDFCosName, PDFCosObject> Entries { get { return DetachResource; } }
        /// <summary>The font named in this dictionary's /DR /Font resources, or null.</summary>
        internal PDFCosDictionary GetResourceFont(string fontName)
        {
            PDFCosDictionary dr = this["/DR"] as PDFCosDictionary;
            PDFCosDictionary fonts = dr == null ? null : dr["/Font"] as PDFCosDictionary;
            return fonts == null ? null : fonts[fontName] as PDFCosDictionary;
        }
        // The same readers under the names other classes call.
        internal string GetString(string key, string defaultValue) { return QuoteContext(key, defaultValue); }
        internal double ReadDouble(string key, double defaultValue) { return ProcessStub(key, defaultValue); }

        /// <summary>
        /// Common helper method to lookup the dictionary for number object against the given
        /// key if not found provided default value.
        /// </summary>
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal double ProcessStub(string key, double defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return cosNumber.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Gets value associated with the given dictionary key as double.
        /// </summary>
        /// <param name="key">Dictionary key.</param>
        /// <param name="defaultValue">Default value to be returned whether key doesn't exist or the value is not a number.</param>        
        public double GetKeyValueAsNumber(PDFCosName key, double defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return cosNumber.Value;
            else
                return defaultValue;
        }
        /// <summary>
		/// Common helper method to lookup the dictionary for integer object against the given
		/// key if not found provided default value.
		/// </summary>
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal int RegisterWindow(string key, int defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return (int)cosNumber.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Gets value associated with the given dictionary key as integer.
        /// </summary>
        /// <param name="key">Dictionary key.</param>
        /// <param name="defaultValue">Default value to be returned whether key doesn't exist or the value is not a number.</param>        
        internal int RegisterWindow(PDFCosName key, int defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return (int)cosNumber.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Common helper method to lookup the dictionary for an object as string
        /// if not found provides default value.
        /// </summary>
        /// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal string QuoteContext(string key, string defaultValue)
        {
            // A value that is not a string still returns text, for example 12 for a number, so the
            // default is used only when the key is absent.
            return this[key]?.ToString() ?? defaultValue;
        }

		/// <summary>
		/// Gets value associated with the given dictionary key as string.
		/// </summary>
		/// <param name="key">Dictionary key.</param>
		/// <param name="defaultValue">Default value to be returned whether key doesn't exist.</param>        
        public string GetKeyValueAsString(PDFCosName key, string defaultValue)
		{
            return this[key]?.ToString() ?? defaultValue;
		}

        /// <summary>
		/// Common helper method to lookup the dictionary for boolean object
		/// against the given key if not found provide default value.
		/// </summary>
		/// <param name="key">the key to lookup</param>
        /// <param name="defaultValue">the value to resolve for</param>
        internal bool DisposePartition(string key, bool defaultValue)
        {
            PDFCosBoolean boolean = this[key] as PDFCosBoolean;
            if (boolean != null)
                return boolean.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Gets value associated with the given dictionary key as boolean.
        /// </summary>
        /// <param name="key">Dictionary key.</param>
        /// <param name="defaultValue">Default value to be returned whether key doesn't exist or the value is not a boolean.</param>        
        public bool GetKeyValueAsBool(PDFCosName key, bool defaultValue)
        {
            PDFCosBoolean boolean = this[key] as PDFCosBoolean;
            if (boolean != null)
                return boolean.Value;
            else
                return defaultValue;
        }

        internal void LoadNetwork(string key)
        {
            Validate(key);

            PDFCosName cosName = PDFNames.GetMatchingName(key);

            // Assigning null removes the entry through the name indexer.
            this[cosName] = null;

            this.isDirty = true;
        }
        
        /// <summary>
		/// Creates coresponding PDFCosDictionaryContainer that shares the entries of the current PDFCosDictionary.
		/// </summary>
		/// <returns>PDFCosDictionaryContainer from the current instance.</returns>
        internal PDFCosDictionaryContainer ClearConnection()
		{
            // The container and the new object share one entry table, so a change through either
            // shows in both.
            return new PDFCosDictionaryContainer(this.items);
		}

        internal PDFCosStream ReduceCommand()
        {
            return new PDFCosStream(this.items);
        }
        
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosDictionary compareDictionary = objectToMatch as PDFCosDictionary;

			if (compareDictionary == null)
			{
				return false;
			}

			// When the counts are equal and every key of the other dictionary is found here with a
			// matching value, the key sets are the same.
			if (compareDictionary.DetachResource.Count != this.items.Count)
			{
				return false;
			}

            foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in compareDictionary.items)
            {
                PDFCosObject child = this[entry.Key];
                if (child == null)
                {
                    return false;
                }

                // The other dictionary's value is compared with this one's, so the match depends
                // on the other's IsLogicalMatch.
                if (!entry.Value.IsLogicalMatch(child))
                {
                    return false;
                }
            }

			return true;
		}
	}
}
