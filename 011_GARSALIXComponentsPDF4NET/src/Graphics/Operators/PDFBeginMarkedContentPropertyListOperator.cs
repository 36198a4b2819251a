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
    /// This class represents the BDC (begin marked-content with properties) Operator
    /// </summary>
    public class PDFBeginMarkedContentPropertyListOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Either operand may be null. Save then omits it and still writes the operator code.
        /// </summary>
        private PDFCosName m_Tag;
        /// <summary>
        /// The setter limits this to a name or a dictionary. The constructor stores any object
        /// without checking.
        /// </summary>
        private PDFCosObject m_Properties;

        /// <summary>
        /// Constructs an instance of a BDC Operator
        /// </summary>
        public PDFBeginMarkedContentPropertyListOperator()
            : base(PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
        {
        }

        /// <summary>
        /// Constructs an instance of a BDC Operator
        /// </summary>
        /// <param name="tag">The tag that identifies the group of objects as a content group</param>
        /// <param name="properties">The cos name or cos dictionary that holds properties values...</param>
        public PDFBeginMarkedContentPropertyListOperator(PDFCosName tag, PDFCosObject properties)
            : base(PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
        {
            m_Tag = tag;
            // Skips the Name/Dictionary type check that the Properties setter enforces.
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
                // Any other COS type is rejected, so an object assigned through this setter is
                // always a name or a dictionary.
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
            // A single context is used for both the tag and the properties.
            MethodSite pDFCMService = new MethodSite(0, outStream, new BookmarkQueue(), false);

            // The tag is written through SaveDirectory, not through its raw Value as in the other
            // marked-content operators. The two paths may not write the same bytes.
            if (m_Tag != null)
            {
                // 1- write the tag
                m_Tag.SaveDirectory(pDFCMService, 0);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }
            // A space (byte 32) follows each operand, so the output has the form "tag properties
            // opcode".
            if (m_Properties != null)
            {
                // 2- write the properties
                m_Properties.SaveDirectory(pDFCMService, 0);
                // and separate the rest by a space
                outStream.WriteByte(32);
            }
            // issue the base operator...
            base.Save(outStream);
        }
    }
}
