using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents a PDF Name.
	/// </summary>
	public class PDFCosName : PDFCosObject
	{
		#region members

		/// <summary>
		/// Get or set the name value
		/// </summary>
		protected string value;

		#endregion

		#region PDFName(public)

		/// <summary> Cosonstructs an instance of PDFName type with an empty value.</summary>
		public PDFCosName()
		{
			nextLock = PDFCosObjectType.Name;
		}

		/// <summary> Cosonstructs an instance of PDFName type with the specified value.</summary>
		public PDFCosName(string value)
			: this()
		{
			Value = value;
		}


		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets value of the name
		/// </summary>
		/// <exception cref="System.ArgumentException">If the passed value is null or does not start with magic char '/' or is empty string</exception>
		public String Value
		{
			get
			{
				return value;
			}
			// A name must be non-empty and must carry its leading '/'. A null or empty value
			// throws ArgumentNullException, and a value without '/' throws ArgumentException.
			set
			{
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException("Value");
				}

				if (!value.StartsWith("/"))
				{
					throw new ArgumentException("Checking PDF Name object should start with magic char '/'");
				}

				this.value = value;

				ReplaceLine();
			}
		}

		#endregion

		#region overrides

		/// <summary>
		/// Return the string representation of this object
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public override string ToString()
		{
			return value;
		}

		internal override void SaveDirectory(Win.MethodSite saveContext, long objectNumber)
		{
			// The stored value goes through ReferenceSettings.AddBuilder before it is written,
			// while TreeNodeContext writes its value raw.
			ToolboxService.SortEmulator(saveContext.UncheckAspect, ReferenceSettings.AddBuilder(this.value, true));
		}

		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			var x = objectToMatch as PDFCosName;
			if (x == null)
			{
				return false;
			}
			return x.Value == this.Value;
		}

		internal override PDFCosObject TestBookmark()
		{
			return new PDFCosName(value);
		}

		/// <summary>
		/// Equality and hashing use the stored string, so names with the same value act as one key
		/// in dictionaries that use PDFCosName as the key type.
		/// </summary>
		public override bool Equals(object obj)
		{
			var o = obj as PDFCosName;
			if (o == null)
			{
				return false;
			}
			return this.value.CompareTo(o.Value) == 0;
		}

		public override int GetHashCode()
		{
			return this.value.GetHashCode();
		}

		#endregion
	}
}
