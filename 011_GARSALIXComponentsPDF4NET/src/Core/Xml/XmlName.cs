using System;

namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    /// <summary>
    /// Represents XML fully qualified name.
    /// </summary>
    internal class XmlName
    {
        /// <summary>
        /// Fully qualified name.
        /// </summary>
        private string value;

        /// <summary>
        /// Creates new instance of XmlName object.
        /// </summary>
        /// <param name="value">XML fully qualified name.</param>
        internal XmlName(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets FQN i.e ns:localName
        /// </summary>
        internal string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // Null and empty names are both rejected.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(97140));
                }

                this.value = value;
            }
        }

        /// <summary>
        /// Gets XML element name prefix.
        /// </summary>
        internal string Prefix
        {
            get
            {
                string prefix = "";
                // The prefix is the text before the first separator, and it is empty when there is
                // no separator.
                int index = this.value.IndexOf(Win.TreeNodeStack.SortEmulator(409410));
                if (index != -1)
                {
                    prefix = this.value.Substring(0, index);
                }

                return prefix;
            }
        }

        /// <summary>
        /// Gets local name.
        /// </summary>
        internal string LocalName
        {
            get
            {
                string lname = this.value;
                int index = this.value.IndexOf(Win.TreeNodeStack.SortEmulator(409410));
                if (index != -1)
                {
                    // LocalName is the text after the first separator, or the whole name when
                    // there is none.
                    lname = this.value.Substring(index + 1);
                }

                return lname;
            }
        }

        /// <summary>
        /// Gets hash code.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Hashing and equality use only the string value, so two different instances with the
            // same text act as one key in a dictionary.
            return this.value.GetHashCode();
        }

        /// <summary>
        /// Compares this name with another XML name.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if both names have the same value.</returns>
        public override bool Equals(object obj)
        {
            bool eq = false;
            XmlName name = obj as XmlName;
            if (name != null)
            {
                eq = this.value.Equals(name.Value);
            }
            return eq;
        }

        /// <summary>
        /// Gets string presentation of XML fully qualified name.
        /// </summary>
        /// <returns>String presentation of XML fully qualified name.</returns>
        public override string ToString()
        {
            return this.value;
        }
    }
}
