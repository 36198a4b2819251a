using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;


namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Provides a representation of a Dictionary type of PDF object in the form of a COS 
    /// object
    /// Represents key value pairs
	/// </summary>
	public class PDFCosDictionary : PDFCosObject
	{
        /// <summary>
        /// Parse pass this dictionary was last marked in; PublishDomain stops at a dictionary
        /// already visited in the same pass, so shared or cyclic references are walked once.
        /// </summary>
        private int lastParseID;
        private bool isModified;

		/// <summary>
		/// Holds values with key.
		/// </summary>
		protected Dictionary<PDFCosName, PDFCosObject> items;
				
		/// <summary>
		/// Default constructor
		/// </summary>
		public PDFCosDictionary()
		{
			// A new dictionary starts modified because nothing of it exists in a parsed file yet.
			items = new Dictionary<PDFCosName, PDFCosObject>();
			isModified = true;

            nextLock = PDFCosObjectType.Dictionary;
		}

        /// <summary>
        /// Arguments alternate key, value, key, value; an odd trailing argument is ignored, and a
        /// key that is not a PDFCosName becomes a null key, which the indexer rejects.
        /// </summary>
        internal PDFCosDictionary(params PDFCosObject[] keyValuePair):this()
        {
            for (int nIndex = 0;
                nIndex < keyValuePair.Length / 2; nIndex++ )
            {
                items[keyValuePair[2*nIndex] as PDFCosName]
                    = keyValuePair[2 * nIndex + 1];
            }
        }

        /// <summary>
        /// The given map is used as the store itself, not copied, so later changes through either
        /// side are seen by both; null gives an empty map. Starts unmodified, as for content read
        /// from a file.
        /// </summary>
        internal PDFCosDictionary(Dictionary<PDFCosName, PDFCosObject> keyValueList)
		{
            items=keyValueList==null? new Dictionary<PDFCosName, PDFCosObject>():
                 keyValueList;

			isModified = false;

			nextLock= PDFCosObjectType.Dictionary;
		}

        
		/// <summary>
		/// True when this dictionary, or any nested dictionary or array reached through its values,
		/// has been modified. Setting it changes only this dictionary's own flag, not its children.
		/// </summary>
		internal bool EnableDockingPane
		{
			get
			{
				// Own flag is checked first so the nested walk runs only for unmodified
				// dictionaries.
				if(isModified)  
				{
					return isModified;
				}

				foreach(KeyValuePair<PDFCosName, PDFCosObject> item in items)
				{
					PDFCosDictionary cosDict = item.Value as PDFCosDictionary;
					// Values of type PDFCosDictionaryContainer are not walked here: they are
					// skipped when their Type is not Dictionary.
					if(cosDict != null && cosDict.Type == PDFCosObjectType.Dictionary)
					{
						if(cosDict.EnableDockingPane)
							return cosDict.EnableDockingPane;
					}
					else
					{
						PDFCosArray cosArray = item.Value as PDFCosArray;
						if(cosArray != null && cosArray.EnableDockingPane)
							return cosArray.EnableDockingPane;
					}
				}

				return false;
			}
			set 
			{
				isModified = value;
			}
		}

        /// <summary>
        /// Returns the live backing map, so callers that change it bypass the modified flag.
        /// </summary>
        internal Dictionary<PDFCosName, PDFCosObject> ListMemory
		{
			get
			{
				return items;
			}
		}

		/// <summary>
		/// Number of items in the dictionary.
		/// </summary>
		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		/// <summary>
		/// Provides a list of the keys in the dictonary.
		/// </summary>
		public string[] Keys
		{
			get
			{
				// Order follows the backing map's enumeration order, which Dictionary does not
				// promise to keep stable across removals.
				string[] keyArray=new string[Count];
				int nIndex=0;

				foreach(KeyValuePair<PDFCosName, PDFCosObject> keyValuePair in items)
				{
					keyArray[ nIndex ] = keyValuePair.Key.Value;
					nIndex++;
				}

				return keyArray;
			}
		}

		/// <summary>
		/// Gets or sets the value of an item with the specified key
		/// </summary>
		public PDFCosObject this [ PDFCosName key]
		{
			get
			{
				if(items.ContainsKey(key))
					return items[key];
				return null;
			}
			set
			{
				// Assigning null removes the key; removing an absent key leaves the modified flag
				// unchanged.
				if(value == null)
				{
					if(items.ContainsKey(key))
					{
						items.Remove(key);
						isModified = true;
					}
				}
				else
				{
					items[key]=value;
					isModified = true;
				}
			}
		}

		/// <summary> 
		/// Casts the given type into a string
		/// </summary>
		public override string ToString()
		{
			StringBuilder text= new StringBuilder( );
			text.Append( TreeNodeStack.SortEmulator(30626) );
			foreach( KeyValuePair<PDFCosName, PDFCosObject> keyValue in items )
			{
				PDFCosDictionaryContainer container =
                    keyValue.Value as PDFCosDictionaryContainer;
				// Referenced objects print by object number instead of content, which also keeps
				// reference cycles from recursing.
				if( container != null )
					text.AppendFormat( CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(565651), keyValue.Key, container.FreeEditor != 0 ? container.FreeEditor : container.ConnectDisk);
				else
					text.AppendFormat( CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(409279), keyValue.Key, keyValue.Value.ToString());
			}
			text.Append( TreeNodeStack.SortEmulator(565676) );
			return text.ToString();
		}

        /// <summary>
        /// Sets the modified flag on this dictionary and everything nested under it. A parseId
        /// equal to the last one seen ends the walk, so each pass needs a new id; a first pass with
        /// id 0 is skipped, since the field starts at 0.
        /// </summary>
        internal void PublishDomain(bool modified, int parseId)
        {
            if (lastParseID == parseId)
                return;


            isModified = modified;
            lastParseID = parseId;

            foreach (KeyValuePair<PDFCosName, PDFCosObject> item in items)
            {
                PDFCosDictionary pdfCosItem = item.Value as PDFCosDictionary;
                if (pdfCosItem != null)
                {
                    pdfCosItem.PublishDomain(modified, parseId);
                }
                else
                {
                    PDFCosArray pdfCosArrayItem = item.Value as PDFCosArray;
                    if (pdfCosArrayItem != null)
                        pdfCosArrayItem.PublishDomain(modified, parseId);
                }
            }
        }

        /// <summary>
        /// Method which writes the given cos object to the stream in it's string
        /// representation.
        /// </summary>
        /// <param name="saveContextObj">SaveContext object</param> 
        /// <param name="objectNumber">object Position</param> 
        internal override void SaveDirectory(MethodSite saveContextObj, long objectNumber)
        {
            DisconnectBitmap(saveContextObj, objectNumber);
        }

        /// <summary>
        /// Method which writes the given cos object to the stream in it's string
        /// representation.
        /// </summary>
        /// <param name="saveContextObj">SaveContext object</param> 
        /// <param name="objectNumber">object Position</param> 
        internal void DisconnectBitmap(MethodSite saveContextObj, long objectNumber)
        {
            // Delimiters are written around the entries, which ListConnection writes without them
            // so they can also be emitted inside other wrappers.
            ToolboxService.SortEmulator(saveContextObj.UncheckAspect, TreeNodeStack.SortEmulator(565681));

            ListConnection(saveContextObj, objectNumber);

            ToolboxService.SortEmulator(saveContextObj.UncheckAspect, TreeNodeStack.SortEmulator(565676));
        }

        internal void ListConnection(MethodSite saveContextObj, long objectNumber)
        {
            foreach (KeyValuePair<PDFCosName, PDFCosObject> item in items)
            {
                // Each key is followed by one space (0x20) before its value.
                ToolboxService.SortEmulator(saveContextObj.UncheckAspect, (ReferenceSettings.AddBuilder( item.Key.Value, true )));
                saveContextObj.UncheckAspect.WriteByte(0x20);

                ResourceManager resource = item.Value as ResourceManager;

                // Values of type ResourceManager are written as an indirect reference using their
                // object number, not inline.
                if (resource != null)
                {
                    ToolboxService.ToggleFunction(saveContextObj.UncheckAspect, resource.Number);
                    ToolboxService.SortEmulator(saveContextObj.UncheckAspect, TreeNodeStack.SortEmulator(85858));
                }
                else
                {
                    item.Value.SaveDirectory(saveContextObj, objectNumber);

                }
            }
        }

		/// <summary>
		/// Gets or sets the item with the specified key
		/// </summary>
		public PDFCosObject this [string key]
		{
			get
			{
				PDFCosName cosName = PDFNames.GetMatchingName(key);
				PDFCosObject cosObject = this[ cosName ];
				return cosObject;
			}
			set
			{
				// The key is validated only when it is being added; replacing or clearing an
				// existing key skips the check.
				if( this[ key ] == null )
				{
					CloseBuilder( key );
				}
				PDFCosName cosName = PDFNames.GetMatchingName(key);
                this[ cosName] = value;
			}
		}

		/// <summary>
		/// Throws for a null or empty key, and for a key not starting with the required prefix.
		/// </summary>
		private void CloseBuilder(string key)
		{
			if( key == null || key.Length == 0 )
			{
				throw new ArgumentNullException( TreeNodeStack.SortEmulator(565686) );
			}
            if (!key.StartsWith(TreeNodeStack.SortEmulator(177)))
            {
                throw new ArgumentException(TreeNodeStack.SortEmulator(565765));
            }
		}

        /// <summary>
        /// These typed reads return the default both when the key is absent and when its value has
        /// another type.
        /// </summary>
        internal byte[] RegisterView(string key, byte[] defaultValue )
        {
            PDFCosString cosString = this[key] as PDFCosString;
            if (cosString != null)
                return cosString.BinaryValue;
            return defaultValue;
        }

        internal PDFCosArray DeleteIcon(string key, PDFCosArray defaultValue )
        {
            PDFCosArray arr = this[key] as PDFCosArray;
            if (arr != null)
                return arr;
            return defaultValue;
        }

        internal PDFCosDictionaryContainer PublishEmulator(string key, PDFCosDictionaryContainer defaultValue)
        {
            PDFCosDictionaryContainer cosDictionary = this[key] as PDFCosDictionaryContainer;
            if (cosDictionary != null)
                return cosDictionary;
            return defaultValue;
        }

        internal double DeleteDomain(string key, double defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return cosNumber.Value;
            return defaultValue;
        }
        
        /// <summary>
        /// Returns the value of the given key as a number. If the key is not present
        /// in the dictionary, the given default value will be returned.
        /// </summary>
        public double GetKeyValueAsNumber(PDFCosName key, double defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return cosNumber.Value;
            return defaultValue;
        }

        /// <summary>
        /// The cast truncates toward zero, e.g. 2.9 gives 2 and -2.9 gives -2; values outside the
        /// int range do not throw in an unchecked context.
        /// </summary>
        internal int PrintSolution(string key, int defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return (int)cosNumber.Value;
            return defaultValue;
        }

        internal int PrintSolution(PDFCosName key, int defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber != null)
                return (int)cosNumber.Value;
            return defaultValue;
        }

        internal long ResolveServer(PDFCosName key, long defaultValue)
        {
            PDFCosNumber cosNumber = this[key] as PDFCosNumber;
            if (cosNumber == null)
                return defaultValue;
            return (long)cosNumber.Value;
        }

        /// <summary>
        /// Returns the value of the given key as a string. If the key is not present
        /// in the dictionary or if the key has a NULL value, the given default value
        /// will be returned.
        /// </summary>
        internal string UpdateDevice(string key, string defaultValue)
        {
            // Any object type is accepted and rendered with its ToString form, so a nested
            // dictionary returns its whole text.
            PDFCosObject cosNumber = this[key] ;
            if (cosNumber != null)
                return cosNumber.ToString();
            return defaultValue;
        }

        /// <summary>
        /// Returns the value of the given key as a string. If the key is not present
        /// in the dictionary or if the key has a NULL value, the given default value
        /// will be returned.
        /// </summary>
        public string GetKeyValueAsString(PDFCosName key, string defaultValue)
        {
            PDFCosObject cosObj = this[key];
            if (cosObj != null)
                return cosObj.ToString();
            return defaultValue;
        }

        internal bool RebuildPartition(string key, bool defaultValue)
        {
            PDFCosBoolean cosBool = this[key] as PDFCosBoolean;
            if (cosBool != null)
                return cosBool.Value;
            return defaultValue;
        }

        /// <summary>
        /// Returns the value of the given key as a boolean. If the key is not present
        /// in the dictionary, the given default value will be returned.
        /// </summary>
        public bool GetKeyValueAsBool(PDFCosName key, bool defaultValue)
        {
            PDFCosBoolean cosBool = this[key] as PDFCosBoolean;
            if (cosBool != null)
                return cosBool.Value;
            return defaultValue;
        }

        /// <summary>
        /// Unlike the string indexer, the key is validated even when it is absent. The flag is set
        /// again because removing a missing key does not set it.
        /// </summary>
        internal void ToggleCondition(string key)
        {
            CloseBuilder(key);

            PDFCosName name = PDFNames.GetMatchingName(key);
            this[name] = null;
            isModified = true;
        }

        /// <summary>
        /// The new container shares this dictionary's backing map rather than copying it.
        /// </summary>
        internal PDFCosDictionaryContainer UpdateSelection()
        {
            return new PDFCosDictionaryContainer(items);
        }

        internal PDFCosStream ProcessServer()
        {
            return new PDFCosStream(items);
        }

        #region PDFCosObject Member

        /// <summary>
        /// Determines the logical match (value match instead of reference
        /// match) of the two objects.
        /// </summary>
        /// <param name="objectToMatch">Object to match with</param>
        /// <returns>True if match, false otherwise</returns>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            PDFCosDictionary cosDictionary = objectToMatch as PDFCosDictionary;
            if (cosDictionary == null)
                return false;

            // Equal counts plus every key of the other matching here means the key sets are equal,
            // so no reverse pass is needed.
            if (cosDictionary.ListMemory.Count != items.Count)
                return false;

            foreach (KeyValuePair<PDFCosName, PDFCosObject> item in cosDictionary.items)
            {
                PDFCosObject cosName = this[item.Key];
                if (cosName == null)
                    return false;

                // Each value is compared as other value against this value, so the comparison
                // direction follows the other dictionary.
                if (!item.Value.IsLogicalMatch(cosName))
                    return false;
            }

            return true;
        }

        #endregion
    }
}
