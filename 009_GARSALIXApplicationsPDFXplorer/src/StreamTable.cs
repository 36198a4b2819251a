/*
 * Encrypts and decrypts data with a byte-wise stream cipher that works on the permutation table
 * filterID, which it reads and swaps in place. Each entry point first derives key bytes with
 * DisposeSolution from two integers and passes them to CheckAssembly; only then is data processed.
 * Encryption and decryption are the same XOR with keystream bytes, so the paired methods have
 * identical bodies. BuildStub keeps its two running indices in fields between calls, so
 * ListPartition must run before a fresh series of BuildStub calls. ExitPlugin describes the cipher
 * settings in a keyed dictionary.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class StreamTable : ComponentProvider
    {
        /// <summary>
        /// Running indices into filterID for the incremental path: BuildStub advances them on each
        /// call, and ListPartition resets them when a new key is loaded.
        /// </summary>
        private int outputPosition = AspectSettings.DisposeTreeNode(1467261);
        private int variableLength = AspectSettings.DisposeTreeNode(1467265);

        public StreamTable()
            : base()
        {
            // Writing through base skips the range checks in this class's CloneWindow setter, so
            // this starting value is never validated here.
            base.CloneWindow = AspectSettings.DisposeTreeNode(1467269);
        }

        public override int CloneWindow
        {
            get
            {
                return base.CloneWindow;
            }
            set
            {
                // A value is out of range when it lies below the lower bound or above the upper
                // one.
                bool outOfRange = value < AspectSettings.DisposeTreeNode(1467077) || value > AspectSettings.DisposeTreeNode(1467081);
                // Out-of-range values are rejected or accepted by a fixed setting alone. In-range
                // values fail when their remainder modulo the step setting is above the allowed
                // limit; the uint cast turns a negative remainder into a large number, so it fails
                // too.
                if (outOfRange ? AspectSettings.DisposeTreeNode(1467093) != 0 : (uint)(value % AspectSettings.DisposeTreeNode(1467085)) > (uint)AspectSettings.DisposeTreeNode(1467089))
                    throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(431269), TextFileSerializer.ShowBuilder(431399));

                // A second rule depends on EnableMemory: when it is set, a fixed setting decides;
                // otherwise one specific value is rejected.
                if (EnableMemory ? AspectSettings.DisposeTreeNode(1467101) != 0 : value == AspectSettings.DisposeTreeNode(1467097))
                    throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(431269), TextFileSerializer.ShowBuilder(431585));

                // Stored only after both checks pass, so a rejected value leaves the previous
                // setting in place.
                base.CloneWindow = value;
            }
        }

        /// <summary>
        /// Runs the whole of nextValues through the keystream and writes the result to
        /// keywordsToken. It keeps its own local indices, so it neither uses nor changes the fields
        /// read by BuildStub.
        /// </summary>
        private void CopyConfig(System.IO.Stream nextValues, System.IO.Stream keywordsToken)
        {
            byte the_value;
            int i, j;
            int input_byte;

            i = AspectSettings.DisposeTreeNode(1467105);
            j = AspectSettings.DisposeTreeNode(1467109);
            input_byte = AspectSettings.DisposeTreeNode(1467113);

            // Reads one byte per pass and continues while its comparison with the configured value
            // matches; ReadByte returns -1 at end of stream.
            while (((input_byte = nextValues.ReadByte()) == AspectSettings.DisposeTreeNode(1467133) ? 1 : 0) == AspectSettings.DisposeTreeNode(1467137))
            {
                // Advances the first index and masks it so it stays inside filterID.
                i = (i + AspectSettings.DisposeTreeNode(1467117)) & AspectSettings.DisposeTreeNode(1467121);
                // The second index accumulates the table entry at the first index, with the same
                // kind of mask.
                j = (filterID[i] + j) & AspectSettings.DisposeTreeNode(1467125);

                the_value = filterID[i];

                // Swapping the two entries changes the table on every byte, so each byte's
                // keystream depends on all earlier bytes.
                filterID[i] = filterID[j];
                filterID[j] = the_value;

                // The keystream byte is the table entry at the masked sum of the two swapped
                // entries; XOR makes the step its own inverse.
                input_byte ^= filterID[(filterID[i] + filterID[j]) & AspectSettings.DisposeTreeNode(1467129)];

                keywordsToken.WriteByte((byte)input_byte);
            }
        }

        /// <summary>
        /// Collects the whole transformed output in a ServerLoader, which is returned as a
        /// MenuLayout.
        /// </summary>
        private MenuLayout CopyConfig(System.IO.Stream nextValues)
        {
            ServerLoader to_stream = new ServerLoader();

            CopyConfig(nextValues, to_stream);

            return to_stream;
        }

        internal override byte[] SaveProcess(byte[] nextValues, int keywordsToken, int addressPosition)
        {
            byte[] key_bytes;
            byte[] output;

            // Loads the key into the table before any data is read; without this step the table
            // would still hold its previous state.
            key_bytes = DisposeSolution(keywordsToken, addressPosition, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467141), key_bytes.Length);

            // Output has the same length as the input, since the cipher adds no padding.
            output = new byte[nextValues.Length];

            CopyConfig(nextValues, AspectSettings.DisposeTreeNode(1467145), nextValues.Length, output);

            return output;
        }

        internal override byte[] HideBitmap(byte[] nextValues, int keywordsToken, int addressPosition)
        {
            byte[] key_bytes;
            byte[] output;

            key_bytes = DisposeSolution(keywordsToken, addressPosition, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467149), key_bytes.Length);

            output = new byte[nextValues.Length];

            CopyConfig(nextValues, AspectSettings.DisposeTreeNode(1467153), nextValues.Length, output);

            return output;
        }

        /// <summary>
        /// Loads a key for the incremental BuildStub path and clears its indices so the keystream
        /// restarts.
        /// </summary>
        internal override void ListPartition(int nextValues, int keywordsToken)
        {
            byte[] key_bytes = DisposeSolution(nextValues, keywordsToken, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467157), key_bytes.Length);

            outputPosition = AspectSettings.DisposeTreeNode(1467161);
            variableLength = AspectSettings.DisposeTreeNode(1467165);
        }

        internal override void BuildStub(byte[] nextValues, int keywordsToken, int addressPosition, System.IO.Stream outputCache)
        {
            byte the_value;
            byte[] result;

            // Only the slice starting at offset keywordsToken is processed: with keywordsToken 10
            // and addressPosition 4, input bytes 10 to 13 become result bytes 0 to 3.
            result = new byte[addressPosition];

            for (int i = AspectSettings.DisposeTreeNode(1467169); i < addressPosition; i += AspectSettings.DisposeTreeNode(1467189))
            {
                // Uses the fields rather than locals, so consecutive calls continue one keystream
                // across chunks.
                outputPosition = (outputPosition + AspectSettings.DisposeTreeNode(1467173)) & AspectSettings.DisposeTreeNode(1467177);
                variableLength = (filterID[outputPosition] + variableLength) & AspectSettings.DisposeTreeNode(1467181);

                the_value = filterID[outputPosition];
                filterID[outputPosition] = filterID[variableLength];
                filterID[variableLength] = the_value;

                result[i] = (byte)(nextValues[keywordsToken + i] ^ filterID[(filterID[outputPosition] + filterID[variableLength]) & AspectSettings.DisposeTreeNode(1467185)]);
            }

            // Writes exactly addressPosition bytes; a zero count writes nothing and leaves the
            // indices unchanged.
            outputCache.Write(result, AspectSettings.DisposeTreeNode(1467193), addressPosition);
        }

        /// <summary>
        /// Does nothing, because this class keeps no buffered input to finish.
        /// </summary>
        internal override void UncheckDomain(System.IO.Stream nextValues)
        {
        }

        /// <summary>
        /// Loads the key, then streams all of nextValues into keywordsToken in one pass.
        /// </summary>
        internal override void SortPage(System.IO.Stream nextValues, System.IO.Stream keywordsToken, int addressPosition, int outputCache)
        {
            byte[] key_bytes = DisposeSolution(addressPosition, outputCache, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467197), key_bytes.Length);

            CopyConfig(nextValues, keywordsToken);
        }

        /// <summary>
        /// Returns a new stream holding the transformed data instead of writing to a caller's
        /// stream.
        /// </summary>
        internal override System.IO.Stream SaveProcess(System.IO.Stream nextValues, int keywordsToken, int addressPosition)
        {
            byte[] key_bytes = DisposeSolution(keywordsToken, addressPosition, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467201), key_bytes.Length);

            return CopyConfig(nextValues);
        }

        internal override System.IO.Stream HideBitmap(System.IO.Stream nextValues, int keywordsToken, int addressPosition)
        {
            byte[] key_bytes = DisposeSolution(keywordsToken, addressPosition, null);
            CheckAssembly(key_bytes, AspectSettings.DisposeTreeNode(1467205), key_bytes.Length);

            return CopyConfig(nextValues);
        }

        internal override PathEditor ExitPlugin()
        {
            int debugVersion, tokenVersion;
            // Read once, before the base dictionary is built, so the value written into the nested
            // entry matches the one the branches test.
            int bufferSize = this.CloneWindow;

            // The two version numbers come from EnableMemory first, then from whether CloneWindow
            // equals a specific value.
            if ((EnableMemory ? 1 : 0) == AspectSettings.DisposeTreeNode(1467209))
            {
                debugVersion = AspectSettings.DisposeTreeNode(1467213);
                tokenVersion = AspectSettings.DisposeTreeNode(1467217);
            }
            else
            {
                if (this.CloneWindow == AspectSettings.DisposeTreeNode(1467221))
                {
                    debugVersion = AspectSettings.DisposeTreeNode(1467225);
                    tokenVersion = AspectSettings.DisposeTreeNode(1467229);
                }
                else
                {
                    debugVersion = AspectSettings.DisposeTreeNode(1467233);
                    tokenVersion = AspectSettings.DisposeTreeNode(1467237);
                }
            }

            // Starts from the entries the base class supplies and adds or replaces this cipher's
            // entries by key.
            PathEditor mapped = base.ExitPlugin();

            mapped[TextFileSerializer.ShowBuilder(14321)] = new AddinCollection(addressLength);
            mapped[TextFileSerializer.ShowBuilder(24118)] = new AddinCollection(uriSet);

            mapped[TextFileSerializer.ShowBuilder(2467)] = new LineTable((double)(int)ClosePage);
            mapped[TextFileSerializer.ShowBuilder(24588)] = new LineTable((double)debugVersion);
            mapped[TextFileSerializer.ShowBuilder(2477)] = new LineTable((double)tokenVersion);

            // When debugVersion differs from the tested value, a fixed setting decides; otherwise
            // the extra entries are added only for one tokenVersion.
            if (debugVersion != AspectSettings.DisposeTreeNode(1467241) ? AspectSettings.DisposeTreeNode(1467249) != 0 : tokenVersion == AspectSettings.DisposeTreeNode(1467245))
            {
                mapped[TextFileSerializer.ShowBuilder(428595)] = new ActivitySettings(TextFileSerializer.ShowBuilder(428582));
                mapped[TextFileSerializer.ShowBuilder(428606)] = new ActivitySettings(TextFileSerializer.ShowBuilder(428582));

                // Nested entry that records two text settings and the buffer size read earlier.
                AddinStack json_const_object = new AddinStack();

                json_const_object[TextFileSerializer.ShowBuilder(423877)] = new ActivitySettings(TextFileSerializer.ShowBuilder(429221));

                json_const_object[TextFileSerializer.ShowBuilder(423364)] = new ActivitySettings(TextFileSerializer.ShowBuilder(424825));

                json_const_object[TextFileSerializer.ShowBuilder(420904)] = new LineTable((double)bufferSize);

                AddinStack json_const_string = new AddinStack();
                json_const_string[TextFileSerializer.ShowBuilder(428582)] = json_const_object;

                mapped[TextFileSerializer.ShowBuilder(423870)] = json_const_string;

                // The flag entry is written only when EnableMemory matches the configured state.
                if ((EnableMemory ? 1 : 0) == AspectSettings.DisposeTreeNode(1467253))
                {
                    mapped[TextFileSerializer.ShowBuilder(425074)] = new DiskStream(AspectSettings.DisposeTreeNode(1467257) != 0);
                }
            }

            return mapped;
        }
    }
}
