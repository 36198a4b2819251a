/*
 * Wraps a collection sort dictionary and converts its A and S entries to and from .NET arrays.
 * Each getter accepts either an array or a single value (one boolean for A, one name for S) and
 * returns null when the entry is absent, while both setters write arrays. Field names are stored
 * as names prefixed with "@" after PDFNameCoder encoding, and the SortFields getter reverses both
 * steps.
 */
namespace GARSALIX.Components.PDF4NET.Portfolios
{
	using System;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
	/// Specifies the portfolio sorting information.
	/// The portfolio sorting can be applied on any number of portfolio attribute fields, in ascending or descending order.
	/// </summary>
	public class PDFPortfolioSortInformation
	{
		#region private fields
		private PDFCosDictionary cosDictionary; 
		#endregion

		#region constructors
		/// <summary>
		/// Creates a new sort info object.
		/// </summary>
		public PDFPortfolioSortInformation()
		{
			cosDictionary = new PDFCosDictionary();
			cosDictionary[PDFNames.Type] = PDFNames.CollectionSort;
		}

		/// <summary>
		/// Wraps an existing sort dictionary as it is; no Type entry is added.
		/// </summary>
		internal PDFPortfolioSortInformation(PDFCosDictionary collection)
		{
			this.cosDictionary = collection;
		}

		#endregion

		#region PDFPorfolioSortInfo implementation
		
		internal PDFCosDictionary CosObject
		{
			get { return cosDictionary; }
		}

		/// <summary>
		/// Specifies whether the specified portfolio attribute fields are in ascending or descending order.
		/// </summary>
		public bool[] Ascending
		{
			get
			{
				bool[] boolArray = null;

				// A may hold one boolean instead of an array; it is wrapped in a one-element array
				// so the loop below handles both forms.
				PDFCosArray asc = cosDictionary[PDFNames.A] as PDFCosArray;
				if (asc == null)
				{
					PDFCosBoolean ascOrder = (cosDictionary[PDFNames.A] as PDFCosBoolean);
					if (ascOrder != null)
					{
						asc = new PDFCosArray();
						asc.Add(ascOrder);
					}
				}
				if (asc != null)
				{
					boolArray = new bool[asc.Length];
					for (int i = 0; i < boolArray.Length; i++)
					{
						PDFCosBoolean boolean = asc[i] as PDFCosBoolean;
						if (boolean != null)
						{
							boolArray[i] = boolean.Value;
						}
						else
						{
							// Elements that are not booleans read as ascending.
							boolArray[i] = true;
						}
					}
				}
				return boolArray;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					// A null or empty array clears A rather than writing an empty array.
					cosDictionary[PDFNames.A] = null;
				}
				else
				{
					PDFCosArray boolArray = new PDFCosArray();
					for (int i = 0; i < value.Length; i++)
					{
						boolArray.Add(new PDFCosBoolean(value[i]));
					}
					cosDictionary[PDFNames.A] = boolArray;
				}
			}
		}

		/// <summary>
		/// Specifies the portfolio attribute fields that used for sorting.
		/// </summary>
		public string[] SortFields
		{
			get
			{
				string[] strArray = null;

				PDFCosArray fields = cosDictionary[PDFNames.S] as PDFCosArray;
				if (fields == null)
				{
					PDFCosName  sField = cosDictionary[PDFNames.S] as PDFCosName;
					if (sField != null)
					{
						fields = new PDFCosArray();
						fields.Add(sField);
					}
				}
				if (fields != null)
				{
					strArray = new string[fields.Length];
					for (int i = 0; i < strArray.Length; i++)
					{
						string str = fields.GetElementAsString(i);
						// Strip the "@" that the setter adds before decoding; for example, a
						// stored "@Name" passes "Name" to the decoder.
						if (str.StartsWith("@"))
						{
							str = str.Substring(1);
						}
						str = PDFNameCoder.Decode(str);
						strArray[i] = str;
					}
				}
				return strArray;
			}

			set
			{
				// Unlike Ascending, a null or empty list is rejected instead of clearing S.
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException("SortFields", "SortFields cannot be empty!");
				}
				PDFCosArray encodedArray = new PDFCosArray();
				for (int i = 0; i < value.Length; i++)
				{
					string encodedValue = "@" + PDFNameCoder.Encode(value[i]);
					encodedArray.Add(new PDFCosName(encodedValue));
				}
				cosDictionary[PDFNames.S] = encodedArray;
			}
		}
		#endregion
		
	}
}
