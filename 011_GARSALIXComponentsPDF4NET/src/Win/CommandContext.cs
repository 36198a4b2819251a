/*
 * Holds one imported leaf field: its full name, either a single value or an array of values, six
 * flag values and a COS array. BookmarkDictionary.CleanProcess fills it from one field dictionary,
 * setting either InsertDisk or TestPartition and leaving the other null. All six flag fields start
 * at long.MaxValue, the same default CleanProcess uses for a missing entry, so that number means
 * the entry was not present. The properties are plain pass-throughs with no checks.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using Core.Cos;

    internal class CommandContext
    {
        /// <summary>
        /// Names of all ancestors and the field, joined with the separator used in CleanProcess.
        /// </summary>
        private string fullName;
        /// <summary>
        /// Set when the V entry is not an array; PDFCheckBoxField.TestPartition reads it through
        /// InsertDisk.
        /// </summary>
        private string fieldValue;
        /// <summary>
        /// Set when V is an array, one string per element.
        /// </summary>
        private string[] fieldValues;
        /// <summary>
        /// Read from the Ff entry.
        /// </summary>
        private long fieldFlags = 9223372036854775807L;
        /// <summary>
        /// Read from SetFf.
        /// </summary>
        private long setFieldFlags = 9223372036854775807L;
        /// <summary>
        /// Read from ClrFf.
        /// </summary>
        private long clearFieldFlags = 9223372036854775807L;
        /// <summary>
        /// Read from F.
        /// </summary>
        private long annotationFlags = 9223372036854775807L;
        /// <summary>
        /// Read from SetF.
        /// </summary>
        private long setAnnotationFlags = 9223372036854775807L;
        /// <summary>
        /// Read from ClrF.
        /// </summary>
        private long clearAnnotationFlags = 9223372036854775807L;
        private PDFCosArray cosArray;

        internal CommandContext()
        {
        }

        internal string CleanProcess
        {
            get
            {
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }

        internal string InsertDisk
        {
            get
            {
                return this.fieldValue;
            }
            set
            {
                this.fieldValue = value;
            }
        }

        internal string[] TestPartition
        {
            get
            {
                return this.fieldValues;
            }
            set
            {
                this.fieldValues = value;
            }
        }

        internal long HideReference
        {
            get
            {
                return this.fieldFlags;
            }
            set
            {
                this.fieldFlags = value;
            }
        }

        internal long DetachQueue
        {
            get
            {
                return this.setFieldFlags;
            }
            set
            {
                this.setFieldFlags = value;
            }
        }

        internal long DeleteToolbar
        {
            get
            {
                return this.clearFieldFlags;
            }
            set
            {
                this.clearFieldFlags = value;
            }
        }

        internal long OrderNetwork
        {
            get
            {
                return this.annotationFlags;
            }
            set
            {
                this.annotationFlags = value;
            }
        }

        internal long SearchAssembly
        {
            get
            {
                return this.setAnnotationFlags;
            }
            set
            {
                this.setAnnotationFlags = value;
            }
        }

        internal long BuildForm
        {
            get
            {
                return this.clearAnnotationFlags;
            }
            set
            {
                this.clearAnnotationFlags = value;
            }
        }

        /// <summary>
        /// BookmarkDictionary.CleanProcess does not set this, so it stays null for the entries
        /// built there.
        /// </summary>
        internal PDFCosArray FormatActivity
        {
            get
            {
                return this.cosArray;
            }
            set
            {
                this.cosArray = value;
            }
        }
    }
}
