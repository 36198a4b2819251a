/*
 * A string-typed COS object holding non-empty text. It is written by passing that text to
 * BuilderType.DisablePackage, and two instances match logically when their texts are equal.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerDesigner : PDFCosObject
    {
        private string text;

        internal ServerDesigner()
        {
            // The parameterless constructor leaves the text null, so ToString and writing see null
            // until PublishToolbar is set.
            valuesID = PDFCosObjectType.String;
        }

        internal ServerDesigner(string text)
			: this()
		{
			PublishToolbar = text;
		}

        internal string PublishToolbar
        {
            get
            {
                return text;
            }
            set
            {
                // Both null and "" are rejected with ArgumentNullException, so the text
                // constructor also throws for an empty string.
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentNullException("PublishToolbar");
                }
                text = value;
            }
        }

        public override string ToString()
        {
            return text;
        }

        internal override void SelectActivity(ResourceInfo resources, long position)
        {
            BuilderType.DisablePackage(resources.ConnectForm, ToString());
        }

        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            ServerDesigner other = objectToMatch as ServerDesigner;
            if (other == null)
            {
                return false;
            }
            // C# string == compares ordinally, so the match is case-sensitive and exact.
            return other.PublishToolbar == PublishToolbar;
        }
    }
}
