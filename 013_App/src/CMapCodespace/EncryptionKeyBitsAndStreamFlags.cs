using System;
using System.Collections.Generic;

namespace CMapCodespace
{
    /// <summary>
    /// The key length of the standard security handler in bits: 0x28 is 40, 0x80 is 128, 0x100 is 256.
    /// </summary>
    internal enum EncryptionKeyBits : int
    {
        Bits40 = 0x28,
        Bits128 = 0x80,
        Bits256 = 0x100
    }

    /// <summary>
    /// Only None, Header, Checksum and Dictionary are single bits; the other values share bits with
    /// them, so test those by equality, not by masking.
    /// </summary>
    [Flags()]
    internal enum StreamFlags : int
    {
        None = 0,
        Header = 1,
        Checksum = 2,
        Final = 3,
        Dictionary = 4,
        Reset = 5,
        Sync = 6
    }
}
