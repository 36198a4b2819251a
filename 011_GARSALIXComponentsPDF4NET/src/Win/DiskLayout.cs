/*
 * Stores a character, an integer and a byte array behind read-write properties, and derives a
 * total from the bytes in the overridable ReduceGroup.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    class DiskLayout
    {
        /// <summary>
        /// Backing fields for FindMenu, GenerateStub and HideAssistant; only the byte array feeds
        /// ReduceGroup.
        /// </summary>
        protected char cancelCache;
        protected int messageLength;
        protected byte[] versionEnabled;

        internal DiskLayout()
        {
        }

        internal DiskLayout(char cancelCache, int messageLength, byte[] versionEnabled)
        {
            this.cancelCache = cancelCache;
            this.messageLength = messageLength;
            this.versionEnabled = versionEnabled;
        }

        internal char FindMenu
        {
            get { return cancelCache; }
            set { cancelCache = value; }
        }

        internal int GenerateStub
        {
            get { return messageLength; }
            set { messageLength = value; }
        }

        internal byte[] HideAssistant
        {
            get { return versionEnabled; }
            set { versionEnabled = value; }
        }

        /// <summary>
        /// Sums the stored bytes when the factor is 1; otherwise counts
        /// each byte as one unit, or as the factor when it is greater than 1.
        /// </summary>
        /// <param name="cancelCache">scale factor</param>
        /// <returns>the computed total</returns>
        internal virtual double ReduceGroup(double cancelCache)
        {
            double total = 0;
            double unit = 1;
            // A null array gives a total of 0, and unit never changes from 1.
            if (this.versionEnabled != null)
            {
                // With a factor of exactly 1 the byte values are summed, so {2, 0} gives 2. With
                // any other factor, a byte above 1 adds the factor and every other byte adds 1, so
                // {2, 0} with 1.5 gives 2.5.
                if (cancelCache == 1)
                {
                    for (int i = 0; i < this.versionEnabled.Length; i++)
                    {
                        total += this.versionEnabled[i];
                    }
                }
                else
                {
                    for (int i = 0; i < this.versionEnabled.Length; i++)
                    {
                        if (this.versionEnabled[i] > 1)
                        {
                            total += cancelCache*unit;
                        }
                        else
                        {
                            total += unit;
                        }
                    }
                }
            }
            return total;
        }
    }
}
