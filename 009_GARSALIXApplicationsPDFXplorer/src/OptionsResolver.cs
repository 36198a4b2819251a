namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the serializer for NodeToken values.
    /// </summary>
    public class OptionsResolver
        : DatabaseEditor
    {
        /// <summary>
        /// Creates an OptionsResolver.
        /// </summary>
        public OptionsResolver()
            : base(ActivitySite.userDataHandle)
        {
            m_NodeType = FileScope.User;
        }

        /// <summary>
        /// Returns true if the objects are equal.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // Every OptionsResolver counts as equal to every other one. GetHashCode still uses the
            // base hash, so two equal instances may hash differently.
            return (obj is OptionsResolver);
        }

        /// <summary>
        /// Gets the unique id of the serializer type.
        /// </summary>
        public override string EditDockingPane
        {
            get
            {
                return "3AF71A28-542C-4fd6-B32D-965DCC7B090D";
            }
        }

        /// <summary>
        /// Returns the hash code for the object.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the scalar count.
        /// </summary>
        public override int FormatConfig
        {
            // Four scalars, in the same order as NodeToken's constructor arguments.
            get { return 4; }
        }

        internal override FileScope GenerateDialog
        {
            get { return FileScope.User; }
        }

        /// <summary>
        /// Serializes an object to a byte array.
        /// </summary>
        /// <param name="input">The input data.</param>
        /// <param name="input_offset">The input offset from where to serialize.</param>
        /// <param name="output">The output data.</param>
        /// <param name="output_offset">The output offset to begin from.</param>
        /// <param name="capacity">The index of the cache to use.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SaveClient(double[] input, int input_offset, byte[] output, int output_offset, int capacity)
        {
            // The three starting values and the scale and offset constants come from
            // FileStream.AllocateMenu lookups; DisconnectBookmark then overwrites v0, v1 and v2
            // through the ref parameters.
            double v0 = FileStream.AllocateMenu(1319377);
            double v1 = FileStream.AllocateMenu(1319385);
            double v2 = FileStream.AllocateMenu(1319393);

            DirectoryDictionary.DisconnectBookmark(input, input_offset, ref v0, ref v1, ref v2);
            // Each output byte is value times scale plus offset, cast to byte. The cast is
            // unchecked by default and truncates toward zero, so a value of 2.9 becomes 2.
            // Out-of-range results wrap instead of throwing an error.
            output[output_offset] = (byte)((v0 * FileStream.AllocateMenu(1319401)) + FileStream.AllocateMenu(1319409));
            output[output_offset + 1] = (byte)((v1 * FileStream.AllocateMenu(1319421)) + FileStream.AllocateMenu(1319429));
            output[output_offset + 2] = (byte)((v2 * FileStream.AllocateMenu(1319441)) + FileStream.AllocateMenu(1319449));
        }

        /// <summary>
        /// EnableCommand copies four scalars unchanged. It matches FormatConfig returning 4, so
        /// both arrays need four slots from their offsets.
        /// </summary>
        internal override void EnableCommand(double[] input, int input_offset, double[] output, int output_offset)
        {
            output[output_offset] = input[input_offset];
            output[output_offset + 1] = input[input_offset + 1];
            output[output_offset + 2] = input[input_offset + 2];
            output[output_offset + 3] = input[input_offset + 3];
        }

        /// <summary>
        /// NavigateOptions reads input[0] to input[3] directly and ignores any offset. The input
        /// must hold at least four values.
        /// </summary>
        internal override BookmarkSerializer NavigateOptions(double[] input)
        {
            NodeToken newToken = new NodeToken(
                input[0], input[1], input[2], input[3]);

            return newToken;
        }
    }
}
