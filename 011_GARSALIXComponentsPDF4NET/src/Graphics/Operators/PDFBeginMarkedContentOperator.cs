namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
    /// This class represents the BMC (begin marked-content operator)
    /// </summary>
    public class PDFBeginMarkedContentOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Optional. When it is null, Save writes only the operator code.
        /// </summary>
        private PDFCosName m_Tag;

        /// <summary>
        /// Constructs an instance of the BMC operator
        /// </summary>
        public PDFBeginMarkedContentOperator()
            : base(PDFContentStreamOperatorType.BeginMarkedContent)
        {
        }
        /// <summary>
        /// Constructs an instance of the BMC operator
        /// </summary>
        /// <param name="tag">tag</param>
        public PDFBeginMarkedContentOperator(PDFCosName tag)
            : base(PDFContentStreamOperatorType.BeginMarkedContent)
        {
            // Not checked for null here, although the Tag setter rejects null.
            m_Tag = tag;
        }

        /// <summary>
        /// Gets or sets the tag that identifies the group of objects as a content group
        /// </summary>
        public PDFCosName Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                // Null is rejected here; only the constructors can leave the tag unset.
                if (value == null)
                {
                    throw new ArgumentNullException(SR.GetString(SR.Key13));
                }
                m_Tag = value;
            }
        }

        /// <summary>
        /// Overrides the save method
        /// </summary>
        /// <param name="outStream"></param>
        internal override void Save(Stream outStream)
        {
            // 1- write the tag if any
            if (m_Tag != null)
            {
                // The tag's Value is passed to ToolboxService.SortEmulator as it stands. The space
                // (byte 32) keeps it apart from the operator code.
                ToolboxService.SortEmulator(outStream, m_Tag.Value);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }

            // issue the base operator...
            base.Save(outStream);
        }
    }
}
