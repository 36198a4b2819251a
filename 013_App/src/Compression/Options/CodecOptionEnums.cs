/*
 * Option enums: two flag sets and two plain lists.
 */
using System;

namespace Compression.Options
{
    [Flags()]
    internal enum ExtendedFlags : int
    {
        None = 0,
        Flag1 = 1,
        Flag2 = 2,
        Flag3 = 4,
        Flag4 = 8,
        Flag5 = 0x10,
        /// <summary>
        /// AllFlags is Flag1 to Flag5 ORed together: 1+2+4+8+16 = 31, or 0x1f.
        /// </summary>
        AllFlags = 0x1f
    }

    /// <summary>
    /// Values are neither contiguous nor ordered, and none is zero, so default(CodecOption) names
    /// no member.
    /// </summary>
    internal enum CodecOption : int
    {
        Option0 = 9,
        Option1 = 0xc,
        Option2 = 0x1000,
        Option3 = 0x100,
        Option4 = 0x101,
        Option5 = 0x102,
        Option6 = 0x1001
    }

    internal enum ProfileKind : int
    {
        Profile0 = 0,
        Profile1 = 1,
        Profile2 = 2,
        Profile3 = 3,
        Profile4 = 4,
        Profile5 = 5
    }

    /// <summary>
    /// None is zero; Primary | Secondary gives 3.
    /// </summary>
    [Flags()]
    internal enum OptionFlags : int
    {
        None = 0,
        Primary = 1,
        Secondary = 2
    }
}
