/*
 * Declares two internal enums: an inch size scale and the token kinds of PDF syntax, such as
 * names, indirect references and trailers.
 */
using System;
using System.IO;

namespace pdf4net_symbol00001
{
    internal enum InchSize
    {
        /// <summary>
        /// Values start at 2 and count up implicitly, so Inch0400 is 12.
        /// </summary>
        Inch0067 = 2,
        Inch0100,
        Inch0133,
        Inch0167,
        Inch0200,
        Inch0233,
        Inch0267,
        Inch0300,
        Inch0333,
        Inch0367,
        Inch0400
    }

    internal enum TokenType
    {
        /// <summary>
        /// Invalid is 0, and the rest follow implicitly up to Comment at 14.
        /// </summary>
        Invalid = 0,
        None,
        Null,
        Name,
        Number,
        String,
        Boolean,
        Array,
        Dictionary,
        IndirectReference,
        Stream,
        ObjectStart,
        ObjectEnd,
        Trailer,
        Comment
    }
}
