/*
 * Flags with None 0, Primary 1 and Secondary 2, so both together make 3.
 */
using System;

namespace Annotations.Handles
{
    [Flags]
    internal enum Options
    {
        None = 0,
        Primary = 1,
        Secondary = 2
    }
}
