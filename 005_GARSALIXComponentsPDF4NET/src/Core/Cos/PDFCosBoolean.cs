using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// This represents a boolean object in a PDF document.
	/// </summary>
	public class PDFCosBoolean : PDFCosObject
	{
        private bool boolValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosBoolean()
		{
            this.activeVersion = PDFCosObjectType.Bool;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">The value of the boolean</param>
		public PDFCosBoolean(bool value)
            : this()
		{
            this.boolValue = value;
		}

		/// <summary>
		/// These shared instances are mutable through Value. Setting Value on True changes it for
		/// every holder.
		/// </summary>
		private static PDFCosBoolean PDFCosBooleanTrue = new PDFCosBoolean(true);
		private static PDFCosBoolean PDFCosBooleanFalse = new PDFCosBoolean(false);

		/// <summary>
		/// Gets a value of true.
		/// </summary>
		public static PDFCosBoolean True
		{
			get
			{
                // This covers a static field that has been set to null; creating a fresh instance
                // keeps the getter from returning null.
                if (PDFCosBooleanTrue == null)
                {
                    PDFCosBooleanTrue = new PDFCosBoolean(true);
                }
				return PDFCosBooleanTrue;
			}
		}

		/// <summary>
		/// Gets a value of false.
		/// </summary>
		public static PDFCosBoolean False
		{
			get
			{
                if (PDFCosBooleanFalse == null)
                {
                    PDFCosBooleanFalse = new PDFCosBoolean(false);
                }
				return PDFCosBooleanFalse;
			}
		}

		/// <summary>
		/// Gets or sets value of the boolean.
		/// </summary>
		public bool Value
		{
			get
			{
                return this.boolValue;
			}
			set
			{
                this.boolValue = value;
			}
		}

        /// <summary>
        /// Gets Value as string as in stream
        /// </summary>
		public override string ToString()
		{
			return this.boolValue ? "true" : "false";
		}

		/// <summary>
		/// Serializes the current object into the output stream of the supplied options.
		/// </summary>
		internal override void InsertTreeNode(QueueOptions options, long fileOffset)
        {
            AspectType.CloneServer(options.ConnectQueue, this.boolValue ? "true" : "false");
        }
        
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosBoolean cosBoolean = objectToMatch as PDFCosBoolean;

			if (cosBoolean == null)
			{
				return false;
			}

			// Only the boolean values are compared; the instances themselves do not matter.
			return cosBoolean.Value == Value;
		}

        internal override PDFCosObject ViewContext()
		{
            return new PDFCosBoolean(this.boolValue);
        }
	}
}
