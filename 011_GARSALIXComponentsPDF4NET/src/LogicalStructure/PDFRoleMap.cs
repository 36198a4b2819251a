using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// A mapping from structure types to one of the standard structure 
    /// types or to another structure type. The structure type of a structure
    /// element can be any name, such as Equation, JavaScript, or Phonetic.
    /// </summary>
	public class PDFRoleMap
	{
        private PDFCosDictionary dictionary = null;
    
		/// <summary>
		/// Creates a new role map.
		/// </summary>
		public PDFRoleMap() : base()
		{
            dictionary = new PDFCosDictionaryContainer();
		}

        internal PDFRoleMap(PDFCosDictionary dictionary)
            : base()
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return dictionary;
            }
        }

        /// <summary>
        /// Gets or sets structure type.
        /// </summary>
        public string this[string structureType]
        {
            get
            {
                if (structureType == null)
                    throw new ArgumentNullException("structureType");

                // The key is built as "/" + structureType with no trim and no name encoding,
                // unlike the setter, so a type that needs encoding may not be found.
                string associatedType = dictionary.GetKeyValueAsName("/" + structureType, null);

                if (associatedType != null)
                    associatedType = PDFName.DecodeName(associatedType.Substring(1));//get name without leading '/' symbol
                
                return associatedType;
            }
            set
            {
                if (structureType == null)
                    throw new ArgumentNullException("structureType");
                //if not start with '/' set it 
                if (!structureType.StartsWith("/"))
                {
                    structureType = "/" + structureType;
                }
                string nameStart = "/";
                bool skipCreate = false;

                // A value that already starts with '/' is passed on whole and given no extra '/'.
                // Other values get '/' added in front of the result of GetName.
                if (value != null && value.StartsWith("/"))
                {
                    nameStart = "";//do not create standard name
                    skipCreate = true;//create name it will be done in top level
                }

                if (value != null)
                    dictionary[structureType] = new PDFCosName(nameStart + PDFName.GetName(value, skipCreate));
                else
                    dictionary[structureType] = null;                
            }
        }


        /// <summary>
        /// Gets the structure type names.
        /// </summary>
        public string[] Keys
        {
            get
            {
                string[] names = dictionary.Keys;

                for (int i = 0; i < names.Length; i++)
                {
                    // Strips the leading '/' from each key, so "/Equation" becomes "Equation".
                    names[i] = names[i].Substring(1);//remove '/' that is prepended automatically by COS container
                }
                return names;
            }
        }
	}
}
