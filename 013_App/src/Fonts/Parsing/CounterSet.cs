/*
 * Plain mutable record of five integer fields, with no behavior or validation.
 */
using System;

namespace Fonts.Parsing
{
    internal class CounterSet
    {
        internal int Index;
        internal int Offset;
        internal int Length;
        internal int Depth;
        internal int Limit;
    }
}
