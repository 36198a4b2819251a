using System;
using System.Collections.Generic;

namespace evmelix_symbol001
{
    /// <summary>
    /// External image representation.
    /// </summary>
    internal class evmelix_symbol09 : evmelix_symbol00
    {
        /// <summary>
        /// The image dictionary.
        /// </summary>
        private global::evmelix_symbol05.aj _imageDictionary;

        /// <summary>
        /// The image data.
        /// </summary>
        private System.Byte[] _imageData;

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol09 class.
        /// </summary>
        internal evmelix_symbol09()
        {
            // Only the parameterless constructor sets the Do operator type; the two-argument
            // constructor leaves the base default.
            this.OperatorType = global::evmelix_symbol051.evmelix_symbol011.Do;
        }

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol09 class.
        /// </summary>
        /// <param name="imageDictionary">
        /// Dictionary object.
        /// </param>
        /// <param name="imageData">Image data</param>
        internal evmelix_symbol09(global::evmelix_symbol05.aj imageDictionary, System.Byte[] imageData)
        {
            // Stored without a null check; nothing in this class reads the dictionary back.
            _imageDictionary = imageDictionary;
            // The array is kept by reference, so changes made by the caller afterwards show
            // through ImageData.
            _imageData = imageData;
        }

        /// <summary>
        /// Gets or sets image data.
        /// </summary>
        internal byte[] ImageData
        {
            get
            {
                // Returns the same array instance, not a copy.
                return _imageData;
            }

            set
            {
                _imageData = value;
            }
        }
    }
}
