using System;

namespace ns51
{
    /// <summary>
    /// Flags: one bit each, so they combine; ReadOnly | Required is 3.
    /// </summary>
    [Flags]
    internal enum FieldFlags
    {
        None = 0,
        ReadOnly = 1,
        Required = 2,
        NoExport = 4,
        Multiline = 8
    }
}
