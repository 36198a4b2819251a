using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines a <see cref="PDFRoleMap">PDF role map</see> object.
    /// A role map is a dictionary that maps the names of structure types used in a document to their standard
    /// structure types.
    /// Role maps are used in tagged PDF documents to avoid using new or non-standard structures, instead
    /// allowing them to use any <see cref="PDFStructureType">names that they choose</see>.
    /// </summary>
    public class PDFRoleMap
    {
        private PDFCosDictionary activeManager;

        public PDFRoleMap()
        {
            activeManager = new PDFCosDictionaryContainer();
        }

        internal PDFRoleMap(PDFCosDictionary activeManager)
        {
            this.activeManager = activeManager;
        }

        internal PDFCosDictionary CloneServer
        {
            get
            {
                return activeManager;
            }
        }

        /// <summary>
        /// Gets or sets the standard structure type that the specified structure type name maps to.
        /// If structure type name has already been mapped it is overritten, if value is null,
        /// mapping is removed.
        /// </summary>
        public string? this[string structureType]
        {
            get
            {
                if (structureType == null)
                {
                    throw new ArgumentNullException("structureType cannot be null.");
                }
                // The lookup key gets a leading slash unless it has one, so "Para" is looked up as "/Para"; null is
                // returned when no mapping exists.
                string? name = activeManager.QuoteContext(structureType.StartsWith("/") ? structureType : "/" + structureType, null);
                if (name != null)
                {
                    // The leading slash is dropped from the stored value before returning it.
                    name = DirectoryLoader.ClearEditor(name.Substring(1));
                }
                return name;
            }
            set
            {
                if (structureType == null)
                {
                    throw new ArgumentNullException("structureType cannot be null.");
                }

                // A key given with or without a slash ends up the same, so "Para" and "/Para"
                // share one entry.
                if (!structureType.StartsWith("/"))
                {
                    structureType = "/" + structureType;
                }

                string prefix = "/";
                bool checkName = false;

                // A value already starting with "/" gets no extra prefix; other values get "/"
                // prepended.
                if (value != null && value.StartsWith("/"))
                {
                    prefix = "";
                    checkName = true;
                }

                if (value != null)
                {
                    activeManager[structureType] = new PDFCosName(prefix + DirectoryLoader.ResolveDisk(value, checkName));
                }
                else
                {
                    // Writing null clears the mapping for this structure type.
                    activeManager[structureType] = null;
                }
            }
        }

        /// <summary>
        /// Gets the mapped structure type names.
        /// </summary>
        public string[] Keys
        {
            get
            {
                string[] keys = activeManager.Keys;

                for (int i = 0; i < keys.Length; i++)
                {
                    // Keys are returned without their leading slash, e.g. "/Para" becomes "Para".
                    keys[i] = keys[i].Substring(1);
                }

                return keys;
            }
        }
    }
}
