/*
 * Holds two ReferenceTable links with opposite rules. PublishPciture accepts only a non-null
 * PartitionInfo and stores it in the inherited keywordsToken. UnregisterPage accepts anything
 * except a PartitionInfo and stores it in _parent.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BuilderInfo : ActivitySite
    {
        private ReferenceTable _parent;

        public BuilderInfo(PartitionInfo parent, double index) : base(parent, index)
        {
        }

        public BuilderInfo(BuilderInfo original) : base(original)
        {
        }

        public override ReferenceTable PublishPciture
        {
            get { return keywordsToken; }
            set
            {
                // Null is rejected before the type test, so the cast check below only sees
                // non-null values.
                if(value == null)
                    throw new ArgumentNullException("value", "Parent must be null or point to another PdfObject");

                PartitionInfo p = value as PartitionInfo;
                if(p == null)
                    throw new ArgumentException("A conversion can not belong to hieracy which doesn't contains an entry reference.");

                keywordsToken = value;
            }
        }

        public ReferenceTable UnregisterPage
        {
            get { return _parent; }
            set
            {
                // Here null is allowed; only values that are PartitionInfo instances are rejected.
                if(value as PartitionInfo != null)
                    throw new ArgumentException("Indirect objects can not be container objects!");

                _parent = value;
            }
        }
    }
}
