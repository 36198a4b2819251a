/*
 * Holds an image as an int array in which each element packs alpha in the top byte and color in
 * the low 24 bits, and provides the shared recoloring and alpha-scaling steps. SearchLine leads
 * into GenerateRegistry, an empty hook here that the packed-int subclass overrides.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an array of 32-bit quantels.
    /// </summary>
    public class ComponentInfo : ActivatorFactory
    {
        #region Private fields

        /// <summary>
        /// Packed quantels; the parameterless constructor leaves this null, so a subclass must
        /// assign it.
        /// </summary>
        protected int[] keywordsID;

        #endregion

        internal ComponentInfo() { }

        #region Public properties

        /// <summary>
        /// Gets the quantels array.
        /// </summary>
        public int[] JoinTextFile
        {
            get { return keywordsID; }
        }

        #endregion

        internal override void SelectResource(int keywordsID)
        {
            uriSet = new NodeTree[keywordsID];
            for (int i = 0; i < keywordsID; i++)
            {
                uriSet[i] = new NodeTree(this);
            }
        }

        #region Public methods

        /// <summary>
        /// Mixes the quantels, using weighted addition of three RGB components.
        /// </summary>
        /// <param name="keywordsID">Mixed color.</param>
        public override void AllocateNode(int keywordsID)
        {
            // Only the first urlLength * firstPropStore entries are visited, so those fields must
            // match the array size; quantels with alpha 0 keep their color, and every other one
            // takes the argument's low 24 bits under its own alpha.
            for (int i = 0; i < urlLength * firstPropStore; i++)
            {
                if ((uint)(this.keywordsID[i] & 0xFF000000) > 0x00)
                {
                    this.keywordsID[i] = (int)((this.keywordsID[i] & 0xFF000000) +
                      (keywordsID & 0x00FFFFFF));
                }
            }
        }

        /// <summary>
        /// Multiplies the quantels.
        /// </summary>
        /// <param name="keywordsID">Factor.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void EnableWindow(byte keywordsID)
        {
            byte h = (byte)0x00;

            for (int i = 0; i < this.keywordsID.Length; i++)
            {
                h = (byte)(this.keywordsID[i] >> 24);
                // Addition binds tighter than the shift, so this is (255 + alpha * factor) >> 8:
                // alpha 128 with factor 128 gives 16639 >> 8 = 64, while 255 with 255 stays 255.
                h = (byte)(255 + (h * keywordsID) >> 8);
                this.keywordsID[i] = (h << 24) + (this.keywordsID[i] & 0x00FFFFFF);
            }
        }

        /// <summary>
        /// Invert the quantels.
        /// </summary>
        internal override void SearchLine()
        {
            GenerateRegistry();
        }

        /// <summary>
        /// Empty hook reached through SearchLine.
        /// </summary>
        internal virtual void GenerateRegistry()
        {
        }

        #endregion
    }
}
