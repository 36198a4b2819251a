/*
 * Holds one non-empty string as a COS object, writes it out as is through
 * ProcessToken.CloneToolbox, and counts two instances as matching when their strings are equal.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    class MethodAttribute : GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject
    {
        string value;

        /// <summary>
        /// Leaves value null, so ToString returns null until ClearReference is set.
        /// </summary>
        internal MethodAttribute()
		{
		}

		internal MethodAttribute(string stringValue)
		{
			ClearReference = stringValue;
		}

        internal string ClearReference
        {
            get { return this.value; }
            set
            {
                // Empty strings are rejected too, with the same ArgumentNullException as null.
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentNullException(ConditionType.CloneToolbox(266584));
                }
                this.value = value;
            }
        }

		public override string ToString()
		{
			return value;
		}

        //<inheritdoc />
        internal override void ClonePciture(ConditionSettings context, long length)
		{
			// The length argument is ignored; only the stored string is written.
			ProcessToken.CloneToolbox(context.FreePackage, ToString());
		}

		//<inheritdoc />
        protected internal override bool IsLogicalMatch(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject objectToMatch)
		{
            // Anything other than a MethodAttribute never matches; otherwise ordinal string
            // equality decides.
            MethodAttribute hex = objectToMatch as MethodAttribute;
			if (hex == null)
			{
				return false;
			}
			return hex.ClearReference == ClearReference;
		}
    }
}
