/*
 * Holds one terminal field read from a Form Data Format file: its dotted full name, its value as
 * text, and three field-flag and three annotation-flag values (plain, set and clear). Each flag
 * starts at long.MaxValue. FDFFile passes the same value as the default when an entry is absent,
 * so a field holds long.MaxValue for every flag the file did not carry. Name and Value can be set
 * only inside the assembly. Getters exist for the three field-flag values only.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a field in an Adobe FDF file.
    /// </summary>
    public sealed class FDFField
    {
        private string _name;
        /// <summary>
        /// Starts as an empty string rather than null, matching the "" default FDFFile uses when /V
        /// is missing.
        /// </summary>
        private string _value = "";

        private long _fieldFlags = long.MaxValue;
        private long _setFieldFlags = long.MaxValue;
        private long _clearFieldFlags = long.MaxValue;

        private long _annotationFlags = long.MaxValue;
        private long _setAnnotationFlags = long.MaxValue;
        private long _clearAnnotationFlags = long.MaxValue;

        internal FDFField()
        {
        }

        /// <summary>
        /// Gets the name of the field.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            internal set
            {
                _name = value;
            }

        }

        /// <summary>
        /// Gets the value of the field.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            internal set
            {
                _value = value;
            }
        }

        internal long GetFieldFlags()
        {
            return _fieldFlags;
        }

        internal void SetFieldFlags(long fieldFlags)
        {
            _fieldFlags = fieldFlags;
        }

        internal long GetSetFieldFlags()
        {
            return _setFieldFlags;
        }

        internal void SetSetFieldFlags(long setFieldFlags)
        {
            _setFieldFlags = setFieldFlags;
        }

        internal long GetClearFieldFlags()
        {
            return _clearFieldFlags;
        }

        internal void SetClearFieldFlags(long clearFieldFlags)
        {
            _clearFieldFlags = clearFieldFlags;
        }

        internal void SetAnnotationFlags(long annotationFlags)
        {
            _annotationFlags = annotationFlags;
        }

        internal void SetSetAnnotationFlags(long setAnnotationFlags)
        {
            _setAnnotationFlags = setAnnotationFlags;
        }

        internal void SetClearAnnotationFlags(long clearAnnotationFlags)
        {
            _clearAnnotationFlags = clearAnnotationFlags;
        }
    }
}
