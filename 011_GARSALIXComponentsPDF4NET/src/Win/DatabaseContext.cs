/*
 * Stores values set elsewhere: two strings, a string array, a PDFCosArray and six long values.
 * Each value has one get/set property with no checks. The six longs start at long.MaxValue rather
 * than 0, so reading one before it is set gives long.MaxValue.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DatabaseContext
    {
        private string firstString;

        private string secondString;

        private string[] strings;

        private PDFCosArray cosArray;

        /// <summary>
        /// The properties map to the offsets in order: ConnectCommand, ReplaceProject,
        /// SelectVector, FreeDirectory, SelectFunction, ExtractComponent. HideView sits between the
        /// third and fourth only in source order.
        /// </summary>
        private long firstOffset = long.MaxValue;

        private long secondOffset = long.MaxValue;

        private long thirdOffset = long.MaxValue;

        private long fourthOffset = long.MaxValue;

        private long fifthOffset = long.MaxValue;

        private long sixthOffset = long.MaxValue;

        internal DatabaseContext()
        {
        }

        /// <summary>
        /// CloseWindow backs firstString and CleanDisk backs secondString.
        /// </summary>
        internal string CloseWindow
        {
            get
            {
                return firstString;
            }
            set
            {
                firstString = value;
            }
        }

        internal string CleanDisk
        {
            get
            {
                return secondString;
            }
            set
            {
                secondString = value;
            }
        }

        internal string[] ViewBookmark
        {
            // Returns the stored array itself, so changes made through it show up here too.
            get
            {
                return strings;
            }
            set
            {
                strings = value;
            }
        }

        /// <summary>
        /// Until a value is set this gives long.MaxValue, and setting long.MaxValue can't be told
        /// apart from never setting it.
        /// </summary>
        internal long ConnectCommand
        {
            get
            {
                return firstOffset;
            }
            set
            {
                firstOffset = value;
            }
        }

        internal long ReplaceProject
        {
            get
            {
                return secondOffset;
            }
            set
            {
                secondOffset = value;
            }
        }

        internal long SelectVector
        {
            get
            {
                return thirdOffset;
            }
            set
            {
                thirdOffset = value;
            }
        }

        internal PDFCosArray HideView
        {
            // Returns the stored reference, and the setter accepts null.
            get
            {
                return cosArray;
            }
            set
            {
                cosArray = value;
            }
        }

        internal long FreeDirectory
        {
            get
            {
                return fourthOffset;
            }
            set
            {
                fourthOffset = value;
            }
        }

        internal long SelectFunction
        {
            get
            {
                return fifthOffset;
            }
            set
            {
                fifthOffset = value;
            }
        }

        internal long ExtractComponent
        {
            get
            {
                return sixthOffset;
            }
            set
            {
                sixthOffset = value;
            }
        }
    }
}
