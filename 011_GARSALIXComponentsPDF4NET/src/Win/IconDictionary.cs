/*
 * Carries a group of values as plain get/set properties with no checks or side effects: two
 * strings, a string array, six long values and a PDFCosArray. Nothing in the class reads or
 * combines these values; it only holds whatever callers store and hands it back.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Images;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class IconDictionary
    {
        private string firstText;
        private string secondText;
        private string[] texts;
        /// <summary>
        /// The six long fields start at long.MaxValue rather than 0, so a property that was never
        /// assigned reads back as long.MaxValue.
        /// </summary>
        private long firstValue = long.MaxValue;
        private long secondValue = long.MaxValue;
        private long thirdValue = long.MaxValue;
        private long fourthValue = long.MaxValue;
        private long fifthValue = long.MaxValue;
        private long sixthValue = long.MaxValue;
        private PDFCosArray items;
        internal IconDictionary()
        {
        }
        internal string JoinPartition
        {
            get
            {
                return firstText;
            }
            set
            {
                firstText = value;
            }
        }
        internal string ToggleReference
        {
            get
            {
                return secondText;
            }
            set
            {
                secondText = value;
            }
        }
        /// <summary>
        /// Getter and setter pass the array reference straight through, so changes made to the
        /// returned array show up in this object.
        /// </summary>
        internal string[] NavigateFunction
        {
            get
            {
                return texts;
            }
            set
            {
                texts = value;
            }
        }
        internal long OpenDirectory
        {
            get
            {
                return firstValue;
            }
            set
            {
                firstValue = value;
            }
        }
        internal long ChangeForm
        {
            get
            {
                return secondValue;
            }
            set
            {
                secondValue = value;
            }
        }
        internal long DisconnectNode
        {
            get
            {
                return thirdValue;
            }
            set
            {
                thirdValue = value;
            }
        }
        internal long SortMethod
        {
            get
            {
                return fourthValue;
            }
            set
            {
                fourthValue = value;
            }
        }
        internal long GenerateDatabase
        {
            get
            {
                return fifthValue;
            }
            set
            {
                fifthValue = value;
            }
        }
        internal long SortAssistant
        {
            get
            {
                return sixthValue;
            }
            set
            {
                sixthValue = value;
            }
        }
        /// <summary>
        /// Stores the caller's PDFCosArray as given, null included.
        /// </summary>
        internal PDFCosArray FreeTextFile
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
    }
}
