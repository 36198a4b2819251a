using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary> Represents a raw PDF object.</summary>
    internal class ConditionSerializer : PDFCosObject
    {
        /// <summary> Raw value of the object.</summary>
        private string sigContents;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionSerializer"/> class.
        /// </summary>
        internal ConditionSerializer()
        {
            // The object reports the String type, but it writes its text exactly as stored, with
            // no escaping or delimiters added.
            queryEnabled = PDFCosObjectType.String;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionSerializer"/> class with the specified raw object.
        /// </summary>
        /// <param name="val">The value.</param>
        internal ConditionSerializer(string val)
            : this()
        {
            this.ExtractSolution = val;
        }

        /// <summary>Gets or sets raw value of the object.</summary>
        /// <value> Raw object that specified to use raw item value.</value>
        internal string ExtractSolution
        {
            get { return sigContents; }
            set
            {
                // A null or empty value is refused, so a raw object always writes at least one
                // character.
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentNullException(BookmarkSet.UnregisterPartition(562126));
                }
                sigContents = value;
            }
        }

        /// <summary> Returns current object</summary>
        /// <returns>Raw object value</returns>
        public override string ToString()
        {
            return sigContents;
        }

        /// <summary> Writes a cos object to the output stream.</summary>
        /// <param name="writer"><see cref="NodeEditor"/> object to save to.</param>
        /// <param name="n">Number of this object.</param>
        internal override void ResolvePane(NodeEditor writer, long n)
        {
            // The stored text is written exactly as is, so the caller must give text that is
            // already valid PDF syntax.
            StreamSet.UnregisterPartition(writer.OpenDialog, this.ToString());
        }

        ///<summary>Shows whether two object are logically equal.</summary>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            // Two raw objects are equal only when their text matches exactly, compared as ordinal
            // strings.
            ConditionSerializer raw = objectToMatch as ConditionSerializer;
            if (raw == null)
            {
                return false;
            }
            return raw.ExtractSolution == this.ExtractSolution;
        }
    }
}
