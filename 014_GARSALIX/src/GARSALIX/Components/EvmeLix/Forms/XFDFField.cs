namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a Field in an XFDF file. 
    /// </summary>
    public sealed class XFDFField
    {
        /// <summary>
        /// The field name as read; after consolidation it is the dotted full path.
        /// </summary>
        private string name;
        private string val;
        /// <summary>
        /// Child fields of a non-leaf node; it stays null for leaves.
        /// </summary>
        private XFDFFieldCollection parent;

        /// <summary>
        /// Only the parser creates fields; a non-leaf field keeps the empty value it was created
        /// with.
        /// </summary>
        internal XFDFField(string name, string val)
        {
            this.name = name;
            this.val = val;
        }

        /// <summary>
        /// Gets the name of the field. 
        /// </summary>
        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        /// <summary>
        /// Gets the value of the field. 
        /// </summary>
        public string Value
        {
            get { return val; }
            internal set { val = value; }
        }

        /// <summary>
        /// Returns the child fields, not the owning collection; null means the field is a leaf.
        /// </summary>
        internal XFDFFieldCollection GetFieldCollection()
        {
            return parent;
        }

        internal void SetFieldCollection(XFDFFieldCollection value)
        {
            parent = value;
        }
    }
}
