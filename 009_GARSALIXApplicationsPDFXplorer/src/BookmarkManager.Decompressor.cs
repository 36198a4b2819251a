/*
 * Decodes one signed integer bit by bit from a decoder, picking each bit's context byte from a
 * shared array indexed by the bits read so far. The only member with behaviour is a static method,
 * so callers need no instance.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class BookmarkManager
    {
        public BookmarkManager()
        {
        }

        /// <summary>
        /// Reads a sign bit, then a short prefix of bits whose length selects bitCount and offset,
        /// then bitCount more bits for the magnitude. Writes the signed value to result and returns
        /// one of two status codes.
        /// </summary>
        internal static int ExtractControl(FunctionStream contextStore, ActivatorQueue decoder, ref int result)
        {
            // The same array is used across calls, so state left in it by one decode carries into
            // the next.
            byte[] contexts = contextStore.keywordsID;
            int prev = QueueHelper.SearchFile(1857804);
            // The context byte is passed by ref so the call can update it in place inside the
            // shared array.
            int sign = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
            // Each bit read is shifted into prev, so later bits are read under a context that
            // depends on every earlier bit.
            prev = (prev << QueueHelper.SearchFile(1857808) | sign);
            int bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
            prev = (prev << QueueHelper.SearchFile(1857812) | bit);
            int bitCount;
            int offset;
            // Each comparison that succeeds reads one more prefix bit. The first comparison that
            // fails settles bitCount and offset, giving one branch per possible prefix length.
            if (bit > QueueHelper.SearchFile(1857816))
            {
                bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
                prev = (prev << QueueHelper.SearchFile(1857820) | bit);
                if (bit > QueueHelper.SearchFile(1857824))
                {
                    bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
                    prev = (prev << QueueHelper.SearchFile(1857828) | bit);
                    if (bit > QueueHelper.SearchFile(1857832))
                    {
                        bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
                        prev = (prev << QueueHelper.SearchFile(1857836) | bit);
                        if (bit > QueueHelper.SearchFile(1857840))
                        {
                            bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
                            prev = (prev << QueueHelper.SearchFile(1857844) | bit);
                            if (bit > QueueHelper.SearchFile(1857848))
                            {
                                bitCount = QueueHelper.SearchFile(1857852);
                                offset = QueueHelper.SearchFile(1857856);
                            }
                            else
                            {
                                bitCount = QueueHelper.SearchFile(1857860);
                                offset = QueueHelper.SearchFile(1857864);
                            }
                        }
                        else
                        {
                            bitCount = QueueHelper.SearchFile(1857868);
                            offset = QueueHelper.SearchFile(1857872);
                        }
                    }
                    else
                    {
                        bitCount = QueueHelper.SearchFile(1857876);
                        offset = QueueHelper.SearchFile(1857880);
                    }
                }
                else
                {
                    bitCount = QueueHelper.SearchFile(1857884);
                    offset = QueueHelper.SearchFile(1857888);
                }
            }
            else
            {
                bitCount = QueueHelper.SearchFile(1857892);
                offset = QueueHelper.SearchFile(1857896);
            }
            int value = QueueHelper.SearchFile(1857900);
            for (int i = QueueHelper.SearchFile(1857904); i < bitCount; i += QueueHelper.SearchFile(1857924))
            {
                bit = RegistryManager.ToggleDialog(decoder, ref contexts[prev]);
                // Unlike the prefix steps, this update masks the shifted prev and keeps part of
                // the old one. That holds the index into contexts within what those masks allow,
                // even when bitCount is large.
                prev = (((prev << QueueHelper.SearchFile(1857908)) & QueueHelper.SearchFile(1857912)) | (prev & QueueHelper.SearchFile(1857916)) | bit);
                value = ((value << QueueHelper.SearchFile(1857920)) | bit);
            }
            // For example, a read value of 2 with an offset of 4 gives 6, and -6 once the sign is
            // applied below.
            value += offset;
            value = ((sign != 0) ? (-value) : value);
            result = value;
            // The first code is returned only when the sign bit is set but the magnitude is zero.
            return (sign != 0 && value == 0) ? QueueHelper.SearchFile(1857932) : QueueHelper.SearchFile(1857928);
        }
    }
}
