namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
    /// This class represents the define marked-content operator
    /// </summary>
    public class PDFDefineMarkedContentOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Optional. When it is null, only the operator code is written.
        /// </summary>
        private PDFCosName m_Tag;
        /// <summary>
        /// Constructs an instance of the define marked-content operator
        /// </summary>
        public PDFDefineMarkedContentOperator()
            : base(PDFContentStreamOperatorType.DefineMarkedContent)
        {
        }

        /// <summary>
        /// Constructs an instance of the define marked-content operator
        /// </summary>
        /// <param name="tag"></param>
        public PDFDefineMarkedContentOperator(PDFCosName tag)
            : base(PDFContentStreamOperatorType.DefineMarkedContent)
        {
            // Not checked for null, unlike the Tag setter.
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
            // 1- write the tag
            if (m_Tag != null)
            {
                // Writes the tag's raw Value, while the begin-with-properties operator writes its
                // tag through SaveDirectory.
                ToolboxService.SortEmulator(outStream, m_Tag.Value);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }

            // issue the base operator...
            base.Save(outStream);
        }
    }
}
