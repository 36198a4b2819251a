using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    /// <summary>
    /// Cache for XML names
    /// </summary>
    internal class XmlNameCache
    {
        /// <summary>
        /// Internal cache store.
        /// </summary>
        private Dictionary<string, XmlName> cache;

        /// <summary>
        /// Creates an empty name cache.
        /// </summary>
        internal XmlNameCache()
        {
            this.cache = new Dictionary<string, XmlName>();
        }

        /// <summary>
        /// Gets XmlName instance by FQN.
        /// </summary>
        /// <param name="name">The fully qualified name.</param>
        /// <returns>The cached name instance.</returns>
        internal XmlName GetName(string name)
        {
            // The same instance is returned for repeated names, so nodes loaded together share
            // XmlName objects.
            XmlName value = null;
            if (this.cache.ContainsKey(name))
            {
                value = this.cache[name];
            }
            else
            {
                value = new XmlName(name);
                this.cache[name] = value;
            }

            return value;
        }

        /// <summary>
        /// Removes all cached names.
        /// </summary>
        internal void Clear()
        {
            this.cache.Clear();
        }
    }
}
