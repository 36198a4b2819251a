using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines an <see cref="PDFAttributeClassMap">PDF attribute class map</see> object.
    /// Attribute class maps associate attribute class names with
    /// <see cref="PDFStructureElementAttribute">structure element attributes</see>.
    /// </summary>
    public class PDFAttributeClassMap
    {
        private PDFCosDictionary activeManager;

        public PDFAttributeClassMap()
        {
            activeManager = new PDFCosDictionaryContainer();
        }

        internal PDFAttributeClassMap(PDFCosDictionary activeManager)
        {
            this.activeManager = activeManager;
        }

        /// <summary>
        /// Gets the base object dictionary.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                return activeManager;
            }
        }

        /// <summary>
        /// Creates an mapping from the specified name to the specified <see cref="PDFStructureElementAttribute">PDF structure element attribute</see>.
        /// If an attribute with the same name already exists it is replaced.
        /// </summary>
        /// <param name="name">Attribute class name</param>
        /// <param name="attribute">Attribute to which to map the specified attribute class name</param>
        public void CreateMapping(string name, PDFStructureElementAttribute attribute)
        {
            if (string.IsNullOrEmpty(name))
            {
                // An empty name is rejected like a null one, since it would become a bare "/" key.
                throw new ArgumentNullException("name");
            }
            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            // The name is trimmed and given a leading slash so "Bold", " Bold " and "/Bold" all
            // address the same key.
            name = name.Trim();

            if (!name.StartsWith("/"))
            {
                name = "/" + name;
            }

            name = DirectoryLoader.ResolveDisk(name, true);

            // Assigning by key replaces any earlier mapping for the same name rather than adding a
            // duplicate.
            activeManager[name] = attribute.CosDictionary;
        }

        /// <summary>
        /// Creates an mapping from the specified name to the specified <see cref="PDFStructureElementAttribute">PDF structure element attribute</see>.
        /// If an attribute with the same name already exists it is replaced.
        /// </summary>
        /// <param name="name">Attribute class name</param>
        /// <param name="attributes">Attributes to which to map the specified attribute class name</param>
        public void CreateMapping(string name, PDFStructureElementAttributeCollection attributes)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (attributes == null)
            {
                throw new ArgumentNullException("attribute");
            }

            name = name.Trim();

            if (!name.StartsWith("/"))
            {
                name = "/" + name;
            }

            name = DirectoryLoader.ResolveDisk(name, true);

            // A class may map to several attributes; the collection's stored object is used as the
            // value.
            activeManager[name] = attributes.CloneServer;
        }

        /// <summary>
        /// Removes the mapping for the specified name.
        /// </summary>
        /// <param name="name">Attribute class name to be removed</param>
        public void RemoveMapping(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // Normalised the same way as in CreateMapping so removal finds the key created there.
            name = name.Trim();

            if (!name.StartsWith("/"))
            {
                name = "/" + name;
            }

            name = DirectoryLoader.ResolveDisk(name, true);

            activeManager.LoadNetwork(name);
        }

        /// <summary>
        /// Gets all the map attribute class names.
        /// </summary>
        /// <returns>A string array containing the class names</returns>
        public string[] GetNames()
        {
            string[] keys = activeManager.Keys;

            for (int i = 0; i < keys.Length; i++)
            {
                // Dictionary keys carry a leading slash; it is stripped so returned names match
                // what callers passed in, e.g. "/Bold" becomes "Bold".
                keys[i] = keys[i].Substring(1);
            }

            return keys;
        }
    }
}
