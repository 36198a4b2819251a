using System;

namespace GARSALIX.Components.PDF4NET.Redaction
{
    /// <summary>
    /// <para>The type of the redacted content.</para>
    /// </summary>
    [Flags]
    public enum PDFContentRedactType
    {
        /// <summary>
        /// Text content.
        /// </summary>
        Text = 0x0001,

        /// <summary>
        /// Image content.
        /// </summary>
        Image = 0x0002
    }
}
