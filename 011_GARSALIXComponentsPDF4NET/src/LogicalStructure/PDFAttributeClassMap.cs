using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// A mapping from names of attribute classes to attribute objects 
    /// or arrays of attribute objects.
    /// </summary>
    public class PDFAttributeClassMap
    {
        private PDFCosDictionary dictionary = null;

        /// <summary>
        /// Creates a new attribute class map.
        /// </summary>
        public PDFAttributeClassMap()
            : base()
        {
            dictionary = new PDFCosDictionaryContainer();
        }

        internal PDFAttributeClassMap(PDFCosDictionary dictionary)
            : base()
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Gets the 
        /// <see cref="PDFCosDictionary">dictionary</see> that represents 
        /// this class.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                return dictionary;
            }
        }
        /// <summary>
        /// Creates mapping between name and attribute.
        /// </summary>
        /// <param name="name">Name of attribute class.</param>
        /// <param name="attribute">Attribute that belongs to this class.</param>
        public void CreateMapping(string name, PDFStructureElementAttribute attribute)
        {
            // A name that is only whitespace passes this check and becomes the key "/" after
            // trimming.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            if (attribute == null)
                throw new ArgumentNullException("attribute");

            name = name.Trim();
            // Names are stored with a leading '/'; "Table" and "/Table" both map to the key
            // "/Table". GetNames strips that character again.
            if (!name.StartsWith("/"))
                name = "/" + name;

            // Called with its second argument true, as in the other mapping methods, so all three
            // agree on how a given name is turned into a key.
            name = PDFName.GetName(name, true);

            // The attribute's own dictionary is stored, so later edits to the attribute show up in
            // this map; an existing mapping under the same name is replaced.
            dictionary[name] = attribute.CosDictionary;
        }


        /// <summary>
        /// Creates mapping between name and array of attributes.
        /// </summary>
        /// <param name="name">Name of attribute class.</param>
        /// <param name="attributes">Array of attributes that belong to this 
        /// class as a single atribute object.</param>
        public void CreateMapping(string name, PDFStructureElementAttributeCollection attributes)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            if (attributes == null)
                throw new ArgumentNullException("attribute");

            name = name.Trim();
            if (!name.StartsWith("/"))
                name = "/" + name;

            name = PDFName.GetName(name, true);


            // An array mapping replaces any single attribute stored under the same name, and the
            // reverse also holds.
            dictionary[name] = attributes.CosArray;
        }


        /// <summary>
        /// Removes mapping between name and attribute for the given class name.
        /// </summary>
        /// <param name="name">Name of attribute class.</param>
        public void RemoveMapping(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            name = name.Trim();
            if (!name.StartsWith("/"))
                name = "/" + name;

            // The name must go through the same steps as in CreateMapping, or the key will not
            // match and nothing is removed.
            name = PDFName.GetName(name, true);

            dictionary.RemoveKey(name);
        }

        /// <summary>
        /// Gets the names of classes in this class map.
        /// </summary>
        /// <returns>Array of class names.</returns>
        public string[] GetNames()
        {
            string[] names = dictionary.Keys;

            for (int i = 0; i < names.Length; i++)
            {
                // Each key starts with '/', so a key "/Table" comes back as "Table". The array
                // returned by Keys is overwritten in place.
                names[i] = names[i].Substring(1);//remove '/' that prepended automatically by COS container
            }
            return names;
        }
    }
}
