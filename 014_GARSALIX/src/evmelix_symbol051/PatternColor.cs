/*
 * Wraps a byte array of pattern data as a color value. The array is held by reference, returned as
 * is by PatternData, and shared with any copy made by the clone method.
 */
namespace evmelix_symbol051
{
    // This create the PatternColor
	internal class PatternColor : global::evmelix_symbol05.evmelix_symbol081
	{
        #region "Variables"
        private byte[] m_PatternData;
        #endregion

        #region Constructor
        public PatternColor(byte[] patternData)
        {
            this.m_PatternData = patternData;
        }
        #endregion

        #region "Properties"
        public byte[] PatternData
        {
            get
            {
                return m_PatternData;
            }
        }
        #endregion

        #region ToString

        // Get the string representation of the pattern color.
        public override string ToString()
        {
            // Returns fixed text, so pattern colors with different data print the same.
            return "Pattern color";
        }

        #endregion

        #region Clone

        // Clone the color value.
        internal override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02()
        {
            // The copy gets the same array instance, not a duplicate, so a change to the bytes
            // shows through both colors.
            return new PatternColor(this.m_PatternData);
        }

        #endregion
    }
}
