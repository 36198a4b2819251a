namespace GARSALIX.Components.PDF4NET.Portfolios
{
	using System;
	using System.Text;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
	/// Specifies the information about attribute fields of portfolio items.
	/// </summary>
	public class PDFPortfolioAttributeDefinition
	{
		#region private fields
		/// <summary>
		/// Backing dictionary; every property reads and writes it directly, so changes show in
		/// whatever owns it.
		/// </summary>
		private PDFCosDictionary _object;
		#endregion

		#region constructors
		/// <summary>
		/// Creates a new attribute info object of collection field type
		/// </summary>
		public PDFPortfolioAttributeDefinition()
		{
			_object = new PDFCosDictionary();
			// New definitions start with only a Type entry; Subtype, N and the rest are added
			// through the setters.
			_object[PDFNames.Type] = PDFNames.CollectionField;
		}

		internal PDFPortfolioAttributeDefinition(PDFCosDictionary cosdic)
		{
			_object = cosdic;
		}

		#endregion

		#region private data members
		/// <summary>
		/// Position in this array is the enum value, so its order must match
		/// PDFPortfolioAttributeDefinitionType's numbering.
		/// </summary>
		private static string[] definitionTypes = { "S", "D", "N", "F", "Desc", "ModDate", "CreationDate", "Size" };

		#endregion

		#region public properties
		internal PDFCosDictionary CosObject
		{
			get { return _object; }
		}

		/// <summary>
		/// Specifies the data type of the underlying portfolio attribute.
		/// </summary>
		public PDFPortfolioAttributeDefinitionType Type
		{
			get
			{
				PDFPortfolioAttributeDefinitionType t = PDFPortfolioAttributeDefinitionType.NoType;
				string type = _object.GetString(PDFNames.Subtype, null);
				if (type != null)
				{
					// An unknown subtype gives IndexOf -1, so the cast yields whatever enum member
					// has value -1.
					t = (PDFPortfolioAttributeDefinitionType)Array.IndexOf(definitionTypes, type);
				}
				return t;
			}
			set
			{
				// Only negatives are rejected here; an index past the array end throws
				// IndexOutOfRangeException on the next lookup.
				int index = (int)value;
				if (index < 0)
					throw new ArgumentOutOfRangeException("Type", "Invalid Type");

				string name = definitionTypes[index];

				_object[PDFNames.Subtype] = PDFNames.GetMatchingName(name);
			}
		}

		/// <summary>
		/// Specifies the Portfolio item attribute name
		/// </summary>
		public string Name
		{
			get { return _object.GetString(PDFNames.N, null); }
			set
			{
				// Empty counts as missing, so both null and "" raise ArgumentNullException.
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException("Name", "Name cannot be empty!");
				}
				_object[PDFNames.N] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Specifies the ordinal position of the underlying portfolio field leaders table.
		/// </summary>
		public int Order
		{
			// A missing O entry reads as 0.
			get { return _object.GetInt(PDFNames.O, 0); }
			set { _object[PDFNames.O] = new PDFCosNumber(value); }
		}

		/// <summary>
		/// Specifies the visibility of the underlying portfolio attribute.
		/// </summary>
		public bool Visible
		{
			// A missing entry reads as true.
			get { return _object.GetBoolean(PDFNames.V, true); }
			set { _object[PDFNames.V] = new PDFCosBoolean(value); }
		}

		/// <summary>
		/// Specifies whether the underlying portfolio attribute value is editable.
		/// </summary>
		public bool Editable
		{
			get { return _object.GetBoolean(PDFNames.E, false); }
			set { _object[PDFNames.E] = new PDFCosBoolean(value); }
		}

		#endregion

	}
}
