/*
 * Declares a contract with a read-only long value and methods taking nothing, an int, a whole byte
 * array or an array slice.
 */
namespace evmelix_symbol031
{
    internal interface evmelix_symbol04
    {
        long Value { get; }

        void evmelix_symbol01 ();

        void evmelix_symbol02 (int value);

        void evmelix_symbol03 (byte[] buffer);

        void evmelix_symbol04 (byte[] buffer, int offset, int count);
    }
}
