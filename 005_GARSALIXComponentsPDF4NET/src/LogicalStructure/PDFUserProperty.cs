using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents a key-value pair used to record attributes in <see cref="PDFStructureElement"/>.
	/// </summary>
	public class PDFUserProperty
	{
		#region Members

		private PDFCosDictionary cosDictionary;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFUserProperty"/> class.
		/// </summary>
		public PDFUserProperty()
		{
			// N and V are filled with placeholder strings so a new property always carries a name
			// and a value.
			cosDictionary = new PDFCosDictionary();
			cosDictionary[PDFNames.N] = new PDFCosString("NoName");
			cosDictionary[PDFNames.V] = new PDFCosString("No Value");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFUserProperty"/> class based on existing <see cref="PDFCosObject"/> structures. 
		/// </summary>
		/// <param name="cosDictionary">The PDF dictionary containing the PDF user property.</param>
		internal PDFUserProperty(PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the cos object ('<see cref="PDFCosDictionary"/>) for user property.
		/// </summary>
		internal PDFCosDictionary CloneServer
		{
			get { return cosDictionary; }
		}

		/// <summary>
		/// Gets or sets the name of the property encapsulated by <see cref="PDFUserProperty"/> object.
		/// </summary>
		public string Name
		{
			get
			{
				return cosDictionary.GetKeyValueAsString(PDFNames.N, null);
			}
			set
			{
				// Empty names are rejected as well as null, both with ArgumentNullException.
				if (String.IsNullOrEmpty(value))
					throw new ArgumentNullException("Name cannot be null.");
				cosDictionary[PDFNames.N] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets the value encapsulated by <see cref="PDFUserProperty"/> object.
		/// </summary>
		public PDFCosObject Value
		{
			get
			{
				return cosDictionary[PDFNames.V];
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("Value cannot be null.");
				// Any cos object may be the value; only null is refused.
				cosDictionary[PDFNames.V] = value;
			}
		}

		/// <summary>
		/// Gets or sets the text representation of the property's value.
		/// </summary>
		public string FormattedValue
		{
			get
			{
				return cosDictionary.GetKeyValueAsString(PDFNames.F, null);
			}
			set
			{
				// Setting null removes the F entry, and the getter then returns null.
				cosDictionary[PDFNames.F] = (value != null ? new PDFCosString(value) : null);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property is "hidden"; meaning should not 
		/// be shown in a display user interface.
		/// </summary>
		public bool Hidden
		{
			get
			{
				return cosDictionary.GetKeyValueAsBool(PDFNames.H, false);
			}
			set
			{
				// H is always written, even when false.
				cosDictionary[PDFNames.H] = new PDFCosBoolean(value);
			}
		}
		#endregion
	}
}
