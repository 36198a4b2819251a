using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a Portfolio attribute definition.
    /// </summary>
    public class PDFPortfolioAttributeDefinition
    {
        private PDFCosDictionary cosDictionary;

        /// <summary>
        /// The position in this array is the numeric value of PDFPortfolioAttributeDefinitionType.
        /// For example, "/N" is at index 2. Reorder both together or Type will read and write the
        /// wrong subtype.
        /// </summary>
        private static string[] attributeNames = new string[] {"/S", "/D", "/N", "/F", "/Desc", "/ModDate", "/CreationDate", "/Size"};

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PDFPortfolioAttributeDefinition"/>.
        /// </summary>
        public PDFPortfolioAttributeDefinition()
        {
            this.cosDictionary = new PDFCosDictionary();
            this.cosDictionary[PDFNames.Type] = PDFNames.CollectionField;
        }


        internal PDFPortfolioAttributeDefinition(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }


        #endregion Constructors

        #region Properties

        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
        }

        /// <summary>
        /// Gets the type of the attribute.
        /// </summary>
        public PDFPortfolioAttributeDefinitionType Type
        {
            get 
            { 
                PDFPortfolioAttributeDefinitionType fieldType = PDFPortfolioAttributeDefinitionType.NoType;
                // A missing /Subtype gives NoType. A name not in the list gives IndexOf's -1, cast
                // to the enum.
                string name = this.cosDictionary.GetString("/Subtype", null);
                if (name != null)
                    fieldType = (PDFPortfolioAttributeDefinitionType)Array.IndexOf<string>(attributeNames, name);
                
                return fieldType;
            }
            set 
            {
                // Only negative values are rejected here. A value past the last name throws from
                // the array index below.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Type", "Field type cannot be NoType or Unknown.");

                string name = attributeNames[(int)value];
                this.cosDictionary[PDFNames.Subtype] = PDFNames.GetMatchingName(name);
            }
        }

        /// <summary>
        /// Gets or sets a text string to be used in the user interface as the name for the field associated with this attribute.
        /// </summary>
        public string Name
        {
            get { return this.cosDictionary.GetString("/N", null); }
            set 
            {
                // An empty name is also reported as ArgumentNullException.
                if (value == null || value.Length == 0)
                    throw new ArgumentNullException("Name", "Name cannot be null or empty.");

                this.cosDictionary[PDFNames.N] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets an integer specifying the default sort order for this attribute.
        /// </summary>
        public int Order
        {
            // An absent /O reads as 0.
            get { return this.cosDictionary.GetInt("/O", 0); }
            set { this.cosDictionary[PDFNames.O] = new PDFCosNumber(value); }
        }

        /// <summary>
        /// Gets or sets a value specifying whether the field associated with the attribute is visible in the user interface.
        /// </summary>
        public bool Visible
        {
            // An absent /V reads as visible.
            get { return this.cosDictionary.GetBoolean("/V", true); }
            set { this.cosDictionary[PDFNames.V] = new PDFCosBoolean(value); }
        }

        /// <summary>
        /// Gets or sets a value specifying whether the field associated with the attribute can be modified.
        /// </summary>
        public bool Editable
        {
            // An absent /E reads as not editable.
            get { return this.cosDictionary.GetBoolean("/E", false); }
            set { this.cosDictionary[PDFNames.E] = new PDFCosBoolean(value); }
        }

        #endregion Properties
    }
}
