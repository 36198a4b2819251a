using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents a PDF Null type.
	/// </summary>
	public class PDFCosNull : PDFCosObject
	{
		#region members

		private static PDFCosNull instance = null;

		#endregion

		#region PDFNull(public)

		/// <summary>
		/// Construct a null object
		/// </summary>
		public PDFCosNull()
		{
			nextLock = PDFCosObjectType.Null;
		}

		#endregion

		#region PDFNull(internal)

		/// <summary>
		/// Lazily created shared null. The check-then-create is not locked, so concurrent first
		/// calls may create more than one instance.
		/// </summary>
		internal static PDFCosNull SortVector
		{
			get
			{
				if (instance == null)
				{
					instance = new PDFCosNull();
				}
				return instance;
			}
		}

		#endregion

		#region overrides

		/// <summary>
		/// Returns the string representation of this object
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public override string ToString()
		{
			return "null";
		}

		internal override void SaveDirectory(Win.MethodSite saveContext, long objectNumber)
		{
			ToolboxService.SortEmulator(saveContext.UncheckAspect, "null");
		}

		/// <summary>
		/// Any PDFCosNull matches any other, whichever instance it is.
		/// </summary>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			return objectToMatch is PDFCosNull;
		}

		#endregion
	}
}
