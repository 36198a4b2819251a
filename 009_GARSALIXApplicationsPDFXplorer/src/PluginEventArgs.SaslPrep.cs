using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class PluginEventArgs
    {
        /// <summary>Characters mapped to nothing (RFC 3454 B.1).</summary>
        private static readonly char[][] mappedToNothing =
        {
            new[] { '\u00AD' }, new[] { '\u034F' }, new[] { '\u1806' }, new[] { '\u180B', '\u180D' },
            new[] { '\u200B', '\u200D' }, new[] { '\u2060' }, new[] { '\uFE00', '\uFE0F' }, new[] { '\uFEFF' }
        };

        /// <summary>Spaces other than the ASCII one, mapped to the ASCII space (C.1.2).</summary>
        private static readonly char[] spaces =
        {
            '\u00A0', '\u1680', '\u2000', '\u2001', '\u2002', '\u2003', '\u2004', '\u2005', '\u2006',
            '\u2007', '\u2008', '\u2009', '\u200A', '\u200B', '\u202F', '\u205F', '\u3000'
        };

        /// <summary>Prohibited output: controls, private use, surrogates, non-characters, tagging and direction marks.</summary>
        private static readonly char[][] prohibited =
        {
            new[] { '\u0000', '\u001F' }, new[] { '\u007F', '\u009F' }, new[] { '\u06DD' }, new[] { '\u070F' },
            new[] { '\u180E' }, new[] { '\u200E', '\u200F' }, new[] { '\u2028', '\u202E' }, new[] { '\u2060', '\u2063' },
            new[] { '\u206A', '\u206F' }, new[] { '\u2FF0', '\u2FFB' }, new[] { '\uD800', '\uDFFF' }, new[] { '\uE000', '\uF8FF' },
            new[] { '\uFDD0', '\uFDEF' }, new[] { '\uFFF9', '\uFFFF' }, new[] { '\u0340', '\u0341' }
        };

        /// <summary>
        /// A password prepared by the SASLprep profile, as revision 6 of the standard security
        /// handler asks: mapped, normalised (NFKC) and checked for prohibited characters.
        /// </summary>
        internal static string ExtractControl(string password)
        {
            StringBuilder text = new StringBuilder(password);
            RebuildToolbar(text, mappedToNothing);
            ToggleDialog(text, spaces, new string[] { " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " " });
            text = new StringBuilder(text.ToString().Normalize(NormalizationForm.FormKC));
            if (SearchFile(text, prohibited))
            {
                throw new System.ArgumentException(nameof(password));
            }
            return text.ToString();
        }
    }
}
