using System.Collections.Generic;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// The stringprep tables (RFC 3454) that SASLprep (RFC 4013) applies to AES-256 passwords,
    /// limited to the Basic Multilingual Plane (written from SaslPrep's uses; no part holds
    /// them). Unassigned code points and the bidi classes come from the framework's character data.
    /// </summary>
    internal static class Rfc3454
    {
        /// <summary>A.1 unassigned code points.</summary>
        internal static readonly char[] A1 = Select(c => char.GetUnicodeCategory(c) == UnicodeCategory.OtherNotAssigned && !char.IsSurrogate(c));
        /// <summary>B.1 commonly mapped to nothing.</summary>
        internal static readonly char[] B1 = Ranges(0xAD, 0xAD, 0x34F, 0x34F, 0x1806, 0x1806, 0x180B, 0x180D, 0x200B, 0x200D, 0x2060, 0x2060, 0xFE00, 0xFE0F, 0xFEFF, 0xFEFF);
        /// <summary>C.1.2 non-ASCII space characters.</summary>
        internal static readonly char[] C12 = Ranges(0xA0, 0xA0, 0x1680, 0x1680, 0x2000, 0x200B, 0x202F, 0x202F, 0x205F, 0x205F, 0x3000, 0x3000);
        /// <summary>C.2.1 ASCII control characters.</summary>
        internal static readonly char[] C21 = Ranges(0x0, 0x1F, 0x7F, 0x7F);
        /// <summary>C.2.2 non-ASCII control characters.</summary>
        internal static readonly char[] C22 = Ranges(0x80, 0x9F, 0x6DD, 0x6DD, 0x70F, 0x70F, 0x180E, 0x180E, 0x200C, 0x200D, 0x2028, 0x2029, 0x2060, 0x2063, 0x206A, 0x206F, 0xFEFF, 0xFEFF, 0xFFF9, 0xFFFC);
        /// <summary>C.3 private use.</summary>
        internal static readonly char[] C3 = Ranges(0xE000, 0xF8FF);
        /// <summary>C.4 non-character code points.</summary>
        internal static readonly char[] C4 = Ranges(0xFDD0, 0xFDEF, 0xFFFE, 0xFFFF);
        /// <summary>C.5 surrogate codes.</summary>
        internal static readonly char[] C5 = Ranges(0xD800, 0xDFFF);
        /// <summary>C.6 inappropriate for plain text.</summary>
        internal static readonly char[] C6 = Ranges(0xFFF9, 0xFFFD);
        /// <summary>C.7 inappropriate for canonical representation.</summary>
        internal static readonly char[] C7 = Ranges(0x2FF0, 0x2FFB);
        /// <summary>C.8 change display properties or deprecated.</summary>
        internal static readonly char[] C8 = Ranges(0x340, 0x341, 0x200E, 0x200F, 0x202A, 0x202E, 0x206A, 0x206F);
        /// <summary>D.1 characters with bidi property R or AL (Hebrew, Arabic and related blocks); they must stand at both ends.</summary>
        internal static readonly char[] D1 = Select(IsRandAL);
        /// <summary>D.2 characters with bidi property L (letters that are not R or AL).</summary>
        internal static readonly char[] D2 = Select(c => char.IsLetter(c) && !IsRandAL(c));

        private static bool IsRandAL(char c)
        {
            return (c >= 0x5BE && c <= 0x8FF && c != 0x5BF && char.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                || (c >= 0xFB1D && c <= 0xFDFF && char.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                || (c >= 0xFE70 && c <= 0xFEFC);
        }

        private static char[] Ranges(params int[] bounds)
        {
            List<char> result = new List<char>();
            for (int i = 0; i < bounds.Length; i += 2)
                for (int c = bounds[i]; c <= bounds[i + 1]; c++) result.Add((char)c);
            return result.ToArray();
        }

        private static char[] Select(System.Func<char, bool> test)
        {
            List<char> result = new List<char>();
            for (int c = 0; c <= 0xFFFF; c++) if (test((char)c)) result.Add((char)c);
            return result.ToArray();
        }
    }
}
