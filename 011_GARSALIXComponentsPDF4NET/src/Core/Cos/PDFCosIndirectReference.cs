using System.Globalization;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents a PDF Indirect Reference.
	/// </summary>
	public class PDFCosIndirectReference : PDFCosObject
	{
		#region members

		private long objectNumber;
		private int generationNumber;

		#endregion

		#region PDFIndirectRef(public)

		/// <summary> Creates an instance of PDFIndirectRef type 
		/// whose object and generation numbers are initialized 
		/// with 0.</summary>
		public PDFCosIndirectReference()
		{
			nextLock = PDFCosObjectType.IndirectReference;
		}

		/// <summary> Creates an instance of PDFIndirectRef type 
		/// whose object and generation numbers are initialized 
		/// with the given values.</summary>
		public PDFCosIndirectReference(int objectNumber, int generationNumber)
			: this()
		{
			this.objectNumber = objectNumber;
			this.generationNumber = generationNumber;
		}

		#endregion

		#region public properties

		/// <summary>
		/// Get or set the object number of this indirect object
		/// </summary>
		public long ObjectNumber
		{
			get
			{
				return objectNumber;
			}
			set
			{
				objectNumber = value;
			}
		}

		/// <summary>
		/// Get or set the generation number of this indirect object
		/// </summary>
		public int GenerationNumber
		{
			get
			{
				return generationNumber;
			}
			set
			{
				generationNumber = value;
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
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} R", objectNumber, generationNumber);
		}

		/// <summary>
		/// Writes the reference in the form "objectNumber generationNumber R", for example 12 0 R.
		/// </summary>
		internal override void SaveDirectory(Win.MethodSite saveContext, long number)
		{
			ToolboxService.ToggleFunction(saveContext.UncheckAspect, new long[] { objectNumber, generationNumber });
			ToolboxService.SortEmulator(saveContext.UncheckAspect, "R");
		}

		/// <summary>
		/// Two references match only when both the object number and the generation number are
		/// equal.
		/// </summary>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			var x = objectToMatch as PDFCosIndirectReference;
			if (x == null)
			{
				return false;
			}
			if (x.ObjectNumber == this.ObjectNumber)
			{
				return x.GenerationNumber == this.GenerationNumber;
			}
			return false;
		}

		#endregion
	}
}
