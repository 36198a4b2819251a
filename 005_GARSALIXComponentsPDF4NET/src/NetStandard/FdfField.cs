using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Represents a field in a PDF Form.
    /// </summary>
    class FdfField
    {
        string m_FieldFullName;
        string m_FieldValue;
        string[] m_FieldValues;
        PDFCosArray m_CosWidget;
        long m_FieldFlags = long.MaxValue;
        long m_SetFieldFlags = long.MaxValue;
        long m_ClrFieldFlags = long.MaxValue;
        long m_WidgetFlags = long.MaxValue;
        long m_SetWidgetFlags = long.MaxValue;
        long m_ClrWidgetFlags = long.MaxValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal FdfField()
        {
        }

        /// <summary>
        /// Get the full name of this field
        /// </summary>
        internal string ConnectResource
        {
            get
            {
                return m_FieldFullName;
            }
            set
            {
                m_FieldFullName = value;
            }
        }
        /// <summary>
        /// Gets or sets the value of this field when the value is not an array.
        /// </summary>
        internal string HideActivator
        {
            get
            {
                return m_FieldValue;
            }
            set
            {
                m_FieldValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the values of this field when the value is an array.
        /// </summary>
        internal string[] ResolveContext
        {
            get
            {
                return m_FieldValues;
            }
            set
            {
                m_FieldValues = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of Ff
        /// </summary>
        internal long ChangeMemory
        {
            get
            {
                return m_FieldFlags;
            }
            set
            {
                m_FieldFlags = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of SetFf
        /// </summary>
        internal long UnregisterDisk
        {
            get
            {
                return m_SetFieldFlags;
            }
            set
            {
                m_SetFieldFlags = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of ClrFf
        /// </summary>
        internal long CleanProject
        {
            get
            {
                return m_ClrFieldFlags;
            }
            set
            {
                m_ClrFieldFlags = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of f
        /// </summary>
        internal long FindTreeNode
        {
            get
            {
                return m_WidgetFlags;
            }
            set
            {
                m_WidgetFlags = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of SetF
        /// </summary>
        internal long IncreaseDirectory
        {
            get
            {
                return m_SetWidgetFlags;
            }
            set
            {
                m_SetWidgetFlags = value;
            }
        }
        /// <summary>
        /// Gets and sets the value of ClrF
        /// </summary>
        internal long InsertQueue
        {
            get
            {
                return m_ClrWidgetFlags;
            }
            set
            {
                m_ClrWidgetFlags = value;
            }
        }

        /// <summary>
        /// Cos widget
        /// </summary>
        internal PDFCosArray SaveEditor
        {
            get
            {
                return m_CosWidget;
            }
            set
            {
                m_CosWidget = value;
            }
        }
    }
}
