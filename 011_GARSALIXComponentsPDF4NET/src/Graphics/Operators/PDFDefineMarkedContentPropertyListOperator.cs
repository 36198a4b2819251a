namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;

    /// <summary>
    /// This class represents the define marked-content with properties Operator
    /// </summary>
    public class PDFDefineMarkedContentPropertyListOperator : PDFContentStreamOperator
    {
        private PDFCosName m_Tag;
        /// <summary>
        /// The setter accepts only a name or a dictionary. The constructor stores whatever it is
        /// given.
        /// </summary>
        private PDFCosObject m_Properties;
        /// <summary>
        /// Constructs an instance of a define marked-content with properties Operator
        /// </summary>
        public PDFDefineMarkedContentPropertyListOperator()
            : base(PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
        {
        }

        /// <summary>
        /// Constructs an instance of a define marked-content with properties Operator
        /// </summary>
        /// <param name="tag">The tag that identifies the group of objects as a content group</param>
        /// <param name="properties">The cos name or cos dictionary that holds properties values...</param>
        public PDFDefineMarkedContentPropertyListOperator(PDFCosName tag, PDFCosObject properties)
            : base(PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
        {
            m_Tag = tag;
            // No Name/Dictionary check here, so an unchecked COS type can reach SaveDirectory in
            // Save.
            m_Properties = properties;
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
        /// Gets or sets the cos object that must hold either a cos name
        /// or a cos dictionary
        /// </summary>
        public PDFCosObject Properties
        {
            get
            {
                return m_Properties;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(SR.GetString(SR.Key15));
                }
                // Null is reported as ArgumentNullException, and a wrong COS type as
                // ArgumentOutOfRangeException.
                if ((value.Type != PDFCosObjectType.Name) && (value.Type != PDFCosObjectType.Dictionary))
                {
                    throw new ArgumentOutOfRangeException(SR.GetString(SR.Key15), SR.GetString(SR.Key116, SR.Key15));
                }
                m_Properties = value;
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
                // The tag goes out through its Value, then a space (byte 32). The properties
                // follow in the same way, then the operator code.
                ToolboxService.SortEmulator(outStream, m_Tag.Value);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }

            // 2- write the properties
            if (m_Properties != null)
            {
                // create a local services instance...
                MethodSite pDFCMService = new MethodSite(0, outStream, new BookmarkQueue(), false);

                m_Properties.SaveDirectory(pDFCMService, 0);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }


            // issue the base operator...
            base.Save(outStream);
        }
    }
}
