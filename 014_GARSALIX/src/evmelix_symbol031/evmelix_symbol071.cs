/*
 * Declares a contract with read-only byte-ordering and position values, members returning byte,
 * short, int, long or double, members taking an int, long or double, two parameterless actions, an
 * int-returning member, and single-byte and byte-array-slice members.
 */
namespace evmelix_symbol031
{
    internal interface evmelix_symbol071
    {
        int ByteOrdering { get; }

        int Pos { get; }

        byte evmelix_symbol02 ();

        byte evmelix_symbol03 ();

        short evmelix_symbol04 ();

        int evmelix_symbol05 ();

        int evmelix_symbol06 ();

        long evmelix_symbol07 ();

        long evmelix_symbol08 ();

        double evmelix_symbol09 ();

        double evmelix_symbol001 ();

        int evmelix_symbol011 (int value);

        void evmelix_symbol021 (int value);

        void evmelix_symbol031 (int value);

        void evmelix_symbol041 (int value);

        void evmelix_symbol051 (long value);

        void evmelix_symbol061 (double value);

        void evmelix_symbol071 (double value);

        void evmelix_symbol081 ();

        void evmelix_symbol091 ();

        int evmelix_symbol002 ();

        void evmelix_symbol012 (int value);

        byte evmelix_symbol022 ();

        void evmelix_symbol032 (byte[] buffer, int offset, int count);

        void evmelix_symbol042 (byte value);
    }
}
