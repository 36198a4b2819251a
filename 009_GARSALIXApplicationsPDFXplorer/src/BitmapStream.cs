namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Extra attributes; user keys are prefixed and encoded before storage so they cannot collide
    /// with reserved entries.
    /// </summary>
    public class BitmapStream
    {
        /// <summary>
        /// Dictionary of properties for this object.
        /// </summary>
        private AddinStack properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapStream"/> class.
        /// </summary>
        public BitmapStream()
        {
            this.properties = new AddinStack();
            this.properties[ConfigDictionary.childTimer] = ConfigDictionary.childAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapStream"/> class using the specified property table.
        /// </summary>
        /// <param name="properties">
        /// The Properties Table.
        /// </param>
        internal BitmapStream(AddinStack properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// Gets Dictionary of properties for this object.
        /// </summary>
        internal AddinStack ShowBuilder
        {
            get { return this.properties; }
        }

        /// <summary>
        /// Gets or sets the value of a given property.
        /// </summary>
        /// <param name="key">
        /// Key (or name) of the property.
        /// </param>
        /// <value>
        /// Property value.
        /// </value>
        [System.Runtime.CompilerServices.IndexerName("DisposeTreeNode")]
        public IconSet this[string key]
        {
            get
            {
                // Null and empty keys are both reported as ArgumentNullException.
                if (string.IsNullOrEmpty(key))
                {
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(24760), TextFileSerializer.ShowBuilder(24785));
                }

                key = TextFileSerializer.ShowBuilder(1671) + DomainStream.AllocateQueue(key);
                return this.properties[key];
            }

            set
            {
                if (string.IsNullOrEmpty(key))
                {
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(24760), TextFileSerializer.ShowBuilder(24785));
                }

                // A reserved key is refused before encoding.
                if (key == TextFileSerializer.ShowBuilder(2188))
                {
                    throw new System.ArgumentException(TextFileSerializer.ShowBuilder(24760), TextFileSerializer.ShowBuilder(24862));
                }

                key = TextFileSerializer.ShowBuilder(1671) + DomainStream.AllocateQueue(key);

                // Assigning null removes the entry.
                if (value != null)
                {
                    this.properties[key] = value;
                }
                else
                {
                    this.properties.LoadView(key);
                }
            }
        }

        /// <summary>
        /// Gets the keys of all properties present in the item.
        /// </summary>
        public string[] UncheckView
        {
            get
            {
                System.Collections.Generic.List<string> nextAttributes = new System.Collections.Generic.List<string>();
                string[] keys = this.properties.ReplaceAssembly;
                for (int i = AspectSettings.DisposeTreeNode(13072); i < keys.Length; i += AspectSettings.DisposeTreeNode(13080))
                {
                    // Skips the reserved entry, then removes the prefix and decodes to give back
                    // the user key.
                    if (keys[i] != TextFileSerializer.ShowBuilder(24992))
                    {
                        string k = DomainStream.GenerateOutline(keys[i].Substring(AspectSettings.DisposeTreeNode(13076)));
                        nextAttributes.Add(k);
                    }
                }

                return nextAttributes.ToArray();
            }
        }
    }
}
